using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using UI.Parking;
using Xunit;

namespace Monitoring.Tests
{
    /// <summary>The charge window the exit opens, on the cars it is opened for.</summary>
    [Collection("monitoring")]
    public class ChargeWindowTests
    {
        /// <summary>The charge window the exit opens for a car, shown as the monitoring window shows it.</summary>
        static ParkingChargeForm Open(UI.TempModel.TempModel m, bool noEntryRecord, Action<List<string>> exitWritten = null)
        {
            _ = Lane.Window;
            var f = new ParkingChargeForm(m, new List<string> { noEntryRecord.ToString(), m.CPH, m.CardNo }, d => exitWritten?.Invoke(d), () => { }, i => { });
            f.Show();
            Lane.Pump(() => false, 1000);
            return f;
        }

        static void CloseWindow(ParkingChargeForm f)
        {
            typeof(ParkingChargeForm).GetField("isManualClose", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(f, true);
            f.Close();
        }

        [Fact]
        public void ShortPlateWithoutEntryRecordOpensTheNoRecordPage()
        {
            string now = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            var m = new UI.TempModel.TempModel { CardNo = "粤A12", CPH = "粤A12", CardType = "临时车A", Money = "0", modulus = 1, inDateTime = now, outDateTime = now };
            var f = Open(m, true);   // a car the camera read as a short plate, without entry record
            try
            {
                Assert.True(Lane.Get<Panel>(f, "pnlNoInParkRecord").Visible);   // the operator can look for its entry
                Assert.StartsWith("N", m.orderNo);
                Assert.EndsWith("-A12", m.orderNo);
            }
            finally { CloseWindow(f); }
        }

        [Fact]
        public void ShortPlateIsChargedWithPlateDiscountsOn()
        {
            UI.CR.PubVal.bAutoCPHDZ = true;   // 车牌识别打折: plate discounts are looked up
            var m = new UI.TempModel.TempModel { CardNo = "粤A13", CPH = "粤A13", CardType = "临时车A", Money = "15", modulus = 1,
                inDateTime = DateTime.Now.AddMinutes(-150).ToString("yyyy-MM-dd HH:mm:ss"), outDateTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") };
            ParkingChargeForm f = null;
            try
            {
                f = Open(m, false);
                Assert.Equal(15m, Lane.Get<ControlDetails>(f, "GetControlDetails").DecimalSFJE);   // the fee shown, no plate discount applies
            }
            finally { UI.CR.PubVal.bAutoCPHDZ = false; if (f != null) CloseWindow(f); }
        }

        [Fact]
        public void MachineCashFinishedLocksPaymentTypeAndVoice()
        {
            var m = new UI.TempModel.TempModel { CardNo = "粤A70002", CPH = "粤A70002", CardType = "临时车A", Money = "15", modulus = 1,
                inDateTime = DateTime.Now.AddMinutes(-130).ToString("yyyy-MM-dd HH:mm:ss"), outDateTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") };
            UI.CR.PubVal.bSMPayment = true;   // the cashier may choose the payment type
            ParkingChargeForm f = null;
            try
            {
                f = Open(m, false);
                var status = typeof(ParkingChargeForm).GetMethod("SetRobotControlStatus", BindingFlags.NonPublic | BindingFlags.Instance);
                status.Invoke(f, new object[] { 0 });   // the window loads with cash the machine took so far
                var d = Lane.Get<ControlDetails>(f, "GetControlDetails");
                Assert.True(d.ComboxPaymentTypes.Enabled);
                status.Invoke(f, new object[] { 1 });   // the machine finished collecting
                Assert.False(d.ComboxPaymentTypes.Enabled);
                Assert.False(Lane.Get<Button>(f, "btnVoice").Enabled);
            }
            finally { UI.CR.PubVal.bSMPayment = false; if (f != null) CloseWindow(f); }
        }

        [Fact]
        public void WithholdingPaidAtALaneOfAnotherProtocolLetsTheCarOut()
        {
            var l = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
            l.Start();
            int port = ((System.Net.IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            var site = new System.Net.HttpListener();   // the pay site, answering the Alipay withholding as paid
            site.Prefixes.Add("http://127.0.0.1:" + port + "/");
            site.Start();
            new System.Threading.Thread(() =>
            {
                try
                {
                    while (true)
                    {
                        var c = site.GetContext();
                        byte[] b = System.Text.Encoding.UTF8.GetBytes(c.Request.Url.AbsolutePath.EndsWith("AliOrderPay") ? "{\"code\":\"1\"}" : "{}");
                        c.Response.OutputStream.Write(b, 0, b.Length);
                        c.Response.Close();
                    }
                }
                catch (Exception) { }
            }) { IsBackground = true }.Start();
            _ = Lane.Window;
            string domain = Model.PubVal.SiteDomain_Weixin;
            int xieYi = Model.PubVal.Channels[1].iXieYi;
            Model.PubVal.SiteDomain_Weixin = "http://127.0.0.1:" + port + "/";
            Model.PubVal.bCloudPark = Model.PubVal.IsEnableAlipayWithhold = true;   // a cloud park with Alipay withholding
            Model.PubVal.Channels[1].iXieYi = 2;   // an exit lane whose controller is not on the network
            ParkingChargeForm f = null;
            var exits = new List<string>();
            try
            {
                var m = new UI.TempModel.TempModel { CardNo = "粤A70003", CPH = "粤A70003", CardType = "临时车A", Money = "15", modulus = 1,
                    inDateTime = DateTime.Now.AddMinutes(-130).ToString("yyyy-MM-dd HH:mm:ss"), outDateTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") };
                f = Open(m, false, d => exits.Add(d[1]));
                Lane.Pump(() => exits.Count > 0);
                Assert.Equal(new[] { "粤A70003" }, exits);   // the paid car is let out: its exit is written and handed to the monitoring window
                string paid = "select count(*) from zh_PayOrder where carNo='粤A70003'";
                Lane.Pump(() => Convert.ToInt32(Lane.Scalar(paid)) > 0);
                Assert.Equal(1, Convert.ToInt32(Lane.Scalar(paid)));   // and its payment, with no coupon, is kept for the cloud
            }
            finally
            {
                Model.PubVal.bCloudPark = Model.PubVal.IsEnableAlipayWithhold = false;
                Model.PubVal.SiteDomain_Weixin = domain;
                Model.PubVal.Channels[1].iXieYi = xieYi;
                site.Stop();
                if (f != null && !f.IsDisposed) CloseWindow(f);
            }
        }

        [Fact]
        public void CashOfferWithATimeDiscountIsTakenOffOnceAsMoney()
        {
            Lane.TempRule();
            var m = new UI.TempModel.TempModel { CardNo = "粤A70001", CPH = "粤A70001", CardType = "临时车A", Money = "15", modulus = 1,
                inDateTime = DateTime.Now.AddMinutes(-130).ToString("yyyy-MM-dd HH:mm:ss"), outDateTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") };
            var f = Open(m, false);
            try
            {
                var discount = new DiscountInfo { DiscountType = "分钟", DiscountValue = 0 };
                var offer = new NDiscountInfo { strOfferType = "元", OfferValue = 12, deciMoney = 15 };
                // 3 started hours at 5 an hour is 15; the 12 off leaves 3 (12 minutes off the stay too would leave 2 hours, 10 less 12)
                Assert.Equal(3m, (decimal)typeof(ParkingChargeForm).GetMethod("GetDiscountMoney", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(f, new object[] { discount, offer }));
            }
            finally { CloseWindow(f); }
        }
    }
}
