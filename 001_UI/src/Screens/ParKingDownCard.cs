using System.Data;
using BLL;
using Model;

namespace UI.Parking
{
    /// <summary>
    /// 进入监控前的下载卡：列出尚未下载到本工作站的卡；继续时把它们下载到本机各车道的控制器，
    /// 各控制器都已应答的卡置为本工作站已下载（DownloadSignal），然后进入读取记录（PubVal.ReadRecord = 1）。
    /// </summary>
    public class ParKingDownCard : ScreenForm
    {
        readonly IssueCardBLL bll = new IssueCardBLL();
        readonly Axznykt.Axznykt_ reader = new Axznykt.Axznykt_();

        public ParKingDownCard() : base("下载卡")
        {
            AcceptButton = Btn("继续", () =>
            {
                int n = 0;
                if (Data != null)
                    foreach (DataRow r in Data.Rows)
                    {
                        string card = r["CardNO"].ToString(), down = r["DownloadSignal"].ToString();
                        if (!Send(r)) { Tip("控制机通讯不通，卡 " + card + " 未下载！"); break; }
                        bll.UpdateDownLoad(card, down.Substring(0, PubVal.iWorkstationNo - 1) + "1" + down.Substring(PubVal.iWorkstationNo));
                        n++;
                    }
                if (n > 0) Log("下载卡", n + " 张");
                PubVal.ReadRecord = 1;
                Close();
            });
            Btn("取消", Close);
            Reload = () =>
            {
                Bind(bll.GetFaXingDownLoad(PubVal.iICCardDownLoad, PubVal.iWorkstationNo));
                Text = "下载卡 - 待下载 " + Data.Rows.Count + " 张";
            };
        }

        /// <summary>Sends a card to the controller of each lane of this PC (PubVal.Channels), as monitoring's DownCard does: the card where
        /// its bit of CarValidMachine (hex, a bit a controller number) is 0, its removal where it is 1 (ICGDownload.ToLane).
        /// False when a controller does not answer.</summary>
        bool Send(DataRow card)
        {
            string data = CR.CR.GetDownLoad(card), mach = "";
            foreach (char c in card["CarValidMachine"].ToString()) mach += CR.CR.ConvertToBin(c);
            foreach (ChannelModel ch in PubVal.Channels)
                if (UI.Card.ICGDownload.ToLane(reader, ch.iCtrlID, ch.sIP, ch.iXieYi, data, mach.Length >= ch.iCtrlID && mach[ch.iCtrlID - 1] == '1') == "2") return false;
            return true;
        }
    }
}
