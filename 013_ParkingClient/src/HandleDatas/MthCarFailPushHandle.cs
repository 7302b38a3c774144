/*
 * Revokes a vehicle's authorisation. Execute takes key and carNo from the request JSON, calls
 * mthCarIssuePushBll.mthCarFailPush and places its result in sendModel.sessionMsg as the reply.
 */
using Newtonsoft.Json;
using ParkingBll;
using ParkingModel;

namespace ParkingClient.HandleDatas
{
    /// <summary>
    /// 车辆授权失效
    /// </summary>
    public class MthCarFailPushHandle : HandleBase
    {
        /// <summary>
        /// 指令名称
        /// </summary>
        public override string InstructionName { get; set; } = "MthCarFailPush";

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
            // Both values are mandatory. A missing property makes the indexer return null and
            // ToString throw, so the revoke call is never reached.
            string carNo = objRtn["carNo"].ToString();
            mthCarIssuePushBll mcip = new mthCarIssuePushBll();
            var modle = mcip.mthCarFailPush(key, carNo);
            sendModel.sessionMsg = modle;
        }
    }
}
