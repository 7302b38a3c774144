using System;
using System.Windows.Forms;
using BLL;

namespace UI.Parking
{
    /// <summary>
    /// 记录归档：0 把某日期之前的出场记录转入归档表；1 删除某日期之前的归档记录。
    /// </summary>
    public class ParkingFile : ScreenForm
    {
        readonly ParkingSetBLL bll = new ParkingSetBLL();
        readonly int mode;
        public readonly DateTimePicker dtBefore;

        /// <summary>
        /// iFlag 0 archives. Any other value deletes archived records.
        /// </summary>
        public ParkingFile(int iFlag) : base(iFlag == 0 ? "记录归档" : "删除归档记录", false)
        {
            mode = iFlag;
            // The count is read once, when the window opens, and is not refreshed after saving.
            Add("", new Label { AutoSize = true, Text = "出场记录数：" + bll.OutCount() }, 200); Br();
            dtBefore = Date(iFlag == 0 ? "归档此日期前的出场记录" : "删除此日期前的归档记录", DateTime.Today.AddMonths(-3), false); Br();
            Btn("确定", Save);
            Btn("退出", Close);
        }

        public void Save()
        {
            string what = mode == 0 ? "归档" : "删除归档";
            if (!Ask("确定" + what + " " + dtBefore.Value.ToShortDateString() + " 之前的记录？")) return;
            // Only the date part of the chosen day is passed, so the time of day is ignored.
            int n = mode == 0 ? bll.OutFile(dtBefore.Value.Date) : bll.DeleteFile(dtBefore.Value.Date);
            Log("记录归档", what + " " + dtBefore.Value.ToShortDateString() + " 共 " + n + " 条");
            Tip(what + "完成：" + n + " 条。");
        }
    }
}
