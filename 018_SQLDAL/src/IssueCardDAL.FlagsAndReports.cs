/*
 * Gives the card-issue data layer its lost-card, cancellation, download-flag, delete, query and
 * operator-report operations, all run through the shared dbsql helper. Lost-card handling, card
 * replacement and cancellation are handed to stored procedures, while the flag updates and the
 * delete by card number run parameterized statements. The query and report methods build SQL text
 * directly and append caller-supplied filter fragments. GetReportDay empties the report table
 * before listing operator cards, and ADDReport gathers exit rows per operator or per day and
 * passes them to AddRecordByCollect. The try/catch blocks only rethrow, so errors reach the caller
 * with their stack intact.
 */
using SQLDAL.db;
using System;
using System.Data;
namespace SQLDAL
{

    public partial class IssueCardDAL
    {

        //调用存储过程进行
        public int UpdateICLost(string CarNo, int Operate)
        {
            //发行卡 数据和发行卡挂失表数据 删除并转移记录（以存储过程处理)
            System.Data.SqlClient.SqlParameter[] paras = {
                    new System.Data.SqlClient.SqlParameter("@CARDSNO",System.Data.SqlDbType.VarChar),
                    new System.Data.SqlClient.SqlParameter("@LOSTRESUME",System.Data.SqlDbType.Int)};
            // CarNo fills @CARDSNO and Operate fills @LOSTRESUME; the procedure's result is
            // returned unchanged.
            paras[0].Value = CarNo;
            paras[1].Value = Operate;

            int i = dbsql.RunProc("JJCTICLOST", paras);
            return i;
        }

        //发行卡换证
        public int UpdateICLost(string CarNo, int Operate, string JiHao, int Flag)
        {
            // Parameter order in this array fixes which index each value below must go to, so
            // adding a parameter means renumbering the assignments.
            System.Data.SqlClient.SqlParameter[] paras = {
                    new System.Data.SqlClient.SqlParameter("@CARDSNO",System.Data.SqlDbType.VarChar),
					new System.Data.SqlClient.SqlParameter("@LOSTCARDSNO",System.Data.SqlDbType.VarChar),
					new System.Data.SqlClient.SqlParameter("@FLAG",System.Data.SqlDbType.Int),
                    new System.Data.SqlClient.SqlParameter("@LOSTRESUME",System.Data.SqlDbType.Int)};
            paras[0].Value = CarNo;
            // JiHao is passed as the lost card number (@LOSTCARDSNO), next to the card number in
            // @CARDSNO.
            paras[1].Value = JiHao;
            paras[2].Value = Flag;
            paras[3].Value = Operate;

            int i = dbsql.RunProc("JJCUPDATELOST", paras);
            return i;
        }

        /// <summary>
        /// 更新发行卡为已下载
        /// </summary>
        /// <param name="CarNo">卡号</param>
        public int UpdateDownLoad(string CarNo, string Down)
        {
            try
            {

                // Down is written as given, so the caller chooses the flag value; every row with a
                // matching CardNO is updated.
                string safaxing = "Update MYFAXINGSSUE set DownloadSignal=@DownloadSignal where CardNO=@CardNO";

                System.Data.SqlClient.SqlParameter[] paras = {
											  new System.Data.SqlClient.SqlParameter("@DownloadSignal",System.Data.SqlDbType.VarChar),
											  new System.Data.SqlClient.SqlParameter("@CardNO",System.Data.SqlDbType.VarChar)
										  };
                paras[0].Value = Down;
                paras[1].Value = CarNo;
                // The helper's result is returned as is, which lets the caller tell whether any
                // card matched.
                int Result = dbsql.ExecuteSql(safaxing, paras);
                return Result;
            }
            catch
            {

                throw;
            }
        }

