using System.ComponentModel;

namespace ParkingSqlHelper
{
    /// <summary>
    /// 中间件公共变量：数据库连接、云平台、OSS、招行等参数，由服务启动时从配置和云平台读入
    /// </summary>
    public static class Parkpubvarable
    {
        //数据库
        public static string sPubServer = "127.0.0.1";
        public static string sPubDatabase = "zalnerel";
        public static string sPubUID = "sa";
        public static string sPubPWD = "";
        //云平台
        public static string parkKey = "";
        public static string parkKeyCopy = "";
        /// <summary>
        /// This must be set before any relative HttpApi call. An empty value makes those URLs start
        /// with '/', and WebRequest.Create rejects them.
        /// </summary>
        public static string urlApi = "";
        public static string parkUser = "";
        public static string parkPassword = "";
        public static string InterfaceVersion = "1.0";
        /// <summary>
        /// GetVersion returns this value, not InterfaceVersion.
        /// </summary>
        public static string MiddlewareVersion = "1.0.0";
        public static int SubVersion = 0;
        public static int HttpPostIntervalTime = 500;
        public static int StartServerIntervalTime = 80000;
        public static int MaxCount = 50;
        /// <summary>
        /// This is in seconds and is read by HttpApi.Send on every request. Values below 1 act as
        /// 1.
        /// </summary>
        public static int timeOut = 30;
        public static int iSpaceNumSpan = 5;
        public static int protocolCode = 0;
        public static int chargeTariff = 0;
        public static int RecordSort = 0;
        public static int xsd = 0;
        public static int FreeMinTime = 0;
        public static int JFreeMinTime = 0;
        public static int TotalCarSpace = 0;
        public static int CancelTime = 300;
        /// <summary>
        /// This starts as null, so check it before use.
        /// </summary>
        public static BackgroundWorker bwCheckPayOrder;
        //消息服务
        public static string MqIp = "127.0.0.1";
        public static int MqPort = 5672;
        public static string tcpIp = "127.0.0.1";
        /// <summary>
        /// tcpPort is text while MqPort is a number, so parse it before use.
        /// </summary>
        public static string tcpPort = "0";
        public static int devcLocalPort = 0;
        public static int devcServerPort = 0;
        //文件服务、OSS
        public static string serverUrl = "";
        public static string serverUser = "";
        public static string serverPwd = "";
        public static bool picUpload = false;
        public static string endpoint = "";
        public static string accessKeyId = "";
        public static string accessKeySecret = "";
        public static string bucketName = "";
        //招行无感支付
        public static string CMBApiUrl = "";
        public static string CMBAppId = "";
        public static string CMBAppSecret = "";
        public static string CMBParkCode = "0";
        public static int CMBPayNoPwd = 0;

        public static string GetVersion()
        {
            return MiddlewareVersion;
        }

        public static int GetSubVersion()
        {
            return SubVersion;
        }
    }
}
