using System;
using System.Drawing;
using System.Windows.Forms;
using MaterialSkin.Controls;
using UI.CR;

namespace UI.Parking.OnlineMonitoring
{
    public partial class ParkingOnlineMonitoringByMin : IViewControls
    {
        #region Windows 窗体设计器生成的代码

        private System.ComponentModel.IContainer components = null;

        private CheckBox ckbOverhaul0;
        private PictureBox picLampClose0;
        private PictureBox picLampOpen0;
        private Label Lbl_Channel0;
        private CheckBox ckbOverhaul1;
        private PictureBox picLampClose1;
        private PictureBox picLampOpen1;
        private Label Lbl_Channel1;
        private CheckBox ckbOverhaul2;
        private PictureBox picLampClose2;
        private PictureBox picLampOpen2;
        private Label Lbl_Channel2;
        private CheckBox ckbOverhaul3;
        private PictureBox picLampClose3;
        private PictureBox picLampOpen3;
        private Label Lbl_Channel3;
        private ButtonEx buttonX4;
        private ComboBox cmbCarIn;
        private ComboBox cmbCarOut;
        private ComboBox cmbUnlicensedCarOut;
        private ComboBox cmbUnlicensedCarIn;
        private ButtonEx btnNoOutCPH;
        private ButtonEx btnNoInCPH;
        private ButtonEx buttonX3;
        private ButtonEx btnMonthTime;
        protected ButtonEx btnExit;
        private ButtonEx btnInPark;
        private ButtonEx btnChangeLogin;
        private ButtonEx btnCarCharge;
        private ButtonEx btnBlacklistedVehicles;
        private ButtonEx btnUnPreCPH;
        private ButtonEx btnPreCPH;
        private ButtonEx buttonX2;
        private DevComponents.DotNetBar.SuperTabControl superTabControl2;
        private DevComponents.DotNetBar.SuperTabControlPanel tabPageTCSI1111;
        private Label LblSumMoney;
        private Label lblDiscount;
        private Label lblMoney;
        private Label lblbuckleMoney;
        private Label label1;
        private Label LblRsNo;
        private Label label6;
        private Label lblcard;
        private Label label5;
        private Label lblcardModel;
        private Label label3;
        private Label LblRsName;
        private Label label2;
        private Label lblinDateTime;
        private Label label9;
        private Label lbloutDateTime;
        private Label lblTCSI091;
        private Label label4;
        private Label lblDeptName;
        private Label lblTCSI09;
        private Label label26;
        private Label lblTCSI16;
        private DevComponents.DotNetBar.SuperTabItem tabPageTCSI1;
        private DevComponents.DotNetBar.SuperTabControlPanel tabPageTCSI3111;
        private Label lblReservationCar;
        private Label label7;
        private Label label22;
        private Label lblMonthCar;
        private Label label18;
        private Label lblTempCar;
        private Label label20;
        private Label lblfreeCar;
        private Label lblTCSI26;
        private Label lblOutCar;
        private Label label24;
        private Label LblOpen;
        private Label label16;
        private Label lblStoreCar;
        private Label label14;
        private Label lblRemainCar;
        private DevComponents.DotNetBar.SuperTabItem tabPageTCSI3;
        private Panel panel2;
        private TextBox textBox1;
        private DevComponents.DotNetBar.SuperTabControl superTabControl1;
        private DevComponents.DotNetBar.SuperTabControlPanel superTabControlPanel2;
        private ComboBox cmbInGateName;
        private ComboBox cmbInUser;
        private ButtonEx btnRefresh0;
        private TextBox txtInUser1;
        private Label label44;
        private TextBox txtInGateName1;
        private Label label46;
        private TextBox txtCPH00;
        private Label label48;
        private DataGridViewEx dgvInCarRecords;
        private DataGridViewTextBoxColumn CardNO;
        private DataGridViewTextBoxColumn CarCardType1;
        private DataGridViewTextBoxColumn InTime;
        private DataGridViewTextBoxColumn CPH;
        private DataGridViewTextBoxColumn InGateName;
        private DataGridViewTextBoxColumn UserNO;
        private DataGridViewTextBoxColumn UserName;
        private DataGridViewTextBoxColumn Balance;
        private DataGridViewTextBoxColumn CarparkNO;
        private DataGridViewTextBoxColumn BigSmall;
        private DataGridViewTextBoxColumn FreeReason;
        private DataGridViewTextBoxColumn InPic;
        private DataGridViewTextBoxColumn DeptName;
        private DataGridViewTextBoxColumn ZJPic;
        private DataGridViewTextBoxColumn InOperatorCard;
        private DataGridViewTextBoxColumn InOperator;
        private DevComponents.DotNetBar.SuperTabItem superTabItem2;
        private DevComponents.DotNetBar.SuperTabControlPanel tabPageTCSI7111;
        private DataGridViewEx dgvTalkback;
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
        private DevComponents.DotNetBar.SuperTabItem tabPageTCSI7;
        private DevComponents.DotNetBar.SuperTabControlPanel tabPageTCSI6111;
        private DataGridViewEx dgRobotDeviceInfo;
        private DevComponents.DotNetBar.SuperTabItem tabPageTCSI6;
        private DevComponents.DotNetBar.SuperTabControlPanel tabPageTCSI41111;
        private DataGridViewEx dgClientsConnInfo;
        private DevComponents.DotNetBar.SuperTabItem tabPageTCSI4;
        private DevComponents.DotNetBar.SuperTabControlPanel superTabControlPanel1;
        private ComboBox cmbOutGateName;
        private ComboBox cmbOutUser;
        private ButtonEx btnRefresh1;
        private TextBox txtOutUser;
        private Label label42;
        private TextBox txtOutGateName;
        private Label label40;
        private TextBox txtCPH11;
        private Label label38;
        private Panel pnlTestCPH;
        private Button cmdTestCPH2;
        private TextBox txtTestCPH2;
        private Label label30;
        private Button cmdTestCPH1;
        private TextBox txtTestCPH1;
        private Label label23;
        private DataGridViewEx dgvOutCarRecords;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private DataGridViewTextBoxColumn CarCardType;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private DataGridViewTextBoxColumn OutTime;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        private DataGridViewTextBoxColumn SFJE;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn4;
        private DataGridViewTextBoxColumn OutGateName;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn5;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn6;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn7;
        private DataGridViewTextBoxColumn YSJE;
        private DataGridViewTextBoxColumn SFTime;
        private DataGridViewTextBoxColumn SFOperator;
        private DataGridViewTextBoxColumn SFOperatorCard;
        private DataGridViewTextBoxColumn SFGate;
        private DataGridViewTextBoxColumn OvertimeSymbol;
        private DataGridViewTextBoxColumn OvertimeSFTime;
        private DataGridViewTextBoxColumn OvertimeSFJE;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn8;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn9;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn10;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn11;
        private DataGridViewTextBoxColumn OutUser;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn12;
        private DataGridViewTextBoxColumn OutPic;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn13;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn14;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn15;
        private DataGridViewTextBoxColumn OutOperatorCard;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn16;
        private DataGridViewTextBoxColumn OutOperator;
        private DevComponents.DotNetBar.SuperTabItem superTabItem1;
        private DevComponents.DotNetBar.SuperTabControlPanel superTabControlPanel3;
        private System.Windows.Forms.DataVisualization.Charting.Chart chart2;
        private System.Windows.Forms.DataVisualization.Charting.Chart chart1;
        private DevComponents.DotNetBar.SuperTabControlPanel tabPageTCSI5111;
        private DevComponents.DotNetBar.SuperTabItem tabPageTCSI5;
        private StatusStrip statusStrip1;
        private ToolStripStatusLabel toolStripStatusLabel1;
        private ToolStripStatusLabel lblName;
        private ToolStripStatusLabel toolStripStatusLabel2;
        private ToolStripStatusLabel lblWorkCard;
        private ToolStripStatusLabel toolStripStatusLabel7;
        private ToolStripStatusLabel toolStripStatusLabel3;
        private ToolStripStatusLabel lblWorkDateTime0;
        private ToolStripStatusLabel lblWorkDateTime1;
        private ToolStripStatusLabel toolStripStatusLabel4;
        private ToolStripStatusLabel toolStripStatusLabel6;
        private ToolStripStatusLabel lblSystemTime;
        private ToolStripStatusLabel toolStripStatusLabel9;
        private ToolStripStatusLabel toolStripStatusLabel5;
        private ToolStripStatusLabel lblDisplay;
        private ToolStripStatusLabel txtState;
        private Panel panel1;
        private Label lblMQConn;
        private Label lblUpdateTime;
        private Label lblMiddlewareVersion;
        private Label lblTCSI44;
        private Label lblTCSI43;
        private Label lblTcpConn;
        private Label lblTCSI42;
        private Label lblTCSI41;
        private Label label31;
        private Label label27;
        private Label label13;
        private Label lblCarNo;
        private GroupBox grpTalkNO1;
        private Panel pnlTalkTip;
        private Label lblTalkTip3;
        private Label lblTalkTip4;
        private Label lblTalkTip2;
        private Label lblTalkTip1;
        private ButtonEx btnTalkCancel;
        private ButtonEx btnTalkOK;
        private ButtonEx btnTalkHangUp;
        private PictureBox picTalkPlay;
        private Panel pnlTalkNO2;
        private ButtonEx btnHandUp;
        private ButtonEx btnRefuse;
        private ButtonEx btnAccept;
        private Label lblCallCount;
        private Label label54;
        private Label txtBoxTalkID;
        private Label lblGateName;
        private Label txtBoxPeerIp;
        private Panel pnlMessage;
        private Label lblTCSI06;
        private Label lblCarType;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn17;
        private DataGridViewTextBoxColumn AndroidIP;
        private DataGridViewTextBoxColumn DeviceType;
        private DataGridViewTextBoxColumn RobotConnState;
        private DataGridViewTextBoxColumn RobotPrinterInfo;
        private DataGridViewTextBoxColumn RmbMachineState;
        private DataGridViewTextBoxColumn handle;
        private DataGridViewTextBoxColumn InOut;
        private DataGridViewTextBoxColumn InOutName;
        private DataGridViewTextBoxColumn AndroidIP1;
        private DataGridViewTextBoxColumn ConnState;
        private DataGridViewTextBoxColumn PrinterInfo;

