using System;
using System.Data;
using System.Data.SqlClient;
using SQLDAL.db;
using Model;

namespace SQLDAL
{
    /// <summary>
    /// 对讲记录（MyTalkback）
    /// </summary>
    public class TalkbackDAL
    {
        private SQLHelper dbsql = new SQLHelper();

        public int AddTalkback(TalkbackModel model) { return EntitySql.Insert(dbsql, "MyTalkback", model); }

        public DataTable GetLog(DateTime startTime, DateTime endTime)
        {
            // between includes both ends, so a record at exactly endTime is returned.
            return dbsql.GetTableParms("select * from MyTalkback where TalkTime between @s and @e order by TalkTime desc",
                new SqlParameter[] { new SqlParameter("@s", startTime), new SqlParameter("@e", endTime) });
        }

        public DataTable GetLog(string Where)
        {
            // Where is raw condition text placed after "where". Null or blank returns every
            // record.
            return dbsql.GetTable("select * from MyTalkback" + (string.IsNullOrWhiteSpace(Where) ? "" : " where " + Where) + " order by TalkTime desc");
        }
    }
}
