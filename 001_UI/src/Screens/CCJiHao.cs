using System;
using System.Windows.Forms;
using BLL;

namespace UI
{
    /// <summary>机号设置：控制器机号及其安装位置（增、改、删）；设置向导的第 2 步。</summary>
    public class CCJiHao : ScreenForm
    {
        readonly CCJiHaoBLL bll = new CCJiHaoBLL();
        public readonly NumericUpDown numJiHao;
        public readonly TextBox txtLocation;

        public CCJiHao() : base("机号设置")
        {
            // Controller numbers are limited to 1 through 255.
            numJiHao = Num("机号", 1, 255);
            txtLocation = Txt("位置", "", 160);
            Btn("增加", () =>
            {
                if (bll.Exists((int)numJiHao.Value) > 0) { Tip("该机号已存在！"); return; }
                Result(bll.Add((int)numJiHao.Value, txtLocation.Text.Trim()), "增加成功！");
            });
            Btn("修改", () => Result(bll.Update((int)numJiHao.Value, txtLocation.Text.Trim()), "修改成功！"));
            Btn("删除", () => { if (Ask("确定删除机号 " + numJiHao.Value + "？")) Result(bll.Delete((int)numJiHao.Value), "删除成功！"); });
            Btn("退出", Close);
            GuideStep(1);
            Reload = () => Bind(bll.GetCCJiHao());
        }

        protected override void Picked()
        {
            // Clamped to Maximum because a value above it would throw; a non-numeric cell leaves
            // the number unchanged.
            if (decimal.TryParse(Cell("CtrlNumber"), out decimal n)) numJiHao.Value = Math.Min(n, numJiHao.Maximum);
            // The last non-empty column among these wins, since the bound data may use any one of
            // these names.
            foreach (var c in new[] { "Location", "CtrlLocation", "Place" }) if (Cell(c) != "") txtLocation.Text = Cell(c);
        }
    }
}