        #endregion Windows 窗体设计器生成的代码
        #region 字段属性
        /// <summary>
        /// 字段属性
        /// </summary>
        ///
        private PictureBox PicNetWorkVideo_0;
        public override PictureBox PicNetWorkVideo0
        {
            get { return PicNetWorkVideo_0; }
            set { PicNetWorkVideo_0 = value; }
        }
        private PictureBox PicNetWorkVideo_1;
        public override PictureBox PicNetWorkVideo1
        {
            get { return PicNetWorkVideo_1; }
            set { PicNetWorkVideo_1 = value; }
        }
        private PictureBox PicNetWorkVideo_2;
        public override PictureBox PicNetWorkVideo2
        {
            get { return PicNetWorkVideo_2; }
            set { PicNetWorkVideo_2 = value; }
        }
        private PictureBox PicNetWorkVideo_3;
        public override PictureBox PicNetWorkVideo3
        {
            get { return PicNetWorkVideo_3; }
            set { PicNetWorkVideo_3 = value; }
        }

        private PictureBox PicLicensePlate_0;
        public override PictureBox PicLicensePlate0
        {
            get { return PicLicensePlate_0; }
            set { PicLicensePlate_0 = value; }
        }
        private PictureBox PicLicensePlate_1;
        public override PictureBox PicLicensePlate1
        {
            get { return PicLicensePlate_1; }
            set { PicLicensePlate_1 = value; }
        }
        private PictureBox PicLicensePlate_2;
        public override PictureBox PicLicensePlate2
        {
            get { return PicLicensePlate_2; }
            set { PicLicensePlate_2 = value; }
        }
        private PictureBox PicLicensePlate_3;
        public override PictureBox PicLicensePlate3
        {
            get { return PicLicensePlate_3; }
            set { PicLicensePlate_3 = value; }
        }