        /// <summary>
        /// 更新特征库发行卡为已下载
        /// </summary>
        /// <param name="CarNo">卡号</param>
        public int UpdateCPHDownLoad(string CarNo, string Down)
        {
            try
            {

                // Same shape as UpdateDownLoad, but sets CPHDownloadSignal, a separate flag on the
                // same row, so the two download states change independently.
                string safaxing = "Update MYFAXINGSSUE set CPHDownloadSignal=@CPHDownloadSignal where CardNO=@CardNO";

                System.Data.SqlClient.SqlParameter[] paras = {
											  new System.Data.SqlClient.SqlParameter("@CPHDownloadSignal",System.Data.SqlDbType.VarChar),
											  new System.Data.SqlClient.SqlParameter("@CardNO",System.Data.SqlDbType.VarChar)
										  };
                paras[0].Value = Down;
                paras[1].Value = CarNo;
                int Result = dbsql.ExecuteSql(safaxing, paras);
                return Result;
            }
            catch
            {

                throw;
            }
        }

        /// <summary>
        /// 更新黑名单为已下载
        /// </summary>
        /// <param name="CarNo">车牌号</param>
        public int UpdateBlacklistDownLoad(string CarNo, string Down)
        {
            try
            {

                // Blacklist rows are matched by plate number (CPH), not card number, even though
                // the parameter is named CarNo.
                string safaxing = "Update MYBlacklist set DownloadSignal=@DownloadSignal where CPH=@CPH";

                System.Data.SqlClient.SqlParameter[] paras = {
											  new System.Data.SqlClient.SqlParameter("@DownloadSignal",System.Data.SqlDbType.VarChar),
											  new System.Data.SqlClient.SqlParameter("@CPH",System.Data.SqlDbType.VarChar)
										  };
                paras[0].Value = Down;
                paras[1].Value = CarNo;
                int Result = dbsql.ExecuteSql(safaxing, paras);
                return Result;
            }
            catch
            {

                throw;
            }
        }

        /// <summary>
        /// 更新进场特征库二维码为已下载
        /// </summary>
        /// <param name="strCPH">车牌号</param>
        public int UpdateTempDownLoad(string strCPH, string Down)
        {
            try
            {
                // Marks rows in the entry temporary download table by plate number; all rows with
                // that CPH get the same flag.
                string sSql = "Update MYAutoTempDownLoad set DownloadSignal=@DownloadSignal where CPH=@CPH";

                System.Data.SqlClient.SqlParameter[] paras = {
											  new System.Data.SqlClient.SqlParameter("@DownloadSignal",System.Data.SqlDbType.VarChar),
											  new System.Data.SqlClient.SqlParameter("@CPH",System.Data.SqlDbType.VarChar)
										  };
                paras[0].Value = Down;
                paras[1].Value = strCPH;
                int Result = dbsql.ExecuteSql(sSql, paras);
                return Result;
            }
            catch
            {

                throw;
            }
        }

        /// <summary>
        /// 作废卡,调用存储过程处理数据转移
        /// </summary>
        public int UpdateIDLost(string CarNo, int Flag)
        {
            //发行卡 清除并转移记录（以存储过程处理)
            System.Data.SqlClient.SqlParameter[] paras = {
                    new System.Data.SqlClient.SqlParameter("@CardNo",System.Data.SqlDbType.VarChar),
					new System.Data.SqlClient.SqlParameter("@EDATE",System.Data.SqlDbType.DateTime),
					new System.Data.SqlClient.SqlParameter("@FLAG",System.Data.SqlDbType.Int),
					new System.Data.SqlClient.SqlParameter("@TEMPSTR",System.Data.SqlDbType.VarChar)
            };
            paras[0].Value = CarNo;
            // @EDATE takes the current date and time as a DateTime, while @TEMPSTR below gets
            // today as an eight-digit year-month-day string.
            paras[1].Value = System.DateTime.Now;
            paras[2].Value = Flag;
            paras[3].Value = System.DateTime.Now.ToString("yyyyMMdd");

            // Moving and clearing the card's records is left to the CardNoCancel procedure; Flag
            // is passed through untouched.
            int i = dbsql.RunProc("CardNoCancel", paras);
            return i;

        }

