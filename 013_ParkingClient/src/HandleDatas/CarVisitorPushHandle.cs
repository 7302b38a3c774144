/*
 * Registers a visitor vehicle. Execute pulls the key, plate, validity window, time, status and
 * optional merchant name from the request JSON. It passes them to
 * mthCarIssuePushBll.AddVisitorVehicle, whose result becomes the reply in sendModel.sessionMsg.
 */
using Newtonsoft.Json;
using ParkingBll;
using ParkingModel;

namespace ParkingClient.HandleDatas
{
    /// <summary>
    /// 车辆访客推送
    /// </summary>
    public  class CarVisitorPushHandle:HandleBase
    {
        /// <summary>
        /// 指令名称
        /// </summary>
        public override string InstructionName { get; set; } = "CarVisitorPush";

        /// <summary>
        /// 执行处理
        /// </summary>
        /// <param name="clienting"></param>
        /// <param name="recvice"></param>
        /// <param name="strJson"></param>
        /// <param name="sendModel"></param>
        public override void Execute(ParkingClienting clienting, RecviceModel recvice, string strJson, ref Sendsession sendModel)
        {
            Newtonsoft.Json.Linq.JObject objRtn = (Newtonsoft.Json.Linq.JObject)JsonConvert.DeserializeObject(strJson);
            string key = objRtn["key"].ToString();
            string carNo = objRtn["carNo"].ToString();
            string beginTime = objRtn["beginTime"].ToString();
            string endTime = objRtn["endTime"].ToString();
            string time = objRtn["time"].ToString();
            string status = objRtn["status"].ToString();
            // Only businessName is optional: a missing property falls back to the empty string
            // through ??. Every field read above must be present, or its ToString throws.
            string businessName = (objRtn["businessName"] ?? "").ToString(); //商户名

            mthCarIssuePushBll mthCarIssuePush = new mthCarIssuePushBll();

            // The vehicle-kind argument is the fixed label 访客车辆 on every call. The times and
            // status are forwarded as raw strings, unparsed.
            var modle = mthCarIssuePush.AddVisitorVehicle(key, carNo, beginTime, endTime, time, "访客车辆", status, businessName);
            sendModel.sessionMsg = modle;

        }
    }
}
