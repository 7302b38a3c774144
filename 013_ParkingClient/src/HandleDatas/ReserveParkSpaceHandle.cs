/*
 * Reserves a parking space. Execute reads key, plate, arrival time, order number and an optional
 * arrival end time, and returns the result of reserveParkSpaceBll.reserveParkSpace as the reply.
 * CancelReserveParkSpaceHandle takes the same orderNo.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using ParkingBll;
using ParkingModel;
using System;

namespace ParkingClient.HandleDatas
{
    /// <summary>
    /// 预约车位
    /// </summary>
    public class ReserveParkSpaceHandle : HandleBase
    {
        /// <summary>
        /// 指令名称
        /// </summary>
        public override string InstructionName { get; set; } = "ReserveParkSpace";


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
            string carNo = objRtn["carNo"].ToString();
            string arriveTime = objRtn["arriveTime"].ToString();
            string orderNo = objRtn["orderNo"].ToString();
            // Convert.ToString returns the empty string for a missing property, so arriveEndTime
            // is optional. The four fields above throw when absent.
            string arriveEndTime =  Convert.ToString(objRtn["arriveEndTime"]);//到达结束时间
            reserveParkSpaceBll rpsBll = new reserveParkSpaceBll();
            var modle = rpsBll.reserveParkSpace(key, carNo, arriveTime, orderNo, arriveEndTime);
            sendModel.sessionMsg = modle;
        }
    }
}
