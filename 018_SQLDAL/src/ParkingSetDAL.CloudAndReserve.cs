/*
 * Reads and writes a parking system's SQL Server tables through the shared dbsql helper: vehicle
 * entries and exits, plate changes, coupons, reservations, monthly-pass cars and their holders,
 * payment orders, lane controller settings and simulated exits. Lookups return DataTable or
 * DataSet objects from dbsql.GetTable or GetDataSet, and writes go through dbsql.ExecuteSql. Some
 * statements build SQL text with values run through EscapeSqlLiteral; others bind SqlParameter
 * arrays. Several writes put synflag to 0 on the staged row, and methods depend on each other
 * through shared columns. addzh_outCar sets synflag to 1 on the zh_EnterCar row, which
 * addzh_outCarNoInPark requires. UpdateCouponStatus clears couponStatus, which getCoupon and
 * GetCouponRcord filter on.
 */
using SQLDAL.db;
using Model;
using System;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;


namespace SQLDAL
{
    public partial class ParkingSetDAL
    {
        /// <summary>
        /// 修改车牌
        /// </summary>
        public void addzh_updateCar(string oldcarNo,string carNo, string carType)
        {

            // Takes the newest entry (highest id) for the old plate, so a plate that entered
            // several times is changed only on its latest order. If no entry exists, the method
            // does nothing and writes no zh_UpdateCar row.
            string sql = "select top 1 orderNo from zh_EnterCar where   carNo='" + EscapeSqlLiteral(oldcarNo) + "' order by id desc";
            DataTable dt = dbsql.GetTable(sql);
            if (dt.Rows.Count > 0)
            {
                string orderNo = dt.Rows[0]["orderNo"].ToString();
                // The update matches on orderNo rather than id, so every zh_EnterCar row sharing
                // that order number gets the new plate and type.
                sql = "update zh_EnterCar set carNo='" + EscapeSqlLiteral(carNo) + "',carType='" + EscapeSqlLiteral(carType) + "' where   orderNo='" + EscapeSqlLiteral(orderNo) + "'";
                dbsql.ExecuteSql(sql);

                // Runs only after the entry row has been rewritten, and records the order with its
                // new plate in zh_UpdateCar.
                sql = "insert into zh_UpdateCar (orderNo,carNo,synflag)values (@orderNo,@carNo,@synflag)";
                SqlParameter[] parameters ={
                    new SqlParameter("@orderNo", SqlDbType.VarChar, 50),					
					new SqlParameter("@carNo", SqlDbType.VarChar, 50),
                    new SqlParameter("@synflag", SqlDbType.Int)
				    };
                parameters[0].Value = orderNo;
                parameters[1].Value = carNo;
                parameters[2].Value = 0; //0为未同步

                int ret = dbsql.ExecuteSql(sql, parameters);

            }


        }

        /// <summary>
        /// 查询车辆锁车状态
        /// </summary>
        /// <param name="carNo"></param>
        /// <param name="intTime"></param>
        /// <returns></returns>
        public DataTable getLockStuat(string carNo, string intTime)
        {
            // A null or empty time falls back to a fixed early date, so the query below
            // effectively matches any entry of the plate.
            if (string.IsNullOrEmpty(intTime))
            {
                intTime = "2000-01-01 00:00:00";
            }
            DateTime outTime;
            // An unparseable string skips the query and throws the exception in the else branch. A
            // parsed time is shifted ten minutes earlier, so 08:30 gives a lower bound of 08:20 on
            // the same day.
            if (DateTime.TryParse(intTime, out outTime))
            {
                // The bound is written with DateTime.ToString() in the current culture. isnull
                // turns missing lock state and wallet total into 0. The newest entry by enterTime
                // wins.
                string sql = "select top 1 orderNo,isnull(lockstuat,0)lockstuat,isnull(walletTotalMoney,0)walletTotalMoney from zh_EnterCar where carNo='" + EscapeSqlLiteral(carNo) + "' and enterTime >= '" + outTime.AddMinutes(-10).ToString() + "'  order by enterTime desc ";
                return dbsql.GetTable(sql);

            }
            else
            {
                throw new Exception("传入时间参数格式不对");
            }


        }

        /// <summary>
        /// 根据orderNo返回入场信息Model
        /// </summary>
        /// <param name="orderNo"></param>
        /// <returns></returns>
        public DataTable Getzh_EnterCar(string orderNo)
        {
            // Returns every column of the entry rows whose orderNo matches, with an empty table
            // when none do.
            DataTable dr = dbsql.GetTable("select * from zh_EnterCar where orderNo='" + EscapeSqlLiteral(orderNo) + "'");
            return dr;
        }

        /// <summary>
        /// 查询优惠券
        /// </summary>
        public DataTable getCoupon(string CardNo)
        {
            // Lists up to 20 coupons for the plate that have not yet expired and still have
            // couponStatus 1, newest alterTime first. A coupon passed to UpdateCouponStatus drops
            // out of this list.
            string sql = "select top 20 id,orderNo,carNo,couponType,couponValue,invalidTime,couponId,merchantId,merchantName from zh_Coupon where carNo='" + EscapeSqlLiteral(CardNo) + "' and invalidTime >= getdate() and couponStatus=1  order by alterTime desc";
            return dbsql.GetTable(sql);
        }

