// Stand-in of the ICBC (bank) non-sense payment client: no bank here, every payment answers unpaid.
namespace UI.CR.ICBCPayment.Utils
{
    public static class ICBCConstants { public const string SIGN_TYPE_RSA2 = "RSA2"; }
    public class DefaultICBCClient
    {
        public DefaultICBCClient(string appId, string signType, string privateKey, string publicKey) { }
        /// <summary>
        /// The constructor keeps nothing, and every call returns return_code -1 with "未支付".
        /// IsSuccess is therefore always false, so callers always take their unpaid path.
        /// </summary>
        public T Execute<T>(Models.UnconsciousPayRequestModel request, string msgId) where T : Models.UnconsciousPayResponseModel, new()
            => new T { return_code = -1, return_msg = "未支付" };
    }
}

namespace UI.CR.ICBCPayment.Models
{
    public class UnconsciousPayRequestModel
    {
        public string ServiceUrl;
        public UnconsciousPayBizRequestContentModel BizContent;
        public class UnconsciousPayBizRequestContentModel
        {
            public string amount, carriage_amt, consumer_id, goods_id, goods_name, goods_num, merchant_acct, merchant_id, merchant_type, order_date, order_id, pay_type, plateno, timeout;
        }
    }
    public class UnconsciousPayResponseModel
    {
        public int return_code = -1;
        public string return_msg;
        /// <summary>
        /// Only return_code 0 counts as success. The default of -1 makes a response that was never
        /// filled in read as failed.
        /// </summary>
        public bool IsSuccess() => return_code == 0;
    }
}
