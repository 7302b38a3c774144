using System.Windows.Forms;
using Axznykt;
using Xunit;

namespace Devices.Tests
{
    // The controls need an X display (xvfb-run); off Windows CreateControl hosts the stand-in.
    public class CardReaderTests
    {
        static Axznykt_ Reader()
        {
            var reader = new Axznykt_();
            // Calls made before CreateControl throw InvalidActiveXStateException, as the last test
            // shows.
            reader.CreateControl();
            return reader;
        }

        [Fact]
        public void WrittenCardReadsBack()
        {
            Axznykt_ reader = Reader();
            short machNo = 1;
            byte block = 4;
            string card = "0A1B2C3D4E5F";
            // "0" is the write's success result. The same machine and block are then read back.
            Assert.Equal("0", reader.WriteCard2010znykt_(ref machNo, ref block, ref card));
            Assert.Equal(card, reader.ReadCard2010znykt_(ref machNo, ref block));
        }

        [Fact]
        public void CallBeforeControlExistsThrows()
        {
            short machNo = 1;
            Assert.Throws<AxHost.InvalidActiveXStateException>(() => new Axznykt_().ReadTime2010znykt_(ref machNo));
        }
    }
}
