using BLL;
using Model;

namespace UI.Parking
{
    /// <summary>
    /// 进入监控前的下载卡：列出尚未下载到本工作站的卡，确认后进入读取记录（PubVal.ReadRecord = 1）。
    /// The controllers are written by monitoring's own DownCard when it starts.
    /// </summary>
    public class ParKingDownCard : ScreenForm
    {
        public ParKingDownCard() : base("下载卡")
        {
            AcceptButton = Btn("继续", () => { PubVal.ReadRecord = 1; Close(); });
            Btn("取消", Close);
            Reload = () =>
            {
                Bind(new IssueCardBLL().GetFaXingDownLoad(PubVal.iICCardDownLoad, PubVal.iWorkstationNo));
                Text = "下载卡 - 待下载 " + Data.Rows.Count + " 张";
            };
        }
    }
}
