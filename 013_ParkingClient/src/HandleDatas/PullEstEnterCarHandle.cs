/*
 * Handles an entry tied to an order. Execute reads key and orderNo, calls
 * enterCarBll.pullEstEnterCar and puts its result into sendModel.sessionMsg.
 */
using ParkingBll;
using ParkingModel;
using Newtonsoft.Json;

namespace ParkingClient.HandleDatas
{
    /// <summary>
    /// 获取入场预约信息
    /// </summary>
    public class PullEstEnterCarHandle : HandleBase
    {
        /// <summary>
        /// 指令名称
        /// </summary>
        public override string InstructionName { get; set; } = "PullEstEnterCar";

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
            // Only key and orderNo are read, and any other properties in the payload are ignored.
            // If either of the two is missing, ToString throws before the call.
            string orderNo = objRtn["orderNo"].ToString();
            enterCarBll eC = new enterCarBll();
            var modle = eC.pullEstEnterCar(key, orderNo);
            sendModel.sessionMsg = modle;
        }
    }
}
