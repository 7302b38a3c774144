using cpi;
using DevComponents.DotNetBar;
using IrisSkin4;
using LYMoveDetectCoreLib;
using LYRemoteCoreLib;
using LYUI;
using Model;
using System;
using System.Collections.Generic;
using UI.Quene;
using System.Collections.Concurrent;
using System.Drawing.Imaging;
using System.Security.Cryptography.X509Certificates;
using System.Net;

namespace UI.CR
{
    /// <summary>
    /// Process-wide settings shared by every form through static fields. Plain fields carry no
    /// synchronization; only the Concurrent collections are built for use from several threads at
    /// once.
    /// </summary>
    public partial class PubVal
    {
        /// <summary>
        /// 传递获取到的员工基本信息
        /// </summary>
        public static PersonnelModel Personnemodel = null;



        /// <summary>
        /// 渠道机TCP服务端
        /// </summary>
        public static AsyncTCPServer ChannelMachineTcpServer { get; set; }

        /// <summary>
        /// All four edges default to 0, so the face box has no area until they are set.
        /// </summary>
        public static int iAutoTop = 0;      //人脸框上
        public static int iAutoLeft = 0;     //人脸框左
        public static int iAutoRight = 0;    //人脸框右
        public static int iAutoBottom = 0;   //人脸框下

        /// <summary>
        /// These hours bound the daytime span, 7 to 18 by default, an 11-hour window.
        /// </summary>
        public static int whiteDay = 7;            //设置车辆白天夜晚自动切换时间
        public static int nightDay = 18;           //设置车辆白天夜晚自动切换时间
        /// <summary>
        /// Of the plate-type recognition switches here, only this one defaults to on.
        /// </summary>
        public static bool bYellow2 = true;        //自动识别黄色双行车牌  

        public static bool bIndivi = false;               //自动识别个性化车牌   
        public static bool bArmPol = false;               //自动识别武警车牌
        public static bool bArmy2 = false;                //自动识别军警双行车牌
        public static bool bTractor = false;              //自动识别挂车牌
        public static bool bOnlyDyellow = false;          //自动识别农用车
        public static bool bEmbassy = false;              //自动识别教练车牌
        public static bool bDarmpolice = false;           //自动识别使馆车牌
        public static bool bChangeWorkAutoPrint =false;
        public static bool bMovingImage = false;
        //终端界面
        /// <summary>
        /// 左右视频翻转
        /// </summary>
        public static bool bFlipVertical = false;
        /// <summary>
        /// 上下视频翻转
        /// </summary>
        public static bool bVertCompress = false;
        /// <summary>
        ///设置车牌最小宽度
        /// </summary>
        public static int nMinPlateWidth = 60;
        /// <summary>
        /// 设置车牌最大宽度
        /// </summary>
        public static int nMaxPlateWidth = 400;
        /// <summary>
        /// 设置图像是否四字节对齐
        /// </summary>
        public static bool bDwordAligned = true;
        /// <summary>
        /// 输入高度减半
        /// </summary>
        public static bool bInputHalfHeightImage = false;
        /// <summary>
        /// 是否直接输出单帧图像
        /// </summary>
        public static bool OutputSingleFrame = true;
        /// <summary>
        /// 设置夜晚模式
        /// </summary>
        public static bool bNight = false;
        /// <summary>
        /// 图像二值化阈值	
        /// 小于该值的为车牌图像
        /// </summary>
        public static int nImageplateThr = 5;
        /// <summary>
        /// 设置遍历时灰度跳跃值
        /// </summary>
        public static int nImageRecogThr = 2;
        /// <summary>
        /// 设置识别车牌数 
        /// </summary>
        public static int nPlatesNum = 1;
        /// <summary>
        /// 加载地方省简称
        /// </summary>
        public static string LocalProvince = "粤";
        /// <summary>
        /// 读卡时间
        /// </summary>
        public static int iReadCardTime = 100;
        /// <summary>
        /// 预约时间
        /// </summary>
        public static int iAutoYTime = 100;
        /// <summary>
        /// 无牌车过卡操作是否自动开杆
        /// </summary>
        public static bool iAutoKZ = true;
        /// <summary>
        /// 无牌车过卡操作是否自动记录
        /// </summary>
        public static bool iAutoCZJL = true;
        /// <summary>
        /// 无牌车过卡操作模式
        /// 0人脸 2黑屏 1人脸和黑屏
        /// </summary>
        public static int iAutoPattern = 2;
        /// <summary>
        /// 过卡操作自动删除图片
        /// </summary>
        public static int iAutoDeleteImg = 0;
        /// <summary>
        /// 无牌车辆过卡操作颜色值
        /// </summary>
        public static int iAutoColor = 0;
        /// <summary>
        /// 无牌车辆过卡操作颜色值(设置第二次)
        /// </summary>
        public static int iAutoColorSet = 0;
        /// <summary>
        /// 无牌车辆过卡操作颜色值(设置第三次保留两个颜色值)
        /// </summary>
        public static int iAuto0Set = 0;

