using System.Configuration;
using System.Windows.Forms;
using Xunit;

namespace OtherScreens.Tests
{
    [Collection("client")]
    public class GuideTests
    {
        public GuideTests() { Client.Init(); }

        [Fact]
        public void Guide_SavesTheChosenControlBoardMode()
        {
            UI.CR.CR.UpdateAppConfig("KZJ", "0");
            var f = new UI.MngCenter.GuideSet();
            f.Show();
            Assert.True(f.F<Panel>("panel2_0").Visible);   // it opens on the connection-mode page
            f.F<RadioButton>("rdbP1TCP").Checked = true;
            f.F<Button>("btnNext").PerformClick();
            Assert.Equal("1", ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None).AppSettings.Settings["KZJ"].Value);
            Assert.True(Model.PubVal.bIsKZB);
            Assert.False(Model.PubVal.bAppEnable);
            Assert.True(f.F<Panel>("panel3").Visible);     // on to the camera page
            f.Close();
        }
    }
}