        private PictureBox PicDeputyCamera_0;
        public override PictureBox PicDeputyCamera0
        {
            get { return PicDeputyCamera_0; }
            set { PicDeputyCamera_0 = value; }
        }
        private PictureBox PicDeputyCamera_1;
        public override PictureBox PicDeputyCamera1
        {
            get { return PicDeputyCamera_1; }
            set { PicDeputyCamera_1 = value; }
        }
        private PictureBox PicDeputyCamera_2;
        public override PictureBox PicDeputyCamera2
        {
            get { return PicDeputyCamera_2; }
            set { PicDeputyCamera_2 = value; }
        }
        private PictureBox PicDeputyCamera_3;
        public override PictureBox PicDeputyCamera3
        {
            get { return PicDeputyCamera_3; }
            set { PicDeputyCamera_3 = value; }
        }

        private PictureBox PicAssistedCapture_0;
        public override PictureBox PicAssistedCapture0
        {
            get { return PicAssistedCapture_0; }
            set { PicAssistedCapture_0 = value; }
        }
        private PictureBox PicAssistedCapture_1;
        public override PictureBox PicAssistedCapture1
        {
            get { return PicAssistedCapture_1; }
            set { PicAssistedCapture_1 = value; }
        }

        private PictureBox PicShiftRegistration_p = new PictureBox();
        public override PictureBox PicShiftRegistration
        {
            get { return PicShiftRegistration_p; }
            set { PicShiftRegistration_p = value; }
        }
        private PictureBox PicClose_p = new PictureBox();
        public override PictureBox PicClose
        {
            get { return PicClose_p; }
            set { PicClose_p = value; }
        }

