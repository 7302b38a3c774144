using BLL;

namespace UI.Report
{
    /// <summary>访客车辆统计：时间段内登记的访客车辆（zh_VisitorVehicle），按车牌或商户筛选。</summary>
    public class SelectVisitorCar : ReportForm
    {
        /// <summary>
        /// Overlap test: a visit shows when it begins before the range end and ends after the range
        /// start.
        /// </summary>
        public SelectVisitorCar() : base("访客车辆统计", "车牌/商户", (f, t, k) => new ParkingSetBLL().GetVisitorVehicleByWhere(
            k == "" ? "" : "(carNo like " + Q("%" + k + "%") + " or BusinessName like " + Q("%" + k + "%") + ")",
            "beginTime <= " + D(t) + " and endTime >= " + D(f))) { }
    }
}
