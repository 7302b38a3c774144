using System.Drawing;
using System.Windows.Forms;

namespace UI
{
    /// <summary>
    /// 无权读写注册表时的提示
    /// </summary>
    public class RegistryError : Form
    {
        public RegistryError()
        {
            Text = "错误";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(400, 130);
            Button ok = new Button { Text = "确定", DialogResult = DialogResult.OK, Location = new Point(160, 90) };
            Controls.Add(new Label { Text = "程序没有访问注册表的权限，无法读取数据库设置。\r\n请以管理员身份运行本程序。", Location = new Point(12, 15), Size = new Size(376, 60) });
            Controls.Add(ok);
            // Enter presses OK; the button's DialogResult also closes the dialog when it is shown
            // modally.
            AcceptButton = ok;
        }
    }
}