        private Panel PnlReLogin_p;
        public override Panel PnlReLogin
        {
            get { return PnlReLogin_p; }
            set { PnlReLogin_p = value; }
        }

        private ComboBox cmbUserNO;
        public override ComboBox ComboReLoginUserName
        {
            get { return cmbUserNO; }
            set { cmbUserNO = value; }
        }

        private TextBox txtPassWord;
        public override TextBox TextReLoginPassWord
        {
            get { return txtPassWord; }
            set { txtPassWord = value; }
        }

        private Label lblReLoginUNo;
        public override Label LblUserNum
        {
            get { return lblReLoginUNo; }
            set { lblReLoginUNo = value; }
        }

        private ButtonEx btnGiveUp;
        public override ButtonEx BtnCancelReLogin
        {
            get { return btnGiveUp; }
            set { btnGiveUp = value; }
        }

        private ButtonEx btnPrint;
        public override ButtonEx BtnPrintReLoginReport
        {
            get { return btnPrint; }
            set { btnPrint = value; }
        }

        private ButtonEx btnLogin;
        public override ButtonEx BtnOkReLogin
        {
            get { return btnLogin; }
            set { btnLogin = value; }
        }

        private PictureBox PicReLoginClose_p;
        public override PictureBox PicReLoginClose
        {
            get { return PicReLoginClose_p; }
            set { PicReLoginClose_p = value; }
        }

