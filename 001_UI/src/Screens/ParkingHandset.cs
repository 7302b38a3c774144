using System.Collections.Generic;
using System.Windows.Forms;
using BLL;

namespace UI.Parking
{
    /// <summary>手持机设置：手持收费机的启用、地址与端口（系统参数 HandsetEnable/HandsetIP/HandsetPort）。</summary>
    public class ParkingHandset : ScreenForm
    {
        readonly ParkingSetBLL bll = new ParkingSetBLL();
        public readonly CheckBox chkEnable;
        public readonly TextBox txtIP, txtPort;

        public ParkingHandset() : base("手持机设置", false)
        {
            chkEnable = Chk("启用手持机"); chkEnable.Width = 120; Br();
            txtIP = Txt("地址", "127.0.0.1"); Br();
            txtPort = Txt("端口", "8000", 60); Br();
            Btn("保存", Save);
            Btn("退出", Close);
            Reload = () =>
            {
                var d = bll.GetSystemParameter();
                // With no parameters, the default values already in the inputs stay.
                if (d == null) return;
                // Only "1" turns the checkbox on. A missing key leaves each input unchanged.
                if (d.TryGetValue("HandsetEnable", out string e)) chkEnable.Checked = e == "1";
                if (d.TryGetValue("HandsetIP", out string ip)) txtIP.Text = ip;
                if (d.TryGetValue("HandsetPort", out string p)) txtPort.Text = p;
            };
        }

        public void Save()
        {
            if (!System.Net.IPAddress.TryParse(txtIP.Text.Trim(), out _)) { Tip("地址格式不正确！"); return; }
            // ushort covers 0 to 65535 and 0 is rejected, so only 1 to 65535 is accepted.
            if (!ushort.TryParse(txtPort.Text.Trim(), out ushort port) || port == 0) { Tip("端口须为 1-65535！"); return; }
            // The port is saved from the parsed value, so "080" is stored as "80".
            bll.SetSystemParameter(new Dictionary<string, string> { { "HandsetEnable", chkEnable.Checked ? "1" : "0" }, { "HandsetIP", txtIP.Text.Trim() }, { "HandsetPort", port.ToString() } });
            Log("手持机设置", "保存");
            Tip("保存成功！");
        }
    }
}
