/*
 * Records a vehicle exit. Execute reads plate, order number, exit time, car type, gate, operator,
 * total amount and an optional payType. It calls enterCarBll.pullOutCar and returns its result in
 * sendModel.sessionMsg.
 */
using ParkingModel;
using ParkingBll;
using Newtonsoft.Json;

namespace ParkingClient.HandleDatas
{
    public class PullOutCarHandle : HandleBase
    {
        /// <summary>
        /// 指令名称
        /// </summary>
        public override string InstructionName { get; set; } = "PullOutCar";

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
            string orderNo = objRtn["orderNo"].ToString(); //和Post车场端停车记录编号一致
            string outTime = objRtn["outTime"].ToString();
            string carType = objRtn["carType"].ToString();
            string gateName = objRtn["gateName"].ToString();
            string operatorName = objRtn["operatorName"].ToString();
            string totalAmount = objRtn["totalAmount"].ToString();
            //支付方式3636现金，3638临停缴费
            string payType = objRtn["payType"] == null ? "" : objRtn["payType"].ToString();
            // payType becomes the empty string when the property is absent; every other field must
            // be present. Amounts and times stay strings. The call adds true as a last argument,
            // which PullAppOutCarHandle's pullAppOutCar call does not.
            enterCarBll eC = new enterCarBll();

            var modle = eC.pullOutCar(key, carNo, orderNo, outTime, carType, gateName, operatorName, totalAmount, payType, true);
            sendModel.sessionMsg = modle;
        }

    }
}
