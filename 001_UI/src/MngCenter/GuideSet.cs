/*
 * Loads and prepares a multi-page parking setup wizard. The constructor embeds three combo boxes
 * in grids. The Load handler initialises the plate-recognition and device SDKs and reads
 * connection modes from app config into Model.PubVal. It then builds the Keys/Value lookup tables,
 * loads this PC's channel rows and picks the starting option. All page panels are stacked at one
 * point and only one is shown at a time, so switching pages means changing Visible flags. bLoadOK
 * becomes true only at the end of Load, so code that checks it can tell the form has finished
 * initialising.
 */
using Axznykt;
using System;
using System.Collections.Generic;
using System.Data;
using System.Management;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using UI.CR;
using UI.CR.EntityClass;

namespace UI.MngCenter
{
    public partial class GuideSet : FormBase
    {

        #region 变量定义
        //视频相关
         DataTable dtVideo;
        private MyClass.FNetFindDeviceCallback m_fNetFindDeviceCallback = null;
        private ZNYKTY6.FindDeviceCallback findCallback = null;           
        /// <summary>
        /// Set in Load from this.Handle; stays IntPtr.Zero until Load runs.
        /// </summary>
        private IntPtr hwndMain;
        private const int MSG_PLATE_INFO2 = 2306;
        /// <summary>
        /// Replaced in Load by the channel set for the local PC, so this empty DataSet only exists
        /// before Load.
        /// </summary>
        DataSet dsChannel = new DataSet();
        /// <summary>
        /// The tables from here to tblXieYi each get a Keys and a Value column in Load, pairing a
        /// stored code with the text shown for it.
        /// </summary>
        DataTable tblInOut = new DataTable();
        DataTable tblCtrlID = new DataTable();
        DataTable tblOpenType = new DataTable();
        DataTable tblVideo2 = new DataTable();
        DataTable tblVideo4 = new DataTable();
        DataTable tblBigSmall = new DataTable();
        DataTable tblXieYi = new DataTable();
        BLL.CardTypeSetBLL Cbll = new BLL.CardTypeSetBLL();
        /// <summary>
        /// False until the last setup step of GuideSet_Load, including while the radio buttons and
        /// combo boxes are first being set.
        /// </summary>
        private bool bLoadOK = false;
        /// <summary>
        /// Copied from the constructor argument; when true, Load forces rdbP1Vidieo on after the
        /// normal choice.
        /// </summary>
        private bool bFristOpen = false;
        private BLL.SystemSetBLL bll = new BLL.SystemSetBLL();
        BLL.OptLogBLL log = new BLL.OptLogBLL();

        #endregion

        #region windows API
        /// <summary>
        /// Win32 entry points bound by name; the SendMessage and PostMessage overloads differ only
        /// in how lParam is passed.
        /// </summary>
        [DllImport("User32.dll", EntryPoint = "FindWindow")]
        public static extern IntPtr FindWindow(string lpClassName, string lpWindowName);
        [DllImport("User32.dll", EntryPoint = "FindWindowEx")]
        public static extern IntPtr FindWindowEx(IntPtr hwndParent, IntPtr hwndChildAfter, string lpClassName, string lpWindowName);
        [DllImport("User32.dll", EntryPoint = "SendMessage")]
        public static extern int SendMessage(IntPtr hWnd, int Msg, int wParam, int lParam);
        /// <summary>
        /// A ref struct argument is marshalled as a pointer, so the receiving window gets the
        /// struct's address in lParam.
        /// </summary>
        [DllImport("User32.dll", EntryPoint = "SendMessage")]
        public static extern int SendMessage(IntPtr hWnd, int Msg, int wParam, ref My_lParam lParam);
        [DllImport("User32.dll", EntryPoint = "SendMessage")]
        public static extern int SendMessage(IntPtr hWnd, int Msg, int wParam, ref COPYDATASTRUCT lParam);
        [DllImport("User32.dll", EntryPoint = "PostMessage")]
        public static extern int PostMessage(IntPtr hWnd, int Msg, int wParam, int lParam);
        [DllImport("User32.dll", EntryPoint = "PostMessage")]
        public static extern int PostMessage(IntPtr hWnd, int Msg, int wParam, ref My_lParam lParam);
        [DllImport("User32.dll", EntryPoint = "PostMessage")]
        public static extern int PostMessage(IntPtr hWnd, int Msg, int wParam, ref COPYDATASTRUCT lParam);
        #endregion

