using System;
using System.Data;
using System.Data.SqlClient;
using SQLDAL.db;
using Model;

namespace SQLDAL
{
    /// <summary>
    /// 操作员日志（MYOPTLOG）与状态日志（MYSTATELOG）
    /// </summary>
    public class LogDAL
    {
        private SQLHelper dbsql = new SQLHelper();

        /// <summary>
        /// Both logs use OptLogModel; only the target table differs.
        /// </summary>
        public int Add(OptLogModel model) { return EntitySql.Insert(dbsql, "MYOPTLOG", model); }
        public int AddState(OptLogModel model) { return EntitySql.Insert(dbsql, "MYSTATELOG", model); }
        public DataTable GetLog(DateTime startTime, DateTime endTime) { return Between("MYOPTLOG", startTime, endTime); }
        public DataTable GetLog(string Where) { return Where_("MYOPTLOG", Where); }
        public DataTable GetStateLog(DateTime startTime, DateTime endTime) { return Between("MYSTATELOG", startTime, endTime); }
        public DataTable GetStateLog(string Where) { return Where_("MYSTATELOG", Where); }

        private DataTable Between(string table, DateTime s, DateTime e)
        {
            // BETWEEN includes both ends, so entries stamped exactly at s or e are returned.
            return dbsql.GetTableParms("select * from " + table + " where OptTime between @s and @e order by OptTime desc",
                new SqlParameter[] { new SqlParameter("@s", s), new SqlParameter("@e", e) });
        }

        /// <summary>Where 为调用方组织的查询条件</summary>
        private DataTable Where_(string table, string where)
        {
            // A null or blank condition returns the whole table. The condition text is inserted as
            // written.
            return dbsql.GetTable("select * from " + table + (string.IsNullOrWhiteSpace(where) ? "" : " where " + where) + " order by OptTime desc");
        }
    }
}
