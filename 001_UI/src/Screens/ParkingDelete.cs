using System;
using System.Windows.Forms;
using BLL;

namespace UI.Parking
{
    /// <summary>删除记录：删除一段时间内的入场或出场记录。</summary>
    public class ParkingDelete : ScreenForm
    {
        readonly ParkingSetBLL bll = new ParkingSetBLL();
        public readonly DateTimePicker dtStart, dtEnd;
        public readonly ComboBox cboKind;

        public ParkingDelete() : base("删除记录", false)
        {
            cboKind = Cbo("记录", "出场记录", "入场记录"); Br();
            dtStart = Date("从", DateTime.Today.AddMonths(-6)); Br();
            dtEnd = Date("到", DateTime.Today.AddMonths(-3)); Br();
            Btn("删除", Save);
            Btn("退出", Close);
        }

        public void Save()
        {
            if (dtEnd.Value <= dtStart.Value) { Tip("结束时间须晚于开始时间！"); return; }
            // Asks with the full range and kind, because deleted records cannot be restored.
            if (!Ask("删除后不能恢复，确定删除" + dtStart.Value + " 至 " + dtEnd.Value + " 的" + cboKind.Text + "？")) return;
            // Index 0 is exit records; any other index deletes entry records.
            int n = cboKind.SelectedIndex == 0 ? bll.DeleteOut(dtStart.Value, dtEnd.Value) : bll.DeleteIn(dtStart.Value, dtEnd.Value);
            Log("删除记录", cboKind.Text + " " + dtStart.Value + "-" + dtEnd.Value + " 共 " + n + " 条");
            Tip("已删除 " + n + " 条记录。");
        }
    }
}
