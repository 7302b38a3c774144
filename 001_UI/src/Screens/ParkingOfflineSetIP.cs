using System;
using System.Windows.Forms;
using BLL;
using Model;

namespace UI.Parking
{
    /// <summary>脱机IP设置：本机各通道控制器的 IP 地址（MYGANGWEIKOUSET.IP），脱机时按此联络控制器。</summary>
    public class ParkingOfflineSetIP : ScreenForm
    {
        protected readonly ParkingSetBLL bll = new ParkingSetBLL();
        public readonly TextBox txtIP;

        /// <summary>
        /// The public screen lists this PC's lanes. The protected constructor lets a derived screen
        /// keep these inputs with its own title and Reload.
        /// </summary>
        public ParkingOfflineSetIP() : this("脱机IP设置") { Reload = () => Bind(bll.GetChannelOffLineSet(PubVal.sLocalPC)); }
        protected ParkingOfflineSetIP(string title) : base(title)
        {
            txtIP = Txt("IP", "", 120);
            Btn("修改IP", Save);
            Btn("退出", Close);
        }

        public void Save()
        {
            int jh = Convert.ToInt32(MustRow()["CtrlNumber"]);
            // TryParse alone also accepts short forms such as a single number, so the text must
            // also split into four dotted parts.
            if (!System.Net.IPAddress.TryParse(txtIP.Text.Trim(), out _) || txtIP.Text.Split('.').Length != 4) { Tip("IP 地址格式不正确！"); return; }
            if (Result(bll.UpdateGateIP(jh, txtIP.Text.Trim()), "修改成功！")) Log(Text, jh + " " + txtIP.Text.Trim());
        }

        protected override void Picked() => txtIP.Text = Cell("IP");
    }
}
