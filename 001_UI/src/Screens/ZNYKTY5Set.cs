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
                {
                    string ip = r["IdentifyAddress"].ToString();
                    // Empty is allowed. The dot count is checked as well because
                    // IPAddress.TryParse also accepts short forms such as 10.1, and IPv6.
                    if (ip != "" && (!System.Net.IPAddress.TryParse(ip, out _) || ip.Split('.').Length != 4)) { Tip("相机地址格式不正确：" + ip); return; }
                }
                Tip(bll.SaveChannelSet(Data, PubVal.sLocalPC) ? "保存成功！" : "保存失败！");
                Log("摄像头管理", "保存");
                Run(Reload);
            });
            Btn("退出", Close);
            Reload = () =>
            {
                Bind(bll.GetChannelSet(PubVal.sLocalPC));
                // Only IdentifyAddress and IdentifySignal stay editable. This is reapplied after
                // each bind because the columns are recreated.
                foreach (DataGridViewColumn c in Grid.Columns) c.ReadOnly = c.Name != "IdentifyAddress" && c.Name != "IdentifySignal";
            };
        }
    }
}
