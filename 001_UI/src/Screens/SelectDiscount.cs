using BLL;

namespace UI.Report
{
    /// <summary>车辆打折统计：时间段内享受打折的出场记录，按车牌筛选。</summary>
    public class SelectDiscount : ReportForm
    {
        /// <summary>
        /// Filters on exit time, 30 days by default; keyword matches the plate only.
        /// </summary>
        public SelectDiscount() : base("车辆打折统计", "车牌", (f, t, k) => new IssueCardBLL().GetDZChargeRecord("OutTime between " + D(f) + " and " + D(t)
            + (k == "" ? "" : " and CPH like " + Q("%" + k + "%")))) { }
    }
}
