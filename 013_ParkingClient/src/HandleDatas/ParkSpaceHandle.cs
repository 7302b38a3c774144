/*
 * Handles ParkSpace: only key is read from the JSON body, and getParkSpaceBll.parkSpace's reply
 * becomes sendModel.sessionMsg.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using ParkingBll;
using ParkingModel;

namespace ParkingClient.HandleDatas
{
    /// <summary>
    /// 车位接口
    /// </summary>
    public class ParkSpaceHandle : HandleBase
    {
        public override string InstructionName { get; set; } = "ParkSpace";

        public override void Execute(ParkingClienting clienting, RecviceModel recvice, string strJson, ref Sendsession sendModel)
        {
            var reValues = (JObject)JsonConvert.DeserializeObject(strJson);
            // key is the only required field; a body without it throws on ToString.
            string key = reValues["key"].ToString();
            getParkSpaceBll parkSpace = new getParkSpaceBll();
            sendModel.sessionMsg = parkSpace.parkSpace(key);
        }
    }
}