        /// <summary>
        /// 查询充电桩优惠券
        /// </summary>
        public DataTable GetCouponRcord(string couponId) {
            // Looks up one coupon by couponId under the same expiry and status filters as
            // getCoupon. Returns an empty table once the coupon is expired or its status has been
            // cleared.
            string sql = "select top 1 orderNo,carNo,couponType,couponValue,invalidTime,couponId,merchantId,merchantName from zh_Coupon where couponId='" + EscapeSqlLiteral(couponId) + "' and invalidTime >= getdate() and couponStatus=1  order by alterTime desc";
            return dbsql.GetTable(sql);
        }

        /// <summary>
        /// 判断车辆是否存在预约车
        /// </summary>
        /// <param name="carNo"></param>
        /// <returns></returns>
        public string getReserveCar(string carNo)
        {
            // A reservation counts only with stuat 1, expirationTime already reached and
            // arriveEndTime not yet passed. The first matching orderNo is returned; no match gives
            // an empty string rather than null.
            string sql = "select top 1 orderNo from zh_ReserveCar where stuat=1 and expirationTime<=getdate() and arriveEndTime>=GETDATE() and carNo='" + EscapeSqlLiteral(carNo) + "'";

            DataTable dr = dbsql.GetTable(sql);
            if (dr.Rows.Count > 0)
            {
                return dr.Rows[0][0].ToString();
            }
            else
            {
                return "";
            }
        }


        /// <summary>
        /// 删除超大车出场记录的记录
        /// </summary>
        /// <param name="CPH"></param>
        /// <returns></returns>
        public int DeleteOutRecord(string CPH)
        {
            // Removes every MYCARCOMERECORD row with this CPH value and returns the affected row
            // count from ExecuteSql.
            string sql = string.Format("delete from MYCARCOMERECORD where CPH='{0}'", EscapeSqlLiteral(CPH));
            return dbsql.ExecuteSql(sql);

        }

