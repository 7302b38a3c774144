using System;
using System.Data;
using System.Linq;
using Xunit;

namespace Monitoring.Tests
{
    [Collection("monitoring")]
    public class DownloadTests
    {
        [Fact]
        public void WaitingCardReachesTheControllers()
        {
            // Reading Window is what loads it. The value itself is not needed.
            _ = Lane.Window;   // the lanes loaded, message boxes answered
            UI.Card.CarChePIssue.Issue("12345604", "", "", "", "MthA", DateTime.Today, DateTime.Today.AddMonths(1), 0, true);   // ID卡发行: waits for download
            // The controllers are reset so their card lists hold only what this download sends.
            LaneController.Ask("reset");
            var f = new UI.Parking.ParKingDownCard();   // 下载卡, on the way to 在线监控
            f.Show();
            Assert.Contains(f.Data.Rows.Cast<DataRow>(), r => r["CardNO"].ToString() == "12345604");
            Lane.Press(f, "继续");
            // The card must reach both controllers.
            foreach (int id in new[] { 1, 2 }) Assert.Contains(Lane.State(id)["cards"], c => ((string)c).StartsWith("12345604"));
            Assert.Equal("1", Lane.Scalar("select DownloadSignal from MYFAXINGSSUE where CardNO='12345604'"));   // downloaded at workstation 1
            Assert.Equal(1, Model.PubVal.ReadRecord);
            // ReadRecord is static and shared by the collection, so it is set back.
            Model.PubVal.ReadRecord = 0;
        }
    }
}
