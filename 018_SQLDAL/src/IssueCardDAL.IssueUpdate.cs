/*
 * Writes card-issue records to the MYFAXINGSSUE table, plus a few companion tables, through the
 * shared dbsql helper, using parameterized SQL throughout. Add inserts a full row. For card types
 * starting with Mth or Fre, it first deletes the rows that carry the same plate. Update rewrites
 * the listed columns of one row chosen by ID. The other methods match rows by card number and
 * change a few columns (validity dates, balance, state, loss or refund data, download flags), log
 * a date change into MYICVALID, set state in MYICLOST, or hand off to the CarCardState stored
 * procedure. The class keeps no state of its own; some methods read the static
 * Model.PubVal.sUserCard as the operator card.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Model;
using System.Text;
using SQLDAL.db;

namespace SQLDAL
{
    /// <summary>
    /// 数据访问类:IssueCardModel
    /// </summary>
    public partial class IssueCardDAL
    {
        #region  BasicMethod

        #region  ExtensionMethod
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Add(Model.IssueCardModel model)
        {
            //20150401增加如果是月卡或者周卡则重新下载的方式是更改数据库，所有要先删除数据
            if (model.CarCardType.Substring(0, 3) == "Mth" || model.CarCardType.Substring(0, 3) == "Fre")
            {
                //根据车牌判断是否有残余数据存在数据库，先删除残余的
                if (model.CPH != "")
                {
                    // This step runs only when the first three characters of CarCardType are Mth
                    // or Fre and CPH is not the empty string. It removes every MYFAXINGSSUE row
                    // with that plate, whatever its card number or type, so two older rows for one
                    // plate are both deleted. The type test calls Substring(0, 3) first, so a
                    // CarCardType under three characters throws ArgumentOutOfRangeException and a
                    // null one throws NullReferenceException before anything is written.
                    string strSql3 = "delete MYFAXINGSSUE  where CPH=@CPH";
                    SqlParameter[] sqlParameters3 = new SqlParameter[]{

                    new SqlParameter("@CPH",SqlDbType.VarChar,20)
				};
                    sqlParameters3[0].Value = model.CPH;
                    // The delete is its own ExecuteSql call, issued before the insert batch is
                    // even built.
                    int rs3 = dbsql.ExecuteSql(strSql3, sqlParameters3);

                }
            }
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into MYFAXINGSSUE(");
            // The column list here and the value list below are matched by position, 47 entries
            // each. Adding or moving a column means editing both lists, the parameter array and
            // the index assignments together.
            strSql.Append("CardNO,UserNO,CardState,CardYJ,SubSystem,CarCardType,CarIssueDate,CarIssueUserCard,Balance,CarValidStartDate,CarValidEndDate,CPH,CarColor,CarType,CarPlace,CarWithdrawCardDate,CarWithdrawOptCard,CarValidMachine,CarValidZone,CarMemo,MJCardType,MJIssueDate,MJIssueUserCard,MJEndDate,MJValidStartTime,MJValidEndTime,MJValidMachine,MJWithdrawCardDate,MJWithdrawOptCard,MJMemo,IssueDate,WithdrawDate,IssueUserCard,WithdrawUserCard,LossregDate,LossregUserCard,CardIDNO,DownloadSignal,CarPic,CarPhoto,Tempnumber,TimeTeam,HolidayLimited,UserInfo,MjEnabSysHoliday,MJBeginDate,MJJureTeam)");
            strSql.Append(" values (");
            strSql.Append("@CardNO,@UserNO,@CardState,@CardYJ,@SubSystem,@CarCardType,@CarIssueDate,@CarIssueUserCard,@Balance,@CarValidStartDate,@CarValidEndDate,@CPH,@CarColor,@CarType,@CarPlace,@CarWithdrawCardDate,@CarWithdrawOptCard,@CarValidMachine,@CarValidZone,@CarMemo,@MJCardType,@MJIssueDate,@MJIssueUserCard,@MJEndDate,@MJValidStartTime,@MJValidEndTime,@MJValidMachine,@MJWithdrawCardDate,@MJWithdrawOptCard,@MJMemo,@IssueDate,@WithdrawDate,@IssueUserCard,@WithdrawUserCard,@LossregDate,@LossregUserCard,@CardIDNO,@DownloadSignal,@CarPic,@CarPhoto,@Tempnumber,@TimeTeam,@HolidayLimited,@UserInfo,@MjEnabSysHoliday,@MJBeginDate ,@MJJureTeam)");
            // A second statement selecting @@IDENTITY runs in the same batch. Add returns whatever
            // dbsql.ExecuteSql reports for that whole batch.
            strSql.Append(";select @@IDENTITY");
            // SqlClient binds these parameters to the SQL by name, but the values below are set by
            // array index. The order here must therefore match the assignments: index 39 is
            // @CarPhoto, 44 is @MjEnabSysHoliday, 46 is @MJJureTeam.
            SqlParameter[] parameters = {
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
					new SqlParameter("@DownloadSignal", SqlDbType.VarChar,50),
					new SqlParameter("@CarPic", SqlDbType.VarChar,256),
					new SqlParameter("@CarPhoto", SqlDbType.Image),
					new SqlParameter("@Tempnumber", SqlDbType.Int,4),
					new SqlParameter("@TimeTeam", SqlDbType.VarChar,250),
					new SqlParameter("@HolidayLimited", SqlDbType.VarChar,250),
					new SqlParameter("@UserInfo", SqlDbType.VarChar,250),
					new SqlParameter("@MjEnabSysHoliday", SqlDbType.VarChar,250),
                    new SqlParameter("@MJBeginDate", SqlDbType.DateTime),
                    new SqlParameter("@MJJureTeam", SqlDbType.VarChar)};
            // Each value is copied from the model as it stands, with no defaulting or trimming;
            // only the photo gets special handling.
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
            parameters[38].Value = model.CarPic;
            // A null photo is sent as DBNull.Value, so the Image column receives SQL NULL instead
            // of a parameter with no value.
            if (model.CarPhoto != null)
            {
                parameters[39].Value = model.CarPhoto;
            }
            else
            {
                parameters[39].Value = DBNull.Value;
            }
            parameters[40].Value = model.Tempnumber;

            parameters[41].Value = model.TimeTeam;
            parameters[42].Value = model.HolidayLimited;
            parameters[43].Value = model.UserInfo;
            // @MjEnabSysHoliday is filled from model.Enholiday, the one parameter whose model
            // property name differs from its column name.
            parameters[44].Value = model.Enholiday;
            parameters[45].Value = model.MJBeginDate;
            parameters[46].Value = model.MJJureTeam;

            // The result of the combined delete-free insert batch goes straight back to the caller
            // with no exception handling, so SQL errors propagate.
            return dbsql.ExecuteSql(strSql.ToString(), parameters);
        }

        /// <summary>
        /// Sets DownLoadState to 0 on every row whose CardNO equals cardno and returns ExecuteSql's
        /// result. A null cardno is sent as DBNull.Value, and under default ANSI_NULLS the test
        /// CardNO = NULL is never true, so nothing changes in that case.
        /// </summary>
        public int UpdateMjDownLoad(string cardno)
        {

            string sql = @" update MYFAXINGSSUE set DownLoadState=0 where CardNO=@CardNO";
            // No size is given for this VarChar parameter, so SqlClient takes the size from the
            // value assigned.
            SqlParameter[] sqlParameters = new SqlParameter[]{
                    new SqlParameter("@CardNO", SqlDbType.VarChar)};
            sqlParameters[0].Value = (object)cardno ?? DBNull.Value;
            return dbsql.ExecuteSql(sql.ToString(), sqlParameters);
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public int Update(Model.IssueCardModel model)
        {
                // Overwrites each listed column of the single row whose ID equals model.ID,
                // including CardNO and CPH. Every model property must therefore hold the intended
                // value, since a property left at its default replaces the stored one.
                // DownLoadState and CPHDownloadSignal are not in the list and are left as they
                // are.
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
                strSql.Append("MJCardType=@MJCardType,");
                strSql.Append("MJIssueDate=@MJIssueDate,");
                strSql.Append("MJIssueUserCard=@MJIssueUserCard,");
                strSql.Append("MJEndDate=@MJEndDate,");
                strSql.Append("MJValidStartTime=@MJValidStartTime,");
                strSql.Append("MJValidEndTime=@MJValidEndTime,");
                strSql.Append("MJValidMachine=@MJValidMachine,");
                strSql.Append("MJWithdrawCardDate=@MJWithdrawCardDate,");
                strSql.Append("MJWithdrawOptCard=@MJWithdrawOptCard,");
                strSql.Append("MJMemo=@MJMemo,");
                strSql.Append("IssueDate=@IssueDate,");
                strSql.Append("WithdrawDate=@WithdrawDate,");
                strSql.Append("IssueUserCard=@IssueUserCard,");
                strSql.Append("WithdrawUserCard=@WithdrawUserCard,");
                strSql.Append("LossregDate=@LossregDate,");
                strSql.Append("LossregUserCard=@LossregUserCard,");
                strSql.Append("CardIDNO=@CardIDNO,");
                strSql.Append("DownloadSignal=@DownloadSignal,");
                strSql.Append("CarPic=@CarPic,");
                strSql.Append("CarPhoto=@CarPhoto,");
                strSql.Append("Tempnumber=@Tempnumber,");
                strSql.Append("TimeTeam=@TimeTeam,");
                strSql.Append("HolidayLimited=@HolidayLimited,");
                strSql.Append("UserInfo=@UserInfo,");
                strSql.Append("MjEnabSysHoliday=@MjEnabSysHoliday,");
                strSql.Append("MJBeginDate=@MJBeginDate,");
                // The space after the last assignment, and the one before where, keep the SET list
                // and the WHERE clause apart in the final text.
                strSql.Append("MJJureTeam=@MJJureTeam ");
                strSql.Append(" where ID=@ID");
                // As in Add, the values are set by index, so this array order must match the
                // assignments. @ID is the extra 48th entry at index 47.
                SqlParameter[] parameters = {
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
					new SqlParameter("@DownloadSignal", SqlDbType.VarChar,50),
					new SqlParameter("@CarPic", SqlDbType.VarChar,256),
					new SqlParameter("@CarPhoto", SqlDbType.Image),
					new SqlParameter("@Tempnumber", SqlDbType.Int,4),
					new SqlParameter("@TimeTeam", SqlDbType.VarChar,250),
					new SqlParameter("@HolidayLimited", SqlDbType.VarChar,250),
					new SqlParameter("@UserInfo", SqlDbType.VarChar,250),
					new SqlParameter("@MjEnabSysHoliday", SqlDbType.VarChar,20),
                    new SqlParameter("@MJBeginDate", SqlDbType.DateTime),
                    new SqlParameter("@MJJureTeam", SqlDbType.VarChar),
                    new SqlParameter("@ID", SqlDbType.Int,4)};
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
                parameters[38].Value = model.CarPic;
                // The null photo is turned into DBNull.Value here for the same reason as in Add.
                if (model.CarPhoto != null)
                {
                    parameters[39].Value = model.CarPhoto;
                }
                else
                {
                    parameters[39].Value = DBNull.Value;
                }
                parameters[40].Value = model.Tempnumber;
                parameters[41].Value = model.TimeTeam;
                parameters[42].Value = model.HolidayLimited;
                parameters[43].Value = model.UserInfo;
                parameters[44].Value = model.Enholiday;
                parameters[45].Value = model.MJBeginDate; 
                parameters[46].Value = model.MJJureTeam;
                // If model.ID matches no row, the update changes nothing and raises no error.
                parameters[47].Value = model.ID;

                return dbsql.ExecuteSql(strSql.ToString(), parameters);
        }

        /// <summary>
        /// 更改一条规费的日期，下载标记为：0
        /// </summary>
        public int UpdateICFaXingDate(string CarNo, DateTime StartDate, DateTime EndDate)
        {
            // Updates rows matched by CardNO, using the CarNo argument. It sets both validity
            // dates and resets DownloadSignal and CPHDownloadSignal to the same value.
            try
            {
                string strSql = "Update MYFAXINGSSUE set CarValidStartDate=@CarValidStartDate,CarValidEndDate=@CarValidEndDate,DownloadSignal=@DownloadSignal,CPHDownloadSignal=@CPHDownloadSignal where CardNO=@CardNO";
                SqlParameter[] sqlParameters = new SqlParameter[]{
					new SqlParameter("@CarValidStartDate", SqlDbType.DateTime),
					new SqlParameter("@CarValidEndDate", SqlDbType.DateTime),
					new SqlParameter("@DownloadSignal", SqlDbType.VarChar,50),
                    new SqlParameter("@CPHDownloadSignal", SqlDbType.VarChar,50),
                    new SqlParameter("@CardNO", SqlDbType.VarChar)};
                sqlParameters[0].Value = StartDate;
                sqlParameters[1].Value = EndDate;
                // The value is fifty '0' characters, filling the full 50-character width declared
                // for both signal parameters.
                sqlParameters[2].Value = "00000000000000000000000000000000000000000000000000";
                //修改车牌黑白名单下载设置
                sqlParameters[3].Value = "00000000000000000000000000000000000000000000000000";
                sqlParameters[4].Value = CarNo;
                int r = dbsql.ExecuteSql(strSql, sqlParameters);
                return r;
            }
            catch
            {
                // A bare throw rethrows with the original stack trace, so callers see the same
                // exception as they would without the try.
                throw;
            }
        }
        /// <summary>
        /// 更改一条IC月卡规费的日期，
        /// </summary>
        public int UpdateICDate(string CarNo, DateTime StartDate, DateTime EndDate)
        {
            // Changes no existing row. It inserts one log row into MYICVALID with the new start
            // and end dates, the current time, the card number, the operator card and OptType "t".
            try
            {
                    string strSql = @"insert into  MYICVALID (NewStartDate,NewEndDate,OptDate,CardNO,OperatorCardNO,OptType) values (@NewStartDate,@NewEndDate,@OptDate,@CardNO,@OperatorCardNO,@OptType)";
                    SqlParameter[] sqlParameters = new SqlParameter[]{
					new SqlParameter("@NewStartDate", SqlDbType.DateTime),
					new SqlParameter("@NewEndDate", SqlDbType.DateTime),
					new SqlParameter("@OptDate", SqlDbType.DateTime),
                    new SqlParameter("@CardNO", SqlDbType.VarChar,30),
                    new SqlParameter("@OperatorCardNO", SqlDbType.VarChar,30),
                    new SqlParameter("@OptType", SqlDbType.VarChar,50)};
                  

                    sqlParameters[0].Value = StartDate;
                    sqlParameters[1].Value = EndDate;
                    // DateTime.Now is the local clock of the machine running this code, not the
                    // database server's.
                    sqlParameters[2].Value = DateTime.Now;
                    //卡行为记录
                    sqlParameters[3].Value = CarNo;
                    // The operator comes from the static Model.PubVal.sUserCard, so it must be set
                    // before this call or the row records whatever that field holds.
                    sqlParameters[4].Value = Model.PubVal.sUserCard;
                    sqlParameters[5].Value = "t";
                    int r = dbsql.ExecuteSql(strSql, sqlParameters);
                    return r;
            }
            catch
            {
                // Exceptions from the insert reach the caller unchanged.
                throw;
            }
        }

        /// <summary>
        /// 更改一条IC规费的余额和有效期
        /// </summary>
        public int UpdateICYU(string CarNo, decimal yue,string strEndTime)
        {
            try
            {
                string strSql;
                SqlParameter[] sqlParameters;
                // A null or empty strEndTime updates only Balance. A single space is neither, so
                // it takes the second branch and is sent as the end date.
                if (string.IsNullOrEmpty(strEndTime))
                {
                    strSql = "Update MYFAXINGSSUE set Balance=@Balance where CardNO=@CardNO";
                    sqlParameters = new SqlParameter[]{
					new SqlParameter("@Balance", SqlDbType.Decimal),
					new SqlParameter("@CardNO", SqlDbType.VarChar,30)};
                    // yue replaces the stored balance rather than being added to it.
                    sqlParameters[0].Value = yue;
                    sqlParameters[1].Value = CarNo;
                    int r = dbsql.ExecuteSql(strSql, sqlParameters);
                    return r;

                }
                else
                {
                     strSql = "Update MYFAXINGSSUE set Balance=@Balance,CarValidEndDate=@CarValidEndDate where CardNO=@CardNO";
                     // @CardNO comes before @CarValidEndDate in this array but after it in the
                     // SQL. Binding by name makes that harmless, and the index assignments below
                     // follow the array.
                     sqlParameters = new SqlParameter[]{
					new SqlParameter("@Balance", SqlDbType.Decimal),
                    new SqlParameter("@CardNO", SqlDbType.VarChar,30),
					new SqlParameter("@CarValidEndDate", SqlDbType.VarChar,30)};
                    sqlParameters[0].Value = yue;
                    sqlParameters[1].Value = CarNo;
                    // The end time is sent as VarChar text, so any conversion to the column's type
                    // is left to the server. A string it cannot convert fails the statement with a
                    // SqlException, which is rethrown below.
                    sqlParameters[2].Value = strEndTime;
                    int r = dbsql.ExecuteSql(strSql, sqlParameters);
                    return r;

                }
            }
            catch
            {
                // The bare throw keeps the original exception and stack trace for the caller.
                throw;
            }
        }


        /// <summary>
        ///更改状态
        /// </summary>
        public int UpdateICState(string CarNo, string start)
        {
            try
            {
                // Writes the given state string to CardState on every row with that card number.
                // The string passes through unchanged, and since this parameter has no size,
                // SqlClient sizes it from the value.
                string strSql = "Update MYFAXINGSSUE set CardState=@CardState where CardNO=@CardNO";
                SqlParameter[] sqlParameters = new SqlParameter[]{
					new SqlParameter("@CardState", SqlDbType.VarChar),
                    new SqlParameter("@CardNO", SqlDbType.VarChar,30)};
                sqlParameters[0].Value = start;
                sqlParameters[1].Value = CarNo;

                int r = dbsql.ExecuteSql(strSql, sqlParameters);
                return r;
            }
            catch
            {
                throw;
            }
        }
        
        /// <summary>
        /// 挂失
        /// </summary>
        public int UpdateICGS(string CarNo, string start, string CarUserID)
        {
            try
            {
                // Loss registration: sets CardState to start, LossregUserCard to CarUserID and
                // LossregDate to the local current time for all rows with that card number.
                string strSql = "Update MYFAXINGSSUE set CardState=@CardState,LossregUserCard=@LossregUserCard,LossregDate=@LossregDate where CardNO=@CardNO";
                SqlParameter[] sqlParameters = new SqlParameter[]{
					new SqlParameter("@CardState", SqlDbType.VarChar),
                    new SqlParameter("@LossregUserCard", SqlDbType.VarChar),
                    new SqlParameter("@LossregDate",SqlDbType.DateTime),
                    new SqlParameter("@CardNO", SqlDbType.VarChar)};
                sqlParameters[0].Value = start;
                sqlParameters[1].Value = CarUserID;
                sqlParameters[2].Value = DateTime.Now;
                sqlParameters[3].Value = CarNo;
                int r = dbsql.ExecuteSql(strSql, sqlParameters);
                return r;
            }
            catch
            {
                // Failures surface to the caller as thrown, with their original stack trace.
                throw;
            }
        }

        /// <summary>
        /// 挂失
        /// </summary>
        public int UpdateICGS(string CarNo, string start)
        {
           
                // The two-argument overload writes to MYICLOST, not MYFAXINGSSUE, so the choice of
                // overload decides which table changes. It has no try block, but exceptions
                // propagate just as they do in the other overload.
                string strSql = "Update MYICLOST set CardState=@CardState where CardNO=@CardNO";
                SqlParameter[] sqlParameters = new SqlParameter[]{
					new SqlParameter("@CardState", SqlDbType.VarChar),
                    new SqlParameter("@CardNO", SqlDbType.VarChar)};
                sqlParameters[0].Value = start;
                sqlParameters[1].Value = CarNo;
                int r = dbsql.ExecuteSql(strSql, sqlParameters);
                return r;
           
        }

        /// <summary>
        /// 退费
        /// </summary>
        public int UpdateICTK(string CarNo, string start, string CarUserID)
        {
            try
            {
                // Refund: sets the given state, zeroes Balance, records the withdraw operator and
                // current time, and resets CPHDownloadSignal. DownloadSignal is left alone,
                // whereas UpdateICFaXingDate resets both signals.
                string strSql = "Update MYFAXINGSSUE set CardState=@CardState,Balance=@Balance,WithdrawUserCard=@WithdrawUserCard,WithdrawDate=@WithdrawDate,CPHDownloadSignal=@CPHDownloadSignal where CardNO=@CardNO";
                SqlParameter[] sqlParameters = new SqlParameter[]{
					new SqlParameter("@CardState", SqlDbType.VarChar),
                    new SqlParameter("@Balance", SqlDbType.Decimal),
                    new SqlParameter("@WithdrawUserCard", SqlDbType.VarChar),
                    new SqlParameter("@WithdrawDate",SqlDbType.DateTime),
                    new SqlParameter("@CPHDownloadSignal", SqlDbType.VarChar),
                                 
                    new SqlParameter("@CardNO", SqlDbType.VarChar)};
                sqlParameters[0].Value = start;
                // The boxed int 0 is sent as decimal 0 because the parameter's SqlDbType is set to
                // Decimal.
                sqlParameters[1].Value = 0;
                sqlParameters[2].Value = CarUserID;
                sqlParameters[3].Value = DateTime.Now;
                // Fifty '0' characters, the same value UpdateICFaXingDate writes to this column.
                sqlParameters[4].Value = "00000000000000000000000000000000000000000000000000";
                sqlParameters[5].Value = CarNo;
                
                int r = dbsql.ExecuteSql(strSql, sqlParameters);
                return r;
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// 临时卡受理
        /// </summary>
        public string CardLost(string CarNo, string CarFailID, string MJFailID, int SystemFlag, int Flag, int ISFlag) 
        {
            // Runs the stored procedure CarCardState through dbsql.RetrunProc instead of SQL text,
            // so what changes in the database is defined by that procedure. The inputs are the
            // card number, the operator card, two failure IDs and three integer flags.
            SqlParameter[] parameters = {                   
					new SqlParameter("@cardNo", SqlDbType.VarChar),
                    new SqlParameter("@UserId", SqlDbType.VarChar),
                    new SqlParameter("@CarFailID", SqlDbType.VarChar),
                    new SqlParameter("@MJFailID", SqlDbType.VarChar),
                    new SqlParameter("@SystemFlag", SqlDbType.Int),
                    new SqlParameter("@Flag", SqlDbType.Int),
                    new SqlParameter("@ISFlag", SqlDbType.Int),
                    new SqlParameter("@Return", SqlDbType.Int)};
            parameters[0].Value = CarNo;
            // @UserId is taken from the static Model.PubVal.sUserCard, so that field must hold the
            // current operator before the call.
            parameters[1].Value = Model.PubVal.sUserCard;
            parameters[2].Value = CarFailID;
            parameters[3].Value = MJFailID;
            parameters[4].Value = SystemFlag;
            parameters[5].Value = Flag;
            parameters[6].Value = ISFlag;
            // Marking @Return as ReturnValue makes it receive the procedure's integer RETURN value
            // instead of being sent as input, so its Value is left unset here.
            parameters[7].Direction = ParameterDirection.ReturnValue;
			string strResult= dbsql.RetrunProc("CarCardState", parameters);
		

			// The string produced by RetrunProc is returned unchanged, and with no try block any
			// exception goes straight to the caller.
			return strResult;
           
        }

        #endregion  ExtensionMethod
        #endregion  BasicMethod
    }
}
