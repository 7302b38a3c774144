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
            // The third exit is five days before the range and must stay out. The two inside sum
            // to 10 + 5.5 = 15.5.
            foreach (var r in new[] { Tuple.Create("粤R00001", 10m, day.AddHours(9)), Tuple.Create("粤R00002", 5.5m, day.AddHours(10)), Tuple.Create("粤R00003", 7m, day.AddDays(-5)) })
                Client.Sql("insert into MYCARGOOUTRECORD(CardNO,CPH,CardType,InTime,OutTime,SFJE,YSJE,SFGate,OutOperatorCard) values (@p0,@p0,'TmpA',@p1,@p2,@p3,@p3,'出口','000001')",
                    r.Item1, r.Item3.AddHours(-1), r.Item3, r.Item2);
            var f = Search(day);
            var cars = f.F<DataGridView>("dgvCar").Rows.Cast<DataGridViewRow>().Select(r => r.Cells["CPH"].Value.ToString()).ToList();
            // The later exit, at 10:00, is listed first.
            Assert.Equal(new[] { "粤R00002", "粤R00001" }, cars);
            var sums = f.F<DataGridView>("dgvPayTypeSum").Rows.Cast<DataGridViewRow>();
            Assert.Equal(15.5m, sums.Where(r => Convert.ToString(r.Cells["PayType1"].Value) == "总收费额：").Select(r => (decimal)r.Cells["Sum1"].Value).Single());
            // 打印 (TraditionReport off): the report queries the condition again
            Assert.Equal(new[] { "粤R00001", "粤R00002" }, Print(f).OrderBy(c => c));
        }

        [Fact]
        public void CarChargePrint_WithTheStartsSettingsShowsAnExitPaidInTheChargeWindow()
        {
            // a temporary car in the park since 150 minutes leaves at the exit lane (controller 2, camera 127.0.0.1:8132) and pays 15 in the charge window
            Client.Sql("insert into MYVideoSet(ID,VideoIP,VideoPort,VideoType,PCName) values (91,'127.0.0.1','8131','ZNYKTY6','PC1'),(92,'127.0.0.1','8132','ZNYKTY6','PC1')");
            Client.Sql("insert into MYGANGWEIKOUSET(PCName,IP,InOut,InOutName,CtrlNumber,XieYi,BigSmall,OpenID,OpenType,CarChannel) values ('PC1','127.0.0.1',0,'入口1',1,1,0,0,7,91),('PC1','127.0.0.1',1,'出口1',2,1,0,0,7,92)");
            // Hour h costs h × 5 with no free minutes, so 150 minutes falls in the 3-hour row: 3 ×
            // 5 = 15.
            Client.Sql("insert into MYCHECHANGNORMALSHOUFEI(CardType,FreeMinute,TopSF,Hours,JE) select 'TmpA','0','100',h::text,h*5 from generate_series(1,24) h");
            Client.Sql("insert into MYCARCOMERECORD(CardNO,CPH,CardType,InTime,InGateName,BigSmall,CarparkNO) values ('00A38001','临A38001','TmpA',@p0,'入口1',0,@p1)", DateTime.Now.AddMinutes(-150), Model.PubVal.iParkingNo);
            Model.PubVal.iEnableNetVideo = 1;
            Model.PubVal.bStart = true;
            var lanes = new UI.Parking.ParkingMonitoring(null);
            lanes.Show();
            // Waits until the monitoring window has loaded both lanes before a plate is sent.
            Client.Pump(() => Model.PubVal.Channels.Length == 2);
            // Run from four folders above the output folder, where stubs/NativeSdk lives. The
            // plate reported at the exit differs from the entry record's plate.
            System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("bash", "stubs/NativeSdk/plate.sh 127.0.0.1 8132 粤A38001") { WorkingDirectory = "../../../..", UseShellExecute = false }).WaitForExit();
            UI.Parking.ParkingChargeForm charge = null;
            // Waits for the charge window and keeps a reference to it.
            Client.Pump(() => (charge = Application.OpenForms.OfType<UI.Parking.ParkingChargeForm>().FirstOrDefault()) != null);
            charge.F<Button>("btnCutOff").PerformClick();
            Client.Pump(() => charge.IsDisposed);
            lanes.Close();
            Model.PubVal.iEnableNetVideo = 0;
            Model.PubVal.bReport = true;   // as the start reads TraditionReport '': the built-in report of the listed exits
            // The report is checked for the entry record's plate.
            try { Assert.Contains("临A38001", Print(Search(DateTime.Today))); }
            finally { Model.PubVal.bReport = false; }
        }

        /// <summary>出场汇总统计 queried for the exits of a day.</summary>
        static UI.Report.ReportCarCharge Search(DateTime day)
        {
            var f = new UI.Report.ReportCarCharge();
            f.Show();
            f.F<DateTimePicker>("dtpStart").Value = day;
            f.F<DateTimePicker>("dtpEnd").Value = day.AddDays(1);
            var search = f.F<Button>("btnSearch");
            search.PerformClick();
            // Waits until the search button is enabled again and rows are shown. After Pump's 20 s
            // it returns either way.
            Client.Pump(() => search.Enabled && f.F<DataGridView>("dgvCar").Rows.Count > 0);
            return f;
        }

        /// <summary>Presses 打印: the plates the report window's viewer shows in its grid.</summary>
        static string[] Print(UI.Report.ReportCarCharge f)
        {
            string[] shown = null;
            // PerformClick below blocks while the report window is open. The timer reads its grid
            // and closes it. If no report window opens, shown stays null.
            var t = new Timer { Interval = 100 };
            t.Tick += (s, e) =>
            {
                var r = Application.OpenForms.Cast<Form>().FirstOrDefault(x => x is UI.PrintReport.CarChargeReport || x is UI.CrystalReport.CarCharge);
                if (r == null) return;   // its one control is the report viewer
                shown = r.Controls[0].Controls.OfType<DataGridView>().Single().Rows.Cast<DataGridViewRow>().Select(x => Convert.ToString(x.Cells["CPH"].Value)).ToArray();
                r.Close();
            };
            t.Start();
            try { f.F<Button>("btnPrint").PerformClick(); }
            finally { t.Stop(); f.Close(); }
            return shown;
        }

        [Fact]
        public void Etc_DeductsTheFeeOfALeavingCarOnlyWhenTheCardCoversIt()
        {
            using (var rsu = new EtcRsu.RsuStandIn())
            {
                // The RSU being listened to is the one made above.
                var etc = ETCTollmanBase.GetEtc("127.0.0.1", rsu.Port, 0, true, 1);
                var fee = new DeductionInfo { PlateNO = "粤B12345", TotalAmount = 12.5m, PaidAmount = 2.5m, InTime = DateTime.Now.AddHours(-2), OutTime = DateTime.Now };
                // Before a balance is set, the deduction must fail.
                Assert.False(etc.Deduction(fee, 1000).IsSucceed);
                rsu.Balance = 1500;
                var ack = etc.Deduction(fee);
                etc.Stop();
                Assert.True(ack.IsSucceed);
                // Owed 12.5 − 2.5 = 10. The balance drops from 1500 to 500, so 10 is taken as 1000
                // units.
                Assert.Equal(10m, ack.TransAmount);
                Assert.Equal(500u, rsu.Balance);
            }
        }
    }
}
