using System.Drawing;
using System.Windows.Forms;

namespace UI
{
    /// <summary>
    /// 主窗口：网页菜单由 MainFormBLL 驱动；登录成功后由 MainFormBLL 显示
    /// </summary>
    public class MainForm : Form
    {
        public WebBrowser webBrowser1;
        public MainFormBLL Bll { get; private set; }

        public MainForm()
        {
            webBrowser1 = new PageBrowser { Dock = DockStyle.Fill, ScriptErrorsSuppressed = true, IsWebBrowserContextMenuEnabled = false };
            Controls.Add(webBrowser1);
            Text = "高清车牌识别管理系统";
            ClientSize = new Size(1280, 800);
            StartPosition = FormStartPosition.CenterScreen;
            CreateHandle();                 // 浏览器先建好，页面加载完成在消息循环中通知
            webBrowser1.CreateControl();
            // Bll is assigned only once webBrowser1 exists, because LoadUI runs inside this
            // constructor.
            Bll = new MainFormBLL(this);
            Bll.LoadUI();
        }
    }
}
