using System.Drawing;
using System.Windows.Forms;

namespace UI
{
    /// <summary>
    /// 登录窗口：网页由 LoginHtmlBLL 驱动，登录成功时 DialogResult 为 OK
    /// </summary>
    public class LoginHtml : Form
    {
        public WebBrowser webBrowser1;
        public LoginHtmlBLL Bll { get; private set; }

        public LoginHtml()
        {
            webBrowser1 = new PageBrowser { Dock = DockStyle.Fill, ScriptErrorsSuppressed = true, IsWebBrowserContextMenuEnabled = false };
            Controls.Add(webBrowser1);
            Text = "操作员登录";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(560, 360);
            // Handles are created before the BLL loads the page, so navigation works before the
            // form is shown.
            CreateHandle();
            webBrowser1.CreateControl();
            Bll = new LoginHtmlBLL(this);
            Bll.LoadUI();
        }
    }
}