        /// <summary>
        /// 车牌号显示被遮挡一部分后
        /// 在五分钟之内相同的出入记录过卡操作
        /// 记录时间自动修改默认五分钟时间
        /// true:勾选
        /// false:未勾选
        /// </summary>
        public static bool bAutoMinutes = false;
        /// <summary>
        /// 无牌车过卡操作自动修改记录时间
        /// </summary>
        public static int iAutoSetMinutes = 60;
        /// <summary>
        /// 收费中间显示区域
        /// </summary>
        public static int iKXD = 0;
        /// <summary>
        /// 图片移动范围
        /// </summary>
        public static int iAutoTime = 0;
        /// <summary>
        /// 车牌号置信度
        /// </summary>
        public static bool bAutoPlateEn = true;
        /// <summary>
        /// 车牌相差幅度
        /// </summary>
        public static int iAutoPlateDBJD = 2;
        /// <summary>
        /// 入口无牌车无卡识别打开模式
        /// </summary>
        public static int iInAutoOpenModel = 0;
        /// <summary>
        /// 出口无牌车无卡识别打开模式
        /// </summary>
        public static int iOutAutoOpenModel = 1;

        /// <summary>
        /// 相像车牌相差幅度
        /// </summary>
        public static string iCphDelay = "";
        /// <summary>
        /// 车牌相同时过卡操作
        /// 0为无  1 弹窗显示 2自动合并处理
        /// </summary>
        public static string iSameCphDelay = "0";
        /// <summary>
        /// 车牌不相同时过卡操作
        /// 0:不合并 1:弹窗显示 2:入场自动合并
        /// </summary>
        public static int iNoSameCphDelay = 2;
        /// <summary>
        /// 图片集合保存路径
        /// </summary>
        public static string[] strBDPath = new string[11];
        /// <summary>
        /// Holds a bare drive "D:" with no trailing separator. Path.Combine("D:", "x") gives the
        /// drive-relative "D:x", so callers must add the separator themselves.
        /// </summary>
        public static string sImageSavePathBD = "D:";
        public static bool bInOutConfirm = false;
        /// <summary>
        /// 是否勾选临时出场时结算 true 勾选 false 未勾选
        /// </summary>
        public static bool bOutConfirm = false;
        /// <summary>
        /// 入口月租车开闸模式 
        ///  0:自动开闸
        /// 1:人工开闸
        /// </summary>
        public static int iInMothOpenModel = 0;
        /// <summary>
        /// 出口月租开闸模式 0:自动开闸 1:人工开闸
        /// </summary>
        public static int iOutMothOpenModel = 0;
        /// <summary>
        /// 是否启用多人缴费模式 false  true 
        /// </summary>
        public static bool bMorePaingCar = false;
        /// <summary>
        /// 多人缴费模式类型 
        /// 0:同一车牌一次只能一人缴费
        /// 1:同一车牌暂时只能一人缴费
        /// </summary>
        public static int bMorePaingType = 0;

        /// <summary>
        /// 临时车大额金额扣费  false 否 true 是
        /// </summary>
        public static bool bTempDown = true;
        /// <summary>
        /// 自动生成流水号  false 否 true 是
        /// </summary>
        public static bool bAutoCPHDZ = false;
        /// <summary>
        /// 不勾选时临时缴费无出场记录
        /// </summary>
        public static bool bAutoTemp = false;
        /// <summary>
        /// 注册到远程服务器上
        /// </summary>
        public static bool bZhuCe = false;
        /// <summary>
        /// 是否集中收费
        /// </summary>
        public static bool bCentralCharge = false;
        /// <summary>
        /// 出口扫费
        /// </summary>
        public static bool bOutSF = false;

