/*
 * Handles both payment instructions with one object. When actionName is OfflinePayment, an entry
 * in cmbPayList whose order starts with "n" ends the call with a result-1 reply and no payment
 * call; otherwise payScene is set to "3" unless it is "4". onlinePaymentBll.onlinePayment then
 * receives all fields and its reply goes back in sessionMsg. For scene "4" with a result of 1, the
 * exit gate is opened and pullOutCar is called, and both of their replies are only logged.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using ParkingBll;
using ParkingModel;

namespace ParkingClient.HandleDatas
{
    /// <summary>
    /// 缴费
    /// </summary>
    public class OnlinePaymentHandle : HandleBase
    {
        /// <summary>
        /// AssemblyData splits this on the comma, so both names map to this same instance. The
        /// body's actionName, not the instruction key, chooses the branch below.
        /// </summary>
        public override string InstructionName { get; set; } = "OnlinePayment,OfflinePayment";

        public override void Execute(ParkingClienting clienting, RecviceModel recvice, string strJson, ref Sendsession sendModel)
        {
            var reValues = (JObject)JsonConvert.DeserializeObject(strJson);
            string key = reValues["key"].ToString();
            string orderNo = reValues["orderNo"].ToString();
            string paidAmount = reValues["paidAmount"].ToString();
            string receAmount = reValues["receAmount"].ToString();
            string payTime = reValues["payTime"].ToString();
            string payType = reValues["payType"].ToString();
            // couponKey and payOrderNo are optional: an absent property yields an empty string.
            string couponKey = reValues.Property("couponKey") == null ? "" : (reValues["couponKey"] ?? "").ToString(); ;
            string payOrderNo = reValues.Property("payOrderNo") == null ? "" : (reValues["payOrderNo"] ?? "").ToString(); ;
            // A missing payScene also becomes an empty string, which the offline branch then
            // changes to "3".
            string payScene = reValues["payScene"] == null ? "" : reValues["payScene"].ToString();
            // Convert.ToString turns a missing token into an empty string, so reading ctlNo and
            // actionName does not throw.
            string ctlNo = System.Convert.ToString(reValues["ctlNo"]);
            string actionName = System.Convert.ToString(reValues["actionName"]);
            bool handled = false;

            if (actionName == "OfflinePayment")
            {
                //判断招行线下支付宝、微信支付 特殊处理
                string cmbPayListStr = System.Convert.ToString(reValues["cmbPayList"]);
                if(!string.IsNullOrEmpty(cmbPayListStr))
                {
                    // The field holds a JSON array in string form, and the order value of each
                    // element is checked.
                    var cmbPayJAR = JArray.Parse(cmbPayListStr);
                    foreach (JToken jt in cmbPayJAR)
                    {
                        // Example: an order of "n123" has length 4 and starts with "n", so the
                        // call returns early. A bare "n" has length 1 and falls through.
                        string mchOrderNo = jt.Value<string>("order");
                        //说明就是招行无感的订单，此时丢弃不作处理
                        if (mchOrderNo.Length > 1 && mchOrderNo.Substring(0, 1) == "n")
                        {
                            onlinePayMentModel.relustmode returnModelTemp = new onlinePayMentModel.relustmode();
                            returnModelTemp.result = 1;
                            returnModelTemp.msg = "判断为招行无感回调，不处理缴费信息!";
                            returnModelTemp.actionName = actionName;
                            sendModel.sessionMsg = JsonConvert.SerializeObject(returnModelTemp);
                            handled = true;
                            return;
                        }
                    }
                }

                //判断为扫码出场缴费情况 或者支付宝硬件无牌车出场
                if (payScene != "4")
                {
                    // Any other value, including an empty string or "2", becomes "3"; a value of
                    // "4" passes through unchanged.
                    payScene = "3";
                }
            }

            if (!handled)
            {
                onlinePaymentBll pay = new onlinePaymentBll();
                // sessionMsg keeps this payment reply even when the gate steps below run.
                sendModel.sessionMsg = pay.onlinePayment(key, orderNo, paidAmount, receAmount, payTime, payType, couponKey, payOrderNo, payScene, ctlNo, actionName);

                //人工缴费之后需要开启出场相机
                var sendContent = JsonConvert.DeserializeObject<onlinePayMentModel.relustmode>(sendModel.sessionMsg.ToString());

                //如果是流程状态的话  判断为支付宝 手机结算 静默扣款的方式支付 判断执行 出场流程
                if (payScene == "4" && sendContent != null && sendContent.result == 1)
                {
                    // In scene 4 the call also opens the exit gate and records the car leaving,
                    // after the payment call returns a successful result.
                    openGateBll gateOpen = new openGateBll();

                    // The gate reply is only logged; the caller still receives the payment reply.
                    string uprex = gateOpen.openOutGate(key, ctlNo, orderNo);

                    LogManagement.WriteToFile("[1]招行无牌车出场开闸信息：" + uprex);

                    //手机静默扣款的方式 支付宝 内部流程处理 
                    var enterbll = new enterCarBll();

                    //传入特殊处理无牌车出场 流程走完 就不需要调取直连控制器的出场接口了
                    //无牌车出场 传入参数的 停车订单号需要截取掉区域码 因为区域码是给我们自己部分判断使用的
                    string csOrderNo_NoSpecial = orderNo.Substring(orderNo.IndexOf('-') + 1);

                    // The first order argument is the part after the first dash, so "A01-789"
                    // gives "789". With no dash, IndexOf returns -1 and the whole number is kept.
                    // The full orderNo is passed as well.
                    uprex = enterbll.pullOutCar(key,csOrderNo_NoSpecial, orderNo, payTime, "3651", "车道"+ctlNo+"[招行扫码出场]", "招行扫码", paidAmount, payType, false);

                    LogManagement.WriteToFile("[2]招行无牌车出场开闸信息：" + uprex);
                }
            }
        }
    }
}
