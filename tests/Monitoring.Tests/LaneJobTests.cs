using System;
using System.Linq;
using System.Windows.Forms;
using UI.Parking;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]   // the tests share one monitoring window

namespace Monitoring.Tests
{
    /// <summary>
    /// Shares the "monitoring" collection with ChargeWindowTests, so the two classes never drive
    /// the window at the same time.
    /// </summary>
    [Collection("monitoring")]
    public class LaneJobTests
    {
        [Fact]
        public void MonthlyPlateCarGoesInAndOut()
        {
            Lane.Pump(() => false, 3500);   // a lane takes a new car 3 s after the last
            // Gives the plate a monthly card type that is valid from today for one month, so the
            // exit has nothing to charge.
            UI.Card.CarChePIssue.Issue("", "粤B22222", "", "", "MthA", DateTime.Today, DateTime.Today.AddMonths(1), 0, false);   // 车牌发卡
            LaneController.Ask("reset");
            Lane.Plate(0, "粤B22222");
            Assert.Equal(1, Convert.ToInt32(Lane.Scalar("select count(*) from MYCARCOMERECORD where CPH='粤B22222'")));
            Assert.Equal("open", Lane.Gate(1));
            Lane.Pump(() => false, 3500);
            Lane.Plate(1, "粤B22222");
            // After the exit, the entry record is gone and one exit record exists, so the exit
            // moved the car out of MYCARCOMERECORD.
            Assert.Equal(0, Convert.ToInt32(Lane.Scalar("select count(*) from MYCARCOMERECORD where CPH='粤B22222'")));
            Assert.Equal(1, Convert.ToInt32(Lane.Scalar("select count(*) from MYCARGOOUTRECORD where CPH='粤B22222'")));
            Assert.Equal(1, Convert.ToInt32(Lane.Scalar("select count(*) from MYRECORDMEMORY where CPH='粤B22222'")));   // the exit's memo (WriteTemp)
            Assert.Empty(Application.OpenForms.OfType<ParkingChargeForm>());   // a monthly car pays nothing here: no charge window
            Assert.Equal("open", Lane.Gate(2));
        }

        [Fact]
        public void CloudParkExitKeepsItsOrderNumberOnTheExitRecord()
        {
            Lane.Pump(() => false, 3500);
            UI.Card.CarChePIssue.Issue("", "粤E35791", "", "", "MthA", DateTime.Today, DateTime.Today.AddMonths(1), 0, false);   // 车牌发卡
            LaneController.Ask("reset");
            Lane.Plate(0, "粤E35791");
            Lane.Pump(() => false, 3500);
            // Cloud park is turned on only for the exit step, and the finally block turns it off
            // even if Plate throws.
            Model.PubVal.bCloudPark = true;   // a cloud park: the exit is reported with its order number
            try { Lane.Plate(1, "粤E35791"); }
            finally { Model.PubVal.bCloudPark = false; }
            Assert.Equal("open", Lane.Gate(2));
            Assert.NotEqual("", Lane.Scalar("select OrderNo from TemporaryCarOutRecord where CPH='粤E35791'").ToString());   // the record the middleware joins with the order
        }

