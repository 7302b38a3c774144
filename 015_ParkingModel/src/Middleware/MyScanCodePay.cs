using System;

namespace ParkingModel
{
    [Serializable]
    public class MyScanCodePay
    {
        public string WXAppID { get; set; }
        public string WXMCHID { get; set; }
        public string WXKEY { get; set; }
        public string StrTemp1 { get; set; }
        public string ZFBAppID { get; set; }
        public string ZFBPID { get; set; }
        /// <summary>
        /// SMPayment defaults to false, so a new instance starts with it off.
        /// </summary>
        public bool SMPayment { get; set; }
    }
}