        /// <summary>
        /// 查询当前有效预约车数量
        /// </summary>
        /// <returns></returns>
        public int GetReserveCarCount()
        {
            // Counts reservations under the same stuat, expirationTime and arriveEndTime
            // conditions as getReserveCar, so the two methods agree on which reservations are
            // current.
            string sql = "select count(stuat) from zh_ReserveCar where stuat=1 and expirationTime<=getdate() and arriveEndTime>=GETDATE() ";
            DataTable dr = dbsql.GetTable(sql);
            if (dr.Rows.Count > 0)
            {
                return Convert.ToInt32(dr.Rows[0][0] ?? "0");
            }
            else
            {
                return 0;
            }
        }
        /// <summary>
        /// Lists reservations with stuat 1, optionally narrowed by a raw SQL fragment. Rows moved
        /// to stuat 0 by updateReserveCar or to 3 by UpdateReserveCar are no longer listed.
        /// </summary>
        public DataTable GetReserveCarInfo(string where)
        {
            string sql;
            if(where!=null && where.Length > 0)
            {

                // The fragment is appended directly after "and" with no separator, so a caller's
                // condition must begin with a space or an opening parenthesis to form valid SQL.
                sql = "select * from zh_ReserveCar where stuat=1 and" + where;
            }
            else
            {
                sql = "select * from zh_ReserveCar where stuat=1";
            }
            DataTable dt = dbsql.GetTable(sql);
            return dt;
        }
        /// <summary>
        /// Deletes the reservation row by its integer ID and returns the affected row count; an
        /// unknown ID returns 0.
        /// </summary>
        public int DelReserveCar(int ID)
        {
            string sql = "delete from zh_ReserveCar where ID =" + ID;
            int ret = dbsql.ExecuteSql(sql);
            return ret;
        }
        /// <summary>
        /// Sets the reservation to stuat 3 by ID instead of deleting it, which removes it from
        /// every stuat 1 query in this class.
        /// </summary>
        public int UpdateReserveCar(int ID)
        {
            string sql = "update zh_ReserveCar set stuat=3 where ID =" + ID;
            int ret = dbsql.ExecuteSql(sql);
            return ret;
        }
        /// <summary>
        /// Sets every reservation of the plate whose expirationTime has been reached to stuat 0.
        /// That includes the ones getReserveCar would currently return, and the method returns how
        /// many rows changed.
        /// </summary>
        public int updateReserveCar(string carNo)
        {
            string sql = "update zh_ReserveCar set  stuat=0 where carNo='" + EscapeSqlLiteral(carNo) + "' and expirationTime<=getdate() ";
            int ret = dbsql.ExecuteSql(sql);
            return ret;
        }
        /// <summary>
        /// 获取总金额
        /// </summary>
        /// <param name="carNo"></param>
        /// <param name="inTime"></param>
        /// <returns></returns>
        public KeyValuePair<string, decimal> getTotalAmount(string carNo, string inTime, string orderNo)
        {
            // The key is the car or card type of the first group and the value is the summed
            // amount. If the query yields no group, the pair is (null, 0).
            KeyValuePair<string, decimal> realInfo;
            string sql = "";
            // A non-empty orderNo selects the TemporaryPaymentRecord totals; otherwise exit
            // records of the plate since inTime are summed, counting only rows whose SFGate
            // contains the given gate name text.
            if (!string.IsNullOrEmpty(orderNo))
            {
                sql = "select ISNULL(sum(ChargeMoney),0),CarType from TemporaryPaymentRecord where orderNo='" + EscapeSqlLiteral(orderNo) + "' group by CarType order by CarType";
            }
            else
            {
                sql = "select  ISNULL(sum(SFJE),0),CardType from dbo.MYCARGOOUTRECORD where cph='" + EscapeSqlLiteral(carNo) + "'  and  InTime>='" + EscapeSqlLiteral(inTime) + "' and   charindex( '中央收费处',SFGate)>0 group by CardType order by CardType";
            }
            // Each query groups by type and sorts ascending, and only the first row is read.
            // Groups of type A totalling 10 and type B totalling 5 give (A, 10), and type B is
            // ignored.
            DataTable dr = dbsql.GetTable(sql);
            if (dr.Rows.Count > 0)
            {
                //实际的收费情况
                realInfo = new KeyValuePair<string, decimal>(dr.Rows[0][1].ToString(), Convert.ToDecimal(dr.Rows[0][0].ToString()));
            }
            else
            {
                realInfo = new KeyValuePair<string, decimal>(null, 0m);
            }

            return realInfo;

        }
        /// <summary>
        /// 增加上传缴费订单(闸机上传)
        /// </summary>
        /// <param name="payOrderNo"></param>
        /// <param name="orderNo"></param>
        /// <param name="carNo"></param>
        /// <param name="carType"></param>
        /// <param name="payTime"></param>
        /// <param name="payMoney"></param>
        /// <param name="enterTime"></param>
        /// <param name="payType"></param>
        /// <param name="couponId"></param>
        /// <param name="realCouponValue"></param>
        /// <param name="iFlag"></param>
        /// <param name="deciPayedMoney"></param>
        public void addzh_PayOrder(string payOrderNo, string orderNo, string carNo, string carType, string payTime, string payMoney, string enterTime, string payType, string couponId, string realCouponValue, int iFlag, decimal deciPayedMoney,int iDelete)
        {

            // Orders with car type "3657" return before any delete or insert, so nothing reaches
            // zh_PayOrder for them.
            if (carType == "3657")               //中央收费处看台车不传数据
            {
                return;
            }
            // When iFlag is 2 or iDelete is 1, earlier rows for the same orderNo with synflag 2
            // are removed first. A repeated upload therefore replaces them instead of adding
            // duplicates.
            if (iFlag == 2||iDelete==1)
            {
                string sql2 = "delete from zh_PayOrder where orderNo='" + EscapeSqlLiteral(orderNo) + "' and synflag=2";
                dbsql.ExecuteSql(sql2);
            }

            string sql = "insert into zh_PayOrder(payOrderNo,orderNo,carNo,carType,payTime,payMoney,enterTime,synflag,payType,couponId,couponMoney,payedMoney)values(@payOrderNo,@orderNo,@carNo,@carType,@payTime,@payMoney,@enterTime,@synflag,@payType,@couponId,@couponValue,@payedMoney)";
            SqlParameter[] parameters ={
					new SqlParameter("@payOrderNo", SqlDbType.VarChar,50),
					new SqlParameter("@orderNo", SqlDbType.VarChar,50),					
					new SqlParameter("@carNo", SqlDbType.VarChar,50),
					new SqlParameter("@carType", SqlDbType.VarChar,50),
					new SqlParameter("@payTime", SqlDbType.VarChar,50),
					new SqlParameter("@payMoney", SqlDbType.Money),
					new SqlParameter("@enterTime", SqlDbType.VarChar,50),
                    new SqlParameter("@synflag", SqlDbType.Int),
                    new SqlParameter("@payType", SqlDbType.VarChar,50),
                    new SqlParameter("@couponId", SqlDbType.VarChar,50),
                    new SqlParameter("@couponValue", SqlDbType.VarChar,50),
                    new SqlParameter("@payedMoney",SqlDbType.Money),                 
				   };
            parameters[0].Value = payOrderNo;
            parameters[1].Value = orderNo;
            parameters[2].Value = carNo;
            parameters[3].Value = carType;
            parameters[4].Value = payTime;
            parameters[5].Value = deciPayedMoney;
            parameters[6].Value = enterTime;
            // iFlag is stored as the row's synflag, which is the value the delete above checks on
            // later calls.
            parameters[7].Value = iFlag;
            parameters[8].Value = payType;
            parameters[9].Value = couponId;
            parameters[10].Value = realCouponValue;
            parameters[11].Value = payMoney;

            // The insert runs on every call that gets past the car type check, even when the
            // delete above removed nothing.
            int ret = dbsql.ExecuteSql(sql, parameters);
        }

