using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Configuration;
using System.Reflection;
using System.ServiceProcess;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using registerKey;
using Xunit;

// Drives frmSystemSet's own handlers on a shown form (under Xvfb) against the SQL Server and cloud stand-ins.
public class RegisterKeyTests : IDisposable
{
    const string Db = "regkeytest", Svc = "ParkingClient";
    const BindingFlags Any = BindingFlags.NonPublic | BindingFlags.Instance;
    /// <summary>
    /// This goes four levels up from the assembly folder, e.g. from
    /// tests/RegisterKey.Tests/bin/Debug to the repository root.
    /// </summary>
    static readonly string Root = Path.GetFullPath(Path.Combine(Path.GetDirectoryName(typeof(RegisterKeyTests).Assembly.Location), "../../../.."));
    // The program looks for Middleware/ beside the running program: under the test runner that is the runner's folder.
    static readonly string Mw = Path.Combine(Application.StartupPath, "Middleware");

    public RegisterKeyTests()
    {
        // A real folder here would make ln -sfn put the link inside it instead of replacing it.
        Sh("rm", "-rf " + Mw);   // a folder a late write of an earlier run left there
        Sh("ln", "-sfn " + Path.Combine(Root, "007_registerKey/bin/Debug/Middleware") + " " + Mw);
    }

    /// <summary>
    /// This removes the link only; the linked Middleware folder stays.
    /// </summary>
    public void Dispose() { File.Delete(Mw); }

    static void Sh(string exe, string args) => Process.Start(new ProcessStartInfo(exe, args) { UseShellExecute = false }).WaitForExit();

    static object Sql(string sql, params object[] args)
    {
        using (var c = new SqlConnection("Server=127.0.0.1;Database=" + Db + ";User ID=sa;Password="))
        {
            c.Open();
            var cmd = new SqlCommand(sql, c);
            for (int i = 0; i < args.Length; i++) cmd.Parameters.AddWithValue("@p" + i, args[i]);
            // ExecuteScalar gives the first column of the first row, or null when there are no
            // rows, hence ?.ToString() at the call sites.
            return cmd.ExecuteScalar();
        }
    }

    static T C<T>(Form f, string name) => (T)typeof(frmSystemSet).GetField(name, Any).GetValue(f);
    static object Call(Form f, string name, params object[] args) => typeof(frmSystemSet).GetMethod(name, Any).Invoke(f, args);
    static void Click(Form f, string handler) => Call(f, handler, f, EventArgs.Empty);

    static void Fill(Form f, string parkKey = "PK000001")
    {
        C<TextBox>(f, "sPubServer").Text = "127.0.0.1";
        C<TextBox>(f, "sPubDatabase").Text = Db;
        C<TextBox>(f, "sPubUID").Text = "sa";
        C<TextBox>(f, "sPubPWD").Text = "";
        C<TextBox>(f, "parkKey").Text = parkKey;
        C<TextBox>(f, "tb_protocolCode").Text = "0";
    }

    // Shows the form on its own UI thread, runs act, pumps until done holds (60 s at most) and answers
    // every dialog with answer; returns what the dialogs said.
    static List<string> Run(Action<Form> act, Func<List<string>, bool> done = null, DialogResult answer = DialogResult.OK)
    {
        var said = new List<string>();
        Exception err = null;
        var t = new Thread(() =>
        {
            try
            {
                var f = new frmSystemSet();
                var seen = new HashSet<Form>();
                var timer = new System.Windows.Forms.Timer { Interval = 200 };
                // The timer ticks inside a modal dialog's own message loop too, so dialogs shown
                // while act runs still get answered.
                timer.Tick += (s, e) =>
                {
                    foreach (Form o in Application.OpenForms.Cast<Form>().ToArray())
                        if (o != f && o.Visible && seen.Add(o))
                        {
                            // A dialog without msgbox_text is recorded by its type name; this is
                            // how frmInfo is matched.
                            lock (said) said.Add(o.GetType().GetField("msgbox_text", Any)?.GetValue(o) as string ?? o.GetType().Name);
                            // The close is queued with BeginInvoke so it runs after this tick
                            // returns, ending that dialog's modal loop. The seen set records each
                            // dialog only once.
                            o.BeginInvoke(new Action(() => { o.DialogResult = answer; o.Close(); }));
                        }
                };
                timer.Start();
                f.Show();
                act(f);
                // Pumping goes on while done is unmet or fThread is still set, for 60 s at most.
                // With done null, it waits only for fThread.
                for (var end = DateTime.Now.AddSeconds(60); (done != null && !done(said) || C<Thread>(f, "fThread") != null) && DateTime.Now < end; Thread.Sleep(50)) Application.DoEvents();
                timer.Stop();
                f.Close();
            }
            catch (Exception e) { err = e; }
        });
        // Windows Forms needs an STA thread. Errors are carried out and rethrown below, so
        // failures inside act fail the test.
        t.SetApartmentState(ApartmentState.STA);
        t.Start();
        t.Join();
        if (err != null) throw err;
        return said;
    }

