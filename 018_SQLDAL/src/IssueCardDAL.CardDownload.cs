/*
 * Reads and updates the parking card tables behind a download workflow that works one workstation
 * at a time. Queries pick cards, blacklist entries or temporary plates by the character at a
 * workstation's position in DownloadSignal or CPHDownloadSignal, and update methods write those
 * signal strings back. Temporary plates in MYAutoTempDownLoad are kept by AddTemp (delete, then
 * insert), UpdateTempInOut and GetDeleteTemp, which marks the oldest in-rows out. Other methods
 * fetch card, top-up and owner rows, write cancellation and loss records, and add, update or
 * delete operator rows. Every statement goes through the class's dbsql member, and most text
 * values pass through EscapeSql before being quoted into SQL.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using System.Globalization;
using SQLDAL.db;
using Model;
namespace SQLDAL
{
	public partial class IssueCardDAL
	{
		/// <summary>
        ///得到黑名单数据库服务器更新
        /// </summary>
        public DataSet GetBlacklistDCPHDownLoad(int WorkstationNo)
        {
            // The catch blocks here and below rethrow the same exception unchanged, so callers see
            // the original database error with its stack trace.
            try
            {
                StringBuilder strSql = new StringBuilder();
                // T-SQL substring is 1-based, so substring(DownloadSignal, N, 1) reads the Nth
                // character: workstation 3 reads the third flag. If N is past the end of the
                // string, substring returns an empty string and no row matches.
                strSql.Append("Select * from MYBlacklist where substring(DownloadSignal,");
                // Rows flagged '1' at this position with AddDelete='1' are returned; the flag is
                // not cleared here.
                strSql.Append(WorkstationNo.ToString() + ",1)='1' and  AddDelete='1' ");
                DataSet ds = dbsql.GetDataSet(strSql.ToString());
                return ds;
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// BiaoZhi chooses between two card-type filters, and only rows whose flag at WorkstationNo
        /// is still '0' are returned.
        /// </summary>
        public DataSet GetFaXingDownLoad(int BiaoZhi, int WorkstationNo)
        {
            try
            {
                string sqlWhere = "";
                // With BiaoZhi 1, Mth and Fre cards of any number length pass, but Tmp and Opt
                // cards pass only if their trimmed CardNO has exactly 8 characters. Any other
                // value needs the 8-character number for all six listed prefixes, including Str
                // and Cnt.
                if (BiaoZhi == 1)
                {
                    sqlWhere = " and (left(CardType,3)='Mth' or left(CardType,3)='Fre' or ( len(ltrim(rtrim(CardNO)))=8 and (left(CardType,3)='Tmp' or left(CardType,3)='Opt'))) ";
                }
                else
                {
                    sqlWhere = " and ((left(CardType,3)='Mth' or left(CardType,3)='Fre' or left(CardType,3)='Tmp' or left(CardType,3)='Opt' or left(CardType,3)='Str' or left(CardType,3)='Cnt') and len(ltrim(rtrim(CardNO)))=8) ";
                }
                StringBuilder strSql = new StringBuilder();
                // The filter tests the view's CardType column, while CarCardType is the type
                // column that is returned.
                strSql.Append("Select CardNO,CardState,CarCardType, UserNO,CarValidStartDate, CarValidEndDate,CPH, DownloadSignal,CarValidMachine,CPHDownloadSignal from VMYFAXINGSSUEType where left(SubSystem,1)='1' and substring(DownloadSignal,");
                strSql.Append(WorkstationNo.ToString() + ",1)='0' and  CardState='0' ");
                // Ordering by length first and then by text makes numbers sort numerically when
                // they have no leading zeros: "99" comes before "100", although plain text order
                // would put "100" first.
                strSql.Append(sqlWhere + " order by len(CardNO),CardNO");
                DataSet ds = dbsql.GetDataSet(strSql.ToString());
                return ds;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Flag is compared with a single character, so only values 0 to 9 can match; Flag 10
        /// becomes '10' and matches nothing. Example: WorkstationNo 2, Flag 0, iInOut 0 returns
        /// in-rows whose second flag is '0'. iInOut is compared as a number.
        /// </summary>
        public DataSet GetTempDownLoad(int WorkstationNo, int iInOut, int Flag)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("Select * from MYAutoTempDownLoad where  substring(DownloadSignal,");
                strSql.Append(WorkstationNo.ToString() + ",1)='" + Flag.ToString() + "' and  InOut=" + iInOut.ToString() + " ");
                DataSet ds = dbsql.GetDataSet(strSql.ToString());
                return ds;
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// Limits the in-rows (InOut=0) of MYAutoTempDownLoad so that they, added to the count of
        /// active Mth cards, come to no more than 10000.
        /// </summary>
        public void GetDeleteTemp()
        {
            string sqlMth = @"select * from MYFAXINGSSUE where substring(CarCardType,1,3)='Mth' and CardState='0'";
            int numMth = dbsql.GetDataSet(sqlMth).Tables[0].Rows.Count;

            string sqlTemp = "Select * from MYAutoTempDownLoad where InOut=0 ";
            int numTemp = dbsql.GetDataSet(sqlTemp).Tables[0].Rows.Count;

            // Example: 9500 active Mth cards and 700 temporary in-rows give 700 - (10000 - 9500) =
            // 200, so the 200 oldest by InTime are moved out. With 9000 Mth cards the result is
            // -300 and nothing changes.
            int delNum = numTemp - (10000 - numMth);
            if (delNum>0)
            {
                // Ordering by InTime ascending makes top N pick the earliest arrivals.
                string selTop = "select top " + delNum.ToString() + " * from MYAutoTempDownLoad  where InOut=0 order by InTime";
                DataTable dt = dbsql.GetDataSet(selTop).Tables[0];
                foreach (DataRow dr in dt.Rows)
                {
                    // Rows are marked out with InOut=1 rather than deleted. The update matches on
                    // CPH alone, so every row with that plate is changed, not just the selected
                    // one.
                    string delTemp = @"update MYAutoTempDownLoad set InOut=1 where CPH='" + EscapeSql(dr["CPH"].ToString()) + "' ";
                    dbsql.ExecuteSql(delTemp);
                }
            }
        }
        /// <summary>
        /// Removes every temporary row for the plate and returns the value from ExecuteSql.
        /// </summary>
        public int DeleteTemp(string strCPH)
        {
            string delTemp = @"delete from MYAutoTempDownLoad  where CPH='" + EscapeSql(strCPH) + "' ";
            return dbsql.ExecuteSql(delTemp);
        }
        public int AddTemp(string strCPH,DateTime dtInTime)
        {
            // Deleting first keeps at most one row per plate: a plate added again starts over with
            // fresh flags and the new InTime instead of keeping two rows.
            DeleteTemp(strCPH);
            // A new plate starts with fifteen '0' download flags, one per workstation position, so
            // no workstation has taken it yet. InTime is written in the ISO 8601 form
            // yyyy-MM-ddTHH:mm:ss, which the server parses the same way under any language setting.
            string addTemp = @"insert into MYAutoTempDownLoad (CPH,InTime,DownloadSignal,InOut) values ('" + EscapeSql(strCPH) + "','" + dtInTime.ToString("yyyy-MM-dd'T'HH:mm:ss", CultureInfo.InvariantCulture) 
                + "','000000000000000',0)";
            return dbsql.ExecuteSql(addTemp);
        }

        /// <summary>
        /// Parameterised update of the in/out state for every row with the plate; CPH is sent as
        /// VarChar(50).
        /// </summary>
        public int UpdateTempInOut(string strCPH, int iInOut)
        {
            try
            {
                string strSql = @"Update MYAutoTempDownLoad set InOut=@InOut where CPH=@CPH";
                SqlParameter[] parameters  = {
					new SqlParameter("@InOut", SqlDbType.Int),
					new SqlParameter("@CPH", SqlDbType.VarChar,50)};
                parameters[0].Value = iInOut;
                parameters[1].Value = strCPH;


                int status = dbsql.ExecuteSql(strSql, parameters);
                return status;
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// Same card selection as the per-workstation download query, but on the base table and
        /// keyed on CPHDownloadSignal, so plate downloads are tracked apart from card downloads.
        /// Only active Mth, Fre and Str cards are included.
        /// </summary>
        public DataSet GetFaXingCPHDownLoad(int WorkstationNo)
        {
            try
            {
                string sqlWhere = "";
                sqlWhere = " and (left(CarCardType,3)='Mth' or left(CarCardType,3)='Fre' or left(CarCardType,3)='Str') ";
                StringBuilder strSql = new StringBuilder();
                strSql.Append("Select CardNO,CardState,CarCardType, UserNO,CarValidStartDate, CarValidEndDate,CPH, DownloadSignal,CarValidMachine,CPHDownloadSignal from MYFAXINGSSUE where left(SubSystem,1)='1' and substring(CPHDownloadSignal,");
                strSql.Append(WorkstationNo.ToString() + ",1)='0' and  CardState='0' ");
                strSql.Append(sqlWhere + " order by len(CardNO),CardNO");
                DataSet ds = dbsql.GetDataSet(strSql.ToString());
                return ds;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Returns all active Mth, Fre and Str cards of subsystem '1' whatever their download
        /// flags, in the same length-then-text order.
        /// </summary>
        public DataSet GetFaXingDownLoad()
        {
            try
            {
                string sqlWhere = "";
                sqlWhere = " and (left(CarCardType,3)='Mth' or left(CarCardType,3)='Fre' or left(CarCardType,3)='Str') ";
                StringBuilder strSql = new StringBuilder();
                strSql.Append("Select CardNO,CardState,CarCardType, UserNO,CarValidStartDate, CarValidEndDate,CPH, DownloadSignal,CarValidMachine,CPHDownloadSignal from MYFAXINGSSUE where left(SubSystem,1)='1' ");
                strSql.Append(" and  CardState='0' ");
                strSql.Append(sqlWhere + " order by len(CardNO),CardNO");
                DataSet ds = dbsql.GetDataSet(strSql.ToString());
                return ds;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        ///得到服型数据库服务器更新
        /// </summary>
        public DataSet GetFaXingCDownLoad(int BiaoZhi, int WorkstationNo)
        {
            try
            {
                string sqlWhere = "";
                // Same two BiaoZhi filters as GetFaXingDownLoad, but without any workstation flag
                // check, and CardState '3' rows are included as well as '0'.
                if (BiaoZhi == 1)
                {
                    sqlWhere = " and (left(CardType,3)='Mth' or left(CardType,3)='Fre' or ( len(ltrim(rtrim(CardNO)))=8 and (left(CardType,3)='Tmp' or left(CardType,3)='Opt'))) ";
                }
                else
                {
                    sqlWhere = " and ((left(CardType,3)='Mth' or left(CardType,3)='Fre' or left(CardType,3)='Tmp' or left(CardType,3)='Opt' or left(CardType,3)='Str' or left(CardType,3)='Cnt') and len(ltrim(rtrim(CardNO)))=8) ";
                }
                StringBuilder strSql = new StringBuilder();
                strSql.Append("Select CardNO,CardState,CarCardType, UserNO,CarValidStartDate, CarValidEndDate,CPH, DownloadSignal,CarValidMachine,CPHDownloadSignal from VMYFAXINGSSUEType where left(SubSystem,1)='1'");
                strSql.Append(" and (CardState='0' or CardState='3') ");
                strSql.Append(sqlWhere + " order by len(CardNO),CardNO");
                DataSet ds = dbsql.GetDataSet(strSql.ToString());
                return ds;
            }
            catch
            {
                throw;
            }
        }
		/// <summary>
		/// 查询数据库信息
		/// </summary>
        public DataSet GetFaXing(string CarNo)
        {
            try
            {
                // Returns the view row(s) for one card number; an unknown number gives a DataSet
                // whose table has no rows.
                string strSql = "select * from VMYFAXINGSSUE where CardNO='" + EscapeSql(CarNo) + "'";
                DataSet ds = dbsql.GetDataSet(strSql);
                return ds;
            }
            catch
            {
                throw;
            }
        }
		/// <summary>
		/// 查询数据库信息
		/// </summary>
        public DataSet GetCZ(string CarNo)
        {
            try
            {
                // Newest NewEndDate first, so row 0 of the result holds the latest end date for
                // the card.
                string strSql = "select * from jjcricMONEY where CardNO='" + EscapeSql(CarNo) + "' Order by NewEndDate desc";
                DataSet ds = dbsql.GetDataSet(strSql);
                return ds;
            }
            catch
            {
                throw;
            }
        }
		/// <summary>
		/// 查询数据库信息
		/// </summary>
        public DataSet GetFaGS(string CarNo)
        {
            try
            {
                // Same lookup as GetFaXing but against the RVMYFAXINGSSUE view.
                string strSql = "select * from RVMYFAXINGSSUE where CardNO='" + EscapeSql(CarNo) + "'";
                DataSet ds = dbsql.GetDataSet(strSql);
                return ds;
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        ///查询数据库信息
        /// </summary>
        public DataSet GetLost(string strState)
        {
            try
            {
                // The workstation position comes from PubVal.iWorkstationNo rather than a
                // parameter, so the result depends on that value at call time. Only rows with
                // CaRFailOKNO '0' and a '0' flag at that position are listed.
                string strSql = "Select CardNO,CarCardType,UserName,CPH,DeptName, CarValidStartDate,CarValidEndDate,Balance,CarType,CarPlace , CardState From vMyfaxingssue  Where CardState='" + EscapeSql(strState) + "' and left(SubSystem,1)='1' and CaRFailOKNO='0' and substring(DownloadSignal," + PubVal.iWorkstationNo.ToString() + ",1)='0'  ORDER BY CardState";
                DataSet ds = dbsql.GetDataSet(strSql);
                return ds;
            }
            catch
            {
                throw;
            }
        }
        public DataSet GetRLost(string strState)
        {
            try
            {
                // Unlike GetLost, there is no CaRFailOKNO or download-flag condition: every
                // subsystem-'1' card in the given state is returned.
                string strSql = "Select CardNO,CarCardType,UserName,CPH,DeptName, CarValidStartDate,CarValidEndDate,Balance,CarType,CarPlace , CardState From vMyfaxingssue  Where CardState='" + EscapeSql(strState) + "' and left(SubSystem,1)='1'  ORDER BY CardState";
                DataSet ds = dbsql.GetDataSet(strSql);
                return ds;
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        ///停车场设置
        /// </summary>
        public DataSet GetParking()
        {
            // Returns every row of MYGANGWEIKOUSET with no filter.
            string strSql = "Select * From MYGANGWEIKOUSET";
            DataSet ds = dbsql.GetDataSet(strSql);
            return ds;
        }
        /// <summary>
        ///修改下载
        /// </summary>
        public int GetDownLoad(string strDown, string strCardLossMachine, string strCardNO)
        {
            // Despite the name, this writes: it replaces the whole DownloadSignal string and
            // CardLossMachine for the card and returns the value from ExecuteSql.
            string strSql = "update MYFAXINGSSUE set DownloadSignal ='" + EscapeSql(strDown) + "' ,CardLossMachine='" + EscapeSql(strCardLossMachine) + "' where CardNO='" + EscapeSql(strCardNO) + "'";
            return dbsql.ExecuteSql(strSql);
        }
        /// <summary>
        /// 得到库中当前状态为5的记录
        /// </summary>
        public DataSet GetOutCard(int DownloadSignal)
        {
            try
            {
                // The DownloadSignal argument is used as a character position, not as a signal
                // string. CardState is compared with the number 5 here, while other queries
                // compare it with a quoted character.
                string sql = "Select * from MYFAXINGSSUE where  substring(DownloadSignal," + DownloadSignal.ToString() + ",1)='0' and left(SubSystem,1)='1' and CardState=5";
                DataSet ds = dbsql.GetDataSet(sql);
                return ds;
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// 得到库中当前状态为5的记录
        /// </summary>
        public DataSet GetOutCPHCard(int DownloadSignal)
        {
            try
            {
                // Same as GetOutCard but reads the flag from CPHDownloadSignal.
                string sql = "Select * from MYFAXINGSSUE where  substring(CPHDownloadSignal," + DownloadSignal.ToString() + ",1)='0' and left(SubSystem,1)='1' and CardState=5";
                DataSet ds = dbsql.GetDataSet(sql);
                return ds;
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// 更改当前状态为5的记录
        /// </summary>
        public int UpdateOutCard(string subSystem, string CardNo)
        {
            try
            {
                // The same subSystem string is written into both DownloadSignal and
                // CPHDownloadSignal, so after this call the card and plate flags for the card are
                // equal.
                string sql = "update Myfaxingssue set DownloadSignal='" + EscapeSql(subSystem) + "',CPHDownloadSignal='" + EscapeSql(subSystem) + "' where CardNO='" + EscapeSql(CardNo) + "'";
                return dbsql.ExecuteSql(sql);
            }
            catch
            {
                throw;
            }
        }
        public DataTable ReturnJibenZiliao(string UserNO)
        {
            string TabName;
            TabName = "select * from MYJIBENZILIAO where userno = '" + EscapeSql(UserNO) + "'";
            DataSet dataset1 = dbsql.GetDataSet(TabName);
            // Returns the first table of the result, which has no rows when the user number is
            // unknown.
            return dataset1.Tables[0];
        }
        public DataTable ReturnFaXing(string CardNO, string UserNO)
        {
            string TabName;
            // Both UserNO and CardNO must match, so a card number that belongs to another user
            // gives an empty table.
            TabName = "select * from MYFAXINGSSUE where UserNO = '" + EscapeSql(UserNO) +"' and cardNO = '"+ EscapeSql(CardNO) +"'";
            DataSet dataset1 = dbsql.GetDataSet(TabName);
            return dataset1.Tables[0];
        }
        public int InsertCancel(string UserNO, string CardNO, string UserName, string Sex, string HomeAddress, string DeptName, string TelNumber, string MobNumber, string IssueUserCard, string CPH, string CarCardType, string CarIssueDate, string CarIssueUserCard, string Balance, string CarValidStartDate, string CarValidEndDate,string CancelCardNO,string CancelTime,string CancelUserName)
        {
            String strSql;
            strSql = "insert into dbo.MYCarCancelTable(UserNO,CardNO,UserName,Sex,HomeAddress,DeptName,TelNumber,MobNumber,IssueUserCard,CPH,CarCardType";
  strSql += ",CarIssueDate,CarIssueUserCard,Balance,CarValidStartDate,CarValidEndDate,CancelCardNO,CancelTime,CancelUserName)values(@UserNO,@CardNO,@UserName,@Sex,@HomeAddress,@DeptName,@TelNumber,@MobNumber,@IssueUserCard,@CPH,@CarCardType";
  strSql += ",@CarIssueDate,@CarIssueUserCard,@Balance,@CarValidStartDate,@CarValidEndDate,@CancelCardNO,@CancelTime,@CancelUserName)";
  // The parameters are filled by index below, so their order must stay in step with this array;
  // adding a column means changing the SQL text, the array and the index list together.
  SqlParameter[] parameters  = {
					new SqlParameter("UserNO", SqlDbType.VarChar,50),
					new SqlParameter("CardNO", SqlDbType.VarChar,50),
					new SqlParameter("UserName", SqlDbType.VarChar,50),
					new SqlParameter("Sex", SqlDbType.VarChar,10),
					new SqlParameter("HomeAddress", SqlDbType.VarChar,200),
					new SqlParameter("DeptName", SqlDbType.VarChar,200),
					new SqlParameter("TelNumber", SqlDbType.VarChar,40),
					new SqlParameter("MobNumber", SqlDbType.VarChar,40),
					new SqlParameter("IssueUserCard", SqlDbType.VarChar,30),
					new SqlParameter("CPH", SqlDbType.VarChar,20),
					new SqlParameter("CarCardType", SqlDbType.VarChar,20),
					new SqlParameter("CarIssueDate", SqlDbType.VarChar,30),
					new SqlParameter("CarIssueUserCard", SqlDbType.VarChar,30),
					new SqlParameter("Balance", SqlDbType.Money,30),
					new SqlParameter("CarValidStartDate", SqlDbType.VarChar,30),
					new SqlParameter("CarValidEndDate", SqlDbType.VarChar,30),
					new SqlParameter("CancelCardNO", SqlDbType.VarChar,50),
					new SqlParameter("CancelTime", SqlDbType.VarChar,30),
					new SqlParameter("CancelUserName", SqlDbType.VarChar,50)};
            parameters[0].Value = UserNO;
            parameters[1].Value = CardNO;
            parameters[2].Value = UserName;
            parameters[3].Value = Sex;
            parameters[4].Value = HomeAddress;
            parameters[5].Value = DeptName;
            parameters[6].Value = TelNumber;
            parameters[7].Value = MobNumber;
            parameters[8].Value = IssueUserCard;
            parameters[9].Value = CPH;
            parameters[10].Value = CarCardType;
            parameters[11].Value = CarIssueDate;
            parameters[12].Value = CarIssueUserCard;
            // Balance arrives as a string but goes into a Money parameter, so it must be
            // convertible to a decimal when the command runs.
            parameters[13].Value = Balance;
            parameters[14].Value = CarValidStartDate;
            parameters[15].Value = CarValidEndDate;
            parameters[16].Value = CancelCardNO;
            parameters[17].Value = CancelTime;
            parameters[18].Value = CancelUserName;

            int status = dbsql.ExecuteSql(strSql, parameters);
            return status;
        }
        public int UpdateTKDownLoad(string CarNo,string Down)
        {
            try
            {
                // Replaces the whole DownloadSignal string for one card; to change a single
                // workstation's flag, the caller passes the full string with that character
                // changed.
                string strSql = "Update MYFAXINGSSUE set DownloadSignal=@DownloadSignal where CardNO=@CardNO";
                SqlParameter[] parameters  = {
					new SqlParameter("@DownloadSignal", SqlDbType.VarChar,50),
					new SqlParameter("@CardNO", SqlDbType.VarChar,30)};
                parameters[0].Value = Down;
                parameters[1].Value = CarNo;


                int status = dbsql.ExecuteSql(strSql, parameters);
                return status;
            }
            catch
            {
                throw;
            }
        }
		/// <summary>
		///查询数据库信息
		/// </summary>
		public DataSet GetJLost(string strState)
		{
			try
			{				
				// Same as GetLost except that CaRFailOKNO is compared with the number 0 instead of
				// the character '0'.
				string strSql="Select CardNO,CarCardType,UserName,CPH,DeptName, CarValidStartDate,CarValidEndDate,Balance,CarType,CarPlace , CardState From vMyfaxingssue Where CardState='"+ EscapeSql(strState)+ "' AND CaRFailOKNO=0 and left(SubSystem,1)='1' and substring(DownloadSignal," + PubVal.iWorkstationNo.ToString() + ",1)='0'   ORDER BY CardState";
                DataSet ds = dbsql.GetDataSet(strSql);
				return ds;
			}
			catch
			{
				throw;
			}
			
		}
		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int AddLost(LostModel model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("insert into MYICLOST(");
			strSql.Append("CardNO,LossregDate,OperatorCardNO,CardState,CarLostOKID,CarLostOKNO,CarUnLostOKNO,MJLostOKID,MJLostOKNO,MJUnLostOKNO,CarOptCard)");
			strSql.Append(" values (");
			strSql.Append("@CardNO,@LossregDate,@OperatorCardNO,@CardState,@CarLostOKID,@CarLostOKNO,@CarUnLostOKNO,@MJLostOKID,@MJLostOKNO,@MJUnLostOKNO,@CarOptCard)");
			// Parameters are set by index, so this order must match the column list above.
			// LossregDate is sent as a DateTime, not as text.
			SqlParameter[] parameters = {
					new SqlParameter("@CardNO", SqlDbType.VarChar,30),
					new SqlParameter("@LossregDate", SqlDbType.DateTime),
					new SqlParameter("@OperatorCardNO", SqlDbType.VarChar,30),
					new SqlParameter("@CardState", SqlDbType.Char,1),
					new SqlParameter("@CarLostOKID", SqlDbType.Char,32),
					new SqlParameter("@CarLostOKNO", SqlDbType.Bit,1),
					new SqlParameter("@CarUnLostOKNO", SqlDbType.Bit,1),
					new SqlParameter("@MJLostOKID", SqlDbType.Char,256),
					new SqlParameter("@MJLostOKNO", SqlDbType.Bit,1),
					new SqlParameter("@MJUnLostOKNO", SqlDbType.Bit,1),
					new SqlParameter("@CarOptCard", SqlDbType.Bit,1)};
			parameters[0].Value = model.CardNO;
			parameters[1].Value = model.LossregDate;
			parameters[2].Value = model.OperatorCardNO;
			parameters[3].Value = model.CardState;
			parameters[4].Value = model.CarLostOKID;
			parameters[5].Value = model.CarLostOKNO;
			parameters[6].Value = model.CarUnLostOKNO;
			parameters[7].Value = model.MJLostOKID;
			parameters[8].Value = model.MJLostOKNO;
			parameters[9].Value = model.MJUnLostOKNO;
			parameters[10].Value = model.CarOptCard;

			int status = dbsql.ExecuteSql(strSql.ToString(), parameters);
			return status;
        }
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int AddOperator(IssueCardModel model)
        {
            // An existing CardNO decides between insert and update, so each call leaves at most
            // one operator row per card that did not exist before.
            DataTable dt = dbsql.GetTable("select CardNO from Mycaozuoyuan where CardNO='" + EscapeSql(model.CardNO) + "'");
            if (dt.Rows.Count == 0)
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("insert into mycaozuoyuan(");
                strSql.Append("CardNO,CardType,UserNO,UserName,DeptName,Pwd,CardState,UserLevel)");
                strSql.Append(" values (");
                strSql.Append("@CardNO,@CardType,@UserNO,@UserName,@DeptName,@Pwd,@CardState,@UserLevel)");
                SqlParameter[] parameters = {
					new SqlParameter("@CardNO", SqlDbType.VarChar,30),
					new SqlParameter("@CardType", SqlDbType.VarChar,20),
					new SqlParameter("@UserNO", SqlDbType.VarChar,30),
					new SqlParameter("@UserName", SqlDbType.VarChar,50),
					new SqlParameter("@DeptName", SqlDbType.VarChar,200),
					new SqlParameter("@Pwd", SqlDbType.VarChar,50),
					new SqlParameter("@CardState", SqlDbType.Int),
					new SqlParameter("@UserLevel", SqlDbType.Int)};
                parameters[0].Value = model.CardNO;
                // The operator's CardType is taken from the model's CarCardType.
                parameters[1].Value = model.CarCardType;
                parameters[2].Value = model.UserNO;
                parameters[3].Value = model.UserName;
                parameters[4].Value = model.DeptName;
                // A new operator gets an empty password, CardState 0 and UserLevel 2.
                parameters[5].Value = "";
                parameters[6].Value = 0;
                parameters[7].Value = 2;

                int status = dbsql.ExecuteSql(strSql.ToString(), parameters);
                return status;
            }
            else
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("update mycaozuoyuan ");
                // Only UserNO, UserName and DeptName are overwritten for an existing operator;
                // Pwd, CardState, UserLevel and CardType keep their stored values.
                strSql.Append("set UserNO='" + EscapeSql(model.UserNO) + "',UserName='" + EscapeSql(model.UserName) + "',DeptName='" + EscapeSql(model.DeptName) + "' where CardNO='" + EscapeSql(model.CardNO) + "'");
                return dbsql.ExecuteSql(strSql.ToString());
            }
        }
        /// <summary>
        /// 删除一条操作员信息
        /// </summary>
        public int DelOperator(string sCardNO)
        {
            // Deletes every operator row with this card number and returns the value from
            // ExecuteSql.
            return dbsql.ExecuteSql("delete from mycaozuoyuan where CardNO = '" + EscapeSql(sCardNO) + "'");
        }
	}
}
