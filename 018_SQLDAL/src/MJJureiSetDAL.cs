using System.Data;
using System.Data.SqlClient;
using SQLDAL.db;
using Model;

namespace SQLDAL
{
    /// <summary>
    /// 门禁权限组（M_Jurisdiction：组名、机号、门号）
    /// </summary>
    public class MJJureiSetDAL
    {
        private SQLHelper dbsql = new SQLHelper();

        /// <summary>
        /// A permission is identified by group name, controller number and door number together.
        /// </summary>
        private bool Exists(MJjurisdModel m)
        {
            return dbsql.GetTableParms("select 1 from M_Jurisdiction where JurisdName=@n and Jihao=@j and DoorNo=@d",
                new SqlParameter[] { new SqlParameter("@n", m.JurisdName), new SqlParameter("@j", m.Jihao), new SqlParameter("@d", m.DoorNo) }).Rows.Count > 0;
        }

        /// <summary>不存在则添加，已存在返回0</summary>
        public int ExistsAdd(MJjurisdModel model) { return Exists(model) ? 0 : EntitySql.Insert(dbsql, "M_Jurisdiction", model); }

        /// <summary>
        /// One row per group name, whatever the number of doors in it.
        /// </summary>
        public DataTable ReturnMJjuretb() { return dbsql.GetTable("select distinct JurisdName from M_Jurisdiction order by JurisdName"); }

        public DataTable ReturnMJjureAlltb(string strJurName)
        {
            return dbsql.GetTableParms("select * from M_Jurisdiction where JurisdName=@n order by Jihao,DoorNo", new SqlParameter[] { new SqlParameter("@n", strJurName) });
        }

        /// <summary>
        /// Removes every controller and door entry of the group.
        /// </summary>
        public int RetrunDelete(string jurisname) { return dbsql.ExecuteSql("delete from M_Jurisdiction where JurisdName=@n", new SqlParameter("@n", jurisname)); }

        /// <summary>组改名后加入一条权限（已存在返回0）</summary>
        public int ExistsUpdate(MJjurisdModel model, string oldJuname)
        {
            // The rename runs first, so the check in ExistsAdd sees the new name. If the entry was
            // already in the old group, 0 is returned after the rename.
            dbsql.ExecuteSql("update M_Jurisdiction set JurisdName=@n where JurisdName=@o", new SqlParameter("@n", model.JurisdName), new SqlParameter("@o", oldJuname));
            return ExistsAdd(model);
        }
    }
}
