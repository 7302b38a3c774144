using BLL;

namespace UI.Report
{
    /// <summary>多车同行：一位用户名下多辆车共用车位时的收费出场记录，按车牌筛选。</summary>
    public class SelectMultipleCar : ReportForm
    {
        /// <summary>
        /// Same shape as SelectDiscount: exit-time range, plate keyword, 30-day default.
        /// </summary>
        public SelectMultipleCar() : base("多车同行", "车牌", (f, t, k) => new IssueCardBLL().GetMultipleCarChargeRecord("OutTime between " + D(f) + " and " + D(t)
            + (k == "" ? "" : " and CPH like " + Q("%" + k + "%")))) { }
    }
}
