/*
 * A WinForms monitoring screen for the T16D layout: it declares the form's controls, wires mouse
 * and visibility handlers in the constructor, and exposes its video, plate and camera picture
 * boxes through overriding properties. Four main video boxes each carry a small overlay box for a
 * secondary or assisted capture; hovering an overlay grows it to quadrant size, leaving shrinks it
 * back to a corner thumbnail, and double-clicking any of them toggles a full-form view. One shared
 * flag records when a box is maximized, and while it is set the hover handlers do nothing, so the
 * full view is not resized by mouse movement. Other handlers place pop-up panels over existing
 * controls when they become visible, and a side-bar picture toggles a slide-out panel.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using BLL;
using Model;
using System.Timers;
using UI.CR;
using AppLibrary;
using sipdotnet;

namespace UI.Parking.OnlineMonitoring
{
	public partial class ParkingOnlineMonitoringByT16D : IViewControls
    {
        /// <summary>
        /// Location a box had just before it was maximized by a double-click, put back when it is
        /// restored; one field serves every box, so a restore uses whatever the most recent
        /// maximize saved.
        /// </summary>
        private System.Drawing.Point GetOldVideoPointByLocation;       
        /// <summary>
        /// Four main video boxes numbered 0 to 3; in this file they only get the double-click
        /// handler, not the hover handlers.
        /// </summary>
        private System.Windows.Forms.PictureBox PicNetWorkVideo_0;
        private System.Windows.Forms.PictureBox PicNetWorkVideo_1;
        private System.Windows.Forms.PictureBox PicNetWorkVideo_3;
        private System.Windows.Forms.PictureBox PicNetWorkVideo_2;
        /// <summary>
        /// License-plate boxes numbered 0 to 3, reached by shared code through the
        /// PicLicensePlate0–3 overrides below.
        /// </summary>
        private System.Windows.Forms.PictureBox PicLicensePlate_0;
        private System.Windows.Forms.PictureBox PicLicensePlate_1;
        private System.Windows.Forms.PictureBox PicLicensePlate_3;
        private System.Windows.Forms.PictureBox PicLicensePlate_2;
        /// <summary>
        /// Overlay boxes numbered 0 to 3 that get hover and double-click handling; their Tag is
        /// parsed as the quadrant index 0–3 that picks their positions.
        /// </summary>
        private System.Windows.Forms.PictureBox PicDeputyCamera_0;
        private System.Windows.Forms.PictureBox PicDeputyCamera_1;
        private System.Windows.Forms.PictureBox PicDeputyCamera_2;
        private System.Windows.Forms.PictureBox PicDeputyCamera_3;
        /// <summary>
        /// Two further overlay boxes handled exactly like the ones above, with the same Tag-based
        /// quadrant index.
        /// </summary>
        private System.Windows.Forms.PictureBox PicAssistedCapture_0;
        private System.Windows.Forms.PictureBox PicAssistedCapture_1;
        private System.Windows.Forms.PictureBox PicShiftRegistration_p;
        private System.Windows.Forms.PictureBox PicClose_p;
        /// <summary>
        /// Panel holding the re-login controls that follow: user number combo, password box and
        /// login and give-up buttons.
        /// </summary>
        private System.Windows.Forms.Panel PnlReLogin_p;
        private MaterialSkin.Controls.ButtonEx btnPrint;
        private MaterialSkin.Controls.ButtonEx btnGiveUp;
        private MaterialSkin.Controls.ButtonEx btnLogin;
        private System.Windows.Forms.PictureBox PicReLoginClose_p;
        private System.Windows.Forms.Label lblUserName;
        private System.Windows.Forms.Label lblReLoginUNo;
        private System.Windows.Forms.TextBox txtPassWord;        
        private System.Windows.Forms.Label lblReLoginUPW;
        private System.Windows.Forms.ComboBox cmbUserNO;
        private System.Windows.Forms.Label lblReLoginUName;
        /// <summary>
        /// Per-channel buttons, plate text box and lamp pictures carry a trailing digit 0 to 3
        /// matching the numbered video boxes.
        /// </summary>
        private MaterialSkin.Controls.ButtonEx btnGateOpen0;
        private System.Windows.Forms.TextBox TxtCarNo0;
        private MaterialSkin.Controls.ButtonEx btnManual0;
        private MaterialSkin.Controls.ButtonEx CmdClose0;
        private MaterialSkin.Controls.ButtonEx CmdOpen0;
        private MaterialSkin.Controls.ButtonEx btnGateOpen1;
        private System.Windows.Forms.TextBox TxtCarNo1;
        private MaterialSkin.Controls.ButtonEx btnManual1;
        private MaterialSkin.Controls.ButtonEx CmdClose1;
        private MaterialSkin.Controls.ButtonEx CmdOpen1;
        private MaterialSkin.Controls.ButtonEx btnGateOpen2;
        private System.Windows.Forms.TextBox TxtCarNo2;
        private MaterialSkin.Controls.ButtonEx btnManual2;
        private MaterialSkin.Controls.ButtonEx CmdClose2;
        private MaterialSkin.Controls.ButtonEx CmdOpen2;
        private MaterialSkin.Controls.ButtonEx btnGateOpen3;
        private System.Windows.Forms.TextBox TxtCarNo3;
        private MaterialSkin.Controls.ButtonEx btnManual3;
        private MaterialSkin.Controls.ButtonEx CmdClose3;
        private MaterialSkin.Controls.ButtonEx CmdOpen3;
        /// <summary>
        /// Status tab control; each page groups labels or grids for one kind of status, with the
        /// lblTCSI labels acting as captions beside the value labels.
        /// </summary>
        private System.Windows.Forms.TabControl TabControlStatusInformation_p;
        private System.Windows.Forms.TabPage tabPageTCSI1;
        private System.Windows.Forms.Label lblTCSI06;
        private System.Windows.Forms.Label lblCarType;
        private System.Windows.Forms.Label lblbuckleMoney;
        private System.Windows.Forms.Label lblTCSI010;
        private System.Windows.Forms.Label lblMoney;
        private System.Windows.Forms.Label lblTCSI01;
        private System.Windows.Forms.Label LblRsNo;
        private System.Windows.Forms.Label lblTCSI07;
        private System.Windows.Forms.Label LblRsName;
        private System.Windows.Forms.Label lblTCSI02;
        private System.Windows.Forms.Label lblcard;
        private System.Windows.Forms.Label lblTCSI08;
        private System.Windows.Forms.Label lblDeptName;
        private System.Windows.Forms.Label lblTCSI03;
        private System.Windows.Forms.Label lblcardModel;
        private System.Windows.Forms.Label lblinDateTime;
        private System.Windows.Forms.Label lblTCSI04;
        private System.Windows.Forms.Label lblTCSI05;
        private System.Windows.Forms.Label lbloutDateTime;
        private System.Windows.Forms.Label lblTCSI09;
        private System.Windows.Forms.TabPage tabPageTCSI2;
        private System.Windows.Forms.Label lblOtherPay;
        private System.Windows.Forms.Label lblOnlinePay;
        private System.Windows.Forms.Label lblDiscount;        
        private System.Windows.Forms.Label lblXJPay;
        private System.Windows.Forms.Label lblSumYSJE;        
        private System.Windows.Forms.Label lblTCSI13;
        private System.Windows.Forms.Label lblTCSI15;
        private System.Windows.Forms.Label lblTCSI14;
        private System.Windows.Forms.Label lblTCSI12;
        private System.Windows.Forms.Label lblTCSI11;
        private System.Windows.Forms.Label LblSumMoney;
        private System.Windows.Forms.Label lblTCSI16;
        private System.Windows.Forms.TabPage tabPageTCSI3;
        private System.Windows.Forms.Label lblTCSI24;
        private System.Windows.Forms.Label lblTCSI21;
        private System.Windows.Forms.Label lblMonthCar;
        private System.Windows.Forms.Label lblfreeCar;
        private System.Windows.Forms.Label lblTCSI22;
        private System.Windows.Forms.Label lblTempCar;
        private System.Windows.Forms.Label lblTCSI25;
        private System.Windows.Forms.Label lblStoreCar;
        private System.Windows.Forms.Label lblTCSI26;
        private System.Windows.Forms.Label lblOutCar;
        private System.Windows.Forms.Label lblTCSI23;
        private System.Windows.Forms.Label LblOpen;     
        private System.Windows.Forms.TabPage tabPageTCSI4;
        /// <summary>
        /// Grid of client connection rows, shown with the InOutName, AndroidIP1, ConnState and
        /// PrinterInfo columns declared further down.
        /// </summary>
        private MaterialSkin.Controls.DataGridViewEx dgClientsConnInfo;
        private System.Windows.Forms.TabPage tabPageTCSI5;
        private System.Windows.Forms.Label lblMQConn;
        private System.Windows.Forms.Label lblUpdateTime;
        private System.Windows.Forms.Label lblMiddlewareVersion;
        private System.Windows.Forms.Label lblTCSI44;
        private System.Windows.Forms.Label lblTCSI43;
        private System.Windows.Forms.Label lblTcpConn;
        private System.Windows.Forms.Label lblTCSI42;
        private System.Windows.Forms.Label lblTCSI41;
        private System.Windows.Forms.TabPage tabPageTCSI6;
        private MaterialSkin.Controls.DataGridViewEx dgRobotDeviceInfo;
        private System.Windows.Forms.TabPage tabPageTCSI7;
        private MaterialSkin.Controls.DataGridViewEx dgvTalkback;
        /// <summary>
        /// Columns of the talkback grid dgvTalkback.
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn CtrlNumber;
        private System.Windows.Forms.DataGridViewTextBoxColumn SerialNumber;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn18;
        private System.Windows.Forms.DataGridViewTextBoxColumn IP;
        private System.Windows.Forms.DataGridViewTextBoxColumn TalkBackStatus;
        private System.Windows.Forms.DataGridViewTextBoxColumn iType;
        private System.Windows.Forms.DataGridViewTextBoxColumn IsActive;
        private System.Windows.Forms.DataGridViewTextBoxColumn ID;
        private System.Windows.Forms.DataGridViewTextBoxColumn ChannelIP;
        private System.Windows.Forms.DataGridViewTextBoxColumn IntercomIP;        
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Label lblShowMoney;
        /// <summary>
        /// Group box whose size, and whose label's font and position,
        /// grpReservationCar_VisibleChanged switches between two layouts.
        /// </summary>
        private System.Windows.Forms.GroupBox gRemainingParkingSpace;
        private System.Windows.Forms.GroupBox grpReservationCar;
        private System.Windows.Forms.Label lblReservationCar;
        private System.Windows.Forms.Label lblRemainCar;
        private System.Windows.Forms.PictureBox picSideBar;
        private System.Windows.Forms.ComboBox cmbCarOut;
        private System.Windows.Forms.ComboBox cmbCarIn;
        private System.Windows.Forms.ComboBox cmbUnlicensedCarOut;
        private System.Windows.Forms.ComboBox cmbUnlicensedCarIn;
        private MaterialSkin.Controls.ButtonEx btnUnPreCPH;
        private MaterialSkin.Controls.ButtonEx btnPreCPH;        
        private MaterialSkin.Controls.ButtonEx btnMonthTime;
        private MaterialSkin.Controls.ButtonEx btnBlacklistedVehicles;
        private MaterialSkin.Controls.ButtonEx btnNoInCPH;
        private MaterialSkin.Controls.ButtonEx btnNoOutCPH;
        /// <summary>
        /// Slide-out panel shown and hidden by picSideBar_Click.
        /// </summary>
        private System.Windows.Forms.Panel pnlSlideBar;
        private MaterialSkin.Controls.ButtonEx btnInPark;
        private MaterialSkin.Controls.ButtonEx btnCarCharge;
        private MaterialSkin.Controls.ButtonEx buttonX3;
        private MaterialSkin.Controls.ButtonEx btnChangeLogin;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
        private System.Windows.Forms.ToolStripStatusLabel lblName;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel8;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel2;
        private System.Windows.Forms.ToolStripStatusLabel lblWorkCard;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel7;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel3;
        private System.Windows.Forms.ToolStripStatusLabel lblWorkDateTime0;
        private System.Windows.Forms.ToolStripStatusLabel lblWorkDateTime1;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel4;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel6;
        private System.Windows.Forms.ToolStripStatusLabel lblSystemTime;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel9;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel5;        
        private System.Windows.Forms.ToolStripStatusLabel lblDisplay;
        private System.Windows.Forms.ToolStripStatusLabel txtState;
        private System.Windows.Forms.TabControl tabControl2;
        private System.Windows.Forms.TabPage tabPage3;
        /// <summary>
        /// Grid of vehicles that entered, with its columns and the gate, user and plate filter
        /// boxes after it.
        /// </summary>
        private MaterialSkin.Controls.DataGridViewEx dgvInCarRecords;
        private System.Windows.Forms.DataGridViewTextBoxColumn CPH;
        private System.Windows.Forms.DataGridViewTextBoxColumn CarCardType1;
        private System.Windows.Forms.DataGridViewTextBoxColumn InTime;
        private System.Windows.Forms.DataGridViewTextBoxColumn InGateName;
        private System.Windows.Forms.DataGridViewTextBoxColumn UserNO;
        private System.Windows.Forms.DataGridViewTextBoxColumn UserName;
        private System.Windows.Forms.DataGridViewTextBoxColumn Balance;
        private System.Windows.Forms.DataGridViewTextBoxColumn CardNO;
        private System.Windows.Forms.DataGridViewTextBoxColumn CarparkNO;
        private System.Windows.Forms.DataGridViewTextBoxColumn BigSmall;
        private System.Windows.Forms.DataGridViewTextBoxColumn Temp4;
        private System.Windows.Forms.DataGridViewTextBoxColumn FreeReason;
        private System.Windows.Forms.DataGridViewTextBoxColumn InPic;
        private System.Windows.Forms.DataGridViewTextBoxColumn DeptName;
        private System.Windows.Forms.DataGridViewTextBoxColumn ZJPic;
        private System.Windows.Forms.DataGridViewTextBoxColumn InOperatorCard;
        private System.Windows.Forms.DataGridViewTextBoxColumn InOperator;
        private System.Windows.Forms.TextBox txtInGateName1;
        private System.Windows.Forms.Label label46;
        private System.Windows.Forms.TextBox txtInUser1;
        private System.Windows.Forms.Label label44;
        private System.Windows.Forms.TextBox txtCPH00;
        private System.Windows.Forms.Label label48;        
        private System.Windows.Forms.TabPage tabPage4;
        private System.Windows.Forms.TextBox txtOutGateName;
        private System.Windows.Forms.TextBox txtCPH11;
        /// <summary>
        /// Grid of vehicles that left, with its columns; the out gate, out user and plate boxes
        /// serve as its filters.
        /// </summary>
        private MaterialSkin.Controls.DataGridViewEx dgvOutCarRecords;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        private System.Windows.Forms.DataGridViewTextBoxColumn CarCardType;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private System.Windows.Forms.DataGridViewTextBoxColumn OutTime;
        private System.Windows.Forms.DataGridViewTextBoxColumn SFJE;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn4;
        private System.Windows.Forms.DataGridViewTextBoxColumn OutGateName;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn5;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn6;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn7;
        private System.Windows.Forms.DataGridViewTextBoxColumn YSJE;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn16;
        private System.Windows.Forms.DataGridViewTextBoxColumn OutOperator;
        private System.Windows.Forms.DataGridViewTextBoxColumn SFTime;
        private System.Windows.Forms.DataGridViewTextBoxColumn SFOperator;
        private System.Windows.Forms.DataGridViewTextBoxColumn SFOperatorCard;
        private System.Windows.Forms.DataGridViewTextBoxColumn SFGate;
        private System.Windows.Forms.DataGridViewTextBoxColumn OvertimeSymbol;
        private System.Windows.Forms.DataGridViewTextBoxColumn OvertimeSFTime;
        private System.Windows.Forms.DataGridViewTextBoxColumn OvertimeSFJE;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn8;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn9;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column1;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn10;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn11;
        private System.Windows.Forms.DataGridViewTextBoxColumn OutUser;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn12;
        private System.Windows.Forms.DataGridViewTextBoxColumn OutPic;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn13;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn14;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn15;
        private System.Windows.Forms.DataGridViewTextBoxColumn OutOperatorCard;
        private System.Windows.Forms.TextBox txtOutUser;
        private System.Windows.Forms.Label label42;
        private System.Windows.Forms.Label label38;
        private System.Windows.Forms.Label label40;        
        /// <summary>
        /// Pop-up group that grpZBCarPlaceNum_VisibleChanged lays over gRemainingParkingSpace and
        /// fills from Model.PubVal.iZBParkingSpace.
        /// </summary>
        private System.Windows.Forms.GroupBox grpZBCarPlaceNum;
        private System.Windows.Forms.TextBox txtZengBuCarPalceNum;
        /// <summary>
        /// Talk panels; grpTalkNO1 is laid over tabControl2 at its full size, pnlTalkNO2 at its
        /// location with a fixed size.
        /// </summary>
        private System.Windows.Forms.GroupBox grpTalkNO1;
        private System.Windows.Forms.Panel pnlTalkTip;
        private System.Windows.Forms.Label lblTalkTip3;
        private System.Windows.Forms.Label lblTalkTip4;
        private System.Windows.Forms.Label lblTalkTip2;
        private System.Windows.Forms.Label lblTalkTip1;
        private MaterialSkin.Controls.ButtonEx btnTalkCancel;        
        private MaterialSkin.Controls.ButtonEx btnTalkOK;
        private MaterialSkin.Controls.ButtonEx btnTalkHangUp;
        private System.Windows.Forms.PictureBox picTalkPlay;
        private System.Windows.Forms.ComboBox cmbInGateName;
        private System.Windows.Forms.ComboBox cmbInUser;
        private System.Windows.Forms.ComboBox cmbOutGateName;
        private System.Windows.Forms.ComboBox cmbOutUser;
        private MaterialSkin.Controls.ButtonEx btnRefresh0;
        private MaterialSkin.Controls.ButtonEx btnRefresh1;        
        private System.Windows.Forms.Label Lbl_Channel0;
        private System.Windows.Forms.Label Lbl_Channel1;
        private System.Windows.Forms.Label Lbl_Channel2;
        private System.Windows.Forms.Label Lbl_Channel3;
        /// <summary>
        /// Open and closed lamp pictures for channels 0 to 3.
        /// </summary>
        private System.Windows.Forms.PictureBox picLampClose0;
        private System.Windows.Forms.PictureBox picLampOpen0;
        private System.Windows.Forms.PictureBox picLampClose1;
        private System.Windows.Forms.PictureBox picLampOpen1;        
        private System.Windows.Forms.PictureBox picLampClose2;
        private System.Windows.Forms.PictureBox picLampOpen2;
        private System.Windows.Forms.PictureBox picLampClose3;
        private System.Windows.Forms.PictureBox picLampOpen3;
        private System.Windows.Forms.CheckBox ckbOverhaul0;
        private System.Windows.Forms.CheckBox ckbOverhaul1;
        private System.Windows.Forms.CheckBox ckbOverhaul2;
        private System.Windows.Forms.CheckBox ckbOverhaul3;
        private System.Windows.Forms.Panel pnlTalkNO2;
        private MaterialSkin.Controls.ButtonEx btnHandUp;
        private MaterialSkin.Controls.ButtonEx btnRefuse;
        private MaterialSkin.Controls.ButtonEx btnAccept;
        private System.Windows.Forms.Label lblCallCount;
        private System.Windows.Forms.Label label54;
        private System.Windows.Forms.Label txtBoxTalkID;
        private System.Windows.Forms.Label lblGateName;
        private System.Windows.Forms.Label txtBoxPeerIp;
        private System.Windows.Forms.Panel pnlMessage;
        /// <summary>
        /// WinForms host for the RollingBoard element on the line after it.
        /// </summary>
        private System.Windows.Forms.Integration.ElementHost elementHost1;
        private RollingBoard rollingBoard1;
        private System.Windows.Forms.DataGridViewTextBoxColumn InOutName;
        private System.Windows.Forms.DataGridViewTextBoxColumn AndroidIP1;
        private System.Windows.Forms.DataGridViewTextBoxColumn ConnState;
        private System.Windows.Forms.DataGridViewTextBoxColumn PrinterInfo;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn17;
        private System.Windows.Forms.DataGridViewTextBoxColumn AndroidIP;
        private System.Windows.Forms.DataGridViewTextBoxColumn DeviceType;
        private System.Windows.Forms.DataGridViewTextBoxColumn RobotConnState;
        private System.Windows.Forms.DataGridViewTextBoxColumn RobotPrinterInfo;
        private System.Windows.Forms.DataGridViewTextBoxColumn RmbMachineState;
        private System.Windows.Forms.DataGridViewTextBoxColumn handle;
        private System.Windows.Forms.DataGridViewTextBoxColumn InOut;

        /// <summary>
        /// True while a box is maximized by double-click; both hover handlers check it first and do
        /// nothing while it is set.
        /// </summary>
        private bool GetIsDeputyCameraMax = false;
        /// <summary>
        /// Designer-owned container for components; null until designer code fills it.
        /// </summary>
        private System.ComponentModel.IContainer components = null; /// <summary>
        /// 构造函数
        /// </summary>
		public ParkingOnlineMonitoringByT16D()
        {
            // Designer controls must exist before any handler below is attached, since each +=
            // dereferences a field that InitializeComponent creates.
            this.InitializeComponent();
            // Marks this form with the T16D layout type, set once the controls are built.
            this.GetLayoutType = LayoutType.T16D;

            // Main video boxes only take double-click, so they switch between their normal size
            // and full-form view but never react to hover.
            this.PicNetWorkVideo_0.DoubleClick += PicTransformSizeVideo_DoubleClick;
            this.PicNetWorkVideo_1.DoubleClick += PicTransformSizeVideo_DoubleClick;
            this.PicNetWorkVideo_2.DoubleClick += PicTransformSizeVideo_DoubleClick;
            this.PicNetWorkVideo_3.DoubleClick += PicTransformSizeVideo_DoubleClick;

            // Overlay boxes get all three handlers: double-click to maximize, mouse move to grow
            // to quadrant size, mouse leave to shrink back to a thumbnail.
            this.PicDeputyCamera_0.DoubleClick += PicTransformSizeVideo_DoubleClick;
            this.PicDeputyCamera_1.DoubleClick += PicTransformSizeVideo_DoubleClick;
            this.PicDeputyCamera_2.DoubleClick += PicTransformSizeVideo_DoubleClick;
            this.PicDeputyCamera_3.DoubleClick += PicTransformSizeVideo_DoubleClick;


            this.PicDeputyCamera_0.MouseMove += PicTransformSizeVideo_MouseMove;
            this.PicDeputyCamera_1.MouseMove += PicTransformSizeVideo_MouseMove;
            this.PicDeputyCamera_2.MouseMove += PicTransformSizeVideo_MouseMove;
            this.PicDeputyCamera_3.MouseMove += PicTransformSizeVideo_MouseMove;

            this.PicDeputyCamera_0.MouseLeave += PicTransformSizeVideo_MouseLeave;
            this.PicDeputyCamera_1.MouseLeave += PicTransformSizeVideo_MouseLeave;
            this.PicDeputyCamera_2.MouseLeave += PicTransformSizeVideo_MouseLeave;
            this.PicDeputyCamera_3.MouseLeave += PicTransformSizeVideo_MouseLeave;

            // The two assisted-capture boxes get the same leave, move and double-click handlers as
            // the overlay boxes above.
            this.PicAssistedCapture_0.MouseLeave += PicTransformSizeVideo_MouseLeave;
            this.PicAssistedCapture_1.MouseLeave += PicTransformSizeVideo_MouseLeave;

            this.PicAssistedCapture_0.MouseMove += PicTransformSizeVideo_MouseMove;
            this.PicAssistedCapture_1.MouseMove += PicTransformSizeVideo_MouseMove;

            this.PicAssistedCapture_0.DoubleClick += PicTransformSizeVideo_DoubleClick;
            this.PicAssistedCapture_1.DoubleClick += PicTransformSizeVideo_DoubleClick;

            // Hover effects for the close and re-login pictures swap between their "move" and "up"
            // images.
            this.PicClose_p.MouseMove += PicClose_p_MouseMove;
            this.PicClose_p.MouseLeave += PicClose_p_MouseLeave;

            this.PicShiftRegistration_p.MouseMove += PicShiftRegistration_p_MouseMove;
            this.PicShiftRegistration_p.MouseLeave += PicShiftRegistration_p_MouseLeave;

            // Side-bar picture toggles the slide-out panel; its Tag holds the open state.
            this.picSideBar.Click += picSideBar_Click;

            // These visibility handlers position each pop-up only when it becomes visible, so code
            // elsewhere just sets Visible and gets the layout for free.
            grpZBCarPlaceNum.VisibleChanged += grpZBCarPlaceNum_VisibleChanged;
            grpTalkNO1.VisibleChanged += grpTalkNO1_VisibleChanged;
            pnlTalkNO2.VisibleChanged += pnlTalkNO2_VisibleChanged;
            grpReservationCar.VisibleChanged += grpReservationCar_VisibleChanged;
            // Message panel starts hidden with a fixed size of 510x110 at (918, 304).
            pnlMessage.Size = new Size(510, 110);
            pnlMessage.Location = new Point(918, 304);
            pnlMessage.Visible = false;       
        }
        /// <summary>
        /// Toggles the slide-out panel, keeping the state in the picture's Tag as 0 (hidden) or 1
        /// (shown).
        /// </summary>
        private void picSideBar_Click(object sender, EventArgs e)
        {
            PictureBox obj = sender as PictureBox;
            if (obj != null)
            {
                // A null Tag counts as 0, so the first click shows the panel.
                if (obj.Tag == null)
                {
                    obj.Tag = 0;
                }
                // Comparing Tag as a string works for the boxed ints 0 and 1 written here as well
                // as a string Tag set in the designer.
                if (obj.Tag.ToString() == "0")
                {
                    obj.Image = Properties.Resources.T16D_Sidebar_right;//显示侧边栏
                    // The panel goes to the same point, (913, 745), in both branches; only
                    // visibility, z-order and the arrow image differ.
                    pnlSlideBar.Location = new Point(913, 745);
                    pnlSlideBar.Visible = true;
                    pnlSlideBar.BringToFront();
                    obj.Tag = 1;
                }
                else
                {
                    obj.Image = Properties.Resources.T16D_Sidebar_left;//隐藏侧边栏
                    pnlSlideBar.Location = new Point(913, 745);
                    pnlSlideBar.Visible = false;
                    pnlSlideBar.BringToFront();
                    obj.Tag = 0;
                }
            }
        }
        /// <summary>
        /// Mouse-leave and mouse-move image swaps form a plain hover effect; there is no pressed
        /// state.
        /// </summary>
        private void PicShiftRegistration_p_MouseLeave(object sender, EventArgs e)
        {
            this.PicShiftRegistration_p.Image = Properties.Resources.T16D_ReLogin_up;
        }

        private void PicShiftRegistration_p_MouseMove(object sender, MouseEventArgs e)
        {
            this.PicShiftRegistration_p.Image = Properties.Resources.T16D_ReLogin_move;
        }

        private void PicClose_p_MouseLeave(object sender, EventArgs e)
        {
            this.PicClose_p.Image = Properties.Resources.T16D_Close_up;
        }

        private void PicClose_p_MouseMove(object sender, EventArgs e)
        {
            this.PicClose_p.Image = Properties.Resources.T16D_Close_move;
        }
        /// <summary>
        /// Grows a hovered overlay box from its thumbnail to 438x328 at the top-left of its
        /// quadrant; while a box is maximized it does nothing.
        /// </summary>
        private void PicTransformSizeVideo_MouseMove(object sender, EventArgs e)
        {
            if (!GetIsDeputyCameraMax)
            {
                PictureBox obj = sender as PictureBox;
                int result;

                // Tag must parse as an int; a non-numeric Tag leaves the box untouched, and an int
                // outside 0–3 still resizes it but keeps its location.
                if (int.TryParse(obj.Tag.ToString(), out result))
                {
                    switch (result)
                    {
                        // Quadrant origins are 16 or 470 across and 80 or 476 down; for example
                        // Tag 3 puts the box at (470, 476).
                        case 0://左上角    
                            obj.Location = new Point(16, 80);
                            break;
                        case 1://右上角
                            obj.Location = new Point(470, 80);
                            break;
                        case 2://左下角
                            obj.Location = new Point(16, 476);
                            break;
                        case 3://右下角
                            obj.Location = new Point(470, 476);
                            break;
                    }
                    // 438x328 is also the width cut-off in the double-click handler, so a hovered
                    // box counts as not yet maximized.
                    obj.Size = new Size(438, 328);
                    // Brought to front so the grown box covers the main video beneath it.
                    obj.BringToFront();
                }
            }
        }

        /// <summary>
        /// Shrinks an overlay box back to a 91x71 thumbnail when the mouse leaves; skipped while a
        /// box is maximized so the full view stays put.
        /// </summary>
        private void PicTransformSizeVideo_MouseLeave(object sender, EventArgs e)
        {
            if (!GetIsDeputyCameraMax)
            {
                PictureBox obj = sender as PictureBox;
                // Hidden while its size and location change and shown again at the end, so both
                // changes appear together.
                obj.Visible = false;
                int result;

                if (int.TryParse(obj.Tag.ToString(), out result))
                {
                    // Thumbnails sit at the lower-right of the hovered area: for Tag 0 the 438x328
                    // box at (16, 80) ends at (454, 408), and the 91x71 thumbnail at (362, 337)
                    // ends at (453, 408).
                    obj.Size = new Size(91, 71);
                    switch (result)
                    {
                        case 0://左上角    
                            // Thumbnail origins are 362 or 816 across and 337 or 733 down, the
                            // hover origins shifted by +346 and +257.
                            obj.Location = new Point(362, 337);
                            break;
                        case 1://右上角
                            obj.Location = new Point(816, 337);
                            break;
                        case 2://左下角
                            obj.Location = new Point(362, 733);
                            break;
                        case 3://右下角
                            obj.Location = new Point(816, 733);
                            break;
                    }
                }
                obj.Visible = true;
            }
        }

        /// <summary>
        /// Toggles a box between full-form view and the 438x328 quadrant size, using the width to
        /// tell which state it is in.
        /// </summary>
        private void PicTransformSizeVideo_DoubleClick(object sender, EventArgs e)
        {
            PictureBox obj = sender as PictureBox;
            obj.Visible = false;
            // Any width up to 438 counts as not maximized, so both a 91-wide thumbnail and a
            // hovered 438-wide box grow to full size.
            if (obj.Width <= 438)
            {
                // Full view is 1442x902 at (0, 0); setting the flag stops the hover handlers from
                // resizing it.
                obj.Width = 1442;
                obj.Height = 902;
                GetIsDeputyCameraMax = true;
                obj.BringToFront();

                // Current location is saved before moving to (0, 0) so the restore branch can put
                // it back. Example: a hovered Tag 0 box at (16, 80) saves (16, 80), goes full
                // size, and a second double-click returns it to 438x328 at (16, 80).
                GetOldVideoPointByLocation = obj.Location;
                obj.Location = new Point(0, 0);

            }
            else
            {
                // Restore always goes to 438x328, not to the thumbnail; for an overlay box the
                // next mouse leave then shrinks it to 91x71.
                obj.Width = 438;
                obj.Height = 328;
                GetIsDeputyCameraMax = false;
                obj.Location = GetOldVideoPointByLocation;
                // Main video boxes go behind the other controls again so the overlays and controls
                // drawn over them stay visible; overlay boxes keep their z-order.
                if (obj.Name.Contains("PicNetWorkVideo"))
                {
                    obj.SendToBack();
                }
            }
            obj.Visible = true;
        }

        /// <summary>
        /// When the first talk group becomes visible it takes the exact location and size of
        /// tabControl2 and is brought in front of it.
        /// </summary>
        private void grpTalkNO1_VisibleChanged(object sender, EventArgs e)
        {
            GroupBox obj = sender as GroupBox;
            if (obj != null && obj.Visible)
            {
                grpTalkNO1.Location = tabControl2.Location;
                grpTalkNO1.Size = tabControl2.Size;
                grpTalkNO1.BringToFront();
            }
        }
        /// <summary>
        /// When shown, the group is laid over the remaining-space box and its text box is filled
        /// with the current value of Model.PubVal.iZBParkingSpace.
        /// </summary>
        private void grpZBCarPlaceNum_VisibleChanged(object sender, EventArgs e)
        {
            GroupBox obj = sender as GroupBox;
            if (obj != null && obj.Visible)
            {
                grpZBCarPlaceNum.Location = gRemainingParkingSpace.Location;
                // Read fresh each time the group becomes visible, so reopening it shows the latest
                // value instead of an old edit.
                txtZengBuCarPalceNum.Text = Convert.ToInt32(Model.PubVal.iZBParkingSpace).ToString();
                grpZBCarPlaceNum.BringToFront();
            }           
        }
      
        /// <summary>
        /// Switches the remaining-space box between two layouts: while the reservation group is
        /// visible it copies that group's size and label font and position; otherwise it goes back
        /// to fixed values.
        /// </summary>
        private void grpReservationCar_VisibleChanged(object sender, EventArgs e)
        {
            GroupBox obj = sender as GroupBox;
            if (obj != null && obj.Visible)
            {
                gRemainingParkingSpace.Size = grpReservationCar.Size;
                lblRemainCar.Font = lblReservationCar.Font;
                lblRemainCar.Location = new Point(lblReservationCar.Location.X, lblReservationCar.Location.Y);

            }
            else
            {
                // Default layout: 188x100 box, label in 宋体 36 pt bold at (33, 24).
                gRemainingParkingSpace.Size = new Size(188, 100);
                lblRemainCar.Font = new Font("宋体", 36, FontStyle.Bold);
                lblRemainCar.Location = new Point(33, 24);
            }
        }
        /// <summary>
        /// The second talk panel is placed at tabControl2's location with a fixed 511x320 size,
        /// unlike grpTalkNO1, which copies the tab control's size.
        /// </summary>
        private void pnlTalkNO2_VisibleChanged(object sender, EventArgs e)
        {
            Panel obj = sender as Panel;
            if (obj != null && obj.Visible)
            {
                pnlTalkNO2.Location = tabControl2.Location;
                pnlTalkNO2.Size = new Size(511, 320);
                pnlTalkNO2.BringToFront();
            }
        }


        /// <summary>
        /// Overrides that expose this layout's designer fields to code written against the base
        /// type; getters return the field and setters replace only the field reference, not the
        /// control in the form's Controls collection.
        /// </summary>
        public override PictureBox PicNetWorkVideo0
        {
            get
            {
                return this.PicNetWorkVideo_0;
            }
            set
            {
                this.PicNetWorkVideo_0 = value;
            }
        }
        public override PictureBox PicNetWorkVideo1
        {
            get
            {
                return this.PicNetWorkVideo_1;
            }
            set
            {
                this.PicNetWorkVideo_1 = value;
            }
        }
        public override PictureBox PicNetWorkVideo2
        {
            get
            {
                return this.PicNetWorkVideo_2;
            }
            set
            {
                this.PicNetWorkVideo_2 = value;
            }
        }
        public override PictureBox PicNetWorkVideo3
        {
            get
            {
                return this.PicNetWorkVideo_3;
            }
            set
            {
                this.PicNetWorkVideo_3 = value;
            }
        }

        /// <summary>
        /// Same pattern for the four license-plate boxes.
        /// </summary>
        public override PictureBox PicLicensePlate0
        {
            get
            {
                return this.PicLicensePlate_0;
            }
            set
            {
                this.PicLicensePlate_0 = value;
            }
        }
        public override PictureBox PicLicensePlate1
        {
            get
            {
                return this.PicLicensePlate_1;
            }
            set
            {
                this.PicLicensePlate_1 = value;
            }
        }
        public override PictureBox PicLicensePlate2
        {
            get
            {
                return this.PicLicensePlate_2;
            }
            set
            {
                this.PicLicensePlate_2 = value;
            }
        }
        public override PictureBox PicLicensePlate3
        {
            get
            {
                return this.PicLicensePlate_3;
            }
            set
            {
                this.PicLicensePlate_3 = value;
            }
        }


        /// <summary>
        /// Same pattern for the overlay boxes, the ones with hover and double-click resizing.
        /// </summary>
        public override PictureBox PicDeputyCamera0
        {
            get
            {
                return this.PicDeputyCamera_0;
            }
            set
            {
                this.PicDeputyCamera_0 = value;
            }
        }
        public override PictureBox PicDeputyCamera1
        {
            get
            {
                return this.PicDeputyCamera_1;
            }
            set
            {
                this.PicDeputyCamera_1 = value;
            }
        }
        public override PictureBox PicDeputyCamera2
        {
            get
            {
                return this.PicDeputyCamera_2;
            }
            set
            {
                this.PicDeputyCamera_2 = value;
            }
        }

    }
}
