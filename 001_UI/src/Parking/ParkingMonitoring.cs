/*
 * Holds the state of the parking monitoring form. It has a large block of static fields that every
 * instance shares, and per-instance handles and callback delegates for several camera and device
 * SDKs. It also has worker threads, timers and background workers, the Windows Forms controls of
 * the screen, and Win32 window-lookup and messaging imports. Many controls come in four numbered
 * sets, suffix 0 to 3, which matches the four entries of lastHBPTime. Fields start at null or
 * their type default unless an initializer is shown, so the order in which they are assigned
 * decides what is safe to read.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Forms.Integration;
using SYBEVAN;
using Model;
using UI.CR;
using UI.CR.Robot;
using TimersTimer = System.Timers.Timer;
using FormsTimer = System.Windows.Forms.Timer;

namespace UI.Parking
{
    /// <summary>
    /// 停车场监控管理界面
    /// </summary>
    public partial class ParkingMonitoring : FormBase
    {
        #region 1.Fields
        /// <summary>
        /// Starts null, like the DataTable and DataSet fields below, so reading rows or columns
        /// before it is assigned throws NullReferenceException.
        /// </summary>
        private DataTable dtRobotDeviceInfo;

        /// <summary>
        /// Keeping a callback delegate in an instance field keeps it reachable for as long as the
        /// form object is. If a delegate is handed to native code and no managed reference to it
        /// remains, it can be garbage-collected, and a later native callback through it would fail.
        /// </summary>
        private VZClientSDK.MessageCallBack deceiveMsgCallback;
        private VZClientSDK.DeviceSendMsgToPc deceiveSendMsgCallback;
        private VZClientSDK.RecognitionCallBack recognitionCallBack;

        /// <summary>
        /// With a BackgroundWorker, DoWork runs on a thread-pool thread. RunWorkerCompleted and
        /// ProgressChanged are raised on the synchronization context that was current when
        /// RunWorkerAsync was called, which is the UI thread if it was started from the form.
        /// Calling RunWorkerAsync again while IsBusy is true throws InvalidOperationException.
        /// </summary>
        private BackgroundWorker UpdateTcpStateBW;
        private BackgroundWorker bwHeartBeat;
        private DataTable dtClientsConnInfo;

        private BUdp QRCodeBUdp;
        /// <summary>
        /// Every field in this static block belongs to the class, not to a form instance. A second
        /// ParkingMonitoring, or a reopened one, sees the values left by the previous one, and
        /// nothing resets them when a form closes. String fields initialized to "" here differ from
        /// those further down that have no initializer and start as null.
        /// </summary>
        private static string ICardsNO = "";
        private static string ImStrLost = "";
        private static int Ii = 0;
        private static int xI = 0;
        private static int Li = 0;
        private static int i = 0;
        private static bool Mychecking = false;
        /// <summary>
        /// A byte holds 0 to 255; in the default unchecked context, incrementing it past 255 wraps
        /// to 0 without an error. The same holds for iPaiCheOut.
        /// </summary>
        private static byte MyShoukaji = 0;
        private static bool Myrefreshboll = false;
        private static bool InPre_Plate = false;
        private static bool MyinitcaptrueX = false;
        private static string LCardsNO = "";
        private static string LClostNO = "";
        private static string LClostH = "";
        private static string LAllLost = "";
        private static string LResumeStr = "";
        private static string LResumeCards = "";
        private static string LLostResume = "";
        private static int LLostOrResume = 0;
        private static string LmStrLost = "";
        private static long IImageComp = 0L;
        private static int FullMachNo = 0;
        private static int ComeRecord = 0;
        private static string cCardModel = "", cCardNO = "";
        /// <summary>
        /// Flag starts at 3 while FlagOne and FlagTwo start false. Resetting these fields to their
        /// type defaults would not reproduce the startup state.
        /// </summary>
        private static int Flag = 3;
        private static bool FlagTwo = false;
        private static bool FlagOne = false;
        private static int iIndex = 0;
        private static string ResumeNO = "";
        private static string CkTcx = "0";
        private static int CkInteger = 0;
        private static int IRecord = 0;
        /// <summary>
        /// Public static, so any class can read or change these two counters. Changes are visible
        /// to every form instance at once.
        /// </summary>
        public static int CarSetup = 0;
        public static int iLoadCarFlag = 0;
        private static string FilesJpg = "";
        private static string LskMoney = "";
        private static long CzkMoney = 0L;
        private static string CCzkMoney = "";
        private static string CYkDay = "";
        /// <summary>
        /// An unassigned static DateTime is DateTime.MinValue. Until it is set, DateTime.Now minus
        /// this value is a span of roughly two thousand years, so any elapsed-time comparison
        /// against it passes at once.
        /// </summary>
        private static DateTime Load_Time;
        private static bool M_DownFlag = false;
        private static bool All_Down = true;
        private static bool bFullFlag = true;
        private static bool bmFullFlag = true;
        private static bool bStart = true;
        private static bool Send_CmdOK = true;
        private static int iAnXiaID = 0;
        /// <summary>
        /// Starts at 99, not 0, so code that compares against 0 or resets to default sees a value
        /// different from the startup one.
        /// </summary>
        private static int iTalkIndex = 99;
        private static string strPlateTalk = "";
        private static bool bInOutCtrl = false;
        private static int iImgTime = 0;
        private static bool bErr = false;
        /// <summary>
        /// No initializer, so it starts at 0, like the other unassigned int and bool statics.
        /// </summary>
        private static int iBank;
        private static bool bOK = false;
        private static int iDispCount = 0;
        private static bool bMonthOut = false;
        private static int iMonthType = 0;
        private static byte iPaiCheOut = 0;
        private static long lOutCarCount = 0;
        private static bool bCzyKZ = false;
        /// <summary>
        /// Starts at -1, and bCzyKZ starts false; a reset to default(int) gives 0 instead.
        /// </summary>
        private static int iCzy = -1;
        private static bool bPreOK = false;
        private static int iDispCount67 = 0;
        private static bool bOutTalkTemp = false;
        private static int iCommType = 0;
        private static string strCardCW = "";
        private static int iExitFlag = 0;
        private static bool bDisplayDelay = false;
        private static int iDisplayDelay = 6000;
        /// <summary>
        /// System.Timers.Timer raises Elapsed on a thread-pool thread unless SynchronizingObject is
        /// set, so handlers that touch controls must marshal to the UI thread with Invoke or
        /// BeginInvoke. These are public static and null until created, and every form instance
        /// shares the same two timers.
        /// </summary>
        public static TimersTimer t1 = null;
        public static TimersTimer t3 = null;
        private static long Sum_Time = 0L;
        private static long Sum_Minute = 0L;
        private static long Sum_Day = 0L;
        private static long Sum_Hour = 0L;
        private static int iTempNuming = 0;
        private static int iCardMemrySecLimit = 30;
        private static bool bNoSound = false;
        private static int iModTmp = 0;
        private static string sTmp = "";
        private static int iCtrlLedDelay = 10000;
        /// <summary>
        /// These strings have no initializer, so they start as null rather than "". String methods
        /// called on them before assignment throw NullReferenceException; string.IsNullOrEmpty
        /// handles both states.
        /// </summary>
        private static string sInGate;
        private static string sInUser;
        private static string strErrType;
        private static string strTmpType;
        private static string strJdLed;
        private static bool bOpenWindows;
        private static int iModifyCarPos;
        /// <summary>
        /// Starts as DateTime.MinValue, with the same elapsed-time effect as Load_Time until it is
        /// first assigned.
        /// </summary>
        private static DateTime dLastChuKaTime;
        private static bool bPaperRecord;
        private static string sPaperScan;
        private static int iPaperIndex;
        private static string sPaperCardNO;
        private static int iDzIndex;
        private static string ReadAutoCPH;
        private static string sDzScan;
        private DataSet ds;
        /// <summary>
        /// A pointer field needs the project to allow unsafe code, and every access must sit in an
        /// unsafe context. The garbage collector does not track what it points to, so that memory
        /// must stay allocated, or pinned if managed, for as long as the pointer is used.
        /// </summary>
        public unsafe LCTalkDll._TalkParam2* pTalkParam;
        private MediaLib.Wave wave1;
        private MediaLib.WaveOutStream OutDataStream;
        /// <summary>
        /// Same pointer rules as pTalkParam: the header it points to is not tracked or kept alive
        /// by the garbage collector.
        /// </summary>
        private unsafe MediaLib.Wave.WaveHdr* pWaveInHdrofData;
        /// <summary>
        /// Four entries, indexes 0 to 3, matching the four numbered control sets; index 4 throws
        /// IndexOutOfRangeException. Each entry is DateTime.MinValue until written.
        /// </summary>
        private DateTime[] lastHBPTime = new DateTime[4];

        /// <summary>
        /// Public static, readable and writable from any class, and shared by every form instance.
        /// The string starts as "" and the flag as false.
        /// </summary>
        public static string strAutoWritePlateIng="";

        public static bool bAutoWritePlateIng = false;
        /// <summary>
        /// A Thread created without IsBackground = true keeps the process alive after the main form
        /// closes. A finished Thread cannot be started again: Start throws ThreadStateException, so
        /// a fresh Thread object is needed.
        /// </summary>
        public Thread fThread;
        public Thread fThreadtimer3;
        public Thread fThreadbank;  
        
        /// <summary>
        /// VzClientSDK here and VZClientSDK above differ only in case. C# is case-sensitive, so
        /// they are two distinct identifiers. These delegate fields start null, and the
        /// reachability rule for callback delegates above applies to them.
        /// </summary>
        VzClientSDK.VZLPRC_PLATE_INFO_CALLBACK m_PlateResultCB = null;
        VzClientSDK.VZLPRC_VIDEO_FRAME_CALLBACK m_PlayVideoCB = null;
        /// <summary>
        /// new IntPtr() equals IntPtr.Zero, the same value the Win32 imports below use for "no
        /// window".
        /// </summary>
        public IntPtr hwndMain = new IntPtr();
        /// <summary>
        /// 0x0901 is 2305 and 0x0902 is 2306. Both lie in the range from WM_USER (0x0400) to
        /// 0x7FFF, which Win32 leaves for private messages of a window class. The two values
        /// differ, so a window procedure can tell them apart.
        /// </summary>
        private const int MSG_PLATE_INFO = 0x0901;
        private const int MSG_PLATE_INFO16 = 0x0902;
        private Thread thVZ = null;

        /// <summary>
        /// Callback delegate fields that start null; the same reachability rule for native
        /// callbacks applies.
        /// </summary>
        CR.ZNYKTY6.MessageCallBack MsgFun = null;
        CR.ZNYKTY6.SZLPRC_PLATE_INFO_CALLBACK LprCallBack = null;

        fAnalyzerDataCallBack fAnalyze = null;
        //大华摄像头回调
        private const string pMsgTitle = "大华网络程序";
        /// <summary>
        /// A template with the literal tokens errcode and errmSG. Any replacement must match them
        /// exactly, including the mixed case of errmSG, or the token text stays in the message.
        /// </summary>
        private const string pErrInfoFormatStyle = "代码:errcode;\n描述:errmSG.";
        private NET_RECORDFILE_INFO fileInfo;
        /// <summary>
        /// A one-element array, so only index 0 is valid.
        /// </summary>
        private int[] pPlayBackHandle = new int[1];
        private int pPlayBackChannelID = 1;
        private PictureBox oldPicRealPlay = null;
        private PictureBox picRealPlay = null;
        private fDisConnect disConnect = null;
        private NET_DEVICEINFO deviceInfo = new NET_DEVICEINFO();
        private fHaveReConnect onlineMsg = null;
        /// <summary>
        /// Creating the structure with new sets every field to zero or its default before any SDK
        /// call fills it.
        /// </summary>
        public CHCNetSDK.NET_DVR_DEVICEINFO_V30 m_struDeviceInfo = new CHCNetSDK.NET_DVR_DEVICEINFO_V30();
        /// <summary>
        /// Both handles start at -1, not IntPtr.Zero. A check against IntPtr.Zero therefore does
        /// not detect a handle that was never opened.
        /// </summary>
        private IntPtr m_ptrRealHandle = new IntPtr(-1);
        private IntPtr m_ptrRealHandle1 = new IntPtr(-1);
        private CHCNetSDK.MSGCallBack m_falarmData = null;
        /// <summary>
        /// Field initializers run when the form object is constructed, before the constructor body.
        /// Both values hold the creation time, not the time the form is shown.
        /// </summary>
        private DateTime timeCPH = DateTime.Now; 
        private DateTime ZdtStart = DateTime.Now;
        private static string CutedStr = "";
        /// <summary>
        /// Three levels of keys: a string, then a string, then an int, then a list of
        /// InOutPermition. The indexer throws KeyNotFoundException if any level is missing. For
        /// example, reading ["A"]["B"][1] needs "A", then "B" inside it, then 1 inside that, so
        /// lookups should use TryGetValue at each step.
        /// </summary>
        Dictionary<string, Dictionary<string, Dictionary<int, List<InOutPermition>>>> dicCtrlNumber_CardType_WeekDay_lstPermit = new Dictionary<string, Dictionary<string, Dictionary<int, List<InOutPermition>>>>();
        /// <summary>
        /// Point is a struct, so this starts at (0, 0), not null.
        /// </summary>
        private Point pOld;
        /// <summary>
        /// Public static, so one thread reference is shared by every form instance and any class
        /// can replace it.
        /// </summary>
        public static Thread ThreadTalkPalyVice;

        #endregion

        #region 界面控件
        /// <summary>
        /// Control fields stay null until the controls are created and assigned. Many come in sets
        /// numbered 0 to 3, such as picCard, picDZ, Lbl_No, NetWorkVideo, CmdOpen and CmdClose, and
        /// code that works by index must keep those four sets aligned.
        /// </summary>
        private PictureBox pic_AssistedCapture2;
        private PictureBox pic_AssistedCapture1;
        private ImageList ImgCard;
        private PictureBox picCard0;
        private PictureBox picCard1;
        private PictureBox picCard2;
        private PictureBox picCard3;
        private ImageList ImgDZ;
        private PictureBox picDZ0;
        private PictureBox picDZ1;
        private PictureBox picDZ2;
        private PictureBox picDZ3;
        private ImageList ImgDG;
        private PictureBox ImgDG0;
        private PictureBox ImgDG1;
        private PictureBox ImgDG2;
        private PictureBox ImgDG3;
        private Label lblOutCar;
        private Label label12;
        private Label lblRemainCar;
        private Label label14;
        private Label lblStoreCar;
        private Label label16;
        private Label lblTempCar;
        private Label label18;
        private Label lblfreeCar;
        private Label label20;
        private Label lblMonthCar;
        private Label label22;
        private Label LblOpen;
        private Label label24;
        private Label label10;
        private Label Lbl_No0;
        private Label Lbl_Channel0;
        private Label label15;
        private Label Lbl_Channel1;
        private Label label29;
        private Label Lbl_No1;
        private Label label33;
        private Label Lbl_Channel2;
        private Label label41;
        private Label Lbl_No2;
        private Label label43;
        private Label Lbl_Channel3;
        private Label label49;
        private Label Lbl_No3;
        private Label label51;
        private Label LblTempNum;
        private PrintDocument printDocument1;
        private RichTextBox richTextBox2;
        private PrintDocument printDocument2;
        private StatusStrip statusStrip1;
        private ToolStripStatusLabel toolStripStatusLabel1;
        private ToolStripStatusLabel lblName;
        private ToolStripStatusLabel toolStripStatusLabel2;
        private ToolStripStatusLabel lblWorkCard;
        private ToolStripStatusLabel toolStripStatusLabel3;
        private ToolStripStatusLabel lblWorkDateTime0;
        private ToolStripStatusLabel lblWorkDateTime1;
        private ToolStripStatusLabel lblSystemTime;
        private ToolStripStatusLabel toolStripStatusLabel5;
        private ToolStripStatusLabel LblDisplay;
        private ToolStripStatusLabel toolStripStatusLabel6;
        /// <summary>
        /// A Windows Forms timer raises Tick on the UI thread through the message loop. Ticks are
        /// delayed while the UI thread is busy, and its handlers may touch controls directly.
        /// </summary>
        private FormsTimer timer1;
        private ToolStripStatusLabel toolStripStatusLabel8;
        private ToolStripStatusLabel toolStripStatusLabel7;
        private ToolStripStatusLabel toolStripStatusLabel4;
        private ToolStripStatusLabel toolStripStatusLabel9;
        private DevComponents.DotNetBar.ButtonX btnOutFree;
        private DevComponents.DotNetBar.ButtonX btnICCheck;
        private DevComponents.DotNetBar.ButtonX btnExit;
        private TextBox txtInUser1;
        private Label label44;
        private TextBox txtInGateName1;
        private Label label46;
        private TextBox txtCPH1;
        private Label label48;
        private DataGridView dgvInCarRecords;
        private TextBox txtOutUser;
        private TextBox txtOutGateName;
        private Label label40;
        private TextBox txtCPH0;
        private Label label38;
        private DataGridView dgvOurCarRecords;
        private Label lblSF;
        private PictureBox NetWorkVideo0;
        private PictureBox NetWorkVideo1;
        private PictureBox NetWorkVideo2;
        private PictureBox NetWorkVideo3;
        private FormsTimer TmrSEC;
        private DevComponents.DotNetBar.ButtonX btnOutCard;
        private Label label42;
        private Label lblCarNo;
        private Label label13;
        private ComboBox cmbUserNO;
        private Label label27;
        private TextBox txtPassWord;
        private Label label31;
        private Label lblUserName;
        private Panel panel1;
        private Label Lbl_Type1;
        private Label label17;
        private Label Lbl_Time1;
        private Label label21;
        private Label Lbl_Type0;
        private Label label19;
        private Label Lbl_Time0;
        private Label label25;
        private Label Lbl_Type2;
        private Label label32;
        private Label Lbl_Time2;
        private Label label36;
        private Label Lbl_Type3;
        private Label label39;
        private Label Lbl_Time3;
        private Label label47;
        private PictureBox pictureBox7;
        private DevComponents.DotNetBar.ButtonX buttonX1;
        private PictureBox pictureBox8;
        private DevComponents.DotNetBar.ButtonX buttonX2;
        private PictureBox pictureBox6;
        /// <summary>
        /// Public, so other classes can reach this control directly through the form.
        /// </summary>
        public Axznykt.Axznykt_ axznykt_1;
        private Label lblShu1;
        private Label lblShu2;
        private Label lblShu3;
        private Label lblShu4;
        private Label lblShu5;
        private Label lblShu6;
        private Label lblShu7;
        private Label lblShu8;
        private Label lblShu9;
        /// <summary>
        /// The lblShu and lblHeng labels come in four groups of nine, numbered 1 to 9, 11 to 19, 21
        /// to 29 and 31 to 39, for 36 of each. No label ends in 0, 10, 20 or 30.
        /// </summary>
        private Label lblHeng1;
        private Label lblHeng2;
        private Label lblHeng3;
        private Label lblHeng4;
        private Label lblHeng5;
        private Label lblHeng6;
        private Label lblHeng7;
        private Label lblHeng8;
        private Label lblHeng9;
        private Label lblHeng19;
        private Label lblHeng18;
        private Label lblHeng17;
        private Label lblHeng16;
        private Label lblHeng15;
        private Label lblHeng14;
        private Label lblHeng13;
        private Label lblHeng12;
        private Label lblHeng11;
        private Label lblShu19;
        private Label lblShu18;
        private Label lblShu17;
        private Label lblShu16;
        private Label lblShu15;
        private Label lblShu14;
        private Label lblShu13;
        private Label lblShu12;
        private Label lblShu11;
        private Label lblHeng29;
        private Label lblHeng28;
        private Label lblHeng27;
        private Label lblHeng26;
        private Label lblHeng25;
        private Label lblHeng24;
        private Label lblHeng23;
        private Label lblHeng22;
        private Label lblHeng21;
        private Label lblShu29;
        private Label lblShu28;
        private Label lblShu27;
        private Label lblShu26;
        private Label lblShu25;
        private Label lblShu24;
        private Label lblShu23;
        private Label lblShu22;
        private Label lblShu21;
        private Label lblHeng39;
        private Label lblHeng38;
        private Label lblHeng37;
        private Label lblHeng36;
        private Label lblHeng35;
        private Label lblHeng34;
        private Label lblHeng33;
        private Label lblHeng32;
        private Label lblHeng31;
        private Label lblShu39;
        private Label lblShu38;
        private Label lblShu37;
        private Label lblShu36;
        private Label lblShu35;
        private Label lblShu34;
        private Label lblShu33;
        private Label lblShu32;
        private Label lblShu31;
        private Panel pnlTestCPH;
        private Button cmdTestCPH2;
        private TextBox txtTestCPH2;
        private Label label30;
        private Button cmdTestCPH1;
        private TextBox txtTestCPH1;
        private Label label23;
        private ComboBox comboBox2;
        private ComboBox comboBox1;
        private ComboBox comboBox3;
        private PictureBox PicCPH0;
        private PictureBox PicCPH1;
        private PictureBox PicCPH3;
        private PictureBox PicCPH2;
        private Label label7;
        private Label label34;
        private Label label37;
        private Label label45;
        private Label label52;
        private Label label53;
        private Button CmdOpen0;
        private Button CmdClose0;
        private Button CmdOpen1;
        private Button btnManual0;
        private Button CmdClose1;
        private Button btnManual1;
        private Button btnManual2;
        private Button CmdClose2;
        private Button CmdOpen2;
        private Button btnManual3;
        private Button CmdClose3;
        private Button CmdOpen3;
        private TabControl tabControl1;
        private TabPage tabPage1;
        private TabPage tabPage2;
        private GroupBox groupBox1;
        private Button btnUnPreCPH;
        private Button btnNoInCPH;
        private Button btnNoOutCPH;
        private Button btnNoCardOut;
        private Button buttonX3;
        private Button btnInFree;
        private Button btnMonthTime;
        private Button btnInPark;
        private Button btnCarCharge;
        private Button btnChangeLogin;
        private TabControl tabControl2;
        private TabPage tabPage3;
        private TabPage tabPage4;
        private Button btnRefresh1;
        private Button btnRefresh;
        private Label textBox2;
        private Button btnLogin;
        private Button btnGiveUp;
        private Button btnPrint;
        private Label textBox1;
        private GroupBox groupBox2;
        private GroupBox groupBox3;
        private TextBox TxtCarNo0;
        private TextBox TxtCarNo1;
        private TextBox TxtCarNo2;
        private TextBox TxtCarNo3;
        private ImageList imageList1;
        private ImageList imageListBlack;
        private PictureBox picSmall;
        private Label LblSumMoney;
        private Label label28;
        private ComboBox cmbInUser;
        private ComboBox cmbOutUser;
        private ComboBox cmbInGateName;
        private ComboBox cmbOutGateName;
        private Button button1;
        private Label lblrootKey;
        private ComboBox cmbCarOut;
        private Button btnPreCPH;
        private ComboBox cmbCarIn;
        /// <summary>
        /// The order of these column fields does not fix the column order in a grid. A DataGridView
        /// shows columns in the order they are added or as DisplayIndex sets them.
        /// </summary>
        private DataGridViewTextBoxColumn CPH;
        private DataGridViewTextBoxColumn CarCardType1;
        private DataGridViewTextBoxColumn InTime;
        private DataGridViewTextBoxColumn InGateName;
        private DataGridViewTextBoxColumn UserNO;
        private DataGridViewTextBoxColumn UserName;
        private DataGridViewTextBoxColumn Balance;
        private DataGridViewTextBoxColumn CardNO;
        private DataGridViewTextBoxColumn CarparkNO;
        private DataGridViewTextBoxColumn BigSmall;
        private DataGridViewTextBoxColumn Temp4;
        private DataGridViewTextBoxColumn FreeReason;
        private DataGridViewTextBoxColumn InPic;
        private DataGridViewTextBoxColumn DeptName;
        private DataGridViewTextBoxColumn ZJPic;
        private DataGridViewTextBoxColumn InOperatorCard;
        private DataGridViewTextBoxColumn InOperator;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        private DataGridViewTextBoxColumn CarCardType;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private DataGridViewTextBoxColumn OutTime;
        private DataGridViewTextBoxColumn SFJE;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn4;
        private DataGridViewTextBoxColumn OutGateName;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn5;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn6;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn7;
        private DataGridViewTextBoxColumn YSJE;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn16;
        private DataGridViewTextBoxColumn OutOperator;
        private DataGridViewTextBoxColumn SFTime;
        private DataGridViewTextBoxColumn SFOperator;
        private DataGridViewTextBoxColumn SFOperatorCard;
        private DataGridViewTextBoxColumn SFGate;
        private DataGridViewTextBoxColumn OvertimeSymbol;
        private DataGridViewTextBoxColumn OvertimeSFTime;
        private DataGridViewTextBoxColumn OvertimeSFJE;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn8;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn9;
        private DataGridViewTextBoxColumn Column1;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn10;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn11;
        private DataGridViewTextBoxColumn OutUser;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn12;
        private DataGridViewTextBoxColumn OutPic;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn13;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn14;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn15;
        private DataGridViewTextBoxColumn OutOperatorCard;
        private ToolStripStatusLabel txtState;
        private GroupBox grpReservationCar;
        private Label lblReservationCar;
        private PictureBox picLampOpen0;
        private PictureBox picLampOpen1;
        private PictureBox picLampOpen2;
        private PictureBox picLampOpen3;
        private PictureBox picLampClose0;
        private PictureBox picLampClose1;
        private PictureBox picLampClose2;
        private PictureBox picLampClose3;
        private PictureBox pic_DeputyCamera4;
        private PictureBox pic_DeputyCamera3;
        private PictureBox pic_DeputyCamera2;
        private PictureBox pic_DeputyCamera1;
        private RichTextBox richTextBox1;
        private TextBox txtCardNo0;
        private TextBox txtCardNo1;
        private TabPage tabPage6;
        private DataGridView dgClientsConnInfo;
        private DataGridViewTextBoxColumn InOutName;
        private DataGridViewTextBoxColumn AndroidIP;
        private DataGridViewTextBoxColumn ConnState;
        private DataGridViewTextBoxColumn PrinterInfo;
        private Panel panel2;
        private TextBox txtBoxPriority;
        private ComboBox cmbBoxCodeFormat;
        private TextBox txtBoxDialTimes;
        private Button btnHandUp;
        private Button btnRefuse;
        private Button btnAccept;
        private Label lblCallCount;
        private Label label54;
        private Label txtBoxTalkID;
        private Label lblGateName;
        private Label txtBoxPeerIp;
        private Button btnGateOpen0;
        private Button btnGateOpen1;
        private Button btnGateOpen2;
        private Button btnGateOpen3;
        private TabPage tabPage5;
        private Label lblUpdateTime;
        private Label lblMiddlewareVersion;
        private Label label60;
        private Label label59;
        private Label lblTcpConn;
        private Label label55;
        private Label label50;
        private Label label35;
        private ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem toolStripMenuItem1;
        private Label lblMQConn;
        private Label lblHttpConn;
        /// <summary>
        /// ElementHost, from System.Windows.Forms.Integration, hosts WPF content inside a Windows
        /// Forms control tree.
        /// </summary>
        private ElementHost elementHost1;
        private RollingBoard rollingBoard1;
        private TabPage tabPage7;
        private Label lblbuckleMoney;
        private Label label8;
        private Label lblMoney;
        private Label label1;
        private Label LblRsNo;
        private Label label3;
        private Label LblRsName;
        private Label label6;
        private Label lblcard;
        private Label label4;
        private Label lblDeptName;
        private Label label5;
        private Label lblcardModel;
        private Label lblinDateTime;
        private Label label2;
        private Label label9;
        private Label lbloutDateTime;
        private Label label11;
        private Label lblXJPay;
        private Label lblSumYSJE;
        private Label label62;
        private Label label61;
        private Label label58;
        private Label label57;
        private Label label56;
        private Label lblOtherPay;
        private Label lblOnlinePay;
        private Label lblDiscount;
        private GroupBox grpZBCarPlaceNum;
        private TextBox txtZengBuCarPalceNum;
        private DevComponents.DotNetBar.SuperTooltip superTooltip1;
        private TabPage tabPage8;
        private DataGridView dgRobotDeviceInfo;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn17;
        private DataGridViewTextBoxColumn RobotIP;
        private DataGridViewTextBoxColumn RobotConnState;
        private DataGridViewTextBoxColumn RobotPrinterInfo;
        private DataGridViewTextBoxColumn RmbMachineState;
        private DataGridViewTextBoxColumn handle;
        private DataGridViewTextBoxColumn InOut;
        private TabPage tabPageTalkBack;
        private DataGridView dgvTalkback;
        private DataGridViewTextBoxColumn CtrlNumber;
        private DataGridViewTextBoxColumn SerialNumber;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn18;
        private DataGridViewTextBoxColumn IP;
        private DataGridViewTextBoxColumn TalkBackStatus;
        private DataGridViewTextBoxColumn iType;
        private DataGridViewTextBoxColumn IsActive;
        private DataGridViewTextBoxColumn ID;
        private DataGridViewTextBoxColumn ChannelIP;
        private DataGridViewTextBoxColumn IntercomIP;
        private FormsTimer timerTalk;
        private GroupBox grpTalkNO1;
        private Panel pnlTalkTip;
        private Label lblTalkTip3;
        private Label lblTalkTip4;
        private Label lblTalkTip2;
        private Label lblTalkTip1;
        private Button btnTalkCancel;
        private Button btnTalkOK;
        private Button btnTalkHangUp;
        private PictureBox picTalkPlay;
        private CheckBox ckbOverhaul0;
        private CheckBox ckbOverhaul1;
        private CheckBox ckbOverhaul2;
        private CheckBox ckbOverhaul3;
        #endregion

        #region Win32 消息
        /// <summary>
        /// No CharSet is given, so strings are marshaled as ANSI. Because user32 exports
        /// FindWindowA and FindWindowW but no plain FindWindow, the runtime binds to FindWindowA. A
        /// null class or window name matches any value, and the result is IntPtr.Zero when no
        /// top-level window matches.
        /// </summary>
        [DllImport("User32.dll", EntryPoint = "FindWindow")]
        public static extern IntPtr FindWindow(string lpClassName, string lpWindowName);

        /// <summary>
        /// The search covers child windows of hwndParent, starting after hwndChildAfter.
        /// IntPtr.Zero as the parent means the desktop, and IntPtr.Zero as the start child means
        /// the search begins with the first child.
        /// </summary>
        [DllImport("User32.dll", EntryPoint = "FindWindowEx")]
        public static extern IntPtr FindWindowEx(IntPtr hwndParent, IntPtr hwndChildAfter, string lpClassName, string lpWindowName);

        /// <summary>
        /// SendMessage does not return until the target window procedure has handled the message.
        /// Its return value is that procedure's result, and calling it on a window owned by a hung
        /// thread blocks the caller.
        /// </summary>
        [DllImport("User32.dll", EntryPoint = "SendMessage")]
        public static extern int SendMessage(IntPtr hWnd, int Msg, int wParam, int lParam);

        /// <summary>
        /// Passing by ref hands the address of the caller's structure to the receiver for the
        /// duration of the call, so the receiver reads it while SendMessage is still waiting.
        /// </summary>
        [DllImport("User32.dll", EntryPoint = "SendMessage")]
        public static extern int SendMessage(IntPtr hWnd, int Msg, int wParam, ref My_lParam lParam);

        /// <summary>
        /// COPYDATASTRUCT is the structure Win32 defines for WM_COPYDATA. With SendMessage, the
        /// system copies the data it points to into the receiving process before the receiver
        /// handles the message.
        /// </summary>
        [DllImport("User32.dll", EntryPoint = "SendMessage")]
        public static extern int SendMessage(IntPtr hWnd, int Msg, int wParam, ref COPYDATASTRUCT lParam);

        /// <summary>
        /// PostMessage puts the message in the target thread's queue and returns at once, without
        /// waiting for it to be handled. It returns nonzero if queueing succeeded.
        /// </summary>
        [DllImport("User32.dll", EntryPoint = "PostMessage")]
        public static extern int PostMessage(IntPtr hWnd, int Msg, int wParam, int lParam);

        /// <summary>
        /// Like the int overload, these ref overloads return before the receiver handles the
        /// message.
        /// </summary>
        [DllImport("User32.dll", EntryPoint = "PostMessage")]
        public static extern int PostMessage(IntPtr hWnd, int Msg, int wParam, ref My_lParam lParam);

        [DllImport("User32.dll", EntryPoint = "PostMessage")]
        public static extern int PostMessage(IntPtr hWnd, int Msg, int wParam, ref COPYDATASTRUCT lParam);
        #endregion
    }
}
