/*
 * Handles the OpenGate instruction: key and ctrlNo from the JSON body go to openGateBll.openGate,
 * and its reply string is returned through sendModel.sessionMsg.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using ParkingBll;
using ParkingModel;

namespace ParkingClient.HandleDatas
{
    /// <summary>
    /// 手动开闸接口
    /// </summary>
    public class OpenGateHandle : HandleBase
    {
        public override string InstructionName { get; set; } = "OpenGate";

        public override void Execute(ParkingClienting clienting, RecviceModel recvice, string strJson, ref Sendsession sendModel)
        {
            var reValues = (JObject)JsonConvert.DeserializeObject(strJson);
            string key = reValues["key"].ToString();
            string ctrlNo = reValues["ctrlNo"].ToString();
            openGateBll open = new openGateBll();
            // The reply is stored as returned, with no check on it, so the caller sees exactly
            // what openGate reports.
            sendModel.sessionMsg = open.openGate(key, ctrlNo);
        }
    }
}
