using System.Windows.Forms;
using BLL;

namespace UI
{
    /// <summary>打印设置：收费小票的标题、副标题与页脚（MYPrint）。</summary>
    public class Print : ScreenForm
    {
        readonly CardTypeSetBLL bll = new CardTypeSetBLL();
        public readonly TextBox txtTitle, txtFTitle, txtFooter;

        public Print() : base("打印设置", false)
        {
            txtTitle = Txt("标题", "", 260); Br();
            txtFTitle = Txt("副标题", "", 260); Br();
            txtFooter = Txt("页脚", "", 260); Br();
            Btn("保存", () =>
            {
                // The boxes are saved trimmed, and empty boxes are saved as empty text.
                bll.AddPrint(txtTitle.Text.Trim(), txtFTitle.Text.Trim(), txtFooter.Text.Trim());
                Log("打印设置", "保存");
                Tip("保存成功！");
            });
            Btn("退出", Close);
            Reload = () =>
            {
                var t = bll.GetPrint();
                // With no saved row the boxes keep their contents; only the first row is read.
                if (t.Rows.Count == 0) return;
                txtTitle.Text = t.Rows[0]["Title"].ToString(); txtFTitle.Text = t.Rows[0]["FTitle"].ToString(); txtFooter.Text = t.Rows[0]["Footer"].ToString();
            };
        }
    }
}
