using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace OtherScreens.Tests
{
    [Collection("client")]
    public class LayoutTests
    {
        public LayoutTests() { Client.Init(); }

        /// <summary>
        /// OnDoubleClick is protected, so the event is raised by reflection.
        /// </summary>
        static void DoubleClick(Control c) => typeof(Control).GetMethod("OnDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(c, new object[] { EventArgs.Empty });

        [Fact]
        public void StandardLayout_HandsOverItsLanesAndEnlargesALaneVideo()
        {
            var v = new UI.Parking.ParkingOnlineMonitoringByStandard();
            v.Show();
            var lanes = new[] { v.PicNetWorkVideo0, v.PicNetWorkVideo1, v.PicNetWorkVideo2, v.PicNetWorkVideo3 };
            Assert.All(lanes, Assert.NotNull);
            DoubleClick(lanes[1]);
            // The enlarged lane video is 1442 wide, and a second double-click returns it to its
            // normal width of 408.
            Assert.Equal(1442, lanes[1].Width);
            DoubleClick(lanes[1]);
            Assert.Equal(408, lanes[1].Width);
            v.Close();
        }

        /// <summary>What controller 9 keeps once it matches the pattern (or after 5 s).</summary>
        static string Controller9(string pattern)
        {
            string state = "";
            // Polls up to 50 times with 100 ms sleeps, about 5 s. The last state is returned even
            // when it never matches.
            for (int i = 0; i < 50 && !System.Text.RegularExpressions.Regex.IsMatch(state, pattern); i++)
            {
                // Lets the form's pending work run between polls.
                Application.DoEvents();
                System.Threading.Thread.Sleep(100);
                state = LaneController.Ask("state 127.0.0.1/9");
            }
            return state;
        }

        [Fact]
        public void LaneControl_TimeSyncAndLostCardsReachTheTickedLane()
        {
            Client.Sql("insert into MYGANGWEIKOUSET(PCName,IP,InOut,InOutName,CtrlNumber,XieYi,BigSmall,OpenID,OpenType) values (@p0,'127.0.0.1',0,'入口9',9,1,0,0,7)", UI.CR.CR.GetComputerName());
            LaneController.Ask("reset");
            bool kzb = Model.PubVal.bIsKZB;
            // The earlier value is restored at the end. A failing assert before that leaves it
            // set.
            Model.PubVal.bIsKZB = true;   // lanes with controller boards: the clock page is shown
            var f = new UI.Parking.ParKingControl();
            f.Show();
            var lanes = f.F<DataGridView>("dgvOutName");
            var lane = lanes.Rows.Cast<DataGridViewRow>().Single(r => Convert.ToString(r.Cells["InOutName"].Value) == "入口9");
            // Only lane 入口9 is ticked, so the time sync goes to controller 9 alone.
            lane.Cells["Column1"].Value = true;
            Client.Boxes.Clear();
            f.F<Button>("btnLoad").PerformClick();
            Assert.Matches("\"clock\": -?\\d", Controller9("\"clock\": -?\\d"));   // time sync set controller 9's clock
            Assert.Equal(new[] { "时间加载成功" }, Client.Boxes);   // and says so
            // 挂失下载: a lost card's loss goes to the ticked controllers of the lanes the monitoring window opened
            Client.Sql("insert into MYFAXINGSSUE(CardNO,CardState,SubSystem,CarCardType,CarValidEndDate) values ('12345603',2,'10000','MthA',@p0)", DateTime.Today.AddMonths(1));
            Client.Sql("insert into MYICLOST(CardNO,CardState) values ('12345603',2)");
            var channels = Model.PubVal.Channels;
            // Lost cards go to the lanes in Channels, so the list is replaced by controller 9
            // alone and restored after the assert.
            Model.PubVal.Channels = new[] { new Model.ChannelModel { sIP = "127.0.0.1", iCtrlID = 9, iXieYi = 1 } };
            f.F<TabControl>("tabControl1").SelectedTab = f.F<TabPage>("tabPage3");   // 清除与重下
            var clear = f.F<DataGridView>("dgvClear").Rows.Cast<DataGridViewRow>().Single(r => Convert.ToString(r.Cells["ClearCtrlNumber"].Value) == "9");
            clear.Cells["ClearChange"].Value = true;
            f.F<Button>("btnClearLoad").PerformClick();
            Assert.Contains("\"12345603", Controller9("\"12345603"));   // in the controller's lost cards
            Model.PubVal.Channels = channels;
            f.Close();
            Model.PubVal.bIsKZB = kzb;
        }

        // ---- lane control: 收费标准 on an exit lane, Chinese text on a display ----

        [Fact]
        public void LaneControl_ChargeStandardReadsBackAndDisplayTextArrivesIntact()
        {
            Client.Sql("insert into MYGANGWEIKOUSET(PCName,IP,InOut,InOutName,CtrlNumber,XieYi,BigSmall,OpenID,OpenType) values (@p0,'127.0.0.1',1,'东出口',10,1,0,0,7)", UI.CR.CR.GetComputerName());
            LaneController.Ask("reset");
            bool kzb = Model.PubVal.bIsKZB;
            Model.PubVal.bIsKZB = true;
            var f = new UI.Parking.ParKingControl();
            f.Show();
            // 收费标准 lists the exit lane; 下载 sends its standard, 读取 brings it back into the tab
            f.F<TabControl>("tabControl1").SelectedTab = f.F<TabPage>("tabPage2");
            f.F<DataGridView>("dgvChargeCheDao").Rows.Cast<DataGridViewRow>().Single(r => Convert.ToString(r.Cells["SFCtrlNumber"].Value) == "10").Cells["ChanggeName"].Value = true;
            f.F<TextBox>("txtFreeMin").Text = "15";
            f.F<TextBox>("txtMaxMoney").Text = "20";
            f.F<TextBox>("txtAddMoney").Text = "0";
            Client.Boxes.Clear();
            f.F<Button>("btnSFLoad").PerformClick();
            // The fields are emptied so that the values asserted below come from 读取, not from what
            // was typed.
            f.F<TextBox>("txtFreeMin").Text = "";
            f.F<TextBox>("txtMaxMoney").Text = "";
            f.F<Button>("btnSFRead").PerformClick();
            Assert.Equal(new[] { "15", "20" }, new[] { f.F<TextBox>("txtFreeMin").Text, f.F<TextBox>("txtMaxMoney").Text });
            // Both boxes, in this order, and nothing else. A box raised by any other step fails
            // the test.
            Assert.Equal(new[] { "加载成功！", "读取成功" }, Client.Boxes);
            // 显示屏加载: 加载信息 puts the text on controller 10's display as it was typed
            f.F<TabControl>("tabControl1").SelectedTab = f.F<TabPage>("tabPage4");
            f.F<DataGridView>("dgvLoadShow").Rows.Cast<DataGridViewRow>().Single(r => Convert.ToString(r.Cells["LoadShowCtrlNumber"].Value) == "10").Cells["LoadShow"].Value = true;
            f.F<TextBox>("textBox1").Text = "欢迎光临 减速慢行";
            f.F<Button>("btnLoadG").PerformClick();
            Assert.Contains("\"display\": \"欢迎光临 减速慢行", LaneController.Ask("state 127.0.0.1/10"));
            // 余位屏 加载广告 with the effect lists as they open: the advert reaches the screen
            f.F<TabControl>("tabControl1").SelectedTab = f.F<TabPage>("tabPage5");
            f.F<DataGridView>("dgvSurplus").Rows.Cast<DataGridViewRow>().Single(r => Convert.ToString(r.Cells["SCtrlNumberID"].Value) == "10").Cells["ckb"].Value = true;
            f.F<TextBox>("txtLEDInfo2").Text = "车位已满";
            f.F<Button>("button7").PerformClick();
            Assert.Contains("车位已满", LaneController.Ask("state 127.0.0.1/10"));
            f.Close();
            Model.PubVal.bIsKZB = kzb;
        }

        [Fact]
        public void LaneControl_ChargeStandardCancelledAtTheCapPromptIsNotSent()
        {
            Client.Sql("insert into MYGANGWEIKOUSET(PCName,IP,InOut,InOutName,CtrlNumber,XieYi,BigSmall,OpenID,OpenType) values (@p0,'127.0.0.1',1,'西出口',16,1,0,0,7)", UI.CR.CR.GetComputerName());
            LaneController.Ask("reset");
            bool kzb = Model.PubVal.bIsKZB;
            Model.PubVal.bIsKZB = true;
            var f = new UI.Parking.ParKingControl();
            f.Show();
            f.F<TabControl>("tabControl1").SelectedTab = f.F<TabPage>("tabPage2");
            f.F<DataGridView>("dgvChargeCheDao").Rows.Cast<DataGridViewRow>().Single(r => Convert.ToString(r.Cells["SFCtrlNumber"].Value) == "16").Cells["ChanggeName"].Value = true;
            // Row 23 is the 24th hour.
            f.F<DataGridView>("dgvStandard").Rows[23].Cells[1].Value = "24";   // 24 hours: 24
            f.F<TextBox>("txtFreeMin").Text = "15";
            // A cap above the 24-hour amount raises a confirmation. The timer closes it without
            // OK, which cancels the load.
            f.F<TextBox>("txtMaxMoney").Text = "30";   // above it: the confirmation, closed without OK
            f.F<TextBox>("txtAddMoney").Text = "0";
            Client.Boxes.Clear();
            f.F<Button>("btnSFLoad").PerformClick();
            f.Close();
            Model.PubVal.bIsKZB = kzb;
            Assert.Contains(Client.Boxes, b => b.Contains("每日最高收费限额高于24小时收费金额"));
            Assert.DoesNotContain("加载成功！", Client.Boxes);
            // No charge entry may reach controller 16.
            Assert.DoesNotContain("\"charge\"", LaneController.Ask("state 127.0.0.1/16"));
        }
    }
}
