using System.Windows.Forms;
using BLL;
using Model;

namespace UI.Card
{
    /// <summary>卡片回收（注销）：选卡注销，记录转入注销表（存储过程 CardNoCancel）。</summary>
    public class ICInitialize : ScreenForm
    {
        readonly IssueCardBLL bll = new IssueCardBLL();
        public readonly TextBox txtKey;

        public ICInitialize() : base("卡片回收")
        {
            txtKey = Txt("卡号/车牌", "", 100);
            Btn("查询", () => Reload());
            Btn("回收", Save);
            Btn("退出", Close);
            Reload = () =>
            {
                // The wildcards on both sides match the text anywhere in the card number or the
                // plate.
                string k = Q("%" + txtKey.Text.Trim() + "%");
                Bind(txtKey.Text.Trim() == "" ? bll.GetWhereFaXing() : bll.GetWhereFaXing("(f.CardNO like " + k + " or f.CPH like " + k + ")"));
            };
        }

        public void Save()
        {
            // The card number is read before asking, so the confirmed card is the selected one.
            string card = MustRow()["CardNO"].ToString();
            if (!Ask("确定回收（注销）卡 " + card + "？")) return;
            bll.UpdateIDLost(card, 0);
            // Operator cards also have their operator entry removed. Either type column may carry
            // "Opt".
            if (Cell("CardType") == "Opt" || Cell("CarCardType") == "Opt") bll.DelOperator(card);
            Log("卡片回收", card);
            Tip("回收成功！");
            Run(Reload);
        }
    }
}
