/*
 * Sets up a Windows Forms screen for parking-controller settings, spread over several tabs of
 * grids, combo boxes and group boxes. The constructor only builds the controls. The Load handler
 * then does the real setup: it removes tabs according to global flags, stacks panels that share
 * one screen area, binds the grids to channel-set tables for this computer, fills the card-type
 * and charge-test controls, and restores lamp values from the registry. The three USB handlers
 * move their calls onto the UI thread. If any load step throws, the rest of the load is skipped
 * and the error is logged and shown.
 */
using Axznykt;
using BLL;
using SYBEVAN;
using Model;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO.Ports;
using System.Threading;
using System.Windows.Forms;
using UI.CR;

namespace UI.Parking
{
	public partial class ParKingControl : FormBase
	{

		private Thread fThread;

		private static string CutedStr;

		private TabControl tabControl1;

		private TabPage tabPage1;

		private Label label1;

		private DateTimePicker dtpTime;

		private DateTimePicker dtpDate;

		private TabPage tabPage2;

		private Button btnExit;

		private Button btnLoad;

		private Button btnRead;

		private DataGridView dgvTimeShow;

		private System.Windows.Forms.Timer timer1;

		private DataGridView dgvOutName;

		private ComboBox comboBox1;

		private DataGridView dgvDayNight;

		private ComboBox cmdType;

		private DataGridView dgvChargeCheDao;

		private Label label2;

		private TextBox txtMaxMoney;

		private Label label3;

		private TextBox txtFreeMin;

		private CheckBox chkFreeTimeNoFee;

		private CheckBox ckbDayNight;

		private CheckBox ckbTime;

		private CheckBox ckbOrder;

		private Label label4;

		private TextBox txtAddMoney;

		private DataGridView dgvStandard;

		private GroupBox gbTime;

		private ComboBox cmbDWMin;

		private Label label5;

		private Label label6;

		private ComboBox cmbDWMoney;

		private ComboBox cmbDWFirst;

		private Label label7;

		private ComboBox cmbMoneyFirst;

		private Label label8;

		private Button btnSFRead;

		private Button btnSFLoad;

		private Button btnExit1;

		private TabPage tabPage3;

		private DataGridView dgvClear;

		private Button btnExit2;

		private TabPage tabPage4;

		private Label label11;

		private DataGridView dgvLoadShow;

		private Label label12;

		private DateTimePicker dateTimePicker1;

		private TextBox textBox1;

		private DateTimePicker dateTimePicker2;

		private Button btnLoadG;

		private Button btnTest;

		private Button btnExit5;

		private Label label13;

		private GroupBox groupBox2;

		private Button btnClearLoad;

		private ProgressBar progressBar1;

		private GroupBox groupBox1;

		private Label label9;

		private Button brnOK;

		private CheckBox checkBox2;

		private ComboBox cmbHandJH1;

		private ComboBox cmbHandJH2;

		private CheckBox checkBox3;

		private ComboBox cmbHandJH3;

		private CheckBox checkBox6;

		private TabPage tabPage5;

		private Button btnDelete;

		private Label label25;

		private TextBox txtLEDInfo2;

		private Button btnAdd;

		private CheckBox ckbNum;

		private GroupBox groupBox4;

		private ComboBox comboBox9;

		private Button button6;

		private Label label20;

		private Button button3;

		private ComboBox comboBox8;

		private Button btnFactory;

		private Button button5;

		private Button button7;

		private Label label19;

		private ComboBox comboBox7;

		private Label label18;

		private ComboBox comboBox6;

		private Label label17;

		private ComboBox comboBox5;

		private Label label16;

		private TextBox txtCarNum;

		private Label label24;

		private TextBox txtPJiHao;

		private Label label23;

		private GroupBox groupBox3;

		private CheckBox chkShowMoney;

		private TextBox txtGreeting;

		private CheckBox chkGreeting;

		private CheckBox chkUpShow;

		private CheckBox checkBox8;

		private GroupBox grpChargeTest;

		private DateTimePicker dtpInTime;

		private Label label27;

		private Label label28;

		private DateTimePicker dtpOutTime;

		private Label label29;

		private Label label31;

		private Label label30;

