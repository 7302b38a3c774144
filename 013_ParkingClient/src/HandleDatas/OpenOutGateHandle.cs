/*
 * Handles OpenOutGate by sending key, ctrlNo and an optional parkOrderNo to
 * openGateBll.openOutGate and returning its reply through sendModel.sessionMsg.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using ParkingBll;
using ParkingModel;

namespace ParkingClient.HandleDatas
{
    /// <summary>
    /// 出场开闸接口
    /// </summary>
    public class OpenOutGateHandle : HandleBase
    {
        public override string InstructionName { get; set; } = "OpenOutGate";

        public override void Execute(ParkingClienting clienting, RecviceModel recvice, string strJson, ref Sendsession sendModel)
        {
            var reValues = (JObject)JsonConvert.DeserializeObject(strJson);
            string key = reValues["key"].ToString();
            string ctrlNo = reValues["ctrlNo"].ToString();
            // An absent parkOrderNo is passed on as an empty string instead of throwing.
            string parkOrderNo = reValues.Property("parkOrderNo") == null ? "" : reValues["parkOrderNo"].ToString(); ;
            openGateBll open = new openGateBll();
            sendModel.sessionMsg = open.openOutGate(key, ctrlNo, parkOrderNo);
        }
    }
}
