using System;
using System.Windows.Forms;
using BLL;

namespace UI.Intercom
{
    /// <summary>手机对讲：各通道（机号）的对讲设备 IP、序列号与通道 IP（MyIntercom），增、删；机号与通道 IP 取自所选车道（MYGANGWEIKOUSET）。</summary>
    public class frmIntercom : ScreenForm
    {
        readonly ParkingSetBLL bll = new ParkingSetBLL();
        public readonly ComboBox cboType, cboLane;
        public readonly NumericUpDown numJiHao;
        public readonly TextBox txtIP, txtSerial, txtChannelIP;

        public frmIntercom() : base("手机对讲")
        {
            // The item index is the type sent to the BLL, 0 or 1, so the list order must stay.
            cboType = Cbo("类型", "0 收银主机", "1 通道对讲");
            cboType.SelectedIndexChanged += (s, e) => Run(Reload);
            cboLane = Cbo("车道", bll.GetIntercomGate(0), "InOutName", "CtrlNumber");
            numJiHao = Num("机号", 1, 255);
            // The machine number comes only from the selected lane.
            numJiHao.Enabled = false;
            txtChannelIP = Txt("通道IP", "", 110);
            txtChannelIP.ReadOnly = true;
            // Hooked before the first call so later lane changes refill the fields too.
            cboLane.SelectedIndexChanged += (s, e) => Lane();
            // Fills the fields for the lane selected at binding. It must run after numJiHao and
            // txtChannelIP exist.
            Lane();
            txtIP = Txt("对讲IP", "", 110);
            txtSerial = Txt("序列号", "", 110);
            Btn("增加", Save);
            // Deletes by the selected row's CtrlNumber under the current type.
            Btn("删除", () => { string jh = MustRow()["CtrlNumber"].ToString(); if (Ask("确定删除机号 " + jh + " 的对讲？")) Result(bll.DeleteMyIntercom(jh, cboType.SelectedIndex), "删除成功！"); });
            Btn("退出", Close);
            Reload = () => Bind(bll.GetIntercom(cboType.SelectedIndex));
        }

        /// <summary>所选车道的机号与 IP 填入机号、通道IP。</summary>
        void Lane()
        {
            var r = (cboLane.SelectedItem as System.Data.DataRowView)?.Row;
            if (r == null) return;
            // CtrlNumber must lie within 0–255, the range of numJiHao.
            numJiHao.Value = Convert.ToDecimal(r["CtrlNumber"]);
            txtChannelIP.Text = r["IP"].ToString();
        }

        public void Save()
        {
            if (cboLane.SelectedItem == null) { Tip("请先选择车道！"); return; }
            int type = cboType.SelectedIndex, jh = (int)numJiHao.Value;
            if (!System.Net.IPAddress.TryParse(txtIP.Text.Trim(), out _)) { Tip("对讲 IP 格式不正确！"); return; }
            // Allows one intercom per machine number and type, and one use per device IP and type.
            if (bll.GetIsCtrlNumber(jh, type)) { Tip("该机号已设置对讲！"); return; }
            if (bll.GetIsDevice(txtIP.Text.Trim(), type)) { Tip("该对讲设备已使用！"); return; }
            if (Result(bll.AddIntercom(jh, txtIP.Text.Trim(), type, txtSerial.Text.Trim(), txtChannelIP.Text.Trim()), "增加成功！")) Log("手机对讲", jh + " " + txtIP.Text.Trim());
        }
    }
}
