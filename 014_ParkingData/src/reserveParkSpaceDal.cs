/*
 * Manages parking-space reservations in zh_ReserveCar, using stuat as the state. reserveParkSpace
 * inserts rows with stuat 1, and canelResParkSpace sets stuat 0 by order number. Rows at 3 are
 * listed by GetDelReserveCar, then set to 0 or 5 by ID. Rows still at 1 whose expirationTime and
 * arriveEndTime have both passed are counted and listed. alterTime uses this machine's clock,
 * while the expiry filters use the server's GETDATE().
 */
using ParkingModel;
using ParkingSqlHelper;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;

namespace ParkingData
{
    public class reserveParkSpaceDal
    {
        /// <summary>
        /// 预约停车位
        /// </summary>
        /// <param name="orderNo">预约单号</param>
        /// <param name="carNo">车牌号</param>
        /// <param name="expirationTime">过期时间</param>
        /// <param name="arriveEndTime"></param>
        /// <returns></returns>
        public bool reserveParkSpace(string orderNo, string carNo,
            string expirationTime,string arriveEndTime)
        {
            try
            {
                StringBuilder strbu = new StringBuilder();
                // stuat is fixed at 1 in the SQL text. The times are stored as strings of up to 50
                // or 64 characters.
                strbu.Append("insert into zh_ReserveCar(orderNo,carNo,expirationTime,stuat,alterTime,arriveEndTime)" +
                    "values(@orderNo,@carNo,@expirationTime,1,@alterTime,@arriveEndTime)");
                SqlParameter[] dd =
                        {
                                new SqlParameter("@orderNo",SqlDbType.VarChar,50),
                                    new SqlParameter("@carNo",SqlDbType.VarChar,50),
                                    new SqlParameter("@expirationTime",SqlDbType.VarChar,50),
                                    new SqlParameter("@alterTime",SqlDbType.VarChar,50),
                            new SqlParameter("@arriveEndTime",SqlDbType.VarChar,64)
                        };
                // The values are stored as given; expirationTime and arriveEndTime are not parsed
                // or checked here.
                dd[0].Value = orderNo;
                dd[1].Value = carNo;
                dd[2].Value = expirationTime;
                //传入本机时间
                dd[3].Value = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                dd[4].Value = arriveEndTime;
                int result = DbHelper.ExecuteNonQuery(CommandType.Text,
                    strbu.ToString(), dd);
                // Returns true only if the insert reports at least one affected row. Database
                // errors are rethrown rather than returned as false.
                if (result > 0)
                {
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 取消预订车位
        /// </summary>
        /// <param name="orderNo"></param>
        /// <returns></returns>
        public bool canelResParkSpace(string orderNo)
        {
            try
            {
                StringBuilder strbu = new StringBuilder();
                // Every row with this order number is cancelled. An unknown order number affects
                // nothing, so the method returns false.
                strbu.Append("update zh_ReserveCar  set stuat=0,alterTime=@alterTime where orderNo=@orderNo");
                SqlParameter[] dd =
                        {
                                new SqlParameter("@alterTime",SqlDbType.VarChar,50),
                                    new SqlParameter("@orderNo",SqlDbType.VarChar,50)

                        };
                //传入本机时间
                dd[0].Value = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                dd[1].Value = orderNo;

                int result = DbHelper.ExecuteNonQuery(CommandType.Text,
                    strbu.ToString(), dd);
                if (result > 0)
                {
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 查询状态为3的预约车记录
        /// </summary>
        /// <returns></returns>
        public DataTable GetDelReserveCar()
        {
            string sqlst = "select * from zh_ReserveCar where stuat=3";
            return DbHelper.ExecuteDataset(CommandType.Text, sqlst).Tables[0];
        }

        public int UpdateReserveCar(int ID)
        {
            // Rows at stuat 3 go back to 0 here, or to 5 through UpdateReserveCarFail. Either way
            // they leave the GetDelReserveCar list.
            string sqlst = "update zh_ReserveCar set stuat=0 where ID =" + ID.ToString();
            return DbHelper.ExecuteNonQuery(CommandType.Text, sqlst);
        }

        public int UpdateReserveCarFail(int ID)
        {
            string sqlst = "update zh_ReserveCar set stuat=5 where ID =" + ID.ToString();
            return DbHelper.ExecuteNonQuery(CommandType.Text, sqlst);
        }

        /// <summary>
        /// 查询预约车次数
        /// </summary>
        /// <returns></returns>
        public int GetReserveCarCount()
        {
            // A row counts only when both of its times are earlier than the server's current time.
            string sqlst = "select count(stuat) from zh_ReserveCar where stuat=1 and " +
                " expirationTime<getdate() and arriveEndTime<GETDATE()";
            DataTable dt = DbHelper.ExecuteDataset(CommandType.Text, sqlst).Tables[0];
            if (dt.Rows.Count > 0)
            {
                // count() returns one row even when nothing matches, so the result in that case is
                // 0.
                return Convert.ToInt32(dt.Rows[0][0] ?? "0");

            }
            return 0;
        }

        /// <summary>
        /// 获得预约车记录
        /// </summary>
        /// <returns></returns>
        public DataTable GetReserveCarRecord()
        {
            // Uses the same filter as GetReserveCarCount, limited to the 50 highest IDs, newest
            // first.
            string sqlst = "SELECT top 50  *  FROM  dbo.zh_ReserveCar where stuat=1 and expirationTime<getdate() and " +
                "arriveEndTime<GETDATE() order by id desc";
            DataTable dt = DbHelper.ExecuteDataset(CommandType.Text, sqlst).Tables[0];
            return dt;
        }
    }
}
