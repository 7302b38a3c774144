using System;
using System.Windows.Forms;
using BLL;
using Model;

namespace UI.Parking
{
    /// <summary>黑名单：黑名单车牌的增、删（MYBlacklist），含有效时段与原因。</summary>
    public class AddBlacklist : ScreenForm
    {
        readonly ParkingSetBLL bll = new ParkingSetBLL();
        public readonly TextBox txtCPH, txtReason;
        public readonly DateTimePicker dtStart, dtEnd;

        public AddBlacklist() : base("黑名单")
        {
            txtCPH = Txt("车牌", "", 90);
            dtStart = Date("从", DateTime.Today);
            dtEnd = Date("到", DateTime.Today.AddYears(1));
            txtReason = Txt("原因", "", 160);
            Btn("增加", Save);
            // The row ID is read before the confirmation, and the log takes the plate from the
            // selected cell.
            Btn("删除", () => { int id = Convert.ToInt32(MustRow()["ID"]); if (Ask("确定删除该黑名单？") && bll.DeleteMYBlacklist(id)) { Log("黑名单", "删除 " + Cell("CPH")); Run(Reload); } });
            Btn("退出", Close);
            Reload = () => Bind(bll.SelectBlacklist());
        }

        public void Save()
        {
            // Trimmed and upper-cased so a plate typed in lower case is stored the same way.
            string cph = txtCPH.Text.Trim().ToUpper();
            if (cph == "") { Tip("车牌号不能为空！"); return; }
            // An equal start and end is rejected too; the window must have positive length.
            if (dtEnd.Value <= dtStart.Value) { Tip("结束时间须晚于开始时间！"); return; }
            if (Result(bll.AddMYBlacklist(new MYBlacklist { 车牌号 = cph, 开始时间 = dtStart.Value, 结束时间 = dtEnd.Value, 原因 = txtReason.Text.Trim() }), "增加成功！"))
                Log("黑名单", "增加 " + cph);
        }

        protected override void Picked() { txtCPH.Text = Cell("CPH"); txtReason.Text = Cell("Reason"); }
    }
}