        #region 自定义方式声明
        /// <summary>
        /// Filled in Load with Keys = video row ID and Value = VideoIP from the stored video
        /// settings.
        /// </summary>
        DataTable tblVideo = new DataTable();

        DataTable tblStartHour = new DataTable();//进出记录
        DataTable tblStartMin = new DataTable();//进出记录
        DataTable tblStartMinN = new DataTable();//进出记录
        DataTable tblTimeHour = new DataTable();//时间计费
        DataTable tblTimeMin = new DataTable();//时间计费
        DataTable tblTimeSFE = new DataTable();//时间计费
        DataTable tblTimeSFEN = new DataTable();//时间计费
        DataTable tblMaxSFE = new DataTable();//时间计费
        DataTable tblSTime = new DataTable();//进出
        DataTable tblSTimeN = new DataTable();//进出
        DataTable tblLinCard = new DataTable();//临卡设置
        DataTable tblChuCard = new DataTable();//出口语言设置
        DataTable tblStandard = new DataTable();//收费标准设置
        DataTable tblBJSF = new DataTable();
        DataTable tblVideoType = new DataTable();
        #endregion
        BLL.ParkingSetBLL pbll = new BLL.ParkingSetBLL();
        bool bChangeIng = false;
        private VzClientSDK.VZLPRC_FIND_DEVICE_CALLBACK find_DeviceCB = null;

        int iSS = 0;
        Dictionary<string, string> dicIP = new Dictionary<string, string>();

