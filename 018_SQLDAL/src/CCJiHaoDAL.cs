/*
 * Reads and writes the MYZBPARK table, where each row pairs a CtrlNumber with a Location text.
 * Exists counts matching rows and GetCCJiHao lists every row ordered by CtrlNumber. Add, Update
 * and Delete each run one parameterized statement keyed by CtrlNumber through the SQLHelper
 * instance this object owns.
 */
using System;
using System.Linq;
using System.Text;
using System.Data.SqlClient;
using System.Data;

using SQLDAL.db;
using Model;

namespace SQLDAL
{
    /// <summary>
    /// 停车机号设置
    /// </summary>
    public class CCJiHaoDAL
    {

        /// <summary>
        /// Each DAL instance creates its own SQLHelper, and every method here goes through it.
        /// </summary>
        private SQLHelper dbsql = new SQLHelper();

        /// <summary>
        /// 判断机号是否存在
        /// </summary>
        /// <param name="CtrlNumber">机号</param>
        /// <returns></returns>
        public int Exists(int CtrlNumber)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select * from MYZBPARK");
            strSql.Append(" where CtrlNumber=@CtrlNumber ");
            SqlParameter[] parameters = {
					new SqlParameter("@CtrlNumber", SqlDbType.Int,4)			};
            parameters[0].Value = CtrlNumber;
            DataSet ds = dbsql.Query(strSql.ToString(), parameters);
            // The row count is the result, so 0 means the number has no row. A value above 1 can
            // only occur if the table holds duplicate CtrlNumber rows, so callers should test for
            // > 0 rather than == 1.
            return ds.Tables[0].Rows.Count;
        }

        public DataSet GetCCJiHao()
        {
            string sql = "select * from MYZBPARK Order By CtrlNumber";
            DataSet ds = dbsql.GetDataSet(sql);
            return ds;
        }

        /// <summary>
        /// Inserts a new row without checking Exists first, so callers that need unique numbers
        /// must call Exists before Add.
        /// </summary>
        public int Add(Int32 jihao,string Location)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into MYZBPARK(");
            strSql.Append("CtrlNumber,Location)");
            strSql.Append(" values (");
            strSql.Append("@CtrlNumber,@Location)");
            SqlParameter[] parameters = {
					new SqlParameter("@CtrlNumber", SqlDbType.Int,4),
					new SqlParameter("@Location", SqlDbType.VarChar,256)};
            parameters[0].Value = jihao;
            parameters[1].Value = Location;
            return dbsql.ExecuteSql(strSql.ToString(), parameters);
        }

        /// <summary>
        /// Only Location changes here. CtrlNumber is the key and cannot be renumbered through this
        /// method, and a number with no row updates nothing.
        /// </summary>
        public int Update(Int32 jihao, string Location)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update MYZBPARK set ");
            strSql.Append("Location=@Location");
            strSql.Append(" where CtrlNumber=@CtrlNumber ");
            SqlParameter[] parameters = {
					new SqlParameter("@Location", SqlDbType.VarChar,256),
					new SqlParameter("@CtrlNumber", SqlDbType.Int,4)};
            parameters[0].Value = Location;
            parameters[1].Value = jihao;
            return dbsql.ExecuteSql(strSql.ToString(), parameters);
        }

        public int Delete(Int32 CtrlNumber)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from MYZBPARK ");
            strSql.Append(" where CtrlNumber=@CtrlNumber ");
            SqlParameter[] parameters = {
					new SqlParameter("@CtrlNumber", SqlDbType.Int,4)			};
            parameters[0].Value = CtrlNumber;

            int sum = dbsql.ExecuteSql(strSql.ToString(), parameters);
            return sum;
        }
    }
}
