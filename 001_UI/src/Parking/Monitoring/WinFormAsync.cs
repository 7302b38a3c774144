using System.Threading;

namespace UI.CR
{
    /// <summary>What the monitoring window shows: flag 1 = a message (strInPic), otherwise the flag is the compare result and the two pictures.</summary>
    public class WinFormAsyncModel
    {
        public int iFlag { get; set; }
        public string strInPic { get; set; }
        public string strOutPic { get; set; }
    }

    /// <summary>Hands a WinFormAsyncModel to the window's handler on a worker thread, so the caller is not held up.</summary>
    public class WinFormAsync
    {
        readonly WinFormAsyncModel model;
        public WinFormAsync(WinFormAsyncModel model) { this.model = model; }
        public void OpenHeater(System.Action<string, string, string> handler)
        {
            var m = model;
            ThreadPool.QueueUserWorkItem(_ => handler(m.iFlag == 1 ? "Show" : m.iFlag.ToString(), m.strInPic, m.strOutPic));
        }
    }
}
