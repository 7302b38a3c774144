/*
 * Records a vehicle entry. Execute reads key, plate, order number, entry time, car type, gate and
 * operator as raw strings. These are the same fields PullAppEnterCarHandle reads, but here they go
 * to enterCarBll.pullEnterCar, whose result is the reply.
 */
using ParkingModel;
using ParkingBll;
using Newtonsoft.Json;

namespace ParkingClient.HandleDatas
{
    public class PullEnterCarHandle : HandleBase
    {
        /// <summary>
        /// 指令名称
        /// </summary>
        public override string InstructionName { get; set; } = "PullEnterCar";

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
            // No field is parsed here, so an ill-formed enterTime reaches the business layer as
            // text. A missing field throws on ToString.
            string orderNo = objRtn["orderNo"].ToString();
            string enterTime = objRtn["enterTime"].ToString();
            string carType = objRtn["carType"].ToString();
            string gateName = objRtn["gateName"].ToString();
            string operatorName = objRtn["operatorName"].ToString();
            enterCarBll eC = new enterCarBll();

            var modle = eC.pullEnterCar(key, carNo, orderNo, enterTime, carType, gateName, operatorName);
            sendModel.sessionMsg = modle;
        }
    }
}
