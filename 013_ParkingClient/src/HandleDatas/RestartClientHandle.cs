/*
 * Handles the "RestartClient" instruction. When the parking key matches, it sends the success
 * reply over the socket right away, waits ten seconds, then starts shutdown.exe to reboot the
 * machine.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using ParkingModel;
using ParkingSqlHelper;
using System.Diagnostics;

namespace ParkingClient.HandleDatas
{
    /// <summary>
    /// 重启电脑
    /// </summary>
    public class RestartClientHandle:HandleBase
    {
        public override string InstructionName { get; set; } = "RestartClient";

        public override void Execute(ParkingClienting clienting, RecviceModel recvice, string strJson, ref Sendsession sendModel)
        {
            JObject json = JsonConvert.DeserializeObject(strJson) as JObject;

            var key = json["key"].ToString();
            if (key == Parkpubvarable.parkKey)
            {
                
                // The reply is built before the restart is attempted. Result 1 therefore means the
                // command was accepted, not that the reboot happened.
                sendModel.sessionMsg = new ParkingModel.lockCarModel.relustmode
                {
                    actionName = "RestartClient",
                    msg = "重启电脑成功指令处理成功",
                    result = 1
                };

                // The reply is pushed immediately, with code 4 and a trailing CRLF, because the
                // machine goes down afterwards. With no receive context, nothing is sent here.
                if (recvice != null)
                {
                    clienting.sendmsg(recvice.workSocket, 4, JsonConvert.SerializeObject(sendModel) + "\r\n");
                }
                // This blocks the handling thread for ten seconds before the restart.
                System.Threading.Thread.Sleep(10000);
               
                ProcessStartInfo info = new ProcessStartInfo();
                info.FileName = "shutdown.exe";
                // "-r" restarts instead of powering off, and "-t 0" sets a zero-second delay.
                info.Arguments = "-r -t 0";
                Process.Start(info);
            }
            else
            {
                sendModel.sessionMsg = new ParkingModel.lockCarModel.relustmode
                {
                    actionName = "RestartClient",
                    msg = "停车场Key不存在",
                    result = 0
                };
            }



        }
    }
}
