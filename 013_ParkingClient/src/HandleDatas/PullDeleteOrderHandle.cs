/*
 * Deletes a parking record. Execute reads key and orderNo from the request JSON, calls
 * enterCarBll.pullDeleteOrder and returns its result through sendModel.sessionMsg.
 */
using ParkingModel;
using Newtonsoft.Json;
using ParkingBll;

namespace ParkingClient.HandleDatas
{
    public class PullDeleteOrderHandle : HandleBase
    {
        /// <summary>
        /// 指令名称
        /// </summary>
        public override string InstructionName { get; set; } = "PullDeleteOrder";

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
            // Both properties are required. The cast also needs the payload to be a JSON object,
            // so an array or a missing field throws instead of producing a reply.
            string key = objRtn["key"].ToString();
            //停车记录编号
            string orderNo = objRtn["orderNo"].ToString();
            enterCarBll eC = new enterCarBll();
            var modle = eC.pullDeleteOrder(key, orderNo);
            sendModel.sessionMsg = modle;
        }
    }
}
