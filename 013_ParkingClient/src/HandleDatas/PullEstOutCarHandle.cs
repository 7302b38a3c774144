/*
 * Handles an exit for an order with a linked estOrderNo. Execute reads key, orderNo, estOrderNo
 * and payMoney, and returns the result of enterCarBll.pullEstOutCar as the reply.
 */
using ParkingModel;
using ParkingBll;
using Newtonsoft.Json;

namespace ParkingClient.HandleDatas
{
    public class PullEstOutCarHandle : HandleBase
    {
        /// <summary>
        /// 指令名称
        /// </summary>
        public override string InstructionName { get; set; } = "PullEstOutCar";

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
            string orderNo = objRtn["orderNo"].ToString();
            string estOrderNo = objRtn["estOrderNo"].ToString();
            // payMoney is forwarded as raw JSON text, not parsed as a number. All four fields are
            // required, and a missing one throws.
            string payMoney = objRtn["payMoney"].ToString();
            enterCarBll eC = new enterCarBll();
            var modle = eC.pullEstOutCar(key, orderNo, estOrderNo, payMoney);
            sendModel.sessionMsg = modle;
        }
    }
}
