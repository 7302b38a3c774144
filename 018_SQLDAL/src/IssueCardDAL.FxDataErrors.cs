/*
 * Writes and reads the issue table MYFAXINGSSUE and the MYAutoTempChange and MultiCarMultiRecord
 * tables through one SQLHelper per IssueCardDAL object. InsertFXData builds a 27-column insert.
 * Only some of its values come from the caller; the rest are fixed defaults or the first day of
 * the current month. DelTKRecord removes issue rows in card state 5. The MYAutoTempChange methods
 * select, rewrite or clear rows by their DownloadSignal text, and GetMultiCarMultiRecord returns
 * scene-0 records for one plate within a time window.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using SQLDAL.db;

namespace SQLDAL
{
	/// <summary>
	/// 数据访问类:卡片发行
	/// </summary>
	public partial class IssueCardDAL
	{
        /// <summary>
        /// Each IssueCardDAL object owns its own SQLHelper, and every method below sends its
        /// statement through it.
        /// </summary>
        SQLHelper dbsql = new SQLHelper();

       
        #region  卡片发行

        /// <summary>
        /// 发行记录
        /// </summary>
        /// <param name="UserNO"></param>
        /// <param name="UserName"></param>
        /// <param name="Sex"></param>
        /// <param name="DeptName"></param>
        /// <param name="TelNumber"></param>
        /// <param name="HomeAddress"></param>
        /// <param name="CardNO"></param>
        /// <param name="CPH"></param>
        /// <param name="CarMemo"></param>
        /// <returns></returns>
        public int InsertFXData(string UserNO, string UserName, string Sex, string DeptName, string TelNumber,
             string HomeAddress, string CardNO, string CPH, string CarCardType, string CarIssueDate, 
            string CarValidStartDate, string CarValidEndDate, string CarPlace, string CarMemo,string CarValidMachine)
        {
            // The column list here and the values list on the next line follow the same order as
            // the parameters array, because values are assigned below by array index, not by name.
            string str = "insert into dbo.MYFAXINGSSUE(CardNO,UserNO,CardState,SubSystem,CarCardType,CarIssueDate,CarIssueUserCard,CarValidStartDate,CarValidEndDate,CPH,CarType,CarPlace,CarValidMachine,CarValidZone,IssueDate,IssueUserCard,DownloadSignal,MJCardType,CPHDownloadSignal,MJValidMachine,CarMemo,CarWithdrawCardDate,MJIssueDate,MJIssueUserCard,MJWithdrawCardDate,WithdrawDate,LossregDate)";
            str += "values(@CardNO,@UserNO,@CardState,@SubSystem,@CarCardType,@CarIssueDate,@CarIssueUserCard,@CarValidStartDate,@CarValidEndDate,@CPH,@CarType,@CarPlace,@CarValidMachine,@CarValidZone,@IssueDate,@IssueUserCard,@DownloadSignal,@MJCardType,@CPHDownloadSignal,@MJValidMachine,@CarMemo,@CarWithdrawCardDate,@MJIssueDate,@MJIssueUserCard,@MJWithdrawCardDate,@WithdrawDate,@LossregDate)";
            // Every parameter is VarChar, the date columns included, so dates go in as text.
            // CarValidMachine allows 256 characters, MJValidMachine 2560, CarMemo 255 and all the
            // others 50.
            SqlParameter[] parameters = {
					new SqlParameter("@CardNO", SqlDbType.VarChar,50),
					new SqlParameter("@UserNO", SqlDbType.VarChar,50),
					new SqlParameter("@CardState", SqlDbType.VarChar,50),
					new SqlParameter("@SubSystem", SqlDbType.VarChar,50),
					new SqlParameter("@CarCardType", SqlDbType.VarChar,50),
					new SqlParameter("@CarIssueDate", SqlDbType.VarChar,50),
                    new SqlParameter("@CarIssueUserCard", SqlDbType.VarChar,50),
					new SqlParameter("@CarValidStartDate", SqlDbType.VarChar,50),
					new SqlParameter("@CarValidEndDate", SqlDbType.VarChar,50),
					new SqlParameter("@CPH", SqlDbType.VarChar,50),
					new SqlParameter("@CarType", SqlDbType.VarChar,50),
                    new SqlParameter("@CarPlace", SqlDbType.VarChar,50),
                    new SqlParameter("@CarValidMachine", SqlDbType.VarChar,256),
					new SqlParameter("@CarValidZone", SqlDbType.VarChar,50),
					new SqlParameter("@IssueDate", SqlDbType.VarChar,50),
					new SqlParameter("@IssueUserCard", SqlDbType.VarChar,50),
					new SqlParameter("@DownloadSignal", SqlDbType.VarChar,50),
					new SqlParameter("@MJCardType", SqlDbType.VarChar,50),
                    new SqlParameter("@CPHDownloadSignal", SqlDbType.VarChar,50),
                    new SqlParameter("@MJValidMachine", SqlDbType.VarChar,2560),
					new SqlParameter("@CarMemo", SqlDbType.VarChar,255),
                    new SqlParameter("@CarWithdrawCardDate", SqlDbType.VarChar,50),
                    new SqlParameter("@MJIssueDate", SqlDbType.VarChar,50),
                    new SqlParameter("@MJIssueUserCard", SqlDbType.VarChar,50),
                    new SqlParameter("@MJWithdrawCardDate", SqlDbType.VarChar,50),
                    new SqlParameter("@WithdrawDate", SqlDbType.VarChar,50),
                    new SqlParameter("@LossregDate", SqlDbType.VarChar,50)
                    };

            // Indices 0 to 26 follow the declaration order above, so reordering the array without
            // renumbering these lines puts values into the wrong columns.
            parameters[0].Value = CardNO;
            parameters[1].Value = UserNO;
            // New rows start with CardState "0", so DelTKRecord, which only deletes state 5,
            // leaves them alone.
            parameters[2].Value = "0";
            parameters[3].Value = "10000";
            parameters[4].Value = CarCardType;
            parameters[5].Value = CarIssueDate;
            // The same fixed text goes into CarIssueUserCard, IssueUserCard and MJIssueUserCard
            // (indices 6, 15 and 23).
            parameters[6].Value = "888888";
            parameters[7].Value = CarValidStartDate;
            parameters[8].Value = CarValidEndDate;
            parameters[9].Value = CPH;
            parameters[10].Value = "";
            parameters[11].Value = CarPlace;
            parameters[12].Value = CarValidMachine;
            parameters[13].Value = "0000000000000000";
            // IssueDate repeats the caller's CarIssueDate rather than taking the current time.
            parameters[14].Value = CarIssueDate;
            parameters[15].Value = "888888";
            // DownloadSignal and CPHDownloadSignal (indices 16 and 18) both start as the same
            // fixed string of zeros.
            parameters[16].Value = "00000000000000000000000000000000000000000000000000";
            parameters[17].Value = "2";
            parameters[18].Value = "00000000000000000000000000000000000000000000000000";
            parameters[19].Value = "FFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFF";
            parameters[20].Value = CarMemo;
            // The five date columns at indices 21, 22, 24, 25 and 26 all get the first day of the
            // current month as yyyy-MM-01 text. Any moment in a March, for example, yields that
            // year followed by "-03-01".
            parameters[21].Value = DateTime.Now.ToString("yyyy-MM") + "-01";
            parameters[22].Value = DateTime.Now.ToString("yyyy-MM") + "-01";
            parameters[23].Value = "888888";
            parameters[24].Value = DateTime.Now.ToString("yyyy-MM") + "-01";
            parameters[25].Value = DateTime.Now.ToString("yyyy-MM") + "-01";
            parameters[26].Value = DateTime.Now.ToString("yyyy-MM") + "-01";
            // The caller receives dbsql.ExecuteSql's return value unchanged.
            int result = dbsql.ExecuteSql(str, parameters);
            return result;
        }

        public int DelTKRecord()
        {
            // Removes every issue row whose cardstate is 5, whatever its card or user, because no
            // other condition narrows the delete.
            string sql = "delete from MYFAXINGSSUE where cardstate = 5 ";
            int result = dbsql.ExecuteSql(sql);
            return result;
        }
        #endregion

        #region  下载错误信息
        /// <summary>
        /// 获取下载错误的数据
        /// </summary>
        /// <returns></returns>
        public DataSet GetErrorCPHDownLoad(int WorkstationNo, int Flag)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                // SQL SUBSTRING is 1-based, so WorkstationNo picks a character position directly.
                // WorkstationNo 3 with Flag 1 builds substring(DownloadSignal,3,1)='1' and returns
                // the rows whose third character is 1.
                strSql.Append("Select * from MYAutoTempChange where  substring(DownloadSignal,");
                strSql.Append(WorkstationNo.ToString() + ",1)='" + Flag.ToString() + "'");
                DataSet ds = dbsql.GetDataSet(strSql.ToString());
                return ds;
            }
            catch
            {
                // The bare throw rethrows with the original stack trace, so errors from dbsql
                // reach the caller unchanged.
                throw;
            }
        }

        /// <summary>
        /// 清除下载错误数据
        /// </summary>
        /// <returns></returns>
        public int DeleteErrorCPH()
        {
            try
            {
                // Clears the whole MYAutoTempChange table, because there is no WHERE clause.
                string sql = "delete from MYAutoTempChange";
                int rows = dbsql.ExecuteSql(sql);
                return rows;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 更新下载错误信息
        /// </summary>
        /// <param name="strCPH"></param>
        /// <param name="Down"></param>
        /// <returns></returns>
        public int UpdateErrorDownLoad(string strCPH, string Down)
        {
            try
            {
                // Every row with the given CPH receives the new DownloadSignal, so rows sharing a
                // plate are all rewritten together.
                string strSql = "Update MYAutoTempChange set DownloadSignal=@DownloadSignal where CPH=@CPH";
                SqlParameter[] cmdParams = {
					new SqlParameter("@DownloadSignal", SqlDbType.VarChar),
					new SqlParameter("@CPH", SqlDbType.VarChar)};
                cmdParams[0].Value = Down;
                cmdParams[1].Value = strCPH;

                int rows = dbsql.ExecuteSql(strSql, cmdParams);
                return rows;
            }
            catch
            {
                throw;
            }
        }

        public DataTable GetMultiCarMultiRecord(string strCPH, DateTime DTimeByIn, DateTime DTimeByOut)
        {
            // Only the plate is a parameter. The two times are written into the SQL as yyyy-MM-dd
            // HH:mm:ss text, and both bounds are inclusive, so a record created exactly at
            // DTimeByOut is returned. Rows come back newest first.
            string strSql = "SELECT * FROM MultiCarMultiRecord WHERE KeyId=@KeyId AND Scene =0 AND CreationTime>='" +
                 DTimeByIn.ToString("yyyy-MM-dd HH:mm:ss") + "' AND CreationTime<='" + 
                 DTimeByOut.ToString("yyyy-MM-dd HH:mm:ss") + "' ORDER BY CreationTime DESC";
            SqlParameter[] parameters = {
					new SqlParameter("@KeyId", SqlDbType.NVarChar)};
            // A null plate is sent as an empty string, so the query then matches rows with an
            // empty KeyId.
            parameters[0].Value = strCPH ?? "";
            // Only the first table of the query's result is returned.
            return dbsql.Query(strSql, parameters).Tables[0];
        }
        #endregion
    }
}
