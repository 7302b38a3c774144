using System.Windows.Forms;
using BLL;

namespace UI.Report
{
    /// <summary>综合统计：时间段内按日（月报）或按月（年报）汇总的收费（报表表 MYCARGOOUTRECORDREPORT）。</summary>
    public class CollectReport : ReportForm
    {
        public readonly ComboBox cboKind;

        public CollectReport() : base("综合统计", null, (f, t, k) => null)
        {
            cboKind = Cbo("报表", "月报（按日）", "年报（按月）");
            Reload = () =>
            {
                var bll = new IssueCardBLL();
                // The return values are not used. Only GetTotalReport's result is shown, so the
                // chosen month or year call has to run before it.
                if (cboKind.SelectedIndex == 0) bll.GetReportMoth(From.Value, To.Value, "0"); else bll.GetReportYear(From.Value, To.Value);
                Bind(bll.GetTotalReport());
            };
        }
    }
}
