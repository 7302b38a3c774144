using BLL;

namespace UI.Report
{
    /// <summary>挂失报表：时间段内挂失/解挂的卡，按卡号或姓名筛选。</summary>
    public class ReportLoss : ReportForm
    {
        /// <summary>
        /// Filters on LossregDate, 365 days by default; keyword matches card number or b.UserName.
        /// </summary>
        public ReportLoss() : base("挂失报表", "卡号/姓名", (f, t, k) => new IssueCardBLL().GetWhereLoss("a.LossregDate between " + D(f) + " and " + D(t)
            + (k == "" ? "" : " and (a.CardNO like " + Q("%" + k + "%") + " or b.UserName like " + Q("%" + k + "%") + ")")), 365) { }
    }
}
