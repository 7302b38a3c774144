using System;
using System.Windows.Forms;
using BLL;
using Model;

namespace UI.MngCenter
{
    /// <summary>系统设置：本机工作站编号、车场编号与数据库自动备份；设置向导的第 1 步。</summary>
    public class SystemSet : ScreenForm
    {
        public delegate void SendSystem(string str);
        /// <summary>Raised after a save, with the workstation number.</summary>
        public static event SendSystem SendToParents;
        readonly SystemSetBLL bll = new SystemSetBLL();
        public readonly NumericUpDown numStation, numPark, numDays;
        public readonly CheckBox chkBak;
        public readonly TextBox txtPath, txtTime;

        public SystemSet() : base("系统设置", false)
        {
            // The computer name is display-only; station and park numbers are capped at 99 by the
            // spin boxes.
            Txt("电脑名", PubVal.sLocalPC, 160).ReadOnly = true; Br();
            numStation = Num("工作站编号", PubVal.iWorkstationNo, 99);
            numPark = Num("车场编号", PubVal.iParkingNo, 99); Br();
            chkBak = Chk("自动备份数据库"); chkBak.Width = 140;
            txtTime = Txt("时间", "02:00", 60); Br();
            txtPath = Txt("备份目录", "", 220);
            numDays = Num("保留天数", 30, 3650); Br();
            Btn("保存", Save);
            Btn("退出", Close);
            GuideStep(0);
            Reload = () =>
            {
                var t = bll.GetSystemBakSet();
                // With no stored row the form keeps its defaults: backup off, 02:00, 30 days.
                if (t.Rows.Count == 0) return;
                chkBak.Checked = Convert.ToBoolean(t.Rows[0]["IsEnld"]);
                txtPath.Text = t.Rows[0]["LoadRoute"].ToString(); txtTime.Text = t.Rows[0]["BakTime"].ToString();
                // Clamped to the box maximum of 3650, since a larger stored value would throw.
                numDays.Value = Math.Min(Convert.ToDecimal(t.Rows[0]["iDeleteBakTime"]), numDays.Maximum);
            };
        }

        public void Save()
        {
            // A station number already held by another computer blocks the whole save.
            if (new ParkingSetBLL().IsStation(PubVal.sLocalPC, (int)numStation.Value) > 0) { Tip("该工作站编号已被其它电脑使用！"); return; }
            if (chkBak.Checked && (txtPath.Text.Trim() == "" || !TimeSpan.TryParse(txtTime.Text, out _))) { Tip("请填写备份目录和正确的备份时间（时:分）！"); return; }
            // These are set before Update or Add, which receive only the computer name.
            PubVal.iWorkstationNo = (int)numStation.Value;
            PubVal.iParkingNo = (int)numPark.Value;
            // Updates this computer's row when it exists, otherwise adds one. rc reflects only
            // this call, not the backup settings.
            int rc = bll.Exists(PubVal.sLocalPC) > 0 ? bll.Update(PubVal.sLocalPC) : bll.Add(PubVal.sLocalPC);
            bll.ChangeSystemBakSet(chkBak.Checked, txtPath.Text.Trim(), txtTime.Text.Trim(), (int)numDays.Value);
            bll.StartOrStopJobBak(chkBak.Checked);
            Log("系统设置", "工作站 " + PubVal.iWorkstationNo + " 车场 " + PubVal.iParkingNo);
            // Subscribers receive the new workstation number as text.
            SendToParents?.Invoke(PubVal.iWorkstationNo.ToString());
            Tip(rc > 0 ? "保存成功！" : "保存失败！");
        }
    }
}
