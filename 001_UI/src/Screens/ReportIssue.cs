using BLL;

namespace UI.Report
{
    /// <summary>发行报表：时间段内发行的卡/车牌，按卡号、车牌或姓名筛选。</summary>
    public class ReportIssue : ReportForm
    {
        /// <summary>
        /// Default 30-day range. The f. and j. prefixes must match the aliases in GetWhereFaXing's
        /// query.
        /// </summary>
        public ReportIssue() : base("发行报表", "卡号/车牌/姓名", (f, t, k) => new IssueCardBLL().GetWhereFaXing("f.IssueDate between " + D(f) + " and " + D(t)
            + (k == "" ? "" : " and (f.CardNO like " + Q("%" + k + "%") + " or f.CPH like " + Q("%" + k + "%") + " or j.UserName like " + Q("%" + k + "%") + ")"))) { }
    }
}
