using System;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace OtherScreens.Tests
{
    [Collection("client")]
    public class MiddlewareTests
    {
        public MiddlewareTests() { Client.Init(); }

        [Fact]
        public void MiddlewareSettings_ShowAndSaveTheUploadOrder()
        {
            string cfg = Path.Combine(Environment.CurrentDirectory, "Middleware", "ParkingClient.exe.config");
            Directory.CreateDirectory(Path.GetDirectoryName(cfg));
            File.WriteAllText(cfg, "<?xml version=\"1.0\"?><configuration><appSettings><add key=\"RecordSort\" value=\"1\" /></appSettings></configuration>");
            var f = new UI.MngCenter.FrmMiddleware();
            f.Show();
            var sort = f.F<ComboBox>("comboxSort");
            Assert.Equal(1, sort.SelectedIndex);
            sort.SelectedIndex = 0;
            Assert.Contains("key=\"RecordSort\" value=\"0\"", File.ReadAllText(cfg));
            f.Close();
        }
    }
}
