using System;
using System.Drawing;
using System.Windows.Forms;
using Model;

namespace UI.Sql
{
    /// <summary>
    /// 数据库连接设置：测试连接并写入配置文件（DBServerIP、DBPort、DBName、UserID、UserPW，即 GetDBSet 读取的键）
    /// </summary>
    public class LoginDatabase : Form
    {
        /// <summary>
        /// 由启动时数据库检查打开（true：保存后需重新启动程序）
        /// </summary>
        public static bool bLoad = false;
        /// <summary>
        /// Only changes the wording of the saved message.
        /// </summary>
        private readonly bool bStartup;
        public TextBox txtServer, txtPort, txtDatabase, txtUser, txtPassword;
        public string LastMessage;

        public LoginDatabase(bool bStartup)
        {
            this.bStartup = bStartup;
            Text = "连接数据库";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(330, 230);
            txtServer = Field("服务器", PubVal.sPubServer, 0);
            txtPort = Field("端口", PubVal.sPubPort, 1);
            txtDatabase = Field("数据库", PubVal.sPubDatabase, 2);
            txtUser = Field("用户名", PubVal.sPubUID, 3);
            txtPassword = Field("密码", PubVal.sPubPWD, 4);
            txtPassword.UseSystemPasswordChar = true;
            Button ok = new Button { Text = "保存", Location = new Point(80, 190) }, cancel = new Button { Text = "取消", Location = new Point(180, 190), DialogResult = DialogResult.Cancel };
            ok.Click += (s, e) => Save();
            Controls.Add(ok);
            Controls.Add(cancel);
            AcceptButton = ok;
            CancelButton = cancel;
        }

        private TextBox Field(string label, string value, int row)
        {
            // Rows are 34 px apart; the label sits 3 px lower than its box to line up with the
            // text.
            Controls.Add(new Label { Text = label, Location = new Point(20, 18 + row * 34), AutoSize = true });
            TextBox t = new TextBox { Text = value ?? "", Location = new Point(100, 15 + row * 34), Width = 200 };
            Controls.Add(t);
            return t;
        }

        /// <summary>
        /// 用输入的设置测试连接；连得上才保存
        /// </summary>
        public bool Save()
        {
            // The new values go live for the test and the old ones are restored on failure, so a
            // failed test leaves the running settings unchanged.
            string[] old = { PubVal.sPubServer, PubVal.sPubPort, PubVal.sPubDatabase, PubVal.sPubUID, PubVal.sPubPWD };
            PubVal.sPubServer = txtServer.Text.Trim();
            PubVal.sPubPort = txtPort.Text.Trim();
            PubVal.sPubDatabase = txtDatabase.Text.Trim();
            PubVal.sPubUID = txtUser.Text.Trim();
            // The password is not trimmed, so leading and trailing spaces stay part of it.
            PubVal.sPubPWD = txtPassword.Text;
            if (!CR.CR.DetectionSql())
            {
                PubVal.sPubServer = old[0]; PubVal.sPubPort = old[1]; PubVal.sPubDatabase = old[2]; PubVal.sPubUID = old[3]; PubVal.sPubPWD = old[4];
                Show("无法连接数据库，请检查设置！", MessageBoxIcon.Error);
                return false;
            }
            // Written only after a successful connection. Each call saves the config file, so this
            // is five separate writes.
            CR.CR.UpdateAppConfig("DBServerIP", PubVal.sPubServer);
            CR.CR.UpdateAppConfig("DBPort", PubVal.sPubPort);
            CR.CR.UpdateAppConfig("DBName", PubVal.sPubDatabase);
            CR.CR.UpdateAppConfig("UserID", PubVal.sPubUID);
            CR.CR.UpdateAppConfig("UserPW", PubVal.sPubPWD);
            Show(bStartup ? "数据库设置已保存，请重新启动程序！" : "数据库设置已保存！", MessageBoxIcon.Information);
            // Setting DialogResult closes the dialog when it is shown modally.
            DialogResult = DialogResult.OK;
            return true;
        }

        private void Show(string msg, MessageBoxIcon icon)
        {
            // Kept even when the form is hidden, so a caller that runs Save without showing the
            // form can still read the outcome.
            LastMessage = msg;
            if (Visible) MessageBox.Show(this, msg, "提示", MessageBoxButtons.OK, icon);
        }
    }
}
