using SQLDAL.db;
using Model;

namespace SQLDAL
{
    /// <summary>
    /// 卡有效期变更记录（MYICVALID）
    /// </summary>
    public class ICVALIDDAL
    {
        private SQLHelper dbsql = new SQLHelper();

        /// <summary>
        /// Inserts one row per call and returns EntitySql.Insert's result unchanged.
        /// </summary>
        public int Add(ICVALIDModel model) { return EntitySql.Insert(dbsql, "MYICVALID", model); }
    }
}
