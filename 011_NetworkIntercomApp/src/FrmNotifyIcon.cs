using System;
using System.Drawing;
using System.IO;
using System.Media;
using System.Threading;
using System.Windows.Forms;

namespace NetworkIntercomApp
{
    /// <summary>
    /// 桌面上的对讲图标：可拖动，单击打开对讲控制窗，来电时闪烁（程序目录有 ring.wav 时同时响铃）
    /// </summary>
    public class FrmNotifyIcon : Form
    {
        private readonly Image image;
        private Point downAt;
        private bool dragged;

        public FrmNotifyIcon(Form main, Image image, Size size)
        {
            this.image = image;
            Owner = main;
            FormBorderStyle = FormBorderStyle.None;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.Manual;
            Size = size;
            BackColor = Color.White;
            // White pixels of the image become see-through, so only the icon's shape shows.
            TransparencyKey = BackColor;
            BackgroundImage = image;
            BackgroundImageLayout = ImageLayout.Zoom;
            Rectangle area = Screen.PrimaryScreen.WorkingArea;
            // Starts 20 px in from the bottom-right corner of the primary screen's working area.
            Location = new Point(area.Right - size.Width - 20, area.Bottom - size.Height - 20);
            MouseDown += (s, e) => { downAt = e.Location; dragged = false; };
            MouseMove += (s, e) =>
            {
                // A move under 3 px is not a drag, so a slightly shaky click still opens the
                // window.
                if (e.Button != MouseButtons.Left || (Math.Abs(e.X - downAt.X) < 3 && Math.Abs(e.Y - downAt.Y) < 3)) return;
                dragged = true;
                // e is relative to the form, which moves with the mouse, so downAt stays the grab
                // point.
                Location = new Point(Location.X + e.X - downAt.X, Location.Y + e.Y - downAt.Y);
            };
            MouseUp += (s, e) => { if (e.Button == MouseButtons.Left && !dragged) ShowController(); };
        }

        /// <summary>
        /// 在图标旁显示对讲控制窗
        /// </summary>
        public void ShowController()
        {
            if (InvokeRequired) { BeginInvoke(new MethodInvoker(ShowController)); return; }
            FrmNotifyMessage frm = FrmMain.FrmNotifyMessage;
            // Placed left of the icon with bottoms aligned, clamped so it never starts past the
            // top or left edge.
            frm.Location = new Point(Math.Max(0, Left - frm.Width), Math.Max(0, Bottom - frm.Height));
            frm.Show();
            frm.Activate();
        }

        /// <summary>
        /// 来电提示，直到线程被中止
        /// </summary>
        public void Playing()
        {
            string ring = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ring.wav");
            bool on = false;
            try
            {
                // Meant for a worker thread. Each cycle lasts one play of ring.wav, or 500 ms when
                // the file is absent.
                while (true)
                {
                    on = !on;
                    // The copy fixes this cycle's value for the queued lambda; capturing on
                    // directly could show a later value.
                    bool show = on;
                    BeginInvoke(new MethodInvoker(() => BackgroundImage = show ? null : image));
                    if (File.Exists(ring)) using (SoundPlayer player = new SoundPlayer(ring)) player.PlaySync();
                    else Thread.Sleep(500);
                }
            }
            finally
            {
                // Runs however the loop ends, including a thread abort, so the icon is left
                // showing its image.
                BeginInvoke(new MethodInvoker(() => BackgroundImage = image));
            }
        }
    }
}
