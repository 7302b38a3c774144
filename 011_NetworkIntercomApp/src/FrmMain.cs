/*
 * Hosts a SIP intercom client behind a borderless, taskbar-hidden window. The constructor stores
 * the connection settings in static fields, shows a floating icon window, pins both windows
 * topmost and starts two thread-pool timers. On load it builds an Account and Phone from those
 * statics, connects, and subscribes handlers for connect, incoming, active, completed and
 * disconnect events. The handlers update labels and buttons on the shared FrmNotifyMessage and
 * start or abort a playback thread. One timer pings the server every 5 seconds to refresh status
 * text, and the other reasserts topmost every 2 seconds.
 */
using log4net.Appender;
using log4net.Core;
using log4net.Layout;
using log4net.Repository.Hierarchy;
using sipdotnet;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using NetworkIntercomApp.Data;
using NetworkIntercomApp.Utils;
using NetworkIntercomApp.Utils.SqlHelper;
using System.Net.NetworkInformation;
using System.Drawing;
using NetworkIntercomApp.Properties;

namespace NetworkIntercomApp
{
    public partial class FrmMain : Form
    {
        /// <summary>
        /// Win32 value for hWndInsertAfter that places a window above all non-topmost windows in
        /// every SetWindowPos call here.
        /// </summary>
        private const int HWND_TOPMOST = -1;

        /// <summary>
        /// Static so other forms can reach the phone and the current call; the constructor sets the
        /// settings fields below before Load reads them.
        /// </summary>
        public static Account account = null;
        public static Phone phone = null;
        /// <summary>
        /// Starts as an empty Call and is replaced by the incoming or active call; the menu
        /// handlers read its state to decide whether to hang up first.
        /// </summary>
        public static Call call = new Call();
        public static FrmNotifyMessage FrmNotifyMessage = new FrmNotifyMessage();
        public static FrmNotifyIcon frmNotifyIcon;
        public static string strServiceIp;
        public static string strUserName;
        public static string strPasswork;
        public static int iPort;
        public static bool isNetworkIntercomServerVideo;
        /// <summary>
        /// Playback thread started by onincomingcall; any new incoming call, an answered call or a
        /// completed call aborts it and clears it.
        /// </summary>
        Thread GetThreadPlaying = null;
        private System.Threading.Timer GetRestartTimer;
        /// <summary>
        /// Keeps ping ticks from overlapping when one ping takes longer than the 5-second period.
        /// </summary>
        private object LockRestart = new object();
        /// <summary>
        /// Captured on the UI thread so timer callbacks can use Send to run control changes there
        /// and block until they finish.
        /// </summary>
        SynchronizationContext Context;
        /// <summary>
        /// Set by connectd and cleared by disconected; the ping timer reports success only when the
        /// ping works and this is true.
        /// </summary>
        bool isLink = false;

        /// <summary>
        /// 检测窗口置顶
        /// </summary>
        private System.Threading.Timer GetCheckAppMostTopTimer;
        private object LockCheckAppTimer = new object();


        private NotifyIcon notifyIcon;
        private ContextMenuStrip contextMenuStrip;
        private ToolStripMenuItem ReStartToolStripMenuItem;
        private ToolStripMenuItem ExitToolStripMenuItem;



        public FrmMain(string strServiceIp, string strUserName, string strPasswork, int iPort, bool isNetworkIntercomServerVideo)
        {
            InitializeComponent();
            // InitializeComponent has created a control by now, so on the UI thread this is the
            // WinForms context.
            Context = SynchronizationContext.Current;

            if (!DesignMode)
            {
                this.BackgroundImage = null;
                // Making the white back colour the transparency key turns every white pixel
                // transparent, so with no border the form is effectively invisible.
                this.TransparencyKey = this.BackColor;//令窗体边缘透明 


                this.ShowInTaskbar = false;


                // The floating icon window is 160 by 160 and takes this form as its owner.
                frmNotifyIcon = new FrmNotifyIcon(this, Resources.intercom, new System.Drawing.Size(160, 160));
                frmNotifyIcon.Show();

                // With SWP_NOSIZE and SWP_NOMOVE the zero position and size are ignored; only the
                // z-order changes and the window is shown.
                Win32.SetWindowPos(frmNotifyIcon.Handle.ToInt32(), HWND_TOPMOST, 0, 0, 0, 0, Win32.SetWindowPosFlags.SWP_SHOWWINDOW | Win32.SetWindowPosFlags.SWP_NOSIZE | Win32.SetWindowPosFlags.SWP_NOMOVE);
                Win32.SetWindowPos(Handle.ToInt32(), HWND_TOPMOST, 0, 0, 0, 0, Win32.SetWindowPosFlags.SWP_SHOWWINDOW | Win32.SetWindowPosFlags.SWP_NOSIZE | Win32.SetWindowPosFlags.SWP_NOMOVE);

            }
            FrmMain.strServiceIp = strServiceIp;
            FrmMain.strUserName = strUserName;
            FrmMain.strPasswork = strPasswork;
            FrmMain.iPort = iPort;
            FrmMain.isNetworkIntercomServerVideo = isNetworkIntercomServerVideo;
            // First tick after 5 seconds, then every 5 seconds.
            GetRestartTimer = new System.Threading.Timer(RestartTimer, null, 5 * 1000, 5 * 1000);

            ///检测窗口是否最顶层
            GetCheckAppMostTopTimer = new System.Threading.Timer(timerCheckAppMostTop_Tick, null, 5 * 1000, 2 * 1000);

        }

