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

        [Fact]
        public void Guide_DownloadsTheOfflineSettingsToTheControllers()
        {
            Client.Sql("insert into MYGANGWEIKOUSET(PCName,IP,InOut,InOutName,CtrlNumber,XieYi,BigSmall,OpenID,OpenType) values (@p0,'127.0.0.1',0,'入口11',11,1,0,0,7)", UI.CR.CR.GetComputerName());
            Client.Sql("insert into MYGANGWEIKOUSET(PCName,IP,InOut,InOutName,CtrlNumber,XieYi,BigSmall,OpenID,OpenType) values (@p0,'127.0.0.2',1,'出口12',12,1,0,0,7)", UI.CR.CR.GetComputerName());
            LaneController.Ask("reset");
            var f = new UI.MngCenter.GuideSet();
            f.Show();
            f.F<Panel>("panel2_0").Visible = false;
            f.F<Panel>("panel5").Visible = true;            // the offline-link page
            f.F<CheckBox>("ckbOffLine").Checked = true;     // 下载脱机设置到控制机
            Client.Boxes.Clear();
            // the handler then moves on to the tariff page, which stops on its grid dgvBJSF (never given columns)
            Record.Exception(() => f.F<Button>("btnNext").PerformClick());
            Assert.Equal(new[] { "设置成功！" }, Client.Boxes);
            string state = LaneController.Ask("state 127.0.0.1/11");
            Assert.Contains("\"offline\": \"" + new string('F', 17) + "D", state);   // digit 17, the offline bit, set
            Assert.Contains("\"127.0.0.2\"", state);        // the exit's controller in its peer slots
            f.Close();
        }
    }
}
