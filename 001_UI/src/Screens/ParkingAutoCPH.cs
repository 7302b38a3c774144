using System;
using System.Data;
using System.Windows.Forms;
using BLL;
using Model;

namespace UI.Parking
{
    /// <summary>打折车牌：给某车牌登记一项打折方案，出场收费时按方案优惠（MYZBPARKAutoCPH）。</summary>
    public class ParkingAutoCPH : ScreenForm
    {
        readonly ParkingSetBLL bll = new ParkingSetBLL();
        public readonly TextBox txtCPH;
        public readonly ComboBox cboSet;

        public ParkingAutoCPH() : base("打折车牌")
        {
            txtCPH = Txt("车牌", "", 90);
            // Only this PC's discount schemes are offered.
            var sets = bll.GetAutoCPHDZSet("PCName=" + Q(PubVal.sLocalPC)).Tables[0];
            // A computed column joins address, manner and favorable amount for the combo text.
            sets.Columns.Add("Text", typeof(string), "Address + ' ' + Manner + ' ' + Favorable");
            cboSet = Cbo("方案", sets, "Text", "ID", 220);
            Btn("增加", Save);
            Btn("删除", () => { int id = Convert.ToInt32(MustRow()["ID"]); if (Ask("确定删除？") && bll.DeleteAutoCPHDZ(id)) { Log("打折车牌", "删除 " + Cell("CPH")); Run(Reload); } });
            Btn("退出", Close);
            Reload = () => Bind(bll.GetAutoCPHDZ("Enable=1"));
        }

        public void Save()
        {
            string cph = txtCPH.Text.Trim().ToUpper();
            var s = (cboSet.SelectedItem as DataRowView)?.Row;
            if (cph == "") { Tip("车牌号不能为空！"); return; }
            // No selectable item means this PC has no scheme yet.
            if (s == null) { Tip("请先在【车牌打折设置】中增加打折方案！"); return; }
            var m = new MYZBPARKAutoCPHModel
            {
                CPH = cph, Address = s["Address"].ToString(), Favorable = Convert.ToDecimal(s["Favorable"]), Manner = s["Manner"].ToString(),
                OutHour = Convert.ToDecimal(s["OutHour"]), OutDayNo = Convert.ToDecimal(s["OutDayNo"]), Enable = true, PCName = PubVal.sLocalPC, OptTime = DateTime.Now, Operator = PubVal.sUserName
            };
            if (Result(bll.AddAutoCPHDZ(m), "增加成功！")) Log("打折车牌", cph + " " + m.Address);
        }
    }
}
