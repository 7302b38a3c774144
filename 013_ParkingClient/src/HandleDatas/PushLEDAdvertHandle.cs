/*
 * Handles the "PushLEDAdvert" instruction. After the parking key check, it passes the lane number
 * and either the content or an empty string to openGateBll.SetLEDAdvert, and uses that call's
 * return value as the reply.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using ParkingBll;
using ParkingModel;
using ParkingSqlHelper;
using System;

namespace ParkingClient.HandleDatas
{
    /// <summary>
    /// 推送LED广告
    /// </summary>
    public class PushLEDAdvertHandle:HandleBase
    {
        public override string InstructionName { get; set; } = "PushLEDAdvert";

        public override void Execute(ParkingClienting clienting, RecviceModel recvice, string strJson, ref Sendsession sendModel)
        {
            JObject json = JsonConvert.DeserializeObject(strJson) as JObject;

            var key = json["key"].ToString();
            if (key == Parkpubvarable.parkKey)
            {
                // "laneCtrlNo" is required; if it is missing, ToString throws. "content" and
                // "advertStatus" are optional and fall back to "".
                var laneNO = json["laneCtrlNo"].ToString();
                var content = json.Property("content") != null ? json["content"].ToString() : "";
                var advertStatus = json.Property("advertStatus") != null ? json["advertStatus"].ToString() : "";//广告状态:1为有效，-1为无效
                openGateBll openBll = new openGateBll();
                // For example, status "1" sends the content, while "-1" or a missing status
                // becomes 0 or less and sends "" instead. A non-numeric status makes
                // Convert.ToInt32 throw.
                sendModel.sessionMsg = openBll.SetLEDAdvert(key, laneNO,Convert.ToInt32(string.IsNullOrEmpty(advertStatus) ? "0" : advertStatus) <= 0 ? "" : content);
            }
            else
            {
                sendModel.sessionMsg = new ParkingModel.lockCarModel.relustmode
                {
                    actionName = "PushLEDAdvert",
                    msg = "停车场Key不存在",
                    result = 0
                };
            }



        }
    }
}