		private Label label32;

		private Label label33;

		private Label label34;

		private Button btnSFTest;

		private Button button9;

		private Label label35;

		private Axznykt_ axznykt_1;

		private GroupBox gbBJSF;

		private DataGridView dgvBJSF;

		private DataGridView dgvSurplusSet;

		private DataGridViewTextBoxColumn CtrID;

		private DataGridViewTextBoxColumn SurplusID;

		private DataGridViewTextBoxColumn ShowWay;

		private DataGridViewTextBoxColumn Move;

		private DataGridViewTextBoxColumn Speed;

		private DataGridViewTextBoxColumn StopTime;

		private DataGridViewTextBoxColumn Colors;

		private DataGridViewTextBoxColumn SumTime;

		private DataGridViewTextBoxColumn CPHEndStr;

		private DataGridViewTextBoxColumn PCName;

		private DataGridViewTextBoxColumn ID;

		private TabPage tabPage6;

		private DataGridViewCheckBoxColumn Column1;

		private DataGridViewTextBoxColumn InOutName;

		private DataGridViewTextBoxColumn CtrlNumber;

		private DataGridViewTextBoxColumn IP;

		private DataGridViewTextBoxColumn XieYi;

		private DataGridViewTextBoxColumn 车道;

		private DataGridViewTextBoxColumn 时间;

		private DataGridViewTextBoxColumn 星期;

		private DataGridViewCheckBoxColumn ChanggeName;

		private DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;

		private DataGridViewTextBoxColumn SFCtrlNumber;

		private DataGridViewTextBoxColumn SFIP;

		private DataGridViewTextBoxColumn SFXieyi;

		private DataGridViewCheckBoxColumn ClearChange;

		private DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;

		private DataGridViewTextBoxColumn ClearCtrlNumber;

		private DataGridViewTextBoxColumn ClearIP;

		private DataGridViewTextBoxColumn ClearXieYi;

		private DataGridViewCheckBoxColumn LoadShow;

		private DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;

		private DataGridViewTextBoxColumn LoadShowCtrlNumber;

		private DataGridViewTextBoxColumn LoadShowIP;

		private DataGridViewTextBoxColumn LoadXieYi;

		private DataGridViewCheckBoxColumn ckb;

		private DataGridViewTextBoxColumn dataGridViewTextBoxColumn4;

		private DataGridViewTextBoxColumn SCtrlNumberID;

		private DataGridViewTextBoxColumn SIP;

		private DataGridViewTextBoxColumn SXieYi;

		private DataGridViewCheckBoxColumn ckbS1618;

		private DataGridViewTextBoxColumn dataGridViewTextBoxColumn5;

		private DataGridViewTextBoxColumn S1618JiHao;

		private DataGridViewTextBoxColumn S1618IP;

		private DataGridViewTextBoxColumn S1618XieYi;

		private DataGridViewTextBoxColumn 说明;

		private DataGridViewTextBoxColumn DayLight;

		private DataGridViewTextBoxColumn DayNight;

		private DataGridViewTextBoxColumn SD;

		private DataGridViewTextBoxColumn SF;

		private DataGridViewTextBoxColumn Hours;

		private DataGridViewTextBoxColumn JE;

		private Label label37;

		private ContextMenuStrip contextMenuStrip1;

		private ToolStripMenuItem mnuAllSelect;

		private ToolStripMenuItem mnuNoSelect;

		private CheckBox chkStrictSegment;

		private HelpProvider helpProvider1;

		private CheckBox ckbLower;

		private Label label39;

		private TabPage tpS1618;

		private DataGridView dgvS1618Set;

		private Label label41;

		private ComboBox comboBox2;

		private Label label36;

		private Button button1;

		private Label label40;

		private Button button4;

		private RadioButton rdbTwoColumn;

		private RadioButton rdbFourTransverse;

		private RadioButton rdbTwoTransverse;

		private TextBox textBox2;

		private Label label49;

		private GroupBox groupBox9;

		private GroupBox groupBox7;

		private Button button11;

		private Label label46;

		private Button button2;

		private Label label45;

		private ComboBox cmbDefault0;

		private ComboBox cmbRP0;

		private GroupBox groupBox5;

