/*
 * Handles OpenInGate by passing key, ctrlNo and the optional parkOrderNo and carNo to
 * openGateBll.openInGate. Its reply string becomes sendModel.sessionMsg for the caller.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using ParkingBll;
using ParkingModel;

namespace ParkingClient.HandleDatas
{
    /// <summary>
    /// 入场开闸接口
    /// </summary>
    public class OpenInGateHandle : HandleBase
    {
        public override string InstructionName { get; set; } = "OpenInGate";

        public override void Execute(ParkingClienting clienting, RecviceModel recvice, string strJson, ref Sendsession sendModel)
        {
            var reValues = (JObject)JsonConvert.DeserializeObject(strJson);
            string key = reValues["key"].ToString();
            string ctrlNo = reValues["ctrlNo"].ToString();
            // parkOrderNo and carNo may be left out of the body: an absent property yields an
            // empty string, while a missing key or ctrlNo above throws.
            string parkOrderNo = reValues.Property("parkOrderNo") == null ? "" : reValues["parkOrderNo"].ToString(); ;
            string carNo = reValues.Property("carNo") == null ? "" : reValues["carNo"].ToString(); ;
            openGateBll open = new openGateBll();
            sendModel.sessionMsg = open.openInGate(key, ctrlNo, parkOrderNo, carNo);
        }
    }
}
