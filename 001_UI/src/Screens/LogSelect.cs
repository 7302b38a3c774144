using BLL;

namespace UI
{
    /// <summary>日志查询：操作员日志（MYOPTLOG），按时间段及操作员/菜单/内容关键字。</summary>
    public class LogSelect : ReportForm
    {
        /// <summary>
        /// Without a keyword, the plain time-range query is used. With one, the same range is
        /// rebuilt as a filter on user, menu and content.
        /// </summary>
        public LogSelect() : base("日志查询", "关键字", (f, t, k) => k == "" ? new OptLogBLL().GetLog(f, t)
            : new OptLogBLL().GetLog("OptTime between " + D(f) + " and " + D(t) + " and (UserName like " + Q("%" + k + "%") + " or OptMenu like " + Q("%" + k + "%") + " or OptContent like " + Q("%" + k + "%") + ")"), 7) { }
    }
}
