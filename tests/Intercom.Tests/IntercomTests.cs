using System;
using System.Collections.Concurrent;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using NetworkIntercomApp;
using sipdotnet;
using Xunit;

// Runs FrmMain on its own UI thread against a small SIP peer (registrar and caller) on 127.0.0.1.
public class IntercomFixture : IDisposable
{
    public const string Conn = "Data Source=127.0.0.1;Initial Catalog=znykt;User ID=sa;Password=";
    public readonly UdpClient Udp = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0));
    public readonly BlockingCollection<string> Got = new BlockingCollection<string>();
    public volatile bool Answer = true;
    public IPEndPoint Phone;
    public FrmMain Form;

    public IntercomFixture()
    {
        string root = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../.."));
        // Waits for the SQL Server stub to be ready before anything opens a connection.
        Process.Start(new ProcessStartInfo("bash", Path.Combine(root, "stubs/SqlServer/run.sh")) { UseShellExecute = false }).WaitForExit();
        // Set before the form is created below.
        typeof(FrmMain).Assembly.GetType("NetworkIntercomApp.Program").GetField("ConnectionString").SetValue(null, Conn);
        // Listening starts before the form exists, so its first REGISTER is caught.
        new Thread(Listen) { IsBackground = true }.Start();
        var shown = new ManualResetEvent(false);
        var ui = new Thread(() =>
        {
            Form = new FrmMain("127.0.0.1", "user", "pass", ((IPEndPoint)Udp.Client.LocalEndPoint).Port, false);
            Form.Shown += (s, e) => shown.Set();
            Application.Run(Form);
        }) { IsBackground = true };
        // Windows Forms needs a single-threaded apartment on its UI thread.
        ui.SetApartmentState(ApartmentState.STA);
        ui.Start();
        shown.WaitOne(30000);
    }

    void Listen()
    {
        while (true)
        {
            IPEndPoint from = null;
            string m = Encoding.UTF8.GetString(Udp.Receive(ref from));
            // Every non-REGISTER message is queued for Wait. Each REGISTER updates Phone to the
            // client's current endpoint.
            if (!m.StartsWith("REGISTER")) { Got.Add(m); continue; }
            Phone = from;
            // Expires: 2 makes the client re-register every few seconds. With Answer false, the
            // silence shows up quickly as a lost connection.
            if (Answer) Send(Reply(m, "200 OK") + "Expires: 2\r\nContent-Length: 0\r\n\r\n");
        }
    }

    /// <summary>
    /// Multiline $ matches before \n, leaving the \r of CRLF, which is trimmed. A missing header
    /// gives "".
    /// </summary>
    public static string H(string m, string name) => Regex.Match(m, "^" + name + ": (.*)$", RegexOptions.Multiline).Groups[1].Value.TrimEnd('\r');
    /// <summary>
    /// A SIP response echoes these five headers of its request.
    /// </summary>
    static string Reply(string m, string status) => "SIP/2.0 " + status + "\r\n" + string.Concat(new[] { "Via", "From", "To", "Call-ID", "CSeq" }.Select(h => h + ": " + H(m, h) + "\r\n"));
    public void Send(string m) { var b = Encoding.UTF8.GetBytes(m); Udp.Send(b, b.Length, Phone); }

    public string Wait(string start)
    {
        string m;
        while (Got.TryTake(out m, 10000)) if (m.StartsWith(start)) return m;
        throw new TimeoutException(start);
    }

    public string Request(string method, string callId, int cseq, string toTag = "", string sdp = "")
    {
        var p = (IPEndPoint)Udp.Client.LocalEndPoint;
        // The branch and From tag derive from callId and cseq, so every call and request differs.
        // toTag is empty for INVITE and carries the answer's tag within the dialog.
        return method + " sip:user@" + Phone + " SIP/2.0\r\nVia: SIP/2.0/UDP " + p + ";branch=z9hG4bK" + callId + cseq + "\r\nFrom: \"Extension 12 3\" <sip:123@" + p + ">;tag=t" + callId +
            "\r\nTo: <sip:user@" + Phone + ">" + toTag + "\r\nCall-ID: " + callId + "\r\nCSeq: " + cseq + " " + method + "\r\nContact: <sip:123@" + p + ">\r\nContent-Length: " + sdp.Length + "\r\n\r\n" + sdp;
    }

    /// <summary>
    /// Closing must run on the form's own UI thread.
    /// </summary>
    public void Dispose() { Form.Invoke(new MethodInvoker(Form.Close)); }
}

public class IntercomTests : IClassFixture<IntercomFixture>
{
    readonly IntercomFixture f;
    static FrmNotifyMessage Msg => FrmMain.FrmNotifyMessage;

    /// <summary>
    /// All tests share one form and wait for it to be registered first.
    /// </summary>
    public IntercomTests(IntercomFixture f) { this.f = f; Until(() => FrmMain.phone?.CurrentConnectState == Phone.ConnectState.PhoneConnected); }

    static void Until(Func<bool> ok)
    {
        // Polls every 50 ms and gives up after 15 s.
        for (var sw = Stopwatch.StartNew(); !ok(); Thread.Sleep(50))
            if (sw.ElapsedMilliseconds > 15000) throw new TimeoutException();
    }

