using System;
using System.Data;

namespace Model
{
    /// <summary>
    /// 客户端（UI）用到的公共变量
    /// </summary>
    public partial class PubVal
    {
        // 操作员与登录
        public static DataTable sUserDT = new DataTable();
        public static string sUserPwd = "";
        public static int iOperatorRightId;
        /// <summary>
        /// Set when the static fields are first initialised, so it holds that time unless
        /// reassigned.
        /// </summary>
        public static DateTime dLoginTime = DateTime.Now;
        public static int MenuJD, MenuXD, Monitoring, ReadRecord, iParking;

        // 授权与版本（加密狗未读到时保持未授权）
        public static bool bStart, bTest, bAppEnable, bIsKZB = true, bDogTypeEn, bPrivateCloudPark;
        /// <summary>
        /// iFaXingCount starts at 10. The other ints start at 0.
        /// </summary>
        public static int iType, iXieYi, iXieYiBak, iSonType, iDogType, iSoftType, iFaXingCount = 10;
        public static long lType;
        // 版本号：主.次.修订.编译 占 13 个字符，其后的 .授权类型.协议 随收费记录备注写入
        public static string strRevision = "1.0.0000.0000.0.0", strTmpInTime = "", strDogPrintNum = "", strDogNum = "", strDogVideoType = "", strDogType = "", strSoftType = "";
        public static string strIC = "0", strID = "0", strFXQ = "0", strJFQ = "0", strKZJ = "", strMIP = "";
        public static string SqlUpdateFile = "\\UpdateSql.sql";

        // 系统设置
        public static string sCompany = "", CtrIP = "", BakRoute = "", BakTime = "";
        public static bool bAutoOpenMonitor, bCPHDJ, bIsBakSet, bIsLCD, bReport, bDoorSector, bParkSector, bOut485, bVideoCamera, bIsDianZiJiaoFei, bIsShowScreen;
        public static bool bCarInGate, bCarOutGate, bCarYellowTmp, bCphAllEn, bCphAllSame, bSpecilCPH, bCouldWxScan;
        public static string strCarYellowTmpType = "";
        public static int ComClass, iParkCom, iParkingCom, iDoorSector, iParkSector, iFXMachineType, iFxID, iDeleteBakTime, iZBParkingSpace, iParkTotalSpacesCopy;
        public static bool IsMonitoringCenterEnable, IsRedEnvelopeChange, IsEnableRobot, IsEnabelNoPlateChargeType;
        public static string sNoPlateChargeType = "TmpA";
        public static int iUnlicensedWay, tcpServerPort = 9006, HttpTimeOut = 10000, SelectEventRecrdTime = 2;

        // 云平台与支付参数
        public static string ParkKey = "", UrlApi = "", MERCHANTID = "", POSID = "", BRANCHID = "", PubicKey = "";
        public static bool IsEnableWeChatWithhold, IsEnableNoSenseOfUnionPay, IsEnableAlipayWithhold, IsEnableCCBNoSensePayment, IsEnableCMBNoSensePayment, IsEnableABCNoSensePayment;
        public static string sAliPayCityCode = "", sAliPayParkingID = "", sParkName = "", sServicePID = "", sThreePartyServerIP = "";
        public static string sCMBApiUrl = "", sCMBAppId = "", sCMBAppSecret = "", sCMBParkCode = "", sCMBQrcodeUrl = "";
        /// <summary>
        /// These strings have no initializer and start null, unlike their neighbours, which start
        /// empty.
        /// </summary>
        public static string sABCAccountMerchantID, sABCCertPassword, sABCCertPath, sABCMerchantID, sABCPfxPath, sABCUrl;
        public static int iAliPayEcoStatus, iStartThreePartyPay, iThreePartyServerPort, CCBSelectOrderTime = 60000, CCBTimeOutSelectOrderCount = 3, WxPaySelectOrderTime = 60000;

        /// <summary>
        /// 车道（通道）设置，按车道序号
        /// </summary>
        public static ChannelModel[] Channels = new ChannelModel[0];

        /// <summary>
        /// 启动时初始化运行变量
        /// </summary>
        public static void DataInit()
        {
            MenuJD = MenuXD = Monitoring = ReadRecord = iParking = 0;
            // Only bStart is reset here. bIsKZB keeps its initial true and the other licence flags
            // keep false.
            bStart = false;
            // iType and iXieYi must be set before this call, or the revision gets their old
            // values.
            DataInitRevision();
        }

        /// <summary>
        /// 版本号：主.次.修订.编译.授权类型.协议
        /// </summary>
        public static void DataInitRevision()
        {
            string[] t = strRevision.Split('.');
            // Keeps the first four parts and appends iType and iXieYi. With iType 3 and iXieYi 2,
            // "1.0.0000.0000.0.0" becomes "1.0.0000.0000.3.2". Fewer than four parts gives
            // "1.0.0.0.3.2". Only four parts are kept, so repeat calls don't grow the string.
            strRevision = string.Join(".", t.Length >= 4 ? t[0] : "1", t.Length >= 4 ? t[1] : "0", t.Length >= 4 ? t[2] : "0", t.Length >= 4 ? t[3] : "0", iType.ToString(), iXieYi.ToString());
        }
    }

    /// <summary>
    /// 车道设置
    /// </summary>
    public class ChannelModel
    {
        /// <summary>
        /// Public fields with no initializers: ints start at 0 and strings at null.
        /// </summary>
        public int iCtrlID, iXieYi, iInOut, iBigSmall, iOnLine, iOpenID, iOpenType;
        public string sIP, sInOutName, sSubJH, sCarVideo, sPersonVideo, AndroidIP, DianZiJiaoFeiIP, FixedQrCode, LcdAddress, RobotIP, ThreePartyServerIP;
    }
}
