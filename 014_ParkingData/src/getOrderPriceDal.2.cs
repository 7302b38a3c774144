/*
 * Reads parking records by plate or order number, turns entry and exit times into fees through
 * stored procedures, and keeps prepayment and pay-order rows for an order. Every query and
 * procedure call goes through DbHelper with parameters built in place, and the class holds no
 * fields of its own. GetMONEY dispatches fee work to the Beijing or Guangzhou procedure or to the
 * int overload of GetMONE. The string overload of GetMONE instead reads the global
 * Parkpubvarable.chargeTariff and xsd settings. Pay orders written by addzh_PayOrder carry synflag
 * 6, the value Getzh_PayOrder filters on, and prepayment rows are keyed by orderNo across add, get
 * and delete.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Data.SqlClient;
using ParkingModel;
using ParkingSqlHelper;

namespace ParkingData
{
    /// <summary>
    /// 定义全局 预付费 查询当前时间的停车费实体类
    /// </summary>
    public class getOrderPriceDal
    {
        public DataTable GetWhereOutCarCharge(string cph)
        {
            try
            {
                // Picks the newest TemporaryCarOutRecord for the plate by ordering on ID
                // descending and keeping the first row, and returns only its InTime and CardNO
                // columns.
                string SQL = @"select top 1 InTime,CardNO from TemporaryCarOutRecord where CPH=@CPH order by ID desc";
                SqlParameter[] prams = {
                                        new SqlParameter("@CPH", SqlDbType.VarChar)
                                 };
                prams[0].Value = cph;
                DataTable dt = DbHelper.ExecuteDataset(CommandType.Text, SQL.ToString(), prams).Tables[0];
                return dt;
            }
            catch
            {
                // A bare throw rethrows the caught exception with its original stack trace, so
                // callers see the database failure unchanged.
                throw;
            }
        }
        public DataTable getcarPriceCarNo(string orderNo)
        {
            try
            {
                // The plate, entry time and car type for the order come back only while the order
                // has no zh_OutCar row with synflag 1. Once such an exit row exists, the
                // correlated COUNT is above zero and the order drops out of the result.
                string SQL = @"select carNo,enterTime,carType  from zh_EnterCar where orderNo=@orderNo AND (SELECT COUNT(id) FROM zh_OutCar WHERE orderNo=zh_EnterCar.orderNo AND synflag=1)=0";
                SqlParameter[] prams = {
                                       new SqlParameter("@orderNo", SqlDbType.VarChar)
                                 };
                prams[0].Value = orderNo;
                DataTable dt = DbHelper.ExecuteDataset(CommandType.Text, SQL.ToString(), prams).Tables[0];
                return dt;
            }
            catch (Exception ex)
            {
                // The failure is written to the log file first and then thrown again, so callers
                // still receive the exception.
                LogManagement.WriteToFile("getcarPriceCarNo方法执行异常", LogLevel.Error, ex);
                throw ex;
            }
        }

        public DataTable GetMonthlyCar(string carNo)
        {
            try
            {
                // Lists validity dates, card type, state, user and card numbers of MYFAXINGSSUE
                // rows for the plate, leaving out rows whose CardState is 5. A plate with several
                // such rows yields several rows in no stated order.
                string SQL = @"select CarValidStartDate,CarValidEndDate,CarCardType,CardState,UserNO,CardNO from dbo.MYFAXINGSSUE where CPH=@CPH and CardState <> 5";
                SqlParameter[] prams = {
                                        new SqlParameter("@CPH", SqlDbType.VarChar)
                                 };
                prams[0].Value = carNo;
                DataTable dt = DbHelper.ExecuteDataset(CommandType.Text, SQL.ToString(), prams).Tables[0];
                return dt;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public DataTable GetWhereInCarCharge(string cph)
        {
            try
            {
                string SQL = @"select * from MYCARCOMERECORD where CPH=@CPH OR CardNO=@CardNo";
                SqlParameter[] prams = {
                                        new SqlParameter("@CPH", SqlDbType.VarChar),
                                        new SqlParameter("@CardNo", SqlDbType.VarChar)
                                 };
                prams[0].Value = cph;
                // The same input is bound to both @CPH and @CardNo, so a row matches if either its
                // plate or its card number equals it. A value that is one vehicle's plate and
                // another's card number returns both rows, with every column.
                prams[1].Value = cph;
                DataTable dt = DbHelper.ExecuteDataset(CommandType.Text, SQL.ToString(), prams).Tables[0];
                return dt;
            }
            catch
            {
                throw;
            }
        }

        public DataTable GetAutoCPHDZ(string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select ID,CPH,Address,Favorable,Manner,OutHour,OutDayNo,Enable,Operator,PCName,OptTime ");
            strSql.Append(" FROM MYZBPARKAutoCPH ");
            // strWhere is inserted verbatim after "where", so it must be a complete SQL condition.
            // An empty or whitespace-only string leaves the query unfiltered, and a null string
            // throws at Trim.
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            // Newest OptTime comes first in the returned table.
            strSql.Append(" order by OptTime desc");
            return DbHelper.ExecuteDataset(CommandType.Text, strSql.ToString()).Tables[0];
        }

        public bool UpdateAutoCPHDZ(bool bEnable, string strCPH)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update MYZBPARKAutoCPH set ");
            strSql.Append("Enable=@Enable");
            strSql.Append(" where CPH like @CPH and Enable=@Enable1");
            SqlParameter[] parameters = {
					new SqlParameter("@Enable", SqlDbType.Bit,1),
					new SqlParameter("@CPH", SqlDbType.VarChar,50),
                    new SqlParameter("@Enable1", SqlDbType.Bit,1)};
            parameters[0].Value = Convert.ToInt32(bEnable);
            // Substring(1) drops the first character and wraps the rest for a contains match, so
            // strCPH "X1234" becomes "%1234%". strCPH needs at least one character: an empty
            // string makes Substring throw ArgumentOutOfRangeException, and null throws
            // NullReferenceException.
            parameters[1].Value = "%" + strCPH.Substring(1) + "%";
            // The where clause's Enable is fixed to 1, so only currently enabled rows are touched.
            // A call with bEnable true rewrites rows that are already enabled, and disabled rows
            // are not switched back on here.
            parameters[2].Value = 1;
            int rows = DbHelper.ExecuteNonQuery(CommandType.Text, strSql.ToString(), parameters);
            // The method returns true when at least one enabled row matched the pattern, even if
            // its Enable value did not actually change.
            if (rows > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        //算费
        public Decimal GetMONE(string CardType, DateTime InTime, DateTime OutTime, int iFreeTime = 0)
        {
            // The procedure and a divisor come from the global Parkpubvarable settings.
            // chargeTariff 1 selects JJCGETMONEYBEIJING with divisor 1, chargeTariff 0 keeps
            // JJCT_GETMONEY and takes the divisor from xsd, and any other chargeTariff falls back
            // to JJCT_GETMONEY with divisor 1.
            string strProcName = "JJCT_GETMONEY";
            int iXsd = 1;
            if (Parkpubvarable.chargeTariff == 0)//昆明按之前的判断
            {
                strProcName = "JJCT_GETMONEY";//昆明的存储过程
                // xsd 1 gives a divisor of 10 and xsd 0 a divisor of 1; any other xsd leaves the
                // initial 1.
                if (Parkpubvarable.xsd == 0)
                {
                    iXsd = 1;
                }
                else if (Parkpubvarable.xsd == 1)
                {
                    iXsd = 10;
                }
            }
            else if (Parkpubvarable.chargeTariff == 1)//北京
            {
                strProcName = "JJCGETMONEYBEIJING";
            }
            List<SqlParameter> prams = new List<SqlParameter> {
                                        new SqlParameter("@CardType", SqlDbType.VarChar,10),
                                        new SqlParameter("@InTime",SqlDbType.DateTime),
                                        new SqlParameter("@OutTime",SqlDbType.DateTime),
                                        new SqlParameter("@OutMoney", SqlDbType.Money)
                                 };
            prams[0].Value = CardType;
            prams[1].Value = InTime;
            prams[2].Value = OutTime;
            // The procedure fills @OutMoney, which is read back from the list after the call. This
            // works because ToArray copies references to the same SqlParameter objects that the
            // command populates.
            prams[3].Direction = ParameterDirection.Output;

            // The free-time procedure is used only when iFreeTime is -1 and chargeTariff is 0. The
            // extra parameter lands at index 4, after @OutMoney, and always carries -1.
            if (iFreeTime == -1 && Parkpubvarable.chargeTariff == 0)
            {
                prams.Add(new SqlParameter("@iFreeTime", SqlDbType.Int));
                prams[4].Value = iFreeTime;
                DbHelper.OutPutProc("JJCT_GETMONEYByFreeTime", prams.ToArray());
                // The output is divided by the divisor, so with xsd 1 a procedure result of 150
                // returns 15. Convert.ToDecimal receives the raw output, so a DBNull result throws
                // InvalidCastException instead of becoming 0.
                return Convert.ToDecimal(prams[3].Value) / iXsd;
            }
            else 
            {
                DbHelper.OutPutProc(strProcName, prams.ToArray());
                return Convert.ToDecimal(prams[3].Value) / iXsd;
            }
        }
        public Decimal GetMONEY(string CardType, DateTime InTime, DateTime OutTime,int iChargeType=0, int iXsd = 0, int iFreeTime = 0)
        {
            decimal dMONEY = 0;
            // iChargeType 3 uses the Beijing procedure and 4 the Guangzhou one, both returned
            // unscaled. Every other value goes to the int overload of GetMONE, which is chosen
            // because iChargeType is passed as the first argument.
            if (iChargeType == 3)
            {
                //北京预留
                dMONEY = GetMONEYBEIJING(CardType, InTime, OutTime);
            }
            else if (iChargeType == 4)
            {
                //广州算费
                dMONEY = GetMONEYGZ(CardType, InTime, OutTime);
            }
            else 
            {
                dMONEY = GetMONE(iChargeType,CardType, InTime, OutTime, iFreeTime);
                // This iXsd is the caller's argument, separate from the global xsd that the string
                // overload reads. Only the value 1 scales the result, so 80 becomes 8.
                if (iXsd == 1)
                {//有的地方是分为单位，要/10
                    dMONEY = dMONEY / 10;
                }
            }
           
            return dMONEY;
        }
        //算费
        public Decimal GetMONEYBEIJING(string CardType, DateTime InTime, DateTime OutTime)
        {
            // The fee is taken from the @OutMoney output at index 3, not from the string
            // OutPutProc returns; a DBNull output makes Convert.ToDecimal throw.
            SqlParameter[] prams = {
                                        new SqlParameter("@CardType", SqlDbType.VarChar,10),
                                        new SqlParameter("@InTime",SqlDbType.DateTime),
                                        new SqlParameter("@OutTime",SqlDbType.DateTime),
                                        new SqlParameter("@OutMoney", SqlDbType.Money)
                                 };
            prams[0].Value = CardType;
            prams[1].Value = InTime;
            prams[2].Value = OutTime;
            prams[3].Direction = ParameterDirection.Output;

            string res = DbHelper.OutPutProc("JJCGETMONEYBEIJING", prams);
            return Convert.ToDecimal(prams[3].Value);
        }
        //算费-广州
        public Decimal GetMONEYGZ(string CardType, DateTime InTime, DateTime OutTime)
        {
            // The Guangzhou procedure uses its own parameter names. @FLAG is always sent as 0, and
            // the fee comes back through @FEEMONEY at index 4.
            SqlParameter[] prams = {
                                        new SqlParameter("@CARDTYPE", SqlDbType.VarChar,10),
                                        new SqlParameter("@COMETIME",SqlDbType.DateTime),
                                        new SqlParameter("@GOTIME",SqlDbType.DateTime),
                                        new SqlParameter("@FLAG ", SqlDbType.Int),
                                        new SqlParameter("@FEEMONEY", SqlDbType.Money)
                                 };
            prams[0].Value = CardType;
            prams[1].Value = InTime;
            prams[2].Value = OutTime;
            prams[3].Value = 0;
            prams[4].Direction = ParameterDirection.Output;

            string res = DbHelper.OutPutProc("JJCGETMONEYGZ", prams);
            return Convert.ToDecimal(prams[4].Value);
        }
        /// <summary>
        /// 离线计费-昆明运用
        /// </summary>
        /// <param name="iChargeType"></param>
        /// <param name="CardType"></param>
        /// <param name="InTime"></param>
        /// <param name="OutTime"></param>
        /// <param name="iFreeTime"></param>
        /// <returns></returns>
        public Decimal GetMONE(int iChargeType, string CardType, DateTime InTime, DateTime OutTime, int iFreeTime = 0)
        {
            // Unlike the string overload, this one ignores the global tariff settings and applies
            // no divisor; iChargeType alone chooses the procedure.
            List<SqlParameter> prams = new List<SqlParameter> {
                                        new SqlParameter("@CardType", SqlDbType.VarChar,10),
                                        new SqlParameter("@InTime",SqlDbType.DateTime),
                                        new SqlParameter("@OutTime",SqlDbType.DateTime),
                                        new SqlParameter("@OutMoney", SqlDbType.Money)
                                 };
            prams[0].Value = CardType;
            prams[1].Value = InTime;
            prams[2].Value = OutTime;
            prams[3].Direction = ParameterDirection.Output;
            // iChargeType 0 uses JJCT_GETMONEY, or JJCT_GETMONEYByFreeTime when iFreeTime is -1.
            // Any other value, such as 1 or 2 arriving from GetMONEY, uses JJCT_GETMONEY_SZ and
            // ignores iFreeTime.
            if (iChargeType == 0)
            {
                if (iFreeTime == -1)
                {
                    // Appending after @OutMoney puts @iFreeTime at index 4 and keeps @OutMoney at
                    // index 3 for the read below.
                    prams.Add(new SqlParameter("@iFreeTime", SqlDbType.Int));
                    prams[4].Value = iFreeTime;
                    DbHelper.OutPutProc("JJCT_GETMONEYByFreeTime", prams.ToArray());
                }
                else 
                {
                    DbHelper.OutPutProc("JJCT_GETMONEY", prams.ToArray());
                }
            }
            else
            {
                DbHelper.OutPutProc("JJCT_GETMONEY_SZ", prams.ToArray());
            }
        
            // A DBNull output is replaced by the string "0" before conversion, so an empty
            // procedure result returns 0 instead of throwing.
            return Convert.ToDecimal(prams[3].Value == DBNull.Value ? "0" : prams[3].Value);
        }

        /// <summary>
        /// 获得车辆登记车
        /// </summary>
        /// <param name="carNo"></param>
        /// <returns></returns>
        public DataTable GetVisitorVehicle(string carNo)
        {
            try
            {
                // Returns every column of the zh_VisitorVehicle row with the highest ID for the
                // plate. A null carNo is sent as an empty string rather than failing.
                String SQL = "select Top 1 * from zh_VisitorVehicle where carNo=@carNo order by ID desc";
                List<SqlParameter> prams = new List<SqlParameter> { new SqlParameter("@carNo", SqlDbType.VarChar) };
                prams[0].Value = (object)carNo ?? string.Empty;
                DataTable dt = DbHelper.GetTable(SQL, prams);
                return dt;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 临时支付-增加入临时预付表
        /// </summary>
        /// <param name="orderNo"></param>
        /// <param name="carNo"></param>
        /// <param name="carType"></param>
        /// <param name="payMoney"></param>
        public void AddTemporaryPrePaymentRecord(string payOrderNo, string orderNo, string carNo, string carType, string payMoney, string freeReason)
        {
            // An existing prepayment for the order is looked up first. An order with a row may be
            // updated but gets no second insert from this method, and an order without one is
            // inserted.
            string sql = "select chargeMoney from TemporaryPrePaymentRecord where orderNo=@orderNo";
            List<SqlParameter> queryParams = new List<SqlParameter> { new SqlParameter("@orderNo", SqlDbType.VarChar) };
            queryParams[0].Value = (object)orderNo ?? string.Empty;
            DataTable dataTable = DbHelper.GetTable(sql, queryParams);
            if (dataTable != null && dataTable.Rows.Count > 0)
            {
                // An existing row is rewritten only when both amounts are present and differ
                // numerically. Stored 10.00 and payMoney "10" compare equal, so nothing changes;
                // "12.5" triggers the update. Only the first row's amount is compared, and a
                // non-numeric payMoney throws FormatException.
                if (!string.IsNullOrEmpty(payMoney) && !string.IsNullOrEmpty(dataTable.Rows[0][0].ToString()) && Convert.ToDecimal(payMoney) != Convert.ToDecimal(dataTable.Rows[0][0].ToString()))
                {
                    // The update refreshes AlterTime, leaves FreeReason untouched and applies to
                    // every row with this orderNo.
                    sql = "update TemporaryPrePaymentRecord set ChargeMoney=@ChargeMoney,PayOrderNo=@PayOrderNo,CarNo=@CarNo,CarType=@CarType,AlterTime=@AlterTime where orderNo=@OrderNo";
                    SqlParameter[] updateParams = new SqlParameter[]{
                                                         new SqlParameter("@ChargeMoney", SqlDbType.Money),
                                                         new SqlParameter("@PayOrderNo",SqlDbType.VarChar,255),
                                                         new SqlParameter("@CarNo", SqlDbType.VarChar,50),
                                                         new SqlParameter("@CarType", SqlDbType.VarChar,50),
                                                         new SqlParameter("@AlterTime", SqlDbType.DateTime),
                                                         new SqlParameter("@OrderNo", SqlDbType.VarChar,255)
                                           };
                    updateParams[0].Value = Convert.ToDecimal(payMoney);
                    updateParams[1].Value = (object)payOrderNo ?? string.Empty;
                    updateParams[2].Value = (object)carNo ?? string.Empty;
                    updateParams[3].Value = (object)carType ?? string.Empty;
                    // AlterTime comes from this process's local clock, not from the database
                    // server.
                    updateParams[4].Value = DateTime.Now;
                    updateParams[5].Value = (object)orderNo ?? string.Empty;
                    int rows = DbHelper.ExecuteNonQuery(System.Data.CommandType.Text, sql, updateParams, null);
                }
            }
            else
            {
                sql = "insert into TemporaryPrePaymentRecord (PayOrderNo,OrderNo,CarNo,CarType,ChargeMoney,AlterTime,FreeReason)" +
                          "values(@PayOrderNo,@OrderNo,@CarNo,@CarType,@ChargeMoney,@AlterTime,@FreeReason)";
                SqlParameter[] sqlParams = new SqlParameter[]{
                                                         new SqlParameter("@PayOrderNo",SqlDbType.VarChar,255),
                                                         new SqlParameter("@OrderNo", SqlDbType.VarChar,255),
                                                         new SqlParameter("@CarNo", SqlDbType.VarChar,50),
                                                         new SqlParameter("@CarType", SqlDbType.VarChar,50),
                                                         new SqlParameter("@ChargeMoney", SqlDbType.Money),
                                                         new SqlParameter("@AlterTime", SqlDbType.DateTime),
                                                         new SqlParameter("@FreeReason", SqlDbType.VarChar,255)
                                           };
                // Null strings are stored as empty strings, so these columns receive '' rather
                // than NULL.
                sqlParams[0].Value = (object)payOrderNo ?? string.Empty;
                sqlParams[1].Value = (object)orderNo ?? string.Empty;
                sqlParams[2].Value = (object)carNo ?? string.Empty;
                sqlParams[3].Value = (object)carType ?? string.Empty;
                // An empty or null payMoney stores NULL in ChargeMoney; otherwise the string is
                // handed to the Money parameter for the provider to convert.
                sqlParams[4].Value = string.IsNullOrEmpty(payMoney) ? (object)DBNull.Value : payMoney;
                sqlParams[5].Value = DateTime.Now;
                sqlParams[6].Value = (object)freeReason ?? string.Empty;
                int rows = DbHelper.ExecuteNonQuery(System.Data.CommandType.Text, sql, sqlParams, null);
            }
        }

        /// <summary>
        /// 删除临时支付订单
        /// </summary>
        /// <param name="orderNo"></param>
        public int DelTemporaryPrePaymentRecord(string orderNo)
        {
            // Removes every TemporaryPrePaymentRecord row for the order and returns the count
            // DbHelper.ExecuteNonQuery reports. A null orderNo is sent as an empty string.
            string sql = "delete from TemporaryPrePaymentRecord where orderNo=@orderNo";
            SqlParameter[] prams = { new SqlParameter("@orderNo", SqlDbType.VarChar) };
            prams[0].Value = (object)orderNo ?? string.Empty;
            return DbHelper.ExecuteNonQuery(System.Data.CommandType.Text, sql, prams, null);
        }

        /// <summary>
        /// ||获取临时支付订单
        /// </summary>
        /// <returns></returns>
        public DataTable GetTemporaryPrePaymentRecord(string orderNo)
        {
            try
            {
                // Only the newest row by ID is returned, so if several prepayment rows share the
                // order number the latest one wins.
                String SQL = "select Top 1 * from TemporaryPrePaymentRecord where OrderNo=@OrderNo order by ID desc";
                List<SqlParameter> prams = new List<SqlParameter> { new SqlParameter("@OrderNo", SqlDbType.VarChar) };
                prams[0].Value = (object)orderNo ?? string.Empty;
                DataTable dt = DbHelper.GetTable(SQL, prams);
                return dt;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 增加支付订单
        /// </summary>
        /// <param name="payOrderNo"></param>
        /// <param name="carNo"></param>
        /// <param name="carType"></param>
        /// <param name="payMoney"></param>
        public void addzh_PayOrder(string payOrderNo, string orderNo, string carNo, string carType, string payTime, string payMoney, string enterTime, string payType, string couponId, string realCouponValue)
        {
            // Any earlier synflag 6 row for the order is deleted before the insert, so repeated
            // calls leave one such row per order; rows with other synflag values stay.
            string sql = "delete from zh_PayOrder where orderNo=@orderNo and synflag=6";
            SqlParameter[] deleteParams = { new SqlParameter("@orderNo", SqlDbType.VarChar) };
            deleteParams[0].Value = (object)orderNo ?? string.Empty;
            DbHelper.ExecuteNonQuery(System.Data.CommandType.Text, sql, deleteParams, null);
            sql = "insert into zh_PayOrder(payOrderNo,orderNo,carNo,carType,payTime,payMoney,enterTime,synflag,payType,couponId,couponMoney)" +
                      "values(@payOrderNo,@orderNo,@carNo,@carType,@payTime,@payMoney,@enterTime,@synflag,@payType,@couponId,@couponValue)";
            SqlParameter[] sqlParams = new SqlParameter[]{
                                                         new SqlParameter("@payOrderNo",SqlDbType.VarChar,50),
                                                         new SqlParameter("@orderNo", SqlDbType.VarChar,50),
                                                         new SqlParameter("@carNo", SqlDbType.VarChar,50),
                                                         new SqlParameter("@carType", SqlDbType.VarChar,50),
                                                         new SqlParameter("@payTime", SqlDbType.VarChar,50),
                                                         new SqlParameter("@payMoney", SqlDbType.Money),
                                                         new SqlParameter("@enterTime", SqlDbType.VarChar,50),
                                                         new SqlParameter("@synflag", SqlDbType.VarChar),
                                                         new SqlParameter("@payType", SqlDbType.VarChar,50),
                                                         new SqlParameter("@couponId", SqlDbType.VarChar,50),
                                                         new SqlParameter("@couponValue", SqlDbType.VarChar,50),
                                           };
            // Values are bound as given. payMoney is a string converted through the Money
            // parameter, and realCouponValue is written into the couponMoney column through
            // @couponValue.
            sqlParams[0].Value = payOrderNo;
            sqlParams[1].Value = orderNo;
            sqlParams[2].Value = carNo;
            sqlParams[3].Value = carType;
            sqlParams[4].Value = payTime;
            sqlParams[5].Value = payMoney;
            sqlParams[6].Value = enterTime;
            // synflag 6 marks the row as the one Getzh_PayOrder reads and the next call here
            // replaces.
            sqlParams[7].Value = "6";
            sqlParams[8].Value = payType;
            sqlParams[9].Value = couponId;
            sqlParams[10].Value = realCouponValue;
            int rows = DbHelper.ExecuteNonQuery(System.Data.CommandType.Text, sql, sqlParams, null);
        }
        /// <summary>
        /// 获取支付订单
        /// </summary>
        /// <param name="orderNo"></param>
        /// <returns></returns>
        public DataTable Getzh_PayOrder(string orderNo)
        {
            // Only synflag 6 rows are read, the ones addzh_PayOrder writes; pay orders with other
            // flags are excluded.
            string sql = @"select * from zh_PayOrder where orderNo=@orderNo and synflag=6";
            List<SqlParameter> prams = new List<SqlParameter> { new SqlParameter("@orderNo", SqlDbType.VarChar) };
            prams[0].Value = (object)orderNo ?? string.Empty;
            return DbHelper.GetTable(sql, prams);

        }

        /// <summary>
        /// 根据车牌号园内时段，计算免费时长
        /// </summary>
        /// <param name="sCPH"></param>
        /// <returns></returns>
        public DataTable GetCarFreeInfor(string sCPH)
        {
            try
            {
                // Returns the free window start and end plus the plate from MyFreeCPH rows whose
                // Sign is 0. Several windows for one plate come back as several rows.
                string SQL = @"SELECT dbo.MyFreeCPH.FreeStartTime,dbo.MyFreeCPH.FreeEndTime,dbo.MyFreeCPH.CPH FROM MyFreeCPH WHERE CPH =@CPH AND Sign =0";
                SqlParameter[] prams = {
                                        new SqlParameter("@CPH", SqlDbType.VarChar)
                                 };
                prams[0].Value = sCPH;
                DataTable dt = DbHelper.ExecuteDataset(CommandType.Text, SQL.ToString(), prams).Tables[0];
                return dt;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        //云计费
        //算费
        public Decimal GetDayMoneyLimit(string strCardNO, string strCardType, string strCPH,
            DateTime InTime, DateTime OutTime, int iPointNum, decimal dMoney, int iType)
        {
            // The already computed fee dMoney goes to a daily-cap procedure as @CurrentSF,
            // together with card, plate, times and iPointNum. The capped fee comes back through
            // @FinalSF at index 7.
            SqlParameter[] prams = {
                                        new SqlParameter("@CardNO", SqlDbType.VarChar,10),
                                        new SqlParameter("@CardType", SqlDbType.VarChar,10),
                                        new SqlParameter("@CPH", SqlDbType.VarChar,10),
                                        new SqlParameter("@InTime", SqlDbType.DateTime),
                                        new SqlParameter("@OutTime", SqlDbType.DateTime),
                                        new SqlParameter("@PointNum", SqlDbType.Int),
                                        new SqlParameter("@CurrentSF", SqlDbType.Money),
                                        new SqlParameter("@FinalSF", SqlDbType.Money)
                                 };
            prams[0].Value = strCardNO;
            prams[1].Value = strCardType;
            prams[2].Value = strCPH;
            prams[3].Value = InTime;
            prams[4].Value = OutTime;
            prams[5].Value = iPointNum;
            prams[6].Value = dMoney;
            prams[7].Direction = ParameterDirection.Output;
            // iType 0 selects the 0to0 procedure; any other value, not just 1, selects the 24H
            // one.
            if (iType == 0)
            {
                string res = DbHelper.OutPutProc("JJCT_DayMoneyLimit_0to0_V1", prams);
            }
            else 
            {
                string res = DbHelper.OutPutProc("JJCT_DayMoneyLimit_24H_V1", prams);
            }
            // A DBNull in @FinalSF makes Convert.ToDecimal throw rather than return 0.
            return Convert.ToDecimal(prams[7].Value);
        }
        /// <summary>
        /// 获取预估计费表
        /// </summary>
        /// <param name="intimestr"></param>
        /// <param name="orderNo"></param>
        /// <returns></returns>
        public DataTable GetEstCarOut(string intimestr,string orderNo)
        {
            // Finds the newest zh_EstCarOut estimate for the order whose outTime is later than
            // intimestr, skipping cancelled rows and rows with OpenGateState 1. WITH(NOLOCK) reads
            // without shared locks, so rows from unfinished transactions can be returned.
            string sql = "select Top 1 * from zh_EstCarOut WITH(NOLOCK) where outTime > @outTime and orderNo=@orderNo and isCancel=0 and OpenGateState<>1 order by ID desc";
            List<SqlParameter> prams = new List<SqlParameter> {
                                        new SqlParameter("@outTime", SqlDbType.VarChar),
                                        new SqlParameter("@orderNo", SqlDbType.VarChar)
                                 };
            prams[0].Value = (object)intimestr ?? string.Empty;
            prams[1].Value = (object)orderNo ?? string.Empty;
            return DbHelper.GetTable(sql, prams);
        }
    }
}