        /// <summary>
        /// 增加上传出场信息(闸机上传出场)
        /// </summary>
        /// <param name="orderNo"></param>
        /// <param name="carNo"></param>
        /// <param name="carType"></param>
        /// <param name="outTime"></param>
        /// <param name="gateName"></param>
        /// <param name="operatorName"></param>
        /// <param name="imgpath"></param>
        /// <param name="totalAmount"></param>
        /// <param name="couponId"></param>
        /// <param name="couponMoney"></param>
        /// <param name="walletPayMoney"></param>
        /// <param name="ycflag"></param>
        /// <returns></returns>
        public void addzh_outCar(string orderNo, string carNo, string carType, string outTime, string gateName, string operatorName, string imgpath, string totalAmount, string couponId, string couponMoney, decimal walletPayMoney, string zh_ycflag, string freeReason,string enterTime)
        {
            // Records one exit for the order. The update further down then flags the matching
            // entry row, so both tables must be written in this order for one exit.
            string sql = "insert into zh_OutCar(orderNo,carNo,carType,outTime,gateName,operatorName,imgpath,totalAmount,couponId,couponMoney,walletPayMoney,ycflag,imgflag,synflag,freeReason,enterTime)values(@orderNo,@carNo,@carType,@outTime,@gateName,@operatorName,@imgpath,@totalAmount,@couponId,@couponMoney,@walletPayMoney,@ycflag,@imgflag,@synflag,@freeReason,@enterTime)";
            SqlParameter[] parameters ={
					new SqlParameter("@orderNo", SqlDbType.VarChar,50),
					new SqlParameter("@carNo", SqlDbType.VarChar,50),
					new SqlParameter("@carType", SqlDbType.VarChar,50),
					new SqlParameter("@outTime", SqlDbType.VarChar,50),
					new SqlParameter("@gateName", SqlDbType.VarChar,100),
					new SqlParameter("@operatorName", SqlDbType.VarChar,50),
					new SqlParameter("@imgpath", SqlDbType.VarChar,500),
					new SqlParameter("@totalAmount", SqlDbType.Decimal),
					new SqlParameter("@couponId", SqlDbType.Int),
					new SqlParameter("@couponMoney", SqlDbType.Decimal),
					new SqlParameter("@walletPayMoney", SqlDbType.Decimal),
					new SqlParameter("@ycflag", SqlDbType.Int),
                    new SqlParameter("@imgflag", SqlDbType.Int),
					new SqlParameter("@synflag", SqlDbType.Int),
                     new SqlParameter("@freeReason",SqlDbType.VarChar,255),
                    new SqlParameter("@enterTime",SqlDbType.VarChar,50)
				   };
            parameters[0].Value = orderNo;
            parameters[1].Value = carNo;
            parameters[2].Value = carType;
            parameters[3].Value = outTime;
            parameters[4].Value = gateName;
            parameters[5].Value = operatorName;
            parameters[6].Value = imgpath;
            // totalAmount is a string bound to a Decimal parameter, so SqlClient converts it when
            // the command runs. A non-numeric value fails there and the entry row is not flagged.
            parameters[7].Value = totalAmount;
            parameters[8].Value = 0;
            parameters[9].Value = 0;
            parameters[10].Value = walletPayMoney;
            parameters[11].Value = zh_ycflag;
            parameters[12].Value = 0;
            parameters[13].Value = 0;
            parameters[14].Value = freeReason;
            parameters[15].Value = enterTime;


            int ret = dbsql.ExecuteSql(sql, parameters);

            //如果删除字段设置为已经出场(方便同步)

            sql = "update zh_EnterCar SET synflag=1,imgflag=1 WHERE orderNo=@orderNo";
            this.dbsql.ExecuteSql(sql, new []{
				new SqlParameter(){ParameterName="@orderNo",SqlDbType=SqlDbType.VarChar,Size=50,Value= orderNo }
			});
        }




        /// <summary>
        /// Builds an exit row straight from the zh_EnterCar record of the order and writes no
        /// separate car data.
        /// </summary>
        public void addzh_outCarNoInPark( string orderNo,   string gateName, string operatorName, string imgpath, string totalAmount, string freeReason)
        {



            StringBuilder strSql = new StringBuilder();

            strSql.Append("INSERT INTO [zh_OutCar]([orderNo],[carNo],[carType],[outTime],[gateName],[operatorName],[imgpath],[totalAmount],[couponId],[couponMoney],[walletPayMoney],[ycflag],[imgflag],[synflag],[freeReason],[imgUrl],[imgUrlFlag],[CMBIsUpload],[enterTime],[AxisUpload])");

            // INSERT ... SELECT copies plate, type and enterTime from the entry row and uses
            // enterTime as the exit time. Only an entry with synflag 1 qualifies; otherwise zero
            // rows are inserted and no error is raised.
            strSql.Append(" SELECT [orderNo],[carNo],[carType],[enterTime] AS outTime,@gateName,@operatorName,@imgpath,@totalAmount,0,0,0,0,0,0,@freeReason,'',0,0,[enterTime],'0' FROM zh_EnterCar WHERE orderNo=@orderNo AND synflag=1");

            SqlParameter[] parameters ={
					new SqlParameter("@gateName", SqlDbType.VarChar,100),
					new SqlParameter("@operatorName", SqlDbType.VarChar,50),
					new SqlParameter("@imgpath", SqlDbType.VarChar,500),
					new SqlParameter("@totalAmount", SqlDbType.Decimal),
					new SqlParameter("@freeReason", SqlDbType.VarChar,255),
					new SqlParameter("@orderNo", SqlDbType.VarChar,50)
				   };
            // Null strings are replaced with "" so every text column gets a value. totalAmount is
            // passed through unchanged and converted to Decimal when the command runs.
            parameters[0].Value = gateName ?? "";
            parameters[1].Value = operatorName ?? "";
            parameters[2].Value = imgpath ?? "";
            parameters[3].Value = totalAmount;
            parameters[4].Value = freeReason ?? "";
            parameters[5].Value = orderNo ?? "";

             dbsql.ExecuteSql(strSql.ToString(), parameters);
            

           
           
        }

