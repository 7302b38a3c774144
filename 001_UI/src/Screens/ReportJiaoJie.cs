using BLL;

namespace UI.Report
{
    /// <summary>交接班报表：时间段内的交接班记录及各项收费统计（MYjiaojieWorkTable），按操作员筛选。</summary>
    public class ReportJiaoJie : ReportForm
    {
        /// <summary>
        /// Keyword matches JiaoWorkName or JieWorkName; the range filters on GoWorkTime, 30 days by
        /// default.
        /// </summary>
        public ReportJiaoJie() : base("交接班报表", "操作员", (f, t, k) => new IssueCardBLL().GetJiaojieWork("GoWorkTime between " + D(f) + " and " + D(t)
            + (k == "" ? "" : " and (JiaoWorkName like " + Q("%" + k + "%") + " or JieWorkName like " + Q("%" + k + "%") + ")"))) { }
    }
}
