/*
 * Applies platform configuration sent down to this client. Execute passes the whole parsed request
 * to clienting.SaveConfig and replies with a relustmode whose result is 1 when SaveConfig returns
 * a positive value and 0 otherwise. The outcome is logged either way.
 */
using Newtonsoft.Json;
using ParkingBll;
using ParkingModel;

namespace ParkingClient.HandleDatas
{
    /// <summary>
    /// 平台设置参数下发
    /// </summary>
    public  class PushOfflineMiddlwareSystemConfigHandle:HandleBase
    {
        /// <summary>
        /// 指令名称
        /// </summary>
        public override string InstructionName { get; set; } = "PushOfflineMiddlwareSystemConfig";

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
            // Unlike the other handlers, no key or field is read here. The parsed object goes to
            // SaveConfig as it is, and which properties matter is decided there.
            int result = clienting.SaveConfig(objRtn);
            if (result > 0)
            {
                //更新成功
                LogManagement.WriteToFile("平台设置参数配置下发更新成功！", LogLevel.DEBUG, null);
                sendModel.sessionMsg = new lockCarModel.relustmode() { actionName = "PushOfflineMiddlwareSystemConfig", msg = "平台设置参数配置下发更新成功！", result = 1 };
            }
            else
            {
                LogManagement.WriteToFile("平台设置参数配置下发更新失败！", LogLevel.DEBUG, null);
                sendModel.sessionMsg = new lockCarModel.relustmode() { actionName = "PushOfflineMiddlwareSystemConfig", msg = "平台设置参数配置下发更新失败！", result = 0 };
            }

        }
    }
}
