/*
 * Reads and writes the card-issuing tables: a card holder's joined profile and issue row by card
 * number, cancellation records, vehicle entry records looked up by plate, and the user-profile and
 * issue rows written when a card is issued. Queries built by string concatenation pass every user
 * value through EscapeSql, while the insert and update statements use SqlParameter arrays whose
 * indices must line up with the value assignments that follow them. Plate lookups drop the plate's
 * first character and suffix-match with LIKE. The three update methods switch to an exact plate
 * match when PubVal.bFullWordMatch is set and ParkingSetDAL.SelectSpecialCPH(5, plate) returns
 * rows. SelectUserNO and SelectCardNo return row counts, letting a caller choose between the
 * matching Insert and Update methods, and card-number checks skip rows whose CardState is 5.
 */
using System;
using System.Linq;
using System.Text;
using SQLDAL.db;
using System.Data.SqlClient;
using System.Data;
using Model;

namespace SQLDAL
{
    /// <summary>
    /// 发卡数据访问层
    /// </summary>
    public partial class IssueCardDAL
    {
        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        private static string EscapeSql(string value)
        {
            // Doubles each single quote so the value stays inside the surrounding '...' literal of
            // a concatenated query, e.g. O'Neil becomes O''Neil; null comes back as null, which
            // then concatenates as an empty string.
            return value == null ? null : value.Replace("'", "''");
        }

        #region 挂失功能
        /// <summary>
        /// 获取相应用户的信息(根据卡号)
        /// </summary>
        /// <param name="CardNO">卡号</param>
        /// <returns></returns>
        public DataTable GetVMyFaxing(string CardNO)
        {
            // Inner join of the issue table and the profile table on UserNO, filtered by card
            // number; CardNO is unqualified in the WHERE clause, so it binds to whichever joined
            // table has that column.
            string strsql = "select s.UserNO,m.UserName,m.HomeAddress,s.CarValidStartDate,s.CarValidEndDate,m.MobNumber,s.CarCardType,s.Balance,s.IssueUserCard,s.CarCardType,s.CarIssueDate,s.CarIssueUserCard,m.DeptName,m.TelNumber,m.Sex from MYFAXINGSSUE s,MYJIBENZILIAO m where s.UserNO=m.UserNO and CardNO = '" + EscapeSql(CardNO) + "'";
            DataSet ds = dbsql.GetDataSet(strsql);
            // Only the first result table is returned; callers should check Rows.Count because a
            // card number with no issue row or no matching profile gives no rows.
            return ds.Tables[0];
        }
        #endregion