        private ButtonEx btnGateOpen0 = new ButtonEx();//手动开闸，放行出场
        private ButtonEx btnManual0 = new ButtonEx();
        private ButtonEx CmdClose0;
        private ButtonEx CmdOpen0;
        public override ButtonEx BtnOpenGate0
        {
            get { return CmdOpen0; }
            set { CmdOpen0 = value; }
        }
        private ButtonEx CmdClose1;
        private ButtonEx CmdOpen1;
        public override ButtonEx BtnOpenGate1
        {
            get { return CmdOpen1; }
            set { CmdOpen1 = value; }
        }
        private ButtonEx CmdClose2;
        private ButtonEx CmdOpen2;
        public override ButtonEx BtnOpenGate2
        {
            get { return CmdOpen2; }
            set { CmdOpen2 = value; }
        }
        private ButtonEx CmdClose3;
        private ButtonEx CmdOpen3;
        public override ButtonEx BtnOpenGate3
        {
            get { return CmdOpen3; }
            set { CmdOpen3 = value; }
        }

        private Label lblSumYSJE = new Label();
        private Label lblXJPay = new Label();
        private Label lblOtherPay = new Label();
        private Label lblOnlinePay = new Label();
        private Label lblShowMoney = new Label();

        GroupBox gRemainingParkingSpace = new GroupBox();   //剩余停车位
        GroupBox grpReservationCar = new GroupBox();        //预约车
        GroupBox grpZBCarPlaceNum = new GroupBox();         //增补车位
        TextBox txtZengBuCarPalceNum = new TextBox();       //增补车位


        RollingBoard rollingBoard1 = new RollingBoard();


        #endregion 字段属性


        #region 初始化
        /// <summary>
        /// 初始化
        /// </summary>

        /// <summary>
        /// 构造函数
        /// </summary>
        public ParkingOnlineMonitoringByMin()
        {
            this.InitializeComponent();
            GetLayoutType = LayoutType.Min;
            PicNetWorkVideo_0.DoubleClick += PicTransformSizeVideo_DoubleClick;
            PicNetWorkVideo_1.DoubleClick += PicTransformSizeVideo_DoubleClick;
            PicNetWorkVideo_2.DoubleClick += PicTransformSizeVideo_DoubleClick;
            PicNetWorkVideo_3.DoubleClick += PicTransformSizeVideo_DoubleClick;
            PicDeputyCamera_0.DoubleClick += PicTransformSizeVideo_DoubleClick;
            PicDeputyCamera_1.DoubleClick += PicTransformSizeVideo_DoubleClick;
            PicDeputyCamera_2.DoubleClick += PicTransformSizeVideo_DoubleClick;
            PicDeputyCamera_3.DoubleClick += PicTransformSizeVideo_DoubleClick;
            PicDeputyCamera_0.MouseMove += PicTransformSizeVideo_MouseMove;
            PicDeputyCamera_1.MouseMove += PicTransformSizeVideo_MouseMove;
            PicDeputyCamera_2.MouseMove += PicTransformSizeVideo_MouseMove;
            PicDeputyCamera_3.MouseMove += PicTransformSizeVideo_MouseMove;
            PicDeputyCamera_0.MouseLeave += PicTransformSizeVideo_MouseLeave;
            PicDeputyCamera_1.MouseLeave += PicTransformSizeVideo_MouseLeave;
            PicDeputyCamera_2.MouseLeave += PicTransformSizeVideo_MouseLeave;
            PicDeputyCamera_3.MouseLeave += PicTransformSizeVideo_MouseLeave;
            PicAssistedCapture_0.MouseLeave += PicTransformSizeVideo_MouseLeave;
            PicAssistedCapture_1.MouseLeave += PicTransformSizeVideo_MouseLeave;
            PicAssistedCapture_0.MouseMove += PicTransformSizeVideo_MouseMove;
            PicAssistedCapture_1.MouseMove += PicTransformSizeVideo_MouseMove;
            PicAssistedCapture_0.DoubleClick += PicTransformSizeVideo_DoubleClick;
            PicAssistedCapture_1.DoubleClick += PicTransformSizeVideo_DoubleClick;

            grpTalkNO1.VisibleChanged += grpTalkNO1_VisibleChanged;
            pnlTalkNO2.VisibleChanged += pnlTalkNO2_VisibleChanged;
            this.pnlMessage.Size = new Size(688, 175);
            this.pnlMessage.Location = new Point(20, 568);
            this.pnlMessage.Visible = false;
        }
        bool GetIsDeputyCameraMax = false;
        System.Drawing.Point GetOldVideoPointByLocation;
        void PicTransformSizeVideo_MouseMove(object sender, EventArgs e)
        {
            if (GetIsDeputyCameraMax == false)
            {
                PictureBox pic = (PictureBox)sender;
                int ChannelIndex;
                if (int.TryParse(pic.Tag.ToString(), out ChannelIndex))
                {
                    switch (ChannelIndex)
                    {
                        case 0:
                            pic.Location = new Point(20, 7);
                            break;
                        case 1:
                            pic.Location = new Point(377, 7);
                            break;
                        case 2:
                            pic.Location = new Point(20, 287);
                            break;
                        case 3:
                            pic.Location = new Point(377, 287);
                            break;
                    }
                    pic.Size = new Size(333, 249);
                    pic.BringToFront();
                }
            }
        }
        void PicTransformSizeVideo_MouseLeave(object sender, EventArgs e)
        {
            if (GetIsDeputyCameraMax == false)
            {
                PictureBox pic = (PictureBox)sender;
                pic.Visible = false;
                int ChannelIndex;
                if (int.TryParse(pic.Tag.ToString(), out ChannelIndex))
                {
                    pic.Size = new Size(81, 61);
                    switch (ChannelIndex)
                    {
                        case 0:
                            pic.Location = new Point(272, 195);
                            break;
                        case 1:
                            pic.Location = new Point(629, 195);
                            break;
                        case 2:
                            pic.Location = new Point(272, 475);
                            break;
                        case 3:
                            pic.Location = new Point(629, 475);
                            break;
                    }
                }
                pic.Visible = true;
            }
        }

