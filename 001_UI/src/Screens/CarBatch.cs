using System;
using System.Windows.Forms;
using BLL;

namespace UI.Card
{
    /// <summary>批量发卡：从起始卡号起连续发行若干张同卡类、同有效期的卡。</summary>
    public class CarBatch : ScreenForm
    {
        public readonly TextBox txtStart;
        public readonly NumericUpDown numCount;
        readonly ComboBox cboType;
        readonly DateTimePicker dtStart, dtEnd;

        public CarBatch() : base("批量发卡")
        {
            txtStart = Txt("起始卡号", "", 90);
            numCount = Num("张数", 10, 10000);
            cboType = Cbo("卡类", new CardTypeSetBLL().GetCarBatch(), "CardType", "Identifying");
            dtStart = Date("有效期", DateTime.Today, false);
            dtEnd = Date("至", DateTime.Today.AddMonths(1), false);
            Btn("发行", Save);
            Btn("退出", Close);
            Reload = () => Bind(new IssueCardBLL().GetWhereFaXing().Tables[0]);
        }

        public void Save()
        {
            if (!long.TryParse(txtStart.Text.Trim(), out long first)) { Tip("起始卡号须为数字！"); return; }
            if (cboType.SelectedValue == null) { Tip("请选择卡类！"); return; }
            var bll = new IssueCardBLL();
            // The typed width keeps leading zeros: start "000123" with count 3 gives 000123,
            // 000124 and 000125.
            int ok = 0, skip = 0, width = txtStart.Text.Trim().Length;
            for (long i = 0; i < numCount.Value; i++)
            {
                string card = (first + i).ToString().PadLeft(width, '0');
                // Existing numbers are skipped and not replaced, so the batch can issue fewer
                // cards than requested.
                if (bll.IfCardNOExitsbt(card)) { skip++; continue; }
                // The end date becomes 23:59:59 of the chosen day; Issue returns above zero on
                // success.
                if (CarChePIssue.Issue(card, "", card, "", cboType.SelectedValue.ToString(), dtStart.Value.Date, dtEnd.Value.Date.AddDays(1).AddSeconds(-1), 0, true) > 0) ok++;
            }
            Log("批量发卡", txtStart.Text + " 起 " + ok + " 张");
            Tip("发行 " + ok + " 张，已存在跳过 " + skip + " 张。");
            Run(Reload);
        }
    }
}
