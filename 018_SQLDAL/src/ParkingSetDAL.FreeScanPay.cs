/*
 * Reads and writes parking-lot tables through the shared dbsql helper, each method building one or
 * a few SQL statements and returning a DataTable, a row count, a new identity value or a flag.
 * Free-plate plans in MyFreeCPH are never physically removed here: adding a plan first sets Sign
 * to 1 on the plate's active rows, and deleting sets Sign to 1 by ID, so queries that filter on
 * Sign = 0 see only current plans. Scan-pay settings and the key-pair table are cleared before
 * each insert, and the update methods then edit the rows that remain. Special-plate rules in
 * tSpecialCPH are written by AddSpecialCPH and read back by SearchSpecialCPH, which either looks
 * up recent records for an exact type 1 plate or scans type 2 keywords. The remaining methods
 * query entry and exit records to count matches or add up stay minutes and SFJE, and DateDiff and
 * IsNumberic do not touch the database.
 */
using Model;
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using SQLDAL.db;

namespace SQLDAL
{
    /// <summary>
    /// 数据访问类:ParkingSet
    /// </summary>
    public partial class ParkingSetDAL
    {
        #region 判断节日

        public int IsHoliday(DateTime dDate)
        {
            SqlParameter[] param = new SqlParameter[]
			    {
				    new SqlParameter("@Date", SqlDbType.DateTime), 
                    new SqlParameter("@State", SqlDbType.Int)
			    };

            param[0].Value = dDate;
            // The output direction is what makes the provider copy the procedure's @State value
            // back into param[1].Value after the call. Without it, the value read below would stay
            // unset.
            param[1].Direction = ParameterDirection.Output;

            dbsql.OutPutProc("JJCIsHoliday", param, false);

            // DBNull is mapped to the string "0" before conversion, because Convert.ToInt32 would
            // throw on DBNull.
            return Convert.ToInt32(param[1].Value == System.DBNull.Value ? "0" : param[1].Value);
        }
        #endregion 判断节日

        #region 免费车牌

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public long AddFreeCPH(MyFreeModel model)
        {
            // The first step removes enabled rows for the same CPH from MYZBPARKAutoCPH before the
            // free plan is recorded.
            StringBuilder strSql0 = new StringBuilder();
            strSql0.Append("delete from MYZBPARKAutoCPH ");
            strSql0.Append(" where CPH=@CPH and Enable=1");
            SqlParameter[] parameters0 ={
					new SqlParameter("@CPH", SqlDbType.VarChar,50)
					};
            parameters0[0].Value = model.CPH;
            int rows0 = dbsql.ExecuteSql(strSql0.ToString(), parameters0);

            StringBuilder strSql;
            SqlParameter[] parameters;
            int rows;
            strSql = new StringBuilder();
            // Retires every active plan for the plate by setting Sign to 1. Earlier plans then
            // drop out of the Sign = 0 queries (GetFreeAll, GetFreeCPH, GetFreeCPHEndTime), and
            // only the row inserted below can match there, provided model.Sign is 0.
            strSql.Append("update MyFreeCPH set Sign = 1");
            strSql.Append(" where CPH=@CPH and Sign = 0");
            parameters = new SqlParameter[]{
                new SqlParameter("@CPH", SqlDbType.VarChar,20)};

            parameters[0].Value = model.CPH;

            rows = dbsql.ExecuteSql(strSql.ToString(), parameters);

            //插入新的时间段
            StringBuilder strSql1 = new StringBuilder();
            strSql1.Append("insert into MyFreeCPH(");
            strSql1.Append("CPH,FreeStartTime,Sign,Remarks,FreeEndTime,AddTime,Operator,PCName)");
            strSql1.Append(" values (");
            strSql1.Append("@CPH,@FreeStartTime,@Sign,@Remarks,@FreeEndTime,@AddTime,@Operator,@PCName)");
            // @@IDENTITY is read in the same batch as the insert. GetSingle therefore returns the
            // identity value just generated for this session.
            strSql1.Append(";select @@IDENTITY");
            SqlParameter[] parameters1 ={
					new SqlParameter("@CPH", SqlDbType.VarChar,20),
					new SqlParameter("@FreeStartTime", SqlDbType.DateTime),
					new SqlParameter("@Sign", SqlDbType.SmallInt,2),
					new SqlParameter("@Remarks", SqlDbType.VarChar,50),
					new SqlParameter("@FreeEndTime", SqlDbType.DateTime),
					new SqlParameter("@AddTime", SqlDbType.DateTime),
					new SqlParameter("@Operator", SqlDbType.VarChar,50),
					new SqlParameter("@PCName", SqlDbType.VarChar,50)};
            parameters1[0].Value = model.CPH;
            parameters1[1].Value = model.FreeStartTime;
            // Sign is taken from the model and not forced to 0. A caller that passes 1 creates a
            // plan that the Sign = 0 queries never return.
            parameters1[2].Value = model.Sign;
            parameters1[3].Value = model.Remarks;
            parameters1[4].Value = model.FreeEndTime;
            parameters1[5].Value = model.AddTime;
            parameters1[6].Value = model.Operator;
            parameters1[7].Value = model.PCName;


            object obj = dbsql.GetSingle(strSql1.ToString(), parameters1);
            // A null scalar gives 0. Otherwise the numeric identity value is widened to long.
            if (obj == null)
            {
                return 0;
            }
            else
            {
                return Convert.ToInt64(obj);
            }
        }

