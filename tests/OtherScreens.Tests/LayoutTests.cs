using System;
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
    }
}