        [Fact]
        public void TemporaryCardCarGoesInAndPaysOut()
        {
            Lane.TempRule();
            Lane.Pump(() => false, 3500);
            Lane.Plate(0, "粤A00001");   // a plate car went in before
            UI.Card.CarChePIssue.Issue("12345601", "", "", "", "TmpA", DateTime.Today, DateTime.Today.AddMonths(1), 0, true);   // ID卡发行
            // Keeps the board settings so that the finally block can put them back for later
            // tests.
            bool kzb = Model.PubVal.bIsKZB; string kzj = Model.PubVal.strKZJ;
            Model.PubVal.bIsKZB = true; Model.PubVal.strKZJ = "1";   // lanes with controller boards
            try
            {
                // Waits for the entry record before it is aged, because the card is taken
                // asynchronously.
                Lane.Card(1, "12345601");
                Lane.Pump(() => Convert.ToInt32(Lane.Scalar("select count(*) from MYCARCOMERECORD where CardNO='12345601'")) > 0);
                // Ages the stay to about 100 minutes, which is 2 started hours on the temp rule.
                Lane.Sql("update MYCARCOMERECORD set InTime=InTime - interval '100 minutes' where CardNO='12345601'");
                Lane.Pump(() => false, 3500);
                LaneController.Ask("reset");
                Lane.Card(2, "12345601");
                var f = Lane.ChargeForm("12345601");
                Assert.Equal(10m, Lane.Get<ControlDetails>(f, "GetControlDetails").DecimalSFJE);   // 2 started hours at 5
                Lane.Get<Button>(f, "btnCutOff").PerformClick();
                // Waits both for the gate to open and for the window to dispose, because the
                // cut-off finishes the exit asynchronously.
                Lane.Pump(() => Lane.Gate(2) == "open" && f.IsDisposed);   // the window closes when the car is out
            }
            finally { Model.PubVal.bIsKZB = kzb; Model.PubVal.strKZJ = kzj; }
            Assert.Equal(10m, Convert.ToDecimal(Lane.Scalar("select SFJE from MYCARGOOUTRECORD where CardNO='12345601'")));
            Assert.Equal("open", Lane.Gate(2));
        }

        [Fact]
        public void CarPaidAtTheCentralCashierLeavesFree()
        {
            Lane.TempRule();
            Lane.Pump(() => false, 3500);
            Lane.Plate(0, "粤D44444");
            // Ages the stay to about 150 minutes: 3 started hours at 5 gives the 15 checked below.
            Lane.Sql("update MYCARCOMERECORD set InTime=InTime - interval '150 minutes' where CPH like '%D44444'");
            UI.CR.PubVal.bCentralCharge = true;   // 车场设置: 中央收费
            try
            {
                var cashier = new ParkingCentralCharge();   // not shown: its confirmation is taken as given
                // Creates the grid's handle, because the cashier window itself is never shown.
                cashier.Grid.CreateControl();
                cashier.txtCPH.Text = "D44444";
                Lane.Press(cashier, "查询");
                Lane.Press(cashier, "收费");
                cashier.Close();
                Assert.Equal(15m, Convert.ToDecimal(Lane.Scalar("select SFJE from MYCARGOOUTRECORD where CPH like '%D44444' and SFGate='中央收费'")));
                Lane.Pump(() => false, 3500);
                LaneController.Ask("reset");
                Lane.Plate(1, "粤D44444");
                // The car was already paid at the central cashier, so the exit should open without
                // any charge being taken.
                Lane.Pump(() => Lane.Gate(2) == "open");
            }
            finally
            {
                UI.CR.PubVal.bCentralCharge = UI.CR.PubVal.bOverTimeSF = false;   // central charging off again, as a restart leaves it
                // Closes any charge window that is still open, so none carries over into the next
                // test on the shared window.
                foreach (var f in Application.OpenForms.OfType<ParkingChargeForm>().ToList()) f.Close();   // the paid car's window (0.00)
            }
            Assert.Equal("open", Lane.Gate(2));
            Assert.Equal(0, Convert.ToInt32(Lane.Scalar("select count(*) from MYCARCOMERECORD where CPH like '%D44444'")));
        }

        [Fact]
        public void LostCardsLossReachesTheControllers()
        {
            LaneController.Ask("reset");
            UI.Card.CarChePIssue.Issue("12345602", "", "", "", "MthA", DateTime.Today, DateTime.Today.AddMonths(1), 0, true);
            new BLL.CardIdProcessBLL().CardIDProce("12345602", Model.PubVal.sUserCard);   // 挂失
            var screen = new UI.Card.ICGDownload();
            Lane.Press(screen, "刷新");
            Lane.Press(screen, "下载全部");
            // Each lost entry starts with the card number, and it must reach controller 1.
            Assert.Contains(Lane.State(1)["lost"], c => ((string)c).StartsWith("12345602"));   // the loss download frame at controller 1
            Assert.Equal("2", Lane.Scalar("select CardState from MYFAXINGSSUE where CardNO='12345602'").ToString());   // loss downloaded
        }
    }
}
