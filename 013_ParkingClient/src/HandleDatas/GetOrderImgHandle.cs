/*
 * Handles GetOrderImg: key and orderNo from the JSON body go to openGateBll.getOrderImg, and the
 * returned string becomes sendModel.sessionMsg for the caller.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using ParkingBll;
using ParkingModel;

namespace ParkingClient.HandleDatas
{
    /// <summary>
    /// 获取车辆进出场照片
    /// </summary>
    public class GetOrderImgHandle : HandleBase
    {
        public override string InstructionName { get; set; } = "GetOrderImg";

        public override void Execute(ParkingClienting clienting, RecviceModel recvice, string strJson, ref Sendsession sendModel)
        {
            var reValues = (JObject)JsonConvert.DeserializeObject(strJson);
            string key = reValues["key"].ToString();
            // orderNo is passed through unchanged. Like key it is required, since a missing field
            // makes ToString throw.
            string orderNo = reValues["orderNo"].ToString();
            openGateBll open = new openGateBll();
            sendModel.sessionMsg = open.getOrderImg(key, orderNo);
        }
    }
}
