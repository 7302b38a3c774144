using System;
using System.Windows.Forms;
using BLL;
using Model;

namespace UI.Parking
{
    /// <summary>车牌打折设置：可选的打折方案（商户地址、优惠额、方式、限时），增、删（MYZBPARKSet）。</summary>
    public class ParkingAutoCPHDiscount : ScreenForm
    {
        readonly ParkingSetBLL bll = new ParkingSetBLL();
        public readonly TextBox txtAddress;
        public readonly NumericUpDown numFavorable, numHour, numDay;
        public readonly ComboBox cboManner;

        public ParkingAutoCPHDiscount() : base("车牌打折设置")
        {
            txtAddress = Txt("商户/地址", "", 140);
            numFavorable = Num("优惠", 0, 100000, 2);
            cboManner = Cbo("方式", "元", "小时");
            numHour = Num("限时(时)", 0, 10000, 1);
            numDay = Num("有效(天)", 1, 3650);
            Btn("增加", () =>
            {
                if (txtAddress.Text.Trim() == "") { Tip("商户/地址不能为空！"); return; }
                // Manner stores the combo text ("元" or "小时") as shown.
                var m = new MYZBPARKSetModel { Address = txtAddress.Text.Trim(), Favorable = numFavorable.Value, Manner = cboManner.Text, OutHour = numHour.Value, OutDayNo = numDay.Value, PCName = PubVal.sLocalPC };
                if (Result(bll.AddAutoCPHDZSet(m), "增加成功！")) Log("车牌打折设置", m.Address);
            });
            // Removes every scheme whose PCName is this PC. Schemes of other PCs stay.
            Btn("删除本机全部", () => { if (Ask("确定删除本机的全部打折方案？")) Result(bll.DeleteAutoCPHDZSet(PubVal.sLocalPC), "删除成功！"); });
            Btn("退出", Close);
            Reload = () => Bind(bll.GetAutoCPHDZSet("PCName=" + Q(PubVal.sLocalPC)));
        }
    }
}
