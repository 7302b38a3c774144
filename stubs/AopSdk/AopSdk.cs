// Stand-in for the Alipay open-platform SDK (AopSdk / Aop.Api) for this project. No request
// leaves the machine: a pay request answers "waiting for the buyer", a query answers
// "not paid", and a signature check fails. Only a test may mark a trade as paid (SetPaid).
using System.Collections.Generic;

namespace AopSdk
{
    public class DefaultAopClient
    {
        public const string WaitBuyerPay = "WAIT_BUYER_PAY", TradeSuccess = "TRADE_SUCCESS";
        private static readonly HashSet<string> paid = new HashSet<string>();

        public DefaultAopClient(string serverUrl, string appId, string privateKey) { ServerUrl = serverUrl; AppId = appId; }

        public string ServerUrl { get; }
        public string AppId { get; }

        /// <summary>For tests only: the next query or pay request of this trade answers paid.</summary>
        public static void SetPaid(string outTradeNo) { lock (paid) paid.Add(outTradeNo); }

        public string TradePay(string outTradeNo, decimal totalAmount, string authCode) => TradeQuery(outTradeNo);

        public string TradeQuery(string outTradeNo) { lock (paid) return paid.Contains(outTradeNo) ? TradeSuccess : WaitBuyerPay; }
    }
}

namespace Aop.Api.Util
{
    public static class AlipaySignature
    {
        /// <summary>No Alipay key is held here, so no notification is taken as genuine.</summary>
        public static bool RSACheckV1(IDictionary<string, string> parameters, string publicKeyPem, string charset) => false;
    }
}

namespace AopSdkDemo
{
    /// <summary>Settings of the face-to-face demo, pointed at this machine.</summary>
    public static class Config
    {
        public static string serverUrl = "http://127.0.0.1/gateway.do";
        public static string appId = "";
    }
}
