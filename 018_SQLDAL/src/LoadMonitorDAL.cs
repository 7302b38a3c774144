using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using SQLDAL.db;

namespace SQLDAL
{
    /// <summary>
    /// 门禁实时监控：刷卡记录、持卡人信息、外围设备图片加载选项（M_DoorChoose）
    /// </summary>
    public class LoadMonitorDAL
    {
        private SQLHelper dbsql = new SQLHelper();

        private DataTable ByCard(string sql, string cardNo)
        {
            return dbsql.GetTableParms(sql, new SqlParameter[] { new SqlParameter("@CardNO", cardNo ?? "") });
        }

        /// <summary>
        /// Only the 100 most recent swipes are returned, newest first.
        /// </summary>
        public DataTable LoadIDCardPress() { return dbsql.GetTable("select top 100 * from M_Record order by CardTime desc"); }

        public DataTable LoadUserInfo(string UserNo) { return dbsql.GetTableParms("select * from MYJIBENZILIAO where UserNO=@u", new SqlParameter[] { new SqlParameter("@u", UserNo ?? "") }); }

        public string GetHolidayLim(string cardNo)
        {
            DataTable dt = ByCard("select HolidayLimited from MYFAXINGSSUE where CardNO=@CardNO", cardNo);
            // Returns an empty string when the card has no issue row. Only the first column of the
            // first row is read.
            return dt.Rows.Count > 0 ? dt.Rows[0][0].ToString() : "";
        }

        /// <summary>某控制器某门的节假日</summary>
        public DataTable GetHoldSystem(string jihao, int menhao)
        {
            // Convert.ToInt32 throws on a non-numeric controller number. A null jihao becomes 0.
            return dbsql.GetTableParms("select h.SDate from M_Door_Holiday h,M_DoorData d where h.DevcNum=d.MachNo and h.DoorLei=d.DoorLeibie and d.MachNo=@j and d.DoorNumber=@m",
                new SqlParameter[] { new SqlParameter("@j", Convert.ToInt32(jihao)), new SqlParameter("@m", menhao) });
        }

        public DataTable GetCardIDType(string carno) { return ByCard("select MJCardType,CardState from MYFAXINGSSUE where CardNO=@CardNO", carno); }

        public DataTable GetCardPersonInfo(string carno)
        {
            return ByCard("select f.CardNO,f.MJCardType,j.UserNO,j.UserName,j.DeptName,j.PersonPhoto from MYFAXINGSSUE f,MYJIBENZILIAO j where f.UserNO=j.UserNO and f.CardNO=@CardNO", carno);
        }

        public List<string> GetDoorChooses()
        {
            // Names come back in ID order, one string per row.
            return dbsql.GetTable("select ChooseName from M_DoorChoose order by ID").Rows.Cast<DataRow>().Select(r => r[0].ToString()).ToList();
        }

        public bool SaveInfoChoose(List<string> strlist)
        {
            // 键为 SQL 语句，SortedList 按语句排序：delete 在 insert 之前
            var sl = new System.Collections.SortedList { { "delete from M_DoorChoose", null } };
            if (strlist.Count > 0)
                sl.Add("insert into M_DoorChoose(ChooseName) values " + string.Join(",", strlist.Select((s, i) => "(@c" + i + ")")),
                    strlist.Select((s, i) => new SqlParameter("@c" + i, s ?? "")).ToArray());
            // The delete and the insert are handed to ExecuteSqlTran together, in the key order of
            // the SortedList.
            return dbsql.ExecuteSqlTran(sl);
        }
    }
}
