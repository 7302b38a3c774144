/*
 * Answers the GateStatus instruction by passing key and ctrlNo from the JSON body to
 * openGateBll.gateStatus and storing its reply string in sendModel.sessionMsg for the caller.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using ParkingBll;
using ParkingModel;

namespace ParkingClient.HandleDatas
{
    /// <summary>
    /// 获取道闸实时状态
    /// </summary>
    public class GateStatusHandle : HandleBase
    {
        public override string InstructionName { get; set; } = "GateStatus";

        public override void Execute(ParkingClienting clienting, RecviceModel recvice, string strJson, ref Sendsession sendModel)
        {
            // The cast needs a JSON object at the top level; a body that is an array or a scalar
            // throws InvalidCastException here.
            var reValues = (JObject)JsonConvert.DeserializeObject(strJson);
            string key = reValues["key"].ToString();
            string ctrlNo = reValues["ctrlNo"].ToString();
            openGateBll open = new openGateBll();
            sendModel.sessionMsg = open.gateStatus(key, ctrlNo);
        }
    }
}
