using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using UI.Parking;
using Xunit;

namespace Monitoring.Tests
{
    /// <summary>Buttons of the monitoring and charge windows pressed as a user presses them.</summary>
    [Collection("monitoring")]
    public class ButtonTests
    {
        /// <summary>Does what a user does in the window of type T the next button opens (a modal window) once it shows.</summary>
        internal static void WhenShown<T>(Action<T> act) where T : Form
        {
            // This is a Windows Forms timer, so it ticks on the UI thread inside the modal
            // window's message loop. It must be started before the button that opens the window,
            // since that click blocks until the window closes.
            var t = new Timer { Interval = 200 };
            t.Tick += (s, e) =>
            {
                // A window of T that is created but not yet shown is skipped.
                var f = Application.OpenForms.OfType<T>().FirstOrDefault(x => x.Visible);
                if (f == null) return;
                // The timer is stopped before act, since act may open further windows and pump
                // messages that would tick it again. If no T ever shows, it keeps polling.
                t.Stop();
                act(f);
            };
            t.Start();
        }

        [Fact]
        public void NoPlateCarGoesInAndPaysOutThroughTheButtons()
        {
            var w = Lane.Window;
            Lane.TempRule();
            Model.PubVal.sImageSavePath = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "MonitoringImages");   // 车场设置: where pictures go
            LaneController.Ask("reset");
            WhenShown<ParkingInNOCPH>(f => f.Controls.OfType<Button>().First(b => b.Text == "确定").PerformClick());
            Lane.Get<Button>(w, "btnNoInCPH").PerformClick();   // 无牌车入场
            // The newest no-plate entry at 入口1 is taken, not one left by an earlier test.
            var r = new SQLDAL.db.SQLHelper().GetTable("select * from MYCARCOMERECORD where CPH='' and InGateName='入口1' order by InTime desc").Rows[0];
            string card = r["CardNO"].ToString();
            Assert.StartsWith("01", card);   // the lane's number for a car without plate
            Assert.EndsWith(".jpg", r["InPic"].ToString());   // the lane camera's picture
            Assert.Equal("open", Lane.Gate(1));

            // Backdating by 150 minutes makes the stay three started hours.
            Lane.Sql("update MYCARCOMERECORD set InTime=InTime - interval '150 minutes' where CardNO='" + card + "'");
            WhenShown<ParkingOutNoCPH>(f =>
            {
                var cars = Lane.Get<DataGridView>(f, "dgvCar");
                cars.CurrentCell = cars.Rows.Cast<DataGridViewRow>().First(x => x.Cells["CardNO"].Value.ToString() == card).Cells[0];   // the operator picks the car
                Lane.Get<Button>(f, "btnOK").PerformClick();
            });
            Lane.Get<Button>(w, "btnNoOutCPH").PerformClick();   // 无牌车出场
            Assert.Equal(0, Convert.ToInt32(Lane.Scalar("select count(*) from MYCARCOMERECORD where CardNO='" + card + "'")));
            var o = new SQLDAL.db.SQLHelper().GetTable("select * from MYCARGOOUTRECORD where CardNO='" + card + "'").Rows[0];
            Assert.Equal(15m, Convert.ToDecimal(o["SFJE"]));   // 3 started hours at 5, as a temporary car
            Assert.Equal("出口1", o["OutGateName"]);
            Assert.Equal("线下现金", o["PayType"]);
            Assert.Equal("open", Lane.Gate(2));
        }

        [Fact]
        public void NoCardReleaseOpensTheExitGate()
        {
            var w = Lane.Window;
            Model.PubVal.sImageSavePath = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "MonitoringImages");
            Model.PubVal.bExceptionHandle = true;   // the operator may handle exceptions
            LaneController.Ask("reset");
            WhenShown<ParkingComeDate>(f => f.Controls.OfType<Button>().First(b => b.Text == "确定").PerformClick());
            // finally clears the flag even when the click throws.
            try { Lane.Get<Button>(w, "btnNoCardOut").PerformClick(); }   // 无卡放行
            finally { Model.PubVal.bExceptionHandle = false; }
            Assert.Equal("open", Lane.Gate(2));   // the exit lane's gate
            Assert.Equal("shut", Lane.Gate(1));
        }

        [Fact]
        public void DoubleClickOnTheEmptyAmountLeavesItReadOnly()
        {
            UI.CR.PubVal.bBigMoneyModify = true;   // large amounts may be edited
            try
            {
                var box = new ControlDetails().TextBoxSFJE;   // no charge shown yet
                // OnMouseDoubleClick is protected, so it is raised through reflection the way the
                // control itself would raise it.
                typeof(Control).GetMethod("OnMouseDoubleClick", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                    .Invoke(box, new object[] { new MouseEventArgs(MouseButtons.Left, 2, 5, 5, 0) });
                // The box stays read-only even though large amounts may be edited.
                Assert.True(box.ReadOnly);
            }
            finally { UI.CR.PubVal.bBigMoneyModify = false; }
        }

        [Fact]
        public void MachineDiscountLowersTheFeeInTheChargeWindow()
        {
            var screen = new ParkingJHDiscount();   // 机号打折
            // The grid's handle is made without showing the screen, so its rows can fill.
            screen.Grid.CreateControl();
            screen.numJiHao.Value = 2; screen.txtAddress.Text = "商场A"; screen.numFavorable.Value = 5; screen.cboManner.SelectedItem = "元";
            Lane.Press(screen, "增加");
            screen.Close();
            var f = Lane.Leave("54326");
            try
            {
                var d = Lane.Get<ControlDetails>(f, "GetControlDetails");
                var discounts = d.ComboxDiscount.Items.Cast<DiscountInfo>().ToList();
                Assert.Equal(-1, ((DiscountInfo)d.ComboxDiscount.SelectedItem).Category);   // 不使用优惠卷 is what is selected
                Assert.Equal(15m, d.DecimalSFJE);
                d.ComboxDiscount.SelectedIndex = discounts.FindIndex(x => x.DiscountDesc.StartsWith("商场A"));
                // 15 - 5 = 10.
                Assert.Equal(10m, d.DecimalSFJE);   // 5 off
                Lane.Get<Button>(f, "btnCutOff").PerformClick();
                Lane.Pump(() => f.IsDisposed);
                var exit = ((DataTable)Lane.Get<DataGridView>(Lane.Window, "dgvOurCarRecords").DataSource).Rows[0];   // the exit grid's newest row
                Assert.EndsWith("A54326", exit["CPH"].ToString());
                Assert.Equal(10m, Convert.ToDecimal(exit["SFJE"]));   // as written
            }
            finally { f.Close(); Lane.Sql("delete from MYZBPARK2"); }
        }
    }
}
