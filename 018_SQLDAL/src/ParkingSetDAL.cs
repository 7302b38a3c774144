/*
 * Reads and writes a parking system's SQL Server tables: plate pre-registrations, announcements,
 * fee settings, central-office payments, system parameters, visitor vehicles, ticket and
 * sentry-box settings, and entry and exit records. Each public method builds one SQL statement or
 * calls one stored procedure and runs it through the shared dbsql helper. It hands back that
 * call's row count, table, scalar or output values. Text values mostly go in as VarChar parameters
 * from CreateTextParameter, while dates, car park numbers and IDs are written straight into the
 * statement text. Some methods build on others: AddPreAppearanceInfo checks and deletes before
 * inserting, SetSystemParameter reads the parameter table to choose update or insert per key,
 * addzh_enter ends by calling updateReserveCar, and the longer addzh_Estout overload deletes the
 * order's rows before inserting. PubVal.iParkingNo and PubVal.sUserCard are read here but never
 * set.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using Model;
using SQLDAL.db;

namespace SQLDAL
{
    /// <summary>
    /// 停车系统数据库操纵类
    /// </summary>
    public partial class ParkingSetDAL
    {
        /// <summary>
        /// Builds a VarChar parameter with no explicit size. A null value is stored as an empty
        /// string, so a null argument matches or writes '' rather than SQL NULL; for example,
        /// DeletePreAppearanceInfo(null) deletes the rows whose CarNo is ''.
        /// </summary>
        private static SqlParameter CreateTextParameter(string name, string value)
        {
            SqlParameter para = new SqlParameter(name, SqlDbType.VarChar);
            para.Value = value ?? string.Empty;
            return para;
        }

        #region 入口定位板卡

        /// <summary>
        /// 新增入口定位板卡信息
        /// </summary>
        /// <param name="CarNo">车牌</param>
        /// <param name="InOutName">出入口</param>
        /// <param name="PCName">PC名称</param>
        /// <returns></returns>
        public int AddPreAppearanceInfo(string CarNo, string InOutName, string PCName)
        {
            // Any earlier row for the same plate is removed first, so after this call the plate's
            // newest gate, PC and time replace what was stored before.
            if (SelectPreAppearanceInfo(CarNo))//存在则删除
            {
                DeletePreAppearanceInfo(CarNo);
            }

            DateTime dt = DateTime.Now;

            string sqadd = "insert into PreAppearanceInfo(CarNo,InOutName,UpdateTime,PCName) values (@CarNo,@InOutName,@UpdateTime,@PCName)";
            SqlParameter[] paras =
            {
                new SqlParameter("@CarNo", SqlDbType.VarChar, 255),
                new SqlParameter("@InOutName", SqlDbType.VarChar, 255),
                new SqlParameter("@UpdateTime", SqlDbType.DateTime),
                new SqlParameter("@PCName",SqlDbType.VarChar,255)
            };
            paras[0].Value = CarNo;
            paras[1].Value = InOutName;
            // UpdateTime is the moment of insertion; the parameterless DeletePreAppearanceInfo
            // later removes the row once this time is an hour or more in the past.
            paras[2].Value = DateTime.Now;
            paras[3].Value = PCName;

            // Returns whatever dbsql.ExecuteSql reports for the insert; the result of the earlier
            // delete is not included.
            return dbsql.ExecuteSql(sqadd, paras);
        }

        /// <summary>
        /// 根据PC名称删除入口定位板卡信息
        /// </summary>
        /// <param name="PCName">PC名称</param>
        /// <returns></returns>
        public int DeletePreAppearanceInfoByPCName(string PCName)
        {
            // Removes every row tagged with the given PC name; because of CreateTextParameter, a
            // null name matches only rows whose PCName is ''.
            string sqdel = "delete from PreAppearanceInfo where PCName=@PCName";
            return dbsql.ExecuteSql(sqdel, new SqlParameter[] { CreateTextParameter("@PCName", PCName) });
        }

        /// <summary>
        /// 根据车牌删除入口定位板卡信息
        /// </summary>
        /// <param name="CarNo">车牌</param>
        /// <returns></returns>
        public int DeletePreAppearanceInfo(string CarNo)
        {
            string sqdel = "delete from PreAppearanceInfo where CarNo=@CarNo";
            return dbsql.ExecuteSql(sqdel, new SqlParameter[] { CreateTextParameter("@CarNo", CarNo) });
        }
        /// <summary>
        /// 删除超过1小时的数据
        /// </summary>
        /// <returns></returns>
        public int DeletePreAppearanceInfo()
        {
            // The cutoff comes from the client clock and is quoted as yyyy-MM-dd HH:mm:ss text. At
            // 10:30:00 it deletes rows with UpdateTime up to and including 09:30:00.
            string sqdel = "delete from PreAppearanceInfo where UpdateTime<='" + DateTime.Now.AddHours(-1).ToString("yyyy-MM-dd HH:mm:ss") + "'";
            return dbsql.ExecuteSql(sqdel);
        }

        /// <summary>
        /// 查询入口定位板卡信息是否重复
        /// </summary>
        /// <param name="CarNo">车牌</param>
        /// <returns></returns>
        public bool SelectPreAppearanceInfo(string CarNo)
        {
            string sqadd = "select ID from PreAppearanceInfo where CarNo=@CarNo";

            // True when at least one row carries the plate. Only the row count is used, so
            // selecting ID alone is enough.
            return dbsql.GetTableParms(sqadd, new SqlParameter[] { CreateTextParameter("@CarNo", CarNo) }).Rows.Count > 0;
        }

        #endregion

        #region 公告播报

        /// <summary>
        /// 获取当前显示的公告信息
        /// </summary>
        /// <returns></returns>
        public DataTable GetAnnouncementInfo()
        {
            DateTime dt = DateTime.Now;

            // An announcement counts as current when State is 1 and the present time lies within
            // StartTime..EndTime, both ends inclusive. One ending at 18:00:00 is still returned at
            // exactly 18:00:00, and the same dt instant is used for both bounds.
            string sqadd = "select * from zh_Announcement where State=1 and StartTime<='" + dt.ToString("yyyy-MM-dd HH:mm:ss") + "' and EndTime >='" + dt.ToString("yyyy-MM-dd HH:mm:ss") + "'";

            DataTable dtb = dbsql.GetTable(sqadd);

            return dtb;
        }
        #endregion

        #region 超时免费时间

        /// <summary>
        /// Returns the free minutes of the first TmpJ fee rule whose Hours is '30', or 15 when no
        /// such rule exists.
        /// </summary>
        public int GetOverTimeFreeTime()
        {
            int iRtn = 15;

            DataTable dtb = dbsql.GetTable("select Top  1  CONVERT(int, FreeMinute) from MYCHECHANGNORMALSHOUFEI where Hours='30'  and CardType='TmpJ' ");

            if (dtb.Rows.Count > 0)
            {
                // Column 0 is FreeMinute cast to int by the query; its text form is parsed back
                // into an int here.
                iRtn = Convert.ToInt32((dtb.Rows[0][0].ToString() ?? "30"));
            }

            return iRtn;
        }

        #endregion

        #region 订单是否存在

        public bool IsExistCarInRecord(string orderNo)
        {
            string sql = "select * from zh_EnterCar where orderNo =@orderNo";
            // A null table from the helper counts the same as no matching row, so the method
            // returns false.
            DataTable dt = dbsql.GetTableParms(sql, new SqlParameter[] { CreateTextParameter("@orderNo", orderNo) });
            if (dt != null && dt.Rows.Count > 0)
            {
                return true;
            }
            return false;
        }

        #endregion

        #region 是否曾经在中央收费处进出

        /// <summary>
        /// Fetches the payment time of the newest (highest Id) central charging office record for
        /// this card that entered at or after dtIn. dtIn is written into the SQL with
        /// DateTime.ToString(), so its text form follows the current culture.
        /// </summary>
        public DataTable GetCenterChargeRecord(string CardNO, DateTime dtIn)
        {
            string sContent = "select Top 1 SFTime from MYCARGOOUTRECORD where InTime>='" + dtIn.ToString() + "' and SFGate like '%中央收费处%' and CardNO=@CardNO order by Id desc";

            DataTable dt = dbsql.GetTableParms(sContent, new SqlParameter[] { CreateTextParameter("@CardNO", CardNO) });

            return dt;
        }

        /// <summary>
        /// 准临时车缴费预览进来接着在中央收费处进场缴费离场
        /// </summary>
        /// <param name="orderNo"></param>
        /// <param name="dtIn"></param>
        /// <returns></returns>
        public DataTable GetCenterChargeRecordByOrderNo(string orderNo, DateTime dtIn)
        {
            // Returns the latest payment for the order made at or after dtIn, but only if
            // AlterTime lies within 60 minutes either side of the database server's clock. At
            // 12:00 server time only records altered between 11:00 and 13:00 qualify. WITH(NOLOCK)
            // reads without waiting for locks, so rows not yet committed can be returned.
            string sContent = string.Format("select Top 1 PayTime,PayType,PayScene,PayOrderNo from TemporaryPaymentRecord WITH(NOLOCK) where PayTime>= '{0}' and OrderNo=@OrderNo AND AlterTime BETWEEN (DATEADD(mi, -60, GETDATE())) AND (DATEADD(mi, 60, GETDATE()))  order by PayTime desc ", dtIn);

            DataTable dt = dbsql.GetTableParms(sContent, new SqlParameter[] { CreateTextParameter("@OrderNo", orderNo) });

            return dt;
        }

        #endregion

        #region 无牌车优惠(储存过程调用一起收费)
        /// <summary>
        /// 无牌车优惠(储存过程调用一起收费)
        /// </summary>
        /// <param name="strOrderNo"></param>
        /// <param name="strInTime"></param>
        /// <param name="strCardNo"></param>
        /// <param name="iParkNo"></param>
        /// <param name="strPayType"></param>
        /// <param name="strPayTime"></param>
        /// <param name="strPayScene"></param>
        /// <param name="strPayOrderNo"></param>
        /// <returns></returns>
        public int GetInspectionFeeInfor(string strOrderNo, string strInTime, string strCardNo, int iParkNo, ref string strPayType,
            ref string strPayTime, ref string strPayScene, ref string strPayOrderNo)
        {
            // Parameter names must match those of sp_InspectionFee. Slots 0 to 3 are inputs, 4 to
            // 7 are outputs, and slot 8 receives the procedure's return value.
            SqlParameter[] sqlParams =
            {
                new SqlParameter("@OrderNo", SqlDbType.VarChar, 64),
                new SqlParameter("@InTime", SqlDbType.VarChar, 32),
                new SqlParameter("@CardNo", SqlDbType.VarChar,32),
                new SqlParameter("@iParkNo", SqlDbType.Int),
                new SqlParameter("@PayType",SqlDbType.VarChar,32),
                new SqlParameter("@payTime", SqlDbType.VarChar, 64),
                new SqlParameter("@PayScene", SqlDbType.VarChar, 16),
                new SqlParameter("@PayOrderNo", SqlDbType.VarChar, 64),
                new SqlParameter("@RETURN_VALUE", SqlDbType.Int),
            };
            sqlParams[0].Value = strOrderNo;
            sqlParams[1].Value = strInTime;
            sqlParams[2].Value = strCardNo;
            sqlParams[3].Value = iParkNo;
            // The directions must be set before the call so that the Value of each output slot is
            // filled in by the time OutPutProc returns.
            sqlParams[4].Direction = ParameterDirection.Output;
            sqlParams[5].Direction = ParameterDirection.Output;
            sqlParams[6].Direction = ParameterDirection.Output;
            sqlParams[7].Direction = ParameterDirection.Output;
            sqlParams[8].Direction = ParameterDirection.ReturnValue;
            dbsql.OutPutProc("sp_InspectionFee", sqlParams, false);
            // Convert.ToString turns a null or DBNull output into an empty string, so each ref
            // argument ends up as text and never null.
            strPayType = Convert.ToString(sqlParams[4].Value);
            strPayTime = Convert.ToString(sqlParams[5].Value);
            strPayScene = Convert.ToString(sqlParams[6].Value);
            strPayOrderNo = Convert.ToString(sqlParams[7].Value);
            int inRt;
            // If the return value is missing or does not parse, TryParse leaves inRt at 0, so the
            // caller also gets 0 in that case.
            int.TryParse(Convert.ToString(sqlParams[8].Value), out inRt);
            return inRt;
        }

        #endregion

        #region 删除中央收费处缴费记录

        public int DeleteTemporaryPayRecordByOrderNo(string orderNo)
        {
            string sqdel = "delete from TemporaryPaymentRecord where orderNo=@orderNo";
            // Deletes every payment record for the order, not only the latest one, and passes back
            // the count from ExecuteSql.
            int excount = dbsql.ExecuteSql(sqdel, new SqlParameter[] { CreateTextParameter("@orderNo", orderNo) });
            return excount;
        }

        public int DeleteTemporaryCarOutRecordByOrderNo(string orderNo)
        {
            string sqdel = "delete from TemporaryCarOutRecord where orderNo=@orderNo";
            // Same as the payment-record delete, but for TemporaryCarOutRecord rows of the order.
            int excount = dbsql.ExecuteSql(sqdel, new SqlParameter[] { CreateTextParameter("@orderNo", orderNo) });
            return excount;
        }

        #endregion

        #region 获取实际入场时间

        /// <summary>
        /// 获取实际入场时间
        /// </summary>
        /// <param name="CardNO"></param>
        /// <param name="InTime"></param>
        /// <param name="CarparkNO"></param>
        /// <param name="IsHaveCenterCharge"></param>
        /// <returns>bool 是否曾经在中央收费处缴费  DateTime 实际入场时间</returns>
        public KeyValuePair<bool, DateTime> GetRealInTime(string CardNO, DateTime InTime, int CarparkNO, bool IsHaveCenterCharge = false)
        {
            // Walks back to the earliest entry: it looks for this card's central-office exit
            // (BigSmall=0, same car park) whose OutTime equals the current in time. OutTime is
            // compared against the text from ToString.
            KeyValuePair<bool, DateTime> kvpReturn = new KeyValuePair<bool, DateTime>(IsHaveCenterCharge, InTime);
            string sqlQuery = "select Top 1 InTime from MYCARGOOUTRECORD where OutTime='" + kvpReturn.Value.ToString() +
                              "' and SFGate like '%中央收费处%' and CardNO=@CardNO" +
                              " and BigSmall=0 and CarparkNO=" + CarparkNO.ToString() + " order by OutTime desc";
            DataTable dtb = dbsql.GetTableParms(sqlQuery, new SqlParameter[] { CreateTextParameter("@CardNO", CardNO) });
            if (dtb != null && dtb.Rows.Count > 0)
            {
                // A match means the car came out of an inner area at the central office, so that
                // record's InTime is the earlier entry and the method recurses with the flag set
                // to true. For example, entry 10:00 matched by an exit with OutTime 10:00 and
                // InTime 08:00 leads to a search at 08:00; if nothing matches there, the result is
                // (true, 08:00). Each chained record adds one call level.
                return GetRealInTime(CardNO, Convert.ToDateTime(dtb.Rows[0][0].ToString()), CarparkNO, true);
            }
            // With no match on the first call, the pair (IsHaveCenterCharge, InTime) comes back
            // unchanged.
            return kvpReturn;
        }

        public string GetRealInTime(string orderNo)
        {
            // Returns the latest enterTime for the order as text, or an empty string when there is
            // no row.
            string sql = "select enterTime from zh_EnterCar where orderNo=@orderNo order by enterTime desc";
            DataTable dt = dbsql.GetTableParms(sql, new SqlParameter[] { CreateTextParameter("@orderNo", orderNo) });
            if (dt != null && dt.Rows.Count > 0)
            {
                return dt.Rows[0][0].ToString();
            }
            return "";
        }
        #endregion

        #region 系统参数

        /// <summary>
        /// 插入第一条系统参数（先查询是否已存在，存在则不更新，不存在才插入）
        /// </summary>
        /// <param name="dicSysParameter"></param>
        /// <returns></returns>
        public int SetFirstParameter(Dictionary<string, string> dicSysParameter)
        {
            // Inserts only keys that are not yet in zh_SystemParameter, so existing values are
            // never overwritten. It returns the total rows inserted, and 0 for a null or empty
            // dictionary. Each key costs one select and at most one insert.
            if (dicSysParameter != null && dicSysParameter.Count > 0)
            {
                int inRtn = 0;//收影响行数
                foreach (KeyValuePair<string, string> keyV in dicSysParameter)
                {
                    string sql = "select * from  zh_SystemParameter  where SetName=@SetName";
                    DataTable dtbN = dbsql.GetTableParms(sql, new SqlParameter[] { CreateTextParameter("@SetName", keyV.Key) });
                    // A null table from the lookup is treated like an empty one, so the key is
                    // inserted.
                    if (dtbN == null || dtbN.Rows.Count <= 0)
                    {
                        sql = "insert into zh_SystemParameter (SetName,SetValue) values (@SetName,@SetValue)";
                        inRtn += dbsql.ExecuteSql(sql, new SqlParameter[] { CreateTextParameter("@SetName", keyV.Key), CreateTextParameter("@SetValue", keyV.Value) });
                    }
                }
                return inRtn;
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// 保存系统参数
        /// </summary>
        /// <param name="dicSysParameter"></param>
        /// <returns></returns>
        public int SetSystemParameter(Dictionary<string, string> dicSysParameter)
        {
            if (dicSysParameter != null && dicSysParameter.Count > 0)
            {
                // Each save also stores the current time under UpdateTime. It is written into the
                // caller's dictionary itself, so the caller sees the added key after the call.
                dicSysParameter["UpdateTime"] = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                StringBuilder sbSql = new StringBuilder();
                List<SqlParameter> listParas = new List<SqlParameter>();
                int iIndex = 0;
                // The current table is read once, before the loop. Keys found in it become updates
                // and the rest become inserts. When the table is empty, GetSystemParameter returns
                // null and every key becomes an insert.
                Dictionary<string, string> dicSysPTmp = GetSystemParameter();
                foreach (string sKey in dicSysParameter.Keys)
                {
                    if (dicSysPTmp != null && dicSysPTmp.Keys.Contains(sKey))
                    {
                        // Each statement gets numbered parameter names; the third key, for
                        // example, uses @SetName2 and @SetValue2. This lets all statements run as
                        // one batch with a single parameter list.
                        sbSql.Append(" update zh_SystemParameter set  SetValue=@SetValue" + iIndex + " where SetName=@SetName" + iIndex + "; ");
                    }
                    else
                    {
                        sbSql.Append(" insert into zh_SystemParameter (SetName,SetValue) values (@SetName" + iIndex + ",@SetValue" + iIndex + "); ");
                    }
                    listParas.Add(CreateTextParameter("@SetName" + iIndex, sKey));
                    listParas.Add(CreateTextParameter("@SetValue" + iIndex, Convert.ToString(dicSysParameter[sKey])));
                    iIndex++;
                }
                if (sbSql.Length > 0)
                {
                    // The whole batch goes to ExecuteSql in one call, and its result is passed
                    // straight back.
                    return dbsql.ExecuteSql(sbSql.ToString(), listParas.ToArray());
                }
                else
                {
                    return 0;
                }
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// 获取系统参数内容
        /// </summary>
        /// <returns></returns>
        public Dictionary<string, string> GetSystemParameter()
        {
            // Builds a SetName-to-SetValue map. It returns null, not an empty dictionary, when the
            // table has no rows or the helper returns null. If a SetName appears twice, the value
            // from the last row read wins.
            Dictionary<string, string> dicSystemParameter = null;

            string sql = "select * from zh_SystemParameter";

            DataTable dt = dbsql.GetTable(sql);

            if (dt != null && dt.Rows.Count > 0)
            {
                dicSystemParameter = new Dictionary<string, string>();
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    dicSystemParameter[dt.Rows[i]["SetName"].ToString()] = dt.Rows[i]["SetValue"].ToString();
                }
                return dicSystemParameter;
            }
            else
            {
                return dicSystemParameter;
            }
        }
        #endregion

        #region 获取临时储值车优惠次数

        public DataTable GetVisitorVehicle(string carNo)
        {
            try
            {
                // Takes the newest row (highest ID) for the plate; the catch below rethrows with
                // throw;, which keeps the original stack trace.
                string sqlQuery = "select Top 1 * from zh_VisitorVehicle where carNo=@carNo order by ID desc";

                DataTable dtb = dbsql.GetTableParms(sqlQuery, new SqlParameter[] { CreateTextParameter("@carNo", carNo) });

                return dtb;
            }
            catch
            {
                throw;
            }
        }
        #endregion

        #region 查询临时储值车优惠次数
        /// <summary>
        /// 查询临时储值车优惠次数
        /// </summary>
        /// <param name="where"></param>
        /// <param name="EndTimeWhere"></param>
        /// <returns></returns>
        public DataTable GetVisitorVehicleByWhere(string where,string EndTimeWhere)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();

                strSql.Append("select ID,carNo,beginTime,endTime,modifyTime,BusinessName from zh_VisitorVehicle");

                // Both where and EndTimeWhere are raw SQL fragments inserted as given.
                // EndTimeWhere is always required because the clause always starts with it, and
                // where must not be null since its Length is read.
                if (where.Length > 0)
                {
                    strSql.Append(" where " + EndTimeWhere + " and  "+where+" order by ID desc");
                }
                else
                {
                    strSql.Append(" where " + EndTimeWhere + " order by ID desc");
                }

                DataSet ds = dbsql.GetDataSet(strSql.ToString());

                // Only the first table of the returned DataSet is handed back.
                return ds.Tables[0];
            }
            catch
            {
                throw;
            }
        }
        #endregion

        #region 获取车辆是否各入口离场
        /// <summary>
        /// 获取车辆是否各入口离场
        /// </summary>
        public DataTable GetCarOutRecord(string Temp4)
        {
            // Limits the search to the car park in PubVal.iParkingNo. With no wildcards, not like
            // here excludes only gates named exactly 中央收费处.
            string sqlQuery = "select CardNO,OutGateName,OutTime from MYCARGOOUTRECORD where Temp4=@Temp4 and CarparkNO=" + PubVal.iParkingNo.ToString() + " and SFGate not like '中央收费处'";
            DataTable dt = dbsql.GetTableParms(sqlQuery, new SqlParameter[] { CreateTextParameter("@Temp4", Temp4) });
            return dt;
        }
        #endregion

        #region 车辆入场票据设置

        public int AddCarInTicketsInfo(string parkingName, string customerServiceNo, string technicalSupport, 
            string qrCodeUpWords, string ticketEndWords, string ticketTitle)
        {
            try
            {
                // The settings table keeps one row: it is emptied here and a single row inserted.
                // The delete and the insert are separate calls, so if the insert fails the table
                // stays empty.
                string sqldel = "delete from CarInTicketsInfo";
                dbsql.ExecuteSql(sqldel);

                string sqladd = "insert into CarInTicketsInfo" +
                    "(parkingName,customerServiceNo,technicalSupport,ticketEndWords,qrCodeUpWords,ticketTitle)" +
                    "values(@parkingName,@customerServiceNo,@technicalSupport,@ticketEndWords,@qrCodeUpWords,@ticketTitle)";
                SqlParameter[] paras = 
                {
                    new SqlParameter("@parkingName",SqlDbType.VarChar,200),
                    new SqlParameter("@customerServiceNo",SqlDbType.VarChar,50),
                    new SqlParameter("@technicalSupport",SqlDbType.VarChar,200),
                    new SqlParameter("@ticketEndWords",SqlDbType.VarChar,200),
                    new SqlParameter("@qrCodeUpWords",SqlDbType.VarChar,200),
                    new SqlParameter("@ticketTitle",SqlDbType.VarChar,200)
                };
                paras[0].Value = parkingName;
                paras[1].Value = customerServiceNo;
                paras[2].Value = technicalSupport;
                paras[3].Value = ticketEndWords;
                paras[4].Value = qrCodeUpWords;
                paras[5].Value = ticketTitle;

                // Returns the ExecuteSql result for the insert only.
                return dbsql.ExecuteSql(sqladd, paras);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public DataTable GetCarInTicketsInfo()
        {
            // GetCarInTicketsInfo reads back the single row written by AddCarInTicketsInfo.
            string sql = "select Top 1 * from CarInTicketsInfo";
            return dbsql.GetTable(sql);
        }
        #endregion

        #region 岗亭信息维护

        /// <summary>
        /// 岗亭信息维护
        /// </summary>
        /// <param name="sentrybox_No"></param>
        /// <param name="vehichlejson"></param>
        /// <returns></returns>
        public int InsertSentryBox(string sentrybox_No, string vehichlejson)
        {
            try
            {
                // As with the ticket settings, the whole zh_SentryBox table is cleared first so it
                // holds only the row inserted below.
                string sqldel = "delete zh_SentryBox";
                dbsql.ExecuteSql(sqldel);
                string sqladd = "insert into zh_SentryBox" +
                    "(sentrybox_No,vehichlejson,eidtTime,synflag)" +
                    "values(@sentrybox_No,@vehichlejson,@eidtTime,@synflag)";
                SqlParameter[] paras = 
                {
                    new SqlParameter("@sentrybox_No",SqlDbType.VarChar,50),
                    new SqlParameter("@vehichlejson",SqlDbType.VarChar,8000),
                    new SqlParameter("@eidtTime",SqlDbType.VarChar,50),
                    new SqlParameter("@synflag",SqlDbType.Int)
                };
                paras[0].Value = sentrybox_No;
                paras[1].Value = vehichlejson;
                // eidtTime is stored as text in yyyy-MM-dd HH:mm:ss form, not as a DateTime
                // parameter.
                paras[2].Value = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                paras[3].Value = "0";//上传云平台标志
                return dbsql.ExecuteSql(sqladd, paras);
            }
            catch
            {
                throw;
            }

        }
        #endregion

        #region 异常车辆离场   云减次免费  储存过程云进一起做 2018-06-14
        /// <summary>
        /// 请求扣费  更新免费标志，支付类型为云支付（免费）
        /// </summary>
        /// <param name="Free"></param>
        /// <param name="CardNO"></param>
        /// <param name="CarparkNO"></param>
        /// <param name="inTime"></param>
        /// <param name="File"></param>
        /// <param name="outTime"></param>
        /// <param name="CardType"></param>
        /// <returns></returns>
        public int UpdateYunjcsfFreeReason(string Free, string CardNO, int CarparkNO, DateTime inTime, string File, DateTime outTime, string CardType)
        {
            try
            {
                // Sets both SFJE and YSJE to 0 and records the reason, picture and card type. It
                // affects this card's exit records in car park CarparkNO that entered at or after
                // inTime and left exactly at outTime, excluding central charging office gates.
                // Both dates are written into the SQL through ToString.
                string sql = "update Mycargooutrecord set SFJE=0,YSJE=0, FreeReason=@Free,ZJPic=@File,CardType=@CardType where CardNO=@CardNO and BigSmall=0 and CarparkNO=" + CarparkNO.ToString() + " and InTime>='" + inTime.ToString() + "' and OutTime='" + outTime.ToString() + "' and SFGate not like '%中央收费处%'";
                SqlParameter[] paras =
                {
                    CreateTextParameter("@Free", Free),
                    CreateTextParameter("@File", File),
                    CreateTextParameter("@CardType", CardType),
                    CreateTextParameter("@CardNO", CardNO)
                };
                // Returns the count of updated rows as reported by ExecuteSql; several records can
                // match the same card and times.
                return dbsql.ExecuteSql(sql, paras);
            }
            catch
            {
                throw;
            }
        }
        #endregion

        #region 云减次中央付款时间,在中央付款时间上做30分钟优惠
        /// <summary>
        /// 获取临时车中央付款时间
        /// </summary>
        /// <param name="CPH"></param>
        /// <param name="cardNo"></param>
        /// <param name="inTime"></param>

        public string getCloudSftime(string CPH, string cardNo, DateTime inTime)
        {
            // Returns the newest central-office payment time for this plate and card at or after
            // inTime, or '' when there is none. Here inTime is passed as a typed DateTime
            // parameter.
            string sqlstr = " select top 1 SFTime from MYCARGOOUTRECORD where  CPH=@CPH and CardNO=@CardNO and SFGate like'%中央收费处%' and SFTime>=@InTime order by ID desc";
            SqlParameter[] paras = 
            {  
                new SqlParameter("@CPH",SqlDbType.VarChar,20),
                new SqlParameter("@CardNO",SqlDbType.VarChar,30),
                new SqlParameter("@InTime",SqlDbType.DateTime) 
            };
            paras[0].Value = CPH;
            paras[1].Value = cardNo;
            paras[2].Value = inTime;
            DataTable dt = dbsql.GetTableParms(sqlstr, paras);
            if (dt.Rows.Count > 0)
            {
                return dt.Rows[0]["SFTime"].ToString();
            }
            return "";
        }
        #endregion

        #region 判断车辆是否29分钟内中央收费处付过，防止插队
        /// <summary>
        /// 判断车辆是否29分钟内中央收费处付过
        /// </summary>
        /// <param name="CPH"></param>
        /// <param name="dtIn"></param>
        /// <param name="sfTime"></param>
        /// <returns></returns>
        public bool getCenterCloudPay(string CPH, DateTime dtIn, DateTime sfTime)
        {
            try
            {
                // Starts from 30 free minutes, replaced by the configured TmpJ value read in the
                // same way as GetOverTimeFreeTime; that method's own default is 15.
                int iFreeTime = 30;
                DataTable dtbT = dbsql.GetTable("select Top  1  CONVERT(int, FreeMinute) from MYCHECHANGNORMALSHOUFEI where Hours='30'  and CardType='TmpJ' ");
                if (dtbT.Rows.Count > 0)
                {
                    iFreeTime = Convert.ToInt32((dtbT.Rows[0][0].ToString() ?? "30"));
                }
                // Returns true when the plate paid at the central office after entering and no
                // more than iFreeTime minutes before sfTime. With 30 minutes and sfTime 14:00, a
                // payment at 13:35 counts and one at 13:20 does not. The minutes go in as a
                // literal, e.g. DATEADD(mi,-30,...), and only the lower bound limits the time, so
                // payments after sfTime also count.
                string sqlstr = " select  ID from MYCARGOOUTRECORD where SFTime >= DATEADD(mi," + (-iFreeTime).ToString() + ",@SFTime)  and  CPH=@CPH and SFGate   like'%中央收费处%' and SFTime>@InTime";
                SqlParameter[] paras = 
                {  
                    new SqlParameter("@SFTime",SqlDbType.DateTime),
                    new SqlParameter("@CPH",SqlDbType.VarChar,20),
                    new SqlParameter("@InTime",SqlDbType.DateTime) 
                };
                paras[0].Value = sfTime;
                paras[1].Value = CPH;
                paras[2].Value = dtIn;
                DataTable dt = dbsql.GetTableParms(sqlstr, paras);
                if (dt.Rows.Count > 0)
                {
                    return true;
                }
                return false;
            }
            catch
            {
                throw;
            }
        }
        #endregion

        #region 云平台增量获取、处理入场记录

        /// <summary>
        /// 判断订单是否存在 车主收费宝需要  临牌车判断车牌 
        /// </summary>
        /// <param name="carNo"></param>
        /// <param name="strOrderNo"></param>
        /// <param name="IsUnlicensedVehicle"></param>
        /// <returns></returns>
        public bool IsExistCloudInRecord(string carNo, string strOrderNo,bool IsUnlicensedVehicle)
        {
            string sql;
            if (IsUnlicensedVehicle)
            {
                sql = "select * from zh_EnterCar where carNo=@carNo and orderNo=@orderNo and synflag=1";
            }
            else
            {
                sql = "select * from zh_EnterCar where carNo=@carNo and orderNo=@orderNo and synflag=1";
            }
            // A record counts only when both plate and order number match and synflag is 1.
            DataTable dt = dbsql.GetTableParms(sql, new SqlParameter[] { CreateTextParameter("@carNo", carNo), CreateTextParameter("@orderNo", strOrderNo) });
            return dt.Rows.Count > 0;
        }

        /// <summary>
        /// 新增云平台中处理入场记录
        /// </summary>
        /// <param name="orderNo">单号</param>
        /// <param name="carNo">车牌</param>
        /// <param name="carType">车类型</param>
        /// <param name="enterTime">入场时间</param>
        /// <param name="gateName">出入口名称</param>
        public void addzh_enter(string orderNo, string carNo, string carType, string enterTime, string gateName, string operatorName,
            string imgpath, string reserveOrderNo, int iSynflag)
        {
            // Inserts the entry with walletTotalMoney, lockstuat and imgflag set to 0 and
            // InOperatorCard taken from PubVal.sUserCard. enterTime is passed as text.
            string sql = "insert into zh_EnterCar" +
                    "(orderNo,carNo,carType,enterTime,gateName,operatorName,imgpath,reserveOrderNo" +
                    ",walletTotalMoney,lockstuat,imgflag,synflag,InOperatorCard)" +
                    "values(@orderNo,@carNo,@carType,@enterTime,@gateName,@operatorName,@imgpath,@reserveOrderNo" +
                    ",@walletTotalMoney,@lockstuat,@imgflag,@synflag,@InOperatorCard)";

            SqlParameter[] paras = 
            {
                new SqlParameter("@orderNo",SqlDbType.VarChar,50),
                new SqlParameter("@carNo",SqlDbType.VarChar,50),
                new SqlParameter("@carType",SqlDbType.VarChar,50),
                new SqlParameter("@enterTime",SqlDbType.VarChar,50),
                new SqlParameter("@gateName",SqlDbType.VarChar,100),
                new SqlParameter("@operatorName",SqlDbType.VarChar,50),
                new SqlParameter("@imgpath",SqlDbType.VarChar,500),
                new SqlParameter("@reserveOrderNo",SqlDbType.VarChar,50),
                new SqlParameter("@walletTotalMoney",SqlDbType.Decimal),
                new SqlParameter("@lockstuat",SqlDbType.Int),
                new SqlParameter("@imgflag",SqlDbType.Int),
                new SqlParameter("@synflag",SqlDbType.Int),
                new SqlParameter("@InOperatorCard",SqlDbType.VarChar,64)
            };
                    
                paras[0].Value=orderNo;
                paras[1].Value= carNo;
                paras[2].Value= carType;
                paras[3].Value=enterTime;
                paras[4].Value= gateName;
                paras[5].Value = operatorName;
                paras[6].Value= imgpath;
                paras[7].Value = reserveOrderNo;
                paras[8].Value = 0;
                paras[9].Value =0;
                paras[10].Value=0;
                paras[11].Value = iSynflag;
                paras[12].Value = PubVal.sUserCard;

            // Retries while ExecuteSql reports no rows. With i starting at 3, the post-decrement
            // test allows up to five attempts (the test sees i as 3, 2, 1, 0, then -1). An
            // exception from ExecuteSql leaves the method without reaching updateReserveCar.
            int i = 3;
            while (true)
            {
                int rows = dbsql.ExecuteSql(sql, paras);
                if (rows > 0 || i-- < 0)
                {
                    break;
                }

            }

            // updateReserveCar runs with the plate whether or not any insert attempt succeeded.
            updateReserveCar(carNo);
        }
        #endregion

        #region 储值车次数检测

        /// <summary>
        /// 查询储值车优惠次数
        /// </summary>
        /// <param name="carNo"></param>
        /// <param name="EndTimeWhere"></param>
        /// <returns></returns>
        public DataTable GetVisitorVehicleByCarNo(string carNo, string EndTimeWhere)
        {
            try
            {
                StringBuilder sbSql = new StringBuilder("select ID,carNo,beginTime,endTime,modifyTime,BusinessName from zh_VisitorVehicle");

                // With an empty carNo the plate filter is dropped and every row meeting
                // EndTimeWhere is returned. The @carNo parameter is still passed but not used by
                // the SQL in that case.
                if (carNo.Length > 0)
                {
                    sbSql.Append(" where " + EndTimeWhere + " and carNo=@carNo  order by ID desc");
                }
                else
                {
                    sbSql.Append(" where " + EndTimeWhere + "  order by ID desc"); ;
                }

                DataTable dtb = dbsql.GetTableParms(sbSql.ToString(), new SqlParameter[] { CreateTextParameter("@carNo", carNo) });

                return dtb;
            }
            catch
            {
                throw;
            }
        }
        #endregion

        #region 车辆出场信息

        public void addzh_Estenter(string orderNo, string carNo, string carType, string enterTime, string gateName, string imgpath)
        {
            // Inserts one zh_EstCarEnter row with synflag 0; the row count from ExecuteSql is
            // discarded.
            string sql = "insert into zh_EstCarEnter(orderNo,carNo,carType,enterTime,gateName,imgpath,synflag)" +
                    "values(@orderNo,@carNo,@carType,@enterTime,@gateName,@imgpath,@synflag)";

            SqlParameter[] paras = 
            {
                new SqlParameter("@orderNo",SqlDbType.VarChar,50),
                new SqlParameter("@carNo",SqlDbType.VarChar,50),
                new SqlParameter("@carType",SqlDbType.VarChar,50),
                new SqlParameter("@enterTime",SqlDbType.VarChar,50),
                new SqlParameter("@gateName",SqlDbType.VarChar,50),
                new SqlParameter("@imgpath",SqlDbType.VarChar,500),
                new SqlParameter("@synflag",SqlDbType.Int)
            };
                    
            paras[0].Value = orderNo;
            paras[1].Value= carNo;
            paras[2].Value= carType;
            paras[3].Value= enterTime;
            paras[4].Value= gateName;
            paras[5].Value = imgpath;
            paras[6].Value =0;
            int i = dbsql.ExecuteSql(sql, paras);
        }

        public void addzh_Estout(string orderNo, string carNo, string carType, string outTime, int ctlNo, string gateName, string imgpath)
        {
            // Unlike the longer overload, this one keeps earlier rows for the order and returns
            // nothing.
            string sql = "insert into zh_EstCarOut(orderNo,carNo,carType,outTime,gateName,ctlNo,imgpath,synflag)" +
                    "values(@orderNo,@carNo,@carType,@outTime,@gateName,@ctlNo,@imgpath,@synflag)";

            SqlParameter[] paras = 
            {
                new SqlParameter("@orderNo",SqlDbType.VarChar,50),
                new SqlParameter("@carNo",SqlDbType.VarChar,50),
                new SqlParameter("@carType",SqlDbType.VarChar,50),
                new SqlParameter("@outTime",SqlDbType.VarChar,50),
                new SqlParameter("@gateName",SqlDbType.VarChar,50),
                new SqlParameter("@ctlNo",SqlDbType.Int),
                new SqlParameter("@imgpath",SqlDbType.VarChar,500),
                new SqlParameter("@synflag",SqlDbType.Int)
            };

                    paras[0].Value = orderNo;
                    paras[1].Value= carNo;
                    paras[2].Value= carType;
                    paras[3].Value= outTime;
                    paras[4].Value = gateName;
                    paras[5].Value =ctlNo;
                    paras[6].Value= imgpath;
                    paras[7].Value="0";
            int i = dbsql.ExecuteSql(sql, paras);
        }

        public int addzh_Estout(string orderNo, string carNo, string carType, string outTime, int ctlNo, string gateName, string imgpath,
            int isUnlicensedVehicle, string chargeMoney, string couponKey, string couponMoney, string strDZ,string freeReason)
        {
            // Deletes any earlier exit row for the order before inserting, so only this call's row
            // remains for the order, along with any isCancel or OpenGateState marks set on the new
            // row.
            DeleteEstCarOutByOrderNo(orderNo);

            StringBuilder sb = new StringBuilder();
            sb.Append("insert into zh_EstCarOut(orderNo,carNo,carType,outTime,gateName,ctlNo,imgpath,synflag,isUnlicensedVehicle,modifyTime,chargeMoney,couponKey,couponMoney,couponDetails,freeReason)" +
                   "values(@orderNo,@carNo,@carType,@outTime,@gateName,@ctlNo,@imgpath,@synflag,@isUnlicensedVehicle,@modifyTime,@chargeMoney,@couponKey,@couponMoney,@couponDetails,@freeReason)");
            //添加ID列入修改记录表
            sb.Append(";select @@IDENTITY;");

            SqlParameter[] paras = 
            {
                new SqlParameter("@orderNo",SqlDbType.VarChar,50),
                new SqlParameter("@carNo",SqlDbType.VarChar,50),
                new SqlParameter("@carType",SqlDbType.VarChar,50),
                new SqlParameter("@outTime",SqlDbType.VarChar,50),
                new SqlParameter("@gateName",SqlDbType.VarChar,50),
                new SqlParameter("@ctlNo",SqlDbType.Int),
                new SqlParameter("@imgpath",SqlDbType.VarChar,500),
                new SqlParameter("@synflag",SqlDbType.Int),
                new SqlParameter("@isUnlicensedVehicle",SqlDbType.Int),
                new SqlParameter("@modifyTime",SqlDbType.VarChar,50),
                new SqlParameter("@chargeMoney",SqlDbType.VarChar,50),
                new SqlParameter("@couponKey",SqlDbType.VarChar,50),
                new SqlParameter("@couponMoney",SqlDbType.VarChar,50),
                new SqlParameter("@couponDetails",SqlDbType.VarChar,500),
                new SqlParameter("@freeReason",SqlDbType.VarChar,255)
            };

            paras[0].Value = orderNo;
            paras[1].Value= carNo;
            paras[2].Value= carType;
            paras[3].Value= outTime;
            paras[4].Value = gateName;
            paras[5].Value =ctlNo;
            paras[6].Value= imgpath;
            paras[7].Value=0;
            paras[8].Value = isUnlicensedVehicle;
            // modifyTime records the moment of this call as yyyy-MM-dd HH:mm:ss text.
            paras[9].Value = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            paras[10].Value = chargeMoney;
            paras[11].Value = couponKey;
            paras[12].Value = couponMoney;
            paras[13].Value = strDZ;
            paras[14].Value = freeReason;

            //添加ID列入修改记录表
            object obj = dbsql.GetSingle(sb.ToString(), paras);
            // select @@IDENTITY makes GetSingle return the identity value just generated by the
            // insert. A null result is returned as 0; otherwise it is converted to int.
            if (obj == null)
            {
                return 0;
            }
            else
            {
                return Convert.ToInt32(obj);
            }
        }

        public int DeleteEstCarOutByOrderNo(string orderNo)
        {
            string sqdel = "delete from zh_EstCarOut where orderNo=@orderNo";
            // Also called by the longer addzh_Estout before its insert, and returns the
            // deleted-row count.
            int excount = dbsql.ExecuteSql(sqdel, new SqlParameter[] { CreateTextParameter("@orderNo", orderNo) });
            return excount;
        }

        /// <summary>
        /// 获取出场信息
        /// </summary>
        /// <param name="CtrlNumber"></param>
        /// <returns></returns>
        public DataTable GetEstCarOut(int CtrlNumber)
        {
            try
            {
                StringBuilder sbSql = new StringBuilder();

                // Picks the newest exit row for the controller that is neither cancelled nor
                // opened. Under SQL comparison rules, OpenGateState <> 1 also skips rows where
                // OpenGateState is NULL.
                sbSql.Append("select top 1 * from dbo.zh_EstCarOut where ctlNo=" + CtrlNumber.ToString() + " and isCancel=0 and OpenGateState <> 1 ");
                sbSql.Append(" order by ID desc");
        
                DataTable dt = dbsql.GetTable(sbSql.ToString());

                if (dt != null && dt.Rows.Count > 0)
                {
                    return dt;
                }
                // Callers get null, not an empty table, when no row qualifies, so they must check
                // for null before reading rows.
                return null;
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// 获取出场记录
        /// </summary>
        /// <param name="orderNo"></param>
        /// <returns></returns>
        public DataTable GetEstCarOut(string orderNo)
        {
            try
            {
                // Reads only the OpenGateState of the newest non-cancelled row for the order; an
                // empty table means there is no such row.
                string sql = "select top 1 OpenGateState from zh_EstCarOut WITH(NOLOCK) where  orderNo=@orderNo and isCancel=0 order by id desc";
                DataTable dt = dbsql.GetTableParms(sql, new SqlParameter[] { CreateTextParameter("@orderNo", orderNo) });
                return dt;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        #region 车辆出场小票记录
        public int CancelEstCarOut(string orderNo)
        {
            try
            {
                // Marks every row of the order as cancelled, which makes both GetEstCarOut
                // overloads skip them. synflag goes back to 0 so the change is picked up again.
                string sql = "update zh_EstCarOut set isCancel=1,synflag=0 where orderNo=@orderNo";
                int iResult = dbsql.ExecuteSql(sql, new SqlParameter[] { CreateTextParameter("@orderNo", orderNo) });
                return iResult;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public int CancelEstCarOut(int ID)
        {
            try
            {
                // Same as the order-number overload, but targets a single row by its ID.
                string sql = "update zh_EstCarOut set isCancel=1,synflag=0 where ID=" + ID.ToString();
                int iResult = dbsql.ExecuteSql(sql);
                return iResult;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        public int UpdateEstCarOut(string orderNo, string carNo)
        {
            try
            {
                // Sets OpenGateState to 1 on rows matching both order and plate; after this,
                // GetEstCarOut(int) no longer returns them.
                string sql = "update zh_EstCarOut set OpenGateState=1 where orderNo=@orderNo and carNo=@carNo";
                int iResult = dbsql.ExecuteSql(sql, new SqlParameter[] { CreateTextParameter("@orderNo", orderNo), CreateTextParameter("@carNo", carNo) });
                return iResult;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public int UpdateEstCarOut(int ID)
        {
            try
            {
                // Same as the order-and-plate overload, but by row ID, which is the value the
                // longer addzh_Estout returns.
                string sql = "update zh_EstCarOut set OpenGateState=1 where ID=" + ID.ToString();
                int iResult = dbsql.ExecuteSql(sql);
                return iResult;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public int UpdateEstCarOut(string orderNo, string carType, string chargeMoney, string couponKey, string couponMoney,string strDZ, string sMonthChargeMemo)
        {
            try
            {                
                // Overwrites the charge and coupon fields on every row of the order. strDZ is
                // stored in couponDetails and sMonthChargeMemo in freeReason, while synflag and
                // OpenGateState are left unchanged.
                string sql = "update zh_EstCarOut set chargeMoney=@chargeMoney,couponKey=@couponKey,carType=@carType,couponMoney=@couponMoney,couponDetails=@couponDetails,freeReason=@freeReason where orderNo=@orderNo";
                SqlParameter[] paras =
                {
                    CreateTextParameter("@chargeMoney", chargeMoney),
                    CreateTextParameter("@couponKey", couponKey),
                    CreateTextParameter("@carType", carType),
                    CreateTextParameter("@couponMoney", couponMoney),
                    CreateTextParameter("@couponDetails", strDZ),
                    CreateTextParameter("@freeReason", sMonthChargeMemo),
                    CreateTextParameter("@orderNo", orderNo)
                };
                int iResult = dbsql.ExecuteSql(sql, paras);
                return iResult;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public int UpdateEnterCar(string orderNo, string carType)
        {
            try
            {
                // Changes the car type on every entry row of the order and returns the row count
                // from ExecuteSql.
                string sql = "update zh_EnterCar set carType=@carType where orderNo=@orderNo";
                return dbsql.ExecuteSql(sql, new SqlParameter[] { CreateTextParameter("@carType", carType), CreateTextParameter("@orderNo", orderNo) });
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
