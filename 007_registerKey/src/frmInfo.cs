using System.Drawing;
using System.Windows.Forms;

namespace registerKey
{
    /// <summary>
    /// Tells the user that the middleware service is installed and running.
    /// </summary>
    public class frmInfo : Form
    {
        public frmInfo()
        {
            Text = "提示";
            ClientSize = new Size(300, 110);
            // CenterParent applies when the form is shown modally with an owner.
            StartPosition = FormStartPosition.CenterParent;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            // DialogResult OK closes the form when shown with ShowDialog; as AcceptButton, Enter
            // also presses it.
            var ok = new Button { Text = "确定", DialogResult = DialogResult.OK, Location = new Point(112, 70) };
            Controls.Add(new Label { Text = "服务安装成功，并已启动！", AutoSize = true, Location = new Point(20, 25) });
            Controls.Add(ok);
            AcceptButton = ok;
        }
    }
}
