using BLL;

namespace UI.Report
{
    /// <summary>收费金额报表：时间段内的发行、充值、延期、退款等金额（MYICMONEY），按卡号或车牌筛选。</summary>
    public class ReportMoney : ReportForm
    {
        /// <summary>
        /// GetWhereMoney takes the keyword filter and both times as separate arguments; the times
        /// are plain text, not quoted by Q.
        /// </summary>
        public ReportMoney() : base("收费金额报表", "卡号/车牌", (f, t, k) => new IssueCardBLL().GetWhereMoney(
            k == "" ? "" : "(A.CardNO like " + Q("%" + k + "%") + " or MYFAXINGSSUE.CPH like " + Q("%" + k + "%") + ")",
            f.ToString("yyyy-MM-dd HH:mm:ss"), t.ToString("yyyy-MM-dd HH:mm:ss"))) { }
    }
}
