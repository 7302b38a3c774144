/*
 * Reads and writes the parking database through DbHelper to price stays and to record online
 * payments. Both CaclMoney overloads take a plate's newest entry record, the car park's charge
 * settings and its card type, price the stay through getOrderPriceDal, and return the charged
 * minutes as text together with the amount. onlinePayMent first checks for, then inserts, a
 * TempPayOrderRecord marker for the pay order number. It then gathers entry details from in-lot or
 * exit records, adjusts the amounts for coupons, bank orders, month cards and cash, and hands the
 * model to AddCentralCharge. When that path throws, the marker it added is deleted so a repeated
 * notice is processed again.
 */
using ParkingModel;
using ParkingSqlHelper;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text;


namespace ParkingData
{
    /// <summary>
    /// The class has no fields. Each method builds its own SQL and calls DbHelper, so an instance
    /// carries no state between calls and can be created wherever it is needed.
    /// </summary>
    public class onlinePayMentDal
    {
        /// <summary>查询在场车辆记录</summary>
        public DataSet SelectFxCPH(string CPH, int JingDu, string CardType1, string CardType2, string CardType3)
        {
            // Values are assigned to these parameters by index below, so this array order must
            // match the five assignments. A plate longer than 15 characters is cut to 15 by the
            // parameter size, and each card-type value is cut to 10.
            SqlParameter[] parameters =
			{
			new SqlParameter("@INCARPLATES",SqlDbType.VarChar,15),
			new SqlParameter("@CPPRECISION",SqlDbType.Int,4),
            new SqlParameter("@FORTIAOJIAN01",SqlDbType.VarChar,10),
            new SqlParameter("@FORTIAOJIAN02",SqlDbType.VarChar,10),
            new SqlParameter("@FORTIAOJIAN03",SqlDbType.VarChar,10)
			};
            parameters[0].Value = CPH;
            parameters[1].Value = JingDu;
            parameters[2].Value = CardType1;
            parameters[3].Value = CardType2;
            parameters[4].Value = CardType3;

            // The stored procedure's result sets come back unchanged; callers read whichever
            // tables CARQUERYNOWS_FX returns.
            DataSet ds = DbHelper.GetProcDataSet("CARQUERYNOWS_FX", parameters);
            return ds;
        }

