/*
 * Handles the "UpgradeClient" instruction. It builds an UpgradeInfo from the running version plus
 * the download URL in the request, then hands it to ParkingClienting.UpgradeFileProcess. That
 * call's returned text becomes the reply message.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using ParkingModel;
using ParkingSqlHelper;
using System;

namespace ParkingClient.HandleDatas
{
    /// <summary>
    /// 升级客户端
    /// </summary>
    public class UpgradeClientHandle:HandleBase
    {
        public override string InstructionName { get; set; } = "UpgradeClient";

        public override void Execute(ParkingClienting clienting, RecviceModel recvice, string strJson, ref Sendsession sendModel)
        {
            JObject json = JsonConvert.DeserializeObject(strJson) as JObject;
            // All three fields are read before the key check. A missing one throws even when the
            // key is wrong.
            var key = json["key"].ToString();
            var upgradeUrl = json["upgradeUrl"].ToString();
            var upgradeVersion = json["upgradeVersion"].ToString();
          
            if (key == Parkpubvarable.parkKey)
            {
                // Both version pairs are filled with the current version and both times with now.
                // Only UpgradeFileDownUrl comes from the request.
                var upmodel = new UpgradeInfo()
                {
                    UpgradeVersion= Parkpubvarable.GetVersion(),
                    UpgradeSubVersion=Parkpubvarable.GetSubVersion().ToString(),
                    DownTime=DateTime.Now,
                    CurrentVersion= Parkpubvarable.GetVersion(),
                    CurrentSubVersion=Parkpubvarable.GetSubVersion().ToString(),
                    UpgradeCompleteTime=DateTime.Now,
                    Synflag=0,
                    UpgradeStatus = 0,
                    UpgradeFileDownUrl= upgradeUrl
                };

                var relustmsg=clienting.UpgradeFileProcess(upmodel);
                // Result is 1 whatever text UpgradeFileProcess returns. Success or failure has to
                // be read from msg.
                sendModel.sessionMsg = new ParkingModel.lockCarModel.relustmode
                {
                    actionName = "UpgradeClient",
                    msg = relustmsg,
                    result = 1
                };

                
            }
            else
            {
                sendModel.sessionMsg = new ParkingModel.lockCarModel.relustmode
                {
                    actionName = "UpgradeClient",
                    msg = "停车场Key不存在",
                    result = 0
                };
            }



        }
    }
}
