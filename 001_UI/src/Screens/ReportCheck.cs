using BLL;

namespace UI.Report
{
    /// <summary>操作员对账：时间段内各收费操作员的收费汇总（报表表 MYCARGOOUTRECORDREPORT）。</summary>
    public class ReportCheck : ReportForm
    {
        public ReportCheck() : base("操作员对账", null, (f, t, k) =>
        {
            var bll = new IssueCardBLL();
            // Only GetReportDay receives the range; GetTotalReport is called after it, with no
            // arguments.
            bll.GetReportDay(f, t);
            return bll.GetTotalReport();
        }, 1) { }
    }
}
