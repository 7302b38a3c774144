using System.Windows.Forms;
using BLL;

namespace UI.Card
{
    /// <summary>卡片查询：输入（或读卡得到）卡号，显示该卡的发行资料、状态与有效期。</summary>
    public class ICCheck : ScreenForm
    {
        readonly IssueCardBLL bll = new IssueCardBLL();
        public readonly TextBox txtCard;

        public ICCheck() : base("卡片查询")
        {
            txtCard = Txt("卡号", "", 100);
            Btn("查询", () => Reload());
            Btn("退出", Close);
            Reload = () =>
            {
                // An empty card number lists every issued card instead of one.
                if (txtCard.Text.Trim() == "") { Bind(bll.GetWhereFaXing()); return; }
                var ds = bll.GetWhereFaXing("f.CardNO=" + Q(txtCard.Text.Trim()));
                Bind(ds);
                // Only a search by number that finds no row tells the operator the card is not
                // issued.
                if (ds.Tables[0].Rows.Count == 0) Tip("该卡未发行！");
            };
        }
    }
}
