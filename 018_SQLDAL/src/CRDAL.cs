/*
 * Reads one timestamp from the first column of the first row of MyCommonality and parses it with
 * Convert.ToDateTime; an empty table yields 2000-01-01 00:00:00 instead.
 */
using System;
using System.Linq;

using System.Data.SqlClient;
using System.Data;

using SQLDAL.db;



namespace SQLDAL
{
    public class CRDAL
    {

        private SQLHelper dbsql = new SQLHelper();

        public DateTime GetFileDate()
        {

            String strSql = "select * from MyCommonality";
            DataSet ds = dbsql.GetDataSet(strSql);
            if (ds.Tables[0].Rows.Count > 0)
            {
                return Convert.ToDateTime(ds.Tables[0].Rows[0][0].ToString());
            }
            else {
                return Convert.ToDateTime("2000-01-01 00:00:00");
            }
        }
    }
}