        /// <summary>
        /// 获取入场免费车卡
        /// </summary>
        public DataTable GetFreeInGate()
        {
            // Lists entry records whose CardType starts with Tmp and whose SFOperatorCard differs
            // from the literal, newest entry first. Rows with a NULL SFOperatorCard are excluded
            // too, because SQL's <> is not true against NULL.
            string strSql = "select CPH,InTime,InPic from MYCARCOMERECORD where SFOperatorCard<>'无牌车' and CardType like 'Tmp%' order by InTime desc";
            return dbsql.GetDataSet(strSql).Tables[0];
        }

        /// <summary>
        /// 获取免费车卡列表
        /// </summary>
        public DataTable GetFreeAll(int iSign=0)
        {
            string strSql = "";
            // The default iSign of 0 returns only active plans (Sign = 0). Any other value returns
            // every plan, retired ones included, newest AddTime first.
            if (iSign == 0)
            {
                strSql = "select * from MyFreeCPH where Sign = 0 order by AddTime desc";
            }
            else
            { 
                strSql = "select * from MyFreeCPH order by AddTime desc";
            }
            return dbsql.GetDataSet(strSql).Tables[0];
        }
        /// <summary>
        /// 获取免费车计划
        /// </summary>
        public DataTable GetFreeAll(string strCPH)
        {
            // Matches the argument anywhere inside CPH among active plans. A null argument becomes
            // "", which yields the pattern '%%' and so matches every non-null CPH.
            string strSql = "select * from MyFreeCPH where CPH like '%' + @CPH + '%' and Sign = 0 order by AddTime desc";
            SqlParameter[] parameters = { new SqlParameter("@CPH", strCPH ?? "") };
            return dbsql.Query(strSql, parameters).Tables[0];
        }
        /// <summary>
        /// 获取免费车计划
        /// </summary>
        public DataTable GetFreeAllWhere(string sWhere)
        {
            // sWhere is placed verbatim between WHERE and ORDER BY, so the caller must pass a
            // complete SQL condition. An empty string leaves "where  order by", which the server
            // rejects as a syntax error.
            string strSql = "select * from MyFreeCPH where "+sWhere+" order by ID desc";
            return dbsql.GetDataSet(strSql).Tables[0];
        }
        /// <summary>
        /// 获取免费车计划
        /// </summary>
        public DataTable GetFreeAllIs(string strCPH)
        {
            // Returns plans of any Sign whose FreeEndTime is still after the current client time.
            // That time is sent as DateTime.Now.ToString() text, which the server must convert to
            // datetime for the comparison.
            string strSql = "select * from MyFreeCPH where '" + System.DateTime.Now.ToString() + "'<FreeEndTime and CPH like '%' + @CPH + '%' order by AddTime desc";
            SqlParameter[] parameters = { new SqlParameter("@CPH", strCPH ?? "") };
            return dbsql.Query(strSql, parameters).Tables[0];
        }
        /// <summary>
        /// 获取入场免费车卡
        /// </summary>
        public DataTable GetFreeInGate(string strCPH)
        {
            // Same selection as the parameterless overload, further narrowed to rows whose CPH
            // contains the argument.
            string strSql = "select CPH,InTime,InPic from MYCARCOMERECORD where SFOperatorCard<>'无牌车' and CPH like '%' + @CPH + '%' and CardType like 'Tmp%' order by InTime desc";
            SqlParameter[] parameters = { new SqlParameter("@CPH", strCPH ?? "") };
            return dbsql.Query(strSql, parameters).Tables[0];
        }
        /// <summary>
        /// 免费车卡
        /// </summary>
        public DataTable GetFreeCPH(string strCPH,string sInTime,string sOutTime)
        {
            // A plan matches only when both the in time and the out time fall strictly between
            // FreeStartTime and FreeEndTime. For a plan from 08:00 to 20:00, a stay from 09:00 to
            // 19:00 matches, but an out time of exactly 20:00 does not, because the bounds use <
            // and >.
            string strSql = "Select * from MyFreeCPH where  @InTime>FreeStartTime and @InTime<FreeEndTime and @OutTime>FreeStartTime and @OutTime<FreeEndTime and CPH like '%' + @CPH + '%' and Sign = 0";
            SqlParameter[] parameters = {
                    new SqlParameter("@InTime", sInTime ?? ""),
                    new SqlParameter("@OutTime", sOutTime ?? ""),
                    new SqlParameter("@CPH", strCPH.Substring(1))};
            DataSet ds = dbsql.Query(strSql.ToString(), parameters);
            return ds.Tables[0];            
        }
        /// <summary>
        /// 获得免费车的到期时间
        /// </summary>
        public DataTable GetFreeCPHEndTime(string strCPH)
        {
            // Plates of six characters or fewer skip the query and get an empty DataTable with no
            // columns. Callers must not assume that CPH or time columns exist in that case.
            if (strCPH.Length > 6)
            {
                string strSql = "Select * from MyFreeCPH where CPH like '%' + @CPH + '%' and Sign = 0";
                // For a longer plate such as "A123456", the lookup searches active plans for
                // "%123456%".
                SqlParameter[] parameters = { new SqlParameter("@CPH", strCPH.Substring(1)) };
                DataSet ds = dbsql.Query(strSql.ToString(), parameters);
                return ds.Tables[0];
            }
            else
            {
                return new DataTable();
            }
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool UpdateFreeCPH(MyFreeModel model)
        {
            // Overwrites every column of the row with model.ID, Sign included. Passing Sign 1
            // through here therefore retires the plan just as DeleteFreeCPH does.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update MyFreeCPH set ");
            strSql.Append("CPH=@CPH,");
            strSql.Append("FreeStartTime=@FreeStartTime,");
            strSql.Append("Sign=@Sign,");
            strSql.Append("Remarks=@Remarks,");
            strSql.Append("FreeEndTime=@FreeEndTime,");
            strSql.Append("AddTime=@AddTime,");
            strSql.Append("Operator=@Operator,");
            strSql.Append("PCName=@PCName");
            strSql.Append(" where ID=@ID");
            SqlParameter[] parameters ={
					new SqlParameter("@CPH", SqlDbType.VarChar,20),
					new SqlParameter("@FreeStartTime", SqlDbType.DateTime),
					new SqlParameter("@Sign", SqlDbType.SmallInt,2),
					new SqlParameter("@Remarks", SqlDbType.VarChar,50),
					new SqlParameter("@FreeEndTime", SqlDbType.DateTime),
					new SqlParameter("@AddTime", SqlDbType.DateTime),
					new SqlParameter("@Operator", SqlDbType.VarChar,50),
					new SqlParameter("@PCName", SqlDbType.VarChar,50),
					new SqlParameter("@ID", SqlDbType.BigInt,8)};
            parameters[0].Value = model.CPH;
            parameters[1].Value = model.FreeStartTime;
            parameters[2].Value = model.Sign;
            parameters[3].Value = model.Remarks;
            parameters[4].Value = model.FreeEndTime;
            parameters[5].Value = model.AddTime;
            parameters[6].Value = model.Operator;
            parameters[7].Value = model.PCName;
            parameters[8].Value = model.ID;

            int rows = dbsql.ExecuteSql(strSql.ToString(), parameters);
            // True when at least one row changed. False when no row has that ID.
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
        /// 删除一条数据
        /// </summary>
        public bool DeleteFreeCPH(long ID)
        {

            // A soft delete: the row stays in MyFreeCPH with Sign 1. GetFreeAll with a non-zero
            // iSign still lists it, while the Sign = 0 queries no longer do.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update MyFreeCPH set Sign = 1 ");
            strSql.Append(" where ID=@ID");
            SqlParameter[] parameters = {
					new SqlParameter("@ID", SqlDbType.BigInt)			};
            parameters[0].Value = ID;

            int rows = dbsql.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        #endregion 免费车牌

        /// <summary>
        /// 更改为节假日免费车
        /// </summary>
        public int UpdateInGate(string Free, string CardNO, int CarparkNO, DateTime inTime)
        {
            try
            {
                // FreeReason and SFGate both receive the same Free value. The carpark number is
                // added as integer text. InTime is added as inTime.ToString() text, which carries
                // no fractional seconds, so a stored InTime with a sub-second part does not match.
                string sql = "update Mycargooutrecord set FreeReason=@Free,SFGate=@Free where CardNO=@CardNO and BigSmall=0 and CarparkNO=" + CarparkNO.ToString() + " and InTime='" + inTime.ToString() + "'";
                SqlParameter[] parameters = {
                    new SqlParameter("@Free", Free ?? ""),
                    new SqlParameter("@CardNO", CardNO ?? "")};
                return dbsql.ExecuteSql(sql, parameters);
            }
            catch
            {

                // The bare throw passes the exception on unchanged; the try block adds no handling
                // of its own.
                throw;
            }
        }



        #region 扫码设置
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public bool AddScanCodePay(MyScanCodePay model)
        {
            // Empties MyScanCodePay before inserting. After a successful insert, the table holds
            // exactly the one settings row written here.
            dbsql.RunSQL("delete from MyScanCodePay", "");

            StringBuilder strSql1 = new StringBuilder();
            strSql1.Append("insert into MyScanCodePay(");
            strSql1.Append("SMPayment,WXAppID,WXMCHID,WXKEY,ZFBAppID,ZFBPID,StrTemp1,StrTemp2,StrTemp3,StrTemp4,StrTemp5,isQRSmartMatch,isRobotBanknotePaymentQR)");
            strSql1.Append(" values (");
            strSql1.Append("@SMPayment,@WXAppID,@WXMCHID,@WXKEY,@ZFBAppID,@ZFBPID,@StrTemp1,@StrTemp2,@StrTemp3,@StrTemp4,@StrTemp5,@isQRSmartMatch,@isRobotBanknotePaymentQR)");
            SqlParameter[] parameters1 ={
					new SqlParameter("@SMPayment", SqlDbType.Bit,1),
					new SqlParameter("@WXAppID", SqlDbType.VarChar,255),
					new SqlParameter("@WXMCHID", SqlDbType.VarChar,255),
					new SqlParameter("@WXKEY", SqlDbType.VarChar,255),
					new SqlParameter("@ZFBAppID", SqlDbType.VarChar,255),
					new SqlParameter("@ZFBPID", SqlDbType.VarChar,255),
					new SqlParameter("@StrTemp1", SqlDbType.VarChar,255),
					new SqlParameter("@StrTemp2", SqlDbType.VarChar,255),
					new SqlParameter("@StrTemp3", SqlDbType.VarChar,255),
					new SqlParameter("@StrTemp4", SqlDbType.VarChar,255),
					new SqlParameter("@StrTemp5", SqlDbType.VarChar,255),
					new SqlParameter("@isQRSmartMatch", SqlDbType.TinyInt),	
					new SqlParameter("@isRobotBanknotePaymentQR", SqlDbType.TinyInt)	};
            // Unlike the insert branch of UpdateScanCodePay, properties are assigned without
            // replacing null with an empty string. This insert also fills isQRSmartMatch and
            // isRobotBanknotePaymentQR.
            parameters1[0].Value = model.SMPayment;
            parameters1[1].Value = model.WXAppID;
            parameters1[2].Value = model.WXMCHID;
            parameters1[3].Value = model.WXKEY;
            parameters1[4].Value = model.ZFBAppID;
            parameters1[5].Value = model.ZFBPID;
            parameters1[6].Value = model.StrTemp1;
            parameters1[7].Value = model.StrTemp2;
            parameters1[8].Value = model.StrTemp3;
            parameters1[9].Value = model.StrTemp4;
            parameters1[10].Value = model.StrTemp5;
            parameters1[11].Value = model.isQRSmartMatch;
            parameters1[12].Value = model.isRobotBanknotePaymentQR;

            int rows = dbsql.ExecuteSql(strSql1.ToString(), parameters1);
            // True when the insert added a row.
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
        /// 更新一条数据
        /// </summary>
        public int UpdateScanCodePay(MyScanCodePay model)
        {
            // With a settings row present, only StrTemp5 is changed. With none, a full row is
            // inserted. The return value is the affected-row count of whichever branch ran.
            int rows = 0;
            string sql = "";
            DataTable dtSCP = GetScanCodePay();
            if (dtSCP != null && dtSCP.Rows.Count > 0)
            {
                // The bit column comes back as "True" or "False" text, which Convert.ToBoolean
                // turns into '1' or '0' for the filter. If the first row has SMPayment true, for
                // example, only rows where SMPayment = '1' get the new StrTemp5.
                sql = "update MyScanCodePay set StrTemp5=@StrTemp5 where SMPayment='" + (Convert.ToBoolean(dtSCP.Rows[0]["SMPayment"].ToString()) ? "1" : "0") + "'";
                SqlParameter[] parameters = { new SqlParameter("@StrTemp5", model.StrTemp5 ?? "") };
                rows = dbsql.ExecuteSql(sql, parameters);
            }
            else
            {
                // This insert does not list isQRSmartMatch or isRobotBanknotePaymentQR, so those
                // columns take whatever the table supplies by default.
                StringBuilder strSql1 = new StringBuilder();
                strSql1.Append("insert into MyScanCodePay(");
                strSql1.Append("SMPayment,WXAppID,WXMCHID,WXKEY,ZFBAppID,ZFBPID,StrTemp1,StrTemp2,StrTemp3,StrTemp4,StrTemp5)");
                strSql1.Append(" values (");
                strSql1.Append("@SMPayment,@WXAppID,@WXMCHID,@WXKEY,@ZFBAppID,@ZFBPID,@StrTemp1,@StrTemp2,@StrTemp3,@StrTemp4,@StrTemp5)");
                SqlParameter[] parameters1 ={
					new SqlParameter("@SMPayment", SqlDbType.Bit,1),
					new SqlParameter("@WXAppID", SqlDbType.VarChar,255),
					new SqlParameter("@WXMCHID", SqlDbType.VarChar,255),
					new SqlParameter("@WXKEY", SqlDbType.VarChar,255),
					new SqlParameter("@ZFBAppID", SqlDbType.VarChar,255),
					new SqlParameter("@ZFBPID", SqlDbType.VarChar,255),
					new SqlParameter("@StrTemp1", SqlDbType.VarChar,255),
					new SqlParameter("@StrTemp2", SqlDbType.VarChar,255),
					new SqlParameter("@StrTemp3", SqlDbType.VarChar,255),
					new SqlParameter("@StrTemp4", SqlDbType.VarChar,255),
					new SqlParameter("@StrTemp5", SqlDbType.VarChar,255)	};
                // Null string properties are stored as empty strings, so this branch never sends a
                // null text value.
                parameters1[0].Value = model.SMPayment;
                parameters1[1].Value = model.WXAppID ?? "";
                parameters1[2].Value = model.WXMCHID ?? "";
                parameters1[3].Value = model.WXKEY ?? "";
                parameters1[4].Value = model.ZFBAppID ?? "";
                parameters1[5].Value = model.ZFBPID ?? "";
                parameters1[6].Value = model.StrTemp1 ?? "";
                parameters1[7].Value = model.StrTemp2 ?? "";
                parameters1[8].Value = model.StrTemp3 ?? "";
                parameters1[9].Value = model.StrTemp4 ?? "";
                parameters1[10].Value = model.StrTemp5 ?? "";

                rows = dbsql.ExecuteSql(strSql1.ToString(), parameters1);
            }

            return rows;
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public int UpdateScanCodePay(string bSMPaymentOrderFlag, string strTemp5)
        {
            try
            {
                // There is no WHERE clause, so StrTemp3 and StrTemp5 are set on every row of
                // MyScanCodePay. Null arguments are stored as empty strings.
                string sql = "update MyScanCodePay set StrTemp3=@StrTemp3,StrTemp5=@StrTemp5";
                SqlParameter[] parameters = {
                    new SqlParameter("@StrTemp3", bSMPaymentOrderFlag ?? ""),
                    new SqlParameter("@StrTemp5", strTemp5 ?? "")};
                return dbsql.ExecuteSql(sql, parameters);
            }
            catch (Exception er)
            {

                throw er;
            }
        }

        /// <summary>
        /// 更新传给p2p的签名密钥
        /// </summary>
        public int UpdateScanCodePayStrTemp5( string strTemp5)
        {
            try
            {
                // Also has no WHERE clause: StrTemp5 is replaced on every row, and a null argument
                // becomes an empty string.
                string sql = "update MyScanCodePay set StrTemp5=@StrTemp5";
                SqlParameter[] parameters = { new SqlParameter("@StrTemp5", strTemp5 ?? "") };
                return dbsql.ExecuteSql(sql, parameters);
            }
            catch (Exception er)
            {

                throw er;
            }
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public DataTable GetScanCodePay()
        {
            try
            {
                // Returns all rows unfiltered. UpdateScanCodePay reads only Rows[0] of this
                // result.
                string sql = "select * from MyScanCodePay";
                DataTable dt = dbsql.GetTable(sql);
                return dt;
            }
            catch
            {
                throw;
            }
        }
        #endregion

        #region 特殊车牌设置

        public DataTable GetSpecialCPHList()
        {
            // Lists all special-plate rules, highest ID first.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select * FROM tSpecialCPH order by ID desc");
            return dbsql.Query(strSql.ToString()).Tables[0];
        }

        public int AddSpecialCPH(int iType, string sValue1, string sValue2, string sShow)
        {
            // Removes any rule with the same Type and CPH first, so calling this twice with the
            // same pair replaces the rule instead of duplicating it. iType is added as integer
            // text.
            SqlParameter[] parameters0 = { new SqlParameter("@CPH", sValue1 ?? "") };
            dbsql.ExecuteSql("delete from tSpecialCPH where Type = " + iType.ToString() + " and CPH = @CPH", parameters0);

            StringBuilder strSql1 = new StringBuilder();
            strSql1.Append("insert into tSpecialCPH(");
            strSql1.Append("Type,CPH,Mode,Show)");
            strSql1.Append(" values (");
            strSql1.Append("@Type,@CPH,@Mode,@Show)");
            SqlParameter[] parameters1 ={
					new SqlParameter("@Type", SqlDbType.Int),
					new SqlParameter("@CPH", SqlDbType.VarChar,50),
					new SqlParameter("@Mode", SqlDbType.VarChar,50),
					new SqlParameter("@Show", SqlDbType.VarChar,50)
            };
            parameters1[0].Value = iType;
            // sValue1 goes to CPH, sValue2 to Mode and sShow to Show. SearchSpecialCPH later reads
            // Mode as a month offset for type 1 rules and as the returned text for type 2 rules.
            parameters1[1].Value = sValue1;
            parameters1[2].Value = sValue2;
            parameters1[3].Value = sShow;
            // Returns the number of rows inserted.
            return dbsql.ExecuteSql(strSql1.ToString(), parameters1);
        }

        public int DelSpecialCPH(int iID)
        {
            // Returns the number of rows removed, which is 0 when no rule has that ID.
            return dbsql.ExecuteSql("delete from tSpecialCPH where ID = " + iID.ToString());
        }

        // 获取特殊类型
        public DataTable SelectSpecialCPH(int iType, string CPH)
        {
            // The value is compared against both CPH and Mode, so a rule is found by either column
            // within the given type.
            string strSQL = "select * from tSpecialCPH where (CPH=@CPH or Mode=@CPH) and Type= " + iType.ToString();
            SqlParameter[] parameters = { new SqlParameter("@CPH", CPH ?? "") };
            return dbsql.Query(strSQL, parameters).Tables[0];
        }

        /// <summary>
        /// Returns "" when nothing matches. A plate with an exact type 1 rule returns the CPH of a
        /// found record. Otherwise, the first type 2 rule whose CPH occurs inside the plate
        /// supplies its Mode as the result.
        /// </summary>
        public string SearchSpecialCPH(string sCPH)
        {
            string strReturn = "";

            int iRecentMonth = 1;     // 默认显示一个月的记录
            string sSpecialType = "";//初始化显示类型

            //需要显示的车牌搜索相关处理
            SqlParameter[] parameters = { new SqlParameter("@CPH", sCPH ?? "") };
            DataTable dt = dbsql.Query("select * from tSpecialCPH where CPH = @CPH and Type = 1", parameters).Tables[0];
            if (dt.Rows.Count > 0)
            {
                sSpecialType = dt.Rows[0]["Mode"].ToString();
                // Mode must hold an integer text, or Convert.ToInt32 throws FormatException. The
                // window is Mode plus 4, so a Mode of "2" gives iRecentMonth 6 and replaces the
                // default of 1.
                iRecentMonth = Convert.ToInt32(sSpecialType) + 4;

                // The first CPH found by SelectFxCPH wins. SelectComeCPH is only consulted when
                // that lookup returns no rows.
                DataSet ds = SelectFxCPH(sCPH, iRecentMonth, "Mth", "Fre", "Str");
                if (ds.Tables[0].Rows.Count > 0)
                {
                    strReturn = ds.Tables[0].Rows[0]["CPH"].ToString();
                }
                else
                {
                    ds = SelectComeCPH(sCPH, 6, "Tmp", "Tmp");     //入场未离场临时
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        strReturn = ds.Tables[0].Rows[0]["CPH"].ToString();
                    }
                }
            }
            else
            {
                string sCPHKey = "";
                // The query has no ORDER BY. When several keywords occur in the plate, the one
                // that wins depends on the order in which the server returns the rows.
                dt = dbsql.GetTable("select * from tSpecialCPH where Type = 2");
                if (dt.Rows.Count > 0)
                {
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        sCPHKey = dt.Rows[i]["CPH"].ToString();
                        // If the type 1 lookup found nothing and sCPH is null, this call throws
                        // NullReferenceException; the ?? "" above protects only the query
                        // parameter.
                        if (sCPH.Contains(sCPHKey))
                        {
                            strReturn = dt.Rows[i]["Mode"].ToString();
                            break;
                        }
                    }
                }
            }

            return strReturn;
        }
        #endregion

        #region 道闸设置
        public int UpdateGateIP(int iCtrlNumber, string strIP)
        {
            // Sets IP on the gate rows with the given CtrlNumber and returns how many rows
            // changed, which is 0 for an unknown number.
            string strSql = "update MYGANGWEIKOUSET set IP=@IP where CtrlNumber=" + iCtrlNumber.ToString();
            SqlParameter[] parameters = { new SqlParameter("@IP", strIP ?? "") };
            return (dbsql.ExecuteSql(strSql.ToString(), parameters));
        }
        #endregion

        #region 判断已经过去了的多少分钟

        /// <summary>
        /// 获取已经过去了的分钟
        /// </summary>
        public int GetOutCPHMinutesCount(string CardNo, int iBigSmall, DateTime dtOut)
        {
            try
            {
                // Counts exit records for the plate, with its first character dropped and matched
                // as a substring, and the given BigSmall whose OutTime lies strictly within one
                // minute of dtOut. For dtOut 10:00:30 the window is from 09:59:30 to 10:01:30,
                // both ends excluded. Plates of six characters or fewer return 0 without a query.
                if (CardNo.Length > 6)
                { 
                    int a = 0;
                    string str = "SELECT * FROM MYCARGOOUTRECORD  WHERE CPH like '%' + @CPH + '%' and BigSmall=" + iBigSmall.ToString() + " and OutTime>'" + dtOut.AddMinutes(-1).ToString() + "' and OutTime<'" + dtOut.AddMinutes(1).ToString() + "'";
                    SqlParameter[] parameters = { new SqlParameter("@CPH", CardNo.Substring(1)) };

                    a = dbsql.Query(str, parameters).Tables[0].Rows.Count;
                    return a;
                }
                else
                {
                    return 0;
                }
                
            }
            catch
            {
                throw;
            }

        }
        #endregion

        public int AddTempChange(MYAutoTempChange model)
        {
            // Inserts one MYAutoTempChange row and returns its identity value, narrowed to int.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into MYAutoTempChange(");
            strSql.Append("CPH,CarCardType,InTime,CarValidStartDate,CarValidEndDate,DownloadSignal,InOut)");
            strSql.Append(" values (");
            strSql.Append("@CPH,@CarCardType,@InTime,@CarValidStartDate,@CarValidEndDate,@DownloadSignal,@InOut)");
            strSql.Append(";select @@IDENTITY");
            SqlParameter[] parameters ={
					new SqlParameter("@CPH", SqlDbType.NVarChar,50),
					new SqlParameter("@CarCardType", SqlDbType.NVarChar,50),
					new SqlParameter("@InTime", SqlDbType.DateTime),
					new SqlParameter("@CarValidStartDate", SqlDbType.DateTime),
					new SqlParameter("@CarValidEndDate", SqlDbType.DateTime),
					new SqlParameter("@DownloadSignal", SqlDbType.NVarChar,50),
					new SqlParameter("@InOut", SqlDbType.Int,4)};
            parameters[0].Value = model.CPH;
            parameters[1].Value = model.CarCardType;
            parameters[2].Value = model.InTime;
            parameters[3].Value = model.CarValidStartDate;
            parameters[4].Value = model.CarValidEndDate;
            parameters[5].Value = model.DownloadSignal;
            parameters[6].Value = model.InOut;

            object obj = dbsql.GetSingle(strSql.ToString(), parameters);
            // A null scalar gives 0. Otherwise the identity is converted with Convert.ToInt32,
            // which throws OverflowException once the value exceeds int range.
            if (obj == null)
            {
                return 0;
            }
            else
            {
                return Convert.ToInt32(obj);
            }
        }

        public int DeleteMYCARGOOUTRECORD(string strCardNO, string sInTime, string sOutTime)
        {
            try
            {
                // Deletes exit records that match the card number and exact in and out times. The
                // times arrive as strings and are converted by the server. Returns the number of
                // rows removed.
                string sql = "delete from MYCARGOOUTRECORD where  CardNO= @CardNO and InTime = @InTime and OutTime=@OutTime";
                SqlParameter[] parameters = {
                    new SqlParameter("@CardNO", strCardNO ?? ""),
                    new SqlParameter("@InTime", sInTime ?? ""),
                    new SqlParameter("@OutTime", sOutTime ?? "")};

                return dbsql.ExecuteSql(sql, parameters);
            }
            catch
            {
                throw;
            }
        }

        public int DeleteMYCARCOMERECORD(string strCardNO, string sInTime)
        {
            try
            {
                // Deletes entry records that match the card number and exact in time, and returns
                // the number removed.
                string sql = "delete from MYCARCOMERECORD where  CardNO= @CardNO and InTime = @InTime";
                SqlParameter[] parameters = {
                    new SqlParameter("@CardNO", strCardNO ?? ""),
                    new SqlParameter("@InTime", sInTime ?? "")};

                return dbsql.ExecuteSql(sql, parameters);
            }
            catch
            {
                throw;
            }
        }


        /// <summary>
        /// Adds to iStopMinutes rather than resetting it, so the caller must initialise it. Minutes
        /// from finished BigSmall 1 stays with InTime on or after dtIn are added first, then
        /// minutes from entries still present with InTime strictly after dtIn, counted up to now.
        /// </summary>
        public void GetBISIn(string strCPH, DateTime dtIn, ref int iStopMinutes, string strCardType)
        {

            string sql = "select * from MYCARGOOUTRECORD where  CPH=@CPH and BigSmall=1 and InTime>='" + dtIn.ToString() + "' order by InTime desc";
            SqlParameter[] parameters = { new SqlParameter("@CPH", strCPH ?? "") };

            DataTable dt = dbsql.Query(sql, parameters).Tables[0];

            if (dt.Rows.Count > 0)
            {              
                foreach (DataRow row in dt.Rows)
                {
                    DateTime InTime = Convert.ToDateTime(row["InTime"].ToString());
                    DateTime OutTime = Convert.ToDateTime(row["OutTime"].ToString());
                    // Convert.ToInt32 rounds the double to the nearest integer, with ties going to
                    // the even number. A stay of 90.5 minutes adds 90, and one of 91.5 minutes
                    // adds 92.
                    iStopMinutes += Convert.ToInt32(OutTime.Subtract(InTime).TotalMinutes);

                }
            }

            string sqlStillIn = "select * from MYCARCOMERECORD where  CPH=@CPH and BigSmall=1 and InTime>'" + dtIn.ToString() + "' order by InTime desc";
            SqlParameter[] parameters1 = { new SqlParameter("@CPH", strCPH ?? "") };
            DataTable dtStillIn = dbsql.Query(sqlStillIn, parameters1).Tables[0];
            if (dtStillIn.Rows.Count > 0)
            {
                foreach (DataRow row in dtStillIn.Rows)
                {
                    DateTime InTime = Convert.ToDateTime(row["InTime"].ToString());

                    // Open stays are measured against the local clock at the moment of the call,
                    // so repeated calls give growing totals.
                    iStopMinutes += Convert.ToInt32(DateTime.Now.Subtract(InTime).TotalMinutes);                 
                }

            }
        }


        public int GetSetShouFei(string strCardType)
        {
            // Returns FreeMinute from the first fee-setting row for the card type, or 0 when none
            // exists. A NULL FreeMinute turns into "", which makes Convert.ToInt32 throw
            // FormatException.
            string sql = "select * from MYCHECHANGNORMALSHOUFEI where CardType=@CardType";
            SqlParameter[] parameters = { new SqlParameter("@CardType", strCardType ?? "") };
            DataSet ds = dbsql.Query(sql, parameters);
            int iFreeMinutes = 0;
            if (ds.Tables[0].Rows.Count > 0)
            {
                iFreeMinutes = Convert.ToInt32(ds.Tables[0].Rows[0]["FreeMinute"].ToString());
            }
            return iFreeMinutes;
        }

        #region 时间差值
        /// <summary> 
        /// 计算两个日期时间的时间间隔 
        /// </summary> 
        /// <param name="Interval">DateInterval，可选项为：秒、分钟、小时、天、星期、月、季度或年</param> 
        /// <param name="StartDate">Date，起始日期时间</param> 
        /// <param name="EndDate">Date，终止日期时间</param> 
        /// <returns>返回两个日期时间的差值</returns> 
        public Int64 DateDiff(DateInterval Interval, System.DateTime StartDate, System.DateTime EndDate)
        {
            Int64 lngDateDiffValue = 0;
            // Works from the tick difference, so the result is negative when EndDate precedes
            // StartDate. An Interval not handled by the switch leaves 0.
            System.TimeSpan TS = new System.TimeSpan(EndDate.Ticks - StartDate.Ticks);
            switch (Interval)
            {
                case DateInterval.Second:
                    // Second, Minute and Hour cast the fractional totals to Int64, which truncates
                    // toward zero. For example, 119 seconds gives 1 minute.
                    lngDateDiffValue = (Int64)TS.TotalSeconds;
                    break;
                case DateInterval.Minute:
                    lngDateDiffValue = (Int64)TS.TotalMinutes;
                    break;
                case DateInterval.Hour:
                    lngDateDiffValue = (Int64)TS.TotalHours;
                    break;
                case DateInterval.Day:
                    // Day uses whole days only. Week, Month, Quarter and Year integer-divide the
                    // days by 7, 30, 90 and 365, so months and years are fixed-length
                    // approximations. For 45 days, Month is 1 and Quarter is (45/30)/3 = 1/3 = 0;
                    // for 400 days, Year is 1.
                    lngDateDiffValue = (Int64)TS.Days;
                    break;
                case DateInterval.Week:
                    lngDateDiffValue = (Int64)(TS.Days / 7);
                    break;
                case DateInterval.Month:
                    lngDateDiffValue = (Int64)(TS.Days / 30);
                    break;
                case DateInterval.Quarter:
                    lngDateDiffValue = (Int64)((TS.Days / 30) / 3);
                    break;
                case DateInterval.Year:
                    lngDateDiffValue = (Int64)(TS.Days / 365);
                    break;
            }
            return (lngDateDiffValue);
        }
        #endregion



        #region 判定是否是数字.
        /// <summary> 
        /// 判定是否是数字. 
        /// </summary> 
        /// <param name="message">字符串.</param> 
        /// <returns>是为true,否为false</returns> 
        public static bool IsNumberic(string message)
        {
            double result = 0;
            try
            {
                result = Convert.ToDouble(message);
                return true;
            }
            catch
            {
                return false;
            }
        }
        #endregion

        #region  支付宝秘钥设置

        public int AddZFBKeySet(string strpublic_key, string strprivate_key)
        {
            // TRUNCATE empties My_ZFBKeySet and also resets its identity seed, so the table is
            // left with just the row inserted below.
            string str = "truncate table My_ZFBKeySet";
            dbsql.ExecuteSql(str);

            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into My_ZFBKeySet(");
            strSql.Append("alipay_rsa_public_key,rsa_private_key,Rs1,Rs2,Rs3)");
            strSql.Append(" values (");
            strSql.Append("@alipay_rsa_public_key,@rsa_private_key,@Rs1,@Rs2,@Rs3)");
            strSql.Append(";select @@IDENTITY");
            SqlParameter[] parameters ={
					new SqlParameter("@alipay_rsa_public_key", SqlDbType.NVarChar,4000),
					new SqlParameter("@rsa_private_key", SqlDbType.NVarChar,4000),
					new SqlParameter("@Rs1", SqlDbType.NVarChar,4000),
					new SqlParameter("@Rs2", SqlDbType.NVarChar,4000),
					new SqlParameter("@Rs3", SqlDbType.NVarChar,4000)
            };
            parameters[0].Value = strpublic_key;
            parameters[1].Value = strprivate_key;
            // The three Rs columns are always written as empty strings here.
            parameters[2].Value = "";
            parameters[3].Value = "";
            parameters[4].Value = "";
            object obj = dbsql.GetSingle(strSql.ToString(), parameters);
            // A null scalar gives 0. Otherwise the new identity value is converted to int.
            if (obj == null)
            {
                return 0;
            }
            else
            {
                return Convert.ToInt32(obj);
            }
        }

        public DataTable GetZFBKeySet()
        {
            StringBuilder strSql = new StringBuilder();
            // Highest ID first, so Rows[0] is the most recently inserted key pair.
            strSql.Append("select * FROM My_ZFBKeySet order by ID desc");
            return dbsql.Query(strSql.ToString()).Tables[0];
        }
        #endregion

        public void GetOutStatistics(string strCardNO, ref double dSFJE, ref string strSFType)
        {
            // Takes the newest entry record for the card, by InTime, as the reference point. With
            // no entry record, dSFJE and strSFType keep whatever the caller passed in.
            string sql = "select OutTime,InTime from  dbo.MYCARCOMERECORD where CardNO=@CardNO order by InTime desc";

            DataTable dt = dbsql.Query(sql, new SqlParameter[] { new SqlParameter("@CardNO", strCardNO ?? "") }).Tables[0];
            if (dt.Rows.Count > 0)
            {
                DateTime InTime = Convert.ToDateTime(dt.Rows[0][0].ToString());
                DateTime OutTime = Convert.ToDateTime(dt.Rows[0][1].ToString());
                // Both follow-up queries are bounded by the local InTime value. temp5 is taken
                // from the newest matching exit record, and SFJE is summed across all of them.
                string sqlTypeSinceIn= "select top 1 temp5,InTime from dbo.MYCARGOOUTRECORD where  CardNO=@CardNO and InTime>='"+InTime.ToString() +"' order by InTime desc";
                string sqlSumSinceIn = "select sum(SFJE) from dbo.MYCARGOOUTRECORD where  CardNO=@CardNO and InTime>='" + InTime.ToString() + "'";

                DataTable dtTypeSinceIn = dbsql.Query(sqlTypeSinceIn, new SqlParameter[] { new SqlParameter("@CardNO", strCardNO ?? "") }).Tables[0];
                if (dtTypeSinceIn.Rows.Count > 0)
                {
                    // strSFType is overwritten only when an exit record exists, so the caller's
                    // value survives otherwise.
                    strSFType = dtTypeSinceIn.Rows[0][0].ToString();
                }
                DataTable dtSumSinceIn = dbsql.Query(sqlSumSinceIn, new SqlParameter[] { new SqlParameter("@CardNO", strCardNO ?? "") }).Tables[0];
                if (dtSumSinceIn.Rows.Count > 0)
                {

                    // SUM without GROUP BY always yields one row. Its value is NULL when no record
                    // matched, and ToString turns that NULL into "", which selects the fallback
                    // that filters on OutTime instead.
                    if (dtSumSinceIn.Rows[0][0].ToString() == "")
                    {
                        string sqlTypeSinceOut = "select top 1 temp5,InTime from dbo.MYCARGOOUTRECORD where  CardNO=@CardNO and OutTime>='" + OutTime.ToString() + "' order by InTime desc";
                        DataTable dtTypeSinceOut = dbsql.Query(sqlTypeSinceOut, new SqlParameter[] { new SqlParameter("@CardNO", strCardNO ?? "") }).Tables[0];
                        if (dtTypeSinceOut.Rows.Count > 0)
                        {
                            strSFType = dtTypeSinceOut.Rows[0][0].ToString();
                        }
                        string sqlSumSinceOut = "select sum(SFJE) from dbo.MYCARGOOUTRECORD where  CardNO=@CardNO and OutTime>='" + OutTime.ToString() + "'";
                        DataTable dtSumSinceOut = dbsql.Query(sqlSumSinceOut, new SqlParameter[] { new SqlParameter("@CardNO", strCardNO ?? "") }).Tables[0];
                        if (dtSumSinceOut.Rows.Count > 0)
                        {
                            // A NULL sum becomes 0 here, so dSFJE is set to 0 rather than left
                            // unchanged when the fallback also finds no records.
                            dSFJE = Convert.ToDouble(dtSumSinceOut.Rows[0][0].ToString() == "" ? "0" : dtSumSinceOut.Rows[0][0].ToString());

                        }
                    }
                    else
                    {
                        // The sum from the InTime-bounded query is used as it stands once it is
                        // non-empty.
                        dSFJE = Convert.ToDouble(dtSumSinceIn.Rows[0][0].ToString() == "" ? "0" : dtSumSinceIn.Rows[0][0].ToString());
                    }
                }

            }
        }


        public DataTable GetIntercomGate(int iType)
        {
            StringBuilder strSql = new StringBuilder();
            // An iType of 1 returns only gates with RefreshImage = 1. Any other value returns
            // every gate. Both orders are by CtrlNumber.
            if (iType == 1)   //刷新车牌信息
            {
                strSql.Append("select * FROM MYGANGWEIKOUSET WHERE RefreshImage=1 order by CtrlNumber");
            }else
            {

                strSql.Append("select * FROM MYGANGWEIKOUSET  order by CtrlNumber");
            }
            return dbsql.Query(strSql.ToString()).Tables[0];
        }

    }
}
