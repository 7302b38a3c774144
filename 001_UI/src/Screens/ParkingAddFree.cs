using System;
using System.Windows.Forms;
using BLL;
using Model;

namespace UI.Parking
{
    /// <summary>免费车辆：某车牌在一段时间内进出免费（MyFreeCPH），增、改、删。</summary>
    public class ParkingAddFree : ScreenForm
    {
        readonly ParkingSetBLL bll = new ParkingSetBLL();
        public readonly TextBox txtCPH, txtRemark;
        public readonly DateTimePicker dtStart, dtEnd;

        public ParkingAddFree() : base("免费车辆")
        {
            txtCPH = Txt("车牌", "", 90);
            dtStart = Date("免费从", DateTime.Now);
            dtEnd = Date("到", DateTime.Today.AddDays(1));
            txtRemark = Txt("备注", "", 140);
            Btn("增加", () => Save(0));
            // An edit uses the picked row's ID. ID 0 means add.
            Btn("修改", () => Save(Convert.ToInt64(MustRow()["ID"])));
            Btn("删除", () => { long id = Convert.ToInt64(MustRow()["ID"]); if (Ask("确定删除？") && bll.DeleteFreeCPH(id)) { Log("免费车辆", "删除 " + Cell("CPH")); Run(Reload); } });
            Btn("退出", Close);
            Reload = () => Bind(bll.GetFreeAll());
        }

        public void Save(long id)
        {
            // Plates are trimmed and upper-cased before checking and saving.
            string cph = txtCPH.Text.Trim().ToUpper();
            if (cph == "") { Tip("车牌号不能为空！"); return; }
            if (dtEnd.Value <= dtStart.Value) { Tip("结束时间须晚于开始时间！"); return; }
            var m = new MyFreeModel { ID = id, CPH = cph, FreeStartTime = dtStart.Value, FreeEndTime = dtEnd.Value, AddTime = DateTime.Now, Remarks = txtRemark.Text.Trim(), Operator = PubVal.sUserName, PCName = PubVal.sLocalPC };
            // An add succeeds when AddFreeCPH returns a positive value; an update succeeds when it
            // returns true.
            bool ok = id == 0 ? bll.AddFreeCPH(m) > 0 : bll.UpdateFreeCPH(m);
            Tip(ok ? "保存成功！" : "保存失败！");
            if (ok) { Log("免费车辆", cph); Run(Reload); }
        }

        protected override void Picked()
        {
            txtCPH.Text = Cell("CPH"); txtRemark.Text = Cell("Remarks");
            // Unparsable times leave the pickers as they were.
            if (DateTime.TryParse(Cell("FreeStartTime"), out DateTime s)) dtStart.Value = s;
            if (DateTime.TryParse(Cell("FreeEndTime"), out DateTime e)) dtEnd.Value = e;
        }
    }
}
