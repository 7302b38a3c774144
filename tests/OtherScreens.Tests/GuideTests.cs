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
            // Starts KZJ at "0" so that the "1" asserted below can only come from the guide.
            UI.CR.CR.UpdateAppConfig("KZJ", "0");
            var f = new UI.MngCenter.GuideSet();
            f.Show();
            Assert.True(f.F<Panel>("panel2_0").Visible);   // it opens on the connection-mode page
            f.F<RadioButton>("rdbP1TCP").Checked = true;
            f.F<Button>("btnNext").PerformClick();
            // Read from the config file on disk, not from a cached
            // ConfigurationManager.AppSettings.
            Assert.Equal("1", ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None).AppSettings.Settings["KZJ"].Value);
            Assert.True(Model.PubVal.bIsKZB);
            Assert.False(Model.PubVal.bAppEnable);
            Assert.True(f.F<Panel>("panel3").Visible);     // on to the camera page
            f.Close();
        }

        /// <summary>Enters a grid cell and picks an item of the list the page puts over it.</summary>
        static void Pick(UI.MngCenter.GuideSet f, string grid, string combo, int row, string col, string text)
        {
            var g = f.F<DataGridView>(grid);
            // The grid gets focus and the current cell before the combo's text is set, so the pick
            // lands in that cell.
            g.Focus();
            g.CurrentCell = g.Rows[row].Cells[col];
            f.F<ComboBox>(combo).Text = text;
        }

        [Fact]
        public void Guide_CameraPageAddsAndDeletesCameras()
        {
            var f = new UI.MngCenter.GuideSet();
            f.Show();
            f.F<RadioButton>("rdbP1Vidieo").Checked = true;
            f.F<Button>("btnNext").PerformClick();          // the camera page
            var g = f.F<DataGridView>("dgvVideo");
            // Rows that already exist are skipped: the two new cameras are rows n and n + 1.
            int n = g.Rows.Count;
            f.F<Button>("btnVideoADD").PerformClick();
            f.F<Button>("btnVideoADD").PerformClick();
            Pick(f, "dgvVideo", "cmbVideo", n + 1, "VideoType", "ZNYKTY15");
            g.Rows[n].Cells["VideoIP"].Value = "192.168.1.5";
            g.Rows[n + 1].Cells["VideoIP"].Value = "192.168.1.6";
            g.Rows[n + 1].Cells["VideoPort"].Value = "8133";
            // The current row decides which camera is deleted.
            g.CurrentCell = g.Rows[n].Cells["VideoIP"];
            f.F<Button>("btnVideoDelete").PerformClick();   // 192.168.1.5 taken out
            f.F<Button>("btnNext").PerformClick();          // saved, on to the lane page
            var saved = new BLL.ParkingSetBLL().SelectVideoAllIP().Rows.Cast<System.Data.DataRow>().Where(r => r["VideoIP"].ToString().StartsWith("192.168.1.")).Select(r => r["VideoType"] + " " + r["VideoIP"] + ":" + r["VideoPort"]);
            Assert.Equal(new[] { "ZNYKTY15 192.168.1.6:8133" }, saved);
            Assert.True(f.F<Panel>("panel4").Visible);
            Assert.Contains("192.168.1.6", f.F<System.Data.DataTable>("tblVideo").Rows.Cast<System.Data.DataRow>().Select(r => r["Value"].ToString()));
            f.Close();
            // Removes the test's cameras by IP so that later tests start without them.
            Client.Sql("delete from MYVideoSet where VideoIP like '192.168.1.%'");
        }

        [Fact]
        public void Guide_LanePageAddsLanesWithTheirCameras()
        {
            // IDs 81 and 82 are used for the lookup below, because a lane stores its camera's ID,
            // not its IP.
            Client.Sql("insert into MYVideoSet(ID,VideoIP,VideoPort,VideoType) values (81,'127.0.0.8','8131','ZNYKTY6'),(82,'127.0.0.9','8132','ZNYKTY6')");
            var kept = Tuple.Create(Model.PubVal.Channels, Model.PubVal.sLocalPC);
            Model.PubVal.sLocalPC = "PC2";                  // a PC with no lanes yet
            var f = new UI.MngCenter.GuideSet();
            f.Show();
            f.F<Panel>("panel2_0").Visible = false;
            f.F<Panel>("panel4").Visible = true;            // the lane page
            var g = f.F<DataGridView>("dgvChannel");
            // Three lanes are added and the third removed, so the controller numbers 1 and 2
            // asserted below belong to the two kept rows.
            for (int i = 0; i < 3; i++) f.F<Button>("btnAddChannel").PerformClick();
            g.CurrentCell = g.Rows[2].Cells["IP"];
            f.F<Button>("btnDelChannel").PerformClick();    // the third taken out again
            g.Rows[0].Cells["IP"].Value = "127.0.0.1"; g.Rows[1].Cells["IP"].Value = "127.0.0.2";
            // Row 0 keeps the default direction, so it reads back as 0, an entry. Row 1 is set to
            // an exit, 1.
            Pick(f, "dgvChannel", "comboBox1", 0, "CarChannel", "127.0.0.8");
            Pick(f, "dgvChannel", "comboBox1", 1, "InOut", "出口车道");
            Pick(f, "dgvChannel", "comboBox1", 1, "CarChannel", "127.0.0.9");
            f.F<Button>("btnNext").PerformClick();
            var cams = new BLL.ParkingSetBLL().SelectVideoAllIP().Rows.Cast<System.Data.DataRow>().ToDictionary(r => r["ID"].ToString(), r => r["VideoIP"].ToString());
            var lanes = Model.PubVal.Channels.Select(c => c.iInOut + " " + c.iCtrlID + " " + c.sIP + " " + cams[c.sCarVideo]).ToArray();
            // The shared values are restored before the asserts, so a failing assert does not
            // leave PC2's lanes for later tests.
            Model.PubVal.Channels = kept.Item1; Model.PubVal.sLocalPC = kept.Item2;
            Assert.Equal(new[] { "0 1 127.0.0.1 127.0.0.8", "1 2 127.0.0.2 127.0.0.9" }, lanes);
            Assert.True(f.F<Panel>("panel6").Visible);
            f.Close();
        }

        [Fact]
        public void Guide_DownloadsTheOfflineSettingsToTheControllers()
        {
            // PCName is this computer's name, as the guide lists only lanes registered to it.
            Client.Sql("insert into MYGANGWEIKOUSET(PCName,IP,InOut,InOutName,CtrlNumber,XieYi,BigSmall,OpenID,OpenType) values (@p0,'127.0.0.1',0,'入口11',11,1,0,0,7)", UI.CR.CR.GetComputerName());
            Client.Sql("insert into MYGANGWEIKOUSET(PCName,IP,InOut,InOutName,CtrlNumber,XieYi,BigSmall,OpenID,OpenType) values (@p0,'127.0.0.2',1,'出口12',12,1,0,0,7)", UI.CR.CR.GetComputerName());
            // Clears the controller's kept state so that the asserts see only what this test
            // sends.
            LaneController.Ask("reset");
            var f = new UI.MngCenter.GuideSet();
            f.Show();
            f.F<Panel>("panel2_0").Visible = false;
            f.F<Panel>("panel5").Visible = true;            // the offline-link page
            f.F<CheckBox>("ckbOffLine").Checked = true;     // 下载脱机设置到控制机
            // Only the boxes raised by this click are checked.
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
            // Only the lane with controller 13 is ticked. Rows of earlier tests stay unticked.
            f.F<DataGridView>("dgvChargeCheDao").Rows.Cast<DataGridViewRow>().First(r => r.Cells["SFCtrlNumber"].Value.ToString() == "13").Cells["ChanggeName"].Value = true;
            f.F<DataGridView>("dgvStandard").Rows[0].Cells[1].Value = "3";   // 1 hour: 3
            f.F<TextBox>("txtFreeMin").Text = "15"; f.F<TextBox>("txtMaxMoney").Text = "20"; f.F<TextBox>("txtAddMoney").Text = "0";
            Client.Boxes.Clear();
            f.F<Button>("btnNext").PerformClick();          // 加载收费
            Assert.Equal(new[] { "加载成功！" }, Client.Boxes);
            // The fields are overwritten so that the values asserted next can only come from the
            // saved tariff.
            f.F<DataGridView>("dgvStandard").Rows[0].Cells[1].Value = "1"; f.F<TextBox>("txtFreeMin").Text = "";
            f.F<ComboBox>("cmdType").SelectedIndex = 1; f.F<ComboBox>("cmdType").SelectedIndex = 0;   // the saved tariff read back
            Assert.Equal(new[] { "3", "15", "20" }, new[] { f.F<DataGridView>("dgvStandard").Rows[0].Cells[1].Value.ToString(), f.F<TextBox>("txtFreeMin").Text, f.F<TextBox>("txtMaxMoney").Text });
            f.F<Button>("btnExit").PerformClick();   // 完成 ends the guide
            Assert.True(f.IsDisposed);
            Assert.Contains("\"010F0302030405", LaneController.Ask("state 127.0.0.2/13"));   // free minutes 15, then 3, 2, 3, 4, 5 … for the hours
            bool kzb = Model.PubVal.bIsKZB;
            // The lane control screen needs bIsKZB set for its controller pages. The earlier value
            // is put back afterwards.
            Model.PubVal.bIsKZB = true;
            var lc = new UI.Parking.ParKingControl();   // 车道控制 → 收费标准 → 读取 shows the top charge loaded
            lc.Show();
            lc.F<TabControl>("tabControl1").SelectedTab = lc.F<TabPage>("tabPage2");
            lc.F<DataGridView>("dgvChargeCheDao").Rows.Cast<DataGridViewRow>().Single(r => Convert.ToString(r.Cells["SFCtrlNumber"].Value) == "13").Cells["ChanggeName"].Value = true;
            lc.F<Button>("btnSFRead").PerformClick();
            lc.Close();
            Model.PubVal.bIsKZB = kzb;
            // Read after Close. The tariff must already be in the text box once 读取 returns.
            Assert.Equal("20", lc.F<TextBox>("txtMaxMoney").Text);
        }

        [Fact]
        public void Guide_DayNightCycleTariffKeepsADecimalCap()
        {
            Client.Sql("insert into MYGANGWEIKOUSET(PCName,IP,InOut,InOutName,CtrlNumber,XieYi,BigSmall,OpenID,OpenType) values (@p0,'127.0.0.2',1,'出口14',14,1,0,0,7)", UI.CR.CR.GetComputerName());
            var kept = Tuple.Create(Model.PubVal.iChargeType, Model.PubVal.iXsdNum);
            // Restored in finally, because both values are shared by every later test.
            Model.PubVal.iChargeType = 3; Model.PubVal.iXsdNum = 2;   // 白夜周期计费, amounts to two decimals
            try
            {
                var f = new UI.MngCenter.GuideSet();
                f.Show();
                f.F<Panel>("panel2_0").Visible = false;
                f.F<Panel>("panel5").Visible = true;
                f.F<Button>("btnNext").PerformClick();          // the tariff page
                f.F<ComboBox>("cmdType").SelectedIndex = 1;      // a card type of its own
                f.F<DataGridView>("dgvChargeCheDao").Rows.Cast<DataGridViewRow>().First(r => r.Cells["SFCtrlNumber"].Value.ToString() == "14").Cells["ChanggeName"].Value = true;
                var bjsf = f.F<DataGridView>("dgvBJSF");
                string[] cycle = { "8", "0", "20", "0", "1.50", "1.00", "60", "30" };
                // Fills the first eight rows of the cycle grid in order.
                for (int i = 0; i < cycle.Length; i++) bjsf.Rows[i].Cells[1].Value = cycle[i];
                f.F<TextBox>("txtFreeMin").Text = "15"; f.F<TextBox>("txtMaxMoney").Text = "20.50"; f.F<TextBox>("txtAddMoney").Text = "0";
                Client.Boxes.Clear();
                f.F<Button>("btnNext").PerformClick();          // 加载收费
                Assert.Equal(new[] { "加载成功！" }, Client.Boxes);
                f.F<TextBox>("txtMaxMoney").Text = "";
                f.F<ComboBox>("cmdType").SelectedIndex = 0; f.F<ComboBox>("cmdType").SelectedIndex = 1;   // the saved tariff read back
                // With iXsdNum at 2 the cap comes back with both decimals, not rounded to 20 or
                // 21.
                Assert.Equal("20.50", f.F<TextBox>("txtMaxMoney").Text);
                f.Close();
            }
            finally { Model.PubVal.iChargeType = kept.Item1; Model.PubVal.iXsdNum = kept.Item2; }
        }

        [Fact]
        public void Guide_ModeIsReadBackAtTheNextStart()
        {
            // Every mutable public static field of the three types is saved, because GetSysPubVal
            // rewrites them. They are restored before the assert.
            var kept = new[] { typeof(Model.PubVal), typeof(UI.CR.PubVal), typeof(SYBEVAN.Config) }.SelectMany(t => t.GetFields(BindingFlags.Public | BindingFlags.Static))
                .Where(x => !x.IsLiteral && !x.IsInitOnly).Select(x => Tuple.Create(x, x.GetValue(null))).ToList();   // the start's read sets them all
            // Created without running a constructor, so only the two BLL fields set below are
            // filled. Every other field stays at its default.
            var login = (UI.MainFormBLL)System.Runtime.Serialization.FormatterServices.GetUninitializedObject(typeof(UI.MainFormBLL));
            login.GetType().GetField("SysSetBll", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(login, new BLL.SystemSetBLL());
            login.GetType().GetField("ParkSetBll", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(login, new BLL.ParkingSetBLL());
            var start = login.GetType().GetMethod("GetSysPubVal", BindingFlags.NonPublic | BindingFlags.Instance);
            start.Invoke(login, null);   // the first start registers this PC
            // The stored mode is set to the other value, so the guide has to overwrite it.
            Client.Sql("update MYCHECHANGXITONGSET set SystemModel='False' where PCName=@p0", Model.PubVal.sLocalPC);   // an earlier serial mode
            var f = new UI.MngCenter.GuideSet();
            f.Show();
            f.F<RadioButton>("rdbP1Vidieo").Checked = true;
            f.F<Button>("btnNext").PerformClick();
            f.Close();
            // The three values are cleared, so the read below has to come from what the guide
            // stored.
            Model.PubVal.bIsKZB = false; Model.PubVal.strKZJ = ""; Model.PubVal.bAppEnable = false;
            start.Invoke(login, null);   // the next start
            var read = Tuple.Create(Model.PubVal.bIsKZB, Model.PubVal.strKZJ, Model.PubVal.bAppEnable);
            kept.ForEach(k => k.Item1.SetValue(null, k.Item2));
            Assert.Equal(Tuple.Create(true, "1", true), read);
        }
    }
}
