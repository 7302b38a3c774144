using System.Data;
using BLL;
using Model;

namespace UI.Card
{
    /// <summary>
    /// 卡号下载：列出本工作站尚未下载到控制器的卡；“全部重新下载”把所有卡在本工作站的下载标志清零，
    /// 由在线监控重新下发到控制器。
    /// </summary>
    public class CardNODown : ScreenForm
    {
        protected readonly IssueCardBLL bll = new IssueCardBLL();

        public CardNODown() : this("卡号下载", false) { }
        protected CardNODown(string title, bool plate) : base(title)
        {
            Btn("刷新", () => Reload());
            Btn("全部重新下载", () =>
            {
                if (!Ask("确定让所有卡重新下载到本工作站的控制器？")) return;
                int n = 0;
                foreach (DataRow r in bll.GetWhereFaXing().Tables[0].Rows)
                {
                    string col = plate ? "CPHDownloadSignal" : "DownloadSignal";
                    // A missing signal column is treated as an empty signal.
                    string sig = r.Table.Columns.Contains(col) ? Reset(r[col].ToString()) : Reset("");
                    // n adds up the update results, so the log shows rows actually changed.
                    n += plate ? bll.UpdateCPHDownLoad(r["CardNO"].ToString(), sig) : bll.UpdateDownLoad(r["CardNO"].ToString(), sig);
                }
                Log(title, "重新下载 " + n + " 张");
                Run(Reload);
            });
            Btn("退出", Close);
            Reload = () => Bind(plate ? bll.GetFaXingCPHDownLoad(PubVal.iWorkstationNo) : bll.GetFaXingDownLoad(PubVal.iICCardDownLoad, PubVal.iWorkstationNo));
        }

        /// <summary>The signal with this workstation's place (1-based) set to '0'.</summary>
        public static string Reset(string signal)
        {
            int i = PubVal.iWorkstationNo - 1;
            // Padded with '0' to at least 16 places and far enough to reach this workstation:
            // station 3 with "" gives sixteen zeros; station 20 gives twenty.
            var c = signal.PadRight(System.Math.Max(i + 1, 16), '0').ToCharArray();
            // iWorkstationNo must be 1 or more; 0 makes the index -1 and throws.
            c[i] = '0';
            return new string(c);
        }
    }
}
