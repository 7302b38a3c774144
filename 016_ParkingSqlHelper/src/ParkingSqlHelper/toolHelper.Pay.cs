// Stand-in for the WeChat Pay / Alipay scan-code payment services, which cannot be reached here:
// it hands out an order number and a local code, and every order stays unpaid.
namespace ParkingSqlHelper
{
    public static partial class toolHelper
    {
        public static void LoadWxParamer(string appID, string mchID, string key)
        {
        }

        public static void LoadZFBParamer(string appID, string pid, string alipayPublicKey, string privateKey)
        {
        }

        /// <summary>
        /// 申请扫码支付二维码，orderNo 返回订单号
        /// </summary>
        public static string SMUrl(int payType, string money, ref string orderNo)
        {
            orderNo = System.DateTime.Now.ToString("yyyyMMddHHmmssfff");
            return "pay://127.0.0.1/" + orderNo + "?money=" + money;
        }

        /// <summary>
        /// 查询订单：未支付
        /// </summary>
        public static string SelectOrder(int payType, string orderNo)
        {
            return "NOTPAY";
        }

        /// <summary>
        /// 撤销订单：未支付
        /// </summary>
        public static string Revocation(int payType, string orderNo)
        {
            return "NOTPAY";
        }
    }
}