        #region 控件
        private System.ComponentModel.IContainer components = null;
        private Panel panel1;
        private Label label1;
        private RadioButton rdbP0Auto;
        private RadioButton rdbP0CardAuto;
        private Button btnLast;
        private Button btnNext;
        private Button btnExit;
        private Panel panel2_0;
        private Label label2;
        private RadioButton rdbP1TCP;
        private RadioButton rdbP1Vidieo;
        private Panel panel2_1;
        private Label label3;
        private GroupBox groupBox6;
        private Panel panel4444;
        private RadioButton rbKZJTCP;
        private RadioButton rbKZJ485;
        private Panel panel3333;
        private RadioButton rbJFQUSB;
        private RadioButton rbJFQ485;
        private Label label11;
        private Panel panel222;
        private RadioButton rbFXQUSB;
        private RadioButton rbFXQ485;
        private Label label10;
        private Label label9;
        private Label label16;
        private ComboBox CboCom;
        private GroupBox groupBox1;
        private Label label17;
        private RadioButton rbFX3;
        private DevComponents.Editors.IpAddressInput txtIP;
        private TextBox txtFXJH0;
        private RadioButton rbFX2;
        private RadioButton rbFX1;
        private Microsoft.VisualBasic.PowerPacks.ShapeContainer shapeContainer1;
        private Label label5;
        private TextBox txtFXJH1;
        private Label label6;
        private Panel panel3;
        private ComboBox cmbVideo;
        private Button btnVideoDelete;
        private DataGridView dgvVideo;
        private DataGridViewTextBoxColumn VideoType;
        private DataGridViewTextBoxColumn VideoIP;
        private DataGridViewTextBoxColumn VideoPort;
        private DataGridViewTextBoxColumn VideoUserName;
        private DataGridViewTextBoxColumn VideoPassWord;
        private Button btnVideoADD;
        private Label label4;
        private Panel panel4;
        private DataGridView dgvChannel;
        private Button btnDelChannel;
        private Button btnAddChannel;
        private ComboBox comboBox1;
        private Panel panel5;
        private Label label7;
        private CheckBox ckbOffLine;
        private Panel panel6;
        private Panel panel2;
        private RadioButton db2;
        private RadioButton db1;
        private RadioButton db0;
        private Label label74;
        private ComboBox txtLocalProvince;
        private Label label71;
        private Panel panel7777;
        private RadioButton optOutAutoOpenModel2;
        private RadioButton optOutAutoOpenModel1;
        private RadioButton optOutAutoOpenModel0;
        private Label label76;
        private Panel panel88888;
        private RadioButton optOutAutoOpenMoth1;
        private RadioButton optOutAutoOpenMoth0;
        private Label label78;
        private Panel panel999;
        private CheckBox chbOutCard;
        private RadioButton optInAutoOpenModel2;
        private RadioButton optInAutoOpenModel1;
        private RadioButton optInAutoOpenModel0;
        private Label label75;
        private Panel panel1000;
        private RadioButton optInAutoOpenMoth1;
        private RadioButton optInAutoOpenMoth0;
        private Label label77;
        private Panel panel7;
        private DataGridView dgvChargeCheDao;
        private DataGridViewCheckBoxColumn ChanggeName;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private DataGridViewTextBoxColumn SFCtrlNumber;
        private DataGridViewTextBoxColumn SFIP;
        private DataGridViewTextBoxColumn SFXieyi;
        private CheckBox checkBox8;
        private ComboBox cmbHandJH2;
        private CheckBox checkBox3;
        private Label label13;
        private TextBox txtAddMoney;
        private Label label8;
        private CheckBox ckbOrder;
        private CheckBox ckbTime;
        private CheckBox ckbDayNight;
        private CheckBox chkFreeTimeNoFee;
        private TextBox txtFreeMin;
        private Label label12;
        private TextBox txtMaxMoney;
        private Label label14;
        private ComboBox cmdType;
        private GroupBox gbTime;
        private ComboBox cmbMoneyFirst;
        private Label label15;
        private ComboBox cmbDWFirst;
        private Label label18;
        private ComboBox cmbDWMoney;
        private Label label19;
        private ComboBox cmbDWMin;
        private Label label20;
        private DataGridView dgvDayNight;
        private DataGridViewTextBoxColumn 说明;
        private DataGridViewTextBoxColumn DayLight;
        private DataGridViewTextBoxColumn DayNight;
        private DataGridView dgvStandard;
        private DataGridViewTextBoxColumn Hours;
        private DataGridViewTextBoxColumn JE;
        private GroupBox gbBJSF;
        private DataGridView dgvBJSF;
        private DataGridViewTextBoxColumn SD;
        private DataGridViewTextBoxColumn SF;
        private ComboBox cmbSFJE;
        private Axznykt.Axznykt_ axznykt_1;
        private PictureBox picGuide;
        private RadioButton rdbP1VidieoKZ;
        private DataGridViewTextBoxColumn CarChannel;
        private DataGridViewTextBoxColumn InOut;
        private DataGridViewTextBoxColumn InOutName;
        private DataGridViewTextBoxColumn CtrlNumber;
        private DataGridViewTextBoxColumn OpenID;
        private DataGridViewTextBoxColumn OpenType;
        private DataGridViewTextBoxColumn VideoCardID;
        private DevComponents.DotNetBar.Controls.DataGridViewIpAddressInputColumn IP;
        private DataGridViewTextBoxColumn PersonVideo;
        private DataGridViewTextBoxColumn BigSmall;
        private DataGridViewCheckBoxColumn CheckPortID;
        private DataGridViewCheckBoxColumn TempOut;
        private DataGridViewCheckBoxColumn HasOutCard;
        private DataGridViewTextBoxColumn IdentifyAddress;
        private DataGridViewTextBoxColumn IdentifySignal;
        private DataGridViewTextBoxColumn SubJH;
        private DataGridViewCheckBoxColumn TempIn;
        private DataGridViewTextBoxColumn XieYi;
        private DataGridViewTextBoxColumn PCName;
        private Button btnTranslate;
        private Button btnUpdateIP;
        private Button btnKZJ;
        private Button button1;
        private Button btnChargeTesting;
        private GroupBox grpChargeTest;
        private Label label35;
        private Button button9;
        private Button btnSFTest;
        private Label label32;
        private Label label33;
        private Label label34;
        private Label label31;
        private Label label30;
        private Label label29;
        private Label label28;
        private DateTimePicker dtpOutTime;
        private Label label27;
        private DateTimePicker dtpInTime;
        #endregion

