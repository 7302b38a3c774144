using System;
using System.Data.SqlClient;
using SQLDAL.db;
using Model;

namespace SQLDAL
{
    /// <summary>
    /// 门禁刷卡记录（M_Record），归档表 M_RecordFile
    /// </summary>
    public class M_RecordDAL
    {
        private SQLHelper dbsql = new SQLHelper();

        public bool Add(M_RecordModel model) { return EntitySql.Insert(dbsql, "M_Record", model) > 0; }

        /// <summary>
        /// Counts live records only; archived ones in M_RecordFile are excluded.
        /// </summary>
        public int OutCount() { return Convert.ToInt32(dbsql.GetSingle("select count(*) from M_Record")); }

        /// <summary>将指定日期之前的记录归档，返回归档条数</summary>
        public string M_RecordFiling(DateTime DateTme)
        {
            // Must run before M_RecordFilDelete with the same date, or the deleted rows are never
            // copied. Only five columns are archived. The comparison is strict, so a record
            // stamped exactly at the date stays.
            return dbsql.ExecuteSql("insert into M_RecordFile(CardNO,CardTime,MachNo,DoorNo,OpenType) select CardNO,CardTime,MachNo,DoorNo,OpenType from M_Record where CardTime<@d", new SqlParameter("@d", DateTme)).ToString();
        }

        /// <summary>删除指定日期之前的记录（已归档），返回删除条数</summary>
        public string M_RecordFilDelete(DateTime DateTme)
        {
            // Uses the same strict comparison as M_RecordFiling, so the two calls cover the same
            // rows.
            return dbsql.ExecuteSql("delete from M_Record where CardTime<@d", new SqlParameter("@d", DateTme)).ToString();
        }

        public string M_RecordDelte(DateTime dts, DateTime dte)
        {
            // BETWEEN includes both ends of the range.
            return dbsql.ExecuteSql("delete from M_Record where CardTime between @s and @e", new SqlParameter("@s", dts), new SqlParameter("@e", dte)).ToString();
        }
    }
}