        #region 注销功能
        /// <summary>
        /// 注销功能
        /// </summary>
        /// <param name="model">注销表</param>
        public int InsertCarCancel(Model.MYCarCancelTable model)
        {
            // Holds the affected-row count of the insert only; the Remark update below does not
            // change the return value.
            int i;
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into MYCarCancelTable(");
            strSql.Append("UserNO,CardNO,UserName,Sex,HomeAddress,DeptName,TelNumber,MobNumber,IssueUserCard,CPH,CarCardType,CarIssueDate,Balance,CarValidStartDate,CarValidEndDate,CancelCardNO,CancelTime,CancelUserName)");
            strSql.Append(" values (");
            strSql.Append("@UserNO,@CardNO,@UserName,@Sex,@HomeAddress,@DeptName,@TelNumber,@MobNumber,@IssueUserCard,@CPH,@CarCardType,@CarIssueDate,@Balance,@CarValidStartDate,@CarValidEndDate,@CancelCardNO,@CancelTime,@CancelUserName)");

            // Parameters are bound by name, but the index-based assignments below depend on this
            // array order, so adding or moving an entry means renumbering every assignment after
            // it.
            SqlParameter[] parameters = {
					new SqlParameter("@UserNO", SqlDbType.VarChar,50),
					new SqlParameter("@CardNO", SqlDbType.VarChar,50),
					new SqlParameter("@UserName", SqlDbType.VarChar,50),
					new SqlParameter("@Sex",SqlDbType.VarChar,50),
					new SqlParameter("@HomeAddress",SqlDbType.VarChar,100),
					new SqlParameter("@DeptName",SqlDbType.VarChar,100),
					new SqlParameter("@TelNumber",SqlDbType.VarChar,50),
					new SqlParameter("@MobNumber",SqlDbType.VarChar,50),
					new SqlParameter("@IssueUserCard",SqlDbType.VarChar,50),
					new SqlParameter("@CPH",SqlDbType.VarChar,50),
					new SqlParameter("@CarCardType",SqlDbType.VarChar,50),
					new SqlParameter("@CarIssueDate",SqlDbType.VarChar,50),
					new SqlParameter("@Balance",SqlDbType.Money,8),
					new SqlParameter("@CarValidStartDate",SqlDbType.DateTime),
					new SqlParameter("@CarValidEndDate",SqlDbType.DateTime),
					new SqlParameter("@CancelCardNO",SqlDbType.VarChar,50),
					new SqlParameter("@CancelTime",SqlDbType.DateTime),
					new SqlParameter("@CancelUserName",SqlDbType.VarChar,50)};
            parameters[0].Value = model.UserNO;
            parameters[1].Value = model.CardNO;
            parameters[2].Value = model.UserName;
            parameters[3].Value = model.Sex;
            parameters[4].Value = model.HomeAddress;
            parameters[5].Value = model.DeptName;
            parameters[6].Value = model.TelNumber;
            parameters[7].Value = model.MobNumber;
            parameters[8].Value = model.IssueUserCard;
            parameters[9].Value = model.CPH;
            parameters[10].Value = model.CarCardType;
            // The CarIssueDate column is filled from model.OptDate and sent as VarChar, not from a
            // date-typed property.
            parameters[11].Value = model.OptDate;
            parameters[12].Value = model.Balance;
            parameters[13].Value = model.CarValidStartDate;
            parameters[14].Value = model.CarValidEndDate;
            parameters[15].Value = model.CancelCardNO;
            parameters[16].Value = model.CancelTime;
            parameters[17].Value = model.CancelUserName;
            // The insert runs before the Remark update as a separate call, and nothing in this
            // method wraps the two in a transaction.
            i = dbsql.ExecuteSql(strSql.ToString(), parameters);
            //插入注销记录，修改卡中备注内容，避免注销后进出场记录消失
            string strSqlRemark = "update MYICMONEY set Remark = '" + EscapeSql(model.CPH) + "已注销[" + EscapeSql(model.UserNO) + "]' where CardNO = '" + EscapeSql(model.CardNO) + "'";
            // The remark is the plate, the literal 已注销 and the user number in brackets, e.g. plate
            // B12345 and user U001 give "B12345已注销[U001]"; every MYICMONEY row with that card
            // number is changed.
            dbsql.RunSQL(strSqlRemark, "");

            return i;
        }
        #endregion

        #region 发卡功能
        /// <summary>
        /// 根据车牌号查询车辆进场信息是否为临时卡
        /// </summary>
        /// <param name="strCPH">相应车辆的车牌号码</param>
        /// <returns></returns>
        public DataTable GetInRecordIsTmp(string strCPH)
        {
            // Substring(1) drops the first character, so a plate such as 粤B12345 becomes LIKE
            // '%B12345' and matches any stored plate ending in B12345; a null plate throws
            // NullReferenceException and an empty one throws ArgumentOutOfRangeException before
            // any query runs; the SQL substring is 1-based, so it compares the first three
            // characters of CardType.
            string strSql = "select * from MYCARCOMERECORD where CPH like'%" + EscapeSql(strCPH.Substring(1)) + "' and substring(CardType,1,3)='Tmp'";
            DataSet ds = dbsql.GetDataSet(strSql);
            return ds.Tables[0];
        }

        /// <summary>
        /// 根据车牌号查找进场记录表中的进场类型
        /// </summary>
        /// <param name="strCPH">相应的车牌号码</param>
        /// <returns></returns>
        public DataTable GetInRecordToCardType(string strCPH)
        {
            // Same suffix match with no card-type filter, so several rows can come back when more
            // than one entry record ends with the same characters.
            string strSql = "select CardType from MYCARCOMERECORD where CPH like'%" + EscapeSql(strCPH.Substring(1)) + "'";
            DataSet ds = dbsql.GetDataSet(strSql);
            return ds.Tables[0];
        }

        /// <summary>
        /// 判断是否有月租车记录(在线)
        /// </summary>
        /// <param name="strCPH">车牌</param>
        /// <returns></returns>
        public int GetInRecordIsMth(string strCPH)
        {
            // Mirrors GetInRecordIsTmp with the "Mth" prefix but returns only the row count; 0
            // means no matching entry record.
            string strSql = "select * from MYCARCOMERECORD where CPH like'%" + EscapeSql(strCPH.Substring(1)) + "' and substring(CardType,1,3)='Mth'";
            DataSet ds = dbsql.GetDataSet(strSql);
            return ds.Tables[0].Rows.Count;
        }


        /// <summary>
        /// 更新相应车辆的卡类型
        /// </summary>
        /// <param name="strCPH">项目车牌号码</param>
        /// <param name="sCardType">卡类型</param>
        /// <returns></returns>
        public int UpdateInCPHCardType(string strCPH, string sCardType, string strCardNO)
        {
            string strSql = "";
            // A new ParkingSetDAL is created on every call and used only for the exact-match check
            // below.
            ParkingSetDAL parkingSetDal = new ParkingSetDAL();
            //是否启用车牌全文精确匹配
            if (PubVal.bFullWordMatch && parkingSetDal.SelectSpecialCPH(5, strCPH).Rows.Count > 0)
            {
                // Exact match: only the row whose plate equals @CPH is changed, and the plate,
                // card number and entry time are overwritten along with the type.
                strSql = "Update MYCARCOMERECORD set CardType=@CardType,CPH = @CPH,CardNO=@CardNO,InTime = @InTime where CPH = @CPH";
            }
            else
            {
                // SQL substring(@CPH,2,9) takes the characters from the second through the tenth,
                // e.g. 粤B12345 gives B12345 and the filter becomes LIKE '%B12345'; characters past
                // the tenth are not part of the match, and every matching row gets the same CPH,
                // CardNO and InTime.
                strSql = "Update MYCARCOMERECORD set CardType=@CardType,CPH = @CPH,CardNO=@CardNO,InTime = @InTime where CPH like '%' + substring(@CPH,2,9)";
            }
            SqlParameter[] arr = {
									 new SqlParameter("@CardType",SqlDbType.VarChar,20),
									 new SqlParameter("@CPH",SqlDbType.VarChar,20),
									 new SqlParameter("@CardNO",SqlDbType.VarChar,30),
									  new SqlParameter("@InTime",SqlDbType.DateTime)
								 };
            arr[0].Value = sCardType;
            arr[1].Value = strCPH;
            arr[2].Value = strCardNO;
            // InTime is reset to the current time; the formatted string is sent in a DateTime
            // parameter and converted on the way in.
            arr[3].Value = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            // Returns the number of rows the UPDATE touched, so 0 means no entry record matched
            // the plate.
            int i = dbsql.ExecuteSql(strSql, arr);
            return i;
        }

        /// <summary>
        /// 更新相应车辆的卡类型(无卡号录入)
        /// </summary>
        /// <param name="strCPH">项目车牌号码</param>
        /// <param name="sCardType">卡类型</param>
        /// <returns></returns>
        public int UpdateInCPHCardType(string strCPH, string sCardType)
        {
            string strSql = "";
            ParkingSetDAL parkingSetDal = new ParkingSetDAL();
            //是否启用车牌全文精确匹配
            if (PubVal.bFullWordMatch && parkingSetDal.SelectSpecialCPH(5, strCPH).Rows.Count > 0)
            {
                strSql = "Update MYCARCOMERECORD set CardType=@CardType where CPH =@CPH";
            }
            else
            {
                // Uses the same second-to-tenth-character suffix match as the other overload when
                // exact matching is off or the plate is not found by SelectSpecialCPH.
                strSql = "Update MYCARCOMERECORD set CardType=@CardType where CPH like '%' + substring(@CPH,2,9)";
            }

            SqlParameter[] arr = {
									 new SqlParameter("@CardType",SqlDbType.VarChar,20),
									 new SqlParameter("@CPH",SqlDbType.VarChar,20)
								 };
            arr[0].Value = sCardType;
            arr[1].Value = strCPH;
            int i = dbsql.ExecuteSql(strSql, arr);
            return i;
        }

        /// <summary>
        /// 更新相应临时卡车辆的卡类型(只修改临时卡车辆的信息)
        /// </summary>
        /// <param name="strCPH">相应的车牌号码</param>
        /// <param name="sCardType">卡类型</param>
        /// <returns></returns>
        public int UpdateInCPHCardTypeTmp(string strCPH, string sCardType, string strCardNO)
        {
            string strSql = "";
            ParkingSetDAL parkingSetDal = new ParkingSetDAL();
            //是否启用车牌全文精确匹配
            if (PubVal.bFullWordMatch && parkingSetDal.SelectSpecialCPH(5, strCPH).Rows.Count > 0)
            {
                // Only rows whose current CardType starts with "Tmp" are changed, so records of
                // any other type are left unchanged.
                strSql = "Update MYCARCOMERECORD set CardType=@CardType,CPH = @CPH,CardNO=@CardNO where CPH =@CPH and substring(CardType,1,3)='Tmp'";
            }
            else
            {
                // Suffix match on the plate without its first character, limited to records whose
                // type starts with "Tmp".
                strSql = "Update MYCARCOMERECORD set CardType=@CardType,CPH = @CPH,CardNO=@CardNO where CPH like '%' + substring(@CPH,2,9) and substring(CardType,1,3)='Tmp'";
            }
            // No @InTime here: the entry time of the changed Tmp records is kept, unlike in the
            // three-argument UpdateInCPHCardType.
            SqlParameter[] arr = {
									 new SqlParameter("@CardType",SqlDbType.VarChar,20),
									 new SqlParameter("@CPH",SqlDbType.VarChar,20),
								     new SqlParameter("@CardNO",SqlDbType.VarChar,30)
								 };
            arr[0].Value = sCardType;
            arr[1].Value = strCPH;
            arr[2].Value = strCardNO;
            int i = dbsql.ExecuteSql(strSql, arr);
            return i;
        }

        /// <summary>
        /// 查询卡号是否已经存在
        /// </summary>
        /// <param name="strCardNO"></param>
        /// <returns></returns>
        public bool IfCardNOExitsbt(string strCardNO)
        {
            try
            {
                // Rows with CardState 5 are ignored, the same rule SelectCardNo uses, so a card
                // number whose only row has state 5 counts as absent.
                string sqlstr = "select * from  MYFAXINGSSUE where CardNO='" + EscapeSql(strCardNO) + "' and CardState!=5";
                DataTable dt = dbsql.GetTable(sqlstr);
                if (dt.Rows.Count > 0)    //表示存在
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception)
            {
                // Any exception, including a lost connection, also yields false, so callers cannot
                // tell a failure from a card number that is not found.
                return false;
            }
        }

        /// <summary>
        /// 查询是否该用户编号存在
        /// </summary>
        /// <param name="UserNO">用户编号</param>
        /// <returns></returns>
        public int SelctFaxing(string UserNO)
        {
            //由于是用户编号而不是卡号，时主键，所以可能存在多笔记录
            string str = "select * from MYFAXINGSSUE where UserNO = '" + EscapeSql(UserNO) + "'";
            // Counts every issue row for the user number with no CardState filter, unlike the
            // card-number checks.
            DataTable dts = dbsql.GetTable(str);
            return dts.Rows.Count;
        }

        /// <summary>
        /// 更新明细资料
        /// </summary>
        /// <param name="UserNO"></param>
        /// <param name="UserName"></param>
        /// <param name="CPH"></param>
        /// <returns></returns>
        public int UpdateMYJIBENZILAIO(string UserNO, string UserName, string CPH)
        {
            // Changes only name and plate on the profile row with this user number; the UserNO
            // parameter is sized 10 here and in InsertMYJIBENZILIAO, while UpdateUserData and
            // InsertUserData use 50.
            string strsql = "update MYJIBENZILIAO set UserName = @UserName,CPH =@CPH where UserNO =@UserNO ";
            SqlParameter[] arp = { 
                                     new SqlParameter("@UserNO",SqlDbType.VarChar,10),
                                     new SqlParameter("@UserName",SqlDbType.VarChar,50),
                                     new SqlParameter("@CPH",SqlDbType.VarChar,50)
                                 };
            arp[0].Value = UserNO;
            arp[1].Value = UserName;
            arp[2].Value = CPH;

            // Returns the affected-row count; 0 means no profile row has that user number, which
            // SelectUserNO can check first.
            return dbsql.ExecuteSql(strsql, arp);
        }

        /// <summary>
        /// 更新发卡表
        /// </summary>
        /// <param name="CardNO"></param>
        /// <param name="UserNO"></param>
        /// <param name="cph"></param>
        /// <param name="youxiaoStart"></param>
        /// <param name="youxiaoEnd"></param>
        /// <param name="CarIssueDate"></param>
        /// <returns></returns>
        public int UpdateMYFAXINGSSUE(string CardNO, string UserNO, string cph, string youxiaoStart, string youxiaoEnd, string CarIssueDate)
        {
            // Rewrites an existing issue row, found by CardNO, with the given user, plate and
            // validity range plus a fixed set of values; the statement is split over two string
            // pieces joined by +=.
            string strsql = "Update dbo.MYFAXINGSSUE set UserNO=@UserNO,CardState=@CardState,SubSystem=@SubSystem,CarCardType=@CarCardType,CarIssueDate=@CarIssueDate,CarIssueUserCard=@CarIssueUserCard,CarValidStartDate=@CarValidStartDate,CarValidEndDate=@CarValidEndDate,CPH=@CPH,CarType=@CarType,CarPlace=@CarPlace,";
            strsql += "CarValidMachine =@CarValidMachine,CarValidZone=@CarValidZone,IssueDate=@IssueDate,IssueUserCard=@IssueUserCard,DownloadSignal=@DownloadSignal,MJCardType=@MJCardType,CPHDownloadSignal=@CPHDownloadSignal,MJValidMachine = @MJValidMachine  where CardNO=@CardNO";
            SqlParameter[] arp = { 
                                     new SqlParameter("@UserNO",SqlDbType.VarChar,50),
                                     new SqlParameter("@CardState",SqlDbType.VarChar,50),
                                     new SqlParameter("@SubSystem",SqlDbType.VarChar,50), 
                                     new SqlParameter("@CarCardType",SqlDbType.VarChar,50),
                                     new SqlParameter("@CarIssueDate",SqlDbType.VarChar,50),
                                     new SqlParameter("@CarIssueUserCard",SqlDbType.VarChar,50),
                                     new SqlParameter("@CarValidStartDate",SqlDbType.VarChar,50),
                                     new SqlParameter("@CarValidEndDate",SqlDbType.VarChar,50),
                                     new SqlParameter("@CPH",SqlDbType.VarChar,50),
                                     new SqlParameter("@CarType",SqlDbType.VarChar,50),
                                     new SqlParameter("@CarPlace",SqlDbType.VarChar,50),
                                     new SqlParameter("@CarValidMachine",SqlDbType.VarChar,50),
                                     new SqlParameter("@CarValidZone",SqlDbType.VarChar,50),
                                     new SqlParameter("@IssueDate",SqlDbType.VarChar,50),
                                     new SqlParameter("@IssueUserCard",SqlDbType.VarChar,50),
                                     new SqlParameter("@DownloadSignal",SqlDbType.VarChar,50),
                                     new SqlParameter("@MJCardType",SqlDbType.VarChar,50),
                                     new SqlParameter("@CPHDownloadSignal",SqlDbType.VarChar,50),
                                     new SqlParameter("@CardNO",SqlDbType.VarChar,50),
                                     new SqlParameter("@MJValidMachine",SqlDbType.VarChar,2560)
                                 };
            // The fixed values below match the ones InsertMYFAXINHSSUE writes at the same columns,
            // so an updated row and a newly inserted row carry the same constants.
            arp[0].Value = UserNO;
            arp[1].Value = "0";
            arp[2].Value = "10000";
            arp[3].Value = "MthA";
            // The CarIssueDate column gets the first day of the current month as yyyy-MM-01, while
            // the CarIssueDate argument is written to IssueDate at index 13.
            arp[4].Value = DateTime.Now.ToString("yyyy-MM") + "-01";
            arp[5].Value = "888888";
            arp[6].Value = youxiaoStart;
            arp[7].Value = youxiaoEnd;
            arp[8].Value = cph;
            arp[9].Value = "";
            arp[10].Value = "";
            arp[11].Value = "00000003FFFFFFFFFFFFFFFFFFFFFFFF";
            arp[12].Value = "0000000000000000";
            arp[13].Value = CarIssueDate;
            arp[14].Value = "888888";
            arp[15].Value = "00000000000000000000000000000000000000000000000000";
            arp[16].Value = "2";
            arp[17].Value = "00000000000000000000000000000000000000000000000000";
            // CardNO is the WHERE key and sits at index 18, before MJValidMachine at 19; with
            // named parameters, the array order does not have to follow the SQL order.
            arp[18].Value = CardNO;
            arp[19].Value = "FFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFF";

            return dbsql.ExecuteSql(strsql, arp);
        }

        /// <summary>
        /// 插入明细表
        /// </summary>
        /// <param name="UserNO"></param>
        /// <param name="UserName"></param>
        /// <param name="CPH"></param>
        /// <returns></returns>
        public int InsertMYJIBENZILIAO(string UserNO, string UserName, string CPH)
        {
            // Creates the profile row with only user number, name and plate, and a fixed ZipCode
            // of "1".
            string strsql = "insert into MYJIBENZILIAO(UserNO,UserName,CPH,ZipCode)values(@UserNO,@UserName,@CPH,@ZipCode)";
            SqlParameter[] arp ={
                                   new SqlParameter("@UserNO",SqlDbType.VarChar,10),
                                   new SqlParameter("@UserName",SqlDbType.VarChar,50),
                                   new SqlParameter("@CPH",SqlDbType.VarChar,50) ,
                                   new SqlParameter("@ZipCode",SqlDbType.VarChar)
                               };
            arp[0].Value = UserNO;
            arp[1].Value = UserName;
            arp[2].Value = CPH;
            arp[3].Value = "1";

            return dbsql.ExecuteSql(strsql, arp);
        }

        /// <summary>
        /// 插入发卡表
        /// </summary>
        /// <param name="CardNO"></param>
        /// <param name="UserNO"></param>
        /// <param name="cph"></param>
        /// <param name="youxiaoStart"></param>
        /// <param name="youxiaoEnd"></param>
        /// <returns></returns>
        public int InsertMYFAXINHSSUE(string CardNO, string UserNO, string cph, string youxiaoStart, string youxiaoEnd)
        {
            // The column list and the values list each name 25 fields, and the parameter array
            // below has 25 entries at indices 0 to 24 in the same order.
            string strsql = "insert into MYFAXINGSSUE (CardNO,UserNO,CardState,SubSystem,CarCardType,balance,CarIssueDate,CarIssueUserCard,CarValidStartDate,";
            strsql += "CarValidEndDate,CPH,CarValidMachine,CarValidZone,IssueDate,IssueUserCard,DownloadSignal,MJCardType,CPHDownloadSignal,MJValidMachine,CarWithdrawCardDate,MJIssueDate,MJIssueUserCard,MJWithdrawCardDate,WithdrawDate,LossregDate)values(@CardNO,@UserNO,@CardState,@SubSystem,@CarCardType,@balance,@CarIssueDate,@CarIssueUserCard,@CarValidStartDate,@CarValidEndDate,@CPH,@CarValidMachine,@CarValidZone,@IssueDate,@IssueUserCard,@DownloadSignal,@MJCardType,@CPHDownloadSignal,@MJValidMachine,@CarWithdrawCardDate,@MJIssueDate,@MJIssueUserCard,@MJWithdrawCardDate,@WithdrawDate,@LossregDate)";
            SqlParameter[] arp ={
                                   new SqlParameter("@CardNO",SqlDbType.VarChar,50),
                                   new SqlParameter("@UserNO",SqlDbType.VarChar,50),
                                   new SqlParameter("@CardState",SqlDbType.VarChar,50),
                                   new SqlParameter("@SubSystem",SqlDbType.VarChar,50),
                                   new SqlParameter("@CarCardType",SqlDbType.VarChar,50),
                                   new SqlParameter("@balance",SqlDbType.Money),
                                   new SqlParameter("@CarIssueDate",SqlDbType.VarChar,50),
                                   new SqlParameter("@CarIssueUserCard",SqlDbType.VarChar,50),
                                   new SqlParameter("@CarValidStartDate",SqlDbType.VarChar,50),
                                   new SqlParameter("@CarValidEndDate",SqlDbType.VarChar,50),
                                   new SqlParameter("@CPH",SqlDbType.VarChar,50),
                                   new SqlParameter("@CarValidMachine",SqlDbType.VarChar,50),
                                   new SqlParameter("@CarValidZone",SqlDbType.VarChar,50),
                                   new SqlParameter("@IssueDate",SqlDbType.VarChar,50), 
                                   new SqlParameter("@IssueUserCard",SqlDbType.VarChar,50),
                                   new SqlParameter("@DownloadSignal",SqlDbType.VarChar,50),
                                   new SqlParameter("@MJCardType",SqlDbType.VarChar,50),
                                   new SqlParameter("@CPHDownloadSignal",SqlDbType.VarChar,50),
                                   new SqlParameter("@MJValidMachine",SqlDbType.VarChar,2560),
                                   new SqlParameter("@CarWithdrawCardDate",SqlDbType.VarChar,50),
                                   new SqlParameter("@MJIssueDate",SqlDbType.VarChar,50),
                                   new SqlParameter("@MJIssueUserCard",SqlDbType.VarChar,50),
                                   new SqlParameter("@MJWithdrawCardDate",SqlDbType.VarChar,50),
                                   new SqlParameter("@WithdrawDate",SqlDbType.VarChar,50),
                                   new SqlParameter("@LossregDate",SqlDbType.VarChar,50)
                               };
            arp[0].Value = CardNO;
            arp[1].Value = UserNO;
            arp[2].Value = "0";
            arp[3].Value = "10000";
            arp[4].Value = "MthA";
            // A new card starts with a balance of 0 in a Money parameter.
            arp[5].Value = 0;
            // DateTime.Now.ToString() uses the current culture's format, so the text stored in
            // these VarChar columns can differ between machines, unlike the fixed yyyy-MM-01
            // values further down.
            arp[6].Value = DateTime.Now.ToString();
            arp[7].Value = "888888";
            arp[8].Value = youxiaoStart;
            arp[9].Value = youxiaoEnd;
            arp[10].Value = cph;
            arp[11].Value = "00000003FFFFFFFFFFFFFFFFFFFFFFFF";
            arp[12].Value = "0000000000000000";
            arp[13].Value = DateTime.Now.ToString();
            arp[14].Value = "888888";
            arp[15].Value = "00000000000000000000000000000000000000000000000000";
            arp[16].Value = "2";
            arp[17].Value = "00000000000000000000000000000000000000000000000000";
            arp[18].Value = "FFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFF";
            // The withdraw, MJ issue and loss-registration dates are all set to the first day of
            // the current month in yyyy-MM-01 form.
            arp[19].Value = DateTime.Now.ToString("yyyy-MM") + "-01";
            arp[20].Value = DateTime.Now.ToString("yyyy-MM") + "-01";
            arp[21].Value = "888888";
            arp[22].Value = DateTime.Now.ToString("yyyy-MM") + "-01";
            arp[23].Value = DateTime.Now.ToString("yyyy-MM") + "-01";
            arp[24].Value = DateTime.Now.ToString("yyyy-MM") + "-01";

            // Returns the affected-row count from the insert.
            return dbsql.ExecuteSql(strsql, arp);
        }


        /// <summary>
        /// 查询是否用户编号已经在基础资料表存在，确定是更新操作还是插入操作
        /// </summary>
        /// <param name="UserNo"></param>
        /// <returns></returns>
        public int SelectUserNO(string UserNo)
        {
            // A count above 0 means a profile row exists for this user number and
            // UpdateMYJIBENZILAIO or UpdateUserData applies; 0 points to an insert.
            string sqlstr = "select * from  MYJIBENZILIAO where UserNO = '" + EscapeSql(UserNo) + "'";
            int i = dbsql.GetTable(sqlstr).Rows.Count;
            return i;
        }

        /// <summary>
        /// 根据卡号进行查询，确定是执行更新操作，还是插入操作
        /// </summary>
        /// <param name="CardNo"></param>
        /// <returns></returns>
        public int SelectCardNo(string CardNo)
        {

            // Uses the same CardState != 5 filter as IfCardNOExitsbt but returns the count itself,
            // so exceptions here reach the caller instead of turning into false.
            string sqlstr = "SELECT * from MYFAXINGSSUE where CardNO = '" + EscapeSql(CardNo) + "' and CardState != 5";
            int i = dbsql.GetTable(sqlstr).Rows.Count;
            return i;
        }
        #endregion

        #region 战略合作客户
        /// <summary>
        /// 发卡时更改用户基础资料表
        /// </summary>
        public int UpdateUserData(string UserNO, string UserName, string Sex, string DeptName, string TelNumber, string HomeAddress, string CardNO, string CPH, string CarCardType, string CarIssueDate, string CarValidStartDate, string CarValidEndDate, string CarPlace, string CarMemo, string CarValidMachine, string zipCode)
        {
            // The TelNumber argument is written to the MobNumber column, and zipCode replaces
            // whatever value InsertMYJIBENZILIAO stored there.
            string strsql = "Update dbo.MYJIBENZILIAO set UserName=@UserName,Sex=@Sex,DeptName=@DeptName,MobNumber=@TelNumber,HomeAddress=@HomeAddress,CPH=@CPH,zipCode=@zipCode where UserNO=@UserNO";
            SqlParameter[] arp = { 
                                     new SqlParameter("@UserNO",SqlDbType.VarChar,50),
                                     new SqlParameter("@UserName",SqlDbType.VarChar,50),
                                     new SqlParameter("@Sex",SqlDbType.VarChar,50),
                                     new SqlParameter("@DeptName",SqlDbType.VarChar,50), 
                                     new SqlParameter("@TelNumber",SqlDbType.VarChar,50),
                                     new SqlParameter("@HomeAddress",SqlDbType.VarChar,50),
                                     new SqlParameter("@CPH",SqlDbType.VarChar,50),
                                     new SqlParameter("@zipCode",SqlDbType.VarChar,50)
                                 };
            arp[0].Value = UserNO;
            arp[1].Value = UserName;
            arp[2].Value = Sex;
            arp[3].Value = DeptName;
            arp[4].Value = TelNumber;
            arp[5].Value = HomeAddress;
            arp[6].Value = CPH;
            arp[7].Value = zipCode;

            // Returns the affected-row count; 0 means no profile row has that user number.
            int i = dbsql.ExecuteSql(strsql, arp);
            return i;
        }

        /// <summary>
        /// 发卡时插入到用户基础资料表
        /// </summary>
        public int InsertUserData(string UserNO, string UserName, string Sex, string DeptName, string TelNumber, string HomeAddress, string CardNO, string CPH, string CarCardType, string CarIssueDate, string CarValidStartDate, string CarValidEndDate, string CarPlace, string CarMemo, string CarValidMachine, string zipCode)
        {
            // Creates the profile row with the same eight columns UpdateUserData sets, again
            // writing TelNumber to MobNumber, so the two methods can be swapped on the result of
            // SelectUserNO.
            string strsql = "insert into dbo.MYJIBENZILIAO(UserNO,UserName,Sex,DeptName,MobNumber,HomeAddress,CPH,zipCode)";
            strsql += "values(@UserNO,@UserName,@Sex,@DeptName,@TelNumber,@HomeAddress,@CPH,@zipCode)";
            SqlParameter[] arp = { 
                                     new SqlParameter("@UserNO",SqlDbType.VarChar,50),
                                     new SqlParameter("@UserName",SqlDbType.VarChar,50),
                                     new SqlParameter("@Sex",SqlDbType.VarChar,50),
                                     new SqlParameter("@DeptName",SqlDbType.VarChar,50), 
                                     new SqlParameter("@TelNumber",SqlDbType.VarChar,50),
                                     new SqlParameter("@HomeAddress",SqlDbType.VarChar,50),
                                     new SqlParameter("@CPH",SqlDbType.VarChar,50),
                                     new SqlParameter("@zipCode",SqlDbType.VarChar,50)
                                 };
            arp[0].Value = UserNO;
            arp[1].Value = UserName;
            arp[2].Value = Sex;
            arp[3].Value = DeptName;
            arp[4].Value = TelNumber;
            arp[5].Value = HomeAddress;
            arp[6].Value = CPH;
            arp[7].Value = zipCode;

            int i = dbsql.ExecuteSql(strsql, arp);
            return i;
        }
        #endregion
    }
}
