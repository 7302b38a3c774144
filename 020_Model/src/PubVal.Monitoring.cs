using System;

namespace Model
{
    /// <summary>Settings and state of the monitoring and charge windows.</summary>
    public partial class PubVal
    {
        /// <summary>A cloud discount coupon of a car, as the charge window lists them.</summary>
        public class Coupon
        {
            public int id;
            public bool couponStatus;
            public DateTime invalidTime;
            public string orderNo, carNo, couponId, couponType, couponValue, couponDesc, merchantId, merchantName, strType, Category, DiscountDetails, DiscountType;
        }
        /// <summary>Link kinds of a lane controller.</summary>
        public enum tnXieYi { USB = 0, UDP = 1, TCP_IP = 2, COM = 3 }

        public static int iChannelCount => Channels.Length;
        public static string SiteDomain_Weixin = "", CouldParkVersion = "", StrUnauthorizedChannelCardType = "", WxSiteDomain = "", sKHName = "";
        public static bool IsUnauthorizedChannel, OverCharge_Flag, Quit_Flag, TbBaoJia, bAutoCloseChargeFormTime, bDispLY, bFullComfirmOpen, bIsEnablePaper,
            bIsStartIntelligentMatch, bLENOPaiChe, bMoneyCarPlace, bMonthCarPlace, bMonthCardCharge, bPaiChe, bPhotoDGDelay, bSfDec, bSleep, bTemp8,
            bTempCarPlace, bYXCFJL, isInvoiceQRCode;
        /// <summary>LED/voice protocol bytes per board kind (row = iLSIndex).</summary>
        public static byte[,] byteLSXY = new byte[8, 4];
        public static int iLSIndex, i2in1Out, iAutoCloseChargeFormTime = 30, iAutoPlateType, iRsbYsb, recvQRCodePort = 9001, sendQRCodePort = 9002;
    }

    /// <summary>A message to a parking robot (exit terminal): its kind, voice and data.</summary>
    public class SendRobotData
    {
        public string type { get; set; }
        public int voiceType { get; set; }
        public int resultCode { get; set; }
        public string msg { get; set; }
        public object data { get; set; }
    }

    /// <summary>The robot's answer to a message.</summary>
    public class ReciveRobotData
    {
        public string type { get; set; }
        public int resultCode { get; set; } = -1;
        public string resultDes { get; set; }
        public object data { get; set; }
    }

    /// <summary>Answer of the cloud's payment/coupon APIs.</summary>
    public class Response
    {
        public int code { get; set; }
        public string msg { get; set; }
        public object data { get; set; }
        public bool IsSuccess() => code == 1;
    }
}

namespace Model
{
    /// <summary>Direction of a lane.</summary>
    public enum InOut { Enter = 0, Out = 1 }
}
