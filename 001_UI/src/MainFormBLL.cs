/*
 * Runs the main window of a plate-recognition parking client whose menus are an HTML page shown in
 * a WebBrowser control. LoadUI picks a skin page, and when that page finishes loading,
 * DocumentCompleted wires each menu element to a click handler and collects the elements that
 * permissions govern in listButtons. It then runs startup in order: key and expiry checks,
 * database settings and schema update, loading global settings into PubVal, login, and optionally
 * opening live monitoring. BinLevel shows or hides the collected elements for the logged-in
 * operator's group, and runs again whenever the operator changes. Two background threads and a
 * one-minute timer handle daily image cleanup, automatic restart and daily record deletion,
 * sharing static flags with the closing handler.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Data.SqlClient;
using Model;
using BLL;
using System.Data;
using System.Net.NetworkInformation;
using System.Net;
using System.Threading;
using UI.Sql;
using UI.Level;
using UI.Report;
using UI.Parking;
using UI.Personnel;
using SYBEVAN;
using UI.Language;
using UI.MngCenter;
using UI.Intercom;
using UI.Card;
using UI.Video.ZNYKTY5;
using UI.Video.ZNYKTY6;
using UI.SearchUpdateIP;
using UI.Video;

namespace UI
{
    /// <summary>
    /// 主界面业务逻辑
    /// </summary>
    public class MainFormBLL
    {
        /// <summary>
        /// Static flag shared by the login handler, the auto-close thread and MainForm_FormClosing.
        /// A value of 1 means the next FormClosing ends the process at once without asking; the
        /// closing handler resets it to 0 first.
        /// </summary>
        public static int State = 0;
        /// <summary>
        /// Set to 1 while a database-connection dialog is shown during startup. A FormClosing that
        /// arrives in that window is cancelled once without the exit prompt, and the handler clears
        /// the flag again.
        /// </summary>
        private static int autoSQL = 0;
        /// <summary>
        /// Created only when PubVal.bImageAutoDel is on. It runs AutoDelImage as a background
        /// thread, so it does not keep the process alive when the main window exits.
        /// </summary>
        private System.Threading.Thread threadAutoDelImage;
        /// <summary>
        /// Created only when nightly reopen is enabled. It runs thdAutoClose, which restarts the
        /// program once monitoring reports that it closed itself.
        /// </summary>
        private System.Threading.Thread threadAutoClose;       
        /// <summary>
        /// Created at the end of DocumentCompleted with no start delay and a 60-second period. The
        /// static field keeps a reference to the System.Threading.Timer so it is not
        /// garbage-collected while it should still fire.
        /// </summary>
        static System.Threading.Timer GetTimerClockAutoDelRecords; //定时清理数据
        /// <summary>
        /// Shared business-layer instances. GetSysPubVal, UpdateExecuteSqlFile and the startup
        /// checks reuse them instead of creating a new one per call.
        /// </summary>
        private BLL.SystemSetBLL SysSetBll = new BLL.SystemSetBLL();
        private BLL.ParkingSetBLL ParkSetBll = new BLL.ParkingSetBLL();
        /// <summary>
        /// Operation log writer. Startup, monitoring entry, image cleanup and restart errors all
        /// record their entries through it.
        /// </summary>
        private BLL.OptLogBLL log = new BLL.OptLogBLL();
        /// <summary>
        /// Every menu element whose visibility depends on permissions, filled in page order by
        /// DocumentCompleted. ADDLevel uses it to register permission rows and BinLevel to show or
        /// hide them. Elements added without a click handler can be null when the page lacks that
        /// id, so both readers skip nulls.
        /// </summary>
        private List<HtmlElement> listButtons = new List<HtmlElement>();
        /// <summary>
        /// Date of the last finished image-cleanup pass. It starts at the DateTime default (year
        /// 1), so the first check after launch always treats today as not yet cleaned.
        /// </summary>
        private DateTime dLastDelImageDate = new DateTime();
        /// <summary>
        /// Set by GetSysPubVal when this computer name had no settings row yet. After login,
        /// DocumentCompleted then opens GuideSet in first-run mode.
        /// </summary>
        private bool bStartSoft = false;
        /// <summary>
         /// 定时自动删除过期原始记录和过期无牌车记录时，同时正在执行的自动最大次数
         /// </summary>
        static int iDelRecordsMaxRunningCount = -1;
        /// <summary>
        /// 定时删除操作每24小时才执行一次，次属性记录上次执行时间；
        /// </summary>
        static System.DateTime DelRecordsTime = System.DateTime.Now.AddHours(-24);

        /// <summary>
        /// 是否正在执行自动定时删除
        /// </summary>
        static bool IsDelRecordsRunning = false;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="mainForm"></param>
        public MainFormBLL(MainForm mainForm)
        {
            // Turns off WinForms cross-thread checks, so the timer and background threads (for
            // example thdAutoClose calling MainForm.Close) can touch controls without an
            // InvalidOperationException.
            Control.CheckForIllegalCrossThreadCalls = false;

            this.MainForm = mainForm;
          
            // The handler is attached before LoadUI navigates, because Navigate returns before the
            // page is parsed; all element lookups and startup work must wait for
            // DocumentCompleted.
            this.WebBrowser = mainForm.webBrowser1;
            this.WebBrowser.DocumentCompleted += this.DocumentCompleted;
            // The closing handler decides between immediate exit, a silent cancel during database
            // setup, or a confirmation prompt, based on State and autoSQL.
            MainForm.FormClosing += new FormClosingEventHandler(MainForm_FormClosing);
           
            // The monitoring windows and the central charge window raise SendToParent with an
            // operator name, a group name and a time. RecvInfo copies those into the header labels
            // and reapplies permissions, so an operator change made inside those windows is
            // reflected on the main menu.
            ParkingMonitoring.SendToParent += new ParkingMonitoring.SendFun(RecvInfo);
            ParkingMonitoringSmall.SendToParent += new ParkingMonitoringSmall.SendFun(RecvInfo);
            ParkingCentralCharge.SendToParent += new ParkingCentralCharge.SendFun(RecvInfo);
            SystemSet.SendToParents += new SystemSet.SendSystem(RecvInfos);

            
        }
        #region 属性
        /// <summary>
        /// MainForm对象
        /// </summary>
        public MainForm MainForm { get; set; }
        /// <summary>
        /// 菜单栏
        /// </summary>
        public HtmlElement Menu { get; set; }
       
        /// <summary>
        /// 浏览器对象
        /// </summary>
        public WebBrowser WebBrowser { get; set; }
        /// <summary>
        /// 系统设置
        /// </summary>
        public HtmlElement sideBarSystem { get; set; }

        /// <summary>
        /// 操作员登录
        /// </summary>
        public HtmlElement btnLogin { get; set; }

        /// <summary>
        /// These page elements are assigned by DocumentCompleted from elements with the same id,
        /// then used for click wiring and permission display.
        /// </summary>
        public HtmlElement btnGuide { get; set; }
        public HtmlElement btnSearchIP { get; set; }
        public HtmlElement btnSystemSet { get; set; }
        public HtmlElement btnJiHao { get; set; }

        /// <summary>
        /// 权限设置
        /// </summary>
        public HtmlElement btnRightLevel { get; set; }

        /// <summary>
        /// 用户管理
        /// </summary>
        public HtmlElement btnUserManage { get; set; }

        /// <summary>
        /// 数据库备份
        /// </summary>
        public HtmlElement buttonItem6 { get; set; }
        /// <summary>
        /// 数据库还原
        /// </summary>
        public HtmlElement buttonItem7 { get; set; }
        /// <summary>
        /// 连接数据库
        /// </summary>
        public HtmlElement buttonItem8 { get; set; }
        /// <summary>
        /// 系统状态
        /// </summary>
        public HtmlElement buttonItem30 { get; set; }
        /// <summary>
        /// 修改密码
        /// </summary>
        public HtmlElement buttonItem5 { get; set; }
        /// <summary>
        /// 日志查询
        /// </summary>
        public HtmlElement buttonItem4 { get; set; }
        /// <summary>
        /// 打印设置
        /// </summary>
        public HtmlElement buttonItem2 { get; set; }
        /// <summary>
        /// 系统人员
        /// </summary>
        public HtmlElement sideBarPerson { get; set; }
        /// <summary>
        /// 部门管理
        /// </summary>
        public HtmlElement btnDept { get; set; }
                
        /// <summary>
        /// 人员管理
        /// </summary>
        public HtmlElement btnPersonnel { get; set; }
        /// <summary>
        /// 车牌发卡
        /// </summary>
        public HtmlElement sideBarCard { get; set; }
        /// <summary>
        /// 车牌发卡
        /// </summary>
        public HtmlElement btnCpdj { get; set; }
        /// <summary>
        /// 车牌有效期
        /// </summary>
        public HtmlElement btnCpyq { get; set; }
        /// <summary>
        /// Its click handler opens the download form only when both automatic plate recognition
        /// (CR.PubVal.bAutoPlateEn) and PubVal.bStart are set.
        /// </summary>
        public HtmlElement btnTjcpdown { get; set; }
                
        /// <summary>
        /// 停车场管理
        /// </summary>
        public HtmlElement sideBarParking { get; set; }
        /// <summary>
        /// 在线监控
        /// </summary>
        public HtmlElement btnParkingMonitoring { get; set; }
        /// <summary>
        /// 读取记录
        /// </summary>
        public HtmlElement btnRead { get; set; }
        /// <summary>
        /// 抬杆遥控
        /// </summary>
        public HtmlElement btnControl { get; set; }
       
        /// <summary>
        /// 停车场设置
        /// </summary>
        public HtmlElement btnParkingSet { get; set; }
        
        /// <summary>
        /// 识别率统计
        /// </summary>
        public HtmlElement buttonItem17 { get; set; }
       
        public HtmlElement btnDzset { get; set; }
        public HtmlElement btnDzcpadd { get; set; }
        public HtmlElement btnZysf { get; set; }
        public HtmlElement btnSetTjip { get; set; }
       
        public HtmlElement btnCardType { get; set; }
        public HtmlElement btnDeadline { get; set; }
        /// <summary>
        /// BinLevel rewrites this element's label depending on PubVal.bAppEnable, in addition to
        /// showing or hiding it.
        /// </summary>
        public HtmlElement btnZNYKTY5 { get; set; }
        
        public HtmlElement buttonItem40 { get; set; }
        public HtmlElement buttonItem41 { get; set; }
        public HtmlElement buttonItem42 { get; set; }
        public HtmlElement buttonItem10 { get; set; }
        public HtmlElement buttonItem12 { get; set; }
        public HtmlElement buttonItem18 { get; set; }
        #region  报表统计
        /// <summary>
        /// 报表统计
        /// </summary>
        public HtmlElement sideBarReport { get; set; }
        /// <summary>
        /// 收费统计
        /// </summary>
        public HtmlElement btnReportIssue { get; set; }
        /// <summary>
        /// 零钱统计
        /// </summary>
        public HtmlElement btnReportMoney { get; set; }
        /// <summary>
        /// 延期订单统计
        /// </summary>
        public HtmlElement btnReportPostpone { get; set; }
        /// <summary>
        /// 损失卡单统计
        /// </summary>
        public HtmlElement btnReportLoss { get; set; }
        /// <summary>
        /// 在停查询
        /// </summary>
        public HtmlElement btnReportVenue { get; set; }
        /// <summary>
        /// 出场汇总
        /// </summary>
        public HtmlElement btnReportCarCharge { get; set; }
        /// <summary>
        /// 综合分析报表
        /// </summary>
        public HtmlElement btnCollectReport { get; set; }
        #endregion
        /// <summary>
        /// 操作员id
        /// </summary>
        public HtmlElement lblOperator { get; set; }
        /// <summary>
        /// 当前权限
        /// </summary>
        public HtmlElement lblRightGroup { get; set; }
        /// <summary>
        /// 操作员登录
        /// </summary>
        public HtmlElement btnBanUserlogin { get; set; }
        /// <summary>
        /// 进出纪录
        /// </summary>
        public HtmlElement btnBanCheMoring { get; set; }
       /// <summary>
        /// 多屏监控中心
       /// </summary>
        public HtmlElement btnMultiScreenMonitoringCenter { get; set; }
        /// <summary>
        /// 关于本系统
        /// </summary>
        public HtmlElement btnBanAboutSystem { get; set; }
        /// <summary>
        /// 隐藏界面
        /// </summary>
        public HtmlElement btnBanMinimize { get; set; }
        /// <summary>
        /// 退出系统
        /// </summary>
        public HtmlElement btnBanExitSystem { get; set; }

        public HtmlElement btndelete { get; set; }
        public HtmlElement btnSelectMultipleCar { get; set; }
        public HtmlElement btnSelectDiscount { get; set; }
        public HtmlElement btnSelectVisitorCar { get; set; }
        public HtmlElement btnReplaceLogion { get; set; }
        public HtmlElement btnZNYKTY6 { get; set; }
        public HtmlElement subNav { get; set; }
        public HtmlElement btnFreeCar { get; set; }
        public HtmlElement btnHoliday { get; set; }
        public HtmlElement btnSpecialCPH { get; set; }
        /// <summary>
        /// Registered in listButtons without a click handler, so permissions can show or hide it as
        /// a menu group.
        /// </summary>
        public HtmlElement cameraManagement { get; set; }
        public HtmlElement btnBlacklist { get; set; }
        public HtmlElement btnCarBatch { get; set; }
        public HtmlElement btnLogState { get; set; }
        public HtmlElement btnCheck { get; set; }
        /// <summary>
        /// The shortcut buttons below are not added to listButtons. Each handler instead checks the
        /// display style of a related menu element, or PubVal.bCPHDJ, so that permissions still
        /// gate the shortcut.
        /// </summary>
        public HtmlElement btnKJ_SystemSet { get; set; }
        public HtmlElement btnKJ_VideoAdd { get; set; }
        public HtmlElement btnKJ_ControlIP { get; set; }
        public HtmlElement btnKJ_CheDaoSet { get; set; }
        public HtmlElement btnKJ_SetTjip { get; set; }
        public HtmlElement btnKJ_ParkingSet { get; set; }
        public HtmlElement btnKJ_ChargeSet { get; set; }
        public HtmlElement btnKJ_Cpdj { get; set; }
        public HtmlElement btnKJ_ParkingMonitoring { get; set; }
        /// <summary>
        /// Hidden by the page; DocumentCompleted shows it only when CR.PubVal.bShowBottomLogo is
        /// set.
        /// </summary>
        public HtmlElement imgBottomLogo { get; set; }

        public HtmlElement btnPersonnelOpt { get; set; }

        public HtmlElement btnIntercom { get; set; }
        public HtmlElement btnMultiScreenMonitoringCenterSet { get; set; }
        public HtmlElement btnOptTalkback { get; set; }
        #endregion


        /// <summary>
        /// 加载网页界面
        /// </summary>
        public void LoadUI()
        {
            // Skin 0 loads the default page and skin 2 a subfolder page; every other value falls
            // through to the third subfolder. The URL is built from the executable folder, so the
            // UIcar folder must sit next to the program.
            if (CR.PubVal.iSkin == 0)
            {
                this.WebBrowser.Navigate("file:\\" + Application.StartupPath + "\\UIcar\\index.html");
            }
            else if (CR.PubVal.iSkin == 2)
            {
                this.WebBrowser.Navigate("file:\\" + Application.StartupPath + "\\UIcar\\UIcarhei\\index.html");
            }
            else
            {
                this.WebBrowser.Navigate("file:\\" + Application.StartupPath + "\\UIcar\\UIcar_shenlan\\index.html");
            }
        }
        /// <summary>
        /// 加载网页完成执行
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            //获取页面上的控件
            try
            {
                #region  <车辆管理>
                //车辆管理
                cameraManagement = WebBrowser.Document.GetElementById("cameraManagement");
                // Elements added without a handler can be null here if the page has no such id;
                // only the elements with handlers fail hard.
                listButtons.Add(cameraManagement);
                //车位管理
                btnPersonnelOpt = WebBrowser.Document.GetElementById("btnPersonnelOpt");
                // Each lookup is followed at once by subscribing a handler. If the page lacks the
                // id, GetElementById returns null, this line throws, and control jumps to the
                // outer catch: it shows the message and skips the rest of startup, including
                // login.
                this.btnPersonnelOpt.Click += new HtmlElementEventHandler(btnPersonnelOpt_Click);
                listButtons.Add(btnPersonnelOpt);
                //对讲日志
                btnOptTalkback = WebBrowser.Document.GetElementById("btnOptTalkback");
                this.btnOptTalkback.Click += new HtmlElementEventHandler(btnOptTalkback_Click);
                listButtons.Add(btnOptTalkback);

                //视频监控设置
                btnMultiScreenMonitoringCenterSet = WebBrowser.Document.GetElementById("btnMultiScreenMonitoringCenterSet");
                this.btnMultiScreenMonitoringCenterSet.Click += new HtmlElementEventHandler(btnMultiScreenMonitoringCenterSet_Click);
                listButtons.Add(btnMultiScreenMonitoringCenterSet);
                //业务特殊车牌设置
                btnSpecialCPH = WebBrowser.Document.GetElementById("btnSpecialCPH");
                this.btnSpecialCPH.Click += new HtmlElementEventHandler(btnSpecialCPH_Click);
                listButtons.Add(btnSpecialCPH);

                //批量发卡
                btnCarBatch = WebBrowser.Document.GetElementById("btnCarBatch");
                this.btnCarBatch.Click += new HtmlElementEventHandler(btnCarBatch_Click);
                listButtons.Add(btnCarBatch);
                //黑名单车辆
                btnBlacklist = WebBrowser.Document.GetElementById("btnBlacklist");
                this.btnBlacklist.Click += new HtmlElementEventHandler(btnBlacklist_Click);
                listButtons.Add(btnBlacklist);
                //免费车辆
                btnFreeCar = WebBrowser.Document.GetElementById("btnFreeCar");
                this.btnFreeCar.Click += new HtmlElementEventHandler(btnFreeCar_Click);
                listButtons.Add(btnFreeCar);
              
                //摄像头管理
                btnZNYKTY5 = WebBrowser.Document.GetElementById("btnZNYKTY5");
                this.btnZNYKTY5.Click += new HtmlElementEventHandler(btnZNYKTY5_Click);
                listButtons.Add(btnZNYKTY5);
                //车辆替换
                btnReplaceLogion = WebBrowser.Document.GetElementById("btnReplaceLogion");
                this.btnReplaceLogion.Click += new HtmlElementEventHandler(btnReplaceLogion_Click);
                listButtons.Add(btnReplaceLogion);
                //删除车辆
                btndelete = WebBrowser.Document.GetElementById("btndelete");
                this.btndelete.Click += new HtmlElementEventHandler(btndelete_Click);
                listButtons.Add(btndelete);
                //多车同行
                btnSelectMultipleCar = WebBrowser.Document.GetElementById("btnSelectMultipleCar");
                this.btnSelectMultipleCar.Click += new HtmlElementEventHandler(btnSelectMultipleCar_Click);
                listButtons.Add(btnSelectMultipleCar);
                //车辆打折统计
                btnSelectDiscount = WebBrowser.Document.GetElementById("btnSelectDiscount");
                this.btnSelectDiscount.Click += new HtmlElementEventHandler(btnSelectDiscount_Click);
                listButtons.Add(btnSelectDiscount);
                //临时车辆统计
                btnSelectVisitorCar = WebBrowser.Document.GetElementById("btnSelectVisitorCar");
                this.btnSelectVisitorCar.Click += new HtmlElementEventHandler(btnSelectVisitorCar_Click);
                listButtons.Add(btnSelectVisitorCar);
                #endregion

                #region <系统设置>
                //系统设置
                sideBarSystem = WebBrowser.Document.GetElementById("sideBarSystem");
                // Sidebar and sub-navigation containers are collected with no handler, so a whole
                // group can be hidden through permissions.
                listButtons.Add(sideBarSystem);
                subNav = WebBrowser.Document.GetElementById("subNav");
                listButtons.Add(subNav);
                //操作员登录
                btnLogin = WebBrowser.Document.GetElementById("btnLogin");
                this.btnLogin.Click += new HtmlElementEventHandler(btnLogin_Click);
                listButtons.Add(btnLogin);
                //登录向导
                btnGuide = WebBrowser.Document.GetElementById("btnGuide");
                this.btnGuide.Click += new HtmlElementEventHandler(btnGuide_Click);
                listButtons.Add(btnGuide);
                //查找/更新IP
                btnSearchIP = WebBrowser.Document.GetElementById("btnSearchIP");
                this.btnSearchIP.Click += new HtmlElementEventHandler(btnSearchIP_Click);
                listButtons.Add(btnSearchIP);
                //系统设置
                btnSystemSet = WebBrowser.Document.GetElementById("btnSystemSet");
                this.btnSystemSet.Click += new HtmlElementEventHandler(btnSystemSet_Click);
                listButtons.Add(btnSystemSet);

                // Wired like the other system buttons; its handler opens the CCJiHao dialog.
                btnJiHao = WebBrowser.Document.GetElementById("btnJiHao");
                this.btnJiHao.Click += new HtmlElementEventHandler(btnJiHao_Click);
                listButtons.Add(btnJiHao);
                //权限设置
                btnRightLevel = WebBrowser.Document.GetElementById("btnRightLevel");
                this.btnRightLevel.Click += new HtmlElementEventHandler(btnRightLevel_Click);
                listButtons.Add(btnRightLevel);
                //用户管理
                btnUserManage = WebBrowser.Document.GetElementById("btnUserManage");
                this.btnUserManage.Click += new HtmlElementEventHandler(btnUserManage_Click);
                listButtons.Add(btnUserManage);

                //连接数据库
                buttonItem8 = WebBrowser.Document.GetElementById("buttonItem8");
                this.buttonItem8.Click += new HtmlElementEventHandler(buttonItem8_Click);
                listButtons.Add(buttonItem8);


                //管理员修改密码
                buttonItem5 = WebBrowser.Document.GetElementById("buttonItem5");
                this.buttonItem5.Click += new HtmlElementEventHandler(buttonItem5_Click);
                listButtons.Add(buttonItem5);
                //日志管理
                buttonItem4 = WebBrowser.Document.GetElementById("buttonItem4");
                this.buttonItem4.Click += new HtmlElementEventHandler(buttonItem4_Click);
                listButtons.Add(buttonItem4);
                //打印设置
                buttonItem2 = WebBrowser.Document.GetElementById("buttonItem2");
                this.buttonItem2.Click += new HtmlElementEventHandler(buttonItem2_Click);
                listButtons.Add(buttonItem2);
                #endregion

                #region <人员设置>
                sideBarPerson = WebBrowser.Document.GetElementById("sideBarPerson");
                listButtons.Add(sideBarPerson);
                //部门管理
                btnDept = WebBrowser.Document.GetElementById("btnDept");
                this.btnDept.Click += new HtmlElementEventHandler(btnDept_Click);
                listButtons.Add(btnDept);
                //人员管理
                btnPersonnel = WebBrowser.Document.GetElementById("btnPersonnel");
                this.btnPersonnel.Click += new HtmlElementEventHandler(btnPersonnel_Click);
                listButtons.Add(btnPersonnel);
                #endregion

                #region <车牌发卡>
                sideBarCard = WebBrowser.Document.GetElementById("sideBarCard");
                listButtons.Add(sideBarCard);
                //车牌发卡
                btnCpdj = WebBrowser.Document.GetElementById("btnCpdj");
                this.btnCpdj.Click += new HtmlElementEventHandler(btnCpdj_Click);
                listButtons.Add(btnCpdj);
                //车牌IC卡有效期
                btnCpyq = WebBrowser.Document.GetElementById("btnCpyq");
                this.btnCpyq.Click += new HtmlElementEventHandler(btnCpyq_Click);
                listButtons.Add(btnCpyq);
                //离线识别后下发
                btnTjcpdown = WebBrowser.Document.GetElementById("btnTjcpdown");
                // The only subscription in this section written without the this. prefix; it
                // behaves the same.
                btnTjcpdown.Click += new HtmlElementEventHandler(btnTjcpdown_Click);
                listButtons.Add(btnTjcpdown);
                #endregion

                #region <停车场管理>
                sideBarParking = WebBrowser.Document.GetElementById("sideBarParking");
                listButtons.Add(sideBarParking);
                //在线监控
                btnParkingMonitoring = WebBrowser.Document.GetElementById("btnParkingMonitoring");
                this.btnParkingMonitoring.Click += new HtmlElementEventHandler(btnParkingMonitoring_Click);
                listButtons.Add(btnParkingMonitoring);
                //读取记录
                btnRead = WebBrowser.Document.GetElementById("btnRead");
                this.btnRead.Click += new HtmlElementEventHandler(btnRead_Click);
                listButtons.Add(btnRead);
                //抬杆遥控
                btnControl = WebBrowser.Document.GetElementById("btnControl");
                this.btnControl.Click += new HtmlElementEventHandler(btnControl_Click);
                listButtons.Add(btnControl);
                //分机设置
                btnParkingSet = WebBrowser.Document.GetElementById("btnParkingSet");
                this.btnParkingSet.Click += new HtmlElementEventHandler(btnParkingSet_Click);
                listButtons.Add(btnParkingSet);

                //识别率统计
                buttonItem17 = WebBrowser.Document.GetElementById("buttonItem17");
                this.buttonItem17.Click += new HtmlElementEventHandler(buttonItem17_Click);
                listButtons.Add(buttonItem17);
                //车牌识别界面
                btnDzset = WebBrowser.Document.GetElementById("btnDzset");
                this.btnDzset.Click += new HtmlElementEventHandler(btnDzset_Click);
                listButtons.Add(btnDzset);
                btnDzcpadd = WebBrowser.Document.GetElementById("btnDzcpadd");
                this.btnDzcpadd.Click += new HtmlElementEventHandler(btnDzcpadd_Click);
                listButtons.Add(btnDzcpadd);
                //中央收费
                btnZysf = WebBrowser.Document.GetElementById("btnZysf");
                this.btnZysf.Click += new HtmlElementEventHandler(btnZysf_Click);
                listButtons.Add(btnZysf);
                btnSetTjip = WebBrowser.Document.GetElementById("btnSetTjip");
                this.btnSetTjip.Click += new HtmlElementEventHandler(btnSetTjip_Click);
                listButtons.Add(btnSetTjip);
                //卡类类型设置
                btnCardType = WebBrowser.Document.GetElementById("btnCardType");
                this.btnCardType.Click += new HtmlElementEventHandler(btnCardType_Click);
                listButtons.Add(btnCardType);
                //场内车辆有效期
                btnDeadline = WebBrowser.Document.GetElementById("btnDeadline");
                this.btnDeadline.Click += new HtmlElementEventHandler(btnDeadline_Click);
                listButtons.Add(btnDeadline);

                //读取归档数据库
                buttonItem41 = WebBrowser.Document.GetElementById("buttonItem41");
                this.buttonItem41.Click += new HtmlElementEventHandler(buttonItem41_Click);
                listButtons.Add(buttonItem41);
                //U盘文件更新
                buttonItem10 = WebBrowser.Document.GetElementById("buttonItem10");
                this.buttonItem10.Click += new HtmlElementEventHandler(buttonItem10_Click);
                listButtons.Add(buttonItem10);
                #endregion

                #region <报表统计>
                sideBarReport = WebBrowser.Document.GetElementById("sideBarReport");
                listButtons.Add(sideBarReport);
                //收费统计
                btnReportIssue = WebBrowser.Document.GetElementById("btnReportIssue");
                this.btnReportIssue.Click += new HtmlElementEventHandler(btnReportIssue_Click);
                listButtons.Add(btnReportIssue);
                //零钱统计
                btnReportMoney = WebBrowser.Document.GetElementById("btnReportMoney");
                this.btnReportMoney.Click += new HtmlElementEventHandler(btnReportMoney_Click);
                listButtons.Add(btnReportMoney);
                //在停查询统计
                btnReportVenue = WebBrowser.Document.GetElementById("btnReportVenue");
                this.btnReportVenue.Click += new HtmlElementEventHandler(btnReportVenue_Click);
                listButtons.Add(btnReportVenue);
                //出场汇总统计
                btnReportCarCharge = WebBrowser.Document.GetElementById("btnReportCarCharge");
                this.btnReportCarCharge.Click += new HtmlElementEventHandler(btnReportCarCharge_Click);
                listButtons.Add(btnReportCarCharge);
                //综合分析统计
                btnCollectReport = WebBrowser.Document.GetElementById("btnCollectReport");
                this.btnCollectReport.Click += new HtmlElementEventHandler(btnCollectReport_Click);
                listButtons.Add(btnCollectReport);

                #endregion

                #region <通用界面>
                //操作员
                lblOperator = WebBrowser.Document.GetElementById("lblOperator");
                //操作权限
                lblRightGroup = WebBrowser.Document.GetElementById("lblRightGroup");
                //操作员登录
                btnBanUserlogin = WebBrowser.Document.GetElementById("btnBanUserlogin");
                // The banner login button shares btnLogin_Click but is not added to listButtons,
                // so permissions never hide it.
                this.btnBanUserlogin.Click += new HtmlElementEventHandler(btnLogin_Click);
                //在线监控
                btnBanCheMoring = WebBrowser.Document.GetElementById("btnBanCheMoring");
                // The banner monitoring button shares btnParkingMonitoring_Click. ADDLevel does
                // not register it, and BinLevel maps its id onto btnParkingMonitoring's permission
                // row, so both buttons show or hide together.
                this.btnBanCheMoring.Click += new HtmlElementEventHandler(btnParkingMonitoring_Click);
                listButtons.Add(btnBanCheMoring);
                //多屏监控中心
                btnMultiScreenMonitoringCenter = WebBrowser.Document.GetElementById("btnMultiScreenMonitoringCenter");
                this.btnMultiScreenMonitoringCenter.Click += new HtmlElementEventHandler(btnMultiScreenMonitoringCenter_Click);
                listButtons.Add(btnMultiScreenMonitoringCenter);
                //关于本系统
                btnBanAboutSystem = WebBrowser.Document.GetElementById("btnBanAboutSystem");
                // About, exit and minimize are left out of listButtons and stay visible for every
                // operator.
                this.btnBanAboutSystem.Click += new HtmlElementEventHandler(btnBanAboutSystem_Click);
                //退出系统
                btnBanExitSystem = WebBrowser.Document.GetElementById("btnBanExitSystem");
                this.btnBanExitSystem.Click += new HtmlElementEventHandler(btnBanExitSystem_Click);
                //隐藏界面
                btnBanMinimize = WebBrowser.Document.GetElementById("btnBanMinimize");
                this.btnBanMinimize.Click += new HtmlElementEventHandler(btnBanMinimize_Click);
                // The log-state button is wired and collected last among the general-interface
                // elements. It opens LogStateSelect.
                btnLogState = WebBrowser.Document.GetElementById("btnLogState");
                btnLogState.Click += new HtmlElementEventHandler(btnLogState_Click);
                listButtons.Add(btnLogState);
                #endregion
                #region <在线监控>

                //多车牌识别人工终审
                btnZNYKTY6 = WebBrowser.Document.GetElementById("btnZNYKTY6");
                this.btnZNYKTY6.Click += new HtmlElementEventHandler(btnZNYKTY6_Click);
                listButtons.Add(btnZNYKTY6);

                //手机对讲
                btnIntercom = WebBrowser.Document.GetElementById("btnIntercom");
                this.btnIntercom.Click += new HtmlElementEventHandler(btnIntercom_Click);
                listButtons.Add(btnIntercom);

                //快捷按钮
                btnKJ_SystemSet = WebBrowser.Document.GetElementById("btnKJ_SystemSet");
                // Shortcut buttons are wired without listButtons. Their handlers test the style
                // that BinLevel set on the matching menu button.
                this.btnKJ_SystemSet.Click += new HtmlElementEventHandler(btnKJ_SystemSet_Click);
                btnKJ_VideoAdd = WebBrowser.Document.GetElementById("btnKJ_VideoAdd");
                this.btnKJ_VideoAdd.Click += new HtmlElementEventHandler(btnKJ_VideoAdd_Click);
                btnKJ_ControlIP = WebBrowser.Document.GetElementById("btnKJ_ControlIP");
                this.btnKJ_ControlIP.Click += new HtmlElementEventHandler(btnKJ_ControlIP_Click);
                btnKJ_CheDaoSet = WebBrowser.Document.GetElementById("btnKJ_CheDaoSet");
                this.btnKJ_CheDaoSet.Click += new HtmlElementEventHandler(btnKJ_CheDaoSet_Click);
                btnKJ_SetTjip = WebBrowser.Document.GetElementById("btnKJ_SetTjip");
                this.btnKJ_SetTjip.Click += new HtmlElementEventHandler(btnKJ_SetTjip_Click);
                btnKJ_ParkingSet = WebBrowser.Document.GetElementById("btnKJ_ParkingSet");
                this.btnKJ_ParkingSet.Click += new HtmlElementEventHandler(btnKJ_ParkingSet_Click);
                btnKJ_ChargeSet = WebBrowser.Document.GetElementById("btnKJ_ChargeSet");
                this.btnKJ_ChargeSet.Click += new HtmlElementEventHandler(btnKJ_ChargeSet_Click);
                btnKJ_Cpdj = WebBrowser.Document.GetElementById("btnKJ_Cpdj");
                this.btnKJ_Cpdj.Click += new HtmlElementEventHandler(btnKJ_Cpdj_Click);
                btnKJ_ParkingMonitoring = WebBrowser.Document.GetElementById("btnKJ_ParkingMonitoring");
                this.btnKJ_ParkingMonitoring.Click += new HtmlElementEventHandler(btnKJ_ParkingMonitoring_Click);
                // Only looked up here; the startup code further down decides whether to show it.
                imgBottomLogo = WebBrowser.Document.GetElementById("imgBottomLogo");
                #endregion


                //初始化
                CR.CR.SetDateTimeFormat();
                // PubVal.DataInit runs before the key checks and loads the revision string that
                // they rewrite.
                PubVal.DataInit();
                #region 相关支持模块初始化逻辑

                // The login form is only created after all checks pass, near the splash close
                // below.
                LoginHtml frm;
                // When CR.PubVal.bZhuCe is set, a settings file is read and handed to the
                // component, which returns a time string and fills five short values. Those values
                // set protocol, type and key flags.
                if (CR.PubVal.bZhuCe)
                {
                    // A missing file stops startup: the message is shown, ExitThread ends this
                    // thread's message loop, and the return skips everything else.
                    string strFilePathdh = "C:\\WINDOWS\\system32\\cad.dat";
                    if (!(File.Exists(strFilePathdh)))
                    {
                        MessageBox.Show("数据丢失 DH ！", "提示");
                        Application.ExitThread();
                        return;
                    }

                    string strtmp = "";
                    // Reads keys STR0 through STR20 from the ODBC section, up to 255 characters
                    // each, and concatenates them in order. A missing key contributes nothing.
                    for (int i = 0; i < 21; ++i)
                    {
                        StringBuilder result = new StringBuilder(255);
                        int readLen = CR.CR.GetPrivateProfileString("ODBC", "STR" + i.ToString(), "", result, 255, strFilePathdh);
                        strtmp += result.ToString();
                    }

                    short[] tdh = new short[5];
                    // Of the five outputs, tdh[1] becomes the protocol index, tdh[0] the type, and
                    // tdh[4] equal to 4 sets PubVal.bDogTypeEn. The returned string is kept in
                    // PubVal.strTmpInTime.
                    string tmp = ((cpi._tcc2)CR.PubVal.cpiX).strSetupDH(ref strtmp, ref tdh[0], ref tdh[1], ref tdh[2], ref tdh[3], ref tdh[4]);
                    PubVal.iXieYi = tdh[1];
                    Config.HeadIndex = tdh[1];
                    PubVal.iType = tdh[0];
                    PubVal.strTmpInTime = tmp;

                    // The fifth and sixth dot-separated parts of the revision are replaced with
                    // type and protocol. For example, with type 7 and protocol 3, "a.b.c.d.e.f"
                    // becomes "a.b.c.d.7.3". Shorter strings are rebuilt by DataInitRevision
                    // instead.
                    string[] temp = PubVal.strRevision.Split('.');
                    if (temp.Length >= 5)
                    {
                        temp[4] = PubVal.iType.ToString();
                        temp[5] = PubVal.iXieYi.ToString();
                        PubVal.strRevision = string.Join(".", temp);
                    }
                    else { PubVal.DataInitRevision(); }

                    if (tdh[4] == 4) { PubVal.bDogTypeEn = true; }

                    // Only a string that CR.IsTime accepts is checked. If the current time is past
                    // it, startup stops with a message.
                    if (CR.CR.IsTime(tmp))
                    {
                        DateTime spDateTime = System.Convert.ToDateTime(tmp);
                        if (DateTime.Now > spDateTime)
                        {
                            MessageBox.Show("系统数据溢出 DH ！", "提示");
                            Application.ExitThread();
                            return;
                        }
                    }
                }

                // Database and key checks run in their own try block. A SecurityException ends the
                // program after the registry dialog, while any other exception shows the database
                // dialog and lets startup continue to login.
                try
                {
                    // Connection settings must be loaded before DetectionSql can test the server.
                    GetDBSet();
                    Config.HeadIndex = PubVal.iXieYi;
                    LanguageXML.GetLanguage();
                    // When the server cannot be reached, autoSQL is raised so a close during the
                    // dialog is cancelled rather than prompting. After the dialog closes,
                    // ExitThread ends the program, so new settings only take effect on the next
                    // launch.
                    if (!CR.CR.DetectionSql())
                    {   
                        autoSQL = 1;
                        SplashScreen.CloseSplashScreen();
                        LoginDatabase DataBaseFrm = new LoginDatabase(true);
                        LoginDatabase.bLoad = true;
                        DataBaseFrm.ShowDialog();                        
                        Application.ExitThread();
                        autoSQL = 0;
                        return;
                    }
                    else
                    {
                        // The order matters. Tables are checked first, the update script runs
                        // against them, then GetSysPubVal reads settings (and sets bStartSoft).
                        // ADDLevel comes last, because it needs both listButtons and the
                        // permission table.
                        CheckSqlTable();
                        UpdateExecuteSqlFile();
                        GetSysPubVal();
                        ADDLevel();                        
                    }

                    // 检测数据是否加载正确
                    string SoftType = SysSetBll.GetSoftType();
                    // A soft type of "T19" is treated as a failed data load. The same database
                    // dialog is shown and the program exits afterwards.
                    if (SoftType == "T19")
                    {
                        autoSQL = 1;
                        SplashScreen.CloseSplashScreen();
                        MessageBox.Show("数据库加载错请重新创建数据库！", "数据加载出错", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        LoginDatabase DataBaseFrm = new LoginDatabase(true);
                        LoginDatabase.bLoad = true;
                        DataBaseFrm.ShowDialog();
                        Application.ExitThread();
                        autoSQL = 0;
                        return;
                    }

                    #region---不走新模式
                    // With automatic plate recognition on, key data is read through the
                    // component's open and read calls using fixed arguments. Each returns "ok" on
                    // success, and only then are the nine fields copied into PubVal.
                    if (CR.PubVal.bAutoPlateEn == true)
                    {
                        bool hg = false;
                        short hinfu = 0;

                        //  通讯参数赋值                    
                        Model.PubVal.lType = CR.PubVal.cpiX.CommStr(System.Convert.ToInt16(Model.PubVal.iXieYi));

                        {
                            // 发送字符初始化
                            string FSDataXG = "";
                            CR.PubVal.cpiX.InitData();
                            short Index = 0;
                            string byteDHMi = "3Y8Er0Qc72dF9YT4";
                            short port = 2;

                            string strret = ((cpi._tcc2)CR.PubVal.cpiX).OpenSfirm(ref Index, ref byteDHMi, ref port, ref hinfu, ref FSDataXG);
                            if (strret == "ok")
                            {
                                string[] Strtmp = new string[10];
                                short readIndex = 0;
                                string strPass = "dPr0v3OEALs5j7KC";
                                strret = ((cpi._tcc2)CR.PubVal.cpiX).ReadSfirm(ref readIndex, ref strPass, ref Strtmp[0], ref Strtmp[1], ref Strtmp[2], ref Strtmp[3], ref Strtmp[4], ref Strtmp[5], ref Strtmp[6], ref Strtmp[7], ref Strtmp[8]);
                                if (strret == "ok")
                                {
                                    // Empty fields count as "0" before conversion. Field 3 is the
                                    // protocol index, field 1 the type and field 2 the sub type;
                                    // iXieYiBak keeps a copy of the protocol read from the key.
                                    PubVal.iXieYi = Convert.ToInt32((Strtmp[3] == "" ? "0" : Strtmp[3]));
                                    Config.HeadIndex = Convert.ToInt32((Strtmp[3] == "" ? "0" : Strtmp[3]));
                                    PubVal.iType = Convert.ToInt32((Strtmp[1] == "" ? "0" : Strtmp[1]));
                                    PubVal.iXieYiBak = PubVal.iXieYi;
                                    //特殊狗
                                    PubVal.iSonType = Convert.ToInt32((Strtmp[2] == "" ? "0" : Strtmp[2]));

                                    // Fields 0 and 4 to 8 are stored as text: the time string
                                    // checked just below, then the values that decide
                                    // PubVal.bStart after this block.
                                    PubVal.strTmpInTime = Strtmp[0];
                                    PubVal.strDogPrintNum = Strtmp[4];
                                    PubVal.strDogNum = Strtmp[5];
                                    PubVal.strDogVideoType = Strtmp[6];
                                    PubVal.strDogType = Strtmp[7];
                                    PubVal.strSoftType = Strtmp[8];
                                    CR.PubVal.bZhuCe = true;
                                    CR.PubVal.bVioletdog = true;
                                    // Same expiry rule as the file branch. A time string that has
                                    // passed stops startup; one that is not a valid time is
                                    // ignored.
                                    if (CR.CR.IsTime(PubVal.strTmpInTime))
                                    {
                                        DateTime spDateTime = System.Convert.ToDateTime(PubVal.strTmpInTime);
                                        if (DateTime.Now > spDateTime)
                                        {
                                            MessageBox.Show("系统数据溢出 DH ！", "提示");
                                            Application.ExitThread();
                                            return;
                                        }
                                    }


                                    //  通讯参数赋值
                                    Model.PubVal.lType = CR.PubVal.cpiX.CommStr(System.Convert.ToInt16(Model.PubVal.iXieYi));
                                    PubVal.DataInitRevision();
                                    hg = true;

                                    #region 验证enckey
                                    // With CR.PubVal.bIsKey set, the database holds the UserMd5
                                    // value of type and sub type, each padded to three digits. For
                                    // example, type 7 and sub type 12 give "007012". The first run
                                    // stores it; a later mismatch shows error A and reopens the
                                    // database dialog.
                                    if (CR.PubVal.bIsKey)
                                    {
                                        BLL.SystemSetBLL bllSysSet = new BLL.SystemSetBLL();
                                        var currentKey = bllSysSet.GetSqlKey();
                                        var currentMd5 = SYBEVAN.CR.UserMd5(PubVal.iType.ToString().PadLeft(3, '0') + PubVal.iSonType.ToString().PadLeft(3, '0'));
                                        if (currentKey == "")
                                        {
                                            //添加
                                            bllSysSet.AddSqlKey(currentMd5);
                                        }
                                        else
                                        {
                                            if (currentKey != currentMd5)
                                            {
                                                autoSQL = 1;
                                                SplashScreen.CloseSplashScreen();
                                                MessageBox.Show("数据库加载错请联系管理员【A】！", "数据加载出错", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                                LoginDatabase DataBaseFrm = new LoginDatabase(true);
                                                LoginDatabase.bLoad = true;
                                                DataBaseFrm.ShowDialog();
                                                Application.ExitThread();
                                                autoSQL = 0;
                                            }
                                        }
                                    }
                                    #endregion
                                }
                            }
                        }
                        // bStart becomes true only when the read succeeded (hg) and the key
                        // reported soft type "9" and key type "4"; every other combination leaves
                        // it false.
                        if (PubVal.strSoftType == "9" && PubVal.strDogType == "4")
                        {
                            PubVal.bStart = hg;
                        }
                        else
                        {
                            PubVal.bStart = false;
                        }
                    }
                    else
                    {
                        // Without automatic plate recognition, Txt2Str decides bStart from the key
                        // type, type and soft type, and the bVioletdog flag is cleared.
                        bool hg = false;
                        short hinfu = 0;
                        //  通讯参数赋值
                        Model.PubVal.lType = CR.PubVal.cpiX.CommStr(System.Convert.ToInt16(Model.PubVal.iXieYi));

                        hg = CR.PubVal.cpiX.Txt2Str(Convert.ToInt16(PubVal.iDogType), ref hinfu, ref hinfu, PubVal.bDogTypeEn, Convert.ToInt16(PubVal.iType), Convert.ToInt16(PubVal.iSoftType));
                        PubVal.bStart = hg;
                        CR.PubVal.bVioletdog = false;
                    }
                    #endregion

                }
                catch (System.Security.SecurityException)
                {
                    SplashScreen.CloseSplashScreen();
                    RegistryError Frmr = new RegistryError();
                    Frmr.TopMost = true;
                    Frmr.ShowDialog();
                    Application.ExitThread();
                }
                catch (Exception ex)
                {
                    SplashScreen.CloseSplashScreen();
                    MessageBox.Show(Form.ActiveForm, ex.Message + "\r\n\r\n程序将终止！", "数据加载出错", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    LoginDatabase DataBaseFrm = new LoginDatabase(true);
                    LoginDatabase.bLoad = true;
                    DataBaseFrm.ShowDialog();
                }

                // 当应用程序版本限制标志为True时，则应为不限制版本
                if (PubVal.bAppEnable == true)
                {
                    PubVal.iXieYi = 0;
                    Config.HeadIndex = PubVal.iXieYi;
                    PubVal.DataInitRevision();
                }
                if (PubVal.bIsKZB == false)
                {
                    PubVal.iXieYi = 0;
                    Config.HeadIndex = PubVal.iXieYi;
                    PubVal.DataInitRevision();
                }

                #endregion
                // The result is stored globally. SetSysTime is only called when the database
                // server is not this machine.
                CR.PubVal.bIsLocalDB = IsLocalDB();
                if (!CR.PubVal.bIsLocalDB)
                {
                    CR.CR.SetSysTime();
                }

                // The splash screen is closed before any dialog that needs the user, so it does
                // not cover the login form.
                SplashScreen.CloseSplashScreen();
                frm = new LoginHtml();
                // Writes the restart batch file that thdAutoClose later runs, if it is not already
                // there.
                WriteVBSFile();
                LeveGroupBLL level = new LeveGroupBLL();
                CR.PubVal.bAutoReLoading = false;
                // With nightly reopen enabled, the ThisAutoClosed registry value marks a launch
                // started by the restart batch. Any value other than "0" counts as an automatic
                // restart, and it is written back as "0" so the next manual launch goes through
                // login.
                if (CR.PubVal.bAutoReOpenMonitorEveryNight)
                {
                    CR.PubVal.bAutoReLoading = (CR.CR.GetRegistry("ThisAutoClosed", "1") == "0" ? false : true);
                    CR.CR.SaveRegistry("ThisAutoClosed", "0", "");
                }
                
                DialogResult ret = DialogResult.Cancel;
                if (CR.PubVal.bAutoReLoading)
                {
                    // An automatic restart skips the login dialog and reuses the operator stored
                    // in the registry. The permission group and password are filled only if that
                    // user still exists.
                    PubVal.sUserCard = CR.CR.GetRegistry("UserNO", "Logion");
                    PubVal.sUserName = CR.CR.GetRegistry("UserName", "Logion");
                    DataTable dtU = level.GetUser(PubVal.sUserCard);
                    if (dtU.Rows.Count > 0)
                    {
                        //操作员权限编号
                        PubVal.iOperatorRightId = Convert.ToInt32(dtU.Rows[0]["UserLevel"].ToString());
                        PubVal.sUserPwd = dtU.Rows[0]["Pwd"].ToString();
                    }
                    log.Add("高清车牌管理系统", "开始优化内存");
                }
                else
                {
                    // ret stays Cancel on automatic restart, so the condition below relies on
                    // bAutoReLoading in that case.
                    ret = frm.ShowDialog();
                }

                // Either a confirmed login or an automatic restart shows the main window, applies
                // permissions and fills the operator and group labels.
                if (ret == DialogResult.OK || CR.PubVal.bAutoReLoading)
                {
                    MainForm.Text = PubVal.sCompany + "高清车牌识别管理系统";
                    frm.Dispose();
                    MainForm.Activate();
                    MainForm.Show();


                    BinLevel();

                    LeveGroupBLL LeveGroupBllr = new LeveGroupBLL();
                    this.lblOperator.SetAttribute("InnerText", PubVal.sUserName);
                    // The group name is looked up with DataTable.Select on the operator's group
                    // number. If no row matches, indexing [0] throws and the outer catch shows the
                    // message.
                    this.lblRightGroup.SetAttribute("InnerText", LeveGroupBllr.GetLevel().Tables[0].Select("GroupNo=" + PubVal.iOperatorRightId)[0]["GroupName"].ToString());
                }
                else
                {
                    // Setting State to 1 before Close makes MainForm_FormClosing exit at once
                    // instead of asking.
                    State = 1;
                    MainForm.Close();
                }


                // On a first run for this computer name, the setup guide opens right after login.
                if (bStartSoft)
                {
                    GuideSet DLfrm = new GuideSet(this.bStartSoft);
                    DLfrm.ShowDialog();
                }

                if (CR.PubVal.bShowBottomLogo)
                {
                    // Overrides the page's hidden style so the bottom logo becomes visible.
                    imgBottomLogo.Style = "display:true";
                }

                // The image-cleanup thread starts only after login. It is a background thread, so
                // it ends with the process.
                if (PubVal.bImageAutoDel)
                {
                    this.threadAutoDelImage = new System.Threading.Thread(AutoDelImage);
                    this.threadAutoDelImage.IsBackground = true;
                    this.threadAutoDelImage.Name = "threadAutoDelImage";
                    this.threadAutoDelImage.Start();
                }
                // The watcher thread for nightly restart starts only when the feature is enabled,
                // and only after login.
                if (CR.PubVal.bAutoReOpenMonitorEveryNight)
                {
                    this.threadAutoClose = new System.Threading.Thread(thdAutoClose);
                    this.threadAutoClose.IsBackground = true;
                    this.threadAutoClose.Name = "threadAutoClose";
                    this.threadAutoClose.Start();
                }
                // Open is decided from the btnParkingMonitoring permission row for the current
                // group. If several rows share that name, the last one wins.
                bool Open = false;
                BLL.LeveGroupBLL Lev = new BLL.LeveGroupBLL();
                DataSet qdsLevel = Lev.GetQLevel();
                foreach (DataRow drLevel in qdsLevel.Tables[0].Rows)
                {
                    if ("btnParkingMonitoring" == drLevel["MenuName"].ToString())
                    {
                        Open = SYBEVAN.CR.BLevel(drLevel["ValidMark"].ToString(), PubVal.iOperatorRightId.ToString());
                    }
                }
                // && binds tighter than ||, so this reads (auto-open and permitted and user not
                // "888888") or automatic restart. An automatic restart therefore always reopens
                // monitoring, whatever the permission.
                if ((PubVal.bAutoOpenMonitor) && (Open) && PubVal.sUserCard != "888888" || CR.PubVal.bAutoReLoading)
                {
                    // iParking 0 selects the monitoring path. The download form sets
                    // PubVal.ReadRecord to 1 to continue, the record reader sets PubVal.Monitoring
                    // to 1, and each flag is cleared before the next form opens.
                    PubVal.iParking = 0;
                    UI.Parking.ParKingDownCard DownCardFrm = new ParKingDownCard();
                    DownCardFrm.ShowDialog();
                    if (PubVal.ReadRecord == 1)
                    {
                        PubVal.ReadRecord = 0;
                        UI.Parking.ParkingReadRecord monitoring = new ParkingReadRecord();
                        monitoring.ShowDialog();
                        if (PubVal.Monitoring == 1)
                        {
                            PubVal.Monitoring = 0;
                            // Screens narrower than 1440 or shorter than 900 get the small window.
                            // For example, 1366×768 or 1600×768 both use ParkingMonitoringSmall.
                            if (CR.PubVal.iScreenWidth < 1440 || CR.PubVal.iScreenHeight < 900)
                            {
                                UI.Parking.ParkingMonitoringSmall fMonitoringSmall = new UI.Parking.ParkingMonitoringSmall(this.MainForm);
                                // On an automatic restart the log entry is recorded under a
                                // different action text than a normal entry.
                                if (CR.PubVal.bAutoReLoading)
                                {
                                    log.Add("在线监控(小)", "开始优化内存");
                                }
                                else
                                {
                                    log.Add("在线监控(小)", "进入");
                                }
                                fMonitoringSmall.ShowDialog();
                                fMonitoringSmall.Dispose();
                            }
                            else
                            {
                                UI.Parking.ParkingMonitoring fmonitoring = new UI.Parking.ParkingMonitoring(this.MainForm);
                                if (CR.PubVal.bAutoReLoading)
                                {
                                    log.Add("在线监控", "开始优化内存");
                                }
                                else
                                {
                                    log.Add("在线监控", "进入");
                                }
                                fmonitoring.ShowDialog();
                                fmonitoring.Dispose();
                            }
                        }
                    }
                }

                //开启定时删除过期数据任务
                GetTimerClockAutoDelRecords = new System.Threading.Timer(DelRecordsByMethodCall, null, 0, 60 * 1000);
            }
            catch (Exception ex)
            {
                // Any failure while wiring elements or loading settings lands here. Only the
                // message is shown, so the remaining startup steps after the failure point are
                // skipped.
                MessageBox.Show(Form.ActiveForm, ex.Message);
            }
        }

        /// <summary>
        /// 定时执行删除原始记录和无牌车记录
        /// </summary>
        void DelRecordsByMethodCall(object o)  //Timer 调用的方法只能这种格式
        {
            try
            {
                // Skips a tick while an earlier run is still deleting. A slow delete therefore
                // never overlaps the next one-minute tick.
                if (IsDelRecordsRunning) return;

                IsDelRecordsRunning = true;

                // Arms a run at most once per 24 hours, and only during the 4 o'clock hour.
                // DelRecordsTime starts at 24 hours before launch, so the first 4 o'clock tick
                // after start can arm it.
                if (System.DateTime.Now.Subtract(DelRecordsTime).TotalHours >= 24 && System.DateTime.Now.Hour == 4)
                {
                    // Arming sets the attempt counter to 2. DelRecordsTime is reset here, so the
                    // 24-hour window is measured from when the run was armed.
                    iDelRecordsMaxRunningCount = 2;
                    DelRecordsTime = System.DateTime.Now;
                }

                // Post-decrement: armed at 2, ticks run with counter values 2, 1 and 0, which is
                // three attempts one minute apart. The fourth tick sees -1 and returns. While
                // unarmed, the counter just keeps falling on every tick.
                if (iDelRecordsMaxRunningCount-- < 0) return;

                LogManagement.WriteToFile(string.Format("定时删除[MYRECORDMEMORY]、[zh_EnterCar]、[zh_OutCar]、[zh_PayOrder] 的表数据"), LogLevel.Warn, null);
                
                BLL.ParkingSetBLL bll = new BLL.ParkingSetBLL();
                // A count above zero means rows were deleted. Setting the counter to -1 ends this
                // day's attempts; a zero result lets the next tick try again while attempts
                // remain.
                int effectedLines = bll.AutoDeleteRecords();
                if (effectedLines > 0)
                {
                    iDelRecordsMaxRunningCount = -1; //满足条件的数据成功删除，关闭本次定时任务
                    LogManagement.WriteToFile(string.Format("定时删除[MYRECORDMEMORY]、[zh_EnterCar]、[zh_OutCar]、[zh_PayOrder] 的表数据执行受影响行数{0}",effectedLines), LogLevel.Warn, null);
                }
            }
            catch (Exception ex)
            {
                // A failed attempt is logged and still uses up one of the three attempts.
                LogManagement.WriteToFile("定时执行删除原始记录[MYRECORDMEMORY]、智慧停车入场记录[zh_EnterCar]异常", LogLevel.Error, ex);
            }
            finally
            {
                // Clears the running flag on every path, including the early returns above.
                IsDelRecordsRunning = false;
            }
        }

        private void AutoDelImage()
        {
            string sPath = "";
            string sFolderName = "";
            try
            {
                // Loops for the life of the process. Any exception leaves the loop, is logged
                // once, and ends the thread, so cleanup does not resume until the next launch.
                while (true)
                {
                    // Checks once a minute, so the 30-minute window below is hit by about 30
                    // ticks.
                    Thread.Sleep(1000 * 60);
                    DateTime dNow = System.DateTime.Now;
                    // At most one cleanup pass per calendar day, tracked by dLastDelImageDate.
                    if (dNow.Date != dLastDelImageDate.Date)
                    {
                        // The configured hour starts the window. With iImageAutoDelTime 3, runs
                        // happen after 03:00 and up to 03:30, because 0 < TotalMinutes ≤ 30. If
                        // the program is not running in that window, that day is skipped. An hour
                        // outside 0–23 makes the constructor throw and ends the thread.
                        DateTime setTime = new DateTime(dNow.Year, dNow.Month, dNow.Day, PubVal.iImageAutoDelTime, 0, 0);
                        TimeSpan t = dNow.Subtract(setTime);
                        if (PubVal.bDetailLog)
                        {
                            CR.CR.WriteToTxtFile(dNow.ToString("yyyy-MM-dd HH:mm:ss") + "****相差时间：" + t.TotalDays + "天" + t.TotalMinutes + "分");
                        }
                        if (t.TotalMinutes > 0 && t.TotalMinutes <= 30)//几点30分以内执行，
                        {
                            if (PubVal.bDetailLog)
                            {
                                CR.CR.WriteToTxtFile(dNow.ToString("yyyy-MM-dd HH:mm:ss") + "****开始执行删除图片");
                            }
                            // Only the direct subfolders of the image path are examined; files and
                            // deeper folders are not inspected by name.
                            DirectoryInfo Dir = new DirectoryInfo(PubVal.sImageSavePath);
                            foreach (DirectoryInfo TheFold in Dir.GetDirectories())
                            {
                                sPath = TheFold.FullName;
                                sFolderName = TheFold.Name;
                                // Only eight-character names are treated as day folders. The name
                                // is split 4-2-2 into year, month and day with dashes, then
                                // parsed; names that do not form a valid date are left alone.
                                if (sFolderName.Length == 8)
                                {
                                    string strDate = sFolderName.Substring(0, 4) + "-" + sFolderName.Substring(4, 2) + "-" + sFolderName.Substring(6, 2);
                                    DateTime dFolderName = new DateTime();
                                    if (DateTime.TryParse(strDate, out dFolderName))
                                    {
                                        t = dNow.Subtract(dFolderName);
                                        // dNow includes the time of day, so age is fractional.
                                        // With a 30-day limit at 03:10, a folder dated 30 days ago
                                        // is 30.13 days old and is deleted, while one dated 29
                                        // days ago (29.13) is kept.
                                        if (t.TotalDays > PubVal.iImageSaveDays)
                                        {
                                            // Deletes the folder recursively. An error on any
                                            // folder stops the whole pass and ends the thread
                                            // through the outer catch.
                                            Directory.Delete(sPath, true);
                                            Console.WriteLine(sPath + " 删除成功");
                                            log.Add("自动删除" + PubVal.iImageSaveDays + "天以前的图片", sPath + " 目录删除成功");
                                            if (PubVal.bDetailLog)
                                            {
                                                CR.CR.WriteToTxtFile(dNow.ToString("yyyy-MM-dd HH:mm:ss") + "****自动删除" + PubVal.iImageSaveDays + "天以前的图片" + sPath + " 目录删除成功");
                                            }
                                        }
                                        else
                                        {
                                            if (PubVal.bDetailLog)
                                            {
                                                CR.CR.WriteToTxtFile(dNow.ToString("yyyy-MM-dd HH:mm:ss") + "****相差天数不对" + sPath);
                                            }
                                        }
                                    }
                                    else
                                    {
                                        Console.WriteLine(sFolderName + ": 不是正确的日期类型，不是图片目录");
                                        if (PubVal.bDetailLog)
                                        {
                                            CR.CR.WriteToTxtFile(dNow.ToString("yyyy-MM-dd HH:mm:ss") + "****不是正确的日期类型，不是图片目录：" + sFolderName);
                                        }
                                    }
                                }
                                else
                                {
                                    if (PubVal.bDetailLog)
                                    {
                                        CR.CR.WriteToTxtFile(dNow.ToString("yyyy-MM-dd HH:mm:ss") + "****不是图片名称：" + sFolderName);
                                    }
                                }
                            }
                            // The day is marked done only after every folder was processed, so a
                            // pass that throws never marks the day.
                            dLastDelImageDate = dNow.Date;
                        }
                        else
                        {
                            if (PubVal.bDetailLog)
                            {
                                CR.CR.WriteToTxtFileRead(dNow.ToString("yyyy-MM-dd HH:mm:ss") + "****没有到删除图片时间");
                            }
                        }
                    }
                    else
                    {
                        if (PubVal.bDetailLog)
                        {
                            CR.CR.WriteToTxtFileRead(dNow.ToString("yyyy-MM-dd HH:mm:ss") + "****今天已经删除过图片");
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                log.Add("自动删除" + PubVal.iImageSaveDays + "天以前的图片", "出错：" + sPath + " " + ex.Message);
            }
        }

        /// <summary>
        /// 主窗口关闭事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {

            // With State 1 the process ends at once. Environment.Exit terminates the process, so
            // the Application.Exit call after it does not run.
            if (State == 1)
            {
                State = 0;
                e.Cancel = false;
                Environment.Exit(0);
                Application.Exit();
            }
            else if (autoSQL == 1)
            {
                autoSQL = 0;
                e.Cancel = true;
            }
            else
            {
                // Choosing No cancels the close and writes an operation log entry; Yes ends the
                // process.
                if (MessageBox.Show("是否退出【高清车牌管理系统】？", "请确认", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                {
                    OptLogBLL log = new OptLogBLL();
                    log.Add("高清车牌管理系统", "退出");
                    e.Cancel = true;
                }
                else
                {
                    Environment.Exit(0);
                    Application.Exit();
                }
            }
        }
        /// <summary>
        /// 验证SQLServer是否连接正确判断系统文件是否生成
        /// </summary>
        private void CheckSqlTable()
        {
            // If the expected table is missing, the error is shown and the database dialog opened.
            // Startup then carries on with the update script and settings loading.
            SystemSetBLL bll = new SystemSetBLL();
            if (!bll.RelusttbIsexist())
            {
                if (MessageBox.Show(Form.ActiveForm, "数据库中表错误,请重新创建数据库！", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error) == DialogResult.OK)
                {
                    LoginDatabase DataBaseFrm = new LoginDatabase(true);
                    LoginDatabase.bLoad = true;
                    DataBaseFrm.ShowDialog();
                }
            }
        }
        /// <summary>
        /// 自动执行Sql文件
        /// </summary>
        /// <returns></returns>
        public void UpdateExecuteSqlFile()
        {
            try
            {
                // The configured file name is appended directly to the startup folder, so
                // PubVal.SqlUpdateFile must begin with a path separator.
                string SqlFilePath = Application.StartupPath + PubVal.SqlUpdateFile;

                // The reader is opened before the existence check. A missing file throws here and
                // is swallowed by the catch below, which ends the method just as the return would.
                StreamReader objReader = new StreamReader(SqlFilePath, System.Text.Encoding.GetEncoding("GBK"));
                //分解sql
                ArrayList SqlList = new ArrayList();
                string StrSql = "";  // SQL语句
                string StrLine = "";  // 读出的一行
                if (!File.Exists(SqlFilePath))
                {
                    return;
                }

                // The first line must have exactly two dot-separated parts, name and version
                // number. For example, "Update.125" gives "125"; anything else ends the method
                // without running SQL.
                StrLine = objReader.ReadLine(); //第一行为版本
                string DBRevision = "";
                string[] FileRevision_Name = StrLine.Split('.');
                if (FileRevision_Name.Length == 2)
                {
                    DBRevision = FileRevision_Name[1];
                }
                else
                {
                    return;
                }
                var newDBRevision = SysSetBll.GetDBVersion();
                // When both versions are present and the database is already at or above the
                // file's version, nothing runs. For example, file 125 with database 130 is
                // skipped, and file 131 runs. If either version is empty, the script runs.
                if (DBRevision.Length > 0 && newDBRevision.Length > 0 && (Convert.ToInt32(DBRevision) <= Convert.ToInt32(newDBRevision)))
                {
                    objReader.Close();
                    return;
                }

                // Builds batches split on lines that read GO (trimmed, any case), keeping each
                // line's break. For example, lines A, B, GO, C, GO give two batches, "A\r\nB\r\n"
                // and "C\r\n". Text after the last GO is never added to the list.
                while (objReader.Peek() > -1)
                {
                    StrLine = objReader.ReadLine();

                    // 如果为空，跳出本次循环
                    if (StrLine == "")
                    {
                        // Only truly empty lines are skipped; a line of spaces is appended to the
                        // current batch.
                        continue;
                    }
                    //如果不为Go语句,直接加入语句
                    else if (StrLine.Trim().ToUpper() != "GO")
                    {
                        StrSql += StrLine;
                        StrSql += "\r\n";
                    }
                    //如果 为Go语句
                    else if (StrLine.Trim().ToUpper() == "GO")
                    {
                        SqlList.Add(StrSql);
                        StrSql = "";
                    }
                }
                objReader.Close();

                // All batches run in one transaction, so a failure in any of them leaves the
                // database unchanged by the script.
                UpdateExeCommand(SqlList);
            }
            catch (System.Exception)
            {
                //对文件处理时有错误，什么也不用做
            }
        }

        private void UpdateExeCommand(ArrayList varSqlList)
        {
            // The connection comes from CR.Getconn and is owned by this method: it is opened here
            // and closed in finally.
            SqlConnection conn = CR.CR.Getconn();
            conn.Open();

            // One transaction covers every batch, and each batch runs as its own command text on
            // the same command object.
            SqlTransaction trans = conn.BeginTransaction();
            SqlCommand comDB = new SqlCommand();
            comDB.Connection = conn;
            comDB.Transaction = trans;
            try
            {
                foreach (string sql in varSqlList)
                {
                    comDB.CommandText = sql;
                    comDB.ExecuteNonQuery();
                }
                trans.Commit();
            }
            catch (Exception e)
            {
                // A failed batch rolls back all earlier batches before rethrowing. The caller's
                // catch then ignores the error, so startup continues with the old schema.
                trans.Rollback(); //"回滚数据")
                throw e;//再次抛出异常，可以由调用函数统一处理
            }
            //最终处理，无论是提交还是回滚，最大可能的能够关闭
            finally
            {
                conn.Close();
                conn = null;
            }

        }


        /// <summary>
        /// 从注册表或配置文件中获取数据库连接信息
        /// </summary>
        private void GetDBSet()
        {
            Microsoft.Win32.RegistryKey rKey = null;
            // Opens HKLM\SOFTWARE\Microsoft with write access. Without rights this throws
            // SecurityException, which DocumentCompleted turns into the registry error dialog.
            rKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("SOFTWARE\\Microsoft", true);
            if (rKey.GetValue("ZnyktLogin") != null)
            {
                string zNLZnykt = rKey.GetValue("ZnyktLogin").ToString();
                CR.EcanSecurity cs = new CR.EcanSecurity();
                // The stored value is decoded and split on commas into server, port, database,
                // user and password, in that order. Fewer than five parts throws and aborts
                // startup.
                string[] DBSet = cs.simple_Decode(zNLZnykt).Split(',');
                PubVal.sPubServer = DBSet[0];
                PubVal.sPubPort = DBSet[1];
                PubVal.sPubDatabase = DBSet[2];
                PubVal.sPubUID = DBSet[3];
                PubVal.sPubPWD = DBSet[4];
            }
            else
            {
                //处理为少配置物理文件的情况
                PubVal.sPubServer = CR.CR.GetAppConfig("DBServerIP") ?? "127.0.0.1";
                PubVal.sPubPort = CR.CR.GetAppConfig("DBPort") ?? "1433";
                PubVal.sPubDatabase = CR.CR.GetAppConfig("DBName") ?? "znykt";
                PubVal.sPubUID = CR.CR.GetAppConfig("UserID") ?? "sa";
                PubVal.sPubPWD = CR.CR.GetAppConfig("UserPW") ?? "";
            }
        }





        /// <summary>
        /// 读取系统公共变量从配置文件将公共变量全部初始化
        /// </summary>
        private void GetSysPubVal()
        {
            ParkingSetBLL Parking = new ParkingSetBLL();

            // Every lookup below guards against a null dictionary and a missing key, then falls
            // back to its default.
            Dictionary<string, string> dicSysVar = Parking.GetSystemParameter();
            PubVal.ParkKey = dicSysVar != null ? (dicSysVar.ContainsKey("ParkKey") ? dicSysVar["ParkKey"] : "") : "";
            PubVal.UrlApi = dicSysVar != null ? (dicSysVar.ContainsKey("UrlAPI") ? dicSysVar["UrlAPI"] : "http://api.parkcloud.example/api/") : "http://api.parkcloud.example/api/";
            // Convert.ToBoolean accepts only "true" or "false" in any case. A stored "1" throws
            // FormatException, which leaves GetSysPubVal and stops startup at the outer catch.
            PubVal.IsEnableWeChatWithhold = Convert.ToBoolean(dicSysVar != null ? (dicSysVar.ContainsKey("WeChatWithhold") ? dicSysVar["WeChatWithhold"] : "false") : "false");
            PubVal.IsEnableNoSenseOfUnionPay = Convert.ToBoolean(dicSysVar != null ? (dicSysVar.ContainsKey("IsNoSenseOfUnionPay") ? dicSysVar["IsNoSenseOfUnionPay"] : "false") : "false");
            PubVal.IsEnableAlipayWithhold = Convert.ToBoolean(dicSysVar != null ? (dicSysVar.ContainsKey("AlipayWithhold") ? dicSysVar["AlipayWithhold"] : "false") : "false");//支付宝无感支付
            string isEnableCCBNoSensePayment = dicSysVar != null ? (dicSysVar.ContainsKey("IsEnableCCBNoSensePayment") ? dicSysVar["IsEnableCCBNoSensePayment"] : "false") : "false";
            // This flag accepts "1" or "true" in any case; every other value, including "yes",
            // means off.
            PubVal.IsEnableCCBNoSensePayment = Convert.ToBoolean((isEnableCCBNoSensePayment == "1" || isEnableCCBNoSensePayment.ToLower() == "true") ? "true" : "false");//建行无感支付
            PubVal.MERCHANTID = dicSysVar != null ? (dicSysVar.ContainsKey("MERCHANTID") ? dicSysVar["MERCHANTID"] : "") : "";//商户号
            PubVal.POSID = dicSysVar != null ? (dicSysVar.ContainsKey("POSID") ? dicSysVar["POSID"] : "") : "";//机器码
            PubVal.BRANCHID = dicSysVar != null ? (dicSysVar.ContainsKey("BRANCHID") ? dicSysVar["BRANCHID"] : "") : ""; //核心参数（机构号）
            PubVal.PubicKey = dicSysVar != null ? (dicSysVar.ContainsKey("PubicKey") ? dicSysVar["PubicKey"] : "") : "";  //公钥
            string unattend = dicSysVar != null ? (dicSysVar.ContainsKey("unattend") ? dicSysVar["unattend"] : "false") : "false";
            // Unlike the flag above, only "1" or lowercase "true" switch this on; "True" counts as
            // off.
            PubVal.bCouldWxScan = Convert.ToBoolean((unattend == "1" || unattend == "true") ? "true" : "false");//微信是否合同代扣开关
            PubVal.sAliPayCityCode = dicSysVar != null ? (dicSysVar.ContainsKey("sAliPayCityCode") ? dicSysVar["sAliPayCityCode"] : "") : ""; //支付宝无感支付 支付宝数据代码
            PubVal.sAliPayParkingID = dicSysVar != null ? (dicSysVar.ContainsKey("sAliPayParkingID") ? dicSysVar["sAliPayParkingID"] : "") : ""; //支付宝无感支付 停车场编号
            PubVal.sParkName = dicSysVar != null ? (dicSysVar.ContainsKey("sParkName") ? dicSysVar["sParkName"] : "") : ""; //支付宝无感支付 停车场名称
            PubVal.sServicePID = dicSysVar != null ? (dicSysVar.ContainsKey("sServicePID") ? dicSysVar["sServicePID"] : "") : ""; //收款方支付宝账号对应的支付宝唯一用户号。 ZF

            string AliPayEcoStatus;
            if (dicSysVar != null)
            {
                // TryGetValue leaves the string null when the key is missing, and int.TryParse of
                // null yields 0.
                dicSysVar.TryGetValue("AliPayEcoStatus", out AliPayEcoStatus);
                int.TryParse(AliPayEcoStatus, out PubVal.iAliPayEcoStatus);

                //  对讲配置文件相关
                dicSysVar.TryGetValue("TalkbackServerIP", out CR.PubVal.strTalkbackServerIP);
                dicSysVar.TryGetValue("TalkbackServerUserName", out CR.PubVal.strTalkbackServerUserName);
                dicSysVar.TryGetValue("TalkbackServerUserPwd", out CR.PubVal.strTalkbackServerUserPwd);
            }

            //  2017/05  招行应用配置项
            PubVal.sCMBParkCode = (dicSysVar != null ? dicSysVar.ContainsKey("sCMBParkCode") ? dicSysVar["sCMBParkCode"] : "" : "").Trim('\n');
            PubVal.sCMBAppId = (dicSysVar != null ? dicSysVar.ContainsKey("sCMBAppId") ? dicSysVar["sCMBAppId"] : "" : "").Trim('\n');
            PubVal.sCMBAppSecret = (dicSysVar != null ? dicSysVar.ContainsKey("sCMBAppSecret") ? dicSysVar["sCMBAppSecret"] : "" : "").Trim('\n');
            string isEnableCMBNoSensePayment = dicSysVar != null ? (dicSysVar.ContainsKey("IsEnableCMBNoSensePayment") ? dicSysVar["IsEnableCMBNoSensePayment"] : "false") : "false";
            // Accepts "1" or "true" in any case, like the flag set a few lines earlier from
            // IsEnableCCBNoSensePayment.
            PubVal.IsEnableCMBNoSensePayment = Convert.ToBoolean((isEnableCMBNoSensePayment == "1" || isEnableCMBNoSensePayment.ToLower() == "true") ? "true" : "false");//招行无感支付
            PubVal.sCMBApiUrl = dicSysVar != null ? (dicSysVar.ContainsKey("sCMBApiUrl") ? dicSysVar["sCMBApiUrl"] : "") : "";

            //招行机械停车车位数
            PubVal.iZBParkingSpace = Convert.ToInt32(dicSysVar != null ? (dicSysVar.ContainsKey("ParkingSpaceIncreaseOrDecrease") ? dicSysVar["ParkingSpaceIncreaseOrDecrease"] : "0") : "0");

            //  2017/09/30  三方推送GRPC通讯IP
            PubVal.sThreePartyServerIP = dicSysVar != null ? (dicSysVar.ContainsKey("sThreePartyServerIP") ? dicSysVar["sThreePartyServerIP"] : "") : "";
            // The port defaults to 5566 and the start flag to 0 when the keys are absent.
            PubVal.iThreePartyServerPort = Convert.ToInt32(dicSysVar != null ? (dicSysVar.ContainsKey("iThreePartyServerPort") ? dicSysVar["iThreePartyServerPort"] : "5566") : "5566");
            PubVal.iStartThreePartyPay = Convert.ToInt32(dicSysVar != null ? (dicSysVar.ContainsKey("iStartThreePartyPay") ? dicSysVar["iStartThreePartyPay"] : "0") : "0");

            //启用机器人
            PubVal.IsEnableRobot = Convert.ToBoolean(dicSysVar != null ? (dicSysVar.ContainsKey("IsEnableRobot") ? dicSysVar["IsEnableRobot"] : "false") : "false");
            //无牌车处理方式
            PubVal.iUnlicensedWay = Convert.ToInt32(dicSysVar != null ? (dicSysVar.ContainsKey("iUnlicensedWay") ? dicSysVar["iUnlicensedWay"] : "0") : "0");

            //是否启用找零金额抢红包
            string IsRedEnvelopeChange;
            // The flag is only touched when the key exists. bool.TryParse sets it to false for
            // text that is not true or false, and a missing key leaves it unchanged.
            if (dicSysVar != null && dicSysVar.TryGetValue("IsRedEnvelopeChange", out IsRedEnvelopeChange))
            {
                bool.TryParse(IsRedEnvelopeChange, out PubVal.IsRedEnvelopeChange);
            }

            //招行优惠券api params[] sCMBQrcodeUrl
            PubVal.sCMBQrcodeUrl = dicSysVar != null ? (dicSysVar.ContainsKey("sCMBQrcodeUrl") ? dicSysVar["sCMBQrcodeUrl"] : "https://cmain.park.cmbchina.biz") : "https://cmain.park.cmbchina.biz";

            //  2018/04/17 是否启用无牌车自定义收费
            PubVal.IsEnabelNoPlateChargeType = Convert.ToBoolean(dicSysVar != null ? (dicSysVar.ContainsKey("IsEnabelNoPlateChargeType") ? dicSysVar["IsEnabelNoPlateChargeType"] : "false") : "false");
            // When the dictionary has no entry, the no-plate charge standard code defaults to
            // "TmpA".
            PubVal.sNoPlateChargeType = dicSysVar != null ? (dicSysVar.ContainsKey("sNoPlateChargeType") ? dicSysVar["sNoPlateChargeType"] : "TmpA") : "TmpA";

            #region 启用多屏监控中心 2018.6.11
            // Monitoring center support is switched on when a monitoring service name is found. It
            // is never switched off here.
            var serviceName = ParkSetBll.GetExistMonitoringServiceName();
            if (!string.IsNullOrEmpty(serviceName))
            {
                PubVal.IsMonitoringCenterEnable = true;
            }
            #endregion

            #region 2018.08.01增加建行无感对接
            // Bank payment parameters are copied straight into the shared fields; each missing key
            // leaves its field null.
            if (dicSysVar != null)
            {
                //CCB 无感支付 
                dicSysVar.TryGetValue("CCBBranchCode", out CR.PubVal.strCCBBranchCode);
                dicSysVar.TryGetValue("CCBPublicKey", out CR.PubVal.strCCBPublicKey);//建行 建行公钥
                dicSysVar.TryGetValue("CCBMerchantNo", out CR.PubVal.strCCBMerchantNo);//建行无感支付 商户号
                dicSysVar.TryGetValue("CCBCounterCode", out CR.PubVal.strCCBCounterCode);//建行无感支付 柜台代码		
                dicSysVar.TryGetValue("IsCCBOK", out CR.PubVal.strIsCBBOK);//建行无感非合展 是否启用无感支付

                //工行混合方式生成二维码微码，APP登录传进来对接工行中间产品方案混合方式参数
                dicSysVar.TryGetValue("ICBCMashupMode", out CR.PubVal.ICBCMashupMode);//工行混合方式无感支付混合方式，0微码，1无感方式；对接中间产品方式必须为1，名称不能改
                dicSysVar.TryGetValue("ICBCMMAppID", out CR.PubVal.ICBCMMAppID);// 应用ID
                dicSysVar.TryGetValue("ICBCMMMerchatID", out CR.PubVal.ICBCMMMerchatID);// 商户号
                dicSysVar.TryGetValue("ICBCMMMerchantAcct", out CR.PubVal.ICBCMMMerchantAcct);// 收款账户
                dicSysVar.TryGetValue("ICBCMMApigwPublicKey", out CR.PubVal.ICBCMMApigwPublicKey);// 网关公钥
                dicSysVar.TryGetValue("ICBCMMMyPrivateKey", out CR.PubVal.ICBCMMMyPrivateKey);//商户私钥

                //工行混合方式无感支付所需参数
                dicSysVar.TryGetValue("ICBCPayNoPwd", out CR.PubVal.ICBCPayNoPwd);//工行无感非合展 是否启用无感支付
                dicSysVar.TryGetValue("ICBCAppID", out CR.PubVal.ICBCAppID);//工行 工行appid
                dicSysVar.TryGetValue("ICBCMerchatID", out CR.PubVal.ICBCMerchatID);//工行 工行商户号	
                dicSysVar.TryGetValue("ICBCMerchantAcct", out CR.PubVal.ICBCMerchantAcct);//工行 工行收款单位账号
                dicSysVar.TryGetValue("ICBCApigwPublicKey", out CR.PubVal.ICBCApigwPublicKey);//工行 工行公钥
                dicSysVar.TryGetValue("ICBCMyPrivateKey", out CR.PubVal.ICBCMyPrivateKey);//工行 商户私钥

                dicSysVar.TryGetValue("ICBCNoSenseUrl", out CR.PubVal.sICBCNoSenseUrl);
                dicSysVar.TryGetValue("ICBCPayUrl", out CR.PubVal.sICBCPayUrl);
                // Either URL falls back to the built-in gateway address when the dictionary has it
                // missing or empty.
                if (string.IsNullOrEmpty(CR.PubVal.sICBCNoSenseUrl))
                {
                    CR.PubVal.sICBCNoSenseUrl = "https://gw.open.icbc.com.cn/api/b2c/licenseplate/payment/pay/V1";
                }
                if (string.IsNullOrEmpty(CR.PubVal.sICBCPayUrl))
                {
                    CR.PubVal.sICBCPayUrl = "https://gw.open.icbc.com.cn/api/qrcode/V2/pay";
                }

                #region 2018.08.20增加农行无感对接
                //农行无感支付用配置项2018.08.20增加
                string abcPayNoPwd;
                dicSysVar.TryGetValue("ABCPayNoPwd", out abcPayNoPwd);
                // Only the exact value "1" enables this payment option; a missing key or any other
                // text disables it.
                PubVal.IsEnableABCNoSensePayment = abcPayNoPwd == "1" ? true : false;

                dicSysVar.TryGetValue("ABCMerchantAcct", out PubVal.sABCAccountMerchantID);//农行无感支付为什么不许保留效验小数字符，传原值
                dicSysVar.TryGetValue("ABCMerchantID", out PubVal.sABCMerchantID);//农行无感支付
                dicSysVar.TryGetValue("sABCUrl", out PubVal.sABCUrl);//农行无感支付服务器通讯地址  
                dicSysVar.TryGetValue("ABCCertificatePwd", out PubVal.sABCCertPassword);//农行证书密码
                dicSysVar.TryGetValue("sABCCertPath", out PubVal.sABCCertPath);//农行证书路径
                dicSysVar.TryGetValue("sABCPfxPath", out PubVal.sABCPfxPath);//农行证书路径

                #endregion
            }
            #endregion

            // An empty config value gives the default of 2.
            PubVal.SelectEventRecrdTime = Convert.ToInt32(((CR.CR.GetAppConfig("SelectEventTime") ?? "2").Length > 0 ? CR.CR.GetAppConfig("SelectEventTime") : "2"));

            string RefreshChannelImageTime = CR.CR.GetRegistry("RefreshChannelImageTime", "MonitoringCenter");
            // 0 covers both a missing and an unparseable registry value, and is replaced by 5; the
            // statistics period below uses the same rule.
            Int32.TryParse(RefreshChannelImageTime, out CR.PubVal.iRefreshChannelImageTime);//查询/刷新频率
            if (CR.PubVal.iRefreshChannelImageTime == 0)
            {
                CR.PubVal.iRefreshChannelImageTime = 5;
            }
            string RealTimeStatsPeriod = CR.CR.GetRegistry("RealTimeStatsPeriod", "MonitoringCenter");//数据统计周期
            Int32.TryParse(RealTimeStatsPeriod, out CR.PubVal.iRealTimeStatsPeriod);
            if (CR.PubVal.iRealTimeStatsPeriod == 0)
            {
                CR.PubVal.iRealTimeStatsPeriod = 5;
            }

            // 2019/09  根据本地存储的加密档案日期和云端的加密档案日期，如果相同，则走PAPA.如果入场之后档案日期发生变化，则调用PANO强制通讯
            CRBLL Cr = new CRBLL();
            // The archive date read here is used by the parking code to compare against the date
            // stored in the cloud.
            PubVal.dArchiveDate = Cr.GetFileDate();

            #region 加载用户和权限组
            LeveGroupBLL sysUser = new LeveGroupBLL();
            // The user table is cached for the login form; btnLogin_Click reloads it before each
            // login.
            PubVal.sUserDT = sysUser.GetUser().Tables[0];
            #endregion

            DataTable sDt = new DataTable();

            //返回后成果修改;
            PubVal.sLocalPC = CR.CR.GetComputerName();

            CR.PubVal.bAuthorization = SysSetBll.GetAuthorization();

            // A new computer name gets a default row, and bStartSoft makes DocumentCompleted open
            // the setup guide after login.
            int existCount = SysSetBll.Exists(PubVal.sLocalPC);
            if (existCount == 0)
            {
                bStartSoft = true;
                SysSetBll.Add(PubVal.sLocalPC);
            }
            else
            {
                bStartSoft = false;
            }

            //主界面顶部互联网云车场扫码入场WebAapiService通讯的端口 2019/06
            PubVal.tcpServerPort = Convert.ToInt32(((CR.CR.GetAppConfig("ServicePort") ?? "9006").Length > 0 ? CR.CR.GetAppConfig("ServicePort") : "9006"));

            // An empty LOG_LEVENL means 0, and an empty InternetConn means true. HttpTimeOut and
            // the order-query intervals below fall back to 10000, 60000, 60000 and 3.
            CR.PubVal.LOG_LEVENL = Convert.ToInt32(((CR.CR.GetAppConfig("LOG_LEVENL") ?? "").Length > 0 ? CR.CR.GetAppConfig("LOG_LEVENL") : "0"));
            CR.PubVal.InternetConn = Convert.ToBoolean(((CR.CR.GetAppConfig("InternetConn") ?? "").Length > 0 ? CR.CR.GetAppConfig("InternetConn") : "true"));
            PubVal.HttpTimeOut = Convert.ToInt32(((CR.CR.GetAppConfig("HttpTimeOut") ?? "10000").Length > 0 ? CR.CR.GetAppConfig("HttpTimeOut") : "10000"));

            //建行查询订单间隔 2018.08.13
            PubVal.CCBSelectOrderTime = Convert.ToInt32(((CR.CR.GetAppConfig("CCBSelectOrderTime") ?? "60000").Length > 0 ? CR.CR.GetAppConfig("CCBSelectOrderTime") : "60000"));
            PubVal.WxPaySelectOrderTime = Convert.ToInt32(((CR.CR.GetAppConfig("WxPaySelectOrderTime") ?? "60000").Length > 0 ? CR.CR.GetAppConfig("WxPaySelectOrderTime") : "60000"));
            PubVal.CCBTimeOutSelectOrderCount = Convert.ToInt32(((CR.CR.GetAppConfig("CCBTimeOutSelectOrderCount") ?? "3").Length > 0 ? CR.CR.GetAppConfig("CCBTimeOutSelectOrderCount") : "3"));

            // Expects at least one settings row for this computer; every field below is read from
            // row 0.
            sDt = SysSetBll.GetSystemSet(PubVal.sLocalPC).Tables[0];


            PubVal.sCompany = sDt.Rows[0]["CompanyName"].ToString();
            PubVal.iParkCom = Convert.ToInt32(sDt.Rows[0]["ComPort"].ToString());
            PubVal.iParkSector = Convert.ToInt32(sDt.Rows[0]["CarparkZone"].ToString());
            PubVal.iDoorSector = Convert.ToInt32(sDt.Rows[0]["MJZone"].ToString());
            PubVal.iFXMachineType = Convert.ToInt32(sDt.Rows[0]["FXMachine"].ToString());
            PubVal.iFxID = Convert.ToInt32(sDt.Rows[0]["FXMachineID"].ToString());
            PubVal.CtrIP = sDt.Rows[0]["CtrIP"].ToString();
            PubVal.Language = sDt.Rows[0]["Language"].ToString();
            PubVal.bParkSector = (sDt.Rows[0]["ParkSectorEnable"].ToString() == "0" ? false : true);
            PubVal.bDoorSector = (sDt.Rows[0]["DoorSectorEnable"].ToString() == "0" ? false : true);
            PubVal.iParkingCom = Convert.ToInt32(sDt.Rows[0]["ComParkPort"].ToString());
            PubVal.ComClass = Convert.ToInt32(sDt.Rows[0]["ComMode"].ToString());
            // An empty SystemModel means True. bOut485, bVideoCamera and bAutoUpdateJiHao are then
            // set to its opposite, so one column switches all three.
            PubVal.bIsKZB = Convert.ToBoolean(sDt.Rows[0]["SystemModel"].ToString() == "" ? "True" : sDt.Rows[0]["SystemModel"].ToString());
            PubVal.bIsLCD = Convert.ToBoolean(sDt.Rows[0]["LcdEnables"].ToString() == "" ? "False" : sDt.Rows[0]["LcdEnables"].ToString());
            PubVal.bReport = Convert.ToBoolean(sDt.Rows[0]["TraditionReport"].ToString() == "" ? "True" : sDt.Rows[0]["TraditionReport"].ToString());
            PubVal.strKZJ = sDt.Rows[0]["TXXieYi"].ToString();
            PubVal.bOut485 = !PubVal.bIsKZB;
            PubVal.bVideoCamera = !PubVal.bIsKZB;//视频抽帧
            CR.PubVal.bAutoUpdateJiHao = !PubVal.bIsKZB;
            PubVal.bIsDianZiJiaoFei = Convert.ToBoolean(sDt.Rows[0]["DianZiJiaoFei"].ToString() == "" ? "False" : sDt.Rows[0]["DianZiJiaoFei"].ToString());
            // A DBNull AppEnable leaves bAppEnable unchanged; otherwise only the exact text "True"
            // turns it on.
            if (sDt.Rows[0]["AppEnable"] != System.DBNull.Value)
            {
                PubVal.bAppEnable = Convert.ToBoolean((sDt.Rows[0]["AppEnable"].ToString() == "True") ? true : false);
            }

            // A bCloudPark entry in the dictionary takes precedence over the CouldPark column, and
            // text that does not parse as a boolean means false.
            if (dicSysVar != null && dicSysVar.ContainsKey("bCloudPark"))
            {
                bool b;
                var succ = Boolean.TryParse(dicSysVar["bCloudPark"], out b);
                if (succ)
                {
                    PubVal.bCloudPark = b;
                }
                else
                {
                    PubVal.bCloudPark = false;
                }
            }
            else
            {
                if (sDt.Rows[0]["CouldPark"] != System.DBNull.Value)
                {
                    PubVal.bCloudPark = Convert.ToBoolean((sDt.Rows[0]["CouldPark"].ToString() == "True") ? true : false);
                }
            }
            // This must run after the payment flags are read above. Without cloud park, these four
            // withhold flags are forced off, while the other providers' flags keep their values.
            if (!PubVal.bCloudPark)
            {
                PubVal.IsEnableWeChatWithhold = false;
                PubVal.IsEnableNoSenseOfUnionPay = false;
                PubVal.IsEnableAlipayWithhold = false;
                PubVal.IsEnableCCBNoSensePayment = false;
            }
            // Same precedence as for bCloudPark: the dictionary entry first, then the
            // PrivateCouldPark column.
            if (dicSysVar != null && dicSysVar.ContainsKey("bPrivateCloudPark"))
            {
                bool b;
                var succ = Boolean.TryParse(dicSysVar["bPrivateCloudPark"], out b);
                if (succ)
                {
                    PubVal.bPrivateCloudPark = b;
                }
                else
                {
                    PubVal.bPrivateCloudPark = false;
                }
            }
            else
            {
                if (sDt.Rows[0]["PrivateCouldPark"] != System.DBNull.Value)
                {
                    PubVal.bPrivateCloudPark = Convert.ToBoolean((sDt.Rows[0]["PrivateCouldPark"].ToString() == "True") ? true : false);
                }
            }
            // Controls whether DocumentCompleted opens live monitoring right after login.
            if (sDt.Rows[0]["AutotoCheMointor"] != System.DBNull.Value)
            {
                PubVal.bAutoOpenMonitor = Convert.ToBoolean((sDt.Rows[0]["AutotoCheMointor"].ToString() == "True") ? true : false);
            }
            // For LJFQ and FXQ only an explicit "0" gives "0", and a missing key gives "1". For IC
            // and ID below it is the reverse: only "1" gives "1".
            if (CR.CR.GetAppConfig("LJFQ") == "0")
            {
                PubVal.strJFQ = "0";
            }
            else
            {
                PubVal.strJFQ = "1";
            }
            if (CR.CR.GetAppConfig("FXQ") == "0")
            {
                PubVal.strFXQ = "0";
            }
            else
            {
                PubVal.strFXQ = "1";
            }
            if (CR.CR.GetAppConfig("IC") == "1")
            {
                PubVal.strIC = "1"; //使用了发行器
            }
            else
            {
                PubVal.strIC = "0";//没有使用发行器
            }
            if (CR.CR.GetAppConfig("ID") == "1")
            {
                PubVal.strID = "1";//使用了发行器
            }
            else
            {
                PubVal.strID = "0";//没有使用发行器
            }
            PubVal.strMIP = CR.CR.GetAppConfig("MIP");
            // Backup settings apply only if a row exists. Only the text "True" enables backup, and
            // an empty delete period becomes 0.
            DataTable sDtb = SysSetBll.GetSystemBakSet();
            if (sDtb.Rows.Count > 0)
            {
                if (sDtb.Rows[0]["IsEnld"].ToString() == "True")
                {
                    PubVal.bIsBakSet = true;
                }
                else
                {
                    PubVal.bIsBakSet = false;
                }
                PubVal.BakRoute = sDtb.Rows[0]["LoadRoute"].ToString();
                PubVal.BakTime = sDtb.Rows[0]["BakTime"].ToString();
                PubVal.iDeleteBakTime = Convert.ToInt32(((string.IsNullOrEmpty(sDtb.Rows[0]["iDeleteBakTime"].ToString())) ? "0" : sDtb.Rows[0]["iDeleteBakTime"].ToString()));
            }
            // A registry value of "0" means false; any other value must be boolean text for
            // Convert.ToBoolean.
            PubVal.bSpecilCPH = Convert.ToBoolean(UI.CR.CR.GetRegistry("bSpecilCPH", "") == "0" ? "False" : UI.CR.CR.GetRegistry("bSpecilCPH", ""));
            PubVal.bCphAllEn = Convert.ToBoolean(UI.CR.CR.GetRegistry("bCphAllEn", "") == "0" ? "False" : UI.CR.CR.GetRegistry("bCphAllEn", ""));
            PubVal.bCphAllSame = Convert.ToBoolean(UI.CR.CR.GetRegistry("bCphAllSame", "") == "0" ? "False" : UI.CR.CR.GetRegistry("bCphAllSame", ""));
            PubVal.bFullWordMatch = Convert.ToBoolean(UI.CR.CR.GetRegistry("bFullWordMatch", "") == "0" ? "False" : UI.CR.CR.GetRegistry("bFullWordMatch", ""));

            //---------------------2016-7-16  增加 缴费后停留设置--------------------
            ParkSetBll.GetChannelToVar(PubVal.sLocalPC);

            #region 为兼容老版,自动车牌参数调用
            // sDt is reused. It is cleared and then replaced by this computer's park settings,
            // which UpdateVarFromDT reads together with the automatic plate row.
            sDt.Clear();
            //在这先判断一下数据有没有，没有则插入
            sDt = ParkSetBll.GetParkSysSet(PubVal.sLocalPC);
            // When this computer has no automatic plate settings row, one is inserted from the
            // current CR.PubVal values. The select below therefore always has a row to copy from.
            if (SysSetBll.ExistsAutoCPHSet(PubVal.sLocalPC) == 0)
            {
                Model.MyAutoCPHSetModel model = new MyAutoCPHSetModel()
                {
                    AutoPlateEn = CR.PubVal.bAutoPlateEn,
                    AutoPlateDBJD = CR.PubVal.iAutoPlateDBJD,
                    InAutoOpenModel = CR.PubVal.iInAutoOpenModel,
                    OutAutoOpenModel = CR.PubVal.iOutAutoOpenModel,
                    Yellow2 = CR.PubVal.bYellow2,
                    Indivi = CR.PubVal.bIndivi,
                    ArmPol = CR.PubVal.bArmPol,
                    Army2 = CR.PubVal.bArmy2,
                    Tractor = CR.PubVal.bTractor,
                    OnlyDyellow = CR.PubVal.bOnlyDyellow,
                    Embassy = CR.PubVal.bEmbassy,
                    Darmpolice = CR.PubVal.bDarmpolice,
                    OnlyLocation = CR.PubVal.bChangeWorkAutoPrint,
                    Night = CR.PubVal.bNight,
                    MinPlateWidth = CR.PubVal.nMinPlateWidth,
                    MaxPlateWidth = CR.PubVal.nMaxPlateWidth,
                    LocalProvince = CR.PubVal.LocalProvince,
                    ReadCardTime = CR.PubVal.iReadCardTime,
                    AutoYTime = CR.PubVal.iAutoYTime,
                    AutoDeleteImg = CR.PubVal.iAutoDeleteImg,
                    AutoPattern = CR.PubVal.iAutoPattern,
                    AutoKZ = CR.PubVal.iAutoKZ,
                    AutoMinutes = CR.PubVal.bAutoMinutes,
                    AutoSetMinutes = CR.PubVal.iAutoSetMinutes,
                    AutoColorSet = CR.PubVal.iAutoColorSet,
                    PCName = PubVal.sLocalPC,
                    CphDelay = CR.PubVal.iCphDelay,
                    SameCphDelay = CR.PubVal.iSameCphDelay,
                    YImageSave = CR.PubVal.sImageSavePathBD,
                    InOutConfirm = CR.PubVal.bInOutConfirm,
                    OutConfirm = CR.PubVal.bOutConfirm,
                    InMothOpenModel = CR.PubVal.iInMothOpenModel,
                    OutMothOpenModel = CR.PubVal.iOutMothOpenModel,
                    bCarInGate= PubVal.bCarInGate,
                    bCarOutGate= PubVal.bCarOutGate,
                    bCarYellowTmp=PubVal.bCarYellowTmp,
                    strCarYellowTmpType =PubVal.strCarYellowTmpType,
                };
                ParkSetBll.AddAutoCPHSet(model);
            }
            DataTable autoCphDt = ParkSetBll.SelectAutoCPHSet(PubVal.sLocalPC);
            // Copies the park settings and the automatic plate settings into the shared variables
            // that the parking forms use.
            UI.Parking.ParkingSet.UpdateVarFromDT(sDt, autoCphDt);
            #endregion
            #region  二维码支付
            // QR payment settings are read only when a row exists; several flags are stored in the
            // generic StrTemp columns.
            DataTable scanCodePayDt = ParkSetBll.GetScanCodePay();
            if (scanCodePayDt.Rows.Count > 0)
            {
                CR.PubVal.bSMPayment = Convert.ToBoolean((scanCodePayDt.Rows[0]["SMPayment"].ToString() == null ? "0" : scanCodePayDt.Rows[0]["SMPayment"].ToString()));
                CR.PubVal.strWXAppID = scanCodePayDt.Rows[0]["WXAppID"].ToString();
                CR.PubVal.strWXMCHID = scanCodePayDt.Rows[0]["WXMCHID"].ToString();
                CR.PubVal.strWXKEY = scanCodePayDt.Rows[0]["WXKEY"].ToString();
                CR.PubVal.strZFBAppID = scanCodePayDt.Rows[0]["ZFBAppID"].ToString();
                CR.PubVal.strZFBPID = scanCodePayDt.Rows[0]["ZFBPID"].ToString();
                CR.PubVal.strSubWXMCHID = scanCodePayDt.Rows[0]["StrTemp1"].ToString();
                CR.PubVal.bSMPaymentSM = Convert.ToBoolean(scanCodePayDt.Rows[0]["StrTemp4"].ToString() == "" ? "False" : scanCodePayDt.Rows[0]["StrTemp4"].ToString());
                CR.PubVal.bSMPaymentOrder = Convert.ToBoolean(scanCodePayDt.Rows[0]["StrTemp2"].ToString() == "" ? "False" : scanCodePayDt.Rows[0]["StrTemp2"].ToString());
                CR.PubVal.bSMPaymentOrderFlag = Convert.ToInt32(scanCodePayDt.Rows[0]["StrTemp3"].ToString() == "" ? "0" : scanCodePayDt.Rows[0]["StrTemp3"].ToString());
                string isQRSmartMatch = Convert.ToString(scanCodePayDt.Rows[0]["isQRSmartMatch"]);
                // Only "1" turns on the QR smart-match flag; the robot banknote flag below follows
                // the same rule.
                bool.TryParse((isQRSmartMatch == "1" ? "true" : "false"), out CR.PubVal.isQRSmartMatch);
                string isRobotBanknotePaymentQR = Convert.ToString(scanCodePayDt.Rows[0]["isRobotBanknotePaymentQR"]);
                bool.TryParse((isRobotBanknotePaymentQR == "1" ? "true" : "false"), out CR.PubVal.isRobotBanknotePaymentQR);
                Model.PubVal.bIsShowScreen = Convert.ToBoolean(scanCodePayDt.Rows[0]["StrTemp5"].ToString() == "" ? "False" : scanCodePayDt.Rows[0]["StrTemp5"].ToString());
            }

            DataTable scanCodeKey = ParkSetBll.GetZFBKeySet();
            if (scanCodeKey.Rows.Count > 0)
            {
                CR.PubVal.strZFBPublic_key = scanCodeKey.Rows[0]["alipay_rsa_public_key"].ToString();
                CR.PubVal.strZFBprivate_key = scanCodeKey.Rows[0]["rsa_private_key"].ToString();
            }
            // If either stored key is empty, a built-in key pair is used, chosen by whether UrlApi
            // points at the test host.
            if (string.IsNullOrEmpty(CR.PubVal.strZFBPublic_key) || string.IsNullOrEmpty(CR.PubVal.strZFBprivate_key))
            {
                /* 2020.01.16增加加载一组测试环境的密钥*/
                if (PubVal.UrlApi.Contains("parkcloud-test.example"))
                {
                    CR.PubVal.strZFBprivate_key = "<ALIPAY_TEST_RSA_PRIVATE_KEY>";
                    CR.PubVal.strZFBPublic_key = "MIIBIjANBgkqhkiG9w0BAQEFAAOCAQ8AMIIBCgKCAQEAnwlpMHGd9yjoi5ulp7zNHhnWSVXGDuTYvr4PRDx7yQ4L+ckfJlR+cTtTeXOSHdgbPfiBZBs9rgRL8y8IpQDV5ThKW+qnzfyRE/kK25vJrv35LkkgwaYYd+aF/ztDU7d0bptP/GitCQHrYpp8vfmFtcQP6u51hnqVBF52ZulqNmydypIV+pSrTLtsn/0ysYbohHC3qtoPjJy7Bh/hwra36rFoToTICtiqzZV0WlRHW+ldOKCPLyVitq1gELS5iI/CLfQb5BSKmggqQa5Gj/5Fy94HD7bofAWgZA3v2ZGcix+EHnkG4A0BykaIOOUPQ/xTaiMuaY30tOnkQofCuZmnhQIDAQAB";
                }
                else
                {
                    CR.PubVal.strZFBprivate_key = "<ALIPAY_RSA_PRIVATE_KEY>";
                    CR.PubVal.strZFBPublic_key = "MIIBIjANBgkqhkiG9w0BAQEFAAOCAQ8AMIIBCgKCAQEAmID3s9kwI0Lm7H7VL93pF/h+TovBcVKq3n2v6HJJZaDdyXXvZf/ZNxvYa1YxAyQs7RQ1SjEw9Fmwakxn+1SJ6sNMaJfjD0MB6q+uLN++SlHM4jzkLzueX7rLPMxYNeOxqnhTay2TMNZ6qdyz1YizcYEP0SJGhqdl3XXmchLuzgSZ0260YUBO+7+4IHVviw1Dc058wkjqAc3hOhJPojBb7L9nqf/0G2Cg35+CdulRoC72CfOGOddlVOGmqayOERcSjY14VgIqzrUpXkS7EhxJ3p3p8uTYfbM8hUjhgQmrHxRmrGVdVtjfPHiyooEB/NqU1wozFoc+Cpd0DcyrLu7dYwIDAQAB";
                }
            }
            #endregion
            //  2017/02/15  启用订单车场人数与车位数调整
            PubVal.iParkTotalSpacesCopy = PubVal.iParkTotalSpaces;
            PubVal.iParkTotalSpaces = PubVal.iParkTotalSpacesCopy + PubVal.iZBParkingSpace;

            // 2017/03/13  对讲配置文件相关
            CR.PubVal.strTalkbackServerIP1 = CR.CR.GetRegistry("strTalkbackServerIP", "Intercom");
            CR.PubVal.strTalkbackServerUserName1 = CR.CR.GetRegistry("strTalkbackServerUserName", "Intercom");
            CR.PubVal.strTalkbackServerUserPwd1 = CR.CR.GetRegistry("strTalkbackServerUserPwd", "Intercom");
            bool.TryParse(UI.CR.CR.GetRegistry("isTalkbackServer", "Intercom"),out UI.CR.PubVal.isTalkBackNo1Enable1);
        }
        /// <summary>
        /// 添加权限
        /// 2013-05-28增加
        /// 检测是否添加权限如果有则跳过
        /// </summary>
        private void ADDLevel()
        {
            try
            {
                LeveGroupBLL level = new LeveGroupBLL();
                // Registers a permission row for each collected element not yet known. The menu
                // name is the element id, the text is its inner text and the key is its tag
                // attribute. Any exception ends the loop silently, leaving later elements
                // unregistered.
                foreach (HtmlElement control in listButtons)
                {

                    //方法主体
                    if (control != null)
                    {
                        string text = control.InnerText.Trim();   //获取button内容
                        string Tag = control.GetAttribute("tag").Trim();    //获取button内容
                        string name = control.Id.Trim();  //获取button名
                        // 在线监控菜单权限改名问题
                        if (control.Id.Trim() != "btnBanCheMoring")
                        {
                            // A count of 0 for this id means no permission row exists yet, so
                            // running this on every startup adds each menu only once.
                            if (level.GetLevel(name) == 0)
                            {
                                LevelModel lMOdelLevel = new LevelModel()
                                {
                                    MenuName = name,
                                    MenuText = text,
                                    KEYVALUE = Tag,
                                    FormName = "高清车牌管理系统"
                                };
                                level.AddLevel(lMOdelLevel);
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// 绑定权限读取权限组表，并按权限组，绑定窗体权限
        /// </summary>
        private void BinLevel()
        {
            LeveGroupBLL Lev = new LeveGroupBLL();
            // For each permission row every collected element is scanned, so the work is rows ×
            // elements. Elements with no matching row keep whatever style the page gave them.
            DataSet qdsLevel = Lev.GetQLevel();
            //所有菜单权限描述
            foreach (DataRow drLevel in qdsLevel.Tables[0].Rows)
            {
                //eacn button
                foreach (HtmlElement control in listButtons)
                {
                    if (control != null)
                    {
                        string BtnName = "";
                        // The banner button borrows btnParkingMonitoring's row, matching ADDLevel,
                        // which never registers it.
                        if (control.Id == "btnBanCheMoring")
                        {
                            BtnName = "btnParkingMonitoring";
                        }
                        else
                        {
                            BtnName = control.Id.Trim();
                        }
                        if (BtnName == drLevel["MenuName"].ToString())
                        {
                            if (control.Id == "btnZNYKTY5")
                            {
                                // With PubVal.bAppEnable set, the camera menu gets the ZNYKTY15
                                // label; otherwise it shows the ZNYKTY5 label.
                                if (PubVal.bAppEnable)
                                {
                                    control.InnerHtml = "ZNYKTY15设置与调试";
                                }
                                else
                                {
                                    control.InnerHtml = "ZNYKTY5设置与调试";
                                }
                            }
                            // BLevel checks the row's ValidMark against the operator's group id to
                            // decide visibility.
                            if (SYBEVAN.CR.BLevel(drLevel["ValidMark"].ToString(), PubVal.iOperatorRightId.ToString()))
                            {
                                // The multi-screen button stays hidden unless this is the
                                // monitoring-center master program, even when the group is
                                // permitted.
                                if (control.Id == "btnMultiScreenMonitoringCenter" && !Model.PubVal.IsMonitoringCenterMasterProgram)
                                {
                                    control.Style = "display:none;";
                                }
                                else
                                {
                                    // The shortcut handlers test Style against "DISPLAY: none"
                                    // rather than the "display:none;" text written here. They rely
                                    // on the form in which the browser reads the style back, so
                                    // both sides must change together.
                                    control.Style = "display:true";
                                    if (control.Id == "btnCpdj")
                                    {
                                        // PubVal.bCPHDJ mirrors btnCpdj's visibility.
                                        // btnKJ_Cpdj_Click checks this flag instead of a style.
                                        Model.PubVal.bCPHDJ = true;
                                    }
                                }
                            }
                            else
                            {
                                control.Style = "display:none;";
                                if (control.Id == "btnCpdj")
                                {
                                    Model.PubVal.bCPHDJ = false;
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// UpdateInfo
        /// </summary>
        /// <param name="str"></param>
        /// <param name="dt"></param>
        private void UpdateInfo(string str, string level, DateTime dt)
        {
        }
        /// <summary>
        /// Recv
        /// </summary>
        /// <param name="str"></param>
        /// <param name="dt"></param>
        private void RecvInfo(string str, string level, DateTime dt)
        {
            // Shows the operator name and group name sent by a child window, then reapplies
            // permissions for the new operator.
            lblOperator.SetAttribute("InnerText", str);
            lblRightGroup.SetAttribute("InnerText", level);
            BinLevel();
        }
        /// <summary>
        /// RecvInfos
        /// </summary>
        /// <param name="str"></param>
        private void RecvInfos(string str)
        {
        }

        //-------------原来menu对应的方法------
        private void btnZNYKTY6_Click(object sender, EventArgs e)
        {
            SzLPRSDK dlg = new SzLPRSDK();
            dlg.ShowDialog();
        }

        private void btnIntercom_Click(object sender, EventArgs e)
        {
             UI.Intercom.frmIntercom fInter = new UI.Intercom.frmIntercom();
             fInter.ShowDialog();

        }
              
        private void btnCheck_Click(object sender, EventArgs e)
        {
            ReportCheck RCS = new ReportCheck();
            RCS.ShowDialog();
        }
        private void btnLogState_Click(object sender, EventArgs e)
        {
            UI.MngCenter.LogStateSelect fPortSet = new UI.MngCenter.LogStateSelect();
            fPortSet.ShowDialog();
        }
        /// <summary>
        /// 视频监控设置
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnMultiScreenMonitoringCenterSet_Click(object sender, EventArgs e)
        {
            // The settings dialog is given the collected elements list itself.
            UI.MngCenter.MonitoringCenterSet MMs = new MonitoringCenterSet(this.listButtons);
            MMs.ShowDialog();
        }


        /// <summary>
        /// 车位查询设置
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnPersonnelOpt_Click(object sender, EventArgs e)
        {
            PersonnelAddOpt opt = new PersonnelAddOpt();
            opt.ShowDialog();
        }
        /// <summary>
        /// 对讲日志
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnOptTalkback_Click(object sender, EventArgs e)
        {
            LogTalkback opt = new LogTalkback();
            opt.ShowDialog();
        }

        /// <summary>
        /// 特殊车牌 设置
        /// </summary>
        private void btnSpecialCPH_Click(object sender, EventArgs e)
        {
            UI.Parking.frmSpecialCPH fsCPH = new UI.Parking.frmSpecialCPH();

            fsCPH.ShowDialog();
        }

        /// <summary>
        /// 黑名单
        /// </summary>
        private void btnBlacklist_Click(object sender, EventArgs e)
        {
            // The form opens only when the startup key check set PubVal.bStart; otherwise the
            // insert-key message appears.
            if (Model.PubVal.bStart)
            {
                AddBlacklist Frm = new AddBlacklist();
                Frm.ShowDialog();
                Frm.Dispose();
            }
            else
            {
                MessageBox.Show("请插入加密狗", "提示");
            }       
        }

        /// <summary>
        /// // 免费车辆菜单
        /// </summary>
        private void btnFreeCar_Click(object sender, EventArgs e)
        {
            if (Model.PubVal.bStart)
            {
                // Beyond PubVal.bStart, plate discount (CR.PubVal.bAutoCPHDZ) must also be enabled
                // in the parking settings.
                if (CR.PubVal.bAutoCPHDZ)
                {
                    UI.Parking.ParkingAddFree fCPH = new UI.Parking.ParkingAddFree();
                    fCPH.ShowDialog();
                }
                else
                {
                    MessageBox.Show("请先在【车场设置】窗口的【车牌识别参数设置】中，勾选【车牌识别打折】！", "提示", MessageBoxButtons.OK,
                        MessageBoxIcon.Exclamation);
                }
            }
            else
            {
                MessageBox.Show("请插入加密狗", "提示");
            }
        }

        /// <summary>
        /// 批量发卡
        /// </summary>
        private void btnCarBatch_Click(object sender, EventArgs e)
        {
            if (Model.PubVal.bStart)
            {
                CarBatch fCarBatch = new CarBatch();
                fCarBatch.ShowDialog();
            }
            else
            {
                MessageBox.Show("请插入加密狗", "提示");
            }
        }
        /// <summary>
        /// 假日
        /// </summary>
        private void btnHoliday_Click(object sender, EventArgs e)
        {
            UI.Parking.ParkingHoliday Frm = new UI.Parking.ParkingHoliday();
            Frm.ShowDialog();
        }
        /// <summary>
        /// 摄像头设置
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnZNYKTY5_Click(object sender, EventArgs e)
        {
            UI.Video.ZNYKTY5.ZNYKTY5Set FrmZ = new UI.Video.ZNYKTY5.ZNYKTY5Set();
            FrmZ.ShowDialog();
        }

        /// <summary>
        /// 查找/更新IP
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSearchIP_Click(object sender, EventArgs e)
        {
            UI.SearchUpdateIP.FrmFindDoorDevc fSearch = new UI.SearchUpdateIP.FrmFindDoorDevc();
            fSearch.ShowDialog();
        }
        /// <summary>
        /// 操作员登录
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnLogin_Click(object sender, EventArgs e)
        {
            // The main window is hidden during re-login. The user table is reloaded so changes
            // made since startup are seen.
            this.MainForm.Hide();
            LeveGroupBLL Lev = new LeveGroupBLL();
            PubVal.sUserDT = Lev.GetUser().Tables[0];
            LoginHtml Log = new LoginHtml();
            DialogResult Ret = Log.ShowDialog();
            if (Ret == DialogResult.OK)
            {
                Log.Dispose();
                // After a successful login, permissions and labels are refreshed. If the new
                // operator's group has no row, the lookup throws and the program closes via State
                // 1.
                BinLevel();

                LeveGroupBLL LeveGroupBllr = new LeveGroupBLL();
                this.lblOperator.SetAttribute("InnerText", PubVal.sUserName);
                try
                {
                    this.lblRightGroup.SetAttribute("InnerText", LeveGroupBllr.GetLevel().Tables[0].Select("GroupNo=" + PubVal.iOperatorRightId)[0]["GroupName"].ToString());
                }
                catch
                {
                    MessageBox.Show("权限组不存在请更换操作员登录!");
                    State = 1;
                    MainForm.Close();
                }
                this.MainForm.Show();
            }
            else
            {
                // Cancelling re-login closes the whole program without the exit prompt.
                State = 1;
                MainForm.Close();
            }
        }
        /// <summary>
        /// 卡型设置
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCardType_Click(object sender, EventArgs e)
        {
            CardTypeSet CTS = new CardTypeSet();
            CTS.ShowDialog();
        }
        /// <summary>
        /// 登录向导
        /// </summary>
        /// <param name="sender">调用对象</param>
        /// <param name="e">参数</param>
        private void btnGuide_Click(object sender, EventArgs e)
        {
            // Resets the guide's progress before opening it.
            PubVal.MenuJD = 0;
            GuideSet DLfrm = new GuideSet(false);
            DLfrm.ShowDialog();
        }
        /// <summary>
        /// 系统设置
        /// </summary>
        /// <param name="sender">调用对象</param>
        /// <param name="e">参数</param>
        private void btnSystemSet_Click(object sender, EventArgs e)
        {
            SystemSet SS = new SystemSet();
            SS.ShowDialog();
            SS.Dispose();
        }
        /// <summary>
        /// 机号设置
        /// </summary>
        /// <param name="sender">调用对象</param>
        /// <param name="e">参数</param>
        private void btnJiHao_Click(object sender, EventArgs e)
        {
            CCJiHao ccJiHao = new CCJiHao();
            ccJiHao.ShowDialog();
            ccJiHao.Dispose();
        }

        /// <summary>
        /// 权限设置
        /// </summary>
        /// <param name="sender">调用对象</param>
        /// <param name="e">参数</param>
        private void btnRightLevel_Click(object sender, EventArgs e)
        {
            AddLevel AL = new AddLevel();
            AL.ShowDialog();
            AL.Dispose();

        }
        /// <summary>
        /// 用户管理
        /// </summary>
        /// <param name="sender">调用对象</param>
        /// <param name="e">参数</param>
        private void btnUserManage_Click(object sender, EventArgs e)
        {
            UserLevel UL = new UserLevel();
            UL.ShowDialog();
            UL.Dispose();


        }
        /// <summary>
        /// 数据库备份
        /// </summary>
        /// <param name="sender">调用对象</param>
        /// <param name="e">参数</param>
        private void buttonItem6_Click(object sender, EventArgs e)
        {
            bakServerSql();

        }


        private void bakServerSql()
        {
            try
            {
                FolderBrowserDialog fd = new FolderBrowserDialog();
                // BakDataDiffPc returns "0" on success and error text otherwise. The chosen folder
                // must be reachable from the database server, as the failure message says.
                // Exceptions are swallowed.
                if (fd.ShowDialog().Equals(DialogResult.OK))
                {
                    string path = fd.SelectedPath;
                    //异盘备份
                    SystemSetBLL bll = new SystemSetBLL();
                    string aa = bll.BakDataDiffPc(path);
                    if (aa == "0")
                    {
                        MessageBox.Show("恭喜，数据库备份成功！", LanguageXML.GetName("CR/Prompt"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else
                    {
                        MessageBox.Show("数据库备份失败：" + aa + "\r\n\r\n（请注意：如果备份操作不是在数据库服务器上执行的，那备份目录必须选择数据库服务器上的共享目录才行！）", LanguageXML.GetName("CR/Prompt"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
            catch (Exception) { }
        }
        /// <summary>
        /// 数据库还原
        /// </summary>
        /// <param name="sender">调用对象</param>
        /// <param name="e">参数</param>
        private void buttonItem7_Click(object sender, EventArgs e)
        {
            if (DbRestore())
            {
                MessageBox.Show("您好,数据库还原成功！", LanguageXML.GetName("CR/Prompt"));
            }
        }
        /// <summary>
        /// 选择还原文件并准备数据库还原
        /// </summary>
        /// <returns></returns>
        public bool DbRestore()
        {
            OpenFileDialog fileDialog = new OpenFileDialog();
            fileDialog.Filter = "数据库还原文件(*.bak)|*.bak";
            fileDialog.Title = "数据库还原";
            // The connection string targets master with the saved server, user and password; the
            // saved port is not included. Cancelling the file dialog returns false.
            if (fileDialog.ShowDialog().Equals(DialogResult.OK))
            {
                try
                {
                    StringBuilder connStr = new StringBuilder();
                    connStr.Append("Server=");
                    connStr.Append(PubVal.sPubServer);
                    connStr.Append(";Database=");
                    connStr.Append("master");
                    connStr.Append(";User ID=");
                    connStr.Append(PubVal.sPubUID);
                    connStr.Append(";Password=");
                    connStr.Append(PubVal.sPubPWD);
                    SqlConnection conn = new SqlConnection(connStr.ToString());
                    string fileName = fileDialog.FileName;
                    string safeFileName = fileDialog.SafeFileName;
                    string folderPath = fileName.Substring(0, fileName.Length - safeFileName.Length);
                    return false;
                }
                catch
                {
                    MessageBox.Show("数据库还原失败", LanguageXML.GetName("CR/Prompt"));
                    return false;
                }
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// 设置向导：按菜单进度依次打开设置窗口
        /// </summary>
        /// <param name="MenuJD"></param>
        private void SystemXD(int MenuJD)
        {
            // Each form may advance PubVal.MenuJD, and the next call opens the step it names. For
            // example, 0 opens SystemSet; if it sets 1, CCJiHao follows, then 2 and 3. Any value
            // outside 0–3 ends the chain. A form that leaves MenuJD unchanged is opened again.
            if (MenuJD == 0)
            {
                SystemSet frmSystem = new SystemSet();
                frmSystem.ShowDialog();
                SystemXD(PubVal.MenuJD);
            }
            // The parameter is unchanged after the recursive call returns, so only one of these
            // blocks runs in each call.
            if (MenuJD == 1)
            {
                CCJiHao frmJiHao = new CCJiHao();
                frmJiHao.ShowDialog();
                SystemXD(PubVal.MenuJD);
            }
            if (MenuJD == 2)
            {
                UI.Parking.ParkingSet frmParkingSet = new UI.Parking.ParkingSet();
                frmParkingSet.ShowDialog();
                SystemXD(PubVal.MenuJD);
            }
            if (MenuJD == 3)
            {
                ParKingControl frmControl = new ParKingControl();
                frmControl.ShowDialog();
                SystemXD(PubVal.MenuJD);
            }
            // Every level of the recursion clears PubVal.MenuXD on the way out.
            PubVal.MenuXD = 0;
        }
        /// <summary>
        /// 连接数据库
        /// </summary>
        /// <param name="sender">调用对象</param>
        /// <param name="e">参数</param>
        private void buttonItem8_Click(object sender, EventArgs e)
        {
            // Opened with false here; the startup failures open it with true and set bLoad to
            // true.
            LoginDatabase DataBaseFrm = new LoginDatabase(false);
            LoginDatabase.bLoad = false;
            DataBaseFrm.ShowDialog();
        }
        /// <summary>
        /// 系统状态
        /// </summary>
        /// <param name="sender">调用对象</param>
        /// <param name="e">参数</param>
        private void buttonItem30_Click(object sender, EventArgs e)
        {
            SystemState SystemSt = new SystemState();
            SystemSt.ShowDialog();
        }
        /// <summary>
        /// 修改密码
        /// </summary>
        /// <param name="sender">调用对象</param>
        /// <param name="e">参数</param>
        private void buttonItem5_Click(object sender, EventArgs e)
        {
            UpdatePassWord up = new UpdatePassWord();
            // istate must be 0 before showing; the form reads this static value.
            UpdatePassWord.istate = 0;
            up.ShowDialog();
            up.Dispose();
        }
        /// <summary>
        /// 日志查询
        /// </summary>
        /// <param name="sender">调用对象</param>
        /// <param name="e">参数</param>
        private void buttonItem4_Click(object sender, EventArgs e)
        {
            LogSelect LSF = new LogSelect();
            LSF.ShowDialog();
            LSF.Dispose();
        }
        /// <summary>
        /// 打印设置
        /// </summary>
        /// <param name="sender">调用对象</param>
        /// <param name="e">参数</param>
        private void buttonItem2_Click(object sender, EventArgs e)
        {
            Print frmsub = new Print();
            frmsub.ShowDialog();
            frmsub.Dispose();



        }
        /// <summary>
        /// 多屏监控中心
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonItem9_Click(object sender, EventArgs e)
        {
            UI.MngCenter.MonitoringCenter MMs = new MonitoringCenter();
            MMs.ShowDialog();
        }
        /// <summary>
        /// NVR回放
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonItem13_Click(object sender, EventArgs e)
        {
            NVRPlayBack nvrFrm = new NVRPlayBack();
            nvrFrm.ShowDialog();
        }
        /// <summary>
        /// 部门管理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDept_Click(object sender, EventArgs e)
        {
            Department Frm = new Department();
            Frm.ShowDialog();
            Frm.Dispose();
        }

        /// <summary>
        /// 人员管理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnPersonnel_Click(object sender, EventArgs e)
        {
            UI.Personnel.Personnel Frm = new UI.Personnel.Personnel();
            Frm.ShowDialog();
            Frm.Dispose();
        }

        /// <summary>
        /// 车牌发卡
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCpdj_Click(object sender, EventArgs e)
        {
            IssueCardBLL bll = new IssueCardBLL();
            // Plate issuing is allowed without a key while the issued count is under
            // PubVal.iFaXingCount. For example, with a limit of 50 and 49 issued it opens; at 50
            // it needs PubVal.bStart.
            if (bll.GetFaxingCount() < PubVal.iFaXingCount || Model.PubVal.bStart)
            {
                CarChePIssue carFrm = new CarChePIssue();
                carFrm.ShowDialog();
                carFrm.Dispose();
            }
            else
            {
                MessageBox.Show("请插入加密狗", "提示");
            }
        }
        /// <summary>
        /// 车牌延期
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCpyq_Click(object sender, EventArgs e)
        {
            if (Model.PubVal.bStart)
            {
                IDPostpone frm = new IDPostpone();
                frm.ShowDialog();
            }
            else
            {
                MessageBox.Show("请插入加密狗", "提示");
            }
        }
        private void btnTjcpdown_Click(object sender, EventArgs e)
        {
            // Needs both automatic plate recognition (CR.PubVal.bAutoPlateEn) and PubVal.bStart;
            // either missing shows the insert-key message.
            if (CR.PubVal.bAutoPlateEn && Model.PubVal.bStart)
            {
                ParkingVZDownCard frm = new ParkingVZDownCard();
                frm.ShowDialog();
            }
            else
            {
                MessageBox.Show("请插入加密狗", "提示");
            }
        }

        /// <summary>
        /// 卡片回收
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnICInitialize_Click(object sender, EventArgs e)
        {
            ICInitialize frm = new ICInitialize();
            frm.ShowDialog();
        }

        /// <summary>
        /// ID卡发卡
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnIDIssue_Click(object sender, EventArgs e)
        {
            IssueCardBLL bll = new IssueCardBLL();
            // Uses the same issue-count or key rule as plate issuing.
            if (bll.GetFaxingCount() < PubVal.iFaXingCount || Model.PubVal.bStart)
            {

                IDIssue carFrm = new IDIssue();
                carFrm.ShowDialog();
            }
            else
            {
                MessageBox.Show("请插入加密狗", "提示");
            }
        }

        /// <summary>
        /// ID卡延期
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnIDPostpone_Click(object sender, EventArgs e)
        {
            IDPostpone frm = new IDPostpone();
            frm.ShowDialog();
        }

        /// <summary>
        /// ID卡挂失
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnIDLoss_Click(object sender, EventArgs e)
        {
            IDLoss frm = new IDLoss();
            frm.ShowDialog();
        }
        /// <summary>
        /// 在线监控
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnParkingMonitoring_Click(object sender, EventArgs e)
        {
            // iParking 0 marks the monitoring path; the read-records button sets 1 instead.
            PubVal.iParking = 0;
            if (!PubVal.bTest)
            {
                // With cloud park on, central charge and out-charging are switched on before the
                // checks, and stay on even if a check returns early.
                if (PubVal.bCloudPark)
                {
                    CR.PubVal.bCentralCharge = true;
                    CR.PubVal.bOutSF = true;
                    BLL.ParkingSetBLL parkBLL = new BLL.ParkingSetBLL();
                    // A "TmpJ" tariff with a positive FreeMinute is required. A FreeMinute that is
                    // not a number passes this check.
                    DataTable SFStant = parkBLL.GetSFStant("TmpJ");//无牌车收费标准代码
                    if (SFStant == null || SFStant.Rows.Count <= 0)
                    {
                        MessageBox.Show("您已启用互联网云车场功能，但未加载超时收费标准，请在“收费标准设置”中加载超时收费标准！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return;
                    }

                    int chargefreeHours;
                    if (int.TryParse(SFStant.Rows[0]["FreeMinute"].ToString(), out chargefreeHours) && chargefreeHours <= 0)
                    {
                        MessageBox.Show("您已启用互联网云车场功能，但超时收费标准免费时间为0，请在“收费标准设置”中设置超时收费免费时间！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return;
                    }
                }
                // In normal mode the download form, then the record reader, gate monitoring
                // through the ReadRecord and Monitoring flags. Test mode (PubVal.bTest) skips both
                // forms.
                ParKingDownCard downFrm = new ParKingDownCard();
                downFrm.ShowDialog();
                if (PubVal.ReadRecord == 1)
                {
                    PubVal.ReadRecord = 0;
                    ParkingReadRecord readFrm = new ParkingReadRecord();
                    readFrm.ShowDialog();
                    if (PubVal.Monitoring == 1)
                    {
                        PubVal.Monitoring = 0;
                        // Same screen-size rule as in DocumentCompleted: below 1440×900 in either
                        // dimension the small window opens.
                        if (CR.PubVal.iScreenWidth < 1440 || CR.PubVal.iScreenHeight < 900)
                        {
                            ParkingMonitoringSmall fMonitoringSmall = new ParkingMonitoringSmall(MainForm);
                            log.Add("在线监控", "进入");
                            fMonitoringSmall.ShowDialog();
                        }
                        else
                        {
                            ParkingMonitoring fmonitoring = new ParkingMonitoring(MainForm);
                            log.Add("在线监控", "进入");
                            fmonitoring.ShowDialog();
                        }
                    }
                }
            }
            else
            {
                PubVal.Monitoring = 0;
                if (CR.PubVal.iScreenWidth < 1440 || CR.PubVal.iScreenHeight < 900)
                {
                    ParkingMonitoringSmall fMonitoringSmall = new ParkingMonitoringSmall(MainForm);
                    log.Add("在线监控", "进入");
                    fMonitoringSmall.ShowDialog();
                }
                else
                {
                    ParkingMonitoring fmonitoring = new ParkingMonitoring(MainForm);
                    log.Add("在线监控", "进入");
                    fmonitoring.ShowDialog();
                }
            }
        }

        /// <summary>
        /// 多屏监控中心
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnMultiScreenMonitoringCenter_Click(object sender, EventArgs e)
        {
            //主程序才能打开多屏监控中心
            if (Model.PubVal.IsMonitoringCenterMasterProgram)
            {
                UI.MngCenter.MultiScreenMonitoringCenter frm = new MultiScreenMonitoringCenter(MainForm);
                frm.ShowDialog();
            }
        }

        /// <summary>
        /// 读取记录
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnRead_Click(object sender, EventArgs e)
        {
            // iParking 1 tells the record reader it was opened directly rather than as a step
            // towards monitoring.
            PubVal.iParking = 1;
            ParkingReadRecord readFrm = new ParkingReadRecord();
            readFrm.ShowDialog();
        }

        /// <summary>
        /// 抬杆遥控
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnControl_Click(object sender, EventArgs e)
        {
            // Flag 0 opens ParKingControl from the menu; the charge shortcut sets 1 before opening
            // the same form.
            CR.PubVal.ControlSet_Flag = 0;
            ParKingControl ControlFrm = new ParKingControl();
            ControlFrm.ShowDialog();
        }

        /// <summary>
        /// 停车场参数配置
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnParkingSet_Click(object sender, EventArgs e)
        {
            // Flag 0 is the menu path to the password-protected settings; the lane-setup shortcut
            // also uses 0 and the parking-settings shortcut uses 1.
            CR.PubVal.ParkingSet_Flag = 0;
            ParkingParssWord frm = new ParkingParssWord();
            frm.ShowDialog();
        }


        /// <summary>
        /// 车牌便捷卡管理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonItem17_Click(object sender, EventArgs e)
        {
            ParkingJHDiscount frm = new ParkingJHDiscount();
            frm.ShowDialog();
        }

        /// <summary>
        /// 车牌识别车牌设置
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDzset_Click(object sender, EventArgs e)
        {
            ParkingAutoCPHDiscount frm = new ParkingAutoCPHDiscount();
            frm.ShowDialog();
        }

        /// <summary>
        /// 车牌识别发卡
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDzcpadd_Click(object sender, EventArgs e)
        {
            if (Model.PubVal.bStart)
            {
                // Beyond PubVal.bStart, plate discount (CR.PubVal.bAutoCPHDZ) must be enabled in
                // the parking settings.
                if (CR.PubVal.bAutoCPHDZ)
                {
                    ParkingAutoCPH frm = new ParkingAutoCPH();
                    frm.ShowDialog();
                }
                else
                {
                    MessageBox.Show("请先在【车场设置】窗口的【车牌识别参数设置】中，勾选【车牌识别打折】！", "提示", MessageBoxButtons.OK,
                       MessageBoxIcon.Exclamation);
                }
            }
            else
            {
                MessageBox.Show("请插入加密狗", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// 车牌车载网络收费
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnZysf_Click(object sender, EventArgs e)
        {
            if (Model.PubVal.bStart)
            {
                // Beyond PubVal.bStart, central charging (CR.PubVal.bCentralCharge) must be
                // enabled; opening monitoring with cloud park on also turns it on.
                if (CR.PubVal.bCentralCharge)
                {
                    ParkingCentralCharge frm = new ParkingCentralCharge();
                    frm.ShowDialog();
                }
                else
                {
                    MessageBox.Show("请先在【车场设置】窗口的【车牌识别参数设置】中，勾选【中央收费】！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
            }
            else
            {
                MessageBox.Show("请插入加密狗", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// 离线识别设置图片IP
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetTjip_Click(object sender, EventArgs e)
        {
            ParkingOfflineSetIP frm = new ParkingOfflineSetIP();
            frm.ShowDialog();
        }

        /// <summary>
        /// 临时卡下载发卡
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCardNODown_Click(object sender, EventArgs e)
        {
            CardNODown frm = new CardNODown();
            frm.ShowDialog();
        }

        /// <summary>
        /// IC卡内金额灌装
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnGDownload_Click(object sender, EventArgs e)
        {
            ICGDownload frm = new ICGDownload();
            frm.ShowDialog();
        }

        /// <summary>
        /// IC卡退款
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnJDownload_Click(object sender, EventArgs e)
        {
            ICJDownload frm = new ICJDownload();
            frm.ShowDialog();
        }

        /// <summary>
        /// IC卡查询
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnICCheck_Click(object sender, EventArgs e)
        {
            ICCheck Frm = new ICCheck();
            Frm.ShowDialog();
            Frm.Dispose();
        }
        /// <summary>
        /// 场内车辆有效期
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDeadline_Click(object sender, EventArgs e)
        {
            ReportDeadline frm = new ReportDeadline();
            frm.ShowDialog();
        }

        /// <summary>
        /// 车辆归档
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonItem40_Click(object sender, EventArgs e)
        {
            ParkingSetBLL bll = new ParkingSetBLL();
            // Archiving is offered only when there are more than 100000 exit records. ParkingFile
            // mode 0 archives, and mode 1 (buttonItem42) restores.
            if (bll.OutCount() > 100000)
            {
                ParkingFile frm = new ParkingFile(0);
                frm.ShowDialog();
                frm.Dispose();
            }
            else
            {
                MessageBox.Show("出场记录少于10万条不须归档！", LanguageXML.GetName("CR/Prompt"));
            }
        }

        /// <summary>
        /// 读取归档数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonItem41_Click(object sender, EventArgs e)
        {
            ParkingDelete DBF = new ParkingDelete();
            DBF.ShowDialog();
            DBF.Dispose();
        }

        /// <summary>
        /// 记录恢复
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonItem42_Click(object sender, EventArgs e)
        {
            ParkingFile DB = new ParkingFile(1);
            DB.ShowDialog();
            DB.Dispose();
        }

        /// <summary>
        /// 手持机设置
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonItem3_Click(object sender, EventArgs e)
        {
            UI.Parking.ParkingHandset frm = new UI.Parking.ParkingHandset();
            frm.ShowDialog();
        }

        /// <summary>
        /// USB文件更新
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonItem10_Click(object sender, EventArgs e)
        {
            UI.Parking.FrmUsbFiles frm = new UI.Parking.FrmUsbFiles();
            frm.ShowDialog();
        }

        /// <summary>
        /// 语音设置
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonItem12_Click(object sender, EventArgs e)
        {
            ParkingVoiceSet frm = new ParkingVoiceSet();
            frm.ShowDialog();
        }

        /// <summary>
        /// 卡箱回收
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonItem18_Click(object sender, EventArgs e)
        {
            ParkingRecover frm = new ParkingRecover();
            frm.ShowDialog();
        }

        private void buttonItem19_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// 收费统计
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnReportIssue_Click(object sender, EventArgs e)
        {
            ReportIssue frm = new ReportIssue();
            frm.ShowDialog();
        }

        /// <summary>
        /// 零钱统计
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnReportMoney_Click(object sender, EventArgs e)
        {
            ReportMoney frm = new ReportMoney();
            frm.ShowDialog();
        }

        /// <summary>
        /// 延期订单统计
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnReportPostpone_Click(object sender, EventArgs e)
        {
            ReportPostpone frm = new ReportPostpone();
            frm.ShowDialog();
        }

        /// <summary>
        /// 损失卡单统计
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnReportLoss_Click(object sender, EventArgs e)
        {
            ReportLoss frm = new ReportLoss();
            frm.ShowDialog();
        }

        /// <summary>
        /// 在停查询
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnReportVenue_Click(object sender, EventArgs e)
        {
            ReportInPark frm = new ReportInPark();
            frm.ShowDialog();
        }

        /// <summary>
        /// 出场汇总
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnReportCarCharge_Click(object sender, EventArgs e)
        {
            ReportCarCharge frm = new ReportCarCharge();
            frm.ShowDialog();
        }
        private void btnItemReportCarCharge_Click(object sender, EventArgs e)
        {
            ReportCarCharge frm = new ReportCarCharge();
            frm.ShowDialog();
        }
        /// <summary>
        /// 综合分析
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCollectReport_Click(object sender, EventArgs e)
        {
            CollectReport frm = new CollectReport();
            frm.ShowDialog();
        }
        /// <summary>
        /// 关于本系统
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnBanAboutSystem_Click(object sender, EventArgs e)
        {
            SystemAbout sAbout = new SystemAbout();
            sAbout.ShowDialog();
        }
        /// <summary>
        /// 车辆删除
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btndelete_Click(object sender, EventArgs e)
        {
            ReportCarCancel frm = new ReportCarCancel();
            frm.ShowDialog();
        }
        /// <summary>
        /// 多车同行
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSelectMultipleCar_Click(object sender, EventArgs e)
        {
            SelectMultipleCar fmSMC = new SelectMultipleCar();
            fmSMC.ShowDialog();
        }

        /// <summary>
        /// 车辆打折统计
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSelectDiscount_Click(object sender, EventArgs e)
        {
            SelectDiscount fmSD = new SelectDiscount();
            fmSD.ShowDialog();
        }

        /// <summary>
        /// 临时车辆统计
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSelectVisitorCar_Click(object sender, EventArgs e)
        {
            SelectVisitorCar fmSD = new SelectVisitorCar();
            fmSD.ShowDialog();
        }

        /// <summary>
        /// 交接班统计
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnReplaceLogion_Click(object sender, EventArgs e)
        {
            ReportJiaoJie fmSD = new ReportJiaoJie();
            fmSD.ShowDialog();
        }

        /// <summary>
        /// 退出系统
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnBanExitSystem_Click(object sender, EventArgs e)
        {
            // Uses the same three cases as the closing handler. Here, though, State or autoSQL is
            // only cleared, and the Yes answer calls ExitThread rather than ending the process.
            if (State == 1)
            {
                State = 0;
            }
            else if (autoSQL == 1)
            {
                autoSQL = 0;
               
            }
            else
            {
                // Choosing No keeps the program running and writes an operation log entry.
                if (MessageBox.Show("是否退出【高清车牌管理系统】？", "请确认", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                {
                    OptLogBLL log = new OptLogBLL();
                    log.Add("高清车牌管理系统", "退出");
                }
                else
                {
                    Application.ExitThread();
                }
            }
        }
        /// <summary>
        /// 隐藏界面
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnBanMinimize_Click(object sender, EventArgs e)
        {
            // Only minimizes the window; every service and thread keeps running.
            this.MainForm.WindowState = FormWindowState.Minimized;
        }
        /// <summary>
        /// 连接前：检测SQLServer服务器ＩＰ是否与本地ＩＰ相同，
        /// </summary>
        /// <returns></returns>
        private bool IsLocalDB()
        {
            string Host = Dns.GetHostName();
            IPAddress[] ipsLocal = Dns.GetHostAddresses(Host);
            string[] tmpips = PubVal.sPubServer.Split('.');
            if (tmpips.Length == 4)
            {
                foreach (IPAddress ip in ipsLocal)
                {
                    if (ip.AddressFamily != System.Net.Sockets.AddressFamily.InterNetwork)
                        continue;

                    if (ip.ToString() == PubVal.sPubServer)
                        return true;
                }
            }
            else
            {
                if (PubVal.sPubServer == "." || PubVal.sPubServer.ToUpper() == Host.ToUpper())
                    return true;
            }


            return false;
        }
        /// <summary>
        /// 视频抽帧
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnKJ_VideoAdd_Click(object sender, EventArgs e)
        {
            // The video shortcut is allowed only while btnParkingSet is visible, in the style text
            // form that BinLevel produces.
            if (btnParkingSet.Style == "DISPLAY: none")
            {
                MessageBox.Show("没有权限！");
                return;
            }
            else
            {
               UI.Video.VideoAdd fvd = new UI.Video.VideoAdd();
               fvd.ShowDialog();
               fvd.Dispose();
            }
        }
        /// <summary>
        /// 系统设置
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnKJ_SystemSet_Click(object sender, HtmlElementEventArgs e)
        {
            // Gated by btnSystemSet's visibility. It opens UI.MngCenter.SystemSet, the same form
            // the menu button opens.
            if (btnSystemSet.Style == "DISPLAY: none")
            {
                MessageBox.Show("没有权限！");
                return;
            }
            else
            {
                UI.MngCenter.SystemSet frmsub = new UI.MngCenter.SystemSet();
                frmsub.ShowDialog();
                frmsub.Dispose();
            }
        }
        /// <summary>
        /// 搜索/修改IP
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnKJ_ControlIP_Click(object sender, HtmlElementEventArgs e)
        {
            // IP search from the shortcut is gated by btnParkingSet, not by btnSearchIP.
            if (btnParkingSet.Style == "DISPLAY: none")
            {
                MessageBox.Show("没有权限！");
                return;
            }
            else
            {
                FrmFindDoorDevc IPFrm = new FrmFindDoorDevc();
                IPFrm.ShowDialog();
                IPFrm.Dispose();
            }
        }
        /// <summary>
        /// 车道设置
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnKJ_CheDaoSet_Click(object sender, HtmlElementEventArgs e)
        {
            // Lane setup opens the password form with flag 0, the same as the menu button.
            if (btnParkingSet.Style == "DISPLAY: none")
            {
                MessageBox.Show("没有权限！");
                return;
            }
            else
            {
                CR.PubVal.ParkingSet_Flag = 0;
                ParkingParssWord ParkingPWFrom
                    = new ParkingParssWord();
                ParkingPWFrom.ShowDialog();
            }
        }
        /// <summary>
        /// 离线识别
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnKJ_SetTjip_Click(object sender, HtmlElementEventArgs e)
        {
            if (btnSetTjip.Style == "DISPLAY: none")
            {
                MessageBox.Show("没有权限！");
                return;
            }
            else
            {
                ParkingOfflineSetIP frm = new ParkingOfflineSetIP();
                frm.ShowDialog();
            }
        }
        /// <summary>
        /// 停车场参数配置
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnKJ_ParkingSet_Click(object sender, HtmlElementEventArgs e)
        {
            // The same form as lane setup, but flag 1 selects the parking-settings path.
            if (btnParkingSet.Style == "DISPLAY: none")
            {
                MessageBox.Show("没有权限！");
                return;
            }
            else
            {
                CR.PubVal.ParkingSet_Flag = 1;
                ParkingParssWord frm = new ParkingParssWord();
                frm.ShowDialog();
            }
        }
        /// <summary>
        /// 收费设置
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnKJ_ChargeSet_Click(object sender, HtmlElementEventArgs e)
        {
            // Charge settings are gated by btnControl and open ParKingControl with flag 1.
            if (btnControl.Style == "DISPLAY: none")
            {
                MessageBox.Show("没有权限！");
                return;
            }
            else
            {
                CR.PubVal.ControlSet_Flag = 1;
                ParKingControl fPark = new ParKingControl();
                fPark.ShowDialog();
            }
        }
        /// <summary>
        /// 车牌发卡
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnKJ_Cpdj_Click(object sender, EventArgs e)
        {
            // Checks PubVal.bCPHDJ, which BinLevel keeps in step with btnCpdj's visibility, then
            // applies the issue-count or key rule.
            if (!PubVal.bCPHDJ)
            {
                MessageBox.Show("没有权限！");
                return;
            }
            else
            {
                IssueCardBLL bll = new IssueCardBLL();
                if (bll.GetFaxingCount() < PubVal.iFaXingCount || Model.PubVal.bStart)
                {
                    CarChePIssue carFrm = new CarChePIssue();
                    carFrm.ShowDialog();
                    carFrm.Dispose();
                }
                else
                {
                    MessageBox.Show("请插入加密狗", "提示");
                }
            }
        }
        /// <summary>
        /// 在线监控
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnKJ_ParkingMonitoring_Click(object sender, HtmlElementEventArgs e)
        {
            // Same flow as btnParkingMonitoring_Click, gated by that button's visibility, but
            // without the cloud-park tariff checks.
            if (btnParkingMonitoring.Style == "DISPLAY: none")
            {
                MessageBox.Show("没有权限！");
                return;
            }
            else
            {
                PubVal.iParking = 0;
                if (!PubVal.bTest)
                {
                    ParKingDownCard downFrm = new ParKingDownCard();
                    downFrm.ShowDialog();
                    if (PubVal.ReadRecord == 1)
                    {
                        PubVal.ReadRecord = 0;
                        ParkingReadRecord readFrm = new ParkingReadRecord();
                        readFrm.ShowDialog();
                        if (PubVal.Monitoring == 1)
                        {
                            PubVal.Monitoring = 0;
                            if (CR.PubVal.iScreenWidth < 1440 || CR.PubVal.iScreenHeight < 900)
                            {
                                ParkingMonitoringSmall fMonitoringSmall
                                        = new ParkingMonitoringSmall(MainForm);
                                log.Add("在线监控", "进入");
                                fMonitoringSmall.ShowDialog();
                            }
                            else
                            {
                                ParkingMonitoring fmonitoring
                                    = new ParkingMonitoring(MainForm);
                                log.Add("在线监控", "进入");
                                fmonitoring.ShowDialog();
                            }

                        }
                    }
                }
                else
                {
                    PubVal.Monitoring = 0;
                    if (CR.PubVal.iScreenWidth < 1440 || CR.PubVal.iScreenHeight < 900)
                    {
                        ParkingMonitoringSmall fMonitoringSmall = new ParkingMonitoringSmall(MainForm);
                        log.Add("在线监控", "进入");
                        fMonitoringSmall.ShowDialog();
                    }
                    else
                    {
                        ParkingMonitoring fmonitoring = new ParkingMonitoring(MainForm);
                        log.Add("在线监控", "进入");
                        fmonitoring.ShowDialog();
                    }
                }
            }
        }

        /// <summary>
        /// 线程执行的方法体，每2秒检测一次，在线监控自动关闭后重启系统
        /// </summary>
        private void thdAutoClose()
        {
            while (true)
            {
                // Polls every 2 seconds for the monitoring window's auto-close flag.
                System.Threading.Thread.Sleep(1000 * 2);//2秒检测一次

                    if (CR.PubVal.bAutoReOpenMonitorEveryNight)
                    {
                        if (CR.PubVal.bMonitorAutoClosed == true)
                        {
                            // ThisAutoClosed "1" tells the next launch to skip login and reopen
                            // monitoring. State 1 makes the close below exit without a prompt, and
                            // Close is called from this background thread, which works because
                            // cross-thread checks were turned off.
                            CR.CR.SaveRegistry("LastAutoCloseTime", System.DateTime.Now.ToShortDateString(), "");
                            CR.CR.SaveRegistry("ThisAutoClosed", "1", "");
                            log.Add("高清车牌管理系统", "准备优化内存");
                            State = 1;
                            // The batch file is started before the window closes. The batch then
                            // kills any remaining instance and starts a new one.
                            RestartMe();
                            MainForm.Close();
                            return;
                        }
                    }
            }
        }

        #region 自动重启-辅助
        /// <summary>
        /// 自动重启：启动批处理文件
        /// </summary>
        private void RestartMe()
        {
            System.Diagnostics.Process pro = null;
            try
            {
               
                // The batch runs from the startup folder, where WriteVBSFile created it. A failure
                // to start is only logged, and the program still closes.
                string AguidPath = System.Windows.Forms.Application.StartupPath;
                pro = new System.Diagnostics.Process();
                pro.StartInfo.WorkingDirectory = AguidPath;
                pro.StartInfo.FileName = "RestartMonitor.bat";
                pro.Start();
               
            }
            catch (System.Exception ex)
            {
                log.Add("高清车牌管理系统", "RestartMe 出错：" + ex.Message + "\r\n" + ex.StackTrace);
            }
        }

        /// <summary>
        /// 自动重启：在启动目录下生成一个关闭与重启自身的批处理文件
        /// </summary>
        private void WriteVBSFile()
        {
            try
            {
                string strBatFile = System.Windows.Forms.Application.StartupPath + "\\RestartMonitor.bat";
               
                // The batch is written once; an existing file is never replaced, so edits made to
                // it stay in place.
                if (!System.IO.File.Exists(strBatFile))
                {
                    string exePath = System.Windows.Forms.Application.ExecutablePath;
                    string fileName = "高清车牌识别管理系统.exe";
                    int pos = exePath.LastIndexOf('\\');
                    if (pos > 0)
                    {
                        fileName = exePath.Substring(pos + 1).ToLower();
                    }
                    System.Text.StringBuilder body = new System.Text.StringBuilder();

                    body.Append("@echo off\r\n");
                    // Up to four attempts, each killing the process only if tasklist still shows
                    // it; the name is fixed rather than taken from the running executable.
                    body.Append("tasklist|findstr /i 高清车牌识别管理系统.exe && taskkill /f /im 高清车牌识别管理系统.exe\r\n");
                    body.Append("tasklist|findstr /i 高清车牌识别管理系统.exe && taskkill /f /im 高清车牌识别管理系统.exe\r\n");
                    body.Append("tasklist|findstr /i 高清车牌识别管理系统.exe && taskkill /f /im 高清车牌识别管理系统.exe\r\n");
                    body.Append("tasklist|findstr /i 高清车牌识别管理系统.exe && taskkill /f /im 高清车牌识别管理系统.exe\r\n");
                    // Five ping echoes give a delay of about four seconds before the new instance
                    // starts.
                    body.Append("@ping 127.0.0.1 -n 5 >nul\r\n");
                    body.Append("start 高清车牌识别管理系统.exe");

                    // The file is written in GB2312, so the non-ASCII executable name is stored in
                    // that code page.
                    System.Text.Encoding code = System.Text.Encoding.GetEncoding("GB2312");

                    System.IO.FileStream fs = new System.IO.FileStream(strBatFile, System.IO.FileMode.Create, System.IO.FileAccess.Write);
                    System.IO.StreamWriter sw = new System.IO.StreamWriter(fs, code);
                    sw.WriteLine(body.ToString());
                    sw.Close();
                    fs.Close();
                }
            }
            catch (System.Exception ex)
            {
                // Errors writing the batch are logged and startup continues, but a later automatic
                // restart then has no batch to run.
                log.Add("高清车牌管理系统", "WriteVBSFile 出错：" + ex.Message + "\r\n" + ex.StackTrace);
            }
        }
        #endregion

    }
}