        /// <summary>
        /// 相似数循环查询
        /// </summary>
        /// <param name="CPH"></param>
        /// <param name="JingDu">精度</param>
        /// <param name="CardType1">停车场拥有车类</param>
        /// <param name="iBigSmall">大小车</param>
        /// <returns></returns>
        public DataSet SelectComeCPHLike(string CPH, int JingDu, string CardType1, string CardType2, int iBigSmall)
        {
            // This has the same shape as SelectFxCPH, except that the fifth parameter is the
            // integer BIGSMALLINT in place of a third card-type string. The index-based
            // assignments below depend on this order.
            SqlParameter[] parameters =
			{
			new SqlParameter("@INCARPLATES",SqlDbType.VarChar,15),
			new SqlParameter("@CPPRECISION",SqlDbType.Int,4),
            new SqlParameter("@FORTIAOJIAN01",SqlDbType.VarChar,10),
            new SqlParameter("@FORTIAOJIAN02",SqlDbType.VarChar,10),
            new SqlParameter("@BIGSMALLINT",SqlDbType.Int,4)
			};
            parameters[0].Value = CPH;
            parameters[1].Value = JingDu;
            parameters[2].Value = CardType1;
            parameters[3].Value = CardType2;
            parameters[4].Value = iBigSmall;

            // A different stored procedure, CARQUERYNOWS_Come, receives the same plate, precision
            // and card-type values plus the size flag.
            DataSet ds = DbHelper.GetProcDataSet("CARQUERYNOWS_Come", parameters);
            return ds;
        }
        /// <summary>
        /// 查询中央平台是否有此车入场记录
        /// </summary>
        /// <param name="carNo"></param>
        /// <param name="bigSmall">0:小车</param>
        /// <returns></returns>
        public bool ExistCarInRecord(string carNo, int bigSmall)
        {
            // The plate goes in as a parameter, and a null plate becomes an empty string. bigSmall
            // is an int, so it is concatenated straight into the text as a number.
            string strSql = "select * from Mycarcomerecord where CPH=@CPH and BigSmall=" + bigSmall;
            DataTable dt = DbHelper.GetTable(strSql, new List<SqlParameter> { new SqlParameter("@CPH", carNo ?? "") });
            // Any number of matching rows, one or more, counts as an entry record existing.
            if (dt.Rows.Count > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 获取系统参数设置
        /// </summary>
        /// <returns></returns>
        public DataTable GetSystemParameter()
        {
            // This picks the settings row for the current machine name from
            // toolHelper.GetComputerName. With no ORDER BY, SQL Server does not define which row
            // TOP 1 returns when several rows share a PCName.
            string strSql = "select top 1 * from MYCHECHANGXITONGSET where PCName='" + toolHelper.GetComputerName() + "'";
            return DbHelper.GetTable(strSql);
        }

        /// <summary>
        /// 计算停车费
        /// </summary>
        /// <param name="carNo">车牌号</param>
        /// <param name="CardType">车类</param>
        public KeyValuePair<string, decimal> CaclMoney(string carNo, ref string CardType)
        {
            // Failures such as an unparsable date, a missing column or a too-short plate all reach
            // the caller through the catch below.
            try
            {
                KeyValuePair<string, decimal> kvp;
                decimal money = 0;
                getOrderPriceDal orderprice = new getOrderPriceDal();
                // Both times start at the current moment. If no entry record is found, the stay is
                // about zero minutes, and dOutTime stays "now" for every comparison and price
                // below.
                DateTime dInTime = System.DateTime.Now;
                DateTime dOutTime = System.DateTime.Now;
                int iSFMode = 0, iHasPoint = 0, iCarparkNO = 0;
                string MonthOutChargeType = "";

                // Only small-car entries (BigSmall=0) are considered, newest InTime first. The
                // card type found here replaces whatever the caller passed in through the ref
                // parameter.
                string sql = "select top 1 * from Mycarcomerecord where CPH=@CPH and BigSmall=0 order by InTime desc";
                DataTable dtTable = DbHelper.GetTable(sql, new List<SqlParameter> { new SqlParameter("@CPH", carNo ?? "") });
                // When no entry row exists, iCarparkNO stays 0, so the settings query looks for
                // car park 0, and CardType keeps the caller's value.
                if (dtTable.Rows.Count > 0)
                {
                    iCarparkNO = Convert.ToInt32(dtTable.Rows[0]["CarparkNO"].ToString());
                    dInTime = Convert.ToDateTime(dtTable.Rows[0]["InTime"].ToString());
                    CardType = dtTable.Rows[0]["CardType"].ToString();
                }

                // Settings are keyed by the car park of the entry record. SFMode and HasPoint are
                // passed to GetMONEY later, and MonthOutChargeType drives the month-card mapping.
                sql = "select top 1 * from MYCHECHANGXITONGSET where CarparkNO=" + iCarparkNO;
                DataTable ct = DbHelper.GetTable(sql);
                if (ct.Rows.Count > 0)
                {
                    iSFMode = Convert.ToInt32(ct.Rows[0]["SFMode"].ToString());
                    iHasPoint = Convert.ToInt32(ct.Rows[0]["HasPoint"].ToString());
                    MonthOutChargeType = ct.Rows[0]["MonthOutChargeType"].ToString();
                }

                // A card type starting with Mth is remapped through MonthOutChargeType. If the
                // type occurs in that string, the four characters starting five past the match
                // replace it: for "MthA:TmpB", IndexOf("MthA") is 0, so Substring(5,4) gives
                // "TmpB". If fewer than four characters follow, Substring throws. If the type does
                // not occur, TmpA is used.
                if (CardType.Length >= 3)
                {
                    if (CardType.Substring(0, 3) == "Mth")    //月卡
                    {
                        if (MonthOutChargeType.IndexOf(CardType) >= 0)
                        {
                            CardType = MonthOutChargeType.Substring(MonthOutChargeType.IndexOf(CardType) + 5, 4);
                        }
                        else
                        {
                            CardType = "TmpA";
                        }
                        
                    }
                }
                // This is checked again after the mapping. Only Mth- or Tmp-prefixed types are
                // priced; any other type of three or more characters is set to zero at the else
                // branch. Types shorter than three characters keep money at its initial zero.
                if (CardType.Length >= 3)
                {
                    if (CardType.Substring(0, 3) == "Mth" || CardType.Substring(0, 3) == "Tmp")
                    {
                        // If any entry record for this plate, of any size, has SFGate set to the
                        // central-charge value (UpdateCentralCharge writes it after an online
                        // payment), pricing switches to card type TmpJ.
                        sql = "select top 1 * from Mycarcomerecord where CPH=@CPH and SFGate = '中央收费' order by InTime desc";
                        DataTable dt = DbHelper.GetTable(sql, new List<SqlParameter> { new SqlParameter("@CPH", carNo ?? "") });
                        if (dt != null && dt.Rows.Count > 0)
                        {
                            CardType = "TmpJ";
                        }
                        money=0;
                        // This keeps the original entry time, truncated to whole seconds by the
                        // string round trip. The visitor branches below use it to restore dInTime,
                        // and the hour-discount check uses it after dInTime may have been moved.
                        string strtime = dInTime.ToString("yyyy-MM-dd HH:mm:ss");
                        //2019-10-26 支持访客车牌的折扣
                        DataTable dtVisitorVehicle = orderprice.GetVisitorVehicle(carNo);
                        if (dtVisitorVehicle != null && dtVisitorVehicle.Rows.Count > 0)
                        {
                            DateTime dtBeginTime =Convert.ToDateTime( dtVisitorVehicle.Rows[0]["beginTime"].ToString());
                            DateTime dtEndTime = Convert.ToDateTime(dtVisitorVehicle.Rows[0]["endTime"].ToString());
                            // When entry is at or after the window start and the current time is
                            // at or before the window end, the whole stay falls inside the window,
                            // so the fee is zero and GetMONEY is not called.
                            if (toolHelper.DateDiff(toolHelper.DateInterval.Second, dtBeginTime, dInTime) >= 0 && toolHelper.DateDiff(toolHelper.DateInterval.Second, dtEndTime, dOutTime) <= 0)
                            {
                                money = 0;
                            }
                            else
                            {
                                // Entry came before the window opened. The three sub-cases depend
                                // on where "now" falls relative to the window.
                                if (toolHelper.DateDiff(toolHelper.DateInterval.Second, dtBeginTime, dInTime) < 0)
                                {
                                    
                                    // "Now" is still before the window starts, so the whole stay
                                    // from the original entry to now is charged.
                                    if (toolHelper.DateDiff(toolHelper.DateInterval.Second, dtBeginTime, dOutTime) < 0)
                                    {
                                        dInTime = Convert.ToDateTime(strtime);
                                        dOutTime = System.DateTime.Now;
                                    }
                                    else if (toolHelper.DateDiff(toolHelper.DateInterval.Second, dtBeginTime, dOutTime) >= 0 && toolHelper.DateDiff(toolHelper.DateInterval.Second, dtEndTime, dOutTime) <= 0)
                                    {                                            
                                        // "Now" is inside the window, so only the part from entry
                                        // up to the window start is charged.
                                        dInTime = Convert.ToDateTime(strtime);
                                        dOutTime = dtBeginTime;
                                    }
                                    else
                                    {
                                        // The stay spans the whole window. The minutes before the
                                        // window and the minutes after it are added together and
                                        // laid out as one span from the entry time. For example,
                                        // entry 08:00, window 09:00–11:00, now 12:30: 60 + 90 =
                                        // 150 minutes, so dOutTime becomes 10:30.
                                        dInTime = Convert.ToDateTime(strtime);
                                        TimeSpan span = dtBeginTime - Convert.ToDateTime( strtime);
                                        long chargeMinutes = (long)span.TotalMinutes;
                                        span = System.DateTime.Now - dtEndTime;
                                        chargeMinutes += (long)span.TotalMinutes;
                                        dOutTime = dInTime.AddMinutes(chargeMinutes);
                                    }
                                }
                                else if (toolHelper.DateDiff(toolHelper.DateInterval.Second, dtBeginTime, dInTime) >= 0 && toolHelper.DateDiff(toolHelper.DateInterval.Second, dtEndTime, dInTime) <= 0)
                                {
                                    
                                    // Entry fell inside the window and the stay has gone past its
                                    // end, so charging starts at the window end.
                                    dInTime = dtEndTime;
                                    dOutTime = System.DateTime.Now;
                                }
                                else
                                {
                                    
                                    // Entry came after the window closed, so the full stay is
                                    // charged.
                                    dInTime = Convert.ToDateTime(strtime);
                                    dOutTime = System.DateTime.Now;
                                }
                                
                                // Prices the adjusted span. The minutes returned at the end also
                                // come from these adjusted times, not from the real stay.
                                money = orderprice.GetMONEY(CardType, dInTime, dOutTime, iSFMode, iHasPoint, 0);
                            }
                        }
                        else
                        {
                            // With no visitor row, the full stay from entry to now is priced.
                            money = orderprice.GetMONEY(CardType, dInTime, dOutTime, iSFMode, iHasPoint, 0);
                        }

                        //2019-07-26 判断自动车牌识别
                        string favorableagency = "";
                        string Manner = "";
                        decimal favorable = 0;
                        string msg= "0";
                        // Auto-plate rows are matched on characters two through seven of the plate
                        // (Substring(1,6)), with single quotes doubled for the LIKE text. A plate
                        // shorter than seven characters makes Substring throw.
                        DataTable dtable = orderprice.GetAutoCPHDZ("CPH like '%" + carNo.Substring(1, 6).Replace("'", "''") + "%' and Enable=1");
                        if (dtable.Rows.Count > 0)
                        {
                            // The first enabled match supplies the discount. Manner decides
                            // whether Favorable counts hours or an amount.
                            favorableagency = dtable.Rows[0]["Address"].ToString();
                            Manner = dtable.Rows[0]["Manner"].ToString();
                            favorable = System.Convert.ToDecimal(dtable.Rows[0]["Favorable"].ToString());

                            if (favorable > 0)
                            {
                                // In hour mode, a Favorable of 9999 gives zero. Otherwise a stay
                                // within Favorable hours of the original entry is free. Beyond
                                // that, the charge runs from entry plus the free hours to now
                                // through GetMONE. For example, 2 free hours, entry 08:00, now
                                // 11:00: 10800 s exceeds 7200 s, so 10:00–11:00 is priced.
                                if (Manner == "小时")
                                {
                                    if (System.Convert.ToInt32(favorable) == 9999)
                                    {
                                        msg = "0";
                                    }
                                    else
                                    {
                                        if (toolHelper.DateDiff(toolHelper.DateInterval.Second, System.Convert.ToDateTime(strtime), System.DateTime.Now) <= favorable * 3600)
                                        {
                                            msg = "0";
                                        }
                                        else
                                        {
                                            // Convert.ToInt32 rounds the decimal to the nearest
                                            // whole hour, ties to even. With Favorable 1.5, the
                                            // check above allows 5400 seconds, but charging starts
                                            // two hours after entry.
                                            DateTime startTime = System.Convert.ToDateTime(strtime).AddHours(System.Convert.ToInt32(favorable));
                                            msg = orderprice.GetMONE(CardType, startTime, System.DateTime.Now, 0).ToString("0.00");
                                        }
                                    }
                                }
                                else if (Manner == "元")
                                {
                                    // In amount mode, Favorable is subtracted from the fee, and
                                    // the result is floored at zero. For example, 12.37 − 5 =
                                    // 7.37, which formats as "7.4" with one decimal place.
                                    if (money < favorable)
                                    {
                                        msg = "0";
                                    }
                                    else
                                    {
                                        msg = (money - favorable).ToString("0.0");
                                    }
                                }
                            }
                            // The fee becomes whatever the discount step left in msg. This
                            // replaces the visitor-window amount whenever an enabled auto-plate
                            // row matched.
                            money = Convert.ToDecimal( msg);
                        }
                    }
                    else
                    {
                        money = 0;
                    }
                }  
                // TotalMinutes is a double, so the key can be fractional, for example "95.5". Its
                // decimal separator follows the current culture.
                TimeSpan sp = dOutTime - dInTime;
                kvp = new KeyValuePair<string, decimal>(sp.TotalMinutes.ToString(), money);
                return kvp;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 查询中央平台是否有此车入场记录
        /// </summary>
        /// <param name="carNo"></param>
        /// <returns></returns>
        public bool ExistCarInRecord(string carNo)
        {
            // Unlike the overload with bigSmall, this matches entry records of any vehicle size.
            string strSql = "select * from Mycarcomerecord where CPH=@CPH";
            DataTable dt = DbHelper.GetTable(strSql, new List<SqlParameter> { new SqlParameter("@CPH", carNo ?? "") });
            if (dt.Rows.Count > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 计算停车费
        /// </summary>
        /// <param name="carNo">车牌号</param>
        public KeyValuePair<string, decimal> CaclMoney(string carNo)
        {
            // Any conversion or query failure reaches the caller through the catch below.
            try
            {
                KeyValuePair<string, decimal> kvp;
                decimal money = 0;
                getOrderPriceDal orderprice = new getOrderPriceDal();
                string strCardType = "";
                DateTime dInTime = System.DateTime.Now;
                DateTime dOutTime = System.DateTime.Now;
                int iSFMode = 0;
                int iHasPoint = 0;
                int iCarparkNO = 0;



                // This is the newest entry record of any vehicle size. If none is found, dInTime
                // stays "now", the card type stays empty, and the fee stays 0.
                string sql = "select top 1 * from Mycarcomerecord where CPH=@CPH order by InTime desc";
                DataTable dtTable = DbHelper.GetTable(sql, new List<SqlParameter> { new SqlParameter("@CPH", carNo ?? "") });
                if (dtTable.Rows.Count > 0)
                {
                    iCarparkNO = Convert.ToInt32(dtTable.Rows[0]["CarparkNO"].ToString());
                    dInTime = Convert.ToDateTime(dtTable.Rows[0]["InTime"].ToString());
                    strCardType = dtTable.Rows[0]["CardType"].ToString();
                }


                // The columns are read by position below, so the select list must keep SFMode
                // first and HasPoint second.
                sql = "select top 1 SFMode,HasPoint from MYCHECHANGXITONGSET where CarparkNO=" + iCarparkNO;
                DataTable ct = DbHelper.GetTable(sql);
                if (ct.Rows.Count > 0)
                {
                    iSFMode = Convert.ToInt32(ct.Rows[0][0].ToString());
                    iHasPoint = Convert.ToInt32(ct.Rows[0][1].ToString());
                }
                if (strCardType.Length >= 3)
                {
                    // Tmp- and Mtp-prefixed types are priced, Mth types are free, and any other
                    // type keeps money at 0. The prepaid card type is switched to TmpJ when the
                    // plate has a central-charge entry record.
                    if (strCardType.Substring(0, 3) == "Tmp" || strCardType.Substring(0, 3) == "Mtp")
                    {
                        sql = "select top 1 * from Mycarcomerecord where CPH=@CPH and SFGate = '中央收费' order by InTime desc";
                        DataTable dt = DbHelper.GetTable(sql, new List<SqlParameter> { new SqlParameter("@CPH", carNo ?? "") });
                        if (dt != null && dt.Rows.Count > 0)
                        {
                            strCardType = "TmpJ";
                        }
                       
                        // This prices the full stay from the recorded entry to now, with no
                        // visitor or auto-plate adjustment, so the returned minutes are the real
                        // stay.
                        money = orderprice.GetMONE(strCardType, dInTime, dOutTime, 0);
                    }
                    else if (strCardType.Substring(0, 3) == "Mth")    //月卡
                    {
                        money = 0;
                    }
                }
                TimeSpan sp = dOutTime - dInTime;
                kvp = new KeyValuePair<string, decimal>(sp.TotalMinutes.ToString(), money);
                return kvp;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// 上传缴费通知，需要添加缴费记录和生成车辆的出场记录。
        /// </summary>
        /// <param name="orderNo"></param>
        /// <param name="paidAmount"></param>
        /// <param name="receAmount"></param>
        /// <param name="payTime"></param>
        /// <param name="payType"></param>
        /// <param name="couponKey"></param>
        /// <returns></returns>
        public bool onlinePayMent(string orderNo, string paidAmount, string receAmount, string payTime, string payType, string couponKey, ref string msg, string payOrderNo, string payScene, string ctrlNo)
        {
            // This flag is set only after this call's marker insert succeeds. The catch at the
            // bottom uses it to delete just that marker, so a failed run does not block a retry of
            // the same pay order number.
            bool isMarked = false;
            try
            {
                // A marker row for the pay order number means the notice was handled before, so
                // true is returned and nothing is written. A null table is treated as having no
                // marker.
                DataTable dtMarked = GetTempPayOrderRecord(payOrderNo);
                if (dtMarked != null)
                {
                    if (dtMarked.Rows.Count > 0)
                    {
                        LogManagement.WriteToFile("订单" + payOrderNo + "的缴费记录已经处理！", LogLevel.WARN);
                        return true;
                    }
                }
                try
                {
                    // The marker goes in before the charge rows are written. If this insert
                    // throws, isMarked stays false and the notice is acknowledged with true further down,
                    // without posting anything.
                    AddTempPayOrderRecord(payOrderNo);
                    isMarked = true;
                }
                catch (Exception ex)
                {
                    LogManagement.WriteToFile("订单"+ payOrderNo + "的缴费记录标记插入入失败！", LogLevel.ERROR, ex);
                }


                if (isMarked == true)
                {
                    // The entry order looked up by orderNo supplies the plate and car type. If it
                    // is missing, msg is set and false is returned. Apart from the catch, that is
                    // the only false result.
                    getOrderPriceDal orderprice = new getOrderPriceDal();
                    DataTable dtable = getcarPriceCarNo(orderNo);
                    if (dtable.Rows.Count > 0)
                    {
                        // carType from the entry order is what goes into the extra zh_PayOrder
                        // rows below. CardType, read later from the in-lot or exit record, goes
                        // into the exit record.
                        string license = Convert.ToString(dtable.Rows[0]["carNo"]);
                        string InTime = "";
                        string CardNo = "";
                        string CardType = "";
                        string InGateName = "";
                        string InPic = "";
                        string InOperatorCard = "";
                        string InOperator = "";
                        string OutOperatorCard = "";
                        string OutOperator = "";
                        int carPark = 0;
                        string OutGateName = "";
                        string cartype = dtable.Rows[0]["carType"].ToString();
                        #region
                        // The WHERE text is spliced into GetWhereInCarCharge and
                        // GetWhereOutCarCharge, so single quotes in the plate are doubled first.
                        // The plate may match either the CPH or the CardNO column.
                        string escapedLicense = license.Replace("'", "''");
                        string licenseWhere = " CPH  = '" + escapedLicense + "' OR CardNO = '" + escapedLicense + "'";
                        // The newest in-lot record is tried first. Its in-side operator is copied
                        // to the out side, because a car still in the lot has no exit data yet.
                        DataTable dt = GetWhereInCarCharge(licenseWhere);

                        if (dt.Rows.Count > 0)
                        {
                            CardNo = Convert.ToString(dt.Rows[0]["CardNO"]);
                            CardType = Convert.ToString(dt.Rows[0]["CardType"]);
                            InGateName = Convert.ToString(dt.Rows[0]["InGateName"]);
                            InPic = Convert.ToString(dt.Rows[0]["InPic"]);
                            InOperatorCard = Convert.ToString(dt.Rows[0]["InOperatorCard"]);
                            InOperator = Convert.ToString(dt.Rows[0]["InOperator"]);
                            OutOperatorCard = InOperatorCard;
                            OutOperator = InOperator;
                            // An empty or DBNull CarparkNO leaves carPark at 0.
                            if (!string.IsNullOrEmpty(dt.Rows[0]["CarparkNO"].ToString()))
                            {
                                carPark = Convert.ToInt32(dt.Rows[0]["CarparkNO"].ToString());
                            }
                            // The entry time is normalised to text with whole seconds. A value
                            // that is not a date throws, which ends in the catch and removes the
                            // marker.
                            InTime = Convert.ToDateTime(dt.Rows[0]["InTime"].ToString()).ToString("yyyy-MM-dd HH:mm:ss");
                        }
                        else
                        {
                            // If no in-lot record matches, exit records are searched instead. The
                            // plate is then taken from the exit record, which matters when the
                            // match was on CardNO.
                            dt = GetWhereOutCarCharge(licenseWhere);
                            if (dt.Rows.Count > 0)
                            {
                                CardNo = Convert.ToString(dt.Rows[0]["CardNO"]);
                                CardType = Convert.ToString(dt.Rows[0]["CardType"]);
                                InGateName = Convert.ToString(dt.Rows[0]["InGateName"]);
                                InPic = Convert.ToString(dt.Rows[0]["InPic"]);
                                InOperatorCard = Convert.ToString(dt.Rows[0]["InOperatorCard"]);
                                InOperator = Convert.ToString(dt.Rows[0]["InOperator"]);
                                OutOperatorCard = Convert.ToString(dt.Rows[0]["OutOperatorCard"]);
                                OutOperator = Convert.ToString(dt.Rows[0]["OutOperator"]);
                                license = Convert.ToString(dt.Rows[0]["CPH"]);
                                OutGateName = Convert.ToString(dt.Rows[0]["OutGateName"]);

                                // An exit recorded under the no-entry-record gate name has its
                                // entry fields cleared, and "-自动开闸" is appended to the out gate
                                // name.
                                if (InGateName.Contains("无入场记录"))
                                {
                                    InGateName = "无入场记录";
                                   
                                    OutGateName += "-自动开闸";
                                    InPic = "";
                                    InOperatorCard = "";
                                    InOperator = "";
                                }
                                if (!string.IsNullOrEmpty(dt.Rows[0]["CarparkNO"].ToString()))
                                {
                                    carPark = Convert.ToInt32(dt.Rows[0]["CarparkNO"].ToString());
                                }
                                InTime = Convert.ToDateTime(dt.Rows[0]["InTime"].ToString()).ToString("yyyy-MM-dd HH:mm:ss");
                            }
                        }


                        // If neither search found a record, InTime is still empty and becomes the
                        // current time. The exit record then shows an entry at processing time.
                        DateTime tmpInTime;
                        if (!DateTime.TryParse(InTime, out tmpInTime))
                        {
                            InTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                        }
                        #endregion
                        // A TemporaryPaymentRecord row with this pay order number means
                        // AddCentralCharge already finished for it, so true is returned at the
                        // else branch without writing again. The marker inserted above stays in
                        // place.
                        if (IsExistPayOrderNo(payOrderNo) == false)
                        {
                            LogManagement.WriteToFile(LoggerEnum.COILRECEIVE, "平台支付订添加中央平台收费记录：" + license, LogLevel.INFO);
                            // SFJE comes from receAmount and YSJE from paidAmount, with empty
                            // strings read as 0. payTime fills OutTime, SFTime and OvertimeSFTime.
                            // A non-numeric amount or an unparsable payTime throws into the catch.
                            // An empty card type is recorded as TmpA.
                            OutNameModel model = new OutNameModel()
                            {
                                CardNO = CardNo,
                                CPH = license,
                                CardType = string.IsNullOrEmpty(CardType) ? "TmpA" : CardType,
                                InTime = Convert.ToDateTime (InTime),
                                InGateName = InGateName,
                                InPic = InPic,
                                InOperatorCard = InOperatorCard,
                                InOperator = InOperator,
                                OutOperator = "平台收费员",
                                OutOperatorCard = "000000",
                                OutTime = Convert.ToDateTime(payTime),
                                OutGateName = OutGateName,
                                SFGate = "中央收费处-互联网平台",
                                FreeReason = "",
                                SFJE = Convert.ToDecimal(string.IsNullOrEmpty(receAmount) ? "0" : receAmount),
                                YSJE = Convert.ToDecimal(string.IsNullOrEmpty(paidAmount) ? "0" : paidAmount),
                                Balance = 0,
                                SFTime = Convert.ToDateTime(payTime),
                                OvertimeSFTime = Convert.ToDateTime(payTime),
                                OutPic = "",
                                InOut = 1,
                                BigSmall = 0,
                                CarparkNO = carPark
                            };
                            // Temp5 carries the readable description of the pay type. For the CCB
                            // type it is replaced by a fixed label.
                            EnumPayType enumPayType = PayTypeUtil.ConverToEnumPayType(payType);
                            model.Temp5 = PayTypeUtil.GetEnumDescription(enumPayType);
                            if (enumPayType == EnumPayType.CCBPay)
                            {
                                model.Temp5 = "建行支付";
                                // The existing zh_PayOrder rows for this pay order number decide
                                // the CCB path. The synflag values are checked in order: 0 or 1
                                // first, then 2.
                                DataTable dtPayOrder = DbHelper.GetTable("select * from zh_PayOrder where payOrderNo=@payOrderNo", new List<SqlParameter> { new SqlParameter("@payOrderNo", payOrderNo) });
                                if (dtPayOrder != null && dtPayOrder.Rows.Count > 0)
                                {
                                    string sSql;
                                    DataRow[] rArr;
                                    rArr = dtPayOrder.Select("synflag=0 or synflag=1");
                                    // If a row already has synflag 0 or 1, true is returned before
                                    // any exit or payment record is written. The marker stays, so
                                    // later notices for this number also stop at the first check.
                                    if (rArr.Length >= 1)
                                    {
                                        LogManagement.WriteToFile(LoggerEnum.COILRECEIVE, "[" + payOrderNo + "]-[" + orderNo + "]建行聚合扫码支付已经在线下完成查单操作，缴费记录已经不处理", LogLevel.INFO);
                                        return true;
                                    }
                                    // For synflag 2, the order's coupon is set to status '0' and
                                    // the order to synflag 0, as two separate statements. A
                                    // positive couponMoney is then added to the received amount.
                                    rArr = dtPayOrder.Select("synflag=2");
                                    if (rArr.Length > 0)
                                    {
                                        sSql = "update zh_Coupon set couponStatus='0' where couponId=@couponId ";
                                        DbHelper.ExecuteNonQuery(CommandType.Text, sSql, new SqlParameter[] { new SqlParameter("@couponId", dtPayOrder.Rows[0]["couponId"].ToString()) });

                                        sSql = "update zh_PayOrder set synflag=0 where payOrderNo=@payOrderNo and synflag=2";
                                        DbHelper.ExecuteNonQuery(CommandType.Text, sSql, new SqlParameter[] { new SqlParameter("@payOrderNo", payOrderNo) });

                                        if (!string.IsNullOrEmpty(dtPayOrder.Rows[0]["couponMoney"].ToString()) && Convert.ToDecimal(dtPayOrder.Rows[0]["couponMoney"].ToString()) > 0)
                                        {
                                            // The amount due becomes the received amount plus the
                                            // coupon. For example, SFJE 8 and couponMoney 2 give
                                            // YSJE 10, and DiscountMoney later shows "2.00".
                                            model.YSJE = (model.SFJE ?? 0) + Convert.ToDecimal(dtPayOrder.Rows[0]["couponMoney"].ToString());
                                        }
                                        string couponId = dtPayOrder.Rows[0]["couponId"].ToString();
                                        model.strDZ = GetCouponInfo(couponId, model.YSJE??0, model.SFJE??0);
                                    }
                                }
                            }

                            #region
                            string strDiscountKey = "";
                            decimal certainAmountOfHour = 0;
                            // This takes the newest estimated-exit row for the order whose outTime
                            // is later than the entry time. The entry time is inserted as a
                            // "yyyy-MM-dd HH:mm:ss" literal, while the order number is a
                            // parameter.
                            string sQueryCoupon = "select Top 1 * from zh_EstCarOut WITH(NOLOCK) where outTime > '" + InTime + "' and orderNo=@orderNo order by ID desc";
                            DataTable dtEstOut = DbHelper.GetTable(sQueryCoupon, new List<SqlParameter> { new SqlParameter("@orderNo", orderNo) });
                            if (dtEstOut != null && dtEstOut.Rows.Count > 0)
                            {
                                // An empty couponMoney reads as 0. When an estimate row exists,
                                // its free reason and coupon details replace anything set earlier,
                                // including the CCB branch's strDZ.
                                certainAmountOfHour = Convert.ToDecimal(string.IsNullOrEmpty(dtEstOut.Rows[0]["couponMoney"].ToString()) ? "0" : dtEstOut.Rows[0]["couponMoney"].ToString());
                                strDiscountKey = dtEstOut.Rows[0]["couponKey"].ToString();
                                model.FreeReason = dtEstOut.Rows[0]["freeReason"].ToString();
                                model.strDZ = dtEstOut.Rows[0]["couponDetails"].ToString();
                                // This applies only when the notice itself names no coupon but the
                                // estimate carries one with a positive amount. The amount due is
                                // then the received amount plus that coupon, so the discount
                                // appears in DiscountMoney.
                                if (string.IsNullOrEmpty(couponKey) && certainAmountOfHour > 0 && !string.IsNullOrEmpty(strDiscountKey))
                                {
                                    model.YSJE = (model.SFJE ?? 0) + certainAmountOfHour;
                                }
                                // The estimate's coupon is consumed only while its status is 1,
                                // which is the status the query below filters on. Setting it to
                                // '0' means a second notice for this coupon finds no row and
                                // writes no extra order.
                                if (strDiscountKey != null && strDiscountKey.Length > 0)
                                {
                                    string sSql = "select top 1 * from zh_Coupon where couponId=@couponId and couponStatus=1";
                                    DataTable dtCoupon = DbHelper.GetTable(sSql, new List<SqlParameter> { new SqlParameter("@couponId", strDiscountKey) });
                                    if (dtCoupon != null && dtCoupon.Rows.Count > 0)
                                    {
                                        sSql = "update zh_Coupon set couponStatus='0' where couponId=@couponId";
                                        DbHelper.ExecuteNonQuery(CommandType.Text, sSql, new SqlParameter[] { new SqlParameter("@couponId", strDiscountKey) });
                                        if (payType != "79015")//2018-03-29 生成缴费记录重复，支付宝缴费生成了两条缴费记录
                                        {
                                            // The generated number is the pay type's integer value
                                            // followed by a 15-digit timestamp down to tenths of a
                                            // second. Two calls with the same type in the same
                                            // tenth of a second produce the same number. The row
                                            // records the coupon amount with a pay amount of "0".
                                            string payOrderNo2 = string.Format("{0}{1}", (int)enumPayType, System.DateTime.Now.ToString("yyyyMMddHHmmssf"));
                                            //插入缴费记录到zh_PayRecord表中
                                            addzh_PayOrder(payOrderNo2, orderNo, license, cartype, payTime, "0", InTime, payType, strDiscountKey, certainAmountOfHour.ToString("0.00"), 0, "0.00");
                                        }
                                    }
                                }
                                else
                                {
                                    // Here the estimate has no coupon key, so the details come
                                    // from the notice's own coupon and replace the estimate's
                                    // couponDetails.
                                    model.strDZ = GetCouponInfo(couponKey,model.YSJE??0, model.SFJE??0);
                                }
                            }
                            else
                            {
                                // With no estimate row, the notice's coupon alone supplies the
                                // discount details.
                                model.strDZ = GetCouponInfo(couponKey, model.YSJE??0, model.SFJE??0);
                            }
                            if (payType == "79015")
                            {
                                // For this pay type, the notice's own pay order is written into
                                // zh_PayOrder with flag 0 and both amounts, and a null amount is
                                // stored as "0.00". Other pay types add no such row on this path.
                                addzh_PayOrder(payOrderNo, orderNo, license, cartype, payTime, receAmount == null ? "0.00" : receAmount, InTime, payType, strDiscountKey, certainAmountOfHour.ToString("0.00"), 0, paidAmount == null ? "0.00" : paidAmount);
                            }

                            #endregion

                            // A month card that paid nothing ends here with true and no exit
                            // record. A paying month card is recorded as an Mtp type instead.
                            if (CardType.Length >= 3)
                            {

                                if (CardType.Substring(0, 3) == "Mth")    //月卡
                                {
                                    // Convert.ToDecimal reads a null string as 0, which also
                                    // returns true here. An empty string throws instead and lands
                                    // in the catch.
                                    if (Convert.ToDecimal(paidAmount) <= 0)
                                    {
                                        return true;
                                    }

                                    DataTable dtPrePay = orderprice.GetTemporaryPrePaymentRecord(orderNo);
                                    if (dtPrePay != null && dtPrePay.Rows.Count > 0 && !string.IsNullOrEmpty(dtPrePay.Rows[0]["carType"].ToString()) && dtPrePay.Rows[0]["carType"].ToString().Length > 3)
                                    {
                                        // The fourth character of the prepayment's car type is
                                        // kept after "Mtp". For example, "TmpB" becomes "MtpB". A
                                        // car type of three characters or fewer, or no prepayment
                                        // row, gives MtpA.
                                        model.CardType = "Mtp"+ dtPrePay.Rows[0]["carType"].ToString().Substring(3, 1);
                                        model.FreeReason = dtPrePay.Rows[0]["FreeReason"].ToString();
                                    }
                                    else
                                    {
                                        model.CardType = "MtpA";
                                    }
                                }
                            }
                            //查询现金缴费记录
                            DataTable dtBanknotePaymenCache = GetBanknotePaymenCache(orderNo, 0, 1);
                            if (dtBanknotePaymenCache != null && dtBanknotePaymenCache.Rows.Count > 0)
                            {
                                // Only scene "2" adds the cash. The amount due becomes the paid
                                // amount plus the cash, replacing any coupon-based YSJE. For
                                // example, paid 6 and cash 4 give YSJE 10. A non-numeric
                                // CacheMoney is skipped.
                                if (payScene == "2")
                                {
                                    //只有被锁定的订单，需要汇总现金缴费记录，如果不是锁定订单，不需要管现金缴费记录，直接记账即可
                                    string strBanknoteMoney = Convert.ToString(dtBanknotePaymenCache.Rows[0]["CacheMoney"]);
                                    decimal cashMoney = 0;
                                    if (decimal.TryParse(strBanknoteMoney, out cashMoney))
                                    {
                                        if (cashMoney > 0)
                                        {
                                            model.YSJE = Convert.ToDecimal(paidAmount) + cashMoney;//无牌车的缴费记录包含现金缴费的
                                        }
                                    }
                                }

                            }

                            // The discount is what was due minus what was received, formatted to
                            // two decimals. For example, 10 − 8 gives "2.00". DiscountId is the
                            // notice's coupon key, even when the discount came from the estimate's
                            // coupon.
                            model.DiscountDetails = model.strDZ;
                            model.DiscountId = couponKey;
                            model.DiscountMoney = ((model.YSJE ?? 0) - (model.SFJE ?? 0)).ToString("0.00");
                            model.OrderNo = orderNo;
                            model.PayOrderNo = payOrderNo;
                            model.PayType = payType;
                            model.PayScene = payScene;
                            // Scene "4" replaces the out gate name with a lane label built from
                            // ctrlNo.
                            if (payScene == "4")//4.招行出口无牌车扫码
                            {
                                model.OutGateName = "车道" + ctrlNo + "-招行无牌车扫码出场";
                            }
                            // Writes the exit record and then the TemporaryPaymentRecord row that
                            // IsExistPayOrderNo looks for on later notices.
                            AddCentralCharge(model);
                            // When a card number is known, its in-lot records get the payment
                            // time, truncated to seconds, as InTime, and the central-charge gate
                            // value. That gate value is what makes CaclMoney switch to TmpJ.
                            bool isCentralUpdated = !string.IsNullOrEmpty(model.CardNO) && UpdateCentralCharge(model.CardNO, Convert.ToDateTime(Convert.ToDateTime(payTime).ToString("yyyy-MM-dd HH:mm:ss")));
                            // Disables the enabled auto-plate discount rows matching this plate,
                            // so the discount is not applied again on the next visit.
                            UpdateAutoCPHDZ(false, model.CPH);
                            // Removes the temporary prepayment record for the order once the
                            // payment is recorded.
                            orderprice.DelTemporaryPrePaymentRecord(orderNo);
                            return true;
                        }
                        else
                        {
                            return true;
                        }

                    }
                    else
                    {
                        msg = "缴费通知下发失败,订单号错误!";
                        LogManagement.WriteToFile("缴费通知下发处理失败，" + orderNo + "订单记录未查询到！ ", LogLevel.WARN);
                        return false;
                    }
                }
                else
                {
                    LogManagement.WriteToFile(orderNo + "缴费记录标记点插入不成功！", LogLevel.WARN);
                    return true;
                }
            }
            catch (Exception ex)
            {
                // Any exception returns false. Rows already written before the failure stay in
                // place. Deleting the marker lets a repeated notice run again, and the
                // IsExistPayOrderNo check stops a second exit record if the payment record was
                // already written.
                LogManagement.WriteToFile("缴费通知下发处理异常", LogLevel.ERROR, ex);
                if (isMarked)
                {
                    try
                    {
                        DbHelper.ExecuteNonQuery(CommandType.Text, "delete from TempPayOrderRecord where PayOrderNo=@PayOrderNo", new SqlParameter[] { new SqlParameter("@PayOrderNo", payOrderNo ?? "") });
                    }
                    catch (Exception ex1)
                    {
                        LogManagement.WriteToFile("订单" + payOrderNo + "的缴费记录标记删除失败！", LogLevel.ERROR, ex1);
                    }
                }
                return false;
            }

        }

        /// <summary>
        /// 根据优惠券编号返回优惠券详细
        /// </summary>
        /// <param name="couponKey">优惠券编号</param>
        private string GetCouponInfo(string couponKey, decimal YSJE, decimal SFJE)
        {
            // An empty key gives an empty string. Types 101, 102 and 103 each build their own
            // text, and 102 and 103 quote the difference YSJE − SFJE. Any other type keeps an
            // empty detail, but it still gets the merchant prefix.
            string strDZ = "";
            if (!string.IsNullOrEmpty(couponKey))
            {
                string strSql = "select top 1 * from zh_Coupon where couponId=@couponId";
                DataTable dt = DbHelper.GetTable(strSql, new List<SqlParameter> { new SqlParameter("@couponId", couponKey) });
                if (dt != null && dt.Rows.Count > 0)
                {
                    if (dt.Rows[0]["couponType"].ToString() == "101")
                    {
                        strDZ = "减免金额：" + dt.Rows[0]["couponValue"].ToString() + " 元";
                    }
                    else if (dt.Rows[0]["couponType"].ToString() == "102")
                    {
                        strDZ = "优惠时间：" + dt.Rows[0]["couponValue"].ToString() + " 分钟 优惠：" + (YSJE - SFJE).ToString() + " 元";
                    }
                    else if (dt.Rows[0]["couponType"].ToString() == "103")
                    {
                        strDZ = "打折优惠：" + dt.Rows[0]["couponValue"].ToString() + " 折 优惠" + (YSJE - SFJE).ToString() + "元";
                    }
                    // The merchant name is always prefixed. If it already starts with "平台优惠" it is
                    // used as is; otherwise "平台优惠" is added in front. For example, merchant "X"
                    // with type 101 and value 5 gives "平台优惠X 减免金额：5 元".
                    if (dt.Rows[0]["merchantName"].ToString().StartsWith("平台优惠"))
                    {
                        strDZ = dt.Rows[0]["merchantName"].ToString() + " " + strDZ;
                    }
                    else
                    {
                        strDZ = string.Format("平台优惠{0} {1}", dt.Rows[0]["merchantName"].ToString(), strDZ);
                    }

                }
            }
            return strDZ;
        }

        /// <summary>
        /// 根据入场datetime,与离场datetime 计算天数和小时及分钟数
        /// </summary>
        /// <param name="dInTime">DateTime</param>
        /// <param name="dOutTime">DateTime</param>
        /// <returns>string</returns>
        private string GetStayTime(DateTime dInTime, DateTime dOutTime)
        {
            string sInTime = "";
            string sOutTime = "";
            string sStayTime = "";
            try
            {
                // Both times are cut to the minute by formatting with ":00" seconds and parsing
                // back. For example, 08:00:59 to 09:31:10 counts as 08:00 to 09:31 and gives
                // "0天1小时31分".
                sInTime = dInTime.ToString("yyyy-MM-dd HH:mm:00");
                sOutTime = dOutTime.ToString("yyyy-MM-dd HH:mm:00");

                TimeSpan sp = Convert.ToDateTime(sOutTime) - Convert.ToDateTime(sInTime);
                // Under one minute, including an exit time before the entry time, the result is
                // the zero text.
                if (sp.TotalMinutes < 1)
                {
                    return "0天0小时0分";
                }

                if (sp.Days >= 0)
                {
                    sStayTime = sp.Days.ToString() + "天";
                }

                if (sp.Hours >= 0)
                {
                    sStayTime += sp.Hours.ToString() + "小时";
                }
                if (sp.Minutes >= 0)
                {
                    sStayTime += sp.Minutes.ToString() + "分";
                }

                return sStayTime;
            }
            catch (Exception)
            {
                // A parse failure in the round trip returns "0" rather than the day-hour-minute
                // text.
                return "0";
            }
        }

        //判断当天是否已存记录，防止双击重复记录
        private bool issfcflicense(string License, string sfje, string sftime)
        {
            // A row counts as a duplicate when the plate, SFTime and amount match and the OutTime
            // falls within today. The amount is formatted to two decimals, and a non-numeric sfje
            // throws. The day bounds come from DateTime.Now and are inserted as text in the
            // current culture's default format.
            string strSql = "select CardNO from MYCARGOOUTRECORD where CPH=@CPH and  SFTime =@SFTime and  SFJE=" + Convert.ToDecimal(sfje).ToString("0.00") +
                "  and OutTime between '" + System.DateTime.Parse(System.DateTime.Now.ToString("yyyy-MM-dd 00:00:00")) +
                "'  and '" + System.DateTime.Parse(System.DateTime.Now.ToString("yyyy-MM-dd 23:59:59")) + "'";
            SqlParameter[] parameters =
            {
                new SqlParameter("@CPH", License ?? ""),
                new SqlParameter("@SFTime", sftime ?? "")
            };

            DataTable dtDSet = DbHelper.ExecuteDataset(CommandType.Text, strSql.ToString(), parameters).Tables[0];

            // The result is inverted: false means a matching record exists, and true means none
            // was found.
            if (dtDSet.Rows.Count > 0)
            {
                return false;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// 缴费记录是否已经存在
        /// </summary>
        /// <returns></returns>
        private bool IsExistPayOrderNo(string PayOrderNo)
        {
            // A row here is written by AddCentralCharge only after its exit record is inserted.
            // onlinePayMent therefore uses it to tell whether a pay order was already posted.
            string strSql = "select CarNO from TemporaryPaymentRecord where PayOrderNo=@PayOrderNo";
            SqlParameter[] parameters = { new SqlParameter("@PayOrderNo", PayOrderNo ?? "") };
            DataTable dtDSet = DbHelper.ExecuteDataset(CommandType.Text, strSql.ToString(), parameters).Tables[0];
            if (dtDSet!=null && dtDSet.Rows.Count > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// 查询临时车现金缴费记录
        /// </summary>
        /// <param name="strOrderNo">订单号</param>
        /// <param name="iNormalEndOrder0">正常结束订单</param>
        /// <param name="iNormalEndOrder1">正常结束订单</param>
        /// <returns></returns>
        public DataTable GetBanknotePaymenCache(string strOrderNo, int iNormalEndOrder0, int iNormalEndOrder1)
        {
            // The two flags are formatted into quoted literals, so IsNormalEndOrder is compared as
            // text. The order number stays a parameter. The newest UpdateTime comes first because
            // callers read row 0.
            string strSql3 = string.Format("SELECT * FROM BanknotePaymenCache WHERE OrderNo=@OrderNo AND (IsNormalEndOrder='{0}' OR IsNormalEndOrder='{1}') ORDER BY UpdateTime DESC",
                iNormalEndOrder0, iNormalEndOrder1);
            return DbHelper.GetTable(strSql3, new List<SqlParameter> { new SqlParameter("@OrderNo", strOrderNo ?? "") });
        }
        /// <summary>
        /// 添加缴费记录（即从中央平台自助机终端发起的缴费请求中，缴费成功的记录）
        /// </summary>
        /// <returns></returns>
        private int AddPayOrder(string payOrderNo, string orderNo, string carNo, string carType, string payTime, string payMoney, string enterTime, string payType, string couponId, string realCouponValue, int iFlag)
        {

            // This matches addzh_PayOrder without the payedMoney column and returns the affected
            // row count. payMoney is a string converted to Money when the command runs, so a
            // non-numeric value fails at execution.
            string strSql = "insert into zh_PayOrder(payOrderNo,orderNo,carNo,carType,payTime,payMoney,enterTime,synflag,payType,couponId,couponMoney)values(@payOrderNo,@orderNo,@carNo,@carType,@payTime,@payMoney,@enterTime,@synflag,@payType,@couponId,@couponValue)";
            SqlParameter[] parameters = 
			{
				new SqlParameter("@payOrderNo", SqlDbType.VarChar, 50),
				new SqlParameter("@orderNo", SqlDbType.VarChar, 50),
				new SqlParameter("@carNo", SqlDbType.VarChar, 50),
				new SqlParameter("@carType", SqlDbType.VarChar, 50),
				new SqlParameter("@payTime", SqlDbType.VarChar, 50),
				new SqlParameter("@payMoney", SqlDbType.Money),
				new SqlParameter("@enterTime", SqlDbType.VarChar, 50),
				new SqlParameter("@synflag", SqlDbType.VarChar),
				new SqlParameter("@payType", SqlDbType.VarChar,50),
				new SqlParameter("@couponId", SqlDbType.VarChar,50),
				new SqlParameter("@couponValue", SqlDbType.VarChar,50)
			};

            parameters[0].Value = payOrderNo;
            parameters[1].Value = orderNo;
            parameters[2].Value = carNo;
            parameters[3].Value = carType;
            parameters[4].Value = payTime;
            parameters[5].Value = payMoney;
            parameters[6].Value = enterTime;
            // The integer flag is sent through a VarChar parameter and stored as its text form.
            parameters[7].Value = iFlag;
            parameters[8].Value = payType;
            parameters[9].Value = couponId;
            parameters[10].Value = realCouponValue;

            return DbHelper.ExecuteNonQuery(CommandType.Text, strSql, parameters);
        }

        /// <summary>
        /// 修改自动车牌识别
        /// </summary>
        /// <param name="bEnable">是否启用</param>
        /// <param name="strCPH">strCPH</param>
        public bool UpdateAutoCPHDZ(bool bEnable, string strCPH)
        {
            // This changes only rows that are currently enabled and whose CPH contains the plate
            // minus its first character. For example, "A12345" matches "%12345%". Passing true
            // rewrites 1 to 1, and those rows are still counted.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update MYZBPARKAutoCPH set ");
            strSql.Append("Enable=@Enable");
            strSql.Append(" where CPH like @CPH and Enable=@Enable1");
            SqlParameter[] parameters = {
					new SqlParameter("@Enable", SqlDbType.Bit,1),
					new SqlParameter("@CPH", SqlDbType.VarChar,50),
                    new SqlParameter("@Enable1",SqlDbType.Bit,1)
                    };
            parameters[0].Value = Convert.ToInt32(bEnable);
            // Substring(1) throws on an empty plate and throws a null reference on a null plate.
            // From onlinePayMent, either ends in its catch.
            parameters[1].Value = "%" + strCPH.Substring(1) + "%";
            parameters[2].Value = 1;
            int rows = DbHelper.ExecuteNonQuery(CommandType.Text, strSql.ToString(), parameters);
            if (rows > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// 修改中央收费记录
        /// </summary>
        /// <returns></returns>
        public bool UpdateCentralCharge(string strCardNO,DateTime dtIn)
        {
            try
            {
                // Every in-lot record with this card number is updated, not just the newest one.
                // The time is written into the SQL text in "yyyy-MM-dd HH:mm:ss" form. Errors are
                // logged and reported as false.
                string strSql = "update MYCARCOMERECORD set InTime='" + dtIn.ToString("yyyy-MM-dd HH:mm:ss") + "', SFGate='中央收费' where CardNO=@CardNO";
                SqlParameter[] parameters = { new SqlParameter("@CardNO", strCardNO ?? "") };
                int rows = DbHelper.ExecuteNonQuery(CommandType.Text, strSql, parameters);
                if (rows > 0)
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
                LogManagement.WriteToFile("修改场内记录错误", LogLevel.ERROR, ex);
                return false;
            }
        }
        /// <summary>  
        /// 添加中央收费记录
        /// </summary>
        public bool AddCentralCharge(OutNameModel model)
        {

            // The stay text comes from the model's entry and exit times, truncated to minutes by
            // GetStayTime.
            string stayTime = GetStayTime(model.InTime, model.OutTime); //停车时间和费用

            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into MYCARGOOUTRECORD(");
            strSql.Append("CardNO,CPH,CardType,InTime,OutTime,InGateName,OutGateName,InOperatorCard,OutOperatorCard,InOperator,OutOperator,InPic,InUser,OutPic,OutUser,ZJPic,SFJE,Balance,YSJE,SFTime,SFOperator,SFOperatorCard,SFGate,OvertimeSymbol,OvertimeSFTime,OvertimeSFJE,CarparkNO,BigSmall,FreeReason,Temp5,strDZ,StayTime,bDZ)");
            strSql.Append(" values (");
            strSql.Append("@CardNO,@CPH,@CardType,@InTime,@OutTime,@InGateName,@OutGateName,@InOperatorCard,@OutOperatorCard,@InOperator,@OutOperator,@InPic,@InUser,@OutPic,@OutUser,@ZJPic,@SFJE,@Balance,@YSJE,@SFTime,@SFOperator,@SFOperatorCard,@SFGate,@OvertimeSymbol,@OvertimeSFTime,@OvertimeSFJE,@CarparkNO,@BigSmall,@FreeReason,@Temp5,@strDZ,@StayTime,@bDZ)");

            SqlParameter[] parameters = {
					new SqlParameter("@CardNO", SqlDbType.VarChar,30),
					new SqlParameter("@CPH", SqlDbType.VarChar,20),
					new SqlParameter("@CardType", SqlDbType.VarChar,20),
					new SqlParameter("@InTime", SqlDbType.DateTime),
					new SqlParameter("@OutTime", SqlDbType.DateTime),
					new SqlParameter("@InGateName", SqlDbType.VarChar,100),
					new SqlParameter("@OutGateName", SqlDbType.VarChar,100),
					new SqlParameter("@InOperatorCard", SqlDbType.VarChar,30),
					new SqlParameter("@OutOperatorCard", SqlDbType.VarChar,30),
					new SqlParameter("@InOperator", SqlDbType.VarChar,50),
					new SqlParameter("@OutOperator", SqlDbType.VarChar,50),
					new SqlParameter("@InPic", SqlDbType.VarChar,255),
					new SqlParameter("@InUser", SqlDbType.VarChar,255),
					new SqlParameter("@OutPic", SqlDbType.VarChar,255),
					new SqlParameter("@OutUser", SqlDbType.VarChar,255),
					new SqlParameter("@ZJPic", SqlDbType.VarChar,255),
					new SqlParameter("@SFJE", SqlDbType.Money,8),
					new SqlParameter("@Balance", SqlDbType.Money,8),
					new SqlParameter("@YSJE", SqlDbType.Money,8),
					new SqlParameter("@SFTime", SqlDbType.DateTime),
					new SqlParameter("@SFOperator", SqlDbType.VarChar,50),
					new SqlParameter("@SFOperatorCard", SqlDbType.VarChar,30),
					new SqlParameter("@SFGate", SqlDbType.VarChar,100),
					new SqlParameter("@OvertimeSymbol", SqlDbType.VarChar,10),
					new SqlParameter("@OvertimeSFTime", SqlDbType.DateTime),
					new SqlParameter("@OvertimeSFJE", SqlDbType.Money,8),
					new SqlParameter("@CarparkNO", SqlDbType.Int,4),
					new SqlParameter("@BigSmall", SqlDbType.Int,4),
					new SqlParameter("@FreeReason", SqlDbType.VarChar,100),
					new SqlParameter("@Temp5", SqlDbType.VarChar,100),
					new SqlParameter("@strDZ", SqlDbType.VarChar,500),
					new SqlParameter("@StayTime", SqlDbType.VarChar),
					new SqlParameter("@bDZ", SqlDbType.Bit)};

            parameters[0].Value = model.CardNO;
            parameters[1].Value = model.CPH;
            parameters[2].Value = model.CardType;
            parameters[3].Value = model.InTime;
            parameters[4].Value = model.OutTime;
            parameters[5].Value = model.InGateName;
            parameters[6].Value = model.OutGateName;
            parameters[7].Value = model.InOperatorCard;
            parameters[8].Value = model.OutOperatorCard;
            parameters[9].Value = model.InOperator;
            parameters[10].Value = model.OutOperator;
            parameters[11].Value = model.InPic;
            parameters[12].Value = model.InUser;
            parameters[13].Value = model.OutPic;
            parameters[14].Value = model.OutUser;
            parameters[15].Value = model.ZJPic;
            parameters[16].Value = model.SFJE;
            parameters[17].Value = model.Balance;
            parameters[18].Value = model.YSJE;
            parameters[19].Value = model.SFTime;
            parameters[20].Value = model.SFOperator;
            parameters[21].Value = model.SFOperatorCard;
            parameters[22].Value = model.SFGate;
            parameters[23].Value = model.OvertimeSymbol;
            parameters[24].Value = model.OvertimeSFTime;
            parameters[25].Value = model.OvertimeSFJE;
            parameters[26].Value = model.CarparkNO;
            parameters[27].Value = model.BigSmall;
            parameters[28].Value = model.FreeReason == null ? "" : model.FreeReason;
            parameters[29].Value = model.Temp5;
            parameters[30].Value = model.strDZ;
            parameters[31].Value = stayTime;
            // The bDZ flag is true exactly when discount details are present.
            parameters[32].Value = string.IsNullOrEmpty(model.strDZ) ? false : true;
            // If the exit-record insert reports zero rows, it is repeated after a one-second
            // pause, up to three more times, so there are four attempts in all. An exception from
            // ExecuteNonQuery leaves the method immediately without retrying.
            int i = 3;//再试三次
            while (true)
            {
                int rows = DbHelper.ExecuteNonQuery(CommandType.Text, strSql.ToString(), parameters);
                if (rows > 0)
                {

                    // The payment record is written only after the exit record is in. The two
                    // inserts are separate statements, so a failure here leaves the exit record in
                    // place.
                    StringBuilder strSql1 = new StringBuilder();
                    strSql1.Append("insert into TemporaryPaymentRecord(");
                    strSql1.Append("CarNo,CarType,OrderNo,PayOrderNo,PayTime,PayType,ChargeMoney,RecvMoney,DiscountId,DiscountMoney,DiscountDetails,AlterTime,PayScene)");
                    strSql1.Append(" values (@CarNo,@CarType,@OrderNo,@PayOrderNo,@PayTime,@PayType,@ChargeMoney,@RecvMoney,@DiscountId,@DiscountMoney,@DiscountDetails,@AlterTime,@PayScene");
                    strSql1.Append(")");
                    SqlParameter[] parameters1 = {
					new SqlParameter("@CarNo", SqlDbType.VarChar,50),
					new SqlParameter("@CarType", SqlDbType.VarChar,50),
					new SqlParameter("@OrderNo", SqlDbType.VarChar,255),
					new SqlParameter("@PayOrderNo", SqlDbType.VarChar,255),
					new SqlParameter("@PayTime", SqlDbType.DateTime),
					new SqlParameter("@PayType", SqlDbType.VarChar,255),
					new SqlParameter("@ChargeMoney", SqlDbType.Money),
					new SqlParameter("@RecvMoney", SqlDbType.Money),
					new SqlParameter("@DiscountId", SqlDbType.VarChar,255),
					new SqlParameter("@DiscountMoney", SqlDbType.Money),
					new SqlParameter("@DiscountDetails", SqlDbType.VarChar,255),
					new SqlParameter("@AlterTime", SqlDbType.DateTime),
					new SqlParameter("@PayScene",SqlDbType.VarChar,255)}; 
                    parameters1[0].Value = model.CPH;
                    parameters1[1].Value = model.CardType;
                    parameters1[2].Value = model.OrderNo;
                    parameters1[3].Value = model.PayOrderNo;
                    parameters1[4].Value = model.SFTime;
                    parameters1[5].Value = model.PayType;
                    parameters1[6].Value = model.SFJE;
                    // RecvMoney takes YSJE, the amount due, and ChargeMoney takes SFJE, the
                    // received amount. This is the same pairing the model uses.
                    parameters1[7].Value = model.YSJE;
                    parameters1[8].Value = model.DiscountId == null ? "" : model.DiscountId;
                    parameters1[9].Value = model.DiscountMoney == null ? "0" : model.DiscountMoney;
                    parameters1[10].Value = model.DiscountDetails == null ? "" : model.DiscountDetails;
                    parameters1[11].Value = System.DateTime.Now;
                    parameters1[12].Value = model.PayScene;
                    int rows1 = DbHelper.ExecuteNonQuery(CommandType.Text, strSql1.ToString(), parameters1);
                    int j = 3;//再试三次
                    while (true)
                    {
                        if (rows1 > 0)
                        {
                            return true;
                        }
                        if (j-- <= 0)
                        {
                            break;
                        }
                        System.Threading.Thread.Sleep(1000);
                    }
                    return false;
                }
                if (i-- <= 0)
                {
                    break;
                }
                System.Threading.Thread.Sleep(1000);
            }
            return false;
        }

        public DataTable GetWhereOutCarCharge(string where)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();

                // Temporary exit records are joined to their entry orders, and the caller's WHERE
                // text is spliced in. Both this select and the fallback must supply every column
                // onlinePayMent reads: CardNO, CardType, InGateName, InPic, InOperatorCard,
                // InOperator, OutOperatorCard, OutOperator, CPH, OutGateName, CarparkNO and
                // InTime.
                strSql.Append("SELECT TOP 1 A.orderNo,A.CardNO,A.CardType,B.gateName AS InGateName,B.imgpath AS InPic,b.operatorName AS InOperator,B.InOperatorCard,A.OutOperator,A.OutOperatorCard,A.CPH,A.CarparkNO,A.InTime,A.OutGateName FROM TemporaryCarOutRecord AS A INNER JOIN zh_EnterCar AS B ON  A.OrderNo=b.orderNo   ");
                strSql.Append(" WHERE " + @where + " ORDER BY A.ID DESC ");
                DataTable dtDSet = DbHelper.ExecuteDataset(CommandType.Text, strSql.ToString()).Tables[0];
                // The fallback runs only when the first query returns an empty table. It searches
                // small-car exit records, newest ID first.
                if (dtDSet != null && dtDSet.Rows.Count <= 0)
                {
                    strSql.Clear();
                    strSql.Append("SELECT TOP 1 * FROM MYCARGOOUTRECORD");
                    strSql.Append(" WHERE " + @where + " AND BigSmall=0  ORDER BY ID DESC ");
                    dtDSet = DbHelper.ExecuteDataset(CommandType.Text, strSql.ToString()).Tables[0];
                    LogManagement.WriteToFile("查询出场记录从[MYCARGOOUTRECORD]表查询成功---" + @where, LogLevel.INFO);
                }
                else
                {
                    LogManagement.WriteToFile("查询出场记录从[TemporaryCarOutRecord]表查询成功---" + @where, LogLevel.INFO);
                }

                return dtDSet;
            }
            catch
            {
                throw;
            }
        }
        public DataTable getcarPriceCarNo(string orderNo)
        {
            try
            {
                // The VarChar parameter has no size, so its length is taken from the value. The
                // row gives onlinePayMent the plate and car type for the order.
                string strSql = "select carNo,enterTime,carType  from zh_EnterCar where orderNo=@orderNo";
                SqlParameter[] parameters = 
			{
				new SqlParameter("@orderNo", SqlDbType.VarChar)
			};

                parameters[0].Value = orderNo;
                DataTable dtDSet = DbHelper.ExecuteDataset(CommandType.Text, strSql.ToString(), parameters).Tables[0];
                return dtDSet;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        public DataTable GetWhereInCarCharge(string where)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                // The caller's WHERE text is used as given, and the newest ID comes first because
                // callers read row 0.
                strSql.Append("select * from MYCARCOMERECORD");
                strSql.Append(" where " + @where);
                strSql.Append(" ORDER BY ID DESC");
                DataTable dtDSet = DbHelper.ExecuteDataset(CommandType.Text, strSql.ToString()).Tables[0];
                return dtDSet;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 修改FreeCPH表信息
        /// </summary>
        /// <param name="CPH">车牌号码</param>
        /// <returns></returns>
        public int UpdateFreeCPH(string CPH)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                // Every MyFreeCPH row with this plate gets Sign = 1. The number of changed rows is
                // returned.
                strSql.Append("update MyFreeCPH set Sign = 1 ");
                strSql.Append(" where CPH=@CPH");

                SqlParameter[] parameters = {
					new SqlParameter("@CPH", SqlDbType.VarChar)
			};
                parameters[0].Value = CPH;
                int rows = DbHelper.ExecuteNonQuery(CommandType.Text, strSql.ToString(), parameters);
                return rows;
            }
            catch
            {
                throw;
            }
        }


        #region 插入缴费标记
        public int AddTempPayOrderRecord(string PayOrderNo)
        {

            // The row's existence is what GetTempPayOrderRecord checks. onlinePayMent inserts it
            // before posting and deletes it if posting throws.
            string strSql = "insert into TempPayOrderRecord(PayOrderNo,AlterTime)values(@PayOrderNo,@AlterTime)";
            SqlParameter[] parameters = 
			{
				new SqlParameter("@PayOrderNo", SqlDbType.VarChar, 255),
				new SqlParameter("@AlterTime", SqlDbType.DateTime)
			};

            parameters[0].Value = PayOrderNo;
            parameters[1].Value = DateTime.Now;
            int rows = DbHelper.ExecuteNonQuery(CommandType.Text, strSql, parameters);
            return rows;
        }
        public DataTable GetTempPayOrderRecord(string PayOrderNo)
        {
            try
            {
                // A null pay order number is sent as an empty string, so it matches rows stored
                // with an empty PayOrderNo.
                string strSql = "select * from TempPayOrderRecord where PayOrderNo=@PayOrderNo";
                DataTable dt = DbHelper.GetTable(strSql, new List<SqlParameter> { new SqlParameter("@PayOrderNo", PayOrderNo ?? "") });
                return dt;
            }
            catch
            {
                throw;
            }
        }
        #endregion

        /// <summary>
        /// 获取支付成功的记录
        /// </summary>
        /// <param name="PayOrderNo"></param>
        /// <returns></returns>
        public DataTable GetPayInfo(string PayOrderNo)
        {
            try
            {
                // Only orders with synflag 3 are returned.
                string strSql = "select * from zh_PayOrder where payOrderNo=@payOrderNo and synflag=3";
                DataTable dt = DbHelper.GetTable(strSql, new List<SqlParameter> { new SqlParameter("@payOrderNo", PayOrderNo ?? "") });
                return dt;
            }
            catch
            {
                throw;
            }
        }

        public void addzh_PayOrder(string payOrderNo, string orderNo,string carNo,string carType,string payTime,string payMoney,string enterTime,string payType,string couponId,string realCouponValue, int iFlag,string payedMoney)
        {
           
            // This is the same insert as AddPayOrder plus payedMoney. The money strings are
            // converted to Money when the command runs, so onlinePayMent passes "0.00" in place of
            // null amounts.
            string strSql = "insert into zh_PayOrder(payOrderNo,orderNo,carNo,carType,payTime,payMoney,enterTime,synflag,payType,couponId,couponMoney,payedMoney)values(@payOrderNo,@orderNo,@carNo,@carType,@payTime,@payMoney,@enterTime,@synflag,@payType,@couponId,@couponValue,@payedMoney)";
            SqlParameter[] parameters = 
			{
				new SqlParameter("@payOrderNo", SqlDbType.VarChar, 50),
				new SqlParameter("@orderNo", SqlDbType.VarChar, 50),
				new SqlParameter("@carNo", SqlDbType.VarChar, 50),
				new SqlParameter("@carType", SqlDbType.VarChar, 50),
				new SqlParameter("@payTime", SqlDbType.VarChar, 50),
				new SqlParameter("@payMoney", SqlDbType.Money),
				new SqlParameter("@enterTime", SqlDbType.VarChar, 50),
				new SqlParameter("@synflag", SqlDbType.VarChar),
				new SqlParameter("@payType", SqlDbType.VarChar,50),
				new SqlParameter("@couponId", SqlDbType.VarChar,50),
				new SqlParameter("@couponValue", SqlDbType.VarChar,50),
                new SqlParameter("@payedMoney",SqlDbType.Money)
			};

            parameters[0].Value = payOrderNo;
            parameters[1].Value = orderNo;
            parameters[2].Value = carNo;
            parameters[3].Value = carType;
            parameters[4].Value = payTime;
            parameters[5].Value = payMoney;
            parameters[6].Value = enterTime;
            parameters[7].Value = iFlag;
            parameters[8].Value = payType;
            parameters[9].Value = couponId;
            parameters[10].Value = realCouponValue;
            parameters[11].Value = payedMoney;
            int rows= DbHelper.ExecuteNonQuery(CommandType.Text, strSql, parameters);
        }
        public int  updatezh_PayOrder(string payOrderNo, string couponId, string realCouponValue)
		{
            // Changing the coupon also resets synflag to 0 for that pay order. Null arguments are
            // stored as empty strings, and the row count is returned.
            string strSql = "update zh_PayOrder set couponId=@couponId,couponMoney=@couponMoney,synflag=0  where payOrderNo=@payOrderNo";
            SqlParameter[] parameters =
            {
                new SqlParameter("@couponId", SqlDbType.VarChar),
                new SqlParameter("@couponMoney", SqlDbType.VarChar),
                new SqlParameter("@payOrderNo", SqlDbType.VarChar)
            };
            parameters[0].Value = couponId ?? "";
            parameters[1].Value = realCouponValue ?? "";
            parameters[2].Value = payOrderNo ?? "";
            return DbHelper.ExecuteNonQuery(CommandType.Text, strSql, parameters);
        }
           
    }
}