        /// <summary>
        /// 增加月保户车辆
        /// </summary>
        /// <param name="carNo"></param>
        /// <param name="carType"></param>
        /// <param name="beginTime"></param>
        /// <param name="endTime"></param>
        /// <param name="iusseTime"></param>
        /// <param name="userNo"></param>
        /// <param name="userName"></param>
        /// <param name="homeAddress"></param>
        /// <param name="mobNumber"></param>
        /// <param name="carSpalcesNum"></param>
        /// <param name="stuat"></param>
        public void addzh_MthCar(string carNo, string carType, string beginTime, string endTime, string iusseTime, string userNo, string userName, string homeAddress, string mobNumber, string carSpalcesNum, string stuat, string chargeMoney, string operatorName,string sMachineNo,string sParkNo)
        {
            // Upserts the monthly car by plate, then may add a charge record. The lookup and the
            // write are separate statements with no transaction between them.
            string sql = "";

            sql = "select carNo from zh_MthCar where carNo='" + EscapeSqlLiteral(carNo) + "'";
            DataTable dr = dbsql.GetTable(sql);
            if (dr.Rows.Count > 0)
            {
                // An existing plate has all its columns overwritten and synflag reset to 0, so an
                // edited car is staged again like a new one.
                sql = "update zh_MthCar set carType=@carType,beginTime=@beginTime,endTime=@endTime,iusseTime=@iusseTime,userNo=@userNo,userName=@userName,homeAddress=@homeAddress,mobNumber=@mobNumber,carSpalcesNum=@carSpalcesNum,stuat=@stuat ,synflag=@synflag,MachineNo=@MachineNo,ParkNo=@ParkNo where carNo=@carNo";
                SqlParameter[] parameters ={
					new SqlParameter("@carNo", SqlDbType.VarChar,50),
					new SqlParameter("@carType", SqlDbType.VarChar,50),
					new SqlParameter("@beginTime", SqlDbType.VarChar,50),
					new SqlParameter("@endTime", SqlDbType.VarChar,50),
					new SqlParameter("@iusseTime", SqlDbType.VarChar,50),
					new SqlParameter("@userNo", SqlDbType.VarChar,50),
					new SqlParameter("@userName", SqlDbType.VarChar,50),
					new SqlParameter("@homeAddress", SqlDbType.VarChar,50),
					new SqlParameter("@mobNumber", SqlDbType.VarChar,50),
                    new SqlParameter("@carSpalcesNum", SqlDbType.VarChar,50),
					new SqlParameter("@stuat", SqlDbType.VarChar),
                    new SqlParameter("@synflag", SqlDbType.Int),
                    new SqlParameter("@MachineNo",SqlDbType.VarChar,32),
                    new SqlParameter("@ParkNo",SqlDbType.VarChar,64)
				   };
                parameters[0].Value = carNo;
                parameters[1].Value = carType;
                parameters[2].Value = beginTime;
                parameters[3].Value = endTime;
                parameters[4].Value = iusseTime;
                parameters[5].Value = userNo;
                parameters[6].Value = userName;
                parameters[7].Value = homeAddress;
                parameters[8].Value = mobNumber;
                parameters[9].Value = carSpalcesNum;
                parameters[10].Value = stuat;
                parameters[11].Value = 0;
                parameters[12].Value = sMachineNo;
                parameters[13].Value = sParkNo;


                int ret = dbsql.ExecuteSql(sql, parameters);
            }
            else
            {
                // A plate not found above is inserted with synflag "0". A VarChar parameter is
                // used here, where the update branch binds the same column as Int.
                sql = "insert into zh_MthCar(carNo,carType,beginTime,endTime,iusseTime,userNo,userName,homeAddress,mobNumber,carSpalcesNum,stuat,synflag,MachineNo,ParkNo)values(@carNo,@carType,@beginTime,@endTime,@iusseTime,@userNo,@userName,@homeAddress,@mobNumber,@carSpalcesNum,@stuat,@synflag,@MachineNo,@ParkNo)";
                SqlParameter[] parameters ={
					new SqlParameter("@carNo", SqlDbType.VarChar,50),
					new SqlParameter("@carType", SqlDbType.VarChar,50),
					new SqlParameter("@beginTime", SqlDbType.VarChar,50),
					new SqlParameter("@endTime", SqlDbType.VarChar,50),
					new SqlParameter("@iusseTime", SqlDbType.VarChar,50),
					new SqlParameter("@userNo", SqlDbType.VarChar,50),
					new SqlParameter("@userName", SqlDbType.VarChar,50),
					new SqlParameter("@homeAddress", SqlDbType.VarChar,50),
					new SqlParameter("@mobNumber", SqlDbType.VarChar,50),
                    new SqlParameter("@carSpalcesNum", SqlDbType.VarChar,50),
					new SqlParameter("@stuat", SqlDbType.VarChar),
                    new SqlParameter("@synflag", SqlDbType.VarChar),
                     new SqlParameter("@MachineNo",SqlDbType.VarChar,32),
                    new SqlParameter("@ParkNo",SqlDbType.VarChar,64)
				   };
                parameters[0].Value = carNo;
                parameters[1].Value = carType;
                parameters[2].Value = beginTime;
                parameters[3].Value = endTime;
                parameters[4].Value = iusseTime;
                parameters[5].Value = userNo;
                parameters[6].Value = userName;
                parameters[7].Value = homeAddress;
                parameters[8].Value = mobNumber;
                parameters[9].Value = carSpalcesNum;
                parameters[10].Value = stuat;
                parameters[11].Value = "0";
                parameters[12].Value = sMachineNo;
                parameters[13].Value = sParkNo;


                int ret = dbsql.ExecuteSql(sql, parameters);
            }


            // A null chargeMoney converts to 0, and a non-numeric string throws here after the
            // upsert above has already been written. A charge row is added when money is positive
            // or stuat is anything but "0".
            if (Convert.ToDecimal(chargeMoney) > 0 ||stuat!="0")
            {

                sql = "insert into zh_MthCarCharge  (carNo,beginTime,endTime,chargeTime,chargeMoney,synflag,operatorName,carType)values(@carNo,@beginTime,@endTime,@chargeTime,@chargeMoney,@synflag,@operatorName,@carType)";

                SqlParameter[] parameters ={
					new SqlParameter("@carNo", SqlDbType.VarChar,50),
					new SqlParameter("@beginTime", SqlDbType.VarChar,50),
					new SqlParameter("@endTime", SqlDbType.VarChar,50),
					new SqlParameter("@chargeTime", SqlDbType.VarChar,50),		
					new SqlParameter("@chargeMoney",SqlDbType.Money),
                    new SqlParameter("@synflag", SqlDbType.VarChar),
                    new SqlParameter("@operatorName", SqlDbType.VarChar,50),
                    new SqlParameter("@carType", SqlDbType.VarChar,50)
				   };

                parameters[0].Value = carNo;
                parameters[1].Value = beginTime;
                parameters[2].Value = endTime;
                // chargeTime is the local machine time when the row is built, formatted as
                // yyyy-MM-dd HH:mm:ss.
                parameters[3].Value = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                // A null or empty chargeMoney becomes 0 before conversion. With chargeMoney "300"
                // and stuat "1", the row stores 300.
                parameters[4].Value = Convert.ToDecimal(string.IsNullOrEmpty(chargeMoney) ? "0" : chargeMoney);
                parameters[5].Value = "0";
                parameters[6].Value = operatorName;
                parameters[7].Value = carType;


                int ret = dbsql.ExecuteSql(sql, parameters);
            }
        }
        /// <summary>
        /// 缴费信息上传数据库(账单使用)
        /// </summary>
        /// <param name="carNo"></param>
        /// <param name="beginTime"></param>
        /// <param name="endTime"></param>
        /// <param name="chargeMoney"></param>
        /// <param name="operatorName"></param>
        /// <param name="carType"></param>
        public void add_zh_MthCarCharge(string carNo, string beginTime, string endTime, string chargeMoney, string operatorName, string carType)
        {
            // Writes the same charge row shape as addzh_MthCar's charge branch, but does not touch
            // zh_MthCar itself.
            string sql = "insert into zh_MthCarCharge  (carNo,beginTime,endTime,chargeTime,chargeMoney,synflag,operatorName,carType)values(@carNo,@beginTime,@endTime,@chargeTime,@chargeMoney,@synflag,@operatorName,@carType)";

            SqlParameter[] parameters ={
					new SqlParameter("@carNo", SqlDbType.VarChar,50),
					new SqlParameter("@beginTime", SqlDbType.VarChar,50),
					new SqlParameter("@endTime", SqlDbType.VarChar,50),
					new SqlParameter("@chargeTime", SqlDbType.VarChar,50),		
					new SqlParameter("@chargeMoney",SqlDbType.Money),
                    new SqlParameter("@synflag", SqlDbType.VarChar),
                    new SqlParameter("@operatorName", SqlDbType.VarChar,50),
                    new SqlParameter("@carType", SqlDbType.VarChar,50)
				   };

            parameters[0].Value = carNo;
            parameters[1].Value = beginTime;
            parameters[2].Value = endTime;
            parameters[3].Value = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            // The string is handed to a Money parameter unconverted, so SqlClient parses it at
            // execution. A value that isn't a number fails at that point.
            parameters[4].Value = chargeMoney;
            parameters[5].Value = "0";
            parameters[6].Value = operatorName;
            parameters[7].Value = carType;


            int ret = dbsql.ExecuteSql(sql, parameters);

        }

