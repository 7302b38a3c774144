using System.Windows.Forms;
using BLL;
using Model;

namespace UI.Card
{
    /// <summary>挂失/解挂：按卡号、车牌或姓名查卡，挂失（状态 1）或解挂（状态 3），等待下载到控制器。</summary>
    public class IDLoss : ScreenForm
    {
        readonly IssueCardBLL bll = new IssueCardBLL();
        readonly CardIdProcessBLL proc = new CardIdProcessBLL();
        public readonly TextBox txtKey;

        public IDLoss() : base("挂失/解挂")
        {
            txtKey = Txt("卡号/车牌/姓名", "", 100);
            Btn("查询", () => Reload());
            Btn("挂失", () => Do("挂失", c => proc.CardIDProce(c, PubVal.sUserCard)));
            Btn("解挂", () => Do("解挂", c => proc.CardIDUnLossProce(c, PubVal.sUserCard)));
            Btn("退出", Close);
            Reload = () =>
            {
                string k = Q("%" + txtKey.Text.Trim() + "%");
                // The filter is appended to an existing condition, hence the leading " and". An
                // empty key lists every card.
                Bind(bll.GetIDLoss(txtKey.Text.Trim() == "" ? "" : " and (CardNO like " + k + " or CPH like " + k + " or UserName like " + k + ")"));
            };
        }

        void Do(string what, System.Func<string, string> act)
        {
            string card = MustRow()["CardNO"].ToString();
            if (!Ask("确定" + what + "卡 " + card + "？")) return;
            string err = act(card);
            // Only "1" means success. "0" or an empty result shows the generic failure tip, and
            // any other text is shown as the error itself.
            if (err != "1") { Tip(err == "0" || string.IsNullOrEmpty(err) ? what + "失败！" : err); return; }
            Log(what, card);
            Tip(what + "成功！");
            // The list is reloaded only after a success, so the changed status shows.
            Run(Reload);
        }
    }
}
