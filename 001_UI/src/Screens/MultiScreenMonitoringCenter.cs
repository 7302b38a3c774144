using System.Windows.Forms;

namespace UI.MngCenter
{
    /// <summary>多屏监控中心：在每个显示器上开一个监控中心窗口（主程序才可打开）；关闭本窗口即全部关闭。</summary>
    public class MultiScreenMonitoringCenter : ScreenForm
    {
        readonly Form owner;

        public MultiScreenMonitoringCenter(Form mainForm) : base("多屏监控中心", false)
        {
            owner = mainForm;
            Add("", new Label { Text = "显示器数：" + Screen.AllScreens.Length, AutoSize = true }, 200); Br();
            Btn("打开", Open);
            Btn("退出", Close);
        }

        public void Open()
        {
            foreach (var s in Screen.AllScreens)
            {
                // One window per display, placed on that display's working area.
                var f = new MonitoringCenter { StartPosition = FormStartPosition.Manual, Bounds = s.WorkingArea, Text = "监控中心 - " + s.DeviceName };
                // Closing this window closes every window it opened. Opening again adds another
                // set.
                FormClosed += (a, b) => f.Close();
                // Shown with this form as owner.
                f.Show(this);
            }
        }
    }
}
