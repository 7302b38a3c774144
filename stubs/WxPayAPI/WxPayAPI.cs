// Stand-in for the WeChat Pay SDK (WxPayAPI) for this project. No request leaves the
// machine: a pay request answers "user paying", a query answers "not paid", unless a test
// has marked the trade as paid (SetPaid).
using System.Collections.Generic;

namespace WxPayAPI
{
    public static class WxPayApi
    {
        public const string NotPay = "NOTPAY", UserPaying = "USERPAYING", Success = "SUCCESS";
        private static readonly HashSet<string> paid = new HashSet<string>();

        /// <summary>For tests only.</summary>
        public static void SetPaid(string outTradeNo) { lock (paid) paid.Add(outTradeNo); }

        private static bool IsPaid(string outTradeNo) { lock (paid) return paid.Contains(outTradeNo); }

        public static string Micropay(string outTradeNo, int totalFee, string authCode) => IsPaid(outTradeNo) ? Success : UserPaying;

        public static string OrderQuery(string outTradeNo) => IsPaid(outTradeNo) ? Success : NotPay;
    }
}

namespace PayPlatform.Wechat.Demo
{
    public static class MicroPay
    {
        public static string Run(string outTradeNo, int totalFee, string authCode) => WxPayAPI.WxPayApi.Micropay(outTradeNo, totalFee, authCode);
    }
}