        /// <summary>
        /// isFrist defaults to false, so a plain new GuideSet() keeps the normal option choice in
        /// Load.
        /// </summary>
        public GuideSet(bool isFrist = false)
        {
            InitializeComponent();
            this.bFristOpen = isFrist;
            // Adding comboBox1, cmbVideo and cmbSFJE to the grids' Controls makes each grid their
            // parent, so their Location is relative to the grid and they draw over its cells.
            dgvChannel.Controls.Add(comboBox1);
            dgvVideo.Controls.Add(cmbVideo);
            dgvDayNight.Controls.Add(cmbSFJE);


            // An empty DataError handler stops DataGridView from showing its default error dialog
            // when a cell value cannot be formatted or parsed; the bad value is simply ignored.
            dgvChannel.DataError += (sender, e) =>
            {
            };
        }      

        private void GuideSet_Load(object sender, EventArgs e)
        {
            
            // The test in/out pickers default to the whole current day: 00:00:00 to 23:59:59
            // today, shown with seconds and edited with a spinner instead of a calendar drop-down.
            dtpInTime.Format = DateTimePickerFormat.Custom;
            dtpInTime.CustomFormat = "yyyy-MM-dd HH:mm:ss";
            dtpInTime.Value = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 0, 0, 0);
            dtpInTime.ShowUpDown = true;

            dtpOutTime.Format = DateTimePickerFormat.Custom;
            dtpOutTime.CustomFormat = "yyyy-MM-dd HH:mm:ss";
            dtpOutTime.Value = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 23, 59, 59);
            dtpOutTime.ShowUpDown = true;

            CR.CR.ShowDataGrid(dgvChannel);
            // Reading Handle creates the window handle if needed; it is kept so native callbacks
            // or messages can target this form.
            this.hwndMain = this.Handle;
            //初始化
            VzClientSDK.VzLPRClient_Setup();
            MyClass.Net_Init();
            ZNYKTY6.SzLPRClient_Setup();
            // Convert.ToByte throws OverflowException if iParkCom is outside 0 to 255.
            axznykt_1.CommNo = Convert.ToByte(Model.PubVal.iParkCom);
            axznykt_1.PropertyX = Convert.ToInt32(Model.PubVal.lType);
            axznykt_1.PropertyY = 3;
            // Every page panel is re-parented to the form and placed at the same point (290, 12),
            // so the pages overlap and only the Visible flag decides which one shows.
            panel1.Parent = this;
            panel2_0.Parent = this;
            panel2_1.Parent = this;
            panel3.Parent = this;
            panel4.Parent = this;
            panel5.Parent = this;
            panel6.Parent = this;
            panel7.Parent = this;
            panel1.Location = new System.Drawing.Point(290, 12);
            panel2_0.Location = new System.Drawing.Point(290, 12);
            panel2_1.Location = new System.Drawing.Point(290, 12);
            panel3.Location = new System.Drawing.Point(290, 12);
            panel4.Location = new System.Drawing.Point(290, 12);
            panel5.Location = new System.Drawing.Point(290, 12);
            panel6.Location = new System.Drawing.Point(290, 12);
            panel7.Location = new System.Drawing.Point(290, 12);


