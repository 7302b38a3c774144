using System;
using System.Windows.Forms;

namespace UI.Parking
{
    /// <summary>
    /// 在线监控（小屏）：屏幕小于 1440×900 时的监控窗口。It runs the monitoring of ParkingMonitoring in a
    /// window sized to the screen, and shares its camera and serial handles.
    /// </summary>
    public class ParkingMonitoringSmall : Form
    {
        public delegate void SendFun(string str, string level, DateTime dt);
        public delegate void ParkingMonitoringHandler(string Type, string Money);
        public delegate void ParkingMonitoringPhotoHandler(string CardNO);
        public delegate void SFDataHandler(string SFJE);
        /// <summary>Operator change inside monitoring (name, group, time); the full window raises its own.</summary>
        public static event SendFun SendToParent;
        public static int[] m_hLPRClient => ParkingMonitoring.m_hLPRClient;
        public static int[] m_nSerialHandle => ParkingMonitoring.m_nSerialHandle;
        readonly Form main;

        public ParkingMonitoringSmall(Form mainForm)
        {
            main = mainForm;
            Text = "在线监控";
            ShowInTaskbar = false;
            Opacity = 0;
            Shown += (s, e) =>
            {
                using (var f = new ParkingMonitoring(main) { WindowState = FormWindowState.Maximized }) f.ShowDialog();
                Close();
            };
        }
    }
}
