using System;
using System.Windows.Forms;
using BLL;

namespace UI.Parking
{
    /// <summary>机号打折：某出口机号的优惠（地址、优惠额、方式），增、改、删（MYZBPARK2）。</summary>
    public class ParkingJHDiscount : ScreenForm
    {
        readonly ParkingSetBLL bll = new ParkingSetBLL();
        public readonly NumericUpDown numJiHao, numFavorable;
        public readonly TextBox txtAddress;
        public readonly ComboBox cboManner;

        public ParkingJHDiscount() : base("机号打折")
        {
            numJiHao = Num("机号", 1, 255);
            txtAddress = Txt("地址", "", 140);
            numFavorable = Num("优惠", 0, 100000, 2);
            cboManner = Cbo("方式", "元", "小时", "分钟", "折");
            Btn("增加", () =>
            {
                // A number that already has a discount is refused here; an existing entry is
                // changed through 修改 instead.
                if (bll.ExitJiHaoDZ((int)numJiHao.Value) > 0) { Tip("该机号已设置打折！"); return; }
                bll.AddJiHaoDZ((int)numJiHao.Value, txtAddress.Text.Trim(), numFavorable.Value, cboManner.Text);
                Log("机号打折", "增加 " + numJiHao.Value);
                Run(Reload);
            });
            Btn("修改", () => Result(bll.UpdateJiHaoDZ((int)numJiHao.Value, txtAddress.Text.Trim(), numFavorable.Value, cboManner.Text), "修改成功！"));
            Btn("删除", () => { if (Ask("确定删除机号 " + numJiHao.Value + " 的打折？")) Result(bll.DeleteJiHaoDZ((int)numJiHao.Value), "删除成功！"); });
            Btn("退出", Close);
            Reload = () => Bind(bll.GetJiHaoDZ());
        }

        protected override void Picked()
        {
            // Clamped because setting Value above Maximum throws; the text fields below are copied
            // as they are.
            if (decimal.TryParse(Cell("CtrlNumber"), out decimal j)) numJiHao.Value = Math.Min(j, 255);
            txtAddress.Text = Cell("Address"); cboManner.Text = Cell("Manner");
            // Capped at the box's own maximum of 100000 for the same reason.
            if (decimal.TryParse(Cell("Favorable"), out decimal f)) numFavorable.Value = Math.Min(f, numFavorable.Maximum);
        }
    }
}
