using System;
using System.Collections.Generic;
using System.Windows.Forms;
using UI.CR;

namespace UI.CR
{
    public static class DelegateCollective
    {
        /// <summary>Hands a held car's data (lane, card, plate, …) back to the monitoring window to let it in.</summary>
        public delegate void ParkingMonitoringUpdateCPHHandler(List<string> data);
    }
}

namespace UI.Parking
{
    /// <summary>A small confirm window: a message and OK/Cancel, calling back on OK.</summary>
    public class ConfirmForm : Form
    {
        protected readonly Label Message = new Label { Dock = DockStyle.Fill, TextAlign = System.Drawing.ContentAlignment.MiddleCenter };
        protected readonly Button BtnOK = new Button { Text = "确定", Dock = DockStyle.Bottom }, BtnCancel = new Button { Text = "取消", Dock = DockStyle.Bottom };
        public ConfirmForm(string title, string message, Action onOk)
        {
            Text = title; Message.Text = message; Width = 360; Height = 200; StartPosition = FormStartPosition.CenterScreen;
            Controls.Add(Message); Controls.Add(BtnCancel); Controls.Add(BtnOK);
            BtnOK.Click += (s, e) => { onOk?.Invoke(); DialogResult = DialogResult.OK; Close(); };
            BtnCancel.Click += (s, e) => { DialogResult = DialogResult.Cancel; Close(); };
        }
    }

    /// <summary>Manual gate opening of a lane.</summary>
    public class ParkingOpen : ConfirmForm
    {
        public ParkingOpen(ParkingMonitoring.ParkingMonitoringWHandler open, int lane, int robot)
            : base("手动开闸", "确认打开 " + (Model.PubVal.Channels.Length > lane ? Model.PubVal.Channels[lane].sInOutName : lane.ToString()) + " 的道闸？", () => open(lane)) { }
    }

    /// <summary>Asks the operator to let a held car in (full park, unknown plate): OK passes its data back.</summary>
    public class ParKingTempCPH : ConfirmForm
    {
        public ParKingTempCPH(List<string> data, UI.CR.DelegateCollective.ParkingMonitoringUpdateCPHHandler update, int robot, ParkingMonitoringDisplayInformationHandler display, string title)
            : base(title, title + "：" + (data.Count > 2 ? data[2] : ""), () => { update(data); display?.Invoke(title + "：" + (data.Count > 2 ? data[2] : "")); })
        {
            Name = "ParKingTempCPH";
        }
    }

    /// <summary>A car without plate at an entry: the operator lets it in with a ticket.</summary>
    public class ParkingInNOCPH : ConfirmForm
    {
        public string UserNO;
        public ParkingInNOCPH(string pic, int lane, int remain, Action refresh, int robot)
            : base("无牌车入场", "剩余车位：" + remain + "，确认无牌车入场？", refresh) { }
    }

    /// <summary>A car without plate at an exit: the operator finds its entry and lets it out.</summary>
    public class ParkingOutNoCPH : ConfirmForm
    {
        public ParkingOutNoCPH(string pic, int lane, Action refresh, AsyncTCPServer server, Dictionary<string, TCPClientState> clients, int robot)
            : base("无牌车出场", "确认无牌车出场？", refresh) { }
    }

    public class ParkingWriteTempCar : ConfirmForm
    {
        public ParkingWriteTempCar() : base("临时车登记", "登记临时车", null) { }
    }

    /// <summary>Locks or unlocks a car in the park.</summary>
    public class ParkingLock : ConfirmForm
    {
        public ParkingLock(ParkingMonitoring.unlockcarde unlock, int lane, string cph)
            : base("车辆解锁", "解锁车辆 " + cph + "？", () => unlock(cph, lane)) { }
    }

    /// <summary>Entry by hand at lane 0.</summary>
    public class ParkingComeDate : ConfirmForm
    {
        public ParkingComeDate(ParkingMonitoring.ParkingMonitoringWHandler open) : base("手动入场", "确认手动入场并开闸？", () => open(0)) { }
    }

    /// <summary>An expired or shared-space car: the operator decides to open the gate.</summary>
    public class Frmopen_break : ConfirmForm
    {
        public string sCardNO, sInTime, sCPH;
        public Frmopen_break(string ip, int ctrlId, int lane, Model.AdmissionModel model, int robot, ParkingMonitoringDisplayInformationHandler display)
            : base("确认开闸", "确认开闸放行？", null)
        {
            BtnOK.Click += (s, e) =>
            {
                SendVoice.SendOpen(null, ctrlId, ip, 12, 5, 0, Model.PubVal.Channels.Length > lane ? Model.PubVal.Channels[lane].iXieYi : 1);
                display?.Invoke("[" + sCPH + "]确认开闸放行");
            };
        }
    }

    public class AddFreCPH : ConfirmForm
    {
        public AddFreCPH() : base("免费车牌", "添加免费车牌", null) { }
    }
}

namespace UI.Personnel
{
    public class PersCam : UI.Parking.ConfirmForm
    {
        public PersCam() : base("人像采集", "无摄像头", null) { }
    }
}