    static bool Has(List<string> said, string text) { lock (said) return said.Any(s => s != null && s.Contains(text)); }

    [Fact]
    public void SaveChecksFieldsStoresSettingsAndLoadReadsThemBack()
    {
        // A single space must count as no server name.
        Assert.Contains("请输入服务器名!!", Run(f => { Fill(f); C<TextBox>(f, "sPubServer").Text = " "; Click(f, "btnsave_Click"); }));
        Assert.Contains("数据库连接失败!!", Run(f => { Fill(f); C<TextBox>(f, "sPubPWD").Text = "wrong"; Click(f, "btnsave_Click"); }));
        Assert.Contains("恭喜你,设置成功!!", Run(f => { Fill(f); C<ComboBox>(f, "cbchargeTariff").SelectedIndex = 1; C<ComboBox>(f, "cbxsd").SelectedIndex = 1; Click(f, "btnsave_Click"); }));
        var cfg = ConfigurationManager.OpenMappedExeConfiguration(new ExeConfigurationFileMap { ExeConfigFilename = Path.Combine(Mw, "ParkingClient.exe.config") }, ConfigurationUserLevel.None).AppSettings.Settings;
        Assert.Equal(new[] { Db, "", "PK000001", "1", "1" }, new[] { "dbName", "userPw", "parkKey", "chargeTariff", "xsd" }.Select(k => cfg[k].Value));
        string db = null, pwd = null, xsd = null;
        Run(f => { db = C<TextBox>(f, "sPubDatabase").Text; pwd = C<TextBox>(f, "sPubPWD").Text; xsd = C<ComboBox>(f, "cbxsd").Text; });
        Assert.Equal(new[] { Db, "", "二位小数点" }, new[] { db, pwd, xsd });
    }

    [Fact]
    public void ChargeTariffRebuildsDecimalChoices()
    {
        string[] items = null;
        // Index 0 is selected first, so the change to 1 fires even if 1 was already selected.
        Run(f => { C<ComboBox>(f, "cbchargeTariff").SelectedIndex = 0; C<ComboBox>(f, "cbchargeTariff").SelectedIndex = 1; items = C<ComboBox>(f, "cbxsd").Items.Cast<string>().ToArray(); });
        Assert.Equal(new[] { "一位小数点", "二位小数点" }, items);
    }

