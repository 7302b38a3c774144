/*
 * Sets up a charge-record query form. Loading builds the query-condition grid, whose operator
 * column shows localized labels while it stores raw SQL operators from tblOP, and fills that grid
 * with this window's saved query rows. It also sets the date pickers to the current day and binds
 * the scheme list. It then optionally logs into an NVR through CHCNetSDK and shows or hides the
 * ten camera buttons based on the login result. Every step of the load runs inside one try block,
 * so a failure at any point logs the exception and shows a message box instead of leaving the form
 * half-built silently.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;

namespace UI.Report
{
    public partial class ReportCarCharge : FormBase
    {
        /// <summary>
        /// 操作日志
        /// </summary>
        BLL.OptLogBLL log = new BLL.OptLogBLL();
        /// <summary>
        /// 数据查询收藏表Bll
        /// </summary>
        BLL.IssueCardBLL bll = new BLL.IssueCardBLL();

        /// <summary>
        /// Used once in Load, where GetCardType receives the filter string 1=1, a condition that is
        /// true for every row in SQL, and the first returned table is passed to UI.CR.CR.BinDic.
        /// </summary>
        BLL.CardTypeSetBLL Cbll = new BLL.CardTypeSetBLL();

        System.Data.SqlClient.SqlParameter[] sqlList;

        /// <summary>
        /// 查询数据表
        /// </summary>
        System.Data.DataTable tblQuery = new DataTable();
       
        /// <summary>
        /// 查询操作符表
        /// </summary>
        System.Data.DataTable tblOP = new DataTable();
        /// <summary>
        /// 查询结果数据集
        /// </summary>
        System.Data.DataSet ReportDs = new DataSet();

        System.Data.DataTable tblSelectValue = new System.Data.DataTable();

        /// <summary>
        /// Single-column table whose column is named fieldvalue. Load fills it with two fixed rows,
        /// and that column name matches the DisplayMember and ValueMember that Load sets on
        /// comboBox1.
        /// </summary>
        System.Data.DataTable tblSelectStrValue = new System.Data.DataTable();
        string sqlStr = "";
        /// <summary>
        /// These five operator labels come from the language file, and Load copies them into the
        /// Value column of tblOP. They must therefore be filled before tblOP's rows are added, or
        /// the operator drop-down would show empty strings.
        /// </summary>
        string strEqual = "";
        string strContain = "";
        string strNotEqual = "";
        string strGreaterEqual = "";
        string strLessEqual = "";
        string strCaption = "";
        string strDeleteAsk = "";
        string strDeleted = "";
        string strDeleteFailed = "";
        string strOverwriteAsk = "";
        string strSaved = "";
        string strSaveFailed = "";

        /// <summary>
        /// Filled by reference when NET_DVR_Login_V30 runs in Load. Of the eleven-slot arrays
        /// below, the shown code uses only m_lUserID[0], which holds the login result, with -1
        /// meaning the login failed.
        /// </summary>
        public UI.CR.CHCNetSDK.NET_DVR_DEVICEINFO_V30 m_struDeviceInfo;

        //NVR监控相关开始
        public int[] m_lUserID = new int[11];   //用户ID
        private int[] m_iPreviewType = new int[11]; //预览类型：0-GDI模式，1-OpenGL模式

        private int[] m_lRealHandle = new int[11]; //预览句柄
        private IntPtr m_ptrRealHandle;
        private IntPtr m_ptrRealHandle1;

        UI.CR.CHCNetSDK.REALDATACALLBACK m_fRealData = null;
        int hPlayback0 = -1;//分别表示两种通道
        int hPlayback1 = -1;
        //NVR监控相关结束

        BLL.ParkingSetBLL setBLL = new BLL.ParkingSetBLL();
        /// <summary>
        /// Both stay at the default DateTime value until some other code assigns them.
        /// </summary>
        DateTime dtSartHF = new DateTime(); //回访查询时间段
        DateTime dtEndHF = new DateTime();

        string strGateInName = "";
        string strGateOutName = "";
        string strInPic = "";
        string strOutPic = "";
        string strZJPic = "";

        bool bSearch = true;
        string strWhere = "";
        /// <summary>
        /// Load increments this once, right after cbScheme is bound and its selection cleared, so
        /// it reads 1 after a load that got that far.
        /// </summary>
        int cbScheSeletedCount = 0;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.DateTimePicker dtpStart;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.DateTimePicker dtpEnd;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtUserNO;
        private System.Windows.Forms.CheckBox ckbUserNO;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txtUserName;
        private System.Windows.Forms.CheckBox checkBox1;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox txtCardNO;
        private System.Windows.Forms.CheckBox ckbCardNO;
        private System.Windows.Forms.ComboBox cmbCarCardType;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.CheckBox ckbCarCardType;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox txtCPH;
        private System.Windows.Forms.CheckBox ckbCPH;
        private System.Windows.Forms.CheckBox ckbDatetime;
        private System.Windows.Forms.DateTimePicker dtpChargeStart;
        private System.Windows.Forms.DateTimePicker dtpChargeEnd;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Button btnSelect;
        private System.Windows.Forms.Button btnExit;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.Button btnOUT;
        private System.Windows.Forms.Button btnPrint;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.DataGridView dgvQuery;
        private System.Windows.Forms.Button btnSearch;
        private System.Windows.Forms.ComboBox comboBox1;
        private System.Windows.Forms.Button btDelete;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.ComboBox cbScheme;
        private System.Windows.Forms.Button btSelect;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.TabPage tabPage3;
        private System.Windows.Forms.DataVisualization.Charting.Chart chart1;
        /// <summary>
        /// The dgvQuery columns run in this order: Selected, ShowField, RealField, OP, SearchValue,
        /// DataType. LanuageSet relabels them by index 0, 1, 3 and 4, so RealField (2) and DataType
        /// (5) keep their designer headers, and reordering these columns would put the labels on
        /// the wrong headers.
        /// </summary>
        private System.Windows.Forms.DataGridViewCheckBoxColumn Selected;
        private System.Windows.Forms.DataGridViewTextBoxColumn ShowField;
        private DevComponents.DotNetBar.Controls.DataGridViewTextBoxDropDownColumn RealField;
        private System.Windows.Forms.DataGridViewComboBoxColumn OP;
        private System.Windows.Forms.DataGridViewTextBoxColumn SearchValue;
        private System.Windows.Forms.DataGridViewTextBoxColumn DataType;
        private System.Windows.Forms.PictureBox pictureBox3;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button button8;
        private System.Windows.Forms.Button button5;
        private System.Windows.Forms.Button button4;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.Button button10;
        private System.Windows.Forms.Button button11;
        private System.Windows.Forms.Button button12;
        private System.Windows.Forms.Button button13;
        private System.Windows.Forms.Button button3;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.DataGridView dgvCar;
        private System.Windows.Forms.ListBox listBox1;
        private System.Windows.Forms.CheckBox ckbMorePaingCar;
        private System.Windows.Forms.CheckBox ckbDZ;
        private System.Windows.Forms.PictureBox picLoading;
        private System.ComponentModel.BackgroundWorker backgroundWorker1;
        private System.Windows.Forms.GroupBox grpStatistics;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripForDgvCar;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem_InPic;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem_OutPic;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem_InOutPic;
        private System.Windows.Forms.DataGridView dgvPayTypeSum;
        private System.Windows.Forms.DataGridViewTextBoxColumn PayType1;
        private System.Windows.Forms.DataGridViewTextBoxColumn Sum1;
        private System.Windows.Forms.DataGridViewTextBoxColumn PayType2;
        private System.Windows.Forms.DataGridViewTextBoxColumn Sum2;
        /// <summary>
        /// Result grid columns. Load turns off AutoGenerateColumns on dgvCar, so only these
        /// designer columns are shown for whatever data source gets bound.
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn CardNO;
        private System.Windows.Forms.DataGridViewTextBoxColumn CPH;
        private System.Windows.Forms.DataGridViewTextBoxColumn CardType;
        private System.Windows.Forms.DataGridViewTextBoxColumn InTime;
        private System.Windows.Forms.DataGridViewTextBoxColumn OutTime;
        private System.Windows.Forms.DataGridViewTextBoxColumn SFJE;
        private System.Windows.Forms.DataGridViewTextBoxColumn YSJE;
        private System.Windows.Forms.DataGridViewTextBoxColumn BanknotePaymentAmount;
        private System.Windows.Forms.DataGridViewTextBoxColumn RedEnvelopeChangeAmount;
        private System.Windows.Forms.DataGridViewTextBoxColumn StayTime;
        private System.Windows.Forms.DataGridViewTextBoxColumn Temp5;
        private System.Windows.Forms.DataGridViewTextBoxColumn strDZ;
        private System.Windows.Forms.DataGridViewTextBoxColumn FreeReason;
        private System.Windows.Forms.DataGridViewTextBoxColumn InGateName;
        private System.Windows.Forms.DataGridViewTextBoxColumn OutGateName;
        private System.Windows.Forms.DataGridViewTextBoxColumn UserNO;
        private System.Windows.Forms.DataGridViewTextBoxColumn UserName;
        private System.Windows.Forms.DataGridViewTextBoxColumn HomeAddress;
        private System.Windows.Forms.DataGridViewTextBoxColumn Balance;
        private System.Windows.Forms.DataGridViewTextBoxColumn SFTime;
        private System.Windows.Forms.DataGridViewTextBoxColumn SFOperator;
        private System.Windows.Forms.DataGridViewTextBoxColumn SFOperatorCard;
        private System.Windows.Forms.DataGridViewTextBoxColumn SFGate;
        private System.Windows.Forms.DataGridViewTextBoxColumn OvertimeSymbol;
        private System.Windows.Forms.DataGridViewTextBoxColumn OvertimeSFTime;
        private System.Windows.Forms.DataGridViewTextBoxColumn OvertimeSFJE;
        private System.Windows.Forms.DataGridViewTextBoxColumn CarparkNO;
        private System.Windows.Forms.DataGridViewTextBoxColumn BigSmall;
        private System.Windows.Forms.DataGridViewTextBoxColumn InUser;
        private System.Windows.Forms.DataGridViewTextBoxColumn OutUser;
        private System.Windows.Forms.DataGridViewTextBoxColumn InPic;
        private System.Windows.Forms.DataGridViewTextBoxColumn OutPic;
        private System.Windows.Forms.DataGridViewTextBoxColumn DeptName;
        private System.Windows.Forms.DataGridViewTextBoxColumn ZJPic;
        private System.Windows.Forms.DataGridViewTextBoxColumn InOperatorCard;
        private System.Windows.Forms.DataGridViewTextBoxColumn OutOperatorCard;
        private System.Windows.Forms.DataGridViewTextBoxColumn InOperator;
        private System.Windows.Forms.DataGridViewTextBoxColumn OutOperator;

        #region 将toolstripitem转化为字符
        /// <summary>
        /// Maps a stored SQL operator to its fixed Chinese label, the reverse of the Keys to Value
        /// pairing in tblOP. For example, "like" returns "包含" and "&gt;=" returns "大于等于". Any other
        /// string, including an empty one, returns null, so callers must handle null.
        /// </summary>
        string GetToStringOper(string str)
        {
            if (str == "=")
                return "等于";
            else if (str == "like")
                return "包含";
            else if (str == "!=")
                return "不等于";
            else if (str == ">=")
                return "大于等于";
            else if (str == "<=")
                return "小于等于";
            else
                return null;
        }
        #endregion
        #region 界面初始化
        /// <summary>
        /// Only wires up the grids here; all data loading is deferred to ReportCarCharge_Load.
        /// </summary>
        public ReportCarCharge()
        {
            InitializeComponent();
            // Adding comboBox1 to the grid's Controls makes it a child of dgvQuery, so it can be
            // positioned over grid cells and scrolls with them.
            dgvQuery.Controls.Add(comboBox1);

            // An empty DataError handler stops the DataGridView from showing its default error
            // dialog. This matters, for example, when a bound OP value is not among the Keys in
            // tblOP; such errors are then silently ignored.
            dgvQuery.DataError += (object sender, DataGridViewDataErrorEventArgs e) =>
            {
            };
        }

        /// <summary>
        /// 语言设置
        /// </summary>
        private void LanuageSet()
        {
            // Every visible caption is fetched by key from the language file, so the shown text
            // depends on the loaded language XML, not on the designer.
            label1.Text = UI.Language.LanguageXML.GetName("DoorReportSet/str91");//开始时间
            label2.Text = UI.Language.LanguageXML.GetName("DoorReportSet/str92");//结束时间


            // Columns are addressed by position, not by name; see the column order noted at the
            // Selected column field.
            dgvQuery.Columns[0].HeaderText = UI.Language.LanguageXML.GetName("DoorReportSet/str19"); //选择
            dgvQuery.Columns[1].HeaderText = UI.Language.LanguageXML.GetName("DoorReportSet/str20"); //显示字段

            dgvQuery.Columns[3].HeaderText = UI.Language.LanguageXML.GetName("DoorReportSet/str21"); //操作符
            dgvQuery.Columns[4].HeaderText = UI.Language.LanguageXML.GetName("DoorReportSet/str22"); //值


            // The same five keys were already read in Load just before this method is called, so
            // the values are simply reassigned to identical strings.
            strEqual = UI.Language.LanguageXML.GetName("DoorReportSet/str23"); //等于
            strContain = UI.Language.LanguageXML.GetName("DoorReportSet/str24"); //包含
            strNotEqual = UI.Language.LanguageXML.GetName("DoorReportSet/str25"); //不等于
            strGreaterEqual = UI.Language.LanguageXML.GetName("DoorReportSet/str26"); //大于等于
            strLessEqual = UI.Language.LanguageXML.GetName("DoorReportSet/str27"); //小于等于


            label21.Text = UI.Language.LanguageXML.GetName("DoorReportSet/str28");  //选择方案
            btSelect.Text = UI.Language.LanguageXML.GetName("DoorReportSet/str29");  //保  存
            btDelete.Text = UI.Language.LanguageXML.GetName("DoorReportSet/str30");  //删 除
            // These two captions are hard-coded and do not follow the language setting.
            btnSearch.Text = "查   询";
            btnExit.Text = "退   出";

            strCaption = UI.Language.LanguageXML.GetName("DoorReportSet/str33"); // 等于/不等于
            strDeleteAsk = UI.Language.LanguageXML.GetName("DoorReportSet/str37"); //大车场/小车场

            strDeleted = UI.Language.LanguageXML.GetName("DoorReportSet/str38"); //内部卡/APP支付/微信支付/支付宝支付
            strDeleteFailed = UI.Language.LanguageXML.GetName("DoorReportSet/str39"); //计次卡/储值卡


            strOverwriteAsk = UI.Language.LanguageXML.GetName("DoorReportSet/str34"); //大于等于
            strSaved = UI.Language.LanguageXML.GetName("DoorReportSet/str35"); //小于等于
            strSaveFailed = UI.Language.LanguageXML.GetName("DoorReportSet/str36"); //区间范围


            // Indexes 0 to 2 assume the tab control has at least three pages; with fewer, TabPages
            // throws ArgumentOutOfRangeException.
            tabControl1.TabPages[0].Text = UI.Language.LanguageXML.GetName("DoorReportSet/str144"); //单车明细
            tabControl1.TabPages[1].Text = UI.Language.LanguageXML.GetName("DoorReportSet/str145"); //统计报表
            tabControl1.TabPages[2].Text = UI.Language.LanguageXML.GetName("DoorReportSet/str146"); //图表分析
            btnPrint.Text = UI.Language.LanguageXML.GetName("DoorReportSet/str157"); //打  印
            btnOUT.Text = UI.Language.LanguageXML.GetName("DoorReportSet/str158"); //导出报表

        }
        #endregion
        #region 收费报表界面加载
        private void ReportCarCharge_Load(object sender, EventArgs e)
        {
            // Everything in the load runs in one try, so an exception at any step skips every
            // later step, and the catch block logs it and reports it.
            try
            {
                // Centers the loading picture horizontally and lifts it 50 pixels above vertical
                // center. For example, a form 1000 wide and 600 high with a 100 by 100 picture
                // gives Left 450 and Top 200.
                picLoading.Left = (Width - picLoading.Width) / 2;
                picLoading.Top = (Height - picLoading.Height) / 2 - 50;
                UI.CR.CR.ShowDataGrid(dgvQuery);
                UI.CR.CR.ShowDataGrid(dgvCar);
                UI.CR.CR.BinDic(Cbll.GetCardType("1=1").Tables[0]);

                // Builds the fixed two-row value table described at its field before the language
                // strings are read.
                tblSelectStrValue.Columns.Add("fieldvalue");
                tblSelectStrValue.Rows.Add(new string[] { "大车场" });
                tblSelectStrValue.Rows.Add(new string[] { "小车场" });


                // These reads must come before the tblOP rows below are added, because each
                // Rows.Add copies the current string value at that moment.
                strEqual = UI.Language.LanguageXML.GetName("DoorReportSet/str23"); //等于
                strContain = UI.Language.LanguageXML.GetName("DoorReportSet/str24"); //包含
                strNotEqual = UI.Language.LanguageXML.GetName("DoorReportSet/str25"); //不等于
                strGreaterEqual = UI.Language.LanguageXML.GetName("DoorReportSet/str26"); //大于等于
                strLessEqual = UI.Language.LanguageXML.GetName("DoorReportSet/str27"); //小于等于
                LanuageSet();

                comboBox1.DisplayMember = "fieldvalue";
                comboBox1.ValueMember = "fieldvalue";

                // Keys holds the raw SQL operator stored in the bound OP column, while Value holds
                // the localized label the user sees. For example, a saved row with OP ">="
                // displays strGreaterEqual.
                tblOP.Columns.Add("Keys");
                tblOP.Columns.Add("Value");
                tblOP.Rows.Add(new string[] { "=", strEqual });
                tblOP.Rows.Add(new string[] { "like", strContain });
                tblOP.Rows.Add(new string[] { "!=", strNotEqual });
                tblOP.Rows.Add(new string[] { ">=", strGreaterEqual });
                tblOP.Rows.Add(new string[] { "<=", strLessEqual });

                // The lookup is by column name. If no column is named OP, the cast yields null and
                // the next line throws, which ends the load through the catch block.
                DataGridViewComboBoxColumn cb
                = dgvQuery.Columns["OP"] as DataGridViewComboBoxColumn;
                cb.Name = "OP";
                // DataPropertyName OP binds this combo column to the OP column of tblQuery, so the
                // saved operator keys appear as their labels.
                cb.DataPropertyName = "OP";
                cb.DataSource = tblOP;
                cb.DisplayMember = "Value";
                cb.ValueMember = "Keys";

                // Turning off auto-generation before the DataSource is set keeps dgvQuery limited
                // to its six designer columns.
                dgvQuery.AutoGenerateColumns = false;
                // The filter is built by string concatenation from this form's Name with
                // currentShow=0, and the current language is passed along, so only saved query
                // rows for this window are loaded.
                tblQuery = bll.GetSavedQuery(" window='" + this.Name + "' and currentShow=0", Model.PubVal.Language).Tables[0];
                if (tblQuery.Rows.ToString() != "0")
                {
                    dgvQuery.DataSource = tblQuery;

                }

                dgvCar.AutoGenerateColumns = false;
                dtpStart.Format = DateTimePickerFormat.Custom;
                dtpStart.CustomFormat = "yyyy-MM-dd HH:mm:ss";
                // Defaults the range to the whole current day. For example, opening the form at
                // 14:30 gives a start of 00:00:00 and an end of 23:59:59 on that same day.
                dtpStart.Value = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 0, 0, 0);
                dtpStart.ShowUpDown = true;
                dtpEnd.Format = DateTimePickerFormat.Custom;
                dtpEnd.CustomFormat = "yyyy-MM-dd HH:mm:ss";
                dtpEnd.Value = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 23, 59, 59);
                dtpEnd.ShowUpDown = true;
                // Sets the charge start to one hour before now. It is set through Text before the
                // custom format is applied, and dtpChargeEnd keeps its own default value.
                dtpChargeStart.Text = (DateTime.Now.AddHours(-1)).ToString();
                dtpChargeStart.Format = DateTimePickerFormat.Custom;
                dtpChargeStart.CustomFormat = "yyyy-MM-dd HH:mm:ss";
                dtpChargeStart.ShowUpDown = true;
                dtpChargeEnd.Format = DateTimePickerFormat.Custom;
                dtpChargeEnd.CustomFormat = "yyyy-MM-dd HH:mm:ss";
                dtpChargeEnd.ShowUpDown = true;
                // All these filter inputs start disabled; nothing in this method enables them
                // again.
                txtCardNO.Enabled = false;
                txtCPH.Enabled = false;
                txtUserName.Enabled = false;
                txtUserNO.Enabled = false;
                cmbCarCardType.Enabled = false;
                dtpChargeEnd.Enabled = false;
                dtpChargeStart.Enabled = false;
                pictureBox3.Visible = false;

                BLL.ReportSchemeBLL RSbll = new BLL.ReportSchemeBLL();
                cbScheme.DataSource = RSbll.CarChargeSelectSchemeName();
                cbScheme.DisplayMember = "SchName";
                // Binding a DataSource normally selects the first item, so clearing the index
                // afterwards leaves no scheme chosen when the form opens.
                cbScheme.SelectedIndex = -1;
                cbScheSeletedCount++;

                #region 关联NVR摄像机
                // All NVR settings are read as strings from the application config.
                string NIP = UI.CR.CR.GetAppConfig("NVRIP");
                string NPORT = UI.CR.CR.GetAppConfig("NVRPort");
                string NNAME = UI.CR.CR.GetAppConfig("NVRUserName");
                string NPWD = UI.CR.CR.GetAppConfig("NVRUserPassWord");
                // Convert.ToBoolean returns false for a missing (null) value, and it accepts
                // "True" or "False" in any letter case. Any other text throws FormatException,
                // which ends the load through the catch block.
                bool NVRIsOn = Convert.ToBoolean(UI.CR.CR.GetAppConfig("NVRIsEnabled"));
                if (NVRIsOn)
                {
                    // The SDK is initialised before login. The port text must parse as an integer,
                    // or Convert.ToInt32 throws and the catch block handles it.
                    bool login = UI.CR.CHCNetSDK.NET_DVR_Init();
                    m_lUserID[0] = UI.CR.CHCNetSDK.NET_DVR_Login_V30(NIP, Convert.ToInt32(NPORT), NNAME, NPWD, ref m_struDeviceInfo);
                    // A login result of -1 is treated as failure. The ten camera buttons are
                    // hidden, a message box is shown, and the method returns.
                    if (m_lUserID[0] == -1)
                    {
                        button1.Visible = false;
                        button4.Visible = false;
                        button5.Visible = false;
                        button8.Visible = false;
                        button12.Visible = false;
                        button11.Visible = false;
                        button10.Visible = false;
                        button13.Visible = false;
                        button3.Visible = false;
                        button2.Visible = false;
                        // Returning here also skips the btnOUT relabel and the pictureBox3
                        // placement at the end of Load, so both keep their designer values.
                        MessageBox.Show("无法连接NVR设备", "提示");
                        return;
                    }
                    else
                    {
                        // These are the same ten buttons hidden in the two other branches; adding
                        // a camera button means updating all three lists.
                        button1.Visible = true;
                        button4.Visible = true;
                        button5.Visible = true;
                        button8.Visible = true;
                        button12.Visible = true;
                        button11.Visible = true;
                        button10.Visible = true;
                        button13.Visible = true;
                        button3.Visible = true;
                        button2.Visible = true;
                    }
                }
                else
                {
                    // With the NVR disabled in config, no login is attempted and the camera
                    // buttons stay hidden.
                    button1.Visible = false;
                    button4.Visible = false;
                    button5.Visible = false;
                    button8.Visible = false;
                    button12.Visible = false;
                    button11.Visible = false;
                    button10.Visible = false;
                    button13.Visible = false;
                    button3.Visible = false;
                    button2.Visible = false;
                }

                #endregion

                // When this global flag is set, the export button is relabeled as delete; the
                // change is to the caption only.
                if (UI.CR.PubVal.bDeleteOut)
                {
                    btnOUT.Text = "删  除";
                }

                // The fixed position is applied after the NVR block, so it is reached only when
                // that block does not return early.
                pictureBox3.Location = new Point(345, 23);
            }
            catch (Exception ex)
            {
                // The form's Text prefixes the method name in the operation log, and the stack
                // trace is stored alongside the message, while the user sees only the message with
                // a localized caption.
                log.Add(Text + ":ReportCarCharge_Load", ex.Message + "\r\n" + ex.StackTrace);
                MessageBox.Show(ex.Message + "\r\nReportCarCharge_Load", UI.Language.LanguageXML.GetName("CR/D6"),
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion
        #region 退出事件

        private void btnExit_Click(object sender, EventArgs e)
        {
            // Closing the form ends its lifetime; nothing else is cleaned up here first.
            this.Close();
        }
        #endregion
        #region 数据查询事件

        private void btnSelect_Click(object sender, EventArgs e)
        {

        }
        #endregion
    }
}
