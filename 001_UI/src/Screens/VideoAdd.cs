using System.Data;
using BLL;

namespace UI.Video
{
    /// <summary>视频设备：本机视频设备（IP、端口、用户、密码、类型）的增、改、删（MYVideoSet）。</summary>
    public class VideoAdd : ScreenForm
    {
        readonly ParkingSetBLL bll = new ParkingSetBLL();

        public VideoAdd() : base("视频设备")
        {
            Grid.ReadOnly = false;
            Grid.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.None;
            Grid.AllowUserToAddRows = true;
            Btn("保存", Save);
            Btn("删除", () => { string ip = Cell("VideoIP"); if (ip != "" && Ask("确定删除视频设备 " + ip + "？")) Result(bll.DeleteVideo(ip), "删除成功！"); });
            Btn("退出", Close);
            // Bind recreates the columns, so ID is made read-only again after every load.
            Reload = () => { Bind(bll.SelectVideoAllIP()); if (Grid.Columns.Contains("ID")) Grid.Columns["ID"].ReadOnly = true; };
        }

        public void Save()
        {
            // Commits the cell being edited; without it the last edit is missing from GetChanges.
            Grid.EndEdit();
            // Only added or modified rows are sent; null means nothing changed.
            var t = Data.GetChanges(DataRowState.Added | DataRowState.Modified);
            if (t == null) return;
            foreach (DataRow r in t.Rows)
            {
                // All rows are checked before any write, and the first invalid one cancels the
                // whole save.
                if (!System.Net.IPAddress.TryParse(r["VideoIP"].ToString(), out _)) { Tip("视频 IP 格式不正确：" + r["VideoIP"]); return; }
                // Duplicates are checked only for new rows.
                if (r.RowState == DataRowState.Added && bll.SelectVideoIP(r["VideoIP"].ToString()) > 0) { Tip("视频 IP 已存在：" + r["VideoIP"]); return; }
            }
            bll.VideoAdd(t);
            Log("视频设备", "保存 " + t.Rows.Count + " 条");
            Tip("保存成功！");
            // Reloading clears the row states, so the same rows are not sent twice.
            Run(Reload);
        }
    }
}
