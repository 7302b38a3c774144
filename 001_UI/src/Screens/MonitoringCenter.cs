using System.Windows.Forms;
using BLL;

namespace UI.MngCenter
{
    /// <summary>
    /// 监控中心：监控中心通道列表及最新的入场记录，每 5 秒刷新。MultiScreenMonitoringCenter opens it per screen.
    /// </summary>
    public class MonitoringCenter : ScreenForm
    {
        readonly ParkingSetBLL bll = new ParkingSetBLL();
        readonly DataGridView grdChannel = new DataGridView { Dock = DockStyle.Left, Width = 320, ReadOnly = true, AllowUserToAddRows = false };
        readonly Timer timer = new Timer { Interval = 5000 };

        public MonitoringCenter() : base("监控中心")
        {
            Btn("刷新", () => Reload());
            Btn("退出", Close);
            Controls.Add(grdChannel);
            // Brought to the front so it docks after the channel list and takes the space left
            // beside it.
            Grid.BringToFront();
            Reload = () =>
            {
                var ch = bll.GetAllChannelsByMultiScreen();
                // TempIn may come back as bit or text, and converting it to string matches both 1
                // and True. Without the column, every channel is shown.
                ch.DefaultView.RowFilter = ch.Columns.Contains("TempIn") ? "Convert(TempIn, 'System.String') IN ('1','True')" : "";
                grdChannel.DataSource = ch.DefaultView;
                Bind(bll.GetInGate(""));
            };
            timer.Tick += (s, e) => Run(Reload);
            // Refreshing starts only once the form is visible.
            Shown += (s, e) => timer.Start();
            // Disposing stops the timer, so no Reload runs after the form has closed.
            FormClosed += (s, e) => timer.Dispose();
        }
    }
}