    [Fact]
    public void InstallSwitchAndUninstallServiceUnderMonoService()
    {
        Assert.Contains("请输入数据库名!!", Run(f => { Fill(f); C<TextBox>(f, "sPubDatabase").Text = ""; Click(f, "btnSwitchServer_Click"); }));
        Assert.Contains("停车场授权编号不正确!!", Run(f => { Fill(f, ""); Click(f, "btnInston_Click"); }));
        Assert.Contains("数据库连接失败!!", Run(f => { Fill(f); C<TextBox>(f, "sPubServer").Text = "127.0.0.2"; Click(f, "btnInston_Click"); }));
        var sc = new registerKey.ServiceController(Svc);
        // This waits up to 100 × 200 ms = 20 s for the status.
        Func<ServiceControllerStatus, bool> wait = w => { for (int i = 0; i < 100 && sc.Status != w; i++) Thread.Sleep(200); return sc.Status == w; };
        string[] state = null;
        try
        {
            var said = Run(f =>
            {
                Fill(f);
                Click(f, "btnInston_Click");
                state = new[] { C<Button>(f, "btnInston").Text, C<Button>(f, "btnSwitchServer").Text };
            });
            Assert.Contains(nameof(frmInfo), said);
            Assert.Equal(new[] { "卸载服务", "停止服务" }, state);
            Assert.True(wait(ServiceControllerStatus.Running));
            Run(f => { Fill(f); Click(f, "btnSwitchServer_Click"); state = new[] { C<Button>(f, "btnSwitchServer").Text }; });
            Assert.Equal("启动服务", state[0]);
            Assert.True(wait(ServiceControllerStatus.Stopped));
            Run(f => Call(f, "StartWindowsService", Svc));
            Assert.True(wait(ServiceControllerStatus.Running));
            Run(f => Call(f, "StopWindowsService", Svc));
            Assert.True(wait(ServiceControllerStatus.Stopped));
            Run(f => Call(f, "StartWindowsService", Svc));
            Assert.True(wait(ServiceControllerStatus.Running));
            // The pid is read before the uninstall, so the process's end can be checked
            // afterwards.
            string pid = File.ReadAllText(Path.Combine(Mw, Svc + ".lock")).Trim();
            Run(f => { Click(f, "btnInston_Click"); state = new[] { C<Button>(f, "btnInston").Text }; });
            Assert.Equal("安装服务", state[0]);
            Assert.Null(Registry.LocalMachine.OpenSubKey(@"SYSTEM\CurrentControlSet\Services\" + Svc));
            // uninstalling a running service stops it, and the stop ends its process
            for (int i = 0; i < 100 && Directory.Exists("/proc/" + pid); i++) Thread.Sleep(200);
            Assert.False(Directory.Exists("/proc/" + pid));
        }
        finally { new AssemblyInstaller { Path = Path.Combine(Mw, Svc + ".exe") }.Uninstall(null); }
    }

    [Fact]
    public void NotUploadedEntryRecordsGoToEnterCar()
    {
        Sql("delete from zh_EnterCar where carNo=@p0; delete from MYCARCOMERECORD where CPH=@p0", "粤B7E001");
        Sql("insert into MYCARCOMERECORD (CPH,CardNO,CardType,InTime,InGateName,InOperator,InPic) values (@p0,'12345678','TmpA',@p1,'in1','op','')", "粤B7E001", DateTime.Now.AddHours(-1).ToString("yyyy-MM-dd HH:mm:ss"));
        Assert.True(Has(Run(f => { Fill(f); Click(f, "btnNotUploadedRecord_Click"); }, s => Has(s, "同步成功")), "同步成功"));
        Assert.Equal("3651", Sql("select carType from zh_EnterCar where carNo=@p0", "粤B7E001")?.ToString());
    }

    [Fact]
    public void EntryRecordsOfTwoCarsInTheSameSecondBothGoToEnterCar()
    {
        string inTime = DateTime.Now.AddHours(-2).ToString("yyyy-MM-dd HH:mm:ss");
        foreach (string cph in new[] { "粤B7E004", "粤B7E005" })
        {
            Sql("delete from zh_EnterCar where carNo=@p0; delete from MYCARCOMERECORD where CPH=@p0", cph);
            // Both cars share InTime to the second and CardNO; both rows must still come through.
            Sql("insert into MYCARCOMERECORD (CPH,CardNO,CardType,InTime,InGateName,InOperator,InPic) values (@p0,'12345679','TmpA',@p1,'in1','op','')", cph, inTime);
        }
        Assert.True(Has(Run(f => { Fill(f); Click(f, "btnNotUploadedRecord_Click"); }, s => Has(s, "同步成功")), "同步成功"));
        Assert.Equal(2, Convert.ToInt32(Sql("select count(*) from zh_EnterCar where carNo in ('粤B7E004','粤B7E005')")));
    }

    [Fact]
    public void ClearDatabaseAfterThreeConfirmations()
    {
        Sql("insert into zh_EnterCar (orderNo,carNo,carType,enterTime,synflag) values ('o1','粤B7E002','3651',@p0,0)", DateTime.Now);
        // Every dialog is answered Yes, including all three confirmations.
        var said = Run(f => { Fill(f); Click(f, "btnClearDataBase_Click"); }, s => Has(s, "清除成功"), DialogResult.Yes);
        Assert.Equal(3, said.Count(s => s.StartsWith("清空数据库将导致")));
        Assert.Equal(0, Convert.ToInt32(Sql("select count(*) from zh_EnterCar")));
    }

    [Fact]
    public void UpgradeDatabaseRunsScript()
    {
        Sql("delete from zh_SystemParameter where SetName='UrlAPI'");
        // Waiting also stops on "Exception", so a failed upgrade ends early instead of pumping for
        // 60 s.
        Assert.True(Has(Run(f => { Fill(f); Click(f, "button1_Click"); }, s => Has(s, "升级成功") || Has(s, "Exception")), "互联网停车数据库升级成功"));
        Assert.NotNull(Sql("select SetValue from zh_SystemParameter where SetName='UrlAPI'"));
    }

    [Fact]
    public void SyncTimeSetsTheCloudsTime()
    {
        Sql("delete from zh_SystemParameter where SetName in ('ParkKey','UrlAPI')");
        Sql("insert into zh_SystemParameter (SetName,SetValue) values ('ParkKey','PK000001'),('UrlAPI','http://127.0.0.1:18080/api/')");
        // The cloud's clock comes truncated to the second, hence one second of slack.
        var asked = DateTime.Now.AddSeconds(-1);   // the cloud answers its clock to the second
        Assert.Contains("同步服务器时间成功!", Run(f => { Fill(f); Click(f, "btnSyncTime_Click"); }));
        // the clock's stand-in keeps the time it was set to
        Assert.InRange(DateTime.Parse(File.ReadAllText(Path.Combine(Path.GetTempPath(), "SetLocalTime.txt"))), asked, DateTime.Now);
    }

    [Fact]
    public void MonthCarsAndIssuesAreResynced()
    {
        Sql("delete from zh_MthCar where carNo=@p0; delete from MYFAXINGSSUE where CPH=@p0; delete from MYJIBENZILIAO where UserNO='U7E1'", "粤B7E003");
        Sql("insert into MYJIBENZILIAO (UserNO,UserName,HomeAddress,MobNumber,ZipCode) values ('U7E1','Li','Road 1','13800000000','2')");
        Sql("insert into MYFAXINGSSUE (CPH,CarCardType,CarValidStartDate,CarValidEndDate,CarIssueDate,UserNO,CardState) values (@p0,'MthB',@p1,@p2,@p1,'U7E1',0)", "粤B7E003", DateTime.Today, DateTime.Today.AddMonths(1));
        bool enabled = false;
        Run(f => { Click(f, "btnSyncIssue_Click"); enabled = C<Button>(f, "btnSyncIssue").Enabled; });
        Assert.True(enabled); // without Ctrl held the button does nothing
        // DoWork is called directly with null sender and args, so the worker runs synchronously on
        // the form's thread.
        Run(f => { Fill(f); Click(f, "btnMthCarAgainSync_Click"); Call(f, "CarSyncWorker_DoWork", null, null); });
        Assert.Equal("3653", Sql("select carType from zh_MthCar where carNo=@p0 and synflag=0", "粤B7E003")?.ToString());
        Sql("update zh_MthCar set synflag=1 where carNo=@p0", "粤B7E003");
        // Without DoWork, the click alone must leave every row marked as synced.
        Run(f => { Fill(f); Click(f, "btnMthCarAgainSync_Click"); });
        Assert.Equal(0, Convert.ToInt32(Sql("select count(*) from zh_MthCar where synflag<>0")));
    }

    [Fact]
    public void FreeCarKeepsItsTypeWhenResynced()
    {
        Sql("delete from zh_MthCar where carNo=@p0; delete from MYFAXINGSSUE where CPH=@p0; delete from MYJIBENZILIAO where UserNO='U7E2'", "粤B7E006");
        Sql("insert into MYJIBENZILIAO (UserNO,UserName,HomeAddress,MobNumber,ZipCode) values ('U7E2','Wu','Road 2','13800000001','1')");
        Sql("insert into MYFAXINGSSUE (CPH,CarCardType,CarValidStartDate,CarValidEndDate,CarIssueDate,UserNO,CardState) values (@p0,'FreB',@p1,@p2,@p1,'U7E2',0)", "粤B7E006", DateTime.Today, DateTime.Today.AddMonths(1));
        // DoWork runs twice; the second pass must keep the type the first one wrote.
        Run(f => { Fill(f); Click(f, "btnMthCarAgainSync_Click"); Call(f, "CarSyncWorker_DoWork", null, null); Call(f, "CarSyncWorker_DoWork", null, null); });
        Assert.Equal("3657", Sql("select carType from zh_MthCar where carNo=@p0", "粤B7E006")?.ToString());
    }
}