		private Label label38;

		private TextBox txtAdvertisement0;

		private Button btnSET0;

		private Label TwoColumn2;

		private Label TwoColumn1;

		private Label TwoColumn0;

		private Label lblFourTransverse3;

		private Label lblFourTransverse2;

		private Label lblFourTransverse1;

		private Label lblFourTransverse0;

		private Panel panel1;

		private Label label52;

		private Label label51;

		private Button button10;

		private Button btnSET2;

		private Button btnSET1;

		private TextBox txtAdvertisement1;

		private GroupBox groupBox13;

		private Label label85;

		private Label label42;

		private ComboBox cboHour0;

		private Label label43;

		private ComboBox cboHour1;

		private ComboBox cboVolum1;

		private Button btnVolumLoad;

		private ComboBox cboVolum0;

		private Label label44;

		private Label label47;

		private TextBox txtS1618Jihao;

		private LinkLabel linkLabel1;

		private Label label50;

		private Label label26;

		private GroupBox groupBox6;

		private Label label48;

		private Label label53;

		private ComboBox cboHours0;

		private Label label54;

		private ComboBox cboHoure0;

		private Button btnlampLoad;

		private RadioButton rdbStandardFullColor;

		private RadioButton rdbWideFullColor;

		private Hid usbHid = new Hid();

		/// <summary>
		/// Card-type business object. Load uses it twice: to get the card-type table handed to
		/// CR.CR.BinDic, and to get the list bound to cmdType.
		/// </summary>
		private CardTypeSetBLL Cbll = new CardTypeSetBLL();

		/// <summary>
		/// Channel-set business object. Every grid bound in Load gets its DataSource from its
		/// GetChannelSet calls, keyed by CR.CR.GetComputerName().
		/// </summary>
		private ParkingSetBLL bll = new ParkingSetBLL();

		private DataTable tblStartHour = new DataTable();

		private DataTable tblStartMin = new DataTable();

		private DataTable tblStartMinN = new DataTable();

		private DataTable tblTimeHour = new DataTable();

		private DataTable tblTimeMin = new DataTable();

		private DataTable tblTimeSFE = new DataTable();

		private DataTable tblTimeSFEN = new DataTable();

		private DataTable tblMaxSFE = new DataTable();

		private DataTable tblSTime = new DataTable();

		private DataTable tblSTimeN = new DataTable();

		private PictureBox pictureBox1;

		private PictureBox pictureBox2;

		private DataTable tblLinCard = new DataTable();

		private DataTable tblChuCard = new DataTable();

		private DataTable tblStandard = new DataTable();

		private DataTable tblBJSF = new DataTable();

		/// <summary>
		/// Only the Load catch block uses this: it records the form text, the method name, the
		/// exception message and the stack trace.
		/// </summary>
		private OptLogBLL log = new OptLogBLL();

		/// <summary>
		/// Becomes true in Load only after every grid is bound and GetDgvBin and GetData have run.
		/// The catch does not set it, so an earlier exception leaves it false.
		/// </summary>
		private bool bLoadOK = false;

		private bool bChangeIng = false;

		private int Count = 0;

		private IContainer components = null;

		private GroupBox grbSZSFNotice;

		private RichTextBox richTextBox1;

		private Label label55;

		private ComboBox comboBox3;

		private RadioButton rdbWideColor;

		private PictureBox pictureBox3;

		private Button btnFormat;

		private Label label56;

		private ComboBox cmbBTL;

		private Button btnShowNow;

		private ComboBox cboStopTime;

		private CheckBox ckbCPH;

		private Label label22;

		private ComboBox cboSpeed;

		private CheckBox ckbPlace;

		private Label label21;

		private ComboBox cboColor;

		private ComboBox cboShowTime;

		private Label label15;

		private ComboBox cboMoveType;

		private Label label14;

		private Label label10;

		private TextBox txtLEDInfo1;

		private DataGridView dgvSurplus;

		private Button button8;

		private GroupBox groupBox8;

		private Label label58;

		private ComboBox cboLampHour1;

		private Label label59;

		private ComboBox cboLampHour0;

		private ComboBox cboLampLeve0;

		private Label label60;

