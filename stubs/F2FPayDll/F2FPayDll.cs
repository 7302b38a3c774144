// Stand-in for F2FPayDll (Alipay face-to-face payment) for this project. No request leaves
// the machine: a pay request fails and a query answers not paid, unless a test has marked
// the trade as paid (SetPaid).
using System.Collections.Generic;

namespace F2FPayDll
{
    public enum ResultEnum { SUCCESS, FAILED }

    public class F2FBiz
    {
        private static readonly HashSet<string> paid = new HashSet<string>();

        /// <summary>For tests only.</summary>
        public static void SetPaid(string outTradeNo) { lock (paid) paid.Add(outTradeNo); }

        public ResultEnum TradePay(string outTradeNo, decimal totalAmount, string authCode) => TradeQuery(outTradeNo);

        public ResultEnum TradeQuery(string outTradeNo) { lock (paid) return paid.Contains(outTradeNo) ? ResultEnum.SUCCESS : ResultEnum.FAILED; }
    }
}
