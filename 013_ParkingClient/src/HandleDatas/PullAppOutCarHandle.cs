/*
 * Records a vehicle exit through the app path. Execute reads the plate, order number, exit time,
 * car type, gate, operator, total amount and payment type. It returns the result of
 * enterCarBll.pullAppOutCar in sendModel.sessionMsg.
 */
using Newtonsoft.Json;
using ParkingBll;
using ParkingModel;

namespace ParkingClient.HandleDatas
{
   public  class PullAppOutCarHandle:HandleBase
    {
        /// <summary>
        /// 指令名称
        /// </summary>
        public override string InstructionName { get; set; } = "PullAppOutCar";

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
            // Only payType is optional; it becomes the empty string when absent, and every other
            // field must be present. Unlike PullOutCarHandle, which appends true, this call ends
            // with payType.
            enterCarBll eC = new enterCarBll();

            var modle = eC.pullAppOutCar(key, carNo, orderNo, outTime, carType, gateName, operatorName, totalAmount, payType);
            sendModel.sessionMsg = modle;
        }

    }
}