		private Label label61;

		private Label label57;

		private Button btnLampSet;

		private TabPage tabPage7;

		private DataGridView dgvshowmode;

		private Panel panel2;

		private RadioButton rdbWideColor_1;

		private RadioButton rdbWideFullColor_1;

		private RadioButton rdbStandardFullColor_1;

		private RadioButton rdbTwoColumn_1;

		private RadioButton rdbFourTransverse_1;

		private RadioButton rdbTwoTransverse_1;

		private Label label62;

		private ComboBox cmbDefault0_1;

		private Button button2_1;

		private Label label64;

		private Label label63;

		private ComboBox comboBox3_1;

		private Label label66;

		private ComboBox cmbRP0_1;
        private DataGridViewCheckBoxColumn ShowSKB;
        private DataGridViewTextBoxColumn ShowGateName;
        private DataGridViewTextBoxColumn ShowJiHao;
        private DataGridViewTextBoxColumn ShowIP;
        private DataGridViewTextBoxColumn ShowXieYi;
        private Button btnTestSF;

		/// <summary>
		/// InitializeComponent is the only work done here. Tab removal, grid binding and
		/// flag-driven layout all wait for ParKingControl_Load.
		/// </summary>
		public ParKingControl()
		{
			this.InitializeComponent();
		}

		/// <summary>
		/// base.OnHandleCreated is called, so subscribers to HandleCreated are notified for
		/// this form.
		/// </summary>
		protected override void OnHandleCreated(EventArgs e)
		{
			base.OnHandleCreated(e);
		}

		/// <summary>
		/// Hands each message to the base form without filtering, so this form handles messages
		/// exactly as FormBase does.
		/// </summary>
		protected override void WndProc(ref Message m)
		{
			base.WndProc(ref m);
		}

		/// <summary>
		/// On a worker thread this re-enters itself on the UI thread through Invoke with the same
		/// sender and args. Invoke is synchronous, so the raising thread waits until the UI-thread
		/// call returns.
		/// </summary>
		private void usb_DataReceived(object sender, EventArgs e)
		{
			// The direct cast runs before the thread check, so an EventArgs that is not a report
			// throws InvalidCastException on the calling thread.
			report report = (report)e;
			if (base.InvokeRequired)
			{
				base.Invoke(new EventHandler(this.usb_DataReceived), new object[]
				{
					sender,
					e
				});
			}
			else
			{
			}
		}

		/// <summary>
		/// Same pattern as usb_DataReceived: a call from a non-UI thread is marshalled to the UI
		/// thread through a blocking Invoke.
		/// </summary>
		private void usb_DeviceArrived(object sender, EventArgs e)
		{
			if (base.InvokeRequired)
			{
				base.Invoke(new EventHandler(this.usb_DeviceArrived), new object[]
				{
					sender,
					e
				});
			}
			else
			{
			}
		}

		/// <summary>
		/// Marshals off-thread calls onto the UI thread the same way as the other two USB handlers.
		/// </summary>
		private void usb_DeviceRemoved(object sender, EventArgs e)
		{
			if (base.InvokeRequired)
			{
				base.Invoke(new EventHandler(this.usb_DeviceRemoved), new object[]
				{
					sender,
					e
				});
			}
			else
			{
			}
		}

