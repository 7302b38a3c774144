/*
 * Looks up the exit-gate order for a lane. Execute reads key and ctrlNo plus an optional
 * parkOrderNo, and returns the result of EstCarOutBll.SelectEstCarOutOrder as the reply.
 */
using ParkingBll;
using ParkingModel;
using Newtonsoft.Json;

namespace ParkingClient.HandleDatas
{
    public class GetOutGateOrderHandle:HandleBase
    {
        /// <summary>
        /// 指令名称
        /// </summary>
        public override string InstructionName { get; set; } = "GetOutGateOrder";

        /// <summary>
        /// 执行处理
        /// </summary>
        /// <param name="clienting"></param>
        /// <param name="recvice"></param>
        /// <param name="strJson"></param>
        /// <param name="sendModel"></param>
        public override void Execute(ParkingClienting clienting, RecviceModel recvice, string strJson, ref Sendsession sendModel)
        {

            Newtonsoft.Json.Linq.JObject objRtn = (Newtonsoft.Json.Linq.JObject)JsonConvert.DeserializeObject(strJson);
            string key = objRtn["key"].ToString();
            string ctrlNo = objRtn["ctrlNo"].ToString();
            //临停缴费订单号
            string parkOrderNo = "";
            // parkOrderNo may be absent. A missing property gives the empty string, and so does a
            // property holding JSON null, because a null JValue prints as empty. key and ctrlNo
            // stay mandatory.
            if (objRtn.Property("parkOrderNo") == null)
            {
                parkOrderNo = "";
            }
            else
            {
                parkOrderNo = (objRtn["parkOrderNo"] ?? "").ToString();
            }
            EstCarOutBll estCarOut = new EstCarOutBll();
            var vmodel = estCarOut.SelectEstCarOutOrder(key, ctrlNo, parkOrderNo);
            sendModel.sessionMsg = vmodel;
        }
    }
}
