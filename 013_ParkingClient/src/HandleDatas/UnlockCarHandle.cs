/*
 * Unlocks a car by order. Execute reads key and orderNo, calls lockCarBll.unlockCar and returns
 * its result in sendModel.sessionMsg, mirroring LockCarHandle.
 */
using Newtonsoft.Json;
using ParkingBll;
using ParkingModel;

namespace ParkingClient.HandleDatas
{
    public class UnlockCarHandle : HandleBase
    {
        /// <summary>
        /// 指令名称
        /// </summary>
        public override string InstructionName { get; set; } = "UnlockCar";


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
            // Both values are required, and the handler does no check of its own. A missing
            // property throws at ToString, so the unlock call is never made.
            string orderNo = objRtn["orderNo"].ToString();
            lockCarBll lc = new lockCarBll();
            var modle = lc.unlockCar(key, orderNo);
            sendModel.sessionMsg = modle;
        }
    }
}
