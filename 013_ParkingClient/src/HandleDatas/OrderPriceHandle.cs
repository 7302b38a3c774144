/*
 * Handles OrderPrice by passing key and orderNo to getCarPriceBll.orderToGetprice and returning
 * its reply string in sendModel.sessionMsg.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using ParkingBll;
using ParkingModel;

namespace ParkingClient.HandleDatas
{
    /// <summary>
    /// 订单实时价格
    /// </summary>
    public class OrderPriceHandle : HandleBase
    {
        public override string InstructionName { get; set; } = "OrderPrice";

        public override void Execute(ParkingClienting clienting, RecviceModel recvice, string strJson, ref Sendsession sendModel)
        {
            var reValues = (JObject)JsonConvert.DeserializeObject(strJson);
            string key = reValues["key"].ToString();
            string orderNo = reValues["orderNo"].ToString();
            getCarPriceBll price = new getCarPriceBll();
            // The reply is whatever string orderToGetprice produces, stored without parsing or
            // checks.
            sendModel.sessionMsg = price.orderToGetprice(key, orderNo);
        }
    }
}
