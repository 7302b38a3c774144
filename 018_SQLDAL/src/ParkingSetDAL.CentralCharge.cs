/*
 * Reads and writes parking records through the shared dbsql helper: automatic plate settings in
 * MYZBPARKAutoCPH, entry records in MYCARCOMERECORD (read through the view vMycarcomerecord), exit
 * records in MYCARGOOUTRECORD, the lane table MYGANGWEIKOUSET and the issuer table MYFAXINGSSUE.
 * Most methods build SQL text, bind SqlParameter values and pass both to dbsql. Writers return the
 * affected count, or true when that count is above zero; readers return a DataSet, the first
 * DataTable or a row count. Many plate lookups drop the plate's first character and wrap the rest
 * in %, so plates that differ only in their leading character match each other. AddCentralCharge
 * derives the StayTime text through the private GetStayTime before it inserts an exit record.
 */
using SQLDAL.db;
using Model;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;

namespace SQLDAL
{
    /// <summary>
    /// 数据访问类:ParkingSetDAL  车道工作方式写入数据库
    /// </summary>
    public partial class ParkingSetDAL
    {
        #region  Method
        /// <summary>
        /// 增加一条数据
        /// </summary>
        /// <returns>返回自增字段ID</returns>
        public int AddAutoCPHDZ(Model.MYZBPARKAutoCPHModel model)
        {
            // Replaces instead of duplicating: it first deletes any enabled row with the same CPH,
            // then inserts the new row. After a successful call the new row is the only enabled
            // row for that CPH; disabled rows with that CPH are kept.
            StringBuilder strSql=new StringBuilder();
            strSql.Append("delete from MYZBPARKAutoCPH ");
            strSql.Append(" where CPH=@CPH and Enable=1");

            SqlParameter[] parameters = {
            new SqlParameter("@CPH", SqlDbType.VarChar,50)};
            parameters[0].Value = model.CPH;  

            // The delete count j is not checked, so the insert runs whether zero, one or several
            // old rows were removed.
            int j = dbsql.ExecuteSql(strSql.ToString(), parameters);
            strSql=new StringBuilder();
            strSql.Append("insert into MYZBPARKAutoCPH(");
            strSql.Append("CPH,Address,Favorable,Manner,OutHour,OutDayNo,Enable,PCName,OptTime,Operator)");
            strSql.Append(" values (");
            strSql.Append("@CPH,@Address,@Favorable,@Manner,@OutHour,@OutDayNo,@Enable,@PCName,@OptTime,@Operator)");
            // Appending select @@IDENTITY makes the same batch return the identity value created
            // by the insert, and GetSingle hands it back as one object.
            strSql.Append(";select @@IDENTITY");
            SqlParameter[] parlist={
					new SqlParameter("@CPH",SqlDbType.VarChar,50),
					new SqlParameter("@Address",SqlDbType.VarChar,256),
					new SqlParameter("@Favorable",SqlDbType.Money,8),
					new SqlParameter("@Manner",SqlDbType.VarChar,50),
					new SqlParameter("@OutHour",SqlDbType.Money,8),
					new SqlParameter("@OutDayNo",SqlDbType.Money,8),
					new SqlParameter("@Enable",SqlDbType.Bit,1),
					new SqlParameter("@PCName",SqlDbType.VarChar,50),
					new SqlParameter("@OptTime",SqlDbType.DateTime),
                    new SqlParameter("@Operator",SqlDbType.VarChar,50)};
			parlist[0].Value = model.CPH;
			parlist[1].Value = model.Address;
			parlist[2].Value = model.Favorable;
			parlist[3].Value = model.Manner;
			parlist[4].Value = model.OutHour;
			parlist[5].Value = model.OutDayNo;
			// The bool Enable becomes 0 or 1 through Convert.ToInt32 before it is bound to the bit
			// column.
			parlist[6].Value = System.Convert.ToInt32(model.Enable);
			parlist[7].Value = model.PCName;
			parlist[8].Value = model.OptTime;
            parlist[9].Value = model.Operator;

            object obj = dbsql.GetSingle(strSql.ToString(), parlist);
            // A null scalar becomes 0, so callers get 0 when no identity value came back; any
            // other value is converted to int.
            if (obj == null)
            {
                return 0;
            }
            else
            {
                return Convert.ToInt32(obj);
            }
        }
        /// <summary>
        /// 删除自动车牌设置
        /// </summary>
        public bool DeleteAutoCPHDZ(int ID)
        {
            // Deletes by ID alone, whatever the Enable flag. The method returns true when at least
            // one row was removed and false when no row had that ID.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from MYZBPARKAutoCPH ");
            strSql.Append(" where ID=@ID");

            SqlParameter[] parameters = {
					new SqlParameter("@ID", SqlDbType.Int,4)			};
            parameters[0].Value = ID;
            int j = dbsql.ExecuteSql(strSql.ToString(), parameters);
            if (j > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// 获取自动车牌设置
        /// </summary>
        public DataSet GetAutoCPHDZ(string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select ID,CPH,Address,Favorable,Manner,OutHour,OutDayNo,Enable,PCName,OptTime,Operator ");
            strSql.Append(" FROM MYZBPARKAutoCPH ");
            // strWhere is appended verbatim after "where", so it must be a complete SQL condition.
            // An empty or all-whitespace string returns the whole table, and a null string throws
            // at Trim.
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            // Newest settings come first because rows are ordered by OptTime descending.
            strSql.Append(" order by OptTime desc");
            return dbsql.Query(strSql.ToString());
        }
        /// <summary>
        /// 批量更新车牌设置
        /// </summary>
        public bool UpdateAutoCPHDZ(bool bEnable,string strCPH)
        {
            // Bulk switch: only rows that are currently enabled (@Enable1 is fixed to true) and
            // whose CPH contains strCPH without its first character are touched. Passing false
            // disables all of them.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update MYZBPARKAutoCPH set ");
            strSql.Append("Enable=@Enable");
            strSql.Append(" where CPH like @CPH and Enable=@Enable1");
            SqlParameter[] parameters = {
					new SqlParameter("@Enable", SqlDbType.Bit,1),
					new SqlParameter("@CPH", SqlDbType.VarChar,50),
					new SqlParameter("@Enable1", SqlDbType.Bit,1)};
            parameters[0].Value = Convert.ToInt32(bEnable);
            // Example: strCPH "A12345" becomes "%12345%", which matches "A12345", "B12345" and any
            // longer plate containing "12345". A one-character strCPH gives "%%", which matches
            // every CPH.
            parameters[1].Value = "%" + strCPH.Substring(1) + "%";
            parameters[2].Value = true;

            int j = dbsql.ExecuteSql(strSql.ToString(), parameters);
            if (j > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// 单独更新车牌设置
        /// </summary>
        public bool UpdateAutoCPHDZ(string strCPH,int ID)
        {
            // Re-enables a single row: it must have this ID, still be disabled (@Enable1 is 0) and
            // have a CPH that matches the pattern. The method returns false when the row is
            // already enabled or the ID and plate do not agree.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update MYZBPARKAutoCPH set ");
            strSql.Append("Enable=@Enable");
            strSql.Append(" where CPH like @CPH and Enable=@Enable1 and ID=@ID");
            SqlParameter[] parameters = {
					new SqlParameter("@Enable", SqlDbType.Bit,1),
					new SqlParameter("@CPH", SqlDbType.VarChar,50),
					new SqlParameter("@Enable1", SqlDbType.Bit,1),
                    new SqlParameter("@ID",SqlDbType.Int)};
            // Enable is forced to 1 here; this overload only ever switches a row on.
            parameters[0].Value = 1;
            parameters[1].Value = "%" + strCPH.Substring(1) + "%";
            parameters[2].Value = 0;
            parameters[3].Value = ID;

            int j = dbsql.ExecuteSql(strSql.ToString(), parameters);
            if (j > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// 中央收费更新需要使用的函数
        /// </summary>
        public DataTable GetCentraCharge(string CPH,string where)
        {
            // Only entry rows whose CardType starts with 'Tmp' or 'Mth' and whose BigSmall is 0
            // are listed, newest InTime first. The where text is appended after "and", so callers
            // must pass a non-empty SQL condition.
            string strSql = "select * from vMycarcomerecord where (left(CardType,3)='Tmp' or left(CardType,3)='Mth') and BigSmall=0 and CPH like @CPH and "+where+" order by InTime desc";
            SqlParameter[] parameters = {
					new SqlParameter("@CPH", SqlDbType.VarChar)};
            // Unlike most plate lookups in this class, the full CPH is wrapped without dropping
            // its first character, so "A12345" becomes "%A12345%".
            parameters[0].Value = "%" + CPH + "%";

            // Only the first table of the returned DataSet is used.
            return dbsql.Query(strSql, parameters).Tables[0];
        }
        /// <summary>
        /// 中央收费更新
        /// </summary>
        public bool AddCentralCharge(OutNameModel model)
        {
            // StayTime is computed before the insert from the same InTime and OutTime that are
            // stored; GetStayTime has a worked example.
            string strStayTime = GetStayTime(model.InTime, model.OutTime);

            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into MYCARGOOUTRECORD(");
            strSql.Append("CardNO,CPH,CardType,InTime,OutTime,InGateName,OutGateName,InOperatorCard,OutOperatorCard,InOperator,OutOperator,InPic,InUser,OutPic,OutUser,ZJPic,SFJE,Balance,YSJE,SFTime,SFOperator,SFOperatorCard,SFGate,OvertimeSymbol,OvertimeSFTime,OvertimeSFJE,CarparkNO,BigSmall,FreeReason,StayTime,Temp5,bDZ,strDZ)");
            strSql.Append(" values (");
            strSql.Append("@CardNO,@CPH,@CardType,@InTime,@OutTime,@InGateName,@OutGateName,@InOperatorCard,@OutOperatorCard,@InOperator,@OutOperator,@InPic,@InUser,@OutPic,@OutUser,@ZJPic,@SFJE,@Balance,@YSJE,@SFTime,@SFOperator,@SFOperatorCard,@SFGate,@OvertimeSymbol,@OvertimeSFTime,@OvertimeSFJE,@CarparkNO,@BigSmall,@FreeReason,@StayTime,@Temp5,@bDZ,@strDZ)");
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
					new SqlParameter("@StayTime", SqlDbType.VarChar,30),
                    new SqlParameter("@Temp5",SqlDbType.VarChar,50),
					new SqlParameter("@bDZ", SqlDbType.Bit),
					new SqlParameter("@strDZ", SqlDbType.VarChar,500)};
            parameters[0].Value = model.CardNO;
            parameters[1].Value = model.CPH;
            parameters[2].Value = model.CardType;
            parameters[3].Value = model.InTime;
            // OutTime is bound as text formatted to whole seconds, so any fractional seconds are
            // dropped. InTime is bound as the DateTime value itself.
            parameters[4].Value = model.OutTime.ToString("yyyy-MM-dd HH:mm:ss");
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
            // CarparkNO comes from the shared static Model.PubVal.iParkingNo, not from the model,
            // so every row is stamped with the parking number configured at the time of the call.
            parameters[26].Value = Model.PubVal.iParkingNo;
            parameters[27].Value = model.BigSmall;
            parameters[28].Value = model.FreeReason;
            parameters[29].Value = strStayTime;
            parameters[30].Value = model.Temp5;
            parameters[31].Value = model.bDZ;
            parameters[32].Value = model.strDZ;

            // Returns true when the insert affected at least one row.
            int j = dbsql.ExecuteSql(strSql.ToString(), parameters);
            if (j > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// 脱机操作 InTime 修改 车辆进场记录表
        /// </summary>
        public bool UpdateCentralCharge(string strCardNO, DateTime dtIn)
        {
            // Every entry record with this card number gets the new InTime and the fixed SFGate
            // label, not only the latest one. The method returns false when no record has the card
            // number.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update MYCARCOMERECORD set ");
            strSql.Append("InTime=@InTime,SFGate=@SFGate");
            strSql.Append(" where CardNO=@CardNO");
            SqlParameter[] parameters = {
					new SqlParameter("@InTime", SqlDbType.DateTime),
					new SqlParameter("@SFGate", SqlDbType.VarChar,100),
					new SqlParameter("@CardNO", SqlDbType.VarChar,30)};
            parameters[0].Value = dtIn;
            parameters[1].Value = "中央收费";
            parameters[2].Value = strCardNO;

            int j = dbsql.ExecuteSql(strSql.ToString(), parameters);
            if (j > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// 中央收费更新需要使用的函数
        /// </summary>
        public DataTable GetCentralCharge(string strCPH)
        {
            // Matches CPH exactly. A null strCPH becomes "", so only rows with an empty CPH can
            // match.
            string strSql = "select * from vMycarcomerecord where  CPH=@CPH order by InTime desc";
            SqlParameter[] parameters = {
					new SqlParameter("@CPH", SqlDbType.VarChar)};
            parameters[0].Value = strCPH ?? "";

            return dbsql.Query(strSql, parameters).Tables[0];
        }
        /// <summary>
        /// 按卡号中央收费更新需要使用的函数
        /// </summary>
        public DataTable GetNoCentralCharge(string strCPH)
        {
            // The value passed as strCPH is compared with the CardNO column, and rows come back
            // newest InTime first.
            string strSql = "select * from vMycarcomerecord where  CardNO=@CardNO order by InTime desc";
            SqlParameter[] parameters = {
					new SqlParameter("@CardNO", SqlDbType.VarChar)};
            parameters[0].Value = strCPH ?? "";

            return dbsql.Query(strSql, parameters).Tables[0];
        }
        /// <summary>
        /// 根据车牌及进场时间查询出场表
        /// </summary>
        public int GetOffLineOut(string CPH, DateTime dtIn)
        {
            StringBuilder strSql = new StringBuilder();
            // Only the number of matching exit rows is used; the selected columns are discarded.
            strSql.Append("select * FROM MYCARGOOUTRECORD where CPH=@CPH and InTime=@InTime");
            SqlParameter[] parameters = {
					new SqlParameter("@CPH", SqlDbType.VarChar),
					new SqlParameter("@InTime", SqlDbType.VarChar)};
            parameters[0].Value = CPH ?? "";
            // dtIn is sent as its ToString() text through a VarChar parameter, so the server
            // converts that text when it compares it with InTime.
            parameters[1].Value = dtIn.ToString();

            // Returns 0 when no exit record has this plate and entry time.
            return dbsql.Query(strSql.ToString(), parameters).Tables[0].Rows.Count;
        }
        /// <summary>
        /// 进场脱机后修改 车辆进场记录表
        /// </summary>
        public int UpdateIn(AdmissionModel model)
        {
            try
            {
                // The update targets the exit-record table. It rewrites only the entry-side gate
                // and operator fields of rows with a fuzzy plate match and an exact entry time.
                string sSQL = "update MYCARGOOUTRECORD set InGateName=@InGateName,InOperatorCard=@InOperatorCard,InOperator=@InOperator"
                    +" where CPH like @CPH and InTime=@InTime";
                SqlParameter[] parameters = {
					new SqlParameter("@InGateName", SqlDbType.VarChar),
					new SqlParameter("@InOperatorCard", SqlDbType.VarChar),
					new SqlParameter("@InOperator", SqlDbType.VarChar),
					new SqlParameter("@CPH", SqlDbType.VarChar),
					new SqlParameter("@InTime", SqlDbType.VarChar)};
                // Null gate and operator values are stored as empty strings, not NULL.
                parameters[0].Value = model.InGateName ?? "";
                parameters[1].Value = model.InOperatorCard ?? "";
                parameters[2].Value = model.InOperator ?? "";
                // Same pattern rule as elsewhere: "A12345" becomes "%12345%".
                parameters[3].Value = "%" + model.CPH.Substring(1) + "%";
                parameters[4].Value = model.InTime.ToString();

                return dbsql.ExecuteSql(sSQL, parameters);
            }
            catch
            {
                // A bare throw rethrows the original exception with its stack trace, so it behaves
                // as if there were no handler.
                throw;
            }
        }
        /// <summary>
        /// 按条件删除进出记录
        /// </summary>
        /// <param name="iBigSmall"></param>
        public int DeleteInOutCPH(string CardNo,int iBigSmall,DateTime dtIn)
        {
            try
            {
                // Card numbers of six characters or fewer skip the database and return 0.
                if (CardNo.Length > 6)
                {
                    string sSQL = "INSERT INTO MYCARGOOUTRECORD (CardNO,CPH,CardType,InTime,OutTime,InGateName,OutGateName,InOperatorCard,OutOperatorCard,InOperator,OutOperator,InPic,InUser,OutPic,OutUser,ZJPic,SFJE,Balance,YSJE,SFTime,SFOperator,SFOperatorCard,SFGate,OvertimeSymbol,OvertimeSFTime,OvertimeSFJE,CarparkNO,BigSmall,FreeReason,StayTime,Temp1,Temp2,Temp3,Temp4,Temp5) SELECT CardNO,CPH,CardType,InTime,OutTime,InGateName,OutGateName,InOperatorCard,OutOperatorCard,InOperator,OutOperator,InPic,InUser,OutPic,OutUser,ZJPic,SFJE,Balance,YSJE,SFTime,SFOperator,SFOperatorCard,SFGate,OvertimeSymbol,OvertimeSFTime,OvertimeSFJE,CarparkNO,BigSmall,FreeReason,StayTime,Temp1,Temp2,Temp3,Temp4,Temp5 FROM MYCARCOMERECORD ";
                    // One batch copies the matching entry rows into the exit table and then
                    // deletes them with the same conditions. The copy must come before the delete,
                    // or the rows would be lost. len(CPH) limits matches to plates of the same
                    // length, and only entries strictly earlier than dtIn are moved.
                    sSQL += " WHERE CPH like @CPH and len(CPH)=" + CardNo.Length.ToString() + " and BigSmall=" + iBigSmall.ToString() + " and InTime<@InTime DELETE FROM MYCARCOMERECORD WHERE CPH like @CPH and len(CPH)=" + CardNo.Length.ToString() + " and BigSmall=" + iBigSmall.ToString() + " and InTime<@InTime";
                    SqlParameter[] parameters = {
					new SqlParameter("@CPH", SqlDbType.VarChar),
					new SqlParameter("@InTime", SqlDbType.VarChar)};
                    // Example: CardNo "A123456" (7 characters) gives "%123456%" together with
                    // len(CPH)=7, so "B123456" matches but "B1234567" does not.
                    parameters[0].Value = "%" + CardNo.Substring(1) + "%";
                    parameters[1].Value = dtIn.ToString();
                    // Returns whatever count ExecuteSql reports for the combined insert and delete
                    // batch.
                    return dbsql.ExecuteSql(sSQL, parameters);
                }
                return 0;
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// 查询车牌进出数量
        /// </summary>
        public int GetInOutCPHCount(string CardNo, int iBigSmall, DateTime dtIn)
        {
            try
            {
                // As in DeleteInOutCPH, card numbers of six characters or fewer return 0 without a
                // query.
                if (CardNo.Length > 6)
                {
                    int iRowCount = 0;//无进场数

                    string strSql = "SELECT * FROM MYCARCOMERECORD ";
                    strSql += " WHERE CPH like @CPH and BigSmall=" + iBigSmall.ToString() + " and InTime=@InTime";
                    SqlParameter[] parameters = {
					new SqlParameter("@CPH", SqlDbType.VarChar),
					new SqlParameter("@InTime", SqlDbType.VarChar)};
                    parameters[0].Value = "%" + CardNo.Substring(1) + "%";
                    parameters[1].Value = dtIn.ToString();

                    // The entry table is checked first, using the fuzzy plate match, the exact
                    // entry time and BigSmall.
                    iRowCount = dbsql.Query(strSql, parameters).Tables[0].Rows.Count;
                    // The exit table is checked only when the entry table has no match, so the
                    // result comes from one table and is never a sum. Example: 0 entry rows and 1
                    // exit row returns 1; 2 entry rows returns 2 without reading the exit table.
                    if (iRowCount == 0)
                    {
                        string strSql2 = "SELECT * FROM MYCARGOOUTRECORD ";
                        strSql2 += " WHERE CPH like @CPH and BigSmall=" + iBigSmall.ToString() + " and InTime=@InTime";
                        SqlParameter[] parameters2 = {
					new SqlParameter("@CPH", SqlDbType.VarChar),
					new SqlParameter("@InTime", SqlDbType.VarChar)};
                        parameters2[0].Value = "%" + CardNo.Substring(1) + "%";
                        parameters2[1].Value = dtIn.ToString();
                        iRowCount = dbsql.Query(strSql2, parameters2).Tables[0].Rows.Count;
                    }
                    return iRowCount;
                }
                return 0;
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// 查询车牌出场数量
        /// </summary>
        public int GetOutCPHCount(string CardNo, int iBigSmall, DateTime dtIn)
        {
            try
            {
                if (CardNo.Length > 6)
                {
                    int iRowCount = 0;//无进场数

                    // Unlike GetInOutCPHCount, only the exit table is searched.
                    string strSql2 = "SELECT * FROM MYCARGOOUTRECORD ";
                    strSql2 += " WHERE CPH like @CPH and BigSmall=" + iBigSmall.ToString() + " and InTime=@InTime";
                    SqlParameter[] parameters = {
					new SqlParameter("@CPH", SqlDbType.VarChar),
					new SqlParameter("@InTime", SqlDbType.VarChar)};
                    parameters[0].Value = "%" + CardNo.Substring(1) + "%";
                    parameters[1].Value = dtIn.ToString();
                    iRowCount = dbsql.Query(strSql2, parameters).Tables[0].Rows.Count;
                    return iRowCount;
                }
                return 0;
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// 无脱机记录出场后修改
        /// </summary>
        public int UpdateInOut(OutNameModel model)
        {
            try
            {
                // Only rows with a fuzzy plate match and an exact entry time are updated. Rows
                // whose SFGate contains the central-charge text are left as they are, as are rows
                // with an empty OutGateName or an OutOperatorCard of '000000'. Under SQL
                // comparison rules, rows where any of these three columns is NULL also fail the
                // tests and are not updated.
                string sSQL = "update MYCARGOOUTRECORD set SFJE=@SFJE,YSJE=@YSJE,OutTime=@OutTime"
                    + ",OutGateName=@OutGateName,OutOperatorCard=@OutOperatorCard,OutOperator=@OutOperator"
                    + " where CPH like @CPH and InTime=@InTime"
                    + " and SFGate not like '%中央收费处%'"
                    + " and OutGateName <> ''"
                    + " and OutOperatorCard <> '000000'";
                SqlParameter[] parameters = {
					new SqlParameter("@SFJE", SqlDbType.Money),
					new SqlParameter("@YSJE", SqlDbType.Money),
					new SqlParameter("@OutTime", SqlDbType.VarChar),
					new SqlParameter("@OutGateName", SqlDbType.VarChar),
					new SqlParameter("@OutOperatorCard", SqlDbType.VarChar),
					new SqlParameter("@OutOperator", SqlDbType.VarChar),
					new SqlParameter("@CPH", SqlDbType.VarChar),
					new SqlParameter("@InTime", SqlDbType.VarChar)};
                parameters[0].Value = model.SFJE;
                parameters[1].Value = model.YSJE;
                // OutTime and InTime go in as ToString() text and are converted by the server.
                parameters[2].Value = model.OutTime.ToString();
                parameters[3].Value = model.OutGateName ?? "";
                parameters[4].Value = model.OutOperatorCard ?? "";
                parameters[5].Value = model.OutOperator ?? "";
                parameters[6].Value = "%" + model.CPH.Substring(1) + "%";
                parameters[7].Value = model.InTime.ToString();

                return dbsql.ExecuteSql(sSQL, parameters);
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// 脱车道号，查询脱机辗转表
        /// </summary>
        public DataSet GetChannelOffLineSet(string sPCName, int K)
        {
            // K is concatenated into the SQL as a number. Rows are returned when InOut equals K, 2
            // or 3; for example, K=0 returns rows with InOut 0, 2 or 3, ordered by CtrlNumber.
            string sSQL = "select * from MYGANGWEIKOUSET where  InOut= "+K.ToString()+" or InOut=2 or InOut=3  order by CtrlNumber";
            DataSet ds = dbsql.GetDataSet(sSQL);
            return ds;
        }
        /// <summary>
        /// 脱车道号，查询脱机辗转表
        /// </summary>
        public DataSet GetChannelOffLineSet(string sPCName)
        {
            // Returns every lane row ordered by CtrlNumber, with no filter.
            string sSQL = "select * from MYGANGWEIKOUSET order by CtrlNumber";
            DataSet ds = dbsql.GetDataSet(sSQL);
            return ds;
        }
        /// <summary>
        /// 中央收费更新需要使用的函数
        /// </summary>
        public DataTable GetCPHDZInGate(string strCPH)
        {
            // Plates longer than six characters use the fuzzy pattern without the first character:
            // "A123456" becomes "%123456%". Shorter values must match exactly: "A12345" stays
            // "A12345".
            if (strCPH.Length > 6)
            {
                string strSql = "select * from vMycarcomerecord where  CPH like @CPH order by InTime desc";
                SqlParameter[] parameters = {
					new SqlParameter("@CPH", SqlDbType.VarChar)};
                parameters[0].Value = "%" + strCPH.Substring(1) + "%";

                return dbsql.Query(strSql, parameters).Tables[0];
            }
            else
            {
                string strSql = "select * from vMycarcomerecord where  CPH=@CPH order by InTime desc";
                SqlParameter[] parameters = {
					new SqlParameter("@CPH", SqlDbType.VarChar)};
                parameters[0].Value = strCPH;

                return dbsql.Query(strSql, parameters).Tables[0];
            }
        }
        #endregion  Method;
        /// <summary>
        /// 计算临停时间
        /// </summary>
        private string GetStayTime(DateTime dInTime, DateTime dOutTime)
        {
            // Builds a duration text from day, hour and minute parts. Both times are cut to whole
            // minutes first, so partial minutes at either end are ignored.
            string strInTime = "";
            string strOutTime = "";
            string strTime = "";
            try
            {
                TimeSpan timeSpan;
                bool bMin = false;//是否不足1分钟
                // The literal "00" in the format replaces the seconds. Example: 08:15:45 becomes
                // 08:15:00 and 10:17:10 becomes 10:17:00, a difference of 2 hours 2 minutes, which
                // gives "2小时2分钟".
                strInTime = dInTime.ToString("yyyy-MM-dd HH:mm:00");
                strOutTime = dOutTime.ToString("yyyy-MM-dd HH:mm:00");

                timeSpan = Convert.ToDateTime(strOutTime) - Convert.ToDateTime(strInTime);
                // Any span under one minute after truncation, including a negative one where
                // OutTime is before InTime, returns the zero-minute text.
                if (timeSpan.TotalMinutes < 1)      //时间小于1分钟
                {
                    return "0分钟";
                }
                // Each part is appended only when it is non-zero. For example, 1 day 0 hours 5
                // minutes gives "1天5分钟", and exactly 2 days gives "2天".
                if (timeSpan.Days > 0)
                {
                    strTime = timeSpan.Days.ToString() + "天";
                }
                if (timeSpan.Hours > 0)
                {
                    strTime = strTime + timeSpan.Hours.ToString() + "小时";
                }
                if (timeSpan.Minutes > 0)
                {
                    strTime = strTime + timeSpan.Minutes.ToString() + "分钟";
                }

                return strTime;

            }
            catch (Exception)
            {
                // When parsing fails, the method returns the bare "0", which differs from the
                // zero-minute text returned for short stays.
                return "0";
            }
        }
        public int UpdateAutoOutGateClose(string strCardNO, DateTime dtInTime, DateTime dtOutTime)
        {
            try
            {
                // Writes a fixed FreeReason text on exit rows with BigSmall=0 that match the card
                // number, entry time and exit time exactly. A null card number becomes "".
                string sSQL = "update MYCARGOOUTRECORD set FreeReason='自动关闭收费框' where CardNO=@CardNO and InTime=@InTime"
                            + " and OutTime=@OutTime and BigSmall=0";
                SqlParameter[] parameters = {
					new SqlParameter("@CardNO", SqlDbType.VarChar),
					new SqlParameter("@InTime", SqlDbType.VarChar),
					new SqlParameter("@OutTime", SqlDbType.VarChar)};
                parameters[0].Value = strCardNO ?? "";
                // Both times are sent as ToString() text for the server to compare with the stored
                // date columns.
                parameters[1].Value = dtInTime.ToString();
                parameters[2].Value = dtOutTime.ToString();
                return dbsql.ExecuteSql(sSQL, parameters);
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// 发行器按照卡号取消下载记录
        /// </summary>
        /// <param name="CarNo"></param>
        public int UpdateICFaXingDate(string CarNo)
        {
            try
            {
                // Every issuer row with this card number gets the same fixed 50-character value in
                // both DownloadSignal and CPHDownloadSignal.
                string strSql = "Update MYFAXINGSSUE set DownloadSignal=@DownloadSignal,CPHDownloadSignal=@CPHDownloadSignal where CardNO=@CardNO";
                SqlParameter[] parameters = {	
					new SqlParameter("@DownloadSignal",SqlDbType.VarChar),
					new SqlParameter("@CPHDownloadSignal",SqlDbType.VarChar),
					new SqlParameter("@CardNO",SqlDbType.VarChar)};

                parameters[0].Value = "00000000000000000000000000000000000000000000000000";
                parameters[1].Value = "00000000000000000000000000000000000000000000000000";
                parameters[2].Value = CarNo;

                // Returns the number of rows updated; 0 means no issuer row had this card number.
                int i = dbsql.ExecuteSql(strSql, parameters);
                return i;
            }
            catch
            {
                throw;
            }
        }
    }
}
