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
                var ack = etc.WaitForPlateNO("粤B12345", 1000);
                etc.Stop();
                Assert.False(ack.IsSucceed);
            }
        }
    }
}
