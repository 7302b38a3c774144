/*
 * Stores coupons pushed for parking orders in zh_Coupon and answers the lookups the coupon flow
 * needs: the plate recorded for an order in zh_EnterCar, whether a coupon id is already stored,
 * and a vehicle's rows in vMycarcomerecord. couponPull normalises the value of type 102 coupons,
 * then calls GetCoupontb to choose between updating the existing row for that couponId and
 * inserting a new one, stamping alterTime with the local time either way. Every query binds its
 * inputs as SqlParameter values and returns the first table of the dataset DbHelper fills. Errors
 * go back to the caller, and getcarEnterCarNo logs them first.
 */
using ParkingSqlHelper;
using System;
using System.Linq;
using System.Text;
using System.Data.SqlClient;
using System.Data;

namespace ParkingData
{
    /// <summary>
    /// 优惠券拉取
    /// </summary>
    public class couponPullDal
    {
        /// <summary>
        /// 根据orderNo去查询入场表车牌
        /// </summary>
        /// <param name="orderNo">订单号</param>
        public DataTable getcarEnterCarNo(string orderNo)
        {
            // Returns an empty table, not null, when no entry row has this order number.
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append(" select carNo  from zh_EnterCar where orderNo=@orderNo");
                SqlParameter[] parameters = {
                   new SqlParameter("@orderNo", SqlDbType.VarChar,50)
                };
                parameters[0].Value = orderNo;
                return DbHelper.ExecuteDataset(CommandType.Text, strSql.ToString(), parameters).Tables[0];
            }
            catch(Exception ex)
            {
                // The failure is logged here and then rethrown, so the caller still sees the
                // exception.
                LogManagement.WriteToFile("getcarEnterCarNo方法执行异常", LogLevel.ERROR, ex);
                throw ex;
            }
        }
        /// <summary>
        /// 插入优惠券
        /// </summary>
        /// <param name="parkKey">停车场关键字</param>
        /// <param name="orderNo">订单号</param>
        /// <param name="carNo">车牌号</param>
        /// <param name="couponStatus">单次券使用后状态</param>
        public bool couponPull(string parkKey,string orderNo, string carNo,string couponType, string couponValue, string invalidTime, string couponId, string merchantId, string merchantName,string couponStatus)
        {
            try
            {
                // Only type "102" has its value rewritten; every other type is stored exactly as
                // given.
                if(couponType=="102")
                {
                    // The decimal is cast to int, which drops the fraction toward zero: "12.80"
                    // becomes "12". A value that is not a number makes Convert.ToDecimal throw,
                    // and that exception reaches the caller through the catch below.
                    couponValue = ((int)Convert.ToDecimal(couponValue)).ToString();
                }
                int result = 0;

                StringBuilder strSqlCouponPull = new StringBuilder();
                // Any row with this couponId means the coupon is already stored, so the same id
                // can be pushed again without creating a duplicate row.
                DataTable dt = GetCoupontb(couponId);
                if (dt.Rows.Count > 0)//存在,修改
                {
                    strSqlCouponPull.Clear();
                    // Every field except couponId is overwritten, so a re-pushed coupon can move
                    // to another order, plate or status.
                    strSqlCouponPull.Append("update zh_Coupon set orderNo=@orderNo,carNo=@carNo,couponType=@couponType,couponValue=@couponValue,invalidTime=@invalidTime,merchantId=@merchantId,merchantName=@merchantName,couponStatus=@couponStatus,alterTime=@alterTime where couponId=@couponId");
                    SqlParameter[] parametersCouponPull = {
                                                      new SqlParameter("@orderNo", SqlDbType.VarChar,50),
                                                      new SqlParameter("@carNo", SqlDbType.VarChar,50),
                                                      new SqlParameter("@couponType", SqlDbType.VarChar,50),
                                                      new SqlParameter("@couponValue", SqlDbType.VarChar,50),
                                                      new SqlParameter("@invalidTime", SqlDbType.VarChar,50),
                                                      new SqlParameter("@merchantId", SqlDbType.VarChar,50),
                                                      new SqlParameter("@merchantName", SqlDbType.VarChar,50),
                                                      new SqlParameter("@couponStatus",SqlDbType.VarChar,50),
                                                      new SqlParameter("@alterTime", SqlDbType.VarChar,50),
                                                      new SqlParameter("@couponId", SqlDbType.VarChar,50)
                                                  };
                    parametersCouponPull[0].Value = orderNo;
                    parametersCouponPull[1].Value = carNo;
                    parametersCouponPull[2].Value = couponType;
                    parametersCouponPull[3].Value = couponValue;
                    parametersCouponPull[4].Value = invalidTime;
                    parametersCouponPull[5].Value = merchantId;
                    parametersCouponPull[6].Value = merchantName;
                    parametersCouponPull[7].Value = couponStatus;
                    // alterTime is the server's local time as text in yyyy-MM-dd HH:mm:ss form,
                    // e.g. "2000-01-31 08:05:09".
                    parametersCouponPull[8].Value = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"); //生成时间  
                    parametersCouponPull[9].Value = couponId;
                    result = DbHelper.ExecuteNonQuery(CommandType.Text, strSqlCouponPull.ToString(), parametersCouponPull);
                }
                else//不存在，添加
                {
                    strSqlCouponPull.Clear();
                    // The insert writes the same fields as the update plus couponId, with
                    // alterTime again serving as the write time.
                    strSqlCouponPull.Append("insert into zh_Coupon(orderNo, carNo,couponType,couponValue,invalidTime,couponId,merchantId,merchantName,couponStatus,alterTime)values(@orderNo, @carNo,@couponType,@couponValue,@invalidTime,@couponId,@merchantId,@merchantName,@couponStatus,@alterTime)");
                    SqlParameter[] parametersCouponPull = {
                                                      new SqlParameter("@orderNo", SqlDbType.VarChar,50),
                                                      new SqlParameter("@carNo", SqlDbType.VarChar,50),
                                                      new SqlParameter("@couponType", SqlDbType.VarChar,50),
                                                      new SqlParameter("@couponValue", SqlDbType.VarChar,50),
                                                      new SqlParameter("@invalidTime", SqlDbType.VarChar,50),
                                                      new SqlParameter("@couponId", SqlDbType.VarChar,50),
                                                      new SqlParameter("@merchantId", SqlDbType.VarChar,50),
                                                      new SqlParameter("@merchantName", SqlDbType.VarChar,50),
                                                      new SqlParameter("@couponStatus",SqlDbType.VarChar),
                                                      new SqlParameter("@alterTime", SqlDbType.VarChar,50),
                                                  };
                    parametersCouponPull[0].Value = orderNo;
                    parametersCouponPull[1].Value = carNo;
                    parametersCouponPull[2].Value = couponType;
                    parametersCouponPull[3].Value = couponValue;
                    parametersCouponPull[4].Value = invalidTime;
                    parametersCouponPull[5].Value = couponId;
                    parametersCouponPull[6].Value = merchantId;
                    parametersCouponPull[7].Value = merchantName;
                    parametersCouponPull[8].Value = couponStatus;
                    parametersCouponPull[9].Value = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"); //生成时间
                    result = DbHelper.ExecuteNonQuery(CommandType.Text, strSqlCouponPull.ToString(), parametersCouponPull);
                }

                // Success means at least one row was updated or inserted; an update that matches
                // no row returns false.
                if (result > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                // Any exception from the existence check, the value conversion or the write is
                // rethrown to the caller.
                throw ex;
            }
        }
        /// <summary>
        /// 根据couponId获取卡券是否存在
        /// </summary>
        public DataTable GetCoupontb(string couponId)
        {
            // Returns the matching couponId values; couponPull only checks whether the row count
            // is above zero.
            StringBuilder strSql = new StringBuilder();
            strSql.Append(" select couponId from zh_Coupon where couponId=@couponId");
            SqlParameter[] parameters = {
                                                   new SqlParameter("@couponId", SqlDbType.VarChar,50)
                                               };
            parameters[0].Value = couponId;
            return DbHelper.ExecuteDataset(CommandType.Text, strSql.ToString(), parameters).Tables[0];
        }

        /// <summary>
        /// Returns all columns of every vMycarcomerecord row whose CPH equals the given plate, or
        /// an empty table when none match.
        /// </summary>
        public DataTable GetWhereInCarCharge(string cph)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append(" select * from vMycarcomerecord where CPH=@CPH");
                SqlParameter[] parameters = {
                                                   new SqlParameter("@CPH", SqlDbType.VarChar,20)
                                               };
                // The plate is bound as a VarChar(20) parameter.
                parameters[0].Value = cph;
                return DbHelper.ExecuteDataset(CommandType.Text, strSql.ToString(), parameters).Tables[0];
            }
            catch
            {
                // A bare throw rethrows the original exception with its stack trace intact.
                throw;
            }

        }
    }
}