        /// <summary>
        /// 编辑上传包月户信息
        /// </summary>
        /// <param name="userNo"></param>
        /// <param name="userName"></param>
        /// <param name="sex"></param>
        /// <param name="homeAddress"></param>
        /// <param name="mobNumber"></param>
        /// <param name="carSpalcesNum"></param>
        public void add_zhPerson(string userNo, string userName, string sex, string homeAddress, string mobNumber, string carSpalcesNum)
        {
            string sql = "";

            // Upserts the holder by userNo: an existing row is updated, otherwise one is inserted.
            // Both paths reset synflag to "0".
            sql = "select userNo from zh_Person where userNo='" + EscapeSqlLiteral(userNo) + "'";
            DataTable dr = dbsql.GetTable(sql);
            if (dr.Rows.Count>0)
            {
                // userNo is only the match key in this branch, so a holder's number can't be
                // changed through this method.
                sql = "update zh_Person set userName=@userName,sex=@sex,homeAddress=@homeAddress,mobNumber=@mobNumber,carSpalcesNum=@carSpalcesNum ,synflag=@synflag where userNo=@userNo";
                SqlParameter[] parameters ={                 
					new SqlParameter("@userName", SqlDbType.VarChar,50),
					new SqlParameter("@sex", SqlDbType.VarChar,50),
					new SqlParameter("@homeAddress", SqlDbType.VarChar,50),
					new SqlParameter("@mobNumber", SqlDbType.VarChar,50),
					new SqlParameter("@carSpalcesNum", SqlDbType.VarChar,50),
                    new SqlParameter("@synflag", SqlDbType.VarChar),
                    new SqlParameter("@userNo", SqlDbType.VarChar,50),
				   };
               
                parameters[0].Value = userName;
                parameters[1].Value = sex;
                parameters[2].Value = homeAddress;
                parameters[3].Value = mobNumber;
                parameters[4].Value = carSpalcesNum;
                parameters[5].Value = "0";
                parameters[6].Value = userNo;

                int ret = dbsql.ExecuteSql(sql, parameters);
            }
            else
            {
                sql = "insert into zh_Person(userNo,userName,sex,homeAddress,mobNumber,carSpalcesNum,synflag)values(@userNo,@userName,@sex,@homeAddress,@mobNumber,@carSpalcesNum,@synflag)";
                SqlParameter[] parameters ={
					new SqlParameter("@userNo", SqlDbType.VarChar,50),
					new SqlParameter("@userName", SqlDbType.VarChar,50),
					new SqlParameter("@sex", SqlDbType.VarChar,50),
					new SqlParameter("@homeAddress", SqlDbType.VarChar,50),
					new SqlParameter("@mobNumber", SqlDbType.VarChar,50),
					new SqlParameter("@carSpalcesNum", SqlDbType.VarChar,50),
                    new SqlParameter("@synflag", SqlDbType.VarChar)
				   };

                parameters[0].Value = userNo;
                parameters[1].Value = userName;
                parameters[2].Value = sex;
                parameters[3].Value = homeAddress;
                parameters[4].Value = mobNumber;
                parameters[5].Value = carSpalcesNum;
                parameters[6].Value = "0";

                
             int ret= dbsql.ExecuteSql(sql, parameters);
            }

          
        }





