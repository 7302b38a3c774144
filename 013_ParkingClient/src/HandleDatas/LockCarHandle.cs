/*
 * Locks a parked car by order. Execute reads key and orderNo from the request JSON, calls
 * lockCarBll.lockCar and returns its result in sendModel.sessionMsg. UnlockCarHandle follows the
 * same path with unlockCar.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using ParkingModel;
using ParkingBll;

namespace ParkingClient.HandleDatas
{
    public class LockCarHandle : HandleBase
    {
        /// <summary>
        /// 指令名称
        /// </summary>
        public override string InstructionName { get; set; } = "LockCar";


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
            // Both properties are required. If either is missing, the indexer yields null and
            // ToString throws before the lock call is made.
            string orderNo = objRtn["orderNo"].ToString();
            lockCarBll lc = new lockCarBll();
            var modle = lc.lockCar(key, orderNo);
            sendModel.sessionMsg = modle;
        }
    }
}
