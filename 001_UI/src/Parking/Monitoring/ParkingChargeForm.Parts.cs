using System;
using Model;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace UI.Parking
{
    public partial class ParkingChargeForm
    {
        /// <summary>On opening: the no-entry-record page, or the fee with its discounts. Once shown, so that a window
        /// which lets the car out at once (fee 0) closes as any shown window does and leaves the open windows.</summary>
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            InitLoading();
        }

        /// <summary>Asks the cloud to give the change of a robot cash payment as a WeChat red packet: (ok, error, red packet no).</summary>
        private Tuple<bool, string, string> RedPacketGiveCharge2(decimal changeAmount, decimal cashMoney)
        {
            string r = CR.HttpHelper.HttpPost(Model.PubVal.SiteDomain_Weixin, "RedPacketGiveCharge",
                JsonConvert.SerializeObject(new { key = Model.PubVal.ParkKey, orderNo = Tmodel.orderNo, payOrderNo = strPaymentOrder, changeAmount, cashMoney }), false, "RedPacket/");
            JObject j = string.IsNullOrEmpty(r) ? null : JObject.Parse(r);
            if (j != null && j["resultcode"]?.ToString() == "1")
                return Tuple.Create(true, "", j["redPacketNo"]?.ToString() ?? "");
            return Tuple.Create(false, Tmodel.CPH + " 红包找零失败" + (j?["resultdes"] != null ? "：" + j["resultdes"] : ""), "");
        }

        /// <summary>Tells the robot that the red-packet change failed, so it shows the change owed and lets the car out.</summary>
        private void SendRedGiveFailByRobot(decimal changeAmount, string cph, string cardType, string stayTime, string inTime, string outTime, SendRobotData data)
        {
            data.resultCode = 1;
            data.msg = "红包找零失败，请联系管理员找零" + changeAmount.ToString("0.00") + "元";
            data.data = new
            {
                licensePlate = cph, cardType, stayTime, inTime, outTime, operatorTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                tempSFJE = GetControlDetails.DecimalSFJE, ysje = GetControlDetails.DecimalYSJE, isRedEnvelopeChange = false, changeAmount
            };
            CR.CR.SendMsgToRobot(Tmodel.iRobotHandle, data);
        }
    }
}
