/*
 * Drives the ETC reader client against an RsuStandIn device on the loopback address, whose PlateNO
 * and PlateColor settings decide what it reports. Each test opens the client on the device's port,
 * waits with 1000 for a given plate, and then stops the client.
 */
using UI.ETC;
using Xunit;

namespace Devices.Tests
{
    public class EtcTests
    {
        [Fact]
        public void PlateReadOfAnotherCarIsNotReported()
        {
            using (var rsu = new EtcRsu.RsuStandIn { PlateNO = "粤B1234" })
            {
                var etc = ETCTollmanBase.GetEtc("127.0.0.1", rsu.Port, 0, true, 1);
                // The device reports 粤B1234, which is contained in the awaited 粤B12345, so the
                // wait must fail rather than match on the shorter plate.
                var ack = etc.WaitForPlateNO("粤B12345", 1000);
                etc.Stop();
                Assert.False(ack.IsSucceed);
            }
        }

        [Fact]
        public void GreenPlatesAreReportedWithTheirColour()
        {
            using (var rsu = new EtcRsu.RsuStandIn { PlateColor = 6 })
            {
                var etc = ETCTollmanBase.GetEtc("127.0.0.1", rsu.Port, 0, true, 1);
                var green = etc.WaitForPlateNO(rsu.PlateNO, 1000);
                rsu.PlateColor = 4;
                var greenWhite = etc.WaitForPlateNO(rsu.PlateNO, 1000);
                etc.Stop();
                Assert.True(green.IsSucceed);
                Assert.Equal(PlateInfoAck.PlateColorEnum.Green, green.PlateColor);
                Assert.Equal(PlateInfoAck.PlateColorEnum.GreenWhite, greenWhite.PlateColor);
            }
        }
    }
}