    void Ui(Action a) => f.Form.Invoke(new MethodInvoker(a));

    // Rings from extension 123, answers with the receive button; returns the To tag of the answer.
    string RingAndAnswer(string callId, string sdp)
    {
        f.Send(f.Request("INVITE", callId, 1, "", sdp));
        // The receive button is only waited for after 180 Ringing. The display name "Extension 12
        // 3" differs from user 123, so the shown caller must come from the URI.
        f.Wait("SIP/2.0 180");
        Until(() => Msg.GetReceiveCallButton.Enabled && Msg.lblFromContent == "123");
        Ui(() => Msg.GetReceiveCallButton.PerformClick());
        // Splitting at most once keeps everything after the first ";tag=".
        string tag = ";tag=" + IntercomFixture.H(f.Wait("SIP/2.0 200"), "To").Split(new[] { ";tag=" }, 2, StringSplitOptions.None)[1];
        // The ACK with the answer's tag completes the call setup.
        f.Send(f.Request("ACK", callId, 1, tag));
        Until(() => FrmMain.call.GetState() == Call.CallState.CallActive && !Msg.GetReceiveCallButton.Enabled && Msg.GetTerminateButton.Enabled);
        return tag;
    }

    [Fact]
    public void Connecting_ShowsConnectedState()
    {
        Until(() => Msg.lblStautContent == "连接成功");
        // Called directly to refresh the tray text without waiting for the timer.
        typeof(FrmMain).GetMethod("RestartTimer", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(f.Form, new object[] { null });
        var icon = (NotifyIcon)typeof(FrmMain).GetField("notifyIcon", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f.Form);
        Assert.Equal("网络对讲服务-连接成功", icon.Text);
    }

    [Fact]
    public void IncomingCall_ShowsLaneAndIsAnswered_ThenEndsOnBye()
    {
        using (var c = new SqlConnection(IntercomFixture.Conn))
        {
            c.Open();
            // Delete then insert keeps exactly one lane row for caller 123 across runs.
            var cmd = new SqlCommand("delete from zh_SystemParameter where SetName=@n; insert into zh_SystemParameter (SetName,SetValue) values (@n,@v)", c);
            cmd.Parameters.AddWithValue("@n", "RobotUserName123");
            cmd.Parameters.AddWithValue("@v", "东门入口");
            cmd.ExecuteNonQuery();
        }
        string tag = RingAndAnswer("call1", "");
        Assert.Equal("东门入口", Msg.lblChannelContent);
        f.Send(f.Request("BYE", "call1", 2, tag));
        f.Wait("SIP/2.0 200");
        Until(() => FrmMain.call.GetState() == Call.CallState.CallCompleted && !Msg.GetTerminateButton.Enabled && Msg.lblFromContent == "未有呼叫");
        Assert.Equal("未有呼叫", Msg.lblChannelContent);
    }

    [Fact]
    public void VideoWindow_IsKeptOnTop_AndHangUpSendsBye()
    {
        // The m=video line in the SDP is what opens the video window.
        RingAndAnswer("call2", "v=0\r\nm=audio 4000 RTP/AVP 0\r\nm=video 4002 RTP/AVP 96\r\n");
        Form video = null;
        Until(() => (video = Application.OpenForms.Cast<Form>().FirstOrDefault(x => x.Name == "Video Window")) != null);
        // TopMost is cleared first, so the timer tick has something to restore.
        Ui(() => video.TopMost = false);
        typeof(FrmMain).GetMethod("timerCheckAppMostTop_Tick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(f.Form, new object[] { null });
        Until(() => video.TopMost && f.Form.TopMost);
        Ui(() => Msg.GetTerminateButton.PerformClick());
        Assert.Contains("call2", f.Wait("BYE"));
        Until(() => FrmMain.call.GetState() == Call.CallState.CallCompleted && video.IsDisposed);
    }

    [Fact]
    public void LostConnection_ShowsNotConnected_ThenReconnects()
    {
        f.Answer = false;
        try { Until(() => Msg.lblStautContent == "未连接"); }
        finally { f.Answer = true; }
        Until(() => Msg.lblStautContent == "连接成功");
    }

    [Fact]
    public void Program_StartsFromRestartArguments_AndRegisters()
    {
        using (var sip = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0)))
        {
            string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "NetworkIntercomApp.exe"), conn = new NetworkIntercomApp.Utils.CalleniaSecurity().simple_Encode(IntercomFixture.Conn);
            // The arguments are host, user, password, SIP port, a flag and the encoded connection
            // string.
            var p = Process.Start(new ProcessStartInfo("mono", "\"" + exe + "\" 127.0.0.1 child pass " + ((IPEndPoint)sip.Client.LocalEndPoint).Port + " False " + conn) { UseShellExecute = false });
            try
            {
                sip.Client.ReceiveTimeout = 20000;
                IPEndPoint from = null;
                Assert.StartsWith("REGISTER sip:127.0.0.1:", Encoding.UTF8.GetString(sip.Receive(ref from)));
                // The process must still be running after it registers. Kill in finally so no
                // child is left behind.
                Assert.False(p.HasExited);
            }
            finally { if (!p.HasExited) p.Kill(); }
        }
    }
}