            panel1.Visible = false;
            // The wizard opens on panel2_0; every other page starts hidden.
            panel2_0.Visible = true;
            panel2_1.Visible = false;
            panel3.Visible = false;
            panel4.Visible = false;
            panel5.Visible = false;
            panel6.Visible = false;
            panel7.Visible = false;
            CboCom.Items.Clear();

            // Offers COM1 to COM20; the list index is the port number minus one.
            for (int i = 0; i < 20; i++)
            {
                CboCom.Items.Add("COM" + (i + 1).ToString());
            }
            // For example iParkCom 3 selects index 2, "COM3". A value of 0 gives -1 and clears the
            // selection, while values above 20 or below 0 throw ArgumentOutOfRangeException.
            CboCom.SelectedIndex = Model.PubVal.iParkCom - 1;

            // Only the exact string "0" selects 485; any other config value selects USB and stores
            // "1" in PubVal.
            if (UI.CR.CR.GetAppConfig("LJFQ") == "0")
            {
                Model.PubVal.strJFQ = "0";
                rbJFQ485.Checked = true;
            }
            else
            {
                Model.PubVal.strJFQ = "1";
                rbJFQUSB.Checked = true;
            }
            if (UI.CR.CR.GetAppConfig("FXQ") == "0")
            {
                Model.PubVal.strFXQ = "0";
                rbFXQ485.Checked = true;
            }
            else
            {
                Model.PubVal.strFXQ = "1";
                rbFXQUSB.Checked = true;
            }

            // strKZJ set here is read again near the end of Load when choosing the starting
            // option, so this must run first.
            if (UI.CR.CR.GetAppConfig("KZJ") == "0")
            {
                Model.PubVal.strKZJ = "0";
                rbKZJ485.Checked = true;
            }
            else
            {
                Model.PubVal.strKZJ = "1";
                rbKZJTCP.Checked = true;
            }

            // Machine type 1 selects rbFX1 and leaves both number boxes empty. Otherwise FJFQ "0"
            // puts iFxID in txtFXJH0 with rbFX2, and any other value puts it in txtFXJH1 with
            // rbFX3.
            if (Model.PubVal.iFXMachineType == 1)
            {
                rbFX1.Checked = true;
            }
            else
            {
                if (UI.CR.CR.GetAppConfig("FJFQ") == "0")
                {
                    rbFX2.Checked = true;
                    txtFXJH0.Text = Model.PubVal.iFxID.ToString();
                }
                else
                {
                    rbFX3.Checked = true;
                    txtFXJH1.Text = Model.PubVal.iFxID.ToString();
                }
            }

            txtIP.Value = Model.PubVal.CtrIP;

            dgvVideo.AutoGenerateColumns = false;

            // Only the Value column is created here; no rows are added in Load.
            tblVideoType.Columns.Add("Value");

            //此刻应查询视频表，以备各种IP输入  先取出数据库中视频设置的ip表 
            tblVideo.Columns.Add("Keys");
            tblVideo.Columns.Add("Value");
            // One tblVideo row is copied per stored video record, keeping its ID and IP as
            // strings.
            DataTable dt = pbll.SelectVideoAllIP();
            foreach (DataRow dr in dt.Rows)
            {
                tblVideo.Rows.Add(dr["ID"].ToString(), dr["VideoIP"].ToString());
            }

            tblInOut.Columns.Add("Keys");
            tblInOut.Columns.Add("Value");
            tblInOut.Rows.Add("0", "入口车道");
            tblInOut.Rows.Add("1", "出口车道");

            tblCtrlID.Columns.Add("Keys");
            tblCtrlID.Columns.Add("Value");
            // Controller numbers 1 to 127, with the same text as key and display value.
            for (int i = 1; i <= 127; i++)
            {
                tblCtrlID.Rows.Add(i.ToString(), i.ToString());
            }