        /// <summary>
        /// 更新优惠券
        /// </summary>
        /// <param name="couponId"></param>
        /// <returns></returns>
        public int UpdateCouponStatus(string couponId)
        {
            // Sets couponStatus to '0' for every row with this couponId, which hides the coupon
            // from getCoupon and GetCouponRcord. Returns the number of rows changed.
            string sql = "update zh_Coupon set couponStatus='0' where couponId='" + EscapeSqlLiteral(couponId) + "' ";
            return dbsql.ExecuteSql(sql);
        }





    

      
        #region 出口管理
        /// <summary>
        /// 获取控制器号(出口控制器数据,根据传入的电脑名称)
        /// </summary>
        /// <param name="sPCName"></param>
        /// <returns></returns>
        public DataSet GetCtrName(string sPCName)
        {
            // Calling ToString on the string changes nothing, and a null sPCName throws
            // NullReferenceException here. Rows come back ordered by InOut.
            string sql = "select * from MYGANGWEIKOUSET where pcname = '" + EscapeSqlLiteral(sPCName.ToString()) + "' order by InOut";

            DataSet ds = dbsql.GetDataSet(sql);

            return ds;
        }

        /// <summary>
        /// 根据电脑名称和IP地址查缴费口控制器IP(缴费处监控判断【停车不停车】)
        /// </summary>
        /// <param name="sPCName"></param>
        /// <param name="IP"></param>
        /// <returns></returns>
        public DataTable GetJiaoFeiIP(string sPCName, string IP)
        {
            // Matches on both pcname and IP and returns the first table of the DataSet, which is
            // empty when no lane matches.
            string sql = "select * from MYGANGWEIKOUSET where pcname = '" + EscapeSqlLiteral(sPCName) + "' and IP='" + EscapeSqlLiteral(IP) + "'";
            DataTable dt = dbsql.GetDataSet(sql).Tables[0];

            return dt;
        }

        /// <summary>
        /// Returns every lane setting row ordered by PCName then CtrlNumber, with no filter.
        /// </summary>
        public DataTable CMonitoring()
        {
            string strSelect = "select * from MYGANGWEIKOUSET order by PCName,CtrlNumber";    //查询车道设置信息
            DataSet myDataSet = dbsql.GetDataSet(strSelect);
            return myDataSet.Tables[0];

        }

        #endregion



        #region 超大车


        /// <summary>
        /// 删除停车时放的停车类型为中央收费处为3657的收费标准设置
        /// </summary>
        /// <param name="CardType"></param>
        /// <returns></returns>
        public int DeleteStant(string CardType)
        {
            StringBuilder strSql = new StringBuilder();
            // Deletes every fee standard row of this CardType. The second argument to RunSQL is
            // passed as an empty string.
            strSql.Append("delete from MYCHECHANGNORMALSHOUFEI where CardType ='" + EscapeSqlLiteral(CardType) + "'");
            return dbsql.RunSQL(strSql.ToString(), "");

        }


