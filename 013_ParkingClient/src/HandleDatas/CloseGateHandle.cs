/*
 * Serves the CloseGate instruction: the JSON body's key and ctrlNo go to openGateBll.closeGate,
 * and its reply string becomes sendModel.sessionMsg, which the caller gets back through the ref
 * parameter.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using ParkingBll;
using ParkingModel;

namespace ParkingClient.HandleDatas
{
    /// <summary>
    /// 手动关闸接口
    /// </summary>
    public class CloseGateHandle : HandleBase
    {
        public override string InstructionName { get; set; } = "CloseGate";

        public override void Execute(ParkingClienting clienting, RecviceModel recvice, string strJson, ref Sendsession sendModel)
        {
            var reValues = (JObject)JsonConvert.DeserializeObject(strJson);
            // A missing key or ctrlNo makes the indexer return null, so ToString throws before the
            // gate is touched.
            string key = reValues["key"].ToString();
            string ctrlNo = reValues["ctrlNo"].ToString();
            openGateBll open = new openGateBll();
            sendModel.sessionMsg = open.closeGate(key, ctrlNo);
        }
    }
}
