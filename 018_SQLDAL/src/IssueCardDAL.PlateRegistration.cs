/*
 * Reads and writes issued-card rows (MYFAXINGSSUE), in-lot entry rows (MYCARCOMERECORD), user
 * profiles (MYJIBENZILIAO) and several exit-record and report views. Every method builds SQL text
 * and hands it to the class's dbsql helper, which returns a DataSet, a DataTable or an
 * affected-row count. Lookups by a single key quote the value as a literal after EscapeSqlLiteral
 * doubles its single quotes. The full-row insert and update, and the entry-record update, use
 * SqlParameter arrays filled by index. Several queries append a caller-supplied where fragment
 * verbatim, so callers must pass valid SQL for that position. The two report builders call
 * DeleteReport once and then ADDReport once per day or per month.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using SQLDAL.db;
using System.Text;
using Model;

namespace SQLDAL
{
    /// <summary>
    /// 发行卡数据类。
    /// </summary>
    public partial class IssueCardDAL
    {
        /// <summary>
        /// 读取月度报表
        /// </summary>
        /// <param name="startTime">开始日期</param>
        /// <param name="endTime">结束日期</param>
        /// <param name="sFlagOptDetail">是否需要进行操作后的详细操作</param>
        public DataSet GetReportMoth(DateTime startTime, DateTime endTime, string sFlagOptDetail)
        {
            // DeleteReport runs once, before any ADDReport call, so the per-day calls below follow
            // it.
            DeleteReport();
            // The range is half-open at endTime. With a start at midnight on day 1 and an end at
            // midnight on day 4, dtUse takes days 1, 2 and 3. If the end were 08:00 on day 4,
            // midnight on day 4 is still earlier than endTime, so day 4 is added as well.
            for (DateTime dtUse = startTime; dtUse < endTime; dtUse = dtUse.AddDays(1))
            {
                // The label is the two-digit month, 月, the two-digit day and 日; month 3, day 5
                // gives "03月05日". Each call also receives zero, the full range, type code 2, the
                // day's date and its day-of-month number.
                ADDReport(dtUse.Month.ToString("00") + "月" + dtUse.Day.ToString("00") + "日", decimal.Zero, startTime, endTime, 2, dtUse, dtUse.Day, sFlagOptDetail);
            }

            DataSet equals = new DataSet();

            return equals;
        }

        public DataSet GetReportYear(DateTime startTime, DateTime endTime)
        {
            DeleteReport();
            // Runs i from 1 through 12, making twelve ADDReport calls labelled "01" to "12". Each
            // uses type code 3, the current time as its date argument, i as the index and an empty
            // detail flag.
            for (int i = 1; i < 13; i++)
            {
                ADDReport(i.ToString("00"), decimal.Zero, startTime, endTime, 3, DateTime.Now, i, "");
            }

            DataSet equals = new DataSet();

            return equals;
        }

        /// <summary>
        /// 转义SQL字符串常量中的单引号
        /// </summary>
        private static string EscapeSqlLiteral(string value)
        {
            // Doubling each single quote keeps the value inside a T-SQL '...' literal, so O'Neil
            // becomes O''Neil. A null input stays null, and C# concatenation turns null into an
            // empty string, so the query then compares against ''.
            return value == null ? null : value.Replace("'", "''");
        }

        //月卡规则
        public DataTable GetMonthRule(string CardType)
        {
            try
            {
                // Returns every column of the rule rows for this card type as the first result
                // table. The catch block rethrows with the original stack trace, so any error
                // reaches the caller unchanged.
                string strSql = "select * from MYCHECHANGNORMALSHOUFEI where CardType='" + EscapeSqlLiteral(CardType) + "'";
                DataSet set = dbsql.GetDataSet(strSql);
                return set.Tables[0];
            }
            catch
            {
                throw;
            }
        }

        public int UpdateMYCARCOMERECORDMonTime(int Moneyyj, string cardno)
        {
            try
            {
                // The increment happens inside SQL (SFJE = amount + SFJE), so the read and the
                // write are a single statement. Every row with this CardNO is changed, and the
                // count of changed rows is returned. A NULL SFJE stays NULL, because SQL
                // arithmetic with NULL yields NULL. SFTime gets the current local time, formatted
                // by the current culture.
                string sql = "update MYCARCOMERECORD set SFJE= " + Moneyyj.ToString() + " +SFJE, SFTime='" + System.DateTime.Now.ToString() + "' where CardNO='" + EscapeSqlLiteral(cardno) + "'";
                return dbsql.ExecuteSql(sql);
            }
            catch
            {
                throw;
            }
        }

        public double GetSFJE(String CardNo)
        {
            try
            {
                // Only the first returned row is read, even if several rows share the card number.
                string sql = "  select  SFJE  from MYCARCOMERECORD   where CardNO='" + EscapeSqlLiteral(CardNo) + "'";
                DataTable dt = dbsql.GetTable(sql);
                if (dt.Rows.Count > 0)
                {
                    // A DBNull or empty value turns into "" and gives 0, as does a card with no
                    // row at all. Otherwise the text is parsed with the current culture; for
                    // example, "12.5" gives 12.5.
                    if (dt.Rows[0][0].ToString() != "")
                    {
                        return Convert.ToDouble(dt.Rows[0][0].ToString());
                    }
                    return 0;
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

        /// <summary>
        /// 根据用户号判断用户号是否存在
        /// </summary>
        /// <param name="UserNo"></param>
        /// <returns></returns>
        public bool IfUserNoExitsbt(string UserNo)
        {
            try
            {
                // Returns true only when no profile row has this UserNO. A match gives false, and
                // so does any exception, so a failed query looks the same as a number that is
                // already taken.
                string sql = "select   UserNO from   dbo.MYJIBENZILIAO where UserNO='" + EscapeSqlLiteral(UserNo) + "'";
                if (dbsql.GetTable(sql).Rows.Count > 0)
                {
                    return false;
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }


        /// <summary>
        /// 根据车牌号判断车牌号是否有对应的发行卡
        /// </summary>
        /// <param name="strCPH"></param>
        /// <returns></returns>
        public DataSet GetCPHEndDate(string strCPH)
        {
            // Only card types whose first three characters are Mth or Fre are considered, and the
            // plate must match exactly. The whole DataSet is returned; its first table holds at
            // most one row.
            string strSql = "Select top 1 CarValidEndDate from Myfaxingssue Where (left(CarCardType,3)='Mth' or left(CarCardType,3)='Fre') and CPH='" + EscapeSqlLiteral(strCPH) + "'";
            DataSet set = dbsql.GetDataSet(strSql);
            return set;
        }
        public DataTable GetAutoCardNo()
        {
            // Only 8-character card numbers beginning with "88" qualify. SQL substring is 1-based,
            // so substring(CardNO,3,6) takes characters 3 to 8; "88001234" gives "001234". All
            // candidates share the same prefix and length, so sorting numerically descending puts
            // the largest such number first, and TOP 1 returns its six trailing digits.
            string strSql = "select  top 1   substring(CardNO,3,6) as CardNo from MYFAXINGSSUE where len(CardNO)=8 and substring(CardNO,1,2)='88'  order by cast(CardNo as int) desc";
            DataTable table = dbsql.GetTable(strSql);
            return table;
        }
        public int Addchdj(Model.IssueCardModel model)
        {
            // CarCardType must be at least three characters long, or Substring throws. For Mth,
            // Fre and Str types with a non-empty plate, every existing row for that plate is
            // deleted first, so registering a plate again replaces its earlier card rows instead
            // of adding another one.
            if ((model.CarCardType.Substring(0, 3) == "Mth" || model.CarCardType.Substring(0, 3) == "Fre" || model.CarCardType.Substring(0, 3) == "Str") && model.CPH != "")
            {
                string strDel = "delete MYFAXINGSSUE  where CPH=@CPH";
                SqlParameter[] parameters2 = new SqlParameter[] { new SqlParameter("@CPH", SqlDbType.VarChar) };
                parameters2[0].Value = model.CPH;
                int del = dbsql.ExecuteSql(strDel, parameters2);

            }
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into MYFAXINGSSUE(");
            strSql.Append("CardNO,UserNO,CardState,CardYJ,SubSystem,CarCardType,CarIssueDate,CarIssueUserCard,Balance,CarValidStartDate,CarValidEndDate,CPH,CarColor,CarType,CarPlace,CarWithdrawCardDate,CarWithdrawOptCard,CarValidMachine,CarValidZone,CarMemo,MJCardType,MJIssueDate,MJIssueUserCard,MJEndDate,MJValidStartTime,MJValidEndTime,MJValidMachine,MJWithdrawCardDate,MJWithdrawOptCard,MJMemo,IssueDate,WithdrawDate,IssueUserCard,WithdrawUserCard,LossregDate,LossregUserCard,CardIDNO,DownloadSignal)");
            strSql.Append(" values (");
            strSql.Append("@CardNO,@UserNO,@CardState,@CardYJ,@SubSystem,@CarCardType,@CarIssueDate,@CarIssueUserCard,@Balance,@CarValidStartDate,@CarValidEndDate,@CPH,@CarColor,@CarType,@CarPlace,@CarWithdrawCardDate,@CarWithdrawOptCard,@CarValidMachine,@CarValidZone,@CarMemo,@MJCardType,@MJIssueDate,@MJIssueUserCard,@MJEndDate,@MJValidStartTime,@MJValidEndTime,@MJValidMachine,@MJWithdrawCardDate,@MJWithdrawOptCard,@MJMemo,@IssueDate,@WithdrawDate,@IssueUserCard,@WithdrawUserCard,@LossregDate,@LossregUserCard,@CardIDNO,@DownloadSignal)");
            strSql.Append(";select @@IDENTITY");
            // SQL binds these parameters by name, but the Value assignments below use array
            // positions. A new column therefore needs a placeholder in both lists, a SqlParameter
            // here, and a shift of every later index. The declared sizes cap the string lengths,
            // for example 20 for CPH.
            SqlParameter[] parameters = new SqlParameter[]{
					new SqlParameter("@CardNO", SqlDbType.VarChar,30),
					new SqlParameter("@UserNO", SqlDbType.VarChar,30),
					new SqlParameter("@CardState", SqlDbType.Char,1),
					new SqlParameter("@CardYJ", SqlDbType.Money,8),
					new SqlParameter("@SubSystem", SqlDbType.VarChar,5),
					new SqlParameter("@CarCardType", SqlDbType.VarChar,20),
					new SqlParameter("@CarIssueDate", SqlDbType.DateTime),
					new SqlParameter("@CarIssueUserCard", SqlDbType.VarChar,30),
					new SqlParameter("@Balance", SqlDbType.Money,8),
					new SqlParameter("@CarValidStartDate", SqlDbType.DateTime),
					new SqlParameter("@CarValidEndDate", SqlDbType.DateTime),
					new SqlParameter("@CPH", SqlDbType.VarChar,20),
					new SqlParameter("@CarColor", SqlDbType.NVarChar,50),
					new SqlParameter("@CarType", SqlDbType.VarChar,100),
					new SqlParameter("@CarPlace", SqlDbType.VarChar,100),
					new SqlParameter("@CarWithdrawCardDate", SqlDbType.DateTime),
					new SqlParameter("@CarWithdrawOptCard", SqlDbType.VarChar,30),
					new SqlParameter("@CarValidMachine", SqlDbType.VarChar,256),
					new SqlParameter("@CarValidZone", SqlDbType.VarChar,16),
					new SqlParameter("@CarMemo", SqlDbType.VarChar,255),
					new SqlParameter("@MJCardType", SqlDbType.VarChar,20),
					new SqlParameter("@MJIssueDate", SqlDbType.DateTime),
					new SqlParameter("@MJIssueUserCard", SqlDbType.VarChar,30),
					new SqlParameter("@MJEndDate", SqlDbType.DateTime),
					new SqlParameter("@MJValidStartTime", SqlDbType.Char,2),
					new SqlParameter("@MJValidEndTime", SqlDbType.Char,2),
					new SqlParameter("@MJValidMachine", SqlDbType.VarChar,2560),
					new SqlParameter("@MJWithdrawCardDate", SqlDbType.DateTime),
					new SqlParameter("@MJWithdrawOptCard", SqlDbType.VarChar,30),
					new SqlParameter("@MJMemo", SqlDbType.VarChar,255),
					new SqlParameter("@IssueDate", SqlDbType.DateTime),
					new SqlParameter("@WithdrawDate", SqlDbType.DateTime),
					new SqlParameter("@IssueUserCard", SqlDbType.VarChar,30),
					new SqlParameter("@WithdrawUserCard", SqlDbType.VarChar,30),
					new SqlParameter("@LossregDate", SqlDbType.DateTime),
					new SqlParameter("@LossregUserCard", SqlDbType.VarChar,30),
					new SqlParameter("@CardIDNO", SqlDbType.VarChar,30),
					new SqlParameter("@DownloadSignal", SqlDbType.VarChar,50)};
            // Indexes 0 to 37 follow the array order above, including the MJ* block at 20 to 29.
            // In ADO.NET, a C# null Value is not sent as SQL NULL; DBNull.Value is what produces
            // NULL.
            parameters[0].Value = model.CardNO;
            parameters[1].Value = model.UserNO;
            parameters[2].Value = model.CardState;
            parameters[3].Value = model.CardYJ;
            parameters[4].Value = model.SubSystem;
            parameters[5].Value = model.CarCardType;
            parameters[6].Value = model.CarIssueDate;
            parameters[7].Value = model.CarIssueUserCard;
            parameters[8].Value = model.Balance;
            parameters[9].Value = model.CarValidStartDate;
            parameters[10].Value = model.CarValidEndDate;
            parameters[11].Value = model.CPH;
            parameters[12].Value = model.CarColor;
            parameters[13].Value = model.CarType;
            parameters[14].Value = model.CarPlace;
            parameters[15].Value = model.CarWithdrawCardDate;
            parameters[16].Value = model.CarWithdrawOptCard;
            parameters[17].Value = model.CarValidMachine;
            parameters[18].Value = model.CarValidZone;
            parameters[19].Value = model.CarMemo;
            parameters[20].Value = model.MJCardType;
            parameters[21].Value = model.MJIssueDate;
            parameters[22].Value = model.MJIssueUserCard;
            parameters[23].Value = model.MJEndDate;
            parameters[24].Value = model.MJValidStartTime;
            parameters[25].Value = model.MJValidEndTime;
            parameters[26].Value = model.MJValidMachine;
            parameters[27].Value = model.MJWithdrawCardDate;
            parameters[28].Value = model.MJWithdrawOptCard;
            parameters[29].Value = model.MJMemo;
            parameters[30].Value = model.IssueDate;
            parameters[31].Value = model.WithdrawDate;
            parameters[32].Value = model.IssueUserCard;
            parameters[33].Value = model.WithdrawUserCard;
            parameters[34].Value = model.LossregDate;
            parameters[35].Value = model.LossregUserCard;
            parameters[36].Value = model.CardIDNO;
            parameters[37].Value = model.DownloadSignal;

            // Returns whatever dbsql.ExecuteSql reports for the combined insert batch.
            return dbsql.ExecuteSql(strSql.ToString(), parameters);
        }

        public int UpdateCarValidMachine(string strCardNO, string strCarValidMachine)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update MYFAXINGSSUE set ");
            // Only the CarValidMachine column changes, on every row with this CardNO. The new
            // value is limited to 256 characters, and 0 is returned when no row has that card
            // number.
            strSql.Append("CarValidMachine=@CarValidMachine");
            strSql.Append(" where CardNO=@CardNO");
            SqlParameter[] parameters = {
					new SqlParameter("@CarValidMachine", SqlDbType.VarChar,256),
					new SqlParameter("@CardNO", SqlDbType.VarChar,30)};
            parameters[0].Value = strCarValidMachine;
            parameters[1].Value = strCardNO;

            return dbsql.ExecuteSql(strSql.ToString(), parameters);
        }
        public int UpdateCPdjfx(Model.IssueCardModel model)
        {
            // Rows are matched by ID, so the card number itself can be rewritten. Unlike Addchdj,
            // no MJ* column appears in the SET list, so those columns keep their stored values. No
            // plate deletion happens here either.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update MYFAXINGSSUE set ");
            strSql.Append("CardNO=@CardNO,");
            strSql.Append("UserNO=@UserNO,");
            strSql.Append("CardState=@CardState,");
            strSql.Append("CardYJ=@CardYJ,");
            strSql.Append("SubSystem=@SubSystem,");
            strSql.Append("CarCardType=@CarCardType,");
            strSql.Append("CarIssueDate=@CarIssueDate,");
            strSql.Append("CarIssueUserCard=@CarIssueUserCard,");
            strSql.Append("Balance=@Balance,");
            strSql.Append("CarValidStartDate=@CarValidStartDate,");
            strSql.Append("CarValidEndDate=@CarValidEndDate,");
            strSql.Append("CPH=@CPH,");
            strSql.Append("CarColor=@CarColor,");
            strSql.Append("CarType=@CarType,");
            strSql.Append("CarPlace=@CarPlace,");
            strSql.Append("CarWithdrawCardDate=@CarWithdrawCardDate,");
            strSql.Append("CarWithdrawOptCard=@CarWithdrawOptCard,");
            strSql.Append("CarValidMachine=@CarValidMachine,");
            strSql.Append("CarValidZone=@CarValidZone,");
            strSql.Append("CarMemo=@CarMemo,");
            strSql.Append("IssueDate=@IssueDate,");
            strSql.Append("WithdrawDate=@WithdrawDate,");
            strSql.Append("IssueUserCard=@IssueUserCard,");
            strSql.Append("WithdrawUserCard=@WithdrawUserCard,");
            strSql.Append("LossregDate=@LossregDate,");
            strSql.Append("LossregUserCard=@LossregUserCard,");
            strSql.Append("CardIDNO=@CardIDNO,");
            strSql.Append("DownloadSignal=@DownloadSignal");
            strSql.Append(" where ID=@ID");
            SqlParameter[] parameters = new SqlParameter[]{
					new SqlParameter("@CardNO", SqlDbType.VarChar,30),
					new SqlParameter("@UserNO", SqlDbType.VarChar,30),
					new SqlParameter("@CardState", SqlDbType.Char,1),
					new SqlParameter("@CardYJ", SqlDbType.Money,8),
					new SqlParameter("@SubSystem", SqlDbType.VarChar,5),
					new SqlParameter("@CarCardType", SqlDbType.VarChar,20),
					new SqlParameter("@CarIssueDate", SqlDbType.DateTime),
					new SqlParameter("@CarIssueUserCard", SqlDbType.VarChar,30),
					new SqlParameter("@Balance", SqlDbType.Money,8),
					new SqlParameter("@CarValidStartDate", SqlDbType.DateTime),
					new SqlParameter("@CarValidEndDate", SqlDbType.DateTime),
					new SqlParameter("@CPH", SqlDbType.VarChar,20),
					new SqlParameter("@CarColor", SqlDbType.NVarChar,50),
					new SqlParameter("@CarType", SqlDbType.VarChar,100),
					new SqlParameter("@CarPlace", SqlDbType.VarChar,100),
					new SqlParameter("@CarWithdrawCardDate", SqlDbType.DateTime),
					new SqlParameter("@CarWithdrawOptCard", SqlDbType.VarChar,30),
					new SqlParameter("@CarValidMachine", SqlDbType.VarChar,256),
					new SqlParameter("@CarValidZone", SqlDbType.VarChar,16),
					new SqlParameter("@CarMemo", SqlDbType.VarChar,255),
					new SqlParameter("@IssueDate", SqlDbType.DateTime),
					new SqlParameter("@WithdrawDate", SqlDbType.DateTime),
					new SqlParameter("@IssueUserCard", SqlDbType.VarChar,30),
					new SqlParameter("@WithdrawUserCard", SqlDbType.VarChar,30),
					new SqlParameter("@LossregDate", SqlDbType.DateTime),
					new SqlParameter("@LossregUserCard", SqlDbType.VarChar,30),
					new SqlParameter("@CardIDNO", SqlDbType.VarChar,30),
					new SqlParameter("@DownloadSignal", SqlDbType.VarChar,50),
					new SqlParameter("@ID", SqlDbType.Int,4)};
            // Index 28 holds @ID, the last element of the array; the earlier indexes follow the
            // SET order above.
            parameters[0].Value = model.CardNO;
            parameters[1].Value = model.UserNO;
            parameters[2].Value = model.CardState;
            parameters[3].Value = model.CardYJ;
            parameters[4].Value = model.SubSystem;
            parameters[5].Value = model.CarCardType;
            parameters[6].Value = model.CarIssueDate;
            parameters[7].Value = model.CarIssueUserCard;
            parameters[8].Value = model.Balance;
            parameters[9].Value = model.CarValidStartDate;
            parameters[10].Value = model.CarValidEndDate;
            parameters[11].Value = model.CPH;
            parameters[12].Value = model.CarColor;
            parameters[13].Value = model.CarType;
            parameters[14].Value = model.CarPlace;
            parameters[15].Value = model.CarWithdrawCardDate;
            parameters[16].Value = model.CarWithdrawOptCard;
            parameters[17].Value = model.CarValidMachine;
            parameters[18].Value = model.CarValidZone;
            parameters[19].Value = model.CarMemo;
            parameters[20].Value = model.IssueDate;
            parameters[21].Value = model.WithdrawDate;
            parameters[22].Value = model.IssueUserCard;
            parameters[23].Value = model.WithdrawUserCard;
            parameters[24].Value = model.LossregDate;
            parameters[25].Value = model.LossregUserCard;
            parameters[26].Value = model.CardIDNO;
            parameters[27].Value = model.DownloadSignal;
            parameters[28].Value = model.ID;

            return dbsql.ExecuteSql(strSql.ToString(), parameters);
        }

        public DataTable GetCarChePIss(string where)
        {
            // The CASE turns CardState codes 0–5 into text labels. The filter f.CardState=0 means
            // only the first label can appear. CarCardType is replaced by the display name from
            // MYCardType, matched on Identifying. The left joins keep cards that have no profile
            // or no type row, with NULLs in those columns. Only SubSystem values whose first
            // character is '1' are returned. The where text is inserted after a space, so it must
            // start with a connector such as "and …", or be empty.
            string strSql = @"select f.ID,f.CPH,f.CardNO,t.CardType CarCardType,CASE f.CardState WHEN 0 THEN '正常使用' WHEN 1 THEN '挂失未下载' WHEN 2 THEN '挂失已下载' WHEN 3 THEN '解挂未下载' WHEN 4 THEN '解挂已下载' WHEN 5 THEN '已注销' END AS CardState,f.UserNO,m.UserName,f.CarValidStartDate,f.CarValidEndDate,m.MobNumber,m.HomeAddress,f.Balance,f.CardYJ,f.CarType,f.CarPlace,f.CarIssueDate,f.CarIssueUserCard ,f.CarValidZone,f.CarMemo ,f.CarValidMachine,m.ZipCode 
                             from dbo.MYFAXINGSSUE f left join MYJIBENZILIAO m on f.Userno=m.UserNO left JOIN MYCardType t ON t.Identifying = f.CarCardType
                            where substring(f.SubSystem,1,1)='1' and f.CardState=0 "
                            + " " + where + "  order by f.CarissueDate desc";
            DataTable table = dbsql.GetTable(strSql);
            return table;

        }
        public DataTable GetCarChePIss()
        {
            // Runs the same query as the overload above without the extra filter, newest issue
            // first.
            string strSql = @"select f.ID,f.CPH,f.CardNO,t.CardType CarCardType, CASE f.CardState WHEN 0 THEN '正常使用' WHEN 1 THEN '挂失未下载' WHEN 2 THEN '挂失已下载' WHEN 3 THEN '解挂未下载' WHEN 4 THEN '解挂已下载' WHEN 5 THEN '已注销' END AS CardState,f.UserNO,m.UserName,f.CarValidStartDate,f.CarValidEndDate,m.MobNumber,m.HomeAddress,f.Balance,f.CardYJ,f.CarType,f.CarPlace,f.CarIssueDate,f.CarIssueUserCard ,f.CarValidZone,f.CarMemo ,f.CarValidMachine,m.ZipCode 
                             from dbo.MYFAXINGSSUE f left join MYJIBENZILIAO m on f.Userno=m.UserNO left JOIN MYCardType t ON t.Identifying = f.CarCardType
                            where substring(f.SubSystem,1,1)='1' and f.CardState=0  order by f.CarissueDate desc";
            DataTable table = dbsql.GetTable(strSql);
            return table;

        }
        public bool IfCPHExitsbt(string strCPH, int ID = 0)
        {
            try
            {

                string sql = "";
                // A plate shorter than 6 characters returns false without running a query. A null
                // plate throws here and also ends as false through the catch.
                if (strCPH.Length < 6)
                {
                    return false;
                }
                if (ID > 0)
                {
                    // The match ignores the plate's first character. "A12345" searches for
                    // '%12345%' with length 6, so "B12345" also counts as a duplicate. Passing the
                    // row's own ID leaves that row out, so editing a card does not match itself.
                    // Rows with CardState 5 are never counted.
                    sql = "select * from  MYFAXINGSSUE where CPH like '%" + EscapeSqlLiteral(strCPH.Substring(1)) + "%' and len(CPH)=" + strCPH.Length.ToString() + " and CardState!=5 and ID != " + ID.ToString();
                }
                else
                {
                    sql = "select * from  MYFAXINGSSUE where CPH like '%" + EscapeSqlLiteral(strCPH.Substring(1)) + "%' and len(CPH)=" + strCPH.Length.ToString() + "  and CardState!=5";
                }

                if (dbsql.GetTable(sql).Rows.Count > 0)
                {
                    return true;
                }
                return false;
            }
            catch (Exception)
            {
                return false;
            }
        }
        //统计报表
        public DataSet GetTotalReport()
        {
            // Returns every row of the report table, ordered by cardsno.
            string strSql = "select * from MYCARGOOUTRECORDREPORT order by cardsno";
            DataSet set = dbsql.GetDataSet(strSql.ToString());
            return set;
        }

        /// <summary>
        /// 根据用户号获取指定时间前入场、之后出场的月卡出场记录
        /// </summary>
        /// <param name="strUserNO"></param>
        /// <param name="dtInTime"></param>
        /// <returns></returns>
        public DataTable GetMtpOut(string strUserNO, DateTime dtInTime)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select * from vMycargooutrecord");
            // Selects the user's Mth records that entered before dtInTime and left after it, with
            // bigsmall = 0, latest exit first. The time is written with DateTime.ToString() in the
            // current culture's format, so SQL Server must be able to read that text as a date.
            strSql.Append(" where left(CardType,3)='Mth' and UserNO='" + EscapeSqlLiteral(strUserNO) + "' and InTime<'" + dtInTime.ToString() + "' and OutTime>'" + dtInTime.ToString() + "' and bigsmall = 0 order by OutTime desc");
            DataSet set = dbsql.GetDataSet(strSql.ToString());
            return set.Tables[0];
        }
        public DataTable GetMtpIn(string strUserNO, DateTime dtInTime)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select * from vMycarcomerecord");
            // Unlike GetMtpOut, there is no bound on OutTime; only the entry time must be earlier
            // than dtInTime. Rows are still sorted by OutTime, latest first.
            strSql.Append(" where left(CardType,3)='Mth' and UserNO='" + EscapeSqlLiteral(strUserNO) + "' and InTime<'" + dtInTime.ToString() + "'  and bigsmall = 0 order by OutTime desc");
            DataSet set = dbsql.GetDataSet(strSql.ToString());
            return set.Tables[0];
        }


        /// <summary>
        /// 根据用户号查看多个用车记录的车辆  只取一条
        /// </summary>
        /// <param name="where">where语句</param>
        /// <returns>DataTable</returns>
        public DataTable GetMultipleCarChargeRecord(string where = "")
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select * from vMycargooutrecord");
                // A non-empty where is placed after "and", so it must be a bare condition. An
                // empty string returns every row with bMorePaingCar=1. A null where throws, and
                // the error is rethrown to the caller.
                if (where.Length > 0)
                {
                    strSql.Append(" where bMorePaingCar=1 and " + where + " order by OutTime desc");
                }
                else
                {
                    strSql.Append(" where bMorePaingCar=1 order by OutTime desc");
                }
                DataSet set = dbsql.GetDataSet(strSql.ToString());
                return set.Tables[0];
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// 根据用户号查看多个用车记录的车辆  只取一条
        /// </summary>
        /// <param name="strwhere">where语句</param>
        /// <returns>DataTable</returns>
        public DataTable GetMultipleCarChargeRecord(string strwhere, string where = "")
        {
            // A call with one positional string binds to the overload above, because C# prefers
            // the candidate that needs no default argument. This overload is reached only with two
            // arguments, or with a single argument named strwhere.
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select * from vMycargooutrecord");
                if (strwhere.Length > 0)
                {
                    // Both branches put where directly after "and", so where must be a non-empty
                    // condition even though it defaults to "". Results are further limited to
                    // users with more than one row in VMYFAXINGSSUE.
                    strSql.Append(" where bMorePaingCar=1 and " + where + " and  " + strwhere + " and UserNO in (select UserNO from VMYFAXINGSSUE group by UserNO having count(UserNO)>1) order by OutTime desc");
                }
                else
                {
                    strSql.Append(" where bMorePaingCar=1 and " + where + " and UserNO in (select UserNO from VMYFAXINGSSUE group by UserNO having count(UserNO)>1) order by OutTime desc");
                }
                DataSet set = dbsql.GetDataSet(strSql.ToString());
                return set.Tables[0];
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        public DataTable GetDZChargeRecord(string where)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select * from vMycargooutrecord");
                if (where.Length > 0)
                {
                    // Same shape as the single-argument GetMultipleCarChargeRecord, but the fixed
                    // filter is bDZ=1.
                    strSql.Append(" where bDZ=1 and " + where + " order by OutTime desc");
                }
                else
                {
                    strSql.Append(" where bDZ=1 order by OutTime desc");
                }
                DataSet set = dbsql.GetDataSet(strSql.ToString());
                return set.Tables[0];
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        ///根据用户号查看多个用车记录的车辆 只取一条
        /// </summary>
        /// <param name="where">where语句</param>
        /// <returns>DataTable 有ZipCode列</returns>
        public DataTable GetMultipleCarCardIssueRecord(string where = "")
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                // CardState is returned as a text column named CARSTATE; codes not listed in the
                // CASE get the ELSE label. ZipCode is included for callers that read it as a
                // person count.
                strSql.Append("select CardNO,CPH,UserNO,UserName,CASE CardState WHEN 0 THEN '正常使用' WHEN 1 THEN '挂失指令' WHEN 2 THEN '挂失完毕' WHEN 3 THEN '解挂指令' WHEN 4 THEN '挂失退款' WHEN 5 THEN '已注销' WHEN 5 THEN '补卡完毕' ELSE '未识别状态' END AS CARSTATE,CardYJ,SubSystem,CarCardType,CarIssueDate,ZipCode from VMYFAXINGSSUE");
                if (where.Length > 0)
                {
                    // The inner query picks the UserNOs that match where among users with more
                    // than one card. The outer query then returns every row of those users, so a
                    // user's other cards appear even when they fail the filter. Unqualified
                    // columns in where resolve against the inner VMYFAXINGSSUE.
                    strSql.Append(" where UserNO in (select UserNO from VMYFAXINGSSUE where " + where + " and UserNO in (select UserNO from VMYFAXINGSSUE group by UserNO having count(UserNO)>1)) order by CarIssueDate desc");
                }
                else
                {
                    // With no filter, every card of every user with more than one row is listed,
                    // newest issue first.
                    strSql.Append(" where UserNO in (select UserNO from VMYFAXINGSSUE group by UserNO having count(UserNO)>1) order by CarIssueDate desc");
                }
                DataSet set = dbsql.GetDataSet(strSql.ToString());
                return set.Tables[0];
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 根据用户号获取人员资料中ZipCode字段记录的数量，无效时为1
        /// </summary>
        /// <param name="UserNO"></param>
        /// <returns></returns>
        public int GetPersonCount(string UserNO)
        {
            try
            {
                string strSql = "select * from MYJIBENZILIAO where UserNO='" + EscapeSqlLiteral(UserNO) + "'";
                DataTable dt = dbsql.GetDataSet(strSql).Tables[0];
                if (dt.Rows.Count > 0)
                {
                    int value = 0;
                    // ZipCode text "3" returns 3, and "-2" returns -2. An empty or non-numeric
                    // value returns 1, as does a missing user or any exception.
                    if (int.TryParse(dt.Rows[0]["ZipCode"].ToString(), out value))
                    {
                        return Convert.ToInt32(dt.Rows[0]["ZipCode"].ToString());
                    }
                    else
                    {
                        return 1;
                    }
                }
                else
                {
                    return 1;
                }
            }
            catch
            {
                return 1;
            }
        }

        public DataTable GetMthDay(string strCardNO, DateTime dtInTime)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select * from MYFAXINGSSUE");
            // Selects this card's Mth rows whose validity ended before dtInTime, latest end date
            // first. The date is embedded as culture-formatted text, as in GetMtpOut.
            strSql.Append(" where left(CarCardType,3)='Mth' and CardNO='" + EscapeSqlLiteral(strCardNO) + "' and CarValidEndDate<'" + dtInTime.ToString() + "' order by CarValidEndDate desc");
            DataSet set = dbsql.GetDataSet(strSql.ToString());
            return set.Tables[0];
        }

        public DataTable GetMthPost(string strCardNO)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select * from MYICVALID");
            // Returns all rows for the card, newest OptDate first.
            strSql.Append(" where CardNO='" + EscapeSqlLiteral(strCardNO) + "' order by OptDate desc");
            DataSet set = dbsql.GetDataSet(strSql.ToString());
            return set.Tables[0];
        }

        /// <summary>
        /// 获取场内指定车牌的入场记录数量
        /// </summary>
        /// <param name="strCPH"></param>
        /// <returns></returns>
        public int GetInCPH(string strCPH)
        {
            // Counts exact plate matches by loading every matching row into memory. Returns 0 when
            // the plate has no entry row.
            string sql = "select * from MYCARCOMERECORD where CPH='" + EscapeSqlLiteral(strCPH) + "'";
            return dbsql.GetDataSet(sql).Tables[0].Rows.Count;
        }
        /// <summary>
        /// 更改车场入场记录
        /// </summary>
        /// <param name="strCardNONew"></param>
        /// <param name="strCPH"></param>
        /// <returns></returns>
        public int UpdateInCPH(string strCardNONew, string sCardNO, string strCPH)
        {
            // Only rows matching both the plate and the old card number are changed. The count is
            // 0 when that pair is not found.
            string sql = "Update MYCARCOMERECORD set CardNO=@CardNOnew,InTime=@InTime,CardType=@CardType,FreeReason=@FreeReason where CPH=@CPH and CardNO = @CardNO";
            SqlParameter[] parameters = { 
                                            new SqlParameter("@CardNOnew",SqlDbType.VarChar,20),
                                            new SqlParameter("@InTime",SqlDbType.DateTime),
                                            new SqlParameter("@CardType",SqlDbType.VarChar,20),
                                            new SqlParameter("@FreeReason",SqlDbType.VarChar,100),
                                            new SqlParameter("@CPH",SqlDbType.VarChar,20),
                                            new SqlParameter("@CardNO",SqlDbType.VarChar,20)
                                        };
            parameters[0].Value = strCardNONew;
            // Formatting to whole seconds and parsing the text back drops the milliseconds, so the
            // new InTime is the current time truncated to the second.
            parameters[1].Value = Convert.ToDateTime(System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
            // The entry is switched to card type "TmpA" and receives a fixed reason text, whatever
            // its previous type was.
            parameters[2].Value = "TmpA";
            parameters[3].Value = "退卡切换为临时车";
            parameters[4].Value = strCPH;
            parameters[5].Value = sCardNO;
            int i = dbsql.ExecuteSql(sql, parameters);
            return i; //切换为临时车的更改入场信息
        }

        public DataTable GetJiaojieWork(string where)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select * from MYjiaojieWorkTable");
            // The where text follows " where " directly, so it must be a non-empty condition. This
            // overload sorts by AfterWorkTime, while the parameterless overload sorts by
            // GoWorkTime.
            strSql.Append(" where " + where + " order by AfterWorkTime desc");
            DataSet set = dbsql.GetDataSet(strSql.ToString());
            return set.Tables[0];
        }
        public DataTable GetJiaojieWork()
        {
            // Returns every row, newest GoWorkTime first.
            string strSql = "select * from MYjiaojieWorkTable order by GoWorkTime desc";
            DataSet set = dbsql.GetDataSet(strSql);
            return set.Tables[0];
        }

        /// <summary>
        /// 根据用户号获取用户部门
        /// </summary>
        /// <param name="UserNO"></param>
        /// <returns></returns>
        public DataTable GetDeptName(string UserNO)
        {
            // Returns only the department, telephone and sex columns. The table is empty when no
            // profile has this UserNO.
            string strSql = "select DeptName,TelNumber,Sex  from  MYJIBENZILIAO where UserNO = '" + EscapeSqlLiteral(UserNO) + "'";
            DataSet set = dbsql.GetDataSet(strSql);
            return set.Tables[0];
        }

        /// <summary>
        /// 根据卡号获取发生卡信息
        /// </summary>
        /// <param name="CardNO"></param>
        /// <returns></returns>
        public DataTable GetFaxingData(string CardNO)
        {
            // Returns four issue columns for every row with this card number, or an empty table if
            // there is none.
            string strSql = "select  IssueUserCard,CarCardType,CarIssueDate,CarIssueUserCard  from MYFAXINGSSUE  where CardNO = '" + EscapeSqlLiteral(CardNO) + "'";
            DataSet set = dbsql.GetDataSet(strSql);
            return set.Tables[0];
        }

    }//IssueCardDAL
}
