using System;

namespace Model
{
    public class MyScanCodePay
    {
        public bool SMPayment { get; set; }
        public string StrTemp1 { get; set; } = "";
        public string StrTemp2 { get; set; } = "";
        public string StrTemp3 { get; set; } = "";
        public string StrTemp4 { get; set; } = "";
        public string StrTemp5 { get; set; } = "";
        public string WXAppID { get; set; } = "";
        public string WXKEY { get; set; } = "";
        public string WXMCHID { get; set; } = "";
        public string ZFBAppID { get; set; } = "";
        public string ZFBPID { get; set; } = "";
        /// <summary>
        /// These two members are ints, not bools, so values other than 0 and 1 are not ruled out.
        /// </summary>
        public int isQRSmartMatch { get; set; }
        public int isRobotBanknotePaymentQR { get; set; }
    }
}