        /// <summary>
        /// Only checks reachability and updates status text; it never reconnects the phone.
        /// </summary>
        private void RestartTimer(object obj)
        {

            try
            {
                lock (LockRestart)
                {

                    Ping ping = new Ping();
                    // A bad host name makes Send throw; the catch below logs it and the next tick
                    // tries again.
                    PingReply pReply = ping.Send(strServiceIp);
                    if(pReply.Status != IPStatus.Success)
                    {
                        FrmNotifyMessage.lblStautContent = "尝试连接服务...";
                        Context.Send(o =>  notifyIcon.Text = "网络对讲服务-正在重新连接..." , null);
                       
                    }
                    else
                    {
                        // If the ping works but the phone is not linked, the status text is left
                        // as it was.
                        if (isLink)
                        {
                        

                            FrmNotifyMessage.lblStautContent = "连接成功";
                            Context.Send(o =>  notifyIcon.Text = "网络对讲服务-连接成功" , null);

                        }
                    }
                }
            }
            catch (Exception ex)
            {

                LogManagement.WriteToFile("检测服务连接状态异常", LogLevel.Error, ex);
            }
           
        }

        private void disconected()
        {
            FrmNotifyMessage.lblStautContent = "未连接";
            isLink = false;
        }
        /// <summary>
        /// Disables both call buttons, resets the caller and lane labels, and stops the ringtone.
        /// </summary>
        private void callcompleted(Call call)
        {
            try
            {
                Phone.LineState lr = phone.CurrentLineState;
                
                FrmNotifyMessage.GetReceiveCallButton.Enabled = false;
                FrmNotifyMessage.GetTerminateButton.Enabled = false;

                FrmNotifyMessage.lblFromContent = $"{"未有呼叫"}";
                FrmNotifyMessage.lblChannelContent = "未有呼叫";

                if (GetThreadPlaying != null)
                {
                    GetThreadPlaying.Abort();
                    GetThreadPlaying = null;
                }
            }
            catch (Exception ex)
            {

                LogManagement.WriteToFile("方法：callcompleted处理异常", LogLevel.Error, ex);
            }


        }
        /// <summary>
        /// Records the answered call, leaves only the hang-up button on, fills the caller labels
        /// and stops the ringtone.
        /// </summary>
        private void callactive(Call call)
        {
            try
            {
                FrmMain.call = call;
                FrmNotifyMessage.GetReceiveCallButton.Enabled = false;
                FrmNotifyMessage.GetTerminateButton.Enabled = true;
                if (call.GetFrom().Contains("Extension"))
                {

                    int iIndex = call.GetFrom().IndexOf("Extension") + 9;
                    string strExtension = call.GetFrom().Substring(iIndex);

                    // If no double quote follows, IndexOf returns -1, Substring throws, and the
                    // catch logs it with the labels left partly updated.
                    string strIP = strExtension.Substring(0, strExtension.IndexOf("\"")).Replace(" ", "");
                    FrmNotifyMessage.lblFromContent = $"{strIP}";

                    // Lane names are stored as system parameters keyed "RobotUserName" plus the
                    // caller IP; an unknown IP gets a fixed placeholder label.
                    SystemDATA objSystemDATA = new SystemDATA();
                    Dictionary<string, string> parameter = objSystemDATA.GetSystemParameter();
                    string strturnValue;
                    if (parameter.TryGetValue("RobotUserName" + strIP, out strturnValue))
                    {
                        FrmNotifyMessage.lblChannelContent = $"{strturnValue}";
                    }
                    else
                    {
                        FrmNotifyMessage.lblChannelContent = $"{"未知车道"}";
                    }
                }

                if (GetThreadPlaying != null)
                {
                    GetThreadPlaying.Abort();
                    GetThreadPlaying = null;
                }
            }
            catch (Exception ex)
            {

                LogManagement.WriteToFile("方法：callactive处理异常", LogLevel.Error, ex);
            }

        }
        /// <summary>
        /// Brings the window forward, enables both answer and hang-up, shows the controller, fills
        /// the caller labels and starts ringing.
        /// </summary>
        private void onincomingcall(Call call)
        {
            try
            {
                TopMost = true;
                FrmMain.call = call;
                FrmNotifyMessage.GetReceiveCallButton.Enabled = true;
                FrmNotifyMessage.GetTerminateButton.Enabled = true;

                frmNotifyIcon.ShowController();
                if (call.GetFrom().Contains("Extension"))
                {

                    int iIndex = call.GetFrom().IndexOf("Extension") + 9;
                    string strExtension = call.GetFrom().Substring(iIndex);

                    string strIP = strExtension.Substring(0, strExtension.IndexOf("\"")).Replace(" ", "");
                    FrmNotifyMessage.lblFromContent = $"{strIP}";

                    SystemDATA objSystemDATA = new SystemDATA();
                    Dictionary<string, string> parameter = objSystemDATA.GetSystemParameter();
                    string strturnValue;
                    if (parameter.TryGetValue("RobotUserName" + strIP, out strturnValue))
                    {
                        FrmNotifyMessage.lblChannelContent = $"{strturnValue}";
                    }
                    else
                    {
                        FrmNotifyMessage.lblChannelContent = $"{"未知车道"}";
                    }
                }


                // Logs the raw From value even when it holds no "Extension" part.
                LogManagement.WriteToFile(call.GetFrom(), LogLevel.Info, null);
                // Aborting the old thread first keeps at most one playback thread running.
                if (GetThreadPlaying != null)
                {
                    GetThreadPlaying.Abort();
                    GetThreadPlaying = null;
                }
                // Background, so a ringing thread does not keep the process alive at exit.
                GetThreadPlaying = new Thread(frmNotifyIcon.Playing) { IsBackground = true, Priority = System.Threading.ThreadPriority.Highest };
                GetThreadPlaying.Start();
            }
            catch (Exception ex)
            {

                LogManagement.WriteToFile("方法：onincomingcall处理异常", LogLevel.Error, ex);
            }

        }

