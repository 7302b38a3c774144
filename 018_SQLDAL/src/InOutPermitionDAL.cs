using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using SQLDAL.db;
using SYBEVAN;
using Model;

namespace SQLDAL
{
    /// <summary>
    /// 出入权限（InOutPermition）
    /// </summary>
    public class InOutPermitionDAL
    {
        private SQLHelper dbsql = new SQLHelper();

        /// <summary>按条件查询</summary>
        public DataTable Query(string where)
        {
            // where is a raw SQL condition without the word "where". A blank value returns all
            // rows.
            return dbsql.GetTable("SELECT * FROM InOutPermition" + (string.IsNullOrWhiteSpace(where) ? "" : " where " + where));
        }

        public List<InOutPermition> GetModel(string where)
        {
            // This returns null when Query yields a null table.
            return ORMHelper.GetEntities<InOutPermition>(Query(where));
        }

        public int AddModel(List<InOutPermition> lst)
        {
            return lst == null ? 0 : lst.Sum(m => EntitySql.Insert(dbsql, "InOutPermition", m, "ID"));
        }

        public int UpdateModel(List<InOutPermition> lst)
        {
            return lst == null ? 0 : lst.Sum(m => EntitySql.Update(dbsql, "InOutPermition", m, "ID"));
        }

        public int DeleteModel(List<InOutPermition> lst)
        {
            // An empty list returns before any SQL runs, so no empty IN () is ever built.
            if (lst == null || lst.Count == 0) return 0;
            // This makes one parameter per ID (@id0, @id1, …). SQL Server allows at most 2100
            // parameters per command, so very long lists must be split.
            SqlParameter[] ps = lst.Select((m, i) => new SqlParameter("@id" + i, m.ID)).ToArray();
            return dbsql.ExecuteSql("delete from InOutPermition where ID IN (" + string.Join(",", ps.Select(p => p.ParameterName)) + ")", ps);
        }

        public int Delete(string where)
        {
            // A blank where deletes every row.
            return dbsql.ExecuteSql("delete from InOutPermition" + (string.IsNullOrWhiteSpace(where) ? "" : " where " + where));
        }
    }
}
