/*
 * Lists cards from MYFAXINGSSUE that are waiting on a state change and reads the fields saved for
 * one card. It also calls the CardIDProce, CardIDUnProce and CardIDUnLossProce stored procedures
 * with a card number and a user id. Every call goes through the class's SQLHelper.
 */
using System.Linq;
using System.Text;
using System.Data.SqlClient;
using System.Data;

using SQLDAL.db;

namespace SQLDAL
{
    public class CardIdProcessDAL
    {
        private SQLHelper dbsql = new SQLHelper();
        /// <summary>
        /// 加载门禁类卡列表命令
        /// </summary>
        /// <returns></returns>
        public DataTable LoadIDCardPress( string lang )
        {
            StringBuilder strSql = new StringBuilder();
            // Only the exact string "Chinese" selects the Chinese labels and carCname; any other
            // value, null included, gets the English query.
            if (lang == "Chinese" ) {
                // The left joins keep cards with no matching user or card type and leave those
                // columns null. The WHERE clause keeps only CardState 1 or 3 and 8-character card
                // numbers, so only the first and third CASE labels can appear. For example, a card
                // with state 2, or one with a 10-character number, is not listed.
                strSql.Append("select m.CardNO as 'CardNO', t.carCname  as 'MJCardType',m.UserNO as 'UserNO',c.UserName as'UserName', c.DeptName as DeptName,case m.CardState when 1 then '已发挂失指令'  when 2 then '挂失完毕' when 3 then '已发解挂指令' when 4 then '解挂完毕' else '退卡完毕' end as 'State' from dbo.MYFAXINGSSUE m left join dbo.MYJIBENZILIAO c on m.UserNO=c.UserNO left join dbo.M_CardType t on m.MJCardType= t.carid where m.CardState in (1,3) and LEN(m.CardNO)=8");
            } else {
                strSql.Append("select m.CardNO as 'CardNO', t.carEname as 'MJCardType',m.UserNO as 'UserNO',c.UserName as'UserName', c.DeptName as DeptName,case m.CardState when 1 then 'Have hair loss instruction'  when 2 then 'Report the loss.' when 3 then 'Have hair hanging solutions instruction' when 4 then 'Hanging solutions.' else 'The card back.' end as 'State' from dbo.MYFAXINGSSUE m left join dbo.MYJIBENZILIAO c on m.UserNO=c.UserNO left join dbo.M_CardType t on m.MJCardType= t.carid where m.CardState in (1,3) and LEN(m.CardNO)=8");
            }
            return dbsql.GetDataSet(strSql.ToString()).Tables[0];
        }

        /// <summary>
        /// 挂失门禁卡存储方法
        /// </summary>
        /// <returns></returns>
        public string CardIDProce( string CarNo,string UserId)
        {
            SqlParameter[] parameters = {
					new SqlParameter("@cardNo", SqlDbType.VarChar,30),
					new SqlParameter("@UserId", SqlDbType.VarChar,30),
					new SqlParameter("@Return", SqlDbType.VarChar,50)};
			
            parameters[0].Value = CarNo;
            parameters[1].Value = UserId;
            // Marking the third parameter as ReturnValue means it receives the stored procedure's
            // RETURN value instead of sending one, so no input value is set for it.
            parameters[2].Direction = ParameterDirection.ReturnValue;

            return dbsql.RetrunProc("CardIDProce", parameters);
        }

        /// <summary>
        /// 解挂
        /// </summary>
        /// <param name="CarNo"></param>
        /// <param name="UserId"></param>
        /// <returns></returns>
        public int CardIDUnProce( string CarNo, string UserId,string unjihao )
        {
             // Unlike the loss call, these parameters have no size. The third one carries unjihao
             // as @UnProjihao, and the int result comes from dbsql.RunProc.
             SqlParameter[] parameters = {
					new SqlParameter("@cardNo", SqlDbType.VarChar),
					new SqlParameter("@UserId", SqlDbType.VarChar),
                    new SqlParameter("@UnProjihao",SqlDbType.VarChar)};
			
            parameters[0].Value = CarNo;
            parameters[1].Value = UserId;
            parameters[2].Value = unjihao;
            return dbsql.RunProc("CardIDUnProce", parameters);
        }

        /// <summary>
        /// 解挂时读取之前挂失时发卡保存在数据库的参数
        /// </summary>
        /// <param name="CarNo"></param>
        /// <returns></returns>
        public DataTable UnProceParam( string CarNo )
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select MJCardType,Tempnumber,MJEndDate,TimeTeam,HolidayLimited,MjPassword,MjEnabSysHoliday  from MYFAXINGSSUE where  CardNO=@CardNO");
            SqlParameter[] parameters = {
					new SqlParameter("@CardNO", SqlDbType.VarChar,30)};
            parameters[0].Value = CarNo;
            // Returns an empty table when the card number has no row, and more than one row if
            // CardNO repeats in MYFAXINGSSUE.
            return dbsql.Query(strSql.ToString(), parameters).Tables[0];
        }

        /// <summary>
        /// 调用解挂的存储过程
        /// </summary>
        /// <param name="CarNo"></param>
        /// <param name="UserId"></param>
        /// <returns></returns>
        public string CardIDUnLossProce(string CarNo, string UserId)
        {
            SqlParameter[] parameters = {
					new SqlParameter("@cardNo", SqlDbType.VarChar,30),
					new SqlParameter("@UserId", SqlDbType.VarChar,30),
					new SqlParameter("@Return", SqlDbType.VarChar,50)};
			
            parameters[0].Value = CarNo;
            parameters[1].Value = UserId;
            // Uses the same parameter layout as CardIDProce; only the procedure name differs.
            parameters[2].Direction = ParameterDirection.ReturnValue;
            return dbsql.RetrunProc("CardIDUnLossProce", parameters);
        }
    }
}
