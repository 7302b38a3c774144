using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using BLL;
using Model;

namespace UI.MngCenter
{
    /// <summary>
    /// 视频监控设置：本机是否为多屏监控中心主程序，及哪些通道进监控中心（MYGANGWEIKOUSET.TempIn）。
    /// The main menu's buttons are passed in so the monitoring-centre button follows the setting.
    /// </summary>
    public class MonitoringCenterSet : ScreenForm
    {
        readonly ParkingSetBLL bll = new ParkingSetBLL();
        readonly List<HtmlElement> buttons;
        public readonly CheckBox chkMaster;

        public MonitoringCenterSet(List<HtmlElement> listButtons) : base("视频监控设置")
        {
            // A null list is treated as no buttons.
            buttons = listButtons ?? new List<HtmlElement>();
            chkMaster = Chk("本机为监控中心主程序", PubVal.IsMonitoringCenterMasterProgram); chkMaster.Width = 180;
            Add("", new Label { Text = "勾选进入监控中心的通道（TempIn）", AutoSize = true }, 220);
            Btn("保存", Save);
            Btn("退出", Close);
            Grid.ReadOnly = false;
            Reload = () =>
            {
                Bind(bll.GetAllChannelsByMultiScreen());
                // Only TempIn stays editable. Every other column is locked after each bind.
                foreach (DataGridViewColumn c in Grid.Columns) c.ReadOnly = c.Name != "TempIn";
                string master = bll.GetExistMonitoringServiceName();
                // Names another PC when it is already the master. An empty name means none is
                // registered.
                if (master != "" && master != PubVal.sLocalPC) chkMaster.Text = "本机为监控中心主程序（现为 " + master + "）";
            };
        }

        public void Save()
        {
            // Commits a checkbox still being edited so its value reaches Data before the rows are
            // read.
            Grid.EndEdit();
            var sql = new List<string>();
            foreach (DataRow r in Data.Rows)
                sql.Add("UPDATE MYGANGWEIKOUSET SET TempIn=" + (IsOn(r["TempIn"]) ? 1 : 0) + " WHERE ID=" + Convert.ToInt32(r["ID"]));
            bll.UpdateChannelsByMultiScreen(sql);
            PubVal.IsMonitoringCenterMasterProgram = chkMaster.Checked;   // a PC with no settings row gets one saved from it
            // A non-numeric capture card value is reset to "0" before the settings are saved.
            if (!int.TryParse(PubVal.sIDCaptureCard, out _)) PubVal.sIDCaptureCard = "0";
            bll.UpdateMonitoringServiceSet(chkMaster.Checked);
            foreach (var b in buttons)
                if (b.Id == "btnMultiScreenMonitoringCenter") b.Style = chkMaster.Checked ? "" : "display:none;";
            Log("视频监控设置", "保存");
            Tip("保存成功！");
        }

        /// <summary>
        /// DBNull counts as off. A bool is taken as is; otherwise "1" or "true" in any case counts
        /// as on.
        /// </summary>
        static bool IsOn(object v) => v != DBNull.Value && (v is bool b ? b : Convert.ToString(v) == "1" || string.Equals(Convert.ToString(v), "true", StringComparison.OrdinalIgnoreCase));
    }
}
