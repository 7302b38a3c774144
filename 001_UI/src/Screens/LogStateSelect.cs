using BLL;

namespace UI.MngCenter
{
    /// <summary>状态日志查询：设备与系统状态日志（MYSTATELOG），按时间段及关键字。</summary>
    public class LogStateSelect : ReportForm
    {
        /// <summary>
        /// Without a keyword, the plain time-range query runs. With one, the range is filtered on
        /// menu and content.
        /// </summary>
        public LogStateSelect() : base("状态日志", "关键字", (f, t, k) => k == "" ? new OptLogBLL().GetStateLog(f, t)
            : new OptLogBLL().GetStateLog("OptTime between " + D(f) + " and " + D(t) + " and (OptMenu like " + Q("%" + k + "%") + " or OptContent like " + Q("%" + k + "%") + ")"), 7) { }
    }
}