        /// <summary>
        /// Called when the phone connects; the ping timer's next tick turns this flag into the tray
        /// "connected" text.
        /// </summary>
        private void connectd()
        {
            Phone.LineState lr = phone.CurrentLineState;

            FrmNotifyMessage.lblStautContent = "连接成功";
            isLink = true;
        }

        private void FrmMain_Load(object sender, EventArgs e)
        {
            // Uses the statics the constructor stored, so the form must be constructed with them
            // before it loads.
            account = new Account(strUserName, strPasswork, strServiceIp, iPort);
            phone = new Phone(account);
            phone.Connect();





            phone.PhoneConnectedEvent += new Phone.OnPhoneConnected(connectd);
            phone.IncomingCallEvent += new Phone.OnIncomingCall(onincomingcall);
            phone.CallActiveEvent += new Phone.OnCallActive(callactive);
            phone.CallCompletedEvent += new Phone.OnCallCompleted(callcompleted);
            phone.PhoneDisconnectedEvent += new Phone.OnPhoneDisconnected(disconected);



        }



        /// <summary>
        /// 检测窗口并置顶
        /// </summary>
        private void timerCheckAppMostTop_Tick(object sender)
        {
            // Ticks every 2 seconds; the lock keeps a slow enumeration from overlapping the next
            // tick.
            lock (LockCheckAppTimer)
            {
                try
                {

                    // Send needs a live window handle, so the tick does nothing before the handle
                    // exists or after disposal.
                    if (this.IsHandleCreated && this.IsDisposed == false)
                    {
                        Context.Send(o =>
                         {
                             TopMost = true;
                             frmNotifyIcon.TopMost = true;
                             FrmNotifyMessage.TopMost = true;
                         }, null);
                        // Walks the top-level windows; returning false stops the walk, so only the
                        // first "Video Window" owned by this process is pinned topmost.
                        Win32.EnumWindows(new Win32.WNDENUMPROC((IntPtr hWnd, Int32 lParam) =>
                        {
                            int processId;
                            Win32.GetWindowThreadProcessId(hWnd, out processId);


                            if (processId == Process.GetCurrentProcess().Id)
                            {
                                StringBuilder sbClass = new StringBuilder(256);
                                Win32.GetClassNameW(hWnd, sbClass, 256);
                                if (sbClass.ToString() == "Video Window")
                                {
                                    Win32.SetWindowPos((int)hWnd, HWND_TOPMOST, 0, 0, 0, 0, Win32.SetWindowPosFlags.SWP_SHOWWINDOW | Win32.SetWindowPosFlags.SWP_NOSIZE | Win32.SetWindowPosFlags.SWP_NOMOVE);
                                    return false;
                                }
                            }
                            return true;
                        }
                        ), 0);
                    }
                }
                catch (Exception ex)
                {

                    LogManagement.WriteToFile("检测置顶服务执行异常", LogLevel.Error, ex);
                }
            }
        }

