using System;
using System.Linq;
using System.Windows.Forms;
using UI.ETC;
using Xunit;

namespace OtherScreens.Tests
{
    [Collection("client")]
    public class ReportAndEtcTests
    {
        public ReportAndEtcTests() { Client.Init(); }

        [Fact]
        public void CarChargeReport_ListsAndSumsTheExitsOfTheDateRange()
        {
            var day = DateTime.Today.AddDays(-3);
            foreach (var r in new[] { Tuple.Create("粤R00001", 10m, day.AddHours(9)), Tuple.Create("粤R00002", 5.5m, day.AddHours(10)), Tuple.Create("粤R00003", 7m, day.AddDays(-5)) })
                Client.Sql("insert into MYCARGOOUTRECORD(CardNO,CPH,CardType,InTime,OutTime,SFJE,YSJE,SFGate,OutOperatorCard) values (@p0,@p0,'TmpA',@p1,@p2,@p3,@p3,'出口','000001')",
                    r.Item1, r.Item3.AddHours(-1), r.Item3, r.Item2);
            var f = new UI.Report.ReportCarCharge();
            f.Show();
            f.F<DateTimePicker>("dtpStart").Value = day;
            f.F<DateTimePicker>("dtpEnd").Value = day.AddDays(1);
            var search = f.F<Button>("btnSearch");
            search.PerformClick();
            Client.Pump(() => search.Enabled && f.F<DataGridView>("dgvCar").Rows.Count > 0);
            var cars = f.F<DataGridView>("dgvCar").Rows.Cast<DataGridViewRow>().Select(r => r.Cells["CPH"].Value.ToString()).ToList();
            Assert.Equal(new[] { "粤R00002", "粤R00001" }, cars);
            var sums = f.F<DataGridView>("dgvPayTypeSum").Rows.Cast<DataGridViewRow>();
            Assert.Equal(15.5m, sums.Where(r => Convert.ToString(r.Cells["PayType1"].Value) == "总收费额：").Select(r => (decimal)r.Cells["Sum1"].Value).Single());
            System.Data.DataTable shown = null;   // 打印 (TraditionReport off): the report queries the condition again
            var t = new Timer { Interval = 100 };
            t.Tick += (s, e) => { var r = Application.OpenForms.OfType<UI.CrystalReport.CarCharge>().FirstOrDefault(); if (r != null) { shown = r.Viewer.ReportSource as System.Data.DataTable; r.Close(); } };
            t.Start();
            f.F<Button>("btnPrint").PerformClick();
            t.Stop();
            f.Close();
            Assert.Equal(new[] { "粤R00001", "粤R00002" }, shown.Rows.Cast<System.Data.DataRow>().Select(r => r["CPH"].ToString()).OrderBy(c => c));
        }

        [Fact]
        public void Etc_DeductsTheFeeOfALeavingCarOnlyWhenTheCardCoversIt()
        {
            using (var rsu = new EtcRsu.RsuStandIn())
            {
                var etc = ETCTollmanBase.GetEtc("127.0.0.1", rsu.Port, 0, true, 1);
                var fee = new DeductionInfo { PlateNO = "粤B12345", TotalAmount = 12.5m, PaidAmount = 2.5m, InTime = DateTime.Now.AddHours(-2), OutTime = DateTime.Now };
                Assert.False(etc.Deduction(fee, 1000).IsSucceed);
                rsu.Balance = 1500;
                var ack = etc.Deduction(fee);
                etc.Stop();
                Assert.True(ack.IsSucceed);
                Assert.Equal(10m, ack.TransAmount);
                Assert.Equal(500u, rsu.Balance);
            }
        }
    }
}