        //删除发行卡
        public int DeleteFaXing(string CarNo)
        {
            try
            {


                // The delete is parameterized by card number and affects every row with that
                // CardNO.
                string sfaxing = "delete MYFAXINGSSUE  where CardNO=@CardNO";

                System.Data.SqlClient.SqlParameter[] paras = {
											  new System.Data.SqlClient.SqlParameter("@CardNO",System.Data.SqlDbType.VarChar)
										  };
                paras[0].Value = CarNo;

                int Result;
                Result = dbsql.ExecuteSql(sfaxing, paras);

                return Result;

            }
            catch
            {

                throw;
            }
        }

        /// <summary>
        /// 根据车牌号删除发行卡
        /// </summary>
        public int DeleteFaXingByCPH(string sCPH, ref string sDeletedCPH)
        {
            try
            {
                // Null becomes empty and single quotes are doubled, so a plate such as O'B stays
                // inside the quoted literal below as O''B.
                string sLike = (sCPH ?? "").Replace("'", "''");
                // A blank or whitespace-only plate returns 0 at once and leaves sDeletedCPH as the
                // caller passed it.
                if (sLike.Trim() == "") { return 0; }
                string sfaxing = "select CPH from MYFAXINGSSUE  where CPH = '" + sLike + "'";
                System.Data.DataTable dtCPH = dbsql.GetTable(sfaxing);
                if (dtCPH.Rows.Count > 0)
                {
                    // The plate is read back from the table before deleting, so the caller gets
                    // the stored value of the first matching row.
                    sDeletedCPH = dtCPH.Rows[0][0].ToString();

                    sfaxing = "delete MYFAXINGSSUE  where CPH = '" + sLike + "'";
                    int iResult = dbsql.ExecuteSql(sfaxing);
                    // If the delete affected nothing, the captured plate is reset to empty so the
                    // caller does not report a deletion that did not happen.
                    if (iResult == 0)
                    {
                        sDeletedCPH = "";
                    }
                    return iResult;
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
        /// 挂失查询
        /// </summary>
        public System.Data.DataSet GetIDLoss(string where)
        {
            string sfaxing = "";
            // A null where skips this branch, but concatenating null adds nothing, so it yields
            // the same base query.
            if (where == "")
            {
                // CardState codes 0 to 6 become display labels and any other code becomes 未知状态;
                // only card numbers of at least eight trimmed characters and without a hyphen are
                // listed.
                sfaxing = "select CardNO,CarCardType, MJCardType,UserNO,UserName,CPH,CarType,case CardState when '0' then '正常使用' when '1' then '已发挂失指令' when '2' then '挂失OK' when '3' then '已发解挂指令' when '4' then '挂失退款OK' when '5' then '退卡OK' when '6' then '补卡OK' else '未知状态' end as CardState,CarValidStartDate,CarValidEndDate from vMyfaxingssue where len(ltrim(rtrim(CardNO)))>=8  and CardNO not like '%-%'";
            }
            else
            {
                // where is appended after the fixed conditions as written, so it must begin with a
                // conjunction such as " and UserName='x'" or an order by clause.
                sfaxing = "select CardNO,CarCardType,MJCardType,UserNO,UserName,CPH,CarType,case CardState when '0' then '正常使用' when '1' then '已发挂失指令' when '2' then '挂失OK' when '3' then '已发解挂指令' when '4' then '挂失退款OK' when '5' then '退卡OK' when '6' then '补卡OK' else '未知状态' end as CardState,CarValidStartDate,CarValidEndDate from vMyfaxingssue where len(ltrim(rtrim(CardNO)))>=8  and CardNO not like '%-%' " + where;
            }
            System.Data.DataSet album = dbsql.GetDataSet(sfaxing);
            return album;
        }

        //根据条件延期发行卡
        public System.Data.DataSet GetPostpone(string where, int IC)
        {
            string cards = "";
            // With IC equal to 1, Mth and Fre cards of any number length are allowed, and Tmp and
            // Opt only with eight-character numbers; otherwise all six listed prefixes need an
            // eight-character number.
            if (IC == 1)
            {
                cards = " and (left(CardType,3)='Mth' or left(CardType,3)='Fre' or ( len(ltrim(rtrim(CardNO)))=8 and (left(CardType,3)='Tmp' or left(CardType,3)='Opt'))) ";
            }
            else
            {
                cards = " and ((left(CardType,3)='Mth' or left(CardType,3)='Fre' or left(CardType,3)='Tmp' or left(CardType,3)='Opt' or left(CardType,3)='Str' or left(CardType,3)='Cnt') and len(ltrim(rtrim(CardNO)))=8) ";
            }
            // Returns at most 20 cards, soonest expiring first, leaving out state 5 and excluding
            // Tmp and Opt prefixes in the base condition. The datediff limit keeps cards ending no
            // more than 3650 days from now, and already expired cards still pass. For example, an
            // end date 30 days ago gives -30, which is within the limit.
            string sfaxing = "select top 20 CardNO,UserNO,UserName,DeptName,CarCardType,CPH,CarIssueDate,CarValidStartDate,CarValidEndDate,CarType,CarPlace,CarMemo,Balance,HomeAddress from rvMyfaxingssue where CardState!=5 and left(CardType,3)!='Tmp' and left(CardType,3)!='Opt' " + cards + where + " and  datediff(day,getdate(),CarValidEndDate)<=3650 order by CarValidEndDate ";
            System.Data.DataSet albm = dbsql.GetDataSet(sfaxing);
            return albm;
        }

        /// <summary>
        /// 生成报表数据
        /// </summary>
        public System.Data.DataSet GetReportDay(DateTime startTime, DateTime endTime)
        {
            // The report table is emptied first, so each run starts from an empty
            // MYCARGOOUTRECORDREPORT.
            DeleteReport();

            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            // Lists each non-empty operator card once, sorted, for exits whose OutTime lies in the
            // range; the dates are embedded as their default string form.
            sb.Append("Select OutOperatorCard From Mycargooutrecord  Where OutOperatorCard<>'' and OutOperatorCard is not null and OutTime between  '" + startTime.ToString() + "' and '" + endTime.ToString() + "' group by  OutOperatorCard order by OutOperatorCard");
            DataSet ds = dbsql.GetDataSet(sb.ToString());
            return ds;
        }

        /// <summary>
        /// 清空日报表
        /// </summary>
        public int DeleteReport()
        {
            string sSql = "delete from MYCARGOOUTRECORDREPORT";
            return dbsql.ExecuteSql(sSql);
        }

        /// <summary>
        /// 生成操作员日报表或月报表
        /// </summary>
        public void ADDReport(string CardNo, decimal Money, DateTime startTime, DateTime endTime, int CaoZuo, DateTime dt, int Year, string strUserName)
        {
            // CaoZuo picks the report: 1 collects one operator's range, 2 collects a single day, 3
            // collects by month; any other value does nothing.
            if (CaoZuo == 1)
            {
                string sCardNo = (CardNo ?? "").Replace("'", "''");
                string strSql = "select * from MYCAOZUOYUAN where UserNO='" + sCardNo + "'";
                DataSet ds = dbsql.GetDataSet(strSql);
                if (ds.Tables[0].Rows.Count > 0)
                {
                    // A matching operator record overrides the caller's strUserName; without one,
                    // card 000000 is labelled 平台收费 and any other card keeps the name passed in.
                    strUserName = ds.Tables[0].Rows[0]["UserName"].ToString();
                }
                else
                {
                    if (CardNo == "000000")
                    {
                        strUserName = "平台收费";
                    }
                }

                // The escaped sCardNo is used in the SQL, but the raw CardNo is what gets passed
                // on to AddRecordByCollect.
                string sSql = "SELECT CardType,SFJE,SFGate,YSJE,Temp5,RedEnvelopeChangeAmount,BanknotePaymentAmount FROM vMycargooutrecord WHERE (OutOperatorCard='" + sCardNo + "'"
                + " AND  OutTime BETWEEN  '" + startTime + "' AND '" + endTime + "' )";
                DataTable dt1 = dbsql.GetDataSet(sSql.ToString()).Tables[0];
                AddRecordByCollect(CardNo, strUserName, dt1);
            }
            else if (CaoZuo == 2)
            {
                // strUserName equal to "1" asks for a per-operator daily breakdown; any other
                // value gives one combined day report.
                if (strUserName == "1")
                {
                    // The day of the month of dt is passed to AddRecordByCollect with each
                    // operator's rows, for example 15 for the fifteenth.
                    int iDay = dt.Day;
                    string sOperatorCardNo = "";
                    string sOperatorName = "";
                    string sOperSql = "select * from MYCAOZUOYUAN order by ID";
                    DataSet OperDs = dbsql.GetDataSet(sOperSql);
                    // Runs one query per operator in ID order; an operator with no exits that day
                    // still gets a call with an empty table.
                    for (int i = 0; i <= OperDs.Tables[0].Rows.Count - 1; i++)
                    {
                        sOperatorCardNo = OperDs.Tables[0].Rows[i]["UserNO"].ToString();
                        sOperatorName = OperDs.Tables[0].Rows[i]["UserName"].ToString();
                        // Rows must fall on dt's calendar day and also inside startTime to
                        // endTime, so both limits apply together.
                        string sSql = " SELECT CardType,SFJE,OutTime,SFGate,YSJE,Temp5,RedEnvelopeChangeAmount,BanknotePaymentAmount FROM vMycargooutrecord WHERE ((YEAR(OutTime)=YEAR('" + dt + "') AND MONTH(OutTime)=MONTH('" + dt + "') AND DAY(OutTime)=DAY('" + dt + "')) AND OutOperatorCard = '" + sOperatorCardNo + "'"
                        + " AND  OutTime BETWEEN  '" + startTime + "' AND '" + endTime + "' )";
                        DataTable dt1 = dbsql.GetDataSet(sSql.ToString()).Tables[0];
                        AddRecordByCollect(sOperatorCardNo, sOperatorName, dt1, iDay);
                    }
                }
                else
                {
                    //全部日报表
                    string sSql = " SELECT CardType,SFJE,OutOperatorCard,OutTime,SFGate,YSJE,Temp5,RedEnvelopeChangeAmount,BanknotePaymentAmount  FROM vMycargooutrecord WHERE ((YEAR(OutTime)=YEAR('" + dt.ToString() + "') AND MONTH(OutTime)=MONTH('" + dt.ToString() + "') AND DAY(OutTime)=DAY('" + dt.ToString() + "')) AND OutOperatorCard<>'' AND  OutTime BETWEEN  '" + startTime + "' AND '" + endTime + "' )";
                    DataTable dt1 = dbsql.GetDataSet(sSql.ToString()).Tables[0];
                    // The combined day report passes CardNo as both the card and the name
                    // argument.
                    AddRecordByCollect(CardNo, CardNo, dt1);
                }
            }
            else if (CaoZuo == 3)
            {
                // The month filter compares MONTH(OutTime) with the Year argument, and the range
                // limits apply as well; only rows with a non-empty operator card are included.
                string sSql = " SELECT CardType,SFJE,OutOperatorCard,SFGate,YSJE,Temp5,RedEnvelopeChangeAmount,BanknotePaymentAmount FROM vMycargooutrecord WHERE "
                + " MONTH(OutTime)=" + Year + "" + " AND OutOperatorCard<>'' AND  OutTime BETWEEN  '" + startTime + "' AND '" + endTime + "'";
                DataTable dt1 = dbsql.GetDataSet(sSql.ToString()).Tables[0];
                AddRecordByCollect(CardNo, CardNo, dt1);

            }
        }
    }
}