        /// <summary>
        /// 完全退出对讲服务
        /// </summary>
        public static void EixtAll()
        {
            // 结束本程序
            Application.Exit();
            // Application.Exit lets open forms run closing handlers such as FrmMain_FormClosing,
            // and Environment.Exit(0) then ends the process with exit code 0.
            Environment.Exit(0);
        }
        /// <summary>
        /// 重启对讲服务
        /// </summary>
        public static void Restrart()
        {
            try
            {
                // Missing registry values come back empty; a failed parse leaves the port at 0 and
                // the video flag false.
                string strServiceIP = RegistryUtil.GetRegistry("NetworkIntercomServerIP", "");
                int iServicePort = 0;

                int.TryParse(RegistryUtil.GetRegistry("NetworkIntercomServerPort", ""), out iServicePort);
                string strUser = RegistryUtil.GetRegistry("NetworkIntercomServerUserName", "");
                string strPassword = RegistryUtil.GetRegistry("NetworkIntercomServerPassWord", "");
                bool isVideo;
                bool.TryParse(RegistryUtil.GetRegistry("IsNetworkIntercomServerVideo", ""), out isVideo);

               CalleniaSecurity calleniaSecurity = new CalleniaSecurity();

                ProcessStartInfo info = new ProcessStartInfo();

                // Relaunches this same executable.
                info.FileName = Application.ExecutablePath;

                // Argument order is IP, user, password, port, video flag, then the encoded
                // connection string. They are joined with single spaces; the user name and
                // password are quoted.
                info.Arguments = strServiceIP + " \"" + strUser + "\" \"" + strPassword + "\" " + iServicePort.ToString() + " " + isVideo.ToString() + " " + calleniaSecurity.simple_Encode(Program.ConnectionString);

                info.WindowStyle = ProcessWindowStyle.Normal;
                // The new process starts before this one exits, so both run for a short time.
                Process.Start(info);

                Application.Exit();
                Environment.Exit(0);

            }
            catch (Exception ex)
            {

                // On failure the exit calls are skipped and the current process keeps running.
                LogManagement.WriteToFile("重启网络对讲模块失败", LogLevel.Error, ex);
            }


        }

        private void FrmMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Passing -1 twice stops both timers from firing again, though a callback already
            // running may finish.
            GetRestartTimer.Change(-1, -1);
            GetCheckAppMostTopTimer.Change(-1, -1);
            phone.Disconnect();
        }






        //重启
        private void ReStartToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // Without a call there is nothing to hang up, so the restart happens at once.
                if (call == null)
                {
                    Restrart();
                    return;
                }
                // When the call is completed or no call is set up, the service restarts at
                // once.
                if (call.GetState() == Call.CallState.CallCompleted || call.GetState() == Call.CallState.CallNoCallSetup)
                {
                    Restrart();
                }
                else
                {
                    // A call in any other state is answered and then terminated, but only while
                    // the phone is connected; the restart follows in either case.
                    if (phone.CurrentConnectState == Phone.ConnectState.PhoneConnected)
                    {
                        phone.ReceiveCall(call);
                        phone.TerminateCall(call);
                    }
                    Restrart();
                }
            }
            catch (Exception ex)
            {

                // Restrart catches its own errors, so this catch covers the state checks and the
                // phone calls.
                LogManagement.WriteToFile("重启服务失败", LogLevel.Error, ex);
            }

        }

        //退出
        private void ExitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {

                // Follows the same decision as the restart item but ends the process instead of
                // relaunching.
                if(call==null)
                {
                    // Ends this thread's message loop before EixtAll ends the whole process.
                    Application.ExitThread();
                    EixtAll();
                    return;
                }
                if (call.GetState() == Call.CallState.CallCompleted || call.GetState() == Call.CallState.CallNoCallSetup)
                {
                    Application.ExitThread();
                    EixtAll();
                }
                else
                {
                    // A call still in progress is answered and then terminated before exit, but
                    // only while the phone is connected.
                    if (phone.CurrentConnectState == Phone.ConnectState.PhoneConnected)
                    {
                        phone.ReceiveCall(call);
                        phone.TerminateCall(call);
                    }
                    Application.ExitThread();
                    EixtAll();
                }
            }
            catch (Exception ex)
            {

                LogManagement.WriteToFile("退出服务失败", LogLevel.Error, ex);
            }

        }

        
        public delegate void d_appendMessage(int type, string s);
    }
}
