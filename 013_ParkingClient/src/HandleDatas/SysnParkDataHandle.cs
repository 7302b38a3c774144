/*
 * Applies a system setting. Execute reads key and reserveStatus and passes them to
 * enterCarBll.pullSystemParamerSetting, whose result becomes the reply in sendModel.sessionMsg.
 */
using ParkingModel;
using Newtonsoft.Json;
using ParkingBll;

namespace ParkingClient.HandleDatas
{
    /// <summary>
    /// 系统参数设置
    /// </summary>
    public class SysnParkDataHandle : HandleBase
    {
        /// <summary>
        /// 指令名称
        /// </summary>
        public override string InstructionName { get; set; } = "SysnParkData";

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
            // A missing reserveStatus falls back to 0 through ??. A JSON null present in the
            // payload prints as the empty string instead. key remains required.
            string reserveStatus = (objRtn["reserveStatus"] ?? "0").ToString();
            enterCarBll eC = new enterCarBll();

            var modle = eC.pullSystemParamerSetting(key, reserveStatus);
            sendModel.sessionMsg = modle;
        }
    }
}