        /// <summary>
        /// 超时收费
        /// </summary>
        public static bool bOverTimeSF = false;

        /// <summary>
        /// 宽度
        /// </summary>
        public static int iScreenWidth = 1440;
        /// <summary>
        /// 高度
        /// </summary>
        public static int iScreenHeight = 900;

        /// <summary>
        /// 月租车/免费车辆返回车牌类型
        /// </summary>
        public static bool bCPHPhoto = true;


        #region 预约类型
        /// <summary>
        /// 取消收费
        /// </summary>
        public static bool bSFCancel = false;
        /// <summary>
        /// 入口不自动修改月租车车牌
        /// </summary>
        public static bool bNoChangeIN = false;
        /// <summary>
        /// 加载临时车显示为类型1 true显示 false不显示
        /// </summary>
        public static bool bTemYesIN = false;

        public static int iZGType = 0;
        #endregion

        /// <summary>
        /// 无牌车过卡是否自动开杆
        /// </summary>
        public static bool bNoCPHAutoKZ = false;

        /// <summary>
        /// 0电脑时间，非零ECGATE时间
        /// </summary>
        public static byte i485TT = 0;

        /// <summary>
        /// 视频类型
        /// </summary>
        public static string strVideoType = "ZNYKTY5";

        /// <summary>
        /// 皮肤设置
        /// </summary>
        public static int iSkin = 0;

        /// <summary>
        /// 登记添加或修改月租车时自动更新岗哨  true 勾选 false 未勾选
        /// </summary>
        public static bool bAutoUpdateJiHao = true;
        /// <summary>
        /// //置为临时车小额免费时，是否语音计费 
        /// </summary>
        public static bool bModiTempType_VoiceSF = false;

        /// <summary>
        /// 界面风格颜色
        /// </summary>
        public static eTooltipColor DotNetBarColor = (eTooltipColor)17;

        /// <summary>
        /// 启用安装电子屏
        /// </summary>
        public static bool bStartZNYKT13 = false;

        /// <summary>
        /// 临时车不允许非入场记录进出场
        /// </summary>
        public static bool bTempCanNotInSmall = false;

        /// <summary>
        /// 月租车到期超天数不出场
        /// </summary>
        public static int iMothOverDay = 0;

        /// <summary>
        /// 是否开启微信支付
        /// </summary>
        public static bool bSMPayment = false;
        /// <summary>
        /// 微信AppId
        /// </summary>
        public static string strWXAppID = "";
        /// <summary>
        /// 商户号
        /// </summary>
        public static string strWXMCHID = "";

        /// <summary>
        /// 子商户号
        /// </summary>
        public static string strSubWXMCHID = "";



        /// <summary>
        /// These fields have no initializer and stay null until assigned, unlike the "" defaults
        /// around them. Test them with string.IsNullOrEmpty rather than comparing with "".
        /// </summary>
        public static string ICBCPayNoPwd;
        public static string ICBCAppID;
        public static string ICBCMerchatID;
        public static string ICBCMerchantAcct;
        public static string ICBCApigwPublicKey;
        public static string ICBCMyPrivateKey;

        /// <summary>
        /// The MM set has the same shape as the set above and is likewise null until assigned.
        /// </summary>
        public static string ICBCMashupMode;
        public static string ICBCMMAppID;
        public static string ICBCMMMerchatID;
        public static string ICBCMMMerchantAcct;
        public static string ICBCMMApigwPublicKey;
        public static string ICBCMMMyPrivateKey;


        /// <summary>
        /// 密钥
        /// </summary>
        public static string strWXKEY = "";

        /// <summary>
        /// 支付宝AppId
        /// </summary>
        public static string strZFBAppID = "";
        /// <summary>
        /// 支付宝PID
        /// </summary>
        public static string strZFBPID = "";

