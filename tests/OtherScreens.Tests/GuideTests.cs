using System;
using System.Configuration;
using System.Linq;
using System.Reflection;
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
            f.F<Button>("btnNext").PerformClick();
            Assert.Equal(new[] { "设置成功！" }, Client.Boxes);
            string state = LaneController.Ask("state 127.0.0.1/11");
            Assert.Contains("\"offline\": \"" + new string('F', 17) + "D", state);   // digit 17, the offline bit, set
            Assert.Contains("\"127.0.0.2\"", state);        // the exit's controller in its peer slots
            f.Close();
        }

        [Fact]
        public void Guide_LoadsTheTariffToTheExitLanes()
        {
            Client.Sql("insert into MYGANGWEIKOUSET(PCName,IP,InOut,InOutName,CtrlNumber,XieYi,BigSmall,OpenID,OpenType) values (@p0,'127.0.0.2',1,'出口13',13,1,0,0,7)", UI.CR.CR.GetComputerName());
            var f = new UI.MngCenter.GuideSet();
            f.Show();
            f.F<Panel>("panel2_0").Visible = false;
            f.F<Panel>("panel5").Visible = true;            // the offline-link page, left as it is, then the tariff page
            f.F<Button>("btnNext").PerformClick();
            f.F<DataGridView>("dgvChargeCheDao").Rows.Cast<DataGridViewRow>().First(r => r.Cells["SFCtrlNumber"].Value.ToString() == "13").Cells["ChanggeName"].Value = true;
            f.F<DataGridView>("dgvStandard").Rows[0].Cells[1].Value = "3";   // 1 hour: 3
            f.F<TextBox>("txtFreeMin").Text = "15"; f.F<TextBox>("txtMaxMoney").Text = "20"; f.F<TextBox>("txtAddMoney").Text = "0";
            Client.Boxes.Clear();
            f.F<Button>("btnNext").PerformClick();          // 加载收费
            Assert.Equal(new[] { "加载成功！" }, Client.Boxes);
            f.F<DataGridView>("dgvStandard").Rows[0].Cells[1].Value = "1"; f.F<TextBox>("txtFreeMin").Text = "";
            f.F<ComboBox>("cmdType").SelectedIndex = 1; f.F<ComboBox>("cmdType").SelectedIndex = 0;   // the saved tariff read back
            Assert.Equal(new[] { "3", "15", "20" }, new[] { f.F<DataGridView>("dgvStandard").Rows[0].Cells[1].Value.ToString(), f.F<TextBox>("txtFreeMin").Text, f.F<TextBox>("txtMaxMoney").Text });
            f.F<Button>("btnExit").PerformClick();   // 完成 ends the guide
            Assert.True(f.IsDisposed);
            Assert.Contains("\"010F0302030405", LaneController.Ask("state 127.0.0.2/13"));   // free minutes 15, then 3, 2, 3, 4, 5 … for the hours
        }

        [Fact]
        public void Guide_ModeIsReadBackAtTheNextStart()
        {
            var kept = new[] { typeof(Model.PubVal), typeof(UI.CR.PubVal), typeof(SYBEVAN.Config) }.SelectMany(t => t.GetFields(BindingFlags.Public | BindingFlags.Static))
                .Where(x => !x.IsLiteral && !x.IsInitOnly).Select(x => Tuple.Create(x, x.GetValue(null))).ToList();   // the start's read sets them all
            var login = (UI.MainFormBLL)System.Runtime.Serialization.FormatterServices.GetUninitializedObject(typeof(UI.MainFormBLL));
            login.GetType().GetField("SysSetBll", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(login, new BLL.SystemSetBLL());
            login.GetType().GetField("ParkSetBll", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(login, new BLL.ParkingSetBLL());
            var start = login.GetType().GetMethod("GetSysPubVal", BindingFlags.NonPublic | BindingFlags.Instance);
            start.Invoke(login, null);   // the first start registers this PC
            Client.Sql("update MYCHECHANGXITONGSET set SystemModel='False' where PCName=@p0", Model.PubVal.sLocalPC);   // an earlier serial mode
            var f = new UI.MngCenter.GuideSet();
            f.Show();
            f.F<RadioButton>("rdbP1Vidieo").Checked = true;
            f.F<Button>("btnNext").PerformClick();
            f.Close();
            Model.PubVal.bIsKZB = false; Model.PubVal.strKZJ = ""; Model.PubVal.bAppEnable = false;
            start.Invoke(login, null);   // the next start
            var read = Tuple.Create(Model.PubVal.bIsKZB, Model.PubVal.strKZJ, Model.PubVal.bAppEnable);
            kept.ForEach(k => k.Item1.SetValue(null, k.Item2));
            Assert.Equal(Tuple.Create(true, "1", true), read);
        }
    }
}
