using System;
using System.Linq;
using System.Windows.Forms;
using UI.Parking;
using Xunit;

namespace Monitoring.Tests
{
    /// <summary>Closes and disposes the windows the tests opened, latest first, on the thread that runs the tests,
    /// so that none is left to the finalizer at the end of the run.</summary>
    public class Windows : IDisposable
    {
        public void Dispose()
        {
            foreach (Form f in Application.OpenForms.Cast<Form>().Reverse().ToList()) { f.Close(); f.Dispose(); }
        }
    }

    [CollectionDefinition("monitoring")]
    public class MonitoringCollection : ICollectionFixture<Windows> { }

    [Collection("monitoring")]
    public class MonitoringTests
    {
        [Fact]
        public void PlateAtEntryWritesRecordAndOpensGate()
        {
            Lane.Pump(() => false, 3500);   // a lane takes a new car 3 s after the last
            LaneController.Ask("reset");
            Lane.Plate(0, "粤A12345");
            Assert.Equal("open", Lane.Gate(1));   // controller 1 opened
            Assert.Equal(1, Convert.ToInt32(Lane.Scalar("select count(*) from MYCARCOMERECORD where CPH like '%A12345'")));

            LaneController.Ask("reset");
            Model.PubVal.sImageSavePath = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "MonitoringImages");   // 车场设置: where pictures go
            Model.PubVal.bSoftOpenNoPlate = true;   // 开闸 opens at once and records the opening with the lane's picture
            try { Lane.Get<Button>(Lane.Window, "CmdOpen0").PerformClick(); }
            finally { Model.PubVal.bSoftOpenNoPlate = false; }
            Assert.Equal(1, (int)Lane.State(1)["opens"]);   // one open frame
            Assert.EndsWith(".jpg", Lane.Scalar("select top 1 InPic from MYCARGOOUTRECORD where CardNO='111111' order by ID desc").ToString());
        }

        [Fact]
        public void CashPaymentLetsTheCarOutAndWritesTheChargeRecord()
        {
            var f = Lane.Leave("54322");
            Lane.Get<Button>(f, "btnCutOff").PerformClick();
            Lane.Pump(() => Convert.ToInt32(Lane.Scalar("select count(*) from MYCARCOMERECORD where CPH like '%A54322'")) == 0 && Lane.Gate(2) == "open" && f.IsDisposed);   // the window closes when the car is out
            Assert.Equal(15m, Convert.ToDecimal(Lane.Scalar("select SFJE from MYCARGOOUTRECORD where CPH like '%A54322'")));   // 3 started hours at 5
            var r = new SQLDAL.db.SQLHelper().GetTable("select * from MYCARGOOUTRECORD where CPH like '%A54322'").Rows[0];
            Assert.Equal("线下现金", r["PayType"]);
            Assert.Equal("线下现金", r["Temp5"]);   // the car-charge report sums by it
            Assert.Equal("tester", r["SFOperator"]);
            Assert.Equal("出口1", r["OutGateName"]);
            Assert.Equal("open", Lane.Gate(2));   // exit gate opened
            Assert.Equal(0, Convert.ToInt32(Lane.Scalar("select count(*) from MYCARCOMERECORD where CPH like '%A54322'")));
            var exits = Lane.Get<DataGridView>(Lane.Window, "dgvOurCarRecords");
            Assert.Contains(((System.Data.DataTable)exits.DataSource).Rows.Cast<System.Data.DataRow>(), x => x["CPH"].ToString().EndsWith("A54322"));   // the exit records grid
        }

        [Fact]
        public void FreeExitLeavesTheMonitoringWindowFreeToClose()
        {
            var w = Lane.Window;
            Lane.TempRule();   // a stay within the rule's free minutes costs nothing
            Lane.Pump(() => false, 3500);
            LaneController.Ask("reset");
            Lane.Plate(0, "粤A65555");
            Lane.Pump(() => false, 3500);
            Lane.Plate(1, "粤A65555");   // the charge window opens at 0 and lets the car out by itself
            Lane.Pump(() => Lane.Scalar("select SFTime from MYCARGOOUTRECORD where CPH like '%A65555'") is DateTime);
            Assert.Equal(0m, Convert.ToDecimal(Lane.Scalar("select SFJE from MYCARGOOUTRECORD where CPH like '%A65555'")));
            Assert.Equal("open", Lane.Gate(2));
            Lane.Get<Button>(w, "btnExit").PerformClick();   // 退出
            Assert.True(w.IsDisposed);
            Lane.window = null;   // the next test opens the window again
        }