		/// <summary>
		/// Load steps run in order inside one try block. The grids must be bound before GetDgvBin
		/// and GetData run, and bLoadOK is set only after those two. The first exception skips
		/// everything after it.
		/// </summary>
		private void ParKingControl_Load(object sender, EventArgs e)
		{
			try
			{
				// The tpS1618 field is pointed at tabPage6 and that page is then removed from the
				// tab control. The page object stays referenced through the field but is not
				// shown.
				this.tpS1618 = this.tabPage6;
				this.tabControl1.TabPages.Remove(this.tpS1618);
				CR.CR.ShowDataGrid(this.dgvOutName);
				CR.CR.ShowDataGrid(this.dgvTimeShow);
				CR.CR.ShowDataGrid(this.dgvChargeCheDao);
				CR.CR.ShowDataGrid(this.dgvDayNight);
				CR.CR.ShowDataGrid(this.dgvBJSF);
				CR.CR.ShowDataGrid(this.dgvStandard);
				CR.CR.ShowDataGrid(this.dgvClear);
				CR.CR.ShowDataGrid(this.dgvLoadShow);
				CR.CR.ShowDataGrid(this.dgvSurplus);
				CR.CR.ShowDataGrid(this.dgvS1618Set);
				CR.CR.ShowDataGrid(this.dgvshowmode);
				// Setting SelectedIndex to 0 throws ArgumentOutOfRangeException if the combo has
				// no items, which would send Load straight to the catch.
				this.comboBox3.SelectedIndex = 0;
				this.cmbDefault0_1.SelectedIndex = 0;
				// When bIsKZB is false, three tab pages are removed and btnSFRead is hidden.
				// Removal shifts the page indices, so the SelectedIndex values set below count
				// only the pages still present.
				if (!Model.PubVal.bIsKZB)
				{
					TabPage item = this.tabPage1;
					this.tabControl1.TabPages.Remove(item);
					TabPage item2 = this.tabPage4;
					this.tabControl1.TabPages.Remove(item2);
					TabPage item3 = this.tabPage3;
					this.tabControl1.TabPages.Remove(item3);
					this.btnSFRead.Visible = false;
				}
				// gbTime, grpChargeTest, dgvStandard and dgvDayNight are all placed at about (317,
				// 5–11), so they overlap in one area. The Visible settings further down decide
				// which one shows.
				this.gbTime.Left = 317;
				this.gbTime.Top = 5;
				this.gbBJSF.Left = 316;
				this.gbBJSF.Top = 8;
				this.grpChargeTest.Left = 317;
				this.grpChargeTest.Top = 5;
				this.dgvStandard.Left = 318;
				this.dgvStandard.Top = 11;
				this.dgvDayNight.Left = 318;
				this.dgvDayNight.Top = 11;
				// Turns off sorting on every dgvDayNight column, so clicking a header cannot
				// reorder the rows.
				for (int i = 0; i < this.dgvDayNight.Columns.Count; i++)
				{
					this.dgvDayNight.Columns[i].SortMode = DataGridViewColumnSortMode.NotSortable;
				}
				// The row template height applies only to rows created after this point.
				this.dgvDayNight.RowTemplate.Height = 21;
				// With MenuXD equal to 1, btnExit is hidden and button1 and button4 are shown; the
				// start tab is 1 when bIsKZB is set, otherwise 0. With any other value, btnExit
				// shows and the start tab comes from ControlSet_Flag when bIsKZB is set.
				if (Model.PubVal.MenuXD == 1)
				{
					this.btnExit.Visible = false;
					this.button1.Visible = true;
					this.button4.Visible = true;
					if (!Model.PubVal.bIsKZB)
					{
						this.tabControl1.SelectedIndex = 0;
					}
					else
					{
						this.tabControl1.SelectedIndex = 1;
					}
				}
				else
				{
					this.btnExit.Visible = true;
					this.button1.Visible = false;
					this.button4.Visible = false;
					this.tabControl1.SelectedIndex = 0;
					if (Model.PubVal.bIsKZB)
					{
						this.tabControl1.SelectedIndex = UI.CR.PubVal.ControlSet_Flag;
					}
				}
				// Convert.ToByte throws OverflowException for a port value outside 0–255. That
				// aborts the rest of Load through the catch.
				this.axznykt_1.CommNo = Convert.ToByte(Model.PubVal.iParkCom);
				this.axznykt_1.PropertyX = Convert.ToInt32(Model.PubVal.lType);
				this.axznykt_1.PropertyY = 3;
				CR.CR.BinDic(this.Cbll.GetCardType("1=1").Tables[0]);
				this.dtpInTime.Format = DateTimePickerFormat.Custom;
				this.dtpInTime.CustomFormat = "yyyy-MM-dd HH:mm:ss";
				// The test in-time defaults to today at 00:00:00 and the out-time (below) to
				// 23:59:59 today, so the default charge-test span covers the whole current day.
				this.dtpInTime.Value = new DateTime(System.DateTime.Now.Year, System.DateTime.Now.Month, System.DateTime.Now.Day, 0, 0, 0);
				this.dtpInTime.ShowUpDown = true;
				this.dtpOutTime.Format = DateTimePickerFormat.Custom;
				this.dtpOutTime.CustomFormat = "yyyy-MM-dd HH:mm:ss";
				this.dtpOutTime.Value = new DateTime(System.DateTime.Now.Year, System.DateTime.Now.Month, System.DateTime.Now.Day, 23, 59, 59);
				this.dtpOutTime.ShowUpDown = true;
				// dgvStandard starts visible while dgvDayNight and gbTime start hidden. gbTime is
				// then moved to dgvStandard's left edge (318), so it takes the same spot when
				// shown.
				this.dgvDayNight.Visible = false;
				this.dgvStandard.Visible = true;
				this.gbTime.Visible = false;
				this.gbTime.Left = this.dgvStandard.Left;
				// With AutoGenerateColumns off, binding a DataSource adds no new columns; each
				// grid shows only the columns it already has.
				this.dgvOutName.AutoGenerateColumns = false;
				this.dgvChargeCheDao.AutoGenerateColumns = false;
				this.dgvStandard.AutoGenerateColumns = false;
				this.dgvClear.AutoGenerateColumns = false;
				this.dgvLoadShow.AutoGenerateColumns = false;
				this.dgvSurplus.AutoGenerateColumns = false;
				this.dgvSurplusSet.AutoGenerateColumns = false;
				this.dgvS1618Set.AutoGenerateColumns = false;
				this.dgvshowmode.AutoGenerateColumns = false;
                dgvshowmode.DataSource = bll.GetChannelSet(CR.CR.GetComputerName()).Tables[0];
				this.dgvS1618Set.DataSource = this.bll.GetChannelSet(CR.CR.GetComputerName()).Tables[0];
				this.dgvOutName.DataSource = this.bll.GetChannelSet(CR.CR.GetComputerName()).Tables[0];
				this.dgvLoadShow.DataSource = this.bll.GetChannelSet(CR.CR.GetComputerName()).Tables[0];
				// dgvChargeCheDao uses the GetChannelSet overload with the extra argument 1, while
				// the other grids use the single-argument call.
				this.dgvChargeCheDao.DataSource = this.bll.GetChannelSet(CR.CR.GetComputerName(), 1).Tables[0];
				this.dgvClear.DataSource = this.bll.GetChannelSet(CR.CR.GetComputerName()).Tables[0];
				// Column 1 of dgvStandard gets an AliceBlue background for skin 0 and for every
				// skin except 2. For example, iSkin 1 gives AliceBlue, and iSkin 2 keeps the
				// default colour.
				if (UI.CR.PubVal.iSkin != 0)
				{
					if (UI.CR.PubVal.iSkin != 2)
					{
						this.dgvStandard.Columns[1].DefaultCellStyle.BackColor = Color.AliceBlue;
					}
				}
				else
				{
					this.dgvStandard.Columns[1].DefaultCellStyle.BackColor = Color.AliceBlue;
				}
				this.dgvSurplus.DataSource = this.bll.GetChannelSet(CR.CR.GetComputerName()).Tables[0];
				this.dtpTime.Format = DateTimePickerFormat.Custom;
				this.dtpTime.CustomFormat = "HH:mm:ss";
				this.dtpTime.ShowUpDown = true;
				// Starts timer1 with a 1000 ms interval, so its Tick handler fires about once a
				// second for as long as the form runs.
				this.timer1.Enabled = true;
				this.timer1.Interval = 1000;
				// The seven names are in DayOfWeek order, where Sunday is 0 and Saturday is 6. For
				// example, a Wednesday (3) picks the fourth entry. label1 is filled once here.
				string[] array = new string[]
				{
					"星期日",
					"星期一",
					"星期二",
					"星期三",
					"星期四",
					"星期五",
					"星期六"
				};
				DateTime now = System.DateTime.Now;
				this.label1.Text = array[(int)now.DayOfWeek];
                CR.CR.BinDic(this.Cbll.GetCardType("1=1").Tables[0]);
                // cmdType shows the CardType column and uses Identifying as its value. Both names
                // must exist in the source GetSFStant returns, or binding fails.
                this.cmdType.DataSource = this.Cbll.GetSFStant();
				this.cmdType.DisplayMember = "CardType";
				this.cmdType.ValueMember = "Identifying";
				// GetDgvBin and GetData run after every grid has its DataSource and before bLoadOK
				// becomes true.
				this.GetDgvBin();
				this.GetData();
				// textBox1 and txtLEDInfo2 are filled from app-config keys as stored strings.
				this.textBox1.Text = CR.CR.GetAppConfig("fbxx");
				this.txtLEDInfo2.Text = CR.CR.GetAppConfig("GGxx");
				this.BinSurplusCar();
				// A charge type of 3 shows gbBJSF and disables the day/night, time and order check
				// boxes and txtAddMoney. Any other value hides gbBJSF and enables those four
				// controls.
				if (Model.PubVal.iChargeType == 3)
				{
					this.gbBJSF.Visible = true;
					this.ckbDayNight.Enabled = false;
					this.ckbTime.Enabled = false;
					this.ckbOrder.Enabled = false;
					this.txtAddMoney.Enabled = false;
				}
				else
				{
					this.gbBJSF.Visible = false;
					this.ckbDayNight.Enabled = true;
					this.ckbTime.Enabled = true;
					this.ckbOrder.Enabled = true;
					this.txtAddMoney.Enabled = true;
				}
				this.dgvBJSF.Columns[1].DefaultCellStyle.BackColor = Color.AliceBlue;
				this.bLoadOK = true;
                // cmdType.Text is set first, and then the SelectedIndexChanged handler is called
                // directly with null sender and args. The dependent controls refresh even if the
                // new text selects nothing different, so that handler must accept nulls.
                this.cmdType.Text = UI.CR.CR.GetCardType("TmpA", 1);
				this.cmdType_SelectedIndexChanged(null, null);
                // Type 71 with son type 0 shows groupBox6 and hides groupBox8. Otherwise groupBox8
                // is shown at groupBox6's location. bAppEnable below then sets groupBox8
                // visibility again: with type 71/0 and bAppEnable true, both boxes end up visible
                // and groupBox8 keeps its own position.
                if (Model.PubVal.iType == 71 && Model.PubVal.iSonType == 0)
                {
                    groupBox6.Visible = true;
                    groupBox8.Visible = false;
                }
                else
                {
                    groupBox6.Visible = false;
                    groupBox8.Visible = true;
                    groupBox8.Location = groupBox6.Location;
                }
				// Index 1 needs at least two items in cmbBTL. The layout handler is then called
				// with nulls to apply the current radio-button choice.
				this.cmbBTL.SelectedIndex = 1;
				this.rdbTwoTransverse_1_CheckedChanged(null, null);
				if (Model.PubVal.bAppEnable)
				{
					this.groupBox8.Visible = true;
				}
				else
				{
					this.groupBox8.Visible = false;
				}
				// A registry value of "0" is replaced by a default: 17 for LampHour1, 7 for
				// LampHour0 and 5 for LampLeve0. Any other stored string is used as is; for
				// example, "19" gives LampHour1 the text "19".
				this.cboLampHour1.Text = ((CR.CR.GetRegistry("LampHour1", "CPHAutoSet") == "0") ? "17" : CR.CR.GetRegistry("LampHour1", "CPHAutoSet"));
				this.cboLampHour0.Text = ((CR.CR.GetRegistry("LampHour0", "CPHAutoSet") == "0") ? "7" : CR.CR.GetRegistry("LampHour0", "CPHAutoSet"));
				this.cboLampLeve0.Text = ((CR.CR.GetRegistry("LampLeve0", "CPHAutoSet") == "0") ? "5" : CR.CR.GetRegistry("LampLeve0", "CPHAutoSet"));
			}
			catch (Exception ex)
			{
				// Logs the exception with the form text and method name, then shows the message
				// with the method name appended. Load does not retry, so the controls keep
				// whatever state they had when the exception occurred.
				this.log.Add(base.Text + ":ParKingControl_Load", ex.Message + "\r\n" + ex.StackTrace);
				MessageBox.Show(ex.Message + "\r\nParKingControl_Load", "错误", MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}
	}
}
