/*
 * Declares the fields of one part of the partial form class ParkingOnlineMonitoringByStandard,
 * grouped by region. They cover capture and video picture boxes, per-lane buttons, lamps and check
 * boxes, entry and exit record grids with their columns, re-login controls, talkback and robot
 * status tabs, charge labels and a status strip. No field has an initializer, so each
 * reference-type field is null until assigned, and the Point field starts at its default. Many
 * controls come in sets that share a suffix from 0 to 3, so code can pick the matching member of
 * each set with one index.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Web;
using System.Windows.Forms;

using AopSdk;

using BLL;

using CRFramework.Log;

using F2FPayDll;

using LitJson;

using LY.Remote.CoreDLL;

using MaterialSkin.Controls;

using Model;
using Model.Carpark;
using Model.Member;


using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

using NSIP;

using PayPlatform.Wechat.Demo;

using NORDEVEL.Core.SdkDLL;

using UI.Device;
using UI.Member;
using UI.Param;
using UI.Parking.OnlineMonitoring;
using UI.reportforms;
using UI.Role;
using UI.Sys;

using VerifySign.alipay;


namespace UI.Parking
{
    public partial class ParkingOnlineMonitoringByStandard : IViewControls
    {
        #region 变量
        /// <summary>
        /// Point is a struct, so before any assignment this holds Point.Empty (0, 0) rather than
        /// null, and a reader cannot tell "never set" apart from a real location at the origin.
        /// </summary>
        Point GetOldVideoPointByLocation;
        /// <summary>
        /// Null until assigned. Bitmap implements IDisposable, so the code that replaces this
        /// reference also decides what happens to the previous image.
        /// </summary>
        Bitmap GetBaseImage;
        #endregion
        #region 辅助抓拍
        /// <summary>
        /// The assisted-capture boxes come as a pair with suffixes 0 and 1, unlike the four-member
        /// sets below, so an index of 2 or 3 has no matching box here.
        /// </summary>
        private System.Windows.Forms.PictureBox PicAssistedCapture_1;
        private System.Windows.Forms.PictureBox PicAssistedCapture_0;        
        #endregion
        #region 报表定义
        /// <summary>
        /// Value labels such as lblOutCar and lblRemainCar are interleaved with lblTCSI caption
        /// labels. Field declaration order has no effect on where controls appear, so this order
        /// says nothing about the screen layout.
        /// </summary>
        private System.Windows.Forms.Label lblOutCar;
        private System.Windows.Forms.Label lblTCSI26;
        private System.Windows.Forms.Label lblRemainCar;
        private System.Windows.Forms.Label lblStoreCar;
        private System.Windows.Forms.Label lblTCSI25;
        private System.Windows.Forms.Label lblTempCar;
        private System.Windows.Forms.Label lblTCSI22;
        private System.Windows.Forms.Label lblfreeCar;
        private System.Windows.Forms.Label lblTCSI24;
        private System.Windows.Forms.Label lblMonthCar;
        private System.Windows.Forms.Label lblTCSI21;
        /// <summary>
        /// C# identifiers are case-sensitive, so LblOpen here and lblMoney or LblRsNo elsewhere
        /// must be written with exactly this casing or the code will not compile.
        /// </summary>
        private System.Windows.Forms.Label LblOpen;
        private System.Windows.Forms.Label lblTCSI23;
        /// <summary>
        /// Lbl_Channel0 to Lbl_Channel3 share their suffixes with the other four-member sets. For
        /// index 2 the set is Lbl_Channel2, PicLicensePlate_2, TxtCarNo2, CmdOpen2, CmdClose2,
        /// btnManual2, picLampOpen2, picLampClose2, ckbOverhaul2 and btnGateOpen2.
        /// </summary>
        private System.Windows.Forms.Label Lbl_Channel0;
        private System.Windows.Forms.Label Lbl_Channel1;
        private System.Windows.Forms.Label Lbl_Channel2;
        private System.Windows.Forms.Label Lbl_Channel3;
        private System.Windows.Forms.Label LblTempNum;
        private System.Windows.Forms.TextBox txtInUser1;
        private System.Windows.Forms.Label label44;
        private System.Windows.Forms.TextBox txtInGateName1;
        private System.Windows.Forms.Label label46;
        private System.Windows.Forms.TextBox txtCPH00;
        private System.Windows.Forms.Label label48;
        /// <summary>
        /// The grid is declared here, but its columns (CPH through dataGridViewTextBoxColumn3) are
        /// declared under a later region. A column appears in a grid only once it is added to that
        /// grid's Columns collection, which declaring the field does not do.
        /// </summary>
        private MaterialSkin.Controls.DataGridViewEx dgvInCarRecords;
        #endregion
        #region 出场记录控件定义
        /// <summary>
        /// These exit-side fields parallel the entry-side txtInUser1, txtInGateName1 and txtCPH00,
        /// but their suffixes differ, so the two sides cannot be paired by a shared index.
        /// </summary>
        private System.Windows.Forms.TextBox txtOutUser;
        private System.Windows.Forms.TextBox txtOutGateName;
        private System.Windows.Forms.Label label40;
        private System.Windows.Forms.TextBox txtCPH11;
        private System.Windows.Forms.Label label38;
        private MaterialSkin.Controls.DataGridViewEx dgvOutCarRecords;
        #endregion
        #region 网络视频
        /// <summary>
        /// Four video boxes indexed 0 to 3, parallel to the plate boxes PicLicensePlate_0 to
        /// PicLicensePlate_3.
        /// </summary>
        private System.Windows.Forms.PictureBox PicNetWorkVideo_0;
        private System.Windows.Forms.PictureBox PicNetWorkVideo_1;
        private System.Windows.Forms.PictureBox PicNetWorkVideo_2;
        private System.Windows.Forms.PictureBox PicNetWorkVideo_3;
        private System.Windows.Forms.Label label42;
        private System.Windows.Forms.Label lblCarNo;
        private System.Windows.Forms.Label label13;
        #endregion
        #region 重新登陆定义
        /// <summary>
        /// The re-login group holds a user combo box, a password text box and the panel
        /// PnlReLogin_p. The _p suffix on several fields is only part of their names and has no
        /// meaning to the language.
        /// </summary>
        private System.Windows.Forms.ComboBox cmbUserNO;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.TextBox txtPassWord;
        private System.Windows.Forms.Label label31;
        private System.Windows.Forms.Label lblReLoginUNo;
        private System.Windows.Forms.Panel PnlReLogin_p;
        private System.Windows.Forms.PictureBox PicShiftRegistration_p;
        private System.Windows.Forms.PictureBox PicReLoginClose_p;
        private System.Windows.Forms.PictureBox PicClose_p;
        private System.Windows.Forms.ComboBox comboBox2;
        /// <summary>
        /// cmbUnlicensedCarIn and cmbUnlicensedCarOut form an in/out pair, like cmbCarIn and
        /// cmbCarOut, which are declared in other regions.
        /// </summary>
        private System.Windows.Forms.ComboBox cmbUnlicensedCarIn;
        private System.Windows.Forms.ComboBox cmbUnlicensedCarOut;
        #endregion
        #region 定义车牌
        /// <summary>
        /// 第一个车牌照片控件
        /// </summary>
        private System.Windows.Forms.PictureBox PicLicensePlate_0;
        /// <summary>
        /// 第二个车牌照片控件
        /// </summary>
        private System.Windows.Forms.PictureBox PicLicensePlate_1;
        /// <summary>
        /// 第四个车牌照片控件
        /// </summary>
        private System.Windows.Forms.PictureBox PicLicensePlate_3;
        /// <summary>
        /// 第三个车牌照片控件
        /// </summary>
        private System.Windows.Forms.PictureBox PicLicensePlate_2;
        #endregion
        #region 定义按钮
        /// <summary>
        /// The open, close and manual buttons are declared out of index order, so match them by
        /// suffix rather than by position. Index 3, for example, gives CmdOpen3, CmdClose3 and
        /// btnManual3.
        /// </summary>
        private MaterialSkin.Controls.ButtonEx CmdOpen0;
        private MaterialSkin.Controls.ButtonEx CmdClose0;
        private MaterialSkin.Controls.ButtonEx CmdOpen1;
        private MaterialSkin.Controls.ButtonEx btnManual0;
        private MaterialSkin.Controls.ButtonEx CmdClose1;
        private MaterialSkin.Controls.ButtonEx btnManual1;
        private MaterialSkin.Controls.ButtonEx btnManual2;
        private MaterialSkin.Controls.ButtonEx CmdClose2;
        private MaterialSkin.Controls.ButtonEx CmdOpen2;
        private MaterialSkin.Controls.ButtonEx btnManual3;
        private MaterialSkin.Controls.ButtonEx CmdClose3;
        private MaterialSkin.Controls.ButtonEx CmdOpen3;
        /// <summary>
        /// The tab pages named tabPageTCSI1 to tabPageTCSI7 are spread across several regions. A
        /// TabPage shows only after it is added to a TabControl's TabPages collection, and its
        /// position there, not its suffix, sets the tab order.
        /// </summary>
        private System.Windows.Forms.TabControl TabControlStatusInformation_p;
        private System.Windows.Forms.TabPage tabPageTCSI2;
        private System.Windows.Forms.TabPage tabPageTCSI3;
        private System.Windows.Forms.GroupBox gRemainingParkingSpace;
        private MaterialSkin.Controls.ButtonEx btnUnPreCPH;
        private MaterialSkin.Controls.ButtonEx btnNoInCPH;
        private MaterialSkin.Controls.ButtonEx btnNoOutCPH;
        private MaterialSkin.Controls.ButtonEx btnNoCardOut;
        private MaterialSkin.Controls.ButtonEx buttonX3;
        private MaterialSkin.Controls.ButtonEx btnBlacklistedVehicles;
        private MaterialSkin.Controls.ButtonEx btnMonthTime;
        private MaterialSkin.Controls.ButtonEx btnInPark;
        private MaterialSkin.Controls.ButtonEx btnCarCharge;
        private MaterialSkin.Controls.ButtonEx btnChangeLogin;
        /// <summary>
        /// A second tab control with its own two pages, separate from
        /// TabControlStatusInformation_p.
        /// </summary>
        private System.Windows.Forms.TabControl tabControl2;
        private System.Windows.Forms.TabPage tabPage3;
        private System.Windows.Forms.TabPage tabPage4;
        /// <summary>
        /// btnRefresh0 and btnRefresh1 form a two-member set, matching the two tabs tabPage3 and
        /// tabPage4 in count only.
        /// </summary>
        private MaterialSkin.Controls.ButtonEx btnRefresh0;
        private MaterialSkin.Controls.ButtonEx btnRefresh1;
        private System.Windows.Forms.Label lblShowMoney;
        private MaterialSkin.Controls.ButtonEx btnLogin;
        private MaterialSkin.Controls.ButtonEx btnGiveUp;
        private MaterialSkin.Controls.ButtonEx btnPrint;
        private System.Windows.Forms.GroupBox groupBox3;
        /// <summary>
        /// Plate-number text boxes indexed 0 to 3. A TextBox's Text is a plain string, so any
        /// format rule on plate numbers must be enforced where the text is read.
        /// </summary>
        private System.Windows.Forms.TextBox TxtCarNo0;
        private System.Windows.Forms.TextBox TxtCarNo1;
        private System.Windows.Forms.TextBox TxtCarNo2;
        private System.Windows.Forms.TextBox TxtCarNo3;
        private System.Windows.Forms.PictureBox picSmall;
        private System.Windows.Forms.Label LblSumMoney;
        private System.Windows.Forms.Label lblTCSI16;
        private System.Windows.Forms.ComboBox cmbInUser;
        private System.Windows.Forms.ComboBox cmbOutUser;
        private System.Windows.Forms.ComboBox cmbInGateName;
        private System.Windows.Forms.ComboBox cmbOutGateName;
        private System.Windows.Forms.ComboBox cmbCarOut;
        private MaterialSkin.Controls.ButtonEx btnPreCPH;
        #endregion
        #region 入场记录控件定义
        /// <summary>
        /// cmbCarIn is declared in the entry-record region, while its partner cmbCarOut is declared
        /// among the buttons.
        /// </summary>
        private System.Windows.Forms.ComboBox cmbCarIn;
        /// <summary>
        /// The field name of a DataGridViewTextBoxColumn does not bind it to data. Its
        /// DataPropertyName does, so renaming a field here does not change which data member a
        /// column shows.
        /// </summary>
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
        /// <summary>
        /// The numbered columns are spread across regions: number 3 here, numbers 1, 2 and 4 to 16
        /// in the exit region, number 18 in the talkback region and number 17 near the end. The
        /// number does not show which grid owns a column.
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        #endregion
        #region 出场记录控件定义
        /// <summary>
        /// These columns go with the exit grid dgvOutCarRecords. Names such as SFJE, YSJE and the
        /// Overtime set are used as they stand.
        /// </summary>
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
        /// <summary>
        /// The reservation group box and its label are declared in the exit-record region even
        /// though they are not grid columns.
        /// </summary>
        private System.Windows.Forms.GroupBox grpReservationCar;
        private System.Windows.Forms.Label lblReservationCar;
        #endregion
        #region 道闸灯状态
        /// <summary>
        /// Each lane index has one open lamp and one close lamp. Index 1, for example, pairs
        /// picLampOpen1 with picLampClose1.
        /// </summary>
        private System.Windows.Forms.PictureBox picLampOpen0;
        private System.Windows.Forms.PictureBox picLampOpen1;
        private System.Windows.Forms.PictureBox picLampOpen2;
        private System.Windows.Forms.PictureBox picLampOpen3;
        private System.Windows.Forms.PictureBox picLampClose0;
        private System.Windows.Forms.PictureBox picLampClose1;
        private System.Windows.Forms.PictureBox picLampClose2;
        private System.Windows.Forms.PictureBox picLampClose3;
        #endregion
        #region 副高拍
        /// <summary>
        /// Declared in reverse order, from 3 down to 0. The suffix, not the position, gives the
        /// index.
        /// </summary>
        private System.Windows.Forms.PictureBox PicDeputyCamera_3;
        private System.Windows.Forms.PictureBox PicDeputyCamera_2;
        private System.Windows.Forms.PictureBox PicDeputyCamera_1;
        private System.Windows.Forms.PictureBox PicDeputyCamera_0;
        /// <summary>
        /// This region also contains nested regions for the talkback client grid and the call
        /// panel, plus the per-lane btnGateOpen set, which is separate from CmdOpen.
        /// </summary>
        private System.Windows.Forms.TabPage tabPageTCSI4;        
        #region 视频对讲客户端连接状态
        private MaterialSkin.Controls.DataGridViewEx dgClientsConnInfo;
        #endregion
        #region 对讲界面
        /// <summary>
        /// pnlTalkNO2 is a Panel, while the other talk UI, grpTalkNO1, is a GroupBox. The two are
        /// distinct containers with separate buttons.
        /// </summary>
        private System.Windows.Forms.Panel pnlTalkNO2;
        private MaterialSkin.Controls.ButtonEx btnHandUp;
        private MaterialSkin.Controls.ButtonEx btnRefuse;
        private MaterialSkin.Controls.ButtonEx btnAccept;
        private System.Windows.Forms.Label lblCallCount;
        private System.Windows.Forms.Label label54;
        /// <summary>
        /// txtBoxTalkID and txtBoxPeerIp are Labels despite the txtBox prefix. They show Text but
        /// do not take user input.
        /// </summary>
        private System.Windows.Forms.Label txtBoxTalkID;
        #endregion
        private System.Windows.Forms.Label lblGateName;
        private System.Windows.Forms.Label txtBoxPeerIp;
        /// <summary>
        /// A fourth four-member button set indexed 0 to 3, parallel to CmdOpen0 to CmdOpen3 but a
        /// different field for each lane.
        /// </summary>
        private MaterialSkin.Controls.ButtonEx btnGateOpen0;
        private MaterialSkin.Controls.ButtonEx btnGateOpen1;
        private MaterialSkin.Controls.ButtonEx btnGateOpen2;
        private MaterialSkin.Controls.ButtonEx btnGateOpen3;
        #endregion
        #region 程序版本及加密服务端接入界面回调
        /// <summary>
        /// Version and connection status labels. lblTcpConn and lblMQConn each hold a status text,
        /// with lblTCSI captions beside them.
        /// </summary>
        private System.Windows.Forms.TabPage tabPageTCSI5;
        private System.Windows.Forms.Label lblUpdateTime;
        private System.Windows.Forms.Label lblMiddlewareVersion;
        private System.Windows.Forms.Label lblTCSI44;
        private System.Windows.Forms.Label lblTCSI43;
        private System.Windows.Forms.Label lblTcpConn;
        private System.Windows.Forms.Label lblTCSI42;
        private System.Windows.Forms.Label lblTCSI41;
        private System.Windows.Forms.Label lblMQConn;
        #endregion
        #region 实时收费显示以及余位显示界面
        /// <summary>
        /// ElementHost is the Windows Forms control that hosts a WPF element through its Child
        /// property. rollingBoard1 is declared beside it.
        /// </summary>
        private System.Windows.Forms.Integration.ElementHost elementHost1;
        private UI.CR.RollingBoard rollingBoard1;
        #endregion
        #region 收费明细
        /// <summary>
        /// The charge detail tab pairs value labels such as lblMoney, lblXJPay, lblOnlinePay and
        /// lblDiscount with lblTCSI captions. label4 is the one caption here without the lblTCSI
        /// prefix.
        /// </summary>
        private System.Windows.Forms.TabPage tabPageTCSI1;
        private System.Windows.Forms.Label lblbuckleMoney;
        private System.Windows.Forms.Label lblTCSI09;
        private System.Windows.Forms.Label lblMoney;
        private System.Windows.Forms.Label lblTCSI01;
        private System.Windows.Forms.Label LblRsNo;
        private System.Windows.Forms.Label lblTCSI07;
        private System.Windows.Forms.Label LblRsName;
        private System.Windows.Forms.Label lblTCSI02;
        private System.Windows.Forms.Label lblcard;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label lblDeptName;
        private System.Windows.Forms.Label lblTCSI03;        
        private System.Windows.Forms.Label lblcardModel;
        private System.Windows.Forms.Label lblinDateTime;
        private System.Windows.Forms.Label lblTCSI04;
        private System.Windows.Forms.Label lblTCSI05;
        private System.Windows.Forms.Label lbloutDateTime;
        private System.Windows.Forms.Label lblTCSI08;
        private System.Windows.Forms.Label lblXJPay;
        private System.Windows.Forms.Label lblSumYSJE;
        private System.Windows.Forms.Label lblTCSI13;
        private System.Windows.Forms.Label lblTCSI15;
        private System.Windows.Forms.Label lblTCSI14;
        private System.Windows.Forms.Label lblTCSI12;
        private System.Windows.Forms.Label lblTCSI11;
        private System.Windows.Forms.Label lblOtherPay;
        private System.Windows.Forms.Label lblOnlinePay;
        private System.Windows.Forms.Label lblDiscount;
        #endregion
        /// <summary>
        /// This group box and text box are outside any region. Because a TextBox's Text is a
        /// string, a place count read from it must be parsed, and empty or non-numeric text has to
        /// be handled there.
        /// </summary>
        private System.Windows.Forms.GroupBox grpZBCarPlaceNum;
        private System.Windows.Forms.TextBox txtZengBuCarPalceNum;
        #region 机器人设备运行状态
        /// <summary>
        /// The robot device status tab with its own grid.
        /// </summary>
        private System.Windows.Forms.TabPage tabPageTCSI6;
        private MaterialSkin.Controls.DataGridViewEx dgRobotDeviceInfo;
        #endregion
        #region 视频对讲信息
        private System.Windows.Forms.TabPage tabPageTCSI7;
        /// <summary>
        /// The talkback grid's columns follow it, from CtrlNumber to IntercomIP. Their order here
        /// does not set their display order in the grid.
        /// </summary>
        private MaterialSkin.Controls.DataGridViewEx dgvTalkback;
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
        #endregion
        #region 电话状态下的菜单
        /// <summary>
        /// The phone-state menu has four tip labels and three buttons, separate from the accept,
        /// refuse and hang-up buttons on pnlTalkNO2.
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
        #endregion
        /// <summary>
        /// One CheckBox per lane index, from 0 to 3. Each exposes a bool Checked value.
        /// </summary>
        private System.Windows.Forms.CheckBox ckbOverhaul0;
        private System.Windows.Forms.CheckBox ckbOverhaul1;
        private System.Windows.Forms.CheckBox ckbOverhaul2;
        private System.Windows.Forms.CheckBox ckbOverhaul3;
        /// <summary>
        /// A caption and value pair declared outside any region, next to the per-lane check boxes.
        /// </summary>
        private System.Windows.Forms.Label lblTCSI06;
        private System.Windows.Forms.Label lblCarType;
        #region 状态栏定义
        /// <summary>
        /// ToolStripStatusLabel items are ToolStripItems held in statusStrip1.Items, not Controls.
        /// A search through a Controls collection, such as Controls.Find, will not return them.
        /// </summary>
        private System.Windows.Forms.Panel pnlMessage;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
        private System.Windows.Forms.ToolStripStatusLabel lblName;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel8;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel2;
        private System.Windows.Forms.ToolStripStatusLabel lblWorkCard;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel7;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel3;
        /// <summary>
        /// lblWorkDateTime0 and lblWorkDateTime1 form a two-member pair inside the status strip.
        /// </summary>
        private System.Windows.Forms.ToolStripStatusLabel lblWorkDateTime0;
        private System.Windows.Forms.ToolStripStatusLabel lblWorkDateTime1;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel4;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel6;
        private System.Windows.Forms.ToolStripStatusLabel lblSystemTime;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel9;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel5;
        private System.Windows.Forms.ToolStripStatusLabel lblDisplay;
        /// <summary>
        /// txtState is a ToolStripStatusLabel despite the txt prefix, so it only displays text.
        /// </summary>
        private System.Windows.Forms.ToolStripStatusLabel txtState;
        #endregion
        /// <summary>
        /// These columns sit outside any region. Which grid each belongs to is decided by adding it
        /// to that grid's Columns collection, not by where it is declared here.
        /// </summary>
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
        /// <summary>
        /// InOut and InOutName are separate columns with separate fields, so code using them must
        /// choose the right one by exact name.
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn InOut;
    }
}
