/*
 * Cancels a parking-space reservation. Execute reads key and orderNo from the request JSON, passes
 * them to reserveParkSpaceBll.canelResParkSpace, and puts whatever that returns into
 * sendModel.sessionMsg as the reply.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using ParkingBll;
using ParkingModel;

namespace ParkingClient.HandleDatas
{
    /// <summary>
    /// 取消预约车位
    /// </summary>
   public  class CancelReserveParkSpaceHandle:HandleBase
    {
        /// <summary>
        /// 指令名称
        /// </summary>
        public override string InstructionName { get; set; } = "CancelReserveParkSpace";


        /// <summary>
        /// 执行处理
        /// </summary>
        /// <param name="clienting"></param>
        /// <param name="recvice"></param>
        /// <param name="strJson"></param>
        /// <param name="sendModel"></param>
        public override void Execute(ParkingClienting clienting, RecviceModel recvice, string strJson, ref Sendsession sendModel)
        {
            // The cast requires the payload to be a JSON object, so an array or bare value makes
            // it throw. A missing property makes the indexer return null, and ToString then
            // throws.
            Newtonsoft.Json.Linq.JObject objRtn = (Newtonsoft.Json.Linq.JObject)JsonConvert.DeserializeObject(strJson);
            string key = objRtn["key"].ToString();
            string orderNo = objRtn["orderNo"].ToString();
            reserveParkSpaceBll rpsBll = new reserveParkSpaceBll();
            var modle = rpsBll.canelResParkSpace(key, orderNo);
            sendModel.sessionMsg = modle;
        }
    }
}