        #endregion
        /// <summary>
        /// 增加模拟出口方法2017-1-17
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public int AddOutName(Model.OutNameModel model, int OnLine)
        {
            // Parameter order matters: the code below fills prams by index, so adding or moving a
            // parameter means shifting every index that follows it.
            System.Data.SqlClient.SqlParameter[] prams = {
                                new System.Data.SqlClient.SqlParameter("@NO", System.Data.SqlDbType.VarChar,30),
                                new System.Data.SqlClient.SqlParameter("@ENDDATE", System.Data.SqlDbType.DateTime),
				                new System.Data.SqlClient.SqlParameter("@CARCARDS", System.Data.SqlDbType.VarChar,20),
                                new System.Data.SqlClient.SqlParameter("@CHARGE", System.Data.SqlDbType.Money,8),
				                new System.Data.SqlClient.SqlParameter("@GONAME", System.Data.SqlDbType.VarChar,100),
                                new System.Data.SqlClient.SqlParameter("@GOPICTURE", System.Data.SqlDbType.VarChar,100),
				                new System.Data.SqlClient.SqlParameter("@COMEDATE", System.Data.SqlDbType.DateTime),
				                new System.Data.SqlClient.SqlParameter("@IMONEY", System.Data.SqlDbType.Money,8),
				                new System.Data.SqlClient.SqlParameter("@OPERATORCARD1", System.Data.SqlDbType.VarChar,30),
				                new System.Data.SqlClient.SqlParameter("@OPERATORNAME1", System.Data.SqlDbType.VarChar,50),
                                new System.Data.SqlClient.SqlParameter("@MYONOFFLINE", System.Data.SqlDbType.Int),
                                new System.Data.SqlClient.SqlParameter("@MYIDICFLAG", System.Data.SqlDbType.Int),
                                new System.Data.SqlClient.SqlParameter("@MYKALEIHERE", System.Data.SqlDbType.VarChar,255),
                                new System.Data.SqlClient.SqlParameter("@MYCHEPAICOLOR", System.Data.SqlDbType.VarChar,255),
                                new System.Data.SqlClient.SqlParameter("@MYBIGSMALLINT", System.Data.SqlDbType.Int),
                                new System.Data.SqlClient.SqlParameter("@MYCHECHANGBH", System.Data.SqlDbType.Int),
                                new System.Data.SqlClient.SqlParameter("@SHOUFEIFLAG", System.Data.SqlDbType.Int),
                                new System.Data.SqlClient.SqlParameter("@MYMANGOPICT", System.Data.SqlDbType.VarChar,255)
                                };
            prams[0].Value = model.CardNO;
            // The DateTime parameters receive formatted strings, which SqlClient converts back to
            // DateTime when the procedure runs.
            prams[1].Value = model.OutTime.ToString("yyyy-MM-dd HH:mm:ss");
            prams[2].Value = model.CPH;
            prams[3].Value = model.SFJE;
            prams[4].Value = model.OutGateName;
            prams[5].Value = model.OutPic == null ? "" : model.OutPic;
            prams[6].Value = model.InTime.ToString("yyyy-MM-dd HH:mm:ss");
            prams[7].Value = model.Balance;
            prams[8].Value = model.OutOperatorCard;
            prams[9].Value = model.OutOperator;
            prams[10].Value = OnLine;
            // The flag depends only on card number length: "A1234B" (6 characters) gives 16, and
            // "12345" (5) gives 15. A null CardNO throws here.
            if (model.CardNO.Length > 5)
            {
                prams[11].Value = 16;
            }
            else
            {
                prams[11].Value = 15;
            }
            prams[12].Value = model.CardType;  //MYKALEIHERE
            prams[13].Value = "";//MYCHEPAICOLOR
            prams[14].Value = model.BigSmall;
            // MYCHECHANGBH takes the shared PubVal.iParkingNo, and the update below filters on the
            // same value.
            prams[15].Value = PubVal.iParkingNo;
            prams[16].Value = model.InOut;//SHOUFEIFLAG
            prams[17].Value = model.OutUser;

            // Runs the stored procedure JJcGetUpdateStore with the filled parameters before the
            // row is patched below.
            string stroh = dbsql.OutPutProc("JJcGetUpdateStore", prams, true);

            string StayTime = GetStayTime(model.InTime, model.OutTime);            // 计算停车时长
            // Finds the row written for this exit by card, plate, in and out times, park number
            // and bigsmall. The times are compared as DateTime.ToString() text in the current
            // culture, while StayTime is written unescaped.
            string strup = "update MYCARGOOUTRECORD set StayTime = '" + StayTime + "' where CardNO = '" + EscapeSqlLiteral(model.CardNO) + "' and CPH = '" + EscapeSqlLiteral(model.CPH) + "' and InTime = '" + model.InTime.ToString() + "' and OutTime = '" + model.OutTime.ToString() + "' and CarparkNO = " + PubVal.iParkingNo + " and bigsmall=" + model.BigSmall;
            dbsql.ExecuteSql(strup);
            // Returns 1 on every path that completes; failures show up only as exceptions from the
            // calls above.
            return 1;
        }

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string EscapeSqlLiteral(string value)
        {
            // Doubles each single quote so the value stays inside a quoted SQL literal: A'1
            // becomes A''1. A null stays null, and string concatenation then turns it into an
            // empty literal ''.
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
