using BLL;

namespace UI.Report
{
    /// <summary>场内车辆：时间段内入场、仍在场内的车辆，按车牌或卡号筛选。</summary>
    public class ReportInPark : ReportForm
    {
        /// <summary>
        /// Filters on entry time over 365 days by default; keyword matches plate or card number.
        /// </summary>
        public ReportInPark() : base("场内车辆", "车牌/卡号", (f, t, k) => new IssueCardBLL().GetWhereInCarCharge("InTime between " + D(f) + " and " + D(t)
            + (k == "" ? "" : " and (CPH like " + Q("%" + k + "%") + " or CardNO like " + Q("%" + k + "%") + ")")), 365) { }
    }
}
