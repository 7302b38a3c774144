using System;
using System.Windows.Forms;
using BLL;

namespace UI.Parking
{
    /// <summary>
    /// 业务特殊车牌设置（tSpecialCPH）：类型 1 按近 N+4 个月的记录模糊找回车牌（方式为 N），
    /// 类型 5 全字匹配时新发行覆盖同车牌旧记录。增、删。
    /// </summary>
    public class frmSpecialCPH : ScreenForm
    {
        readonly ParkingSetBLL bll = new ParkingSetBLL();
        public readonly ComboBox cboType;
        public readonly TextBox txtCPH, txtMode, txtShow;

        public frmSpecialCPH() : base("业务特殊车牌设置")
        {
            cboType = Cbo("类型", "1 模糊找回", "5 全字匹配覆盖");
            txtCPH = Txt("车牌", "", 90);
            txtMode = Txt("方式", "0", 40);
            txtShow = Txt("显示", "", 90);
            Btn("增加", Save);
            Btn("删除", () => { int id = Convert.ToInt32(MustRow()["ID"]); if (Ask("确定删除？")) Result(bll.DelSpecialCPH(id), "删除成功！"); });
            Btn("退出", Close);
            Reload = () => Bind(bll.GetSpecialCPHList());
        }

        public void Save()
        {
            // Plates are stored upper-case.
            string cph = txtCPH.Text.Trim().ToUpper();
            // Index 0 maps to type 1 and any other to type 5; keep this in step with the item
            // list.
            int type = cboType.SelectedIndex == 0 ? 1 : 5;
            if (cph == "") { Tip("车牌号不能为空！"); return; }
            // Only type 1 needs a numeric mode, the month count; type 5 stores it as typed.
            if (type == 1 && !int.TryParse(txtMode.Text.Trim(), out _)) { Tip("类型 1 的方式须为数字（月数）！"); return; }
            if (Result(bll.AddSpecialCPH(type, cph, txtMode.Text.Trim(), txtShow.Text.Trim()), "增加成功！")) Log("业务特殊车牌设置", type + " " + cph);
        }
    }
}
