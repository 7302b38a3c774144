using System.Drawing;
using System.Windows.Forms;

namespace UI
{
    /// <summary>
    /// 启动画面：程序加载期间显示，加载完（或出错）时关闭
    /// </summary>
    public class SplashScreen : Form
    {
        private static SplashScreen splash;

        public SplashScreen()
        {
            FormBorderStyle = FormBorderStyle.None;
            StartPosition = FormStartPosition.CenterScreen;
            ShowInTaskbar = false;
            ClientSize = new Size(420, 120);
            Controls.Add(new Label { Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter, Text = "高清车牌识别管理系统\r\n正在加载，请稍候……" });
        }

        public static void ShowSplashScreen()
        {
            // Only one splash at a time; a second call while it is open does nothing.
            if (splash != null) return;
            splash = new SplashScreen();
            splash.Show();
            // Paints at once, since the UI thread stays busy loading and would not process paint
            // messages.
            splash.Refresh();
        }

        public static void CloseSplashScreen()
        {
            if (splash == null) return;
            splash.Close();
            splash.Dispose();
            // Cleared so a later ShowSplashScreen can create a new one.
            splash = null;
        }
    }
}