            tblOpenType.Columns.Add("Keys");
            tblOpenType.Columns.Add("Value");
            // Only one open mode is offered, stored as key "7".
            tblOpenType.Rows.Add("7", "读卡或识别开闸");

            // tblVideo2 and tblVideo4 are filled with identical rows; key "0" maps to an empty
            // display text.
            tblVideo2.Columns.Add("Keys");
            tblVideo2.Columns.Add("Value");
            tblVideo2.Rows.Add("0", "");
            tblVideo2.Rows.Add("1", "第一卡AV1");
            tblVideo2.Rows.Add("2", "第一卡AV2");
            tblVideo2.Rows.Add("3", "第一卡AV3");
            tblVideo2.Rows.Add("4", "第一卡AV4");

            tblVideo4.Columns.Add("Keys");
            tblVideo4.Columns.Add("Value");
            tblVideo4.Rows.Add("0", "");
            tblVideo4.Rows.Add("1", "第一卡AV1");
            tblVideo4.Rows.Add("2", "第一卡AV2");
            tblVideo4.Rows.Add("3", "第一卡AV3");
            tblVideo4.Rows.Add("4", "第一卡AV4");

            tblBigSmall.Columns.Add("Keys");
            tblBigSmall.Columns.Add("Value");
            tblBigSmall.Rows.Add("0", "大车场");
            tblBigSmall.Rows.Add("1", "小车场");

            // Protocol codes: 0 = 485, 1 = TCP, 2 = USB handheld, 3 = USB charger.
            tblXieYi.Columns.Add("Keys");
            tblXieYi.Columns.Add("Value");
            tblXieYi.Rows.Add("0", "485");
            tblXieYi.Rows.Add("1", "TCP");
            tblXieYi.Rows.Add("2", "USB手持机");
            tblXieYi.Rows.Add("3", "USB计费器");

            // Turned off before FillChannelGrid binds data, so only the designer-defined columns
            // appear instead of one per DataTable column.
            dgvChannel.AutoGenerateColumns = false;
            // Only channels stored for Model.PubVal.sLocalPC are loaded.
            dsChannel = pbll.GetChannelSet(Model.PubVal.sLocalPC);
            FillChannelGrid();

            // Runs after every lookup table above has been filled.
            GetDgvBin();
            GetData();

            // string.Format with no placeholders returns "1=1" unchanged, so the literal text is
            // passed to GetCardType.
            CR.CR.BinDic(Cbll.GetCardType(string.Format("1=1")).Tables[0]);
            // The combo shows each row's CardType and reports its Identifying value as
            // SelectedValue.
            cmdType.DataSource = Cbll.GetSFStant();
            cmdType.DisplayMember = "CardType";
            cmdType.ValueMember = "Identifying";

            // Set only after every control and table above has been prepared.
            bLoadOK = true;

            // Priority: bAppEnable picks rdbP1Vidieo. Otherwise bIsKZB together with strKZJ "1"
            // (set from KZJ config earlier in Load) picks rdbP1TCP. Anything else falls back to
            // rdbP1VidieoKZ.
            if (Model.PubVal.bAppEnable)//自动识别
            {
                rdbP1Vidieo.Checked = true;
            }
            else if (Model.PubVal.bIsKZB && Model.PubVal.strKZJ == "1")//手动识别(有控制板设置)
            {
                rdbP1TCP.Checked = true;
            }
            else
            {
                rdbP1VidieoKZ.Checked = true;
            }
            // On a first open, rdbP1Vidieo is checked regardless of which option the rules above
            // chose.
            if (bFristOpen)
            {
                rdbP1Vidieo.Checked = true;
            }

            // Skin 2 uses the Black01 image; every other skin value uses Blue01.
            if (UI.CR.PubVal.iSkin == 2)
            {
                picGuide.Image = global::UI.Properties.Resources.Black01;
            }
            else
            {
                picGuide.Image = global::UI.Properties.Resources.Blue01;
            }
        }      
        
    }
}