        void PicTransformSizeVideo_DoubleClick(object sender, EventArgs e)
        {
            PictureBox pic = (PictureBox)sender;
            pic.Visible = false;

            if (pic.Width <= 333)
            {
                pic.Width = 1024;
                pic.Height = 768;
                GetIsDeputyCameraMax = true;
                pic.BringToFront();
                GetOldVideoPointByLocation = pic.Location;
                pic.Location = new System.Drawing.Point(0, 0);
            }
            else
            {
                pic.Width = 333;
                pic.Height = 249;
                GetIsDeputyCameraMax = false;
                pic.Location = GetOldVideoPointByLocation;
                if (pic.Name.Contains("PicNetWorkVideo"))
                {
                    pic.SendToBack();
                }
            }
            pic.Visible = true;
        }
        void grpTalkNO1_VisibleChanged(object sender, EventArgs e)
        {
            GroupBox gbx = sender as GroupBox;
            if (gbx != null && gbx.Visible)
            {
                this.grpTalkNO1.Location = this.superTabControl2.Location;
                this.grpTalkNO1.Size = this.superTabControl2.Size;
                this.grpTalkNO1.BringToFront();
            }
        }
        void pnlTalkNO2_VisibleChanged(object sender, EventArgs e)
        {
            Panel gbx = sender as Panel;
            if (gbx != null && gbx.Visible)
            {
                this.pnlTalkNO2.Location = this.superTabControl2.Location;
                this.pnlTalkNO2.Size = this.superTabControl2.Size;
                this.pnlTalkNO2.BringToFront();
            }
        }
        private void buttonX4_Click(object sender, EventArgs e)
        {
            this.WindowState = FormWindowState.Minimized;
        }

        private void btnExit_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        #endregion 初始化
    }
}
