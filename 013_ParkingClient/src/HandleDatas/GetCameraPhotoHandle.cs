/*
 * Handles GetCameraPhoto by reading key and videoIp from the JSON body and putting the string
 * returned by openGateBll.getCameraPhoto into sendModel.sessionMsg.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using ParkingBll;
using ParkingModel;

namespace ParkingClient.HandleDatas
{
    /// <summary>
    /// 抓拍照片
    /// </summary>
    public class GetCameraPhotoHandle : HandleBase
    {
        public override string InstructionName { get; set; } = "GetCameraPhoto";

        public override void Execute(ParkingClienting clienting, RecviceModel recvice, string strJson, ref Sendsession sendModel)
        {
            var reValues = (JObject)JsonConvert.DeserializeObject(strJson);
            string key = reValues["key"].ToString();
            // Unlike the gate handlers, this one reads videoIp instead of ctrlNo. A body without
            // it throws on ToString.
            string videoIp = reValues["videoIp"].ToString();
            openGateBll open = new openGateBll();
            sendModel.sessionMsg = open.getCameraPhoto(key, videoIp);
        }
    }
}
