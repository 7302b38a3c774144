using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace OtherScreens.Tests
{
    [Collection("client")]
    public class LayoutTests
    {
        public LayoutTests() { Client.Init(); }

        static void DoubleClick(Control c) => typeof(Control).GetMethod("OnDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(c, new object[] { EventArgs.Empty });

        [Fact]
        public void StandardLayout_HandsOverItsLanesAndEnlargesALaneVideo()
        {
            var v = new UI.Parking.ParkingOnlineMonitoringByStandard();
            v.Show();
            var lanes = new[] { v.PicNetWorkVideo0, v.PicNetWorkVideo1, v.PicNetWorkVideo2, v.PicNetWorkVideo3 };
            Assert.All(lanes, Assert.NotNull);
            DoubleClick(lanes[1]);
            Assert.Equal(1442, lanes[1].Width);
            DoubleClick(lanes[1]);
            Assert.Equal(408, lanes[1].Width);
            v.Close();
        }

        [Fact]
        public void LaneControl_TimeSyncReachesTheTickedLane()
        {
            Client.Sql("insert into MYGANGWEIKOUSET(PCName,IP,InOut,InOutName,CtrlNumber,XieYi,BigSmall,OpenID,OpenType) values (@p0,'127.0.0.1',0,'入口9',9,1,0,0,7)", UI.CR.CR.GetComputerName());
            bool kzb = Model.PubVal.bIsKZB;
            Model.PubVal.bIsKZB = true;   // lanes with controller boards: the clock page is shown
            var f = new UI.Parking.ParKingControl();
            f.Show();
            var lanes = f.F<DataGridView>("dgvOutName");
            var lane = lanes.Rows.Cast<DataGridViewRow>().Single(r => Convert.ToString(r.Cells["InOutName"].Value) == "入口9");
            lane.Cells["Column1"].Value = true;
            f.F<Button>("btnLoad").PerformClick();
            string state = "";
            using (var ctrl = new UdpClient())   // asks the lane controller stand-in what controller 9 keeps
                for (int i = 0; i < 50 && !System.Text.RegularExpressions.Regex.IsMatch(state, "\"clock\": -?\\d"); i++)
                {
                    Application.DoEvents();
                    System.Threading.Thread.Sleep(100);
                    ctrl.Send(System.Text.Encoding.UTF8.GetBytes("state 127.0.0.1/9"), 17, new IPEndPoint(IPAddress.Loopback, 1007));
                    var ep = new IPEndPoint(IPAddress.Any, 0);
                    state = System.Text.Encoding.UTF8.GetString(ctrl.Receive(ref ep));
                }
            Assert.Matches("\"clock\": -?\\d", state);   // time sync set controller 9's clock
            f.Close();
            Model.PubVal.bIsKZB = kzb;
        }
    }
}
