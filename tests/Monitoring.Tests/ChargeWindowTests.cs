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
        static ParkingChargeForm Open(UI.TempModel.TempModel m, bool noEntryRecord)
        {
            _ = Lane.Window;
            var f = new ParkingChargeForm(m, new List<string> { noEntryRecord.ToString(), m.CPH, m.CardNo }, d => { }, () => { }, i => { });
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
