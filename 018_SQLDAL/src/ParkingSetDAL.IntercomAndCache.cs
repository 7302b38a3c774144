/*
 * Reads and writes intercom records joined to gate-channel rows, system parameters, banknote
 * payment cache rows and monitoring-master flags, all through one SQLHelper held by the object.
 * Most methods build SQL text, attach SqlParameter values and make a single helper call. They then
 * turn the first row, the row count or a scalar into a plain result. Stored-procedure wrappers set
 * parameter directions and return either a code or the parameter array itself, so callers read
 * output values from that array after the call. The two banknote cache writes retry up to four
 * times, pausing 500 ms between tries.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using SQLDAL.db;
using Model;

namespace SQLDAL
{
    public partial class ParkingSetDAL
    {
        /// <summary>
        /// Created with each ParkingSetDAL object; every query in this part goes through this one
        /// instance.
        /// </summary>
        SQLHelper dbsql = new SQLHelper();

        /// <summary>
        /// Units ordered from shortest to longest, so their underlying values run from 0 for Second
        /// to 7 for Year.
        /// </summary>
        public enum DateInterval
        {
            Second, Minute, Hour, Day, Week, Month, Quarter, Year
        }
       
        //获取门岗查询的
        public DataTable GetIntercom(int iType)
        {
            StringBuilder strSql = new StringBuilder();
            // Intercoms are matched to gate rows only when both controller number and channel IP
            // agree, filtered by type. The first column is a fixed text literal named
            // TalkBackStatus, so every returned row starts with the same status value.
            strSql.Append(string.Format("select TalkBackStatus='服务器未连接', a.ID,a.CtrlNumber,a.IntercomIP,a.Type,a.SerialNumber,a.ChannelIP,b.IP,b.InOutName from dbo.MyIntercom a,dbo.MYGANGWEIKOUSET b where a.CtrlNumber=b.CtrlNumber and a.ChannelIP=b.IP and a.Type='{0}'", iType));
            // Query returns a DataSet, and Tables[0] holds the result of the single SELECT.
            return dbsql.Query(strSql.ToString(), new SqlParameter[0]).Tables[0];
        }

        public String GetIntercom(string strIP, int iType)
        {
            StringBuilder strSql = new StringBuilder();
            // Unlike the single-argument overload, this one also requires the channel IP to match
            // a gate row's IP. An intercom whose channel IP has no gate row therefore yields "".
            strSql.Append(string.Format("select * from dbo.MyIntercom a,dbo.MYGANGWEIKOUSET b where a.CtrlNumber=b.CtrlNumber and a.IntercomIP=@IntercomIP and a.Type ='{0}' and a.ChannelIP=b.IP", iType));
            SqlParameter[] parameters = { new SqlParameter("@IntercomIP", SqlDbType.NVarChar, 50) };
            // A null Value would leave the parameter unsupplied, so null becomes "". That value
            // only matches rows whose IntercomIP is empty.
            parameters[0].Value = strIP ?? "";
            DataTable dt = dbsql.Query(strSql.ToString(), parameters).Tables[0];
            if (dt.Rows.Count > 0)
            {
                // When several rows match, only the first row's InOutName is returned, and the
                // query has no ORDER BY to fix which row that is.
                return dt.Rows[0]["InOutName"].ToString();
            }
            else
            {
                return "";
            }
        }


        public String GetIntercom(string strIP)
        {
            StringBuilder strSql = new StringBuilder();
            // The join is on controller number alone, ignoring type and channel IP. A controller
            // with several gate rows makes one intercom match several rows, and the first name
            // wins.
            strSql.Append("select * from dbo.MyIntercom a,dbo.MYGANGWEIKOUSET b where a.CtrlNumber=b.CtrlNumber and a.IntercomIP=@IntercomIP");
            SqlParameter[] parameters = { new SqlParameter("@IntercomIP", SqlDbType.NVarChar, 50) };
            parameters[0].Value = strIP ?? "";
            DataTable dt = dbsql.Query(strSql.ToString(), parameters).Tables[0];
            if (dt.Rows.Count > 0)
            {
                return dt.Rows[0]["InOutName"].ToString();
            }
            else
            {
                return "";
            }
        }

        public String GetIntercomVideo(string strIP)
        {
            StringBuilder strSql = new StringBuilder();
            // The join runs from intercom to gate channel to video set through VideoCardID. The
            // result is "" when the intercom is unknown or its channel has no video set row.
            strSql.Append("select * from dbo.MyIntercom a,dbo.MYGANGWEIKOUSET b,dbo.MYVideoSet c where a.CtrlNumber=b.CtrlNumber and b.VideoCardID=c.ID and a.IntercomIP=@IntercomIP");
            SqlParameter[] parameters = { new SqlParameter("@IntercomIP", SqlDbType.NVarChar, 50) };
            parameters[0].Value = strIP ?? "";
            DataTable dt = dbsql.Query(strSql.ToString(), parameters).Tables[0];
            if (dt.Rows.Count > 0)
            {
                return dt.Rows[0]["VideoIP"].ToString();
            }
            else
            {
                return "";
            }
        }

        /// <summary>
        /// 获取zh_SystemParameter服务器中的SetValue对应的ParamName
        /// </summary>
        /// <param name="ParamName">按SetName来查找</param>
        /// <returns></returns>
        public string Getzh_SystemParameterValue(string ParamName)
        {
            // Both a blank name and a missing row return null, so null means no value rather than
            // an error.
            if (string.IsNullOrWhiteSpace(ParamName))
                return null;
            string strSql = "SELECT * FROM zh_SystemParameter WHERE SetName=@SetName";
            SqlParameter[] paramters = new SqlParameter[]
            { 
                new SqlParameter(){ Direction = ParameterDirection.Input, ParameterName = "@SetName", Value=ParamName, SqlDbType = SqlDbType.VarChar, Size=255}
            };
            // The null check covers GetTableParms returning no table at all.
            DataTable Dt = dbsql.GetTableParms(strSql, paramters);
            if (Dt != null && Dt.Rows.Count > 0)
                return Dt.Rows[0]["SetValue"].ToString();
            else
                return null;
        }

        /// <summary>
        /// 设置zh_SystemParameter服务器中的SetValue对应的ParamName
        /// </summary>
        /// <param name="ParamName">按SetName来查找</param>
        /// <param name="ParamValue">设置为ParamValue</param>
        /// <returns></returns>
        public int Setzh_SystemParameterValue(string ParamName, string ParamValue)
        {
            // A blank name writes nothing and reports 0, the same as a failed write.
            if (string.IsNullOrWhiteSpace(ParamName))
                return 0;
            // This is an upsert in two statements. If the update changes no row the insert runs.
            // For example, a name not yet stored makes the update return 0, then the insert
            // returns 1.
            string strSql = "UPDATE zh_SystemParameter SET SetValue=@SetValue WHERE SetName=@SetName";
            List<SqlParameter> paramters = new List<SqlParameter>{ 
                new SqlParameter(){ Direction = ParameterDirection.Input, ParameterName = "@SetName", Value=ParamName, SqlDbType = SqlDbType.VarChar, Size=255},
                new SqlParameter(){ Direction = ParameterDirection.Input, ParameterName = "@SetValue", Value=ParamValue, SqlDbType = SqlDbType.VarChar, Size=500}
            };
            int rowupdates = dbsql.ExecuteSql(strSql, paramters.ToArray());//修改SetValue的值
            if (rowupdates <= 0)
            {
                // The insert only runs when the update touched no row, so a name already present
                // is changed in place instead of being added again. The method then returns the
                // insert's count.
                strSql = "INSERT INTO zh_SystemParameter (SetName,SetValue) VALUES (@SetName,@SetValue);";
                rowupdates = dbsql.ExecuteSql(strSql, paramters.ToArray());
            }
            return rowupdates;
        }

        /// <summary>
        /// 自动清理满足一定时间条件的记录
        /// </summary>
        /// <returns>0表示成功，非0表示失败</returns>
        public int AutoDeleteRecords()
        {
            SqlParameter[] prams = 
            { 
                new SqlParameter("@RETURN_VALUE", SqlDbType.Int)
            };
            // The return value is the only parameter, so no inputs reach sp_DeleteAutoByRecords
            // from here. Per the summary, 0 means success.
            prams[0].Direction = ParameterDirection.ReturnValue;

            return dbsql.OutPutProcMaxTime("sp_DeleteAutoByRecords", prams, false);
        }

        /// <summary>
        /// 我的存车记录入出库管理 MyCarOutInStore
        /// </summary>
        /// <param name="iFlag">执行的操作：0：取车全出库  1：取车全入库  2：取车某条出库  3：取车某条入库</param>
        /// <param name="sCardNO">卡号</param>
        /// <param name="sCPH">车牌号</param>
        /// <param name="sInTime">进场时间</param>
        /// <param name="sOutTime">出场时间</param>
        /// <returns>返回码：返回0为成功，返回非0而是失败 </returns>
        public int MultiCW_Handle(string sCardNO, string sCPH, string sInTime, string sOutTime, int iFlag)
        {
            // Position matters: the index-based assignments below fill slots 0 to 5 in this order.
            // @iFalg carries iFlag under the name as spelled here.
            SqlParameter[] prams = 
            { 
                new SqlParameter("@iFalg", SqlDbType.Int),
                new SqlParameter("@CardNo", SqlDbType.VarChar,16),
                new SqlParameter("@LicensePlateNumber", SqlDbType.VarChar,16), 
                new SqlParameter("@TimeInPark",SqlDbType.DateTime), 
                new SqlParameter("@TimeOutPark",SqlDbType.DateTime), 
                new SqlParameter("@iOutputCode", SqlDbType.Int)                  

            };

            DateTime dt1, dt2;
            // An empty or unreadable time is sent as NULL, since DateTime.MinValue is outside the
            // range SQL Server datetime can hold.
            bool bInOk = DateTime.TryParse(sInTime, out dt1);
            bool bOutOk = DateTime.TryParse(sOutTime, out dt2);

            prams[0].Value = iFlag;
            prams[1].Value = sCardNO;
            prams[2].Value = sCPH;
            // A parsed time is sent as "yyyy-MM-dd HH:mm:ss" text, which drops any fractional
            // seconds before it reaches the DateTime parameter.
            prams[3].Value = bInOk ? (object)dt1.ToString("yyyy-MM-dd HH:mm:ss") : DBNull.Value;
            prams[4].Value = bOutOk ? (object)dt2.ToString("yyyy-MM-dd HH:mm:ss") : DBNull.Value;
            // The procedure's result comes back through @iOutputCode, which OutPutProc reports as
            // a string.
            prams[5].Direction = ParameterDirection.Output;


            string rs = dbsql.OutPutProc("sp_MultiCarMultiRecord", prams, true);
            int intRS;
            // Any text that is not an integer, such as an empty string, is mapped to -10 instead
            // of throwing.
            if (int.TryParse(rs, out intRS))
            {
                return intRS;
            }
            else
            {
                return -10;
            }
        }

        /// <summary>
        /// 生成车位报表
        /// </summary>
        /// <param name="opterCard">收费员卡号</param>
        /// <param name="workDatetime">班次时间</param>
        /// <returns></returns>
        public SqlParameter[] GetLoadCar_CW(string opterCard, DateTime workDatetime)
        {
            // The array is returned so callers can read slots 3 to 8 (@IMONTH through @IOPEN)
            // after the call, once the procedure has filled them.
            SqlParameter[] prams = 
            { 
                new SqlParameter("@COMEOPERATOR", SqlDbType.Char,10), 
                new SqlParameter("@COMEDATE", SqlDbType.DateTime), 
                new SqlParameter("@MYCHANGHAO",SqlDbType.Int), 
                new SqlParameter("@IMONTH", SqlDbType.Int), 
                new SqlParameter("@ITEMP", SqlDbType.Int), 
                new SqlParameter("@IFREE", SqlDbType.Int), 
                new SqlParameter("@IMONEY", SqlDbType.Int), 
                new SqlParameter("@ISUM", SqlDbType.Int), 
                new SqlParameter("@IOPEN", SqlDbType.Int)
            };

            prams[0].Value = opterCard;
            prams[1].Value = workDatetime;
            // The parking number comes from the process-wide PubVal value, not from the caller, so
            // every report uses the same parking lot.
            prams[2].Value = PubVal.iParkingNo;
            prams[3].Direction = ParameterDirection.Output;
            prams[4].Direction = ParameterDirection.Output;
            prams[5].Direction = ParameterDirection.Output;
            prams[6].Direction = ParameterDirection.Output;
            prams[7].Direction = ParameterDirection.Output;
            prams[8].Direction = ParameterDirection.Output;

            // The helper's returned text is discarded. The outcome is visible only through the
            // output parameters in the returned array.
            dbsql.OutPutProc("JJCCOMERECORD_CW", prams, false);

            return prams;
        }

        /// <summary>
        /// 生成出入报表
        /// </summary>
        /// <param name="opterCard">收费员卡号</param>
        /// <param name="workDatetime">班次时间</param>
        /// <returns></returns>
        public SqlParameter[] GetLoadCar_MONEY(string opterCard, DateTime workDatetime)
        {
            // This has the same shape as GetLoadCar_CW, but the outputs are money totals. Slots 3
            // to 8 hold receivable, paid, reduction, platform cash, offline cash and other
            // amounts.
            SqlParameter[] prams = 
            { 
                new SqlParameter("@OperatorCard", SqlDbType.VarChar,32), 
                new SqlParameter("@WorkingHours", SqlDbType.DateTime), 
                new SqlParameter("@iParkingNo",SqlDbType.Int), 
                new SqlParameter("@SumAmountReceivable", SqlDbType.Money), 
                new SqlParameter("@SumPaidAmount", SqlDbType.Money), 
                new SqlParameter("@SumReductionAmount", SqlDbType.Money), 
                new SqlParameter("@SumPlatformCash", SqlDbType.Money), 
                new SqlParameter("@SumOfflineCash", SqlDbType.Money), 
                new SqlParameter("@SumOtherAmount", SqlDbType.Money)
            };
            prams[0].Value = opterCard;
            prams[1].Value = workDatetime;
            prams[2].Value = PubVal.iParkingNo;
            prams[3].Direction = ParameterDirection.Output;
            prams[4].Direction = ParameterDirection.Output;
            prams[5].Direction = ParameterDirection.Output;
            prams[6].Direction = ParameterDirection.Output;
            prams[7].Direction = ParameterDirection.Output;
            prams[8].Direction = ParameterDirection.Output;

            // Results reach the caller through prams, not through retS.
            string retS = dbsql.OutPutProc("sp_StatisticsOfAppearance", prams, false);

            return prams;
        }

        /// <summary>
        /// 是否存在该设备号
        /// </summary>
        /// <param name="strDevice"></param>
        /// <param name="iType"></param>
        /// <returns></returns>
        public bool GetIsDevice(string strDevice, int iType)
        {
            StringBuilder strSql = new StringBuilder();
            // The inner query renames SerialNumber to ID, and the outer query filters on @ID. Only
            // intercoms of this type whose channel has a matching gate row are counted.
            strSql.Append(string.Format("SELECT * FROM(SELECT a.SerialNumber AS ID FROM dbo.MyIntercom a, dbo.MYGANGWEIKOUSET b WHERE a.CtrlNumber = b.CtrlNumber AND a.ChannelIP = b.IP AND a.Type = '{0}') AS tb1 WHERE tb1.ID = @ID", iType));
            SqlParameter[] parameters = { new SqlParameter("@ID", SqlDbType.VarChar, 64) };
            // A null device becomes "", which matches only an empty serial number.
            parameters[0].Value = strDevice ?? "";
            DataTable dt = dbsql.Query(strSql.ToString(), parameters).Tables[0];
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
        /// 是否已经存在该机号
        /// </summary>
        /// <param name="iJiHao"></param>
        /// <param name="iType"></param>
        /// <returns></returns>
        public bool GetIsCtrlNumber(int iJiHao, int iType)
        {
            StringBuilder strSql = new StringBuilder();
            // Only MyIntercom is read, with no gate join. Unlike GetIsDevice, a controller number
            // counts even without a matching gate row. The ORDER BY does not affect the true or
            // false answer.
            strSql.Append(string.Format("select * FROM MyIntercom where CtrlNumber='{0}' and Type='{1}' order by CtrlNumber", iJiHao, iType));
            DataTable dt = dbsql.Query(strSql.ToString(), new SqlParameter[0]).Tables[0];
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
        /// 删除对应门岗的设备，包括入口跟出口的
        /// </summary>
        public int DeleteMyIntercom(string sJiHao, int iType)
        {
            try
            {
                List<SqlParameter> parameters = new List<SqlParameter>();
                List<string> names = new List<string>();
                foreach (string item in (sJiHao ?? "").Split(','))
                {
                    // Each item is trimmed of spaces and single quotes, so bare and quoted numbers
                    // both work. For example, "3, '5'" yields @CtrlNumber0=3 and @CtrlNumber1=5.
                    string value = item.Trim().Trim('\'').Trim();
                    // Empty items from ",," or a trailing comma are skipped, so parameter suffixes
                    // stay consecutive from 0.
                    if (value.Length == 0)
                        continue;
                    string name = "@CtrlNumber" + names.Count;
                    names.Add(name);
                    // A non-numeric or out-of-range item makes int.Parse throw before any SQL
                    // runs. The catch rethrows it unchanged, so nothing is deleted.
                    parameters.Add(new SqlParameter(name, SqlDbType.Int) { Value = int.Parse(value) });
                }
                // With no numbers, nothing is executed and 0 is returned, which avoids sending an
                // empty IN() list.
                if (names.Count == 0)
                    return 0;
                // Only the type is written into the text; the controller numbers stay as
                // parameters. The example above becomes IN(@CtrlNumber0,@CtrlNumber1).
                String strSql = string.Format("delete from MyIntercom where CtrlNumber IN({0}) and Type='{1}'", string.Join(",", names), iType);
                return dbsql.ExecuteSql(strSql, parameters.ToArray());
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// 添加一个设备信息
        /// </summary>
        /// <param name="iJiHao"></param>
        /// <param name="strIP"></param>
        /// <param name="iType"></param>
        /// <returns></returns>
        public int AddIntercom(int iJiHao, string strIP, int iType, string strSerialNumber, string strChannelIP)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into MyIntercom(");
            strSql.Append("CtrlNumber,IntercomIP,Type,SerialNumber,ChannelIP)");
            strSql.Append(" values (");
            strSql.Append("@CtrlNumber,@IntercomIP,@Type,@SerialNumber,@ChannelIP)");
            // @@IDENTITY in the same batch returns the last identity value generated in this
            // session, which GetSingle hands back as the scalar.
            strSql.Append(";select @@IDENTITY");
            SqlParameter[] parameters = {
					new SqlParameter("@CtrlNumber", SqlDbType.Int),
					new SqlParameter("@IntercomIP", SqlDbType.NVarChar,50),
					new SqlParameter("@Type", SqlDbType.Int),
                    new SqlParameter("@SerialNumber", SqlDbType.VarChar,64),
                    new SqlParameter("@ChannelIP", SqlDbType.VarChar,64)
                     };

            parameters[0].Value = iJiHao;
            parameters[1].Value = strIP;
            parameters[2].Value = iType;
            parameters[3].Value = strSerialNumber;
            parameters[4].Value = strChannelIP;
            object obj = dbsql.GetSingle(strSql.ToString(), parameters);
            // A null scalar maps to 0. Otherwise the numeric identity value is converted to int.
            if (obj == null)
            {
                return 0;
            }
            else
            {
                return Convert.ToInt32(obj);
            }
        }

        #region 2016-7-29 15:44:01 修改钞箱缓存机制，由每次调用接口时向收银端推送缓存数据修改为收银端定时从数据库读取数据进行推送。

        /// <summary>
        /// 设置纸币缓存信息。用以规定读取数据的条件。
        /// </summary>
        /// <param name="strOrderNo"></param>
        /// <returns></returns>
        public int AddBanknotePaymenCache(string strHandleID, decimal CacheMoney, decimal PayMoney, string strUpdateTime, string strRemarks, string strInTime, int iNormalEndOrder, string strCardNo, string strOrderNo, string strCacheMoneyList)
        {
            StringBuilder strSql = new StringBuilder();
            // An empty handle ID matches no row, so such an order is found by its order number only.
            strSql.Append(" IF NOT EXISTS(SELECT * FROM BanknotePaymenCache WHERE (HandleID = @HandleID AND @HandleID<>'') OR OrderNo=@OrderNo) ");
            strSql.Append(" BEGIN ");
            strSql.Append(" INSERT INTO BanknotePaymenCache([HandleID], [CacheMoney], [PayMoney], [UpdateTime], [Remarks], [InTime], [IsNormalEndOrder], [CardNo],[OrderNo],[CacheMoneyList]) VALUES(@HandleID, @CacheMoney, @PayMoney, @UpdateTime, @Remarks, @InTime, @IsNormalEndOrder, @CardNo,@OrderNo,@CacheMoneyList) ");
            strSql.Append(" END ");
            strSql.Append(" ELSE ");
            strSql.Append(" BEGIN ");
            strSql.Append(" UPDATE[BanknotePaymenCache] SET[CacheMoney] = @CacheMoney,[PayMoney] = @PayMoney,[UpdateTime] = @UpdateTime,[Remarks] = @Remarks,[InTime] = @InTime,[IsNormalEndOrder] = @IsNormalEndOrder,[CardNo] = @CardNo,[CacheMoneyList]=@CacheMoneyList WHERE ([HandleID]=@HandleID AND @HandleID<>'') OR OrderNo=@OrderNo");
            strSql.Append(" END ");
            // Null strings become "" so every parameter carries a value. Parameter types are
            // inferred from the .NET values: decimal, int or string.
            SqlParameter[] parameters = {
                    new SqlParameter("@HandleID", strHandleID ?? ""),
                    new SqlParameter("@CacheMoney", CacheMoney),
                    new SqlParameter("@PayMoney", PayMoney),
                    new SqlParameter("@UpdateTime", strUpdateTime ?? ""),
                    new SqlParameter("@Remarks", strRemarks ?? ""),
                    new SqlParameter("@InTime", strInTime ?? ""),
                    new SqlParameter("@IsNormalEndOrder", iNormalEndOrder),
                    new SqlParameter("@CardNo", strCardNo ?? ""),
                    new SqlParameter("@OrderNo", strOrderNo ?? ""),
                    new SqlParameter("@CacheMoneyList", strCacheMoneyList ?? "")
                     };
            // Trace of the retry loop: try 1 fails (3>0, sleep), try 2 fails (2>0, sleep), try 3
            // fails (1>0, sleep), try 4 fails (0>0 is false, break). That is four tries and up to
            // 1.5 s of blocking before returning 0.
            int trytime = 3;
            int result;
            do
            {
                result = dbsql.ExecuteSql(strSql.ToString(), parameters);
                // A positive count ends the loop at once and is returned to the caller.
                if (result > 0) return result;
                if (trytime-- > 0)
                    System.Threading.Thread.Sleep(500);
                else
                    break;
            } while (true);
            return 0;
        }

        /// <summary>
        /// 更新纸币缓存表，在减去已找零纸币后进行更新
        /// </summary>
        public int UpdateBanknotePaymenCache(int iNormalEndOrder, string strHandleID, string strOrderNo)
        {
            // Only IsNormalEndOrder changes, using the same non-empty-handle-or-order-number match
            // as AddBanknotePaymenCache.
            string strSql = "UPDATE BanknotePaymenCache SET IsNormalEndOrder = @IsNormalEndOrder WHERE (HandleID =@HandleID AND @HandleID<>'') OR OrderNo=@OrderNo";
            SqlParameter[] parameters = {
                    new SqlParameter("@IsNormalEndOrder", iNormalEndOrder),
                    new SqlParameter("@HandleID", strHandleID ?? ""),
                    new SqlParameter("@OrderNo", strOrderNo ?? "")
                     };
            // The same four-try loop applies here. An order with no cache row returns 0 after
            // about 1.5 s.
            int trytime = 3;
            int result;
            do
            {
                result = dbsql.ExecuteSql(strSql.ToString(), parameters);
                if (result > 0) return result;
                if (trytime-- > 0)
                    System.Threading.Thread.Sleep(500);
                else
                    break;
            } while (true);
            return 0;
        }

        /// <summary>
        /// 获取指定单号未完成交费的纸币支付缓存
        /// </summary>
        /// <param name="strOrderNo"></param>
        /// <returns></returns>
        public DataTable GetBanknotePaymenCache(string strOrderNo,int iNormalEndOrder)
        {
            // The lookup uses the order number only, not the handle ID. The flag is written into
            // the text, and rows are sorted by descending UpdateTime, so Rows[0] has the highest
            // UpdateTime.
            string strSql = string.Format("SELECT * FROM BanknotePaymenCache WHERE OrderNo=@OrderNo AND IsNormalEndOrder='{0}' ORDER BY UpdateTime DESC", iNormalEndOrder);
            SqlParameter[] parameters = { new SqlParameter("@OrderNo", strOrderNo ?? "") };
            DataSet Query = dbsql.Query(strSql.ToString(), parameters);
            return Query.Tables[0];
        }

        #endregion

        #region 获取出入场管理下所有通道列表
        /// <summary>
        /// 获取所有出入场管理通道
        /// </summary>
        /// <returns></returns>
        public DataTable GetAllChannelsByMultiScreen()
        {
            // Rows with larger TempIn come first, then rows are sorted by controller number and
            // InOut.
            string strSql = "SELECT * FROM MYGANGWEIKOUSET ORDER BY TempIn DESC,CtrlNumber,InOut";
            return dbsql.GetTable(strSql);
        }
        #endregion

        #region 更新出入场管理下所有通道列表
        /// <summary>
        /// 更新出入场管理通道信息
        /// </summary>
        /// <returns></returns>
        public bool UpdateChannelsByMultiScreen(List<string> strList)
        {
            // The caller's prebuilt statements are passed to ExecuteSqlTran as one batch, and its
            // bool result is returned. No SQL is built here.
            return dbsql.ExecuteSqlTran(strList);
        }
        #endregion

        #region 获取监控中心的主控程序服务器名称
        /// <summary>
        /// 获取监控中心的主控程序服务器名称
        /// </summary>
        /// <returns></returns>
        public string GetExistMonitoringServiceName()
        {
            // TOP 1 has no ORDER BY, so when several rows are flagged the returned one is
            // unspecified. A missing row or NULL gives "" through Convert.ToString.
            string strSql = "SELECT TOP 1 PCName FROM MYCHECHANGXITONGSET WHERE IsMonitoringCenterMasterProgram=1";
            return Convert.ToString(dbsql.GetSingle(strSql, new SqlParameter[0]));
        }
        #endregion 

        #region 修改监控中心的主控程序设置标识
        /// <summary>
        /// 修改监控中心的主控程序设置标识
        /// </summary>
        /// <param name="bOk">是否将本机设置成为监控中心主服务器，当bOk为ture时表示设置为监控中心的主服务器，当bok为false的时候表示取消监控中心的主服务器。</param>
        /// <returns></returns>
        public int UpdateMonitoringServiceSet(bool bOk)
        {
            string strSql = "SELECT COUNT(PCName) FROM MYCHECHANGXITONGSET WHERE PCName=@PCName";
            int iRS;
            // The count is parsed from the scalar's text. A failed parse or a count of 0 both take
            // the else branch.
            if (int.TryParse(Convert.ToString(dbsql.GetSingle(strSql, new SqlParameter[] { new SqlParameter("@PCName", PubVal.sLocalPC ?? "") })), out iRS) && iRS > 0)
            {
                // The flag is cleared on every row first, so after the next update only the local
                // PC's rows can hold 1. When bOk is false, every row ends at 0.
                string sql = "UPDATE MYCHECHANGXITONGSET SET IsMonitoringCenterMasterProgram=0";
                dbsql.ExecuteSql(sql);
                // bOk is written into the SQL as the literal 1 or 0.
                string sqlOk = "UPDATE MYCHECHANGXITONGSET SET IsMonitoringCenterMasterProgram=" + Convert.ToString(bOk?1:0) + " WHERE PCName =@PCName";
                return dbsql.ExecuteSql(sqlOk, new SqlParameter[] { new SqlParameter("@PCName", PubVal.sLocalPC ?? "") });
            }
            else
            {
                // When the local PC is not listed, SaveParkSysSet is called with its name, and its
                // bool is mapped to 1 or 0. The master flag is not changed in this branch.
                return SaveParkSysSet(PubVal.sLocalPC) ? 1 : 0;
            }
        }
        #endregion 
    }
}