        [Fact]
        public void OnlinePaymentAnsweredUnpaidKeepsTheCarIn()
        {
            UI.CR.PubVal.bSMPayment = UI.CR.PubVal.bSMPaymentSM = true;   // the cashier scans the driver's pay code
            var f = Lane.Leave("54325");
            try
            {
                var d = Lane.Get<ControlDetails>(f, "GetControlDetails");
                d.StrQR = "134567890123456789";   // a WeChat pay code
                f.GetType().GetMethod("TextBoxQR_KeyDown", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(f, new object[] { d.TextBoxQR, new KeyEventArgs(Keys.Return) });
                Lane.Pump(() => d.StrQR == "");   // the payment finished
                Assert.IsType<DBNull>(Lane.Scalar("select SFTime from MYCARGOOUTRECORD where CPH like '%A54325'"));   // no charge written
                Assert.Equal("shut", Lane.Gate(2));   // exit gate stays shut
                Assert.True(f.Visible);
            }
            finally { UI.CR.PubVal.bSMPayment = UI.CR.PubVal.bSMPaymentSM = false; f.Close(); }
        }

        [Fact]
        public void FreePassLetsTheCarOutWithoutCharge()
        {
            Model.PubVal.iTempFree = Model.PubVal.iIDCapture = 1;   // the park lets the cashier pass temp cars free, also by 证件抓拍
            Model.PubVal.sImageSavePath = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "MonitoringImages");   // 车场设置: where pictures go
            var p = Lane.Leave("54327");
            ButtonTests.WhenShown<UI.Personnel.PersCam>(c => c.Close());
            Lane.Get<Button>(p, "btnPapers").PerformClick();   // 证件抓拍: the lane camera's picture is the exit's ID picture
            Assert.EndsWith(".jpg", Lane.Scalar("select ZJPic from MYCARGOOUTRECORD where CPH like '%A54327'").ToString());
            var f = Lane.Leave("54323");
            Lane.Get<ControlDetails>(f, "GetControlDetails").ComboxFreeReason.Text = "故障车";
            Lane.Get<Button>(f, "btnFree").PerformClick();
            Lane.Pump(() => (Lane.Scalar("select FreeReason from MYCARGOOUTRECORD where CPH like '%A54323'") ?? "").ToString().Contains("故障车"));
            Assert.Equal(0m, Convert.ToDecimal(Lane.Scalar("select SFJE from MYCARGOOUTRECORD where CPH like '%A54323'")));
            Assert.Contains("故障车", Lane.Scalar("select FreeReason from MYCARGOOUTRECORD where CPH like '%A54323'").ToString());
            Assert.Equal("", Lane.Scalar("select ZJPic from MYCARGOOUTRECORD where CPH like '%A54323'"));   // the last car's ID picture is not this one's
        }

        [Fact]
        public void WindowChecksShowTheirMessages()
        {
            var w = Lane.Window;
            Lane.Pump(() => false, 3500);
            Lane.Plate(0, "无车牌");
            Assert.Equal("无车牌", Lane.Display);

            Lane.Sql("insert into MYBlacklist(CPH,StartTime,EndTime,AddDelete,Reason) values ('粤B66666','2020-01-01','2099-01-01',0,'test')");
            Lane.Pump(() => false, 3500);
            Lane.Plate(0, "粤B66666");
            Assert.Equal("粤B66666：test", Lane.Display);   // the blacklist reason

            Model.PubVal.iFullLight = 5;   // full park shows its notice
            int total = Model.PubVal.iParkTotalSpaces;
            Model.PubVal.iParkTotalSpaces = 0;
            var loadCar = typeof(ParkingMonitoring).GetMethod("loadCar", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
            loadCar.Invoke(w, null);
            LaneController.Ask("reset");
            Lane.Pump(() => false, 3500);
            Lane.Plate(0, "粤C77777");
            Model.PubVal.iParkTotalSpaces = total;
            Model.PubVal.iFullLight = 0;
            loadCar.Invoke(w, null);
            Assert.Equal("车位已满！", Lane.Display);
            Assert.Equal("shut", Lane.Gate(1));
            Assert.Equal(0, Convert.ToInt32(Lane.Scalar("select count(*) from MYCARCOMERECORD where CPH like '%C77777'")));
        }

        [Fact]
        public void FixedCarChangeChargesByTheChosenCardType()
        {
            var w = Lane.Window;
            Lane.Sql("insert into MYCardType(CardType,Enabled,Identifying) values ('临时车B','1','TmpB')");
            Lane.Sql("insert into MYCHECHANGNORMALSHOUFEI(CardType,FreeMinute,TopSF,Hours,JE) select 'TmpB','0','100',h::text,h*10 from generate_series(1,24) h");
            UI.CR.CR.BinDic(new BLL.CardTypeSetBLL().GetCardType("1=1").Tables[0]);
            Model.PubVal.bTemp8 = Model.PubVal.bSetTempCardType = true;   // the park lets the cashier change a car's type
            string type = null, money = null;
            var m = new UI.TempModel.TempModel { CardNo = "00A54324", CPH = "临A54324", CardType = "临时车A", Money = "15", modulus = 1,
                inDateTime = DateTime.Now.AddMinutes(-150).ToString("yyyy-MM-dd HH:mm:ss"), outDateTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") };
            var f = new ParkingFixChange(m, new ParkingMonitoring.ParkingMonitoringHandler((t, j) => { type = t; money = j; }), c => { }, j => { });
            f.Show();
            var types = Lane.Get<ComboBox>(f, "cmbCardType");
            types.SelectedIndex = types.FindStringExact("临时车B");
            Assert.Equal("TmpB", type);
            Assert.Equal(30m, Convert.ToDecimal(money));   // 3 started hours at 10
            Assert.Equal(30m, Convert.ToDecimal(Lane.Get<Label>(f, "lblSFJE").Text));
            f.Close();
        }
    }
}
