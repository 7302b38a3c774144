/*
 * Records a vehicle entry through the app path. Execute reads key, plate, order number, entry
 * time, car type, gate and operator from the request JSON. It passes them unchanged to
 * enterCarBll.pullAppEnterCar, whose result is the reply.
 */
using ParkingModel;
using ParkingBll;
using Newtonsoft.Json;

namespace ParkingClient.HandleDatas
{
    public class PullAppEnterCarHandle : HandleBase
    {
        /// <summary>
        /// 指令名称
        /// </summary>
        public override string InstructionName { get; set; } = "PullAppEnterCar";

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
            //车牌号
            string carNo = objRtn["carNo"].ToString();
            // All seven fields are mandatory. Any missing one throws at its ToString before
            // enterCarBll is created, so nothing is recorded.
            string orderNo = objRtn["orderNo"].ToString();
            string enterTime = objRtn["enterTime"].ToString();
            string carType = objRtn["carType"].ToString();
            string gateName = objRtn["gateName"].ToString();
            string operatorName = objRtn["operatorName"].ToString();
            enterCarBll eC = new enterCarBll();

            var modle = eC.pullAppEnterCar(key, carNo, orderNo, enterTime, carType, gateName, operatorName);
            sendModel.sessionMsg = modle;
        }
    }
}
