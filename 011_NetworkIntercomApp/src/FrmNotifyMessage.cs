using System;
using System.Drawing;
using System.Windows.Forms;

namespace NetworkIntercomApp
{
    /// <summary>
    /// 对讲控制窗：连接状态、来电分机、车道，接听 / 挂断
    /// </summary>
    public class FrmNotifyMessage : Form
    {
        private readonly Label lblStaut = new Label { Text = "未连接" };
        private readonly Label lblFrom = new Label { Text = "未有呼叫" };
        private readonly Label lblChannel = new Label { Text = "未有呼叫" };
        private readonly Button btnReceive = new Button { Text = "接听", Enabled = false };
        private readonly Button btnTerminate = new Button { Text = "挂断", Enabled = false };

        public FrmNotifyMessage()
        {
            Text = "智慧停车对讲";
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.Manual;
            ClientSize = new Size(280, 130);
            string[] titles = { "状态：", "来电：", "车道：" };
            Label[] values = { lblStaut, lblFrom, lblChannel };
            // Rows sit 25 px apart starting at y 10, which leaves room for the buttons at y 90.
            for (int i = 0; i < 3; i++)
            {
                Controls.Add(new Label { Text = titles[i], Bounds = new Rectangle(10, 10 + i * 25, 70, 20) });
                values[i].Location = new Point(85, 10 + i * 25);
                values[i].Size = new Size(170, 20);
                Controls.Add(values[i]);
            }
            btnReceive.SetBounds(40, 90, 80, 28);
            btnTerminate.SetBounds(160, 90, 80, 28);
            // Nothing happens while FrmMain.phone is null.
            btnReceive.Click += (s, e) => FrmMain.phone?.ReceiveCall(FrmMain.call);
            btnTerminate.Click += (s, e) => FrmMain.phone?.TerminateCall(FrmMain.call);
            Controls.Add(btnReceive);
            Controls.Add(btnTerminate);
            // 只隐藏，窗口供整个程序共用
            FormClosing += (s, e) => { if (e.CloseReason == CloseReason.UserClosing) { e.Cancel = true; Hide(); } };
        }

        /// <summary>
        /// Off the UI thread the setter only queues the change, so a read right after a set can
        /// still return the old text.
        /// </summary>
        public string lblStautContent { get { return lblStaut.Text; } set { Ui(() => lblStaut.Text = value); } }
        public string lblFromContent { get { return lblFrom.Text; } set { Ui(() => lblFrom.Text = value); } }
        public string lblChannelContent { get { return lblChannel.Text; } set { Ui(() => lblChannel.Text = value); } }
        public Button GetReceiveCallButton { get { return btnReceive; } }
        public Button GetTerminateButton { get { return btnTerminate; } }

        // 计时器线程写入时转到界面线程
        private void Ui(MethodInvoker action)
        {
            // Without a handle BeginInvoke cannot be used, so the change is made directly.
            if (InvokeRequired && IsHandleCreated) BeginInvoke(action); else action();
        }
    }
}
