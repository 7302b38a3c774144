using BLL;

namespace UI.Report
{
    /// <summary>有效期报表：截止日期落在时间段内的月租/免费车，含剩余天数，按车牌或姓名筛选。</summary>
    public class ReportDeadline : ReportForm
    {
        public ReportDeadline() : base("有效期报表", "车牌/姓名", (f, t, k) => new IssueCardBLL().GetWhereDeadline("a.CarValidEndDate between " + D(f) + " and " + D(t)
            + (k == "" ? "" : " and (a.CPH like " + Q("%" + k + "%") + " or b.UserName like " + Q("%" + k + "%") + ")")), 0)
        {
            // These run after the base constructor but before OnLoad's first query. The range
            // becomes a year back to 30 days ahead, so both expired and soon-due end dates show.
            To.Value = System.DateTime.Today.AddDays(30);
            From.Value = System.DateTime.Today.AddYears(-1);
        }
    }
}