        /// <summary>
        /// 是否记录日志
        /// </summary>
        public static int LOG_LEVENL = 0;


        /// <summary>
        ///网络连接状态
        /// </summary>
        public static bool InternetConn = true;

        public static bool bPayTest = false;

        /// <summary>
        /// 是否加密狗控制
        /// </summary>
        public static bool bIsKey = true;

        /// <summary>
        /// 是否加密狗控制
        /// </summary>
        public static bool bVioletdog = false;

        /// <summary>
        /// 程序路径
        /// </summary>
        public static string sAppPath = "";

        public static bool bDeleteOut = false;   //场内有记录的临时车辆在出口删除
        public static bool bIsLocalDB = false;          //是否使用本地数据库
        public static int ParkingSet_Flag = 0;      //停车场信息设置界面显示类型  0新增  1修改
        public static int ControlSet_Flag = 0;      //通道设置界面显示类型   0新增  1修改

        public static bool bCPDJTmpCharge = false;    //车牌登记离场自动收费并保存
        public static bool bFZDCW = false;            //启用分位点车位
        public static bool bDcwSmallNoIn = false;     //当车位满时仍允许免费车进场
        public static bool bNoRecordAutoOpenGate = false;      //不记录车牌自动开杆
        /// <summary>
        /// Kept as decimal like PaymentAmount, so this per-pass charge adds to order amounts
        /// without conversion; 0 by default.
        /// </summary>
        public static decimal NoRecordSF = 0;       //不记录按次收费
        public static bool bAuthorization = false;      //授权使用windows用户名登陆系统
        /// <summary>
        /// Static field initializers run before the first use of a PubVal static field. If this
        /// constructor throws, that use raises TypeInitializationException, and PubVal stays
        /// unusable for the rest of the AppDomain.
        /// </summary>
        public static tcc2 cpiX = new tcc2();

        public static bool bSMPaymentSM = false;    //是否开启微信付款码支付

        public static bool isQRSmartMatch = false;  //是否开启闪扫智能匹配

        public static bool isRobotBanknotePaymentQR = false;  //是否开启机器人纸币收费

        public static bool bSMPaymentOrder = false;    //是否开启支付宝付款码支付

        /// <summary>
        /// 0 支付宝付款码支付 1 微信付款码支付 2 工行龙支

        /// </summary>
        public static int bSMPaymentOrderFlag = 0;

        public static string strZFBPublic_key = "";   //支付宝应用公钥
        public static string strZFBprivate_key = "";   //支付宝私钥


        /// <summary>
        /// 大额金额提醒
        /// </summary>
        public static bool bMonthBigStayCharge = false;
        /// <summary>
        /// 无法停留时刷卡扣缴现金
        /// </summary>
        public static bool bCzkNoMoneyPayCash = false;
        /// <summary>
        /// 底部显示LOGO
        /// </summary>
        public static bool bShowBottomLogo = false;
        public static bool bMtpInConfirm = false;  //摩托车入场时提示选择车型
        public static bool bBigMoneyModify = false;  //大额金额修改
        /// <summary>
        /// This is a double while PaymentAmount and NoRecordSF are decimal. Comparing them needs an
        /// explicit conversion because C# has no implicit one between the two; 9999 is exact in
        /// both types.
        /// </summary>
        public static double dblBigMoney = 9999;       //大额金额值
        public static bool bAutoReOpenMonitorEveryNight = false;        //监控每天夜里3点自动重开
        /// <summary>
        /// Read as an hour of the day; the default 3 matches the 3 o'clock named on the flags
        /// beside it.
        /// </summary>
        public static int iAutoReOpenMonitorTime = 3;                 //监控自动重开时间（几点钟）
        public static bool bMonitorAutoClosed = false;                 //监控每天夜里3点后自动关闭
        public static bool bAutoReLoading = false;                    //是否启用断网断流重连2019-8-10

        #region LP3900
        /// <summary>
        /// 是否启用龙支宝
        /// </summary>
        public static string strIsCBBOK = false.ToString();
        /// <summary>
        /// 网点号
        /// </summary>
        public static string strCCBBranchCode = string.Empty;
        /// <summary>
        /// 柜员号
        /// </summary>
        public static string strCCBCounterCode = string.Empty;
        /// <summary>
        /// 商户号
        /// </summary>
        public static string strCCBMerchantNo = string.Empty;
        /// <summary>
        /// 公钥
        /// </summary>
        public static string strCCBPublicKey = string.Empty;

