/*
 * Forwards a charge record for an authorised vehicle. Execute reads the plate, validity window,
 * charge time, amounts and an optional space number. It then calls
 * mthCarIssuePushBll.mthCarChargePush and returns its result as the reply.
 */
using ParkingBll;
using ParkingModel;
using Newtonsoft.Json;

namespace ParkingClient.HandleDatas
{
    /// <summary>
    /// 计费订单推送指令
    /// </summary>
    public class MthCarChargePushHandle : HandleBase
    {
        /// <summary>
        /// 指令名称
        /// </summary>
        public override string InstructionName { get; set; } = "MthCarChargePush";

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
            string carNo = objRtn["carNo"].ToString();
            string beginTime = objRtn["beginTime"].ToString();
            string endTime = objRtn["endTime"].ToString();
            string chargeTime = objRtn["chargeTime"].ToString();
            string chargeMoney = objRtn["chargeMoney"].ToString();
            string chargePayedMoney = objRtn["chargePayedMoney"].ToString();
            string carSpaceNo = "";
            // carSpaceNo is optional: an absent property or a JSON null both leave it as the empty
            // string. Every field read above is mandatory and throws when missing.
            if (objRtn.Property("carSpaceNo") == null)
            {
                carSpaceNo = "";
            }
            else
            {
                carSpaceNo = (objRtn["carSpaceNo"] ?? "").ToString();
            }
            

            mthCarIssuePushBll mcip = new mthCarIssuePushBll();
            // Times and amounts are passed on as the raw strings from the JSON; nothing is parsed
            // or range-checked at this layer.
            var modle= mcip.mthCarChargePush(key, carNo, beginTime, endTime,chargeTime,chargePayedMoney,carSpaceNo);
            sendModel.sessionMsg = modle;
        }
    }
}
