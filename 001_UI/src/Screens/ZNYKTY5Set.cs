using System.Windows.Forms;
using BLL;
using Model;

namespace UI.Video.ZNYKTY5
{
    /// <summary>摄像头管理：本机各通道的车牌识别相机地址与信号（MYGANGWEIKOUSET.IdentifyAddress/IdentifySignal）。</summary>
    public class ZNYKTY5Set : ScreenForm
    {
        readonly ParkingSetBLL bll = new ParkingSetBLL();

        public ZNYKTY5Set() : base("摄像头管理")
        {
            Grid.ReadOnly = false;
            Btn("保存", () =>
            {
                Grid.EndEdit();
                foreach (System.Data.DataRow r in Data.Rows)
                    if (r["IdentifyAddress"].ToString() != "" && !System.Net.IPAddress.TryParse(r["IdentifyAddress"].ToString(), out _)) { Tip("相机地址格式不正确：" + r["IdentifyAddress"]); return; }
                Tip(bll.SaveChannelSet(Data, PubVal.sLocalPC) ? "保存成功！" : "保存失败！");
                Log("摄像头管理", "保存");
                Run(Reload);
            });
            Btn("退出", Close);
            Reload = () =>
            {
                Bind(bll.GetChannelSet(PubVal.sLocalPC));
                foreach (DataGridViewColumn c in Grid.Columns) c.ReadOnly = c.Name != "IdentifyAddress" && c.Name != "IdentifySignal";
            };
        }
    }
}
