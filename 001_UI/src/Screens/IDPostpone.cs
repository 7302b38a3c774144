using System;
using System.Windows.Forms;
using BLL;
using Model;

namespace UI.Card
{
    /// <summary>卡片/车牌延期：按卡号或车牌查卡，给新的截止日期，记下有效期变更（MYICVALID）与延期金额（MYICMONEY 类型 F）。</summary>
    public class IDPostpone : ScreenForm
    {
        readonly IssueCardBLL bll = new IssueCardBLL();
        public readonly TextBox txtKey;
        public readonly DateTimePicker dtEnd;
        public readonly NumericUpDown numMoney;

        public IDPostpone() : base("延期")
        {
            txtKey = Txt("卡号/车牌", "", 100);
            Btn("查询", () => Reload());
            dtEnd = Date("新截止日期", DateTime.Today.AddMonths(1), false);
            numMoney = Num("金额", 0, 1000000, 2);
            Btn("延期", Save);
            Btn("退出", Close);
            Reload = () =>
            {
                string k = txtKey.Text.Trim();
                Bind(bll.GetPostpone(k == "" ? "" : " and (CardNO like " + Q("%" + k + "%") + " or CPH like " + Q("%" + k.ToUpper() + "%") + ")", 0));
            };
        }

        /// <summary>
        /// Suggests one month past the card's current end date. An unparsable end leaves the picker
        /// unchanged.
        /// </summary>
        protected override void Picked() { if (DateTime.TryParse(Cell("CarValidEndDate"), out DateTime d)) dtEnd.Value = d.Date.AddMonths(1); }

        public void Save()
        {
            var r = MustRow();
            string card = r["CardNO"].ToString();
            DateTime start = Convert.ToDateTime(r["CarValidStartDate"]), last = Convert.ToDateTime(r["CarValidEndDate"]);
            // The new end is the last second of the chosen day: day D becomes D 23:59:59.
            DateTime end = dtEnd.Value.Date.AddDays(1).AddSeconds(-1);
            // Both values end at 23:59:59, so picking the old end day again gives an equal value
            // and is rejected.
            if (end <= last) { Tip("新截止日期须晚于原截止日期！"); return; }
            // The validity record and the money record are written only after the date update
            // succeeds.
            if (bll.UpdateICDate(card, start, end) <= 0) { Tip("延期失败！"); return; }
            new SQLDAL.IssueCardDAL().UpdateICDate(card, start, end);   // 有效期变更记录（MYICVALID），延期报表据此列出
            // OptType "F" marks this money record as an extension, charged at the entered amount
            // (it may be 0).
            var m = New<ICMoneyModel>();
            m.CardNO = card; m.OperatorCardNO = PubVal.sUserCard; m.SFJE = numMoney.Value; m.OptType = "F";
            m.NewStartDate = start; m.NewEndDate = end; m.LastEndDate = last;
            bll.AddMoney(m);
            Log("延期", card + " " + last.ToString("yyyy-MM-dd") + " → " + end.ToString("yyyy-MM-dd"));
            Tip("延期成功！");
            Run(Reload);
        }
    }
}
