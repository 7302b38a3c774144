using BLL;

namespace UI.Report
{
    /// <summary>延期报表：时间段内的有效期变更记录，按卡号或车牌筛选。</summary>
    public class ReportPostpone : ReportForm
    {
        /// <summary>
        /// Filters on OptDate over the default 30 days; keyword matches card number or plate.
        /// </summary>
        public ReportPostpone() : base("延期报表", "卡号/车牌", (f, t, k) => new IssueCardBLL().GetWherePostpone("OptDate between " + D(f) + " and " + D(t)
            + (k == "" ? "" : " and (CardNO like " + Q("%" + k + "%") + " or CPH like " + Q("%" + k + "%") + ")"))) { }
    }
}
