using BLL;

namespace UI
{
    /// <summary>对讲日志：对讲呼叫记录（MyTalkback），按时间段及呼叫方关键字。</summary>
    public class LogTalkback : ReportForm
    {
        /// <summary>
        /// Without a caller keyword, the plain time-range query runs. With one, the range is
        /// filtered on caller name and IP.
        /// </summary>
        public LogTalkback() : base("对讲日志", "呼叫方", (f, t, k) => k == "" ? new TalkbackBLL().GetLog(f, t)
            : new TalkbackBLL().GetLog("TalkTime between " + D(f) + " and " + D(t) + " and (CallName like " + Q("%" + k + "%") + " or CallIP like " + Q("%" + k + "%") + ")"), 7) { }
    }
}
