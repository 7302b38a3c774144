/*
 * Pushes temporary charge rules for a car type. Execute reads key, carType, chargeNo and
 * chargeRules and hands them to tempChargeRules.pullTempChargeRules, whose result is the reply.
 */
using ParkingModel;
using Newtonsoft.Json;
using ParkingBll;

namespace ParkingClient.HandleDatas
{
    public class PullTempChargeRulesHandle: HandleBase
    {
        /// <summary>
        /// 指令名称
        /// </summary>
        public override string InstructionName { get; set; } = "PullTempChargeRules";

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
            string carType = objRtn["carType"].ToString();
            // The JSON property chargeNo is what fills feeRule.
            string feeRule = objRtn["chargeNo"].ToString();
            // If chargeRules arrives as a nested object or array, ToString yields its JSON text,
            // so the rules reach the business call as one serialized string.
            string chargeRules = objRtn["chargeRules"].ToString();
            tempChargeRules eC = new tempChargeRules();

            var modle = eC.pullTempChargeRules(key, carType, feeRule, chargeRules);
            sendModel.sessionMsg = modle;
        }
    }
}
