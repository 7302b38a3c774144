using BLL;

namespace UI.Report
{
    /// <summary>注销车辆报表：时间段内注销（回收）的卡/车牌（MYCarCancelTable），按车牌、卡号或姓名筛选。</summary>
    public class ReportCarCancel : ReportForm
    {
        /// <summary>
        /// Keyword matches plate, card number or name anywhere; empty adds no filter. The range
        /// defaults to 365 days.
        /// </summary>
        public ReportCarCancel() : base("注销车辆", "车牌/卡号/姓名", (f, t, k) => new IssueCardBLL().GetWhereCancel("CancelTime between " + D(f) + " and " + D(t)
            + (k == "" ? "" : " and (CPH like " + Q("%" + k + "%") + " or CardNO like " + Q("%" + k + "%") + " or UserName like " + Q("%" + k + "%") + ")")), 365) { }
    }
}
