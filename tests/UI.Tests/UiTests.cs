using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using Model;
using UI;
using Xunit;

namespace UI.Tests
{
    /// <summary>The client's start, login and main window, against the SQL Server stand-in.</summary>
    public partial class UiTests
    {
        /// <summary>
        /// Each entry is the box caption, a colon, then its private msgbox_text value. Tests clear
        /// the list before acting and wait for it to grow.
        /// </summary>
        static readonly List<string> boxes = new List<string>();
        /// <summary>
        /// Called on every tick for each open form that is not a message box, so the same form
        /// arrives many times; a handler must mark what it has already handled, as the main window
        /// test does with Tag.
        /// </summary>
        internal static Action<Form> onForm = f => { };

        static UiTests()
        {
            // Walks up from the output folder to the first parent that holds
            // stubs/SqlServer/run.sh. The script runs there and is awaited before any database
            // use.
            string root = AppDomain.CurrentDomain.BaseDirectory;
            while (root != null && !File.Exists(Path.Combine(root, "stubs", "SqlServer", "run.sh"))) root = Path.GetDirectoryName(root);
            Process.Start(new ProcessStartInfo("bash", "stubs/SqlServer/run.sh") { WorkingDirectory = root, UseShellExecute = false }).WaitForExit();
            Environment.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory;
            // The client opens its pages from its start folder (here the test runner's): link them there.
            string pages = Path.Combine(Application.StartupPath, "UIcar");
            // -sfn replaces an existing link instead of creating a new link inside the folder it
            // points to.
            Process.Start("ln", "-sfn " + Path.Combine(Environment.CurrentDirectory, "UIcar") + " " + pages).WaitForExit();
            Microsoft.Win32.Registry.LocalMachine.CreateSubKey("SOFTWARE\\Microsoft").Close();   // present on every Windows
            // The timestamp, to the second, gives each run its own database name.
            string db = "UITests" + DateTime.Now.ToString("yyyyMMddHHmmss");
            UI.CR.CR.UpdateAppConfig("DBName", db);   // what the start's GetDBSet reads
            PubVal.sPubDatabase = db;
            UI.Language.LanguageXML.GetLanguage();
            // Message boxes are recorded and closed; other windows go to the test's handler.
            var t = new System.Windows.Forms.Timer { Interval = 100 };
            t.Tick += (s, e) =>
            {
                // ToList takes a copy, because closing a form changes OpenForms while it is being
                // enumerated.
                foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                    if (f.GetType().Name.Contains("MessageBox"))
                    {
                        var txt = f.GetType().GetField("msgbox_text", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
                        // If the field is absent, the entry is just the caption and a colon.
                        boxes.Add(f.Text + ":" + txt?.GetValue(f));
                        f.Close();
                    }
                    else onForm(f);
            };
            t.Start();
        }

        static void Pump(Func<bool> done)
        {
            var sw = Stopwatch.StartNew();
            // Returns quietly after 20 seconds even if the condition never held; the test's
            // assertions then fail.
            while (!done() && sw.ElapsedMilliseconds < 20000) { Application.DoEvents(); Thread.Sleep(10); }
        }

        static void Login(LoginHtml f, string user, string pwd)
        {
            f.Bll.txtUserNO.SetAttribute("value", user);
            f.Bll.txtUserPassWord.SetAttribute("value", pwd);
            f.Bll.btnLogin.RaiseEvent("onclick");
        }

        static LoginHtml OpenLogin()
        {
            PubVal.sUserDT = new BLL.LeveGroupBLL().GetUser().Tables[0];
            var f = new LoginHtml();
            // Waits until the page has loaded far enough for Bll to expose btnClose.
            Pump(() => f.Bll.btnClose != null);
            return f;
        }

        [Fact]
        public void RightPasswordLogsIn()
        {
            var f = OpenLogin();
            Login(f, "管理员", "123456");
            Assert.Equal(DialogResult.OK, f.DialogResult);
            Assert.Equal("管理员", PubVal.sUserName);
            Assert.Equal(1, PubVal.iOperatorRightId);
        }

        [Fact]
        public void WrongPasswordIsRefused()
        {
            var f = OpenLogin();
            boxes.Clear();
            PubVal.sUserName = "";
            Login(f, "0002", "654321");
            Pump(() => boxes.Count > 0);
            Assert.NotEqual(DialogResult.OK, f.DialogResult);
            Assert.Equal("", PubVal.sUserName);
            Assert.Contains(boxes, b => b.Contains("用户名或者密码不正确"));
            f.Close();
        }

        [Fact]
        public void OnlyTheAdministratorsPasswordClearsAnOperatorsPassword()
        {
            // The administrator (card 888888) logged in last; the login window is shown again for a handover.
            PubVal.sUserCard = "888888";
            PubVal.sUserPwd = SYBEVAN.CR.UserMd5("888888");
            var bll = new BLL.LeveGroupBLL();
            var f = OpenLogin();
            // Clears boxes before each password so that each wait needs a fresh message box.
            Action<string[]> type = pwds => { foreach (string pwd in pwds) { boxes.Clear(); Login(f, "收费员", pwd); Pump(() => boxes.Count > 0); } };
            try
            {
                type(new[] { "1234", "4321", "0002" });
                Assert.Equal(1, bll.GetLogin("0002", SYBEVAN.CR.UserMd5("123456")).Rows.Count);
                type(new[] { "1234", "888888", "0002" });
                Assert.Equal(1, bll.GetLogin("0002", "").Rows.Count);
            }
            finally
            {
                // Restores the 123456 hash in finally so that later tests can log in as 0002 even
                // if an assertion failed.
                bll.UpdatePassWord(SYBEVAN.CR.UserMd5("123456"), "0002");
                PubVal.sUserCard = PubVal.sUserPwd = "";
                f.Close();
            }
        }

        /// <summary>
        /// With 8-byte pointers, lpData is 8 bytes, the two DWORDs add 8 and dwUser adds 8, so
        /// dwFlags is at 24 = 2*8+8. With 4-byte pointers it is at 16 = 2*4+8.
        /// </summary>
        [Fact]
        public void WaveHeaderHasTheNativeLayout()
        {
            // WAVEHDR: lpData, dwBufferLength, dwBytesRecorded, dwUser (pointer-sized), dwFlags, ...
            Assert.Equal(2 * IntPtr.Size + 8, (int)Marshal.OffsetOf(typeof(MediaLib.Wave.WaveHdr), "dwFlags"));
        }
    }
}