        #endregion

        /// <summary>
        /// A plain Dictionary, unlike the ConcurrentDictionary fields here. Callers writing from
        /// several threads must lock around it, and its indexer throws KeyNotFoundException for a
        /// key that is not present.
        /// </summary>
        public static Dictionary<string, TCPClientState> ChannelMachineClients = new Dictionary<string, TCPClientState>();
        /// <summary>
        /// 存放线程加载充值界面的数据
        /// </summary>
        public static IntPtr[] GetCacheChargeHandle = new IntPtr[32];

        /// <summary>
        /// 存放线程加载充值界面是否存在的控制标识
        /// </summary>
        public static string[] GetStrMaximumCharge = new string[32];


        /// <summary>
        /// 未授权通道设备
        /// </summary>
        public static ConcurrentDictionary<int, string> DicIsUnauthorizedChannels = new ConcurrentDictionary<int, string>();
        /// <summary>
        /// 存储变电费得三个参数
        /// </summary>
        public static List<string> Frmopen_breakkeyValuePairs = new List<string>();    // 变电费参数

        #region 对讲服务1器IP配置
        /// <summary>
        /// 对讲服务器IP
        /// </summary>
        public static string strTalkbackServerIP = "192.168.5.181";
        /// <summary>
        /// 登录名
        /// </summary>
        public static string strTalkbackServerUserName = "Test";
        /// <summary>
        /// 密码
        /// </summary>
        public static string strTalkbackServerUserPwd = "123456";

        /// <summary>
        /// 启用对讲功能
        /// </summary>
        public static bool isTalkBackNo1Enable = false;
        #endregion
        #region  对讲服务器2IP配置
        /// <summary>
        /// 对讲服务器IP
        /// </summary>
        public static string strTalkbackServerIP1 = "192.168.5.181";
        /// <summary>
        /// 登录名
        /// </summary>
        public static string strTalkbackServerUserName1 = "Test";
        /// <summary>
        /// 密码
        /// </summary>
        public static string strTalkbackServerUserPwd1 = "123456";
      
        /// <summary>
        /// 启用对讲功能
        /// </summary>
        public static bool isTalkBackNo1Enable1 = false;
        #endregion
        public static string sICBCNoSenseUrl = "https://gw.open.icbc.com.cn/api/b2c/licenseplate/payment/pay/V1";
        public static string sICBCPayUrl = "https://gw.open.icbc.com.cn/api/qrcode/V2/pay";

        /// <summary>
        /// 缓存临时版消息队列
        /// </summary>
        [Obsolete("2021年10月9日 后弃用" + "请改用 DsceMessageQuene")]
        public static ConcurrentQueue<ModelNode> LQueue = new ConcurrentQueue<ModelNode>();
        [Obsolete("2021年10月9日 后弃用" + "请改用 DsceMessageQuene")]
        public static ConcurrentDictionary<string, IntPtr> DicChargeFormCache = new ConcurrentDictionary<string, IntPtr>();


        /// <summary>
        /// 对讲服务器地址对象
        /// </summary>
        public static System.Net.IPEndPoint[] AlipayBlueBoxRemoteEP { set; get; }

        /// <summary>
        /// Starts null, like AlipayBlueBoxRemoteEP above, since neither auto-property has an
        /// initializer; both must be assigned before they are indexed.
        /// </summary>
        public static RemoteTCPInterface[] AlipayBlueBoxTCPInterface { set; get; }

        /// <summary>
        /// 异形屏数据带刷新时间(秒)
        /// </summary>
        public static int iRefreshChannelImageTime = 5;

        public static int iRealTimeStatsPeriod = 30;


        /// <summary>
        /// All 16 slots start null. A Tuple cannot be changed in place, so updating a status means
        /// replacing the whole slot with a new Tuple.
        /// </summary>
        public static Tuple<nint, bool>[] tupleBanknotePaymentStatus = new Tuple<nint, bool>[16];

    }
}
