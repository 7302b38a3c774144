using System;
using System.Data;
using System.Data.SqlClient;
using SQLDAL.db;
using Model;

namespace SQLDAL
{
    /// <summary>
    /// 门禁控制器参数：时间组（M_TimeGroup）
    /// </summary>
    public class DevcControllerParamSetDAL
    {
        private SQLHelper dbsql = new SQLHelper();

        public DataTable GetDataTable(int groupid)
        {
            // Rows come back ordered by WeekDay, then StartTime.
            return dbsql.GetTableParms("select * from M_TimeGroup where GroupID=@g order by WeekDay,StartTime", new SqlParameter[] { new SqlParameter("@g", groupid) });
        }

        /// <summary>用表中行整体替换其时间组</summary>
        public bool NewTimeTeamSetUpdate(DataTable dtData)
        {
            // All groups named in the table are deleted before any insert. Interleaving would let
            // a later row of the same group delete rows just inserted. Repeated group IDs only
            // delete again.
            foreach (DataRow r in dtData.Rows)
                DeleteData(Convert.ToInt32(r["GroupID"]));
            foreach (DataRow r in dtData.Rows)
                InserData(new DevcControllerParamSetModel { GroupID = Convert.ToInt32(r["GroupID"]), GroupName = r["GroupName"].ToString(), WeekDay = Convert.ToInt32(r["WeekDay"]), StartTime = r["StartTime"].ToString(), EndTime = r["EndTime"].ToString() });
            return true;
        }

        public int Count(int groupid) { return Convert.ToInt32(dbsql.GetSingle("select count(*) from M_TimeGroup where GroupID=@g", new SqlParameter("@g", groupid))); }

        public int DeleteData(int groupid) { return dbsql.ExecuteSql("delete from M_TimeGroup where GroupID=@g", new SqlParameter("@g", groupid)); }

        public bool InserData(DevcControllerParamSetModel model) { return EntitySql.Insert(dbsql, "M_TimeGroup", model) > 0; }

        /// <summary>
        /// A null name is queried as an empty string.
        /// </summary>
        public int GroupNameCount(string groupname) { return Convert.ToInt32(dbsql.GetSingle("select count(*) from M_TimeGroup where GroupName=@n", new SqlParameter("@n", groupname ?? ""))); }

        /// <summary>某控制器某门的门类别</summary>
        public string GetDoorLeiBie(int DoorNumber, int jihao)
        {
            // Convert.ToString turns null or DBNull into "", so a missing door yields "".
            return Convert.ToString(dbsql.GetSingle("select DoorLeibie from M_DoorData where MachNo=@j and DoorNumber=@d", new SqlParameter("@j", jihao), new SqlParameter("@d", DoorNumber)));
        }
    }
}
