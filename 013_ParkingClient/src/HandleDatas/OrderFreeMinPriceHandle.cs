/*
 * Handles OrderFreeMinPrice: key, orderNo and a minutes count go to
 * getCarPriceBll.orderFreeMinGetprice, and the price reply is returned in sendModel.sessionMsg.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using ParkingBll;
using ParkingModel;

namespace ParkingClient.HandleDatas
{
    /// <summary>
    /// 订单预计算费
    /// </summary>
    public class OrderFreeMinPriceHandle : HandleBase
    {
        public override string InstructionName { get; set; } = "OrderFreeMinPrice";

        public override void Execute(ParkingClienting clienting, RecviceModel recvice, string strJson, ref Sendsession sendModel)
        {
            var reValues = (JObject)JsonConvert.DeserializeObject(strJson);
            string key = reValues["key"].ToString();
            string orderNo = reValues["orderNo"].ToString();
            // The field is read as text and then parsed, so "30" gives 30, while "1.5" or a
            // missing field throws before any price call.
            int upMinutes = System.Convert.ToInt32(reValues["minutes"].ToString());
            getCarPriceBll price = new getCarPriceBll();
            sendModel.sessionMsg = price.orderFreeMinGetprice(key, orderNo, upMinutes);
        }
    }
}
