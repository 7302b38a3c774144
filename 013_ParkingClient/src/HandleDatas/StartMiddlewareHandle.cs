/*
 * Handles the "StartMiddleware" instruction. When the parking key matches, it sets a success reply
 * and starts the service named "ParkingClient" if it is not already running. ServiceController
 * here is the registerKey type; only the status enum comes from System.ServiceProcess.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using ParkingModel;
using ParkingSqlHelper;
using System.ServiceProcess;
using ServiceController = registerKey.ServiceController;

namespace ParkingClient.HandleDatas
{
    public class StartMiddlewareHandle: HandleBase
    {
        public override string InstructionName { get; set; } = "StartMiddleware";

        public override void Execute(ParkingClienting clienting, RecviceModel recvice, string strJson, ref Sendsession sendModel)
        {
            JObject json = JsonConvert.DeserializeObject(strJson) as JObject;

            var key = json["key"].ToString();
            if (key == Parkpubvarable.parkKey)
            {
                
                // The reply is set before the start is attempted. Result 1 means the request was
                // accepted, not that the service came up.
                sendModel.sessionMsg = new ParkingModel.lockCarModel.relustmode
                {
                    actionName = "StartMiddleware",
                    msg = "启动中间件受理成功!",
                    result = 1
                };

                using (ServiceController sc = new ServiceController("ParkingClient"))//两个参数，第一个服务名，第二个你要启动这个服务的计算机名，如果为空或不写则表示本地
                {
                    //　Status获取该服务的状态。
                    if (sc.Status != ServiceControllerStatus.Running)
                    {
                        // This is called for every non-Running status. A service that is already
                        // running is left alone.
                        sc.Start();//开启服务
                    }
                }
            }
            else
            {
                sendModel.sessionMsg = new ParkingModel.lockCarModel.relustmode
                {
                    actionName = "StartMiddleware",
                    msg = "停车场Key不存在",
                    result = 0
                };
            }



        }
    }
}
