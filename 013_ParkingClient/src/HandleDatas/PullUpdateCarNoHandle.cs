/*
 * Changes the plate on an existing parking record. Execute reads key, orderNo, newCarNo and
 * carTypeNo, and returns the result of enterCarBll.pullUpdateCarNo as the reply.
 */
using ParkingBll;
using ParkingModel;
using Newtonsoft.Json;

namespace ParkingClient.HandleDatas
{
    public class PullUpdateCarNoHandle :HandleBase
    {
        /// <summary>
        /// 指令名称
        /// </summary>
        public override string InstructionName { get; set; } = "PullUpdateCarNo";

        /// <summary>
        /// 执行处理
        /// </summary>
        /// <param name="clienting"></param>
        /// <param name="recvice"></param>
        /// <param name="strJson"></param>
        /// <param name="sendModel"></param>
        public override void Execute(ParkingClienting clienting, RecviceModel recvice, string strJson, ref Sendsession sendModel)
        {



            // The new plate is read from the property newCarNo, with a capital C. All four
            // properties are required, and a missing one throws before the update call.
            Newtonsoft.Json.Linq.JObject objRtn = (Newtonsoft.Json.Linq.JObject)JsonConvert.DeserializeObject(strJson);
            string key = objRtn["key"].ToString();
            //停车记录编号
            string orderNo = objRtn["orderNo"].ToString();
            //新车牌号
            string newcarNo = objRtn["newCarNo"].ToString();
            //车辆类型
            string carTypeNo = objRtn["carTypeNo"].ToString();
            enterCarBll eC = new enterCarBll();
            var modle = eC.pullUpdateCarNo(key, orderNo, newcarNo, carTypeNo);
            sendModel.sessionMsg = modle;

        }
    }
}
