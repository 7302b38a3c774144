using System;
using System.Data;
using BLL;
using Model;

namespace UI.Card
{
    /// <summary>挂失下载：列出已挂失未下载（状态 1）的卡，把挂失下载到本机各车道的控制器后置为挂失已下载（JJCTICLOST，0）。</summary>
    public class ICGDownload : ScreenForm
    {
        protected readonly IssueCardBLL bll = new IssueCardBLL();
        readonly Axznykt.Axznykt_ reader = new Axznykt.Axznykt_();

        public ICGDownload() : this("挂失下载", "1", 0) { }
        protected ICGDownload(string title, string state, int resume) : base(title)
        {
            Btn("下载全部", () =>
            {
                int n = 0;
                foreach (DataRow r in Data.Rows)
                {
                    string card = r["CardNO"].ToString();
                    if (!Send(bll.GetFaXing(card).Tables[0].Rows[0], resume == 0)) { Tip("控制机通讯不通，卡 " + card + " 未下载！"); break; }
                    bll.UpdateICLost(card, resume); n++;
                }
                Log(title, n + " 张");
                Tip("已下载 " + n + " 张卡。");
                Run(Reload);
            });
            Btn("刷新", () => Reload());
            Btn("退出", Close);
            Reload = () => Bind(bll.GetRLost(state));
        }

        /// <summary>Sends a card to the controller of each lane of this PC, as ParKingControl's download does: the loss of a lost card
        /// (DownLossloadCard), a released card as valid again (DownloadCard); protocol 0 through the card-reader control.
        /// False when a controller does not answer.</summary>
        bool Send(DataRow card, bool loss)
        {
            string data = CR.CR.GetDownLoad(card);
            foreach (DataRow lane in new ParkingSetBLL().GetChannelSet(PubVal.sLocalPC).Tables[0].Rows)
            {
                int id = Convert.ToInt32(lane["CtrlNumber"]), xieYi = lane["XieYi"] is DBNull ? 1 : Convert.ToInt32(lane["XieYi"]);
                if (ToLane(reader, id, lane["IP"].ToString(), xieYi, data, loss) == "2") return false;
            }
            return true;
        }

        /// <summary>Sends a card to one lane's controller: its loss (DownLossloadCard) or the card as valid (DownloadCard); protocol 0
        /// through the card-reader control. The controller's answer, "2" when it does not answer.</summary>
        internal static string ToLane(Axznykt.Axznykt_ reader, int id, string ip, int xieYi, string data, bool loss)
        {
            if (xieYi == 0)
            {
                short no = (short)id;
                string key = data;
                reader.CreateControl();
                return loss ? reader.DeleteDinnerTime2010znykt_(ref no, ref key) : reader.LoadDinnerTime2010znykt_(ref no, ref key);
            }
            var sed = new SYBEVAN.SedBll(ip, 1007, 1005);
            return loss ? sed.DownLossloadCard(ip, id, data, xieYi) : sed.DownloadCard(ip, id, data, xieYi);
        }
    }
}
