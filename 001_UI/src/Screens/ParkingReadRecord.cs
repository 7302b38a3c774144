using System.Windows.Forms;
using BLL;
using Model;

namespace UI.Parking
{
    /// <summary>
    /// 读取记录：最新的入场与出场记录。从“在线监控”进入时（PubVal.iParking == 0）确认后进入监控（PubVal.Monitoring = 1）。
    /// </summary>
    public class ParkingReadRecord : ScreenForm
    {
        readonly ParkingSetBLL bll = new ParkingSetBLL();
        public readonly ComboBox cboKind;

        public ParkingReadRecord() : base("读取记录")
        {
            cboKind = Cbo("记录", "入场记录", "出场记录");
            cboKind.SelectedIndexChanged += (s, e) => Run(Reload);
            Btn("刷新", () => Reload());
            // The button exists only when this screen is opened from online monitoring. It sets
            // Monitoring to 1 and closes.
            if (PubVal.iParking == 0) AcceptButton = Btn("进入监控", () => { PubVal.Monitoring = 1; Close(); });
            Btn("退出", Close);
            // Index 0 shows entries; any other index shows exits.
            Reload = () => Bind(cboKind.SelectedIndex == 0 ? bll.GetInGate("") : bll.GetOutGate(""));
        }
    }
}
