/*
 * Forwards key, vlvideoIp and four points, pointA to pointD, from the request JSON to
 * openGateBll.onlineRecognArea. Its result is returned in sendModel.sessionMsg.
 */
using ParkingModel;
using Newtonsoft.Json;
using ParkingBll;

namespace ParkingClient.HandleDatas
{
    /// <summary>
    /// 操作点击选择
    /// </summary>
    public class OnlineRecognAreaHandle : HandleBase
    {
        /// <summary>
        /// 指令名称
        /// </summary>
        public override string InstructionName { get; set; } = "OnlineRecognArea";

        /// <summary>
        /// 执行处理
        /// </summary>
        /// <param name="clienting"></param>
        /// <param name="strJson"></param>
        /// <returns></returns>
        public override void Execute(ParkingClienting clienting, RecviceModel recvice, string strJson, ref Sendsession sendModel)
        {
            Newtonsoft.Json.Linq.JObject objRtn = (Newtonsoft.Json.Linq.JObject)JsonConvert.DeserializeObject(strJson);
            string key = objRtn["key"].ToString();
            string vlvideoIp = objRtn["vlvideoIp"].ToString();
            // The points are read as strings, and each one is mandatory. If a point arrives as a
            // JSON object or array, ToString passes its JSON text on unchanged.
            string pointA = objRtn["pointA"].ToString();
            string pointB = objRtn["pointB"].ToString();
            string pointC = objRtn["pointC"].ToString();
            string pointD = objRtn["pointD"].ToString();
            openGateBll ogBll = new openGateBll();
            var modle = ogBll.onlineRecognArea(key, vlvideoIp, pointA, pointB, pointC, pointD);
            sendModel.sessionMsg = modle;
        }
    }
}
