using System;
using System.Linq;
using BLL;
using Model;
using Xunit;

namespace UIScreens.Tests
{
    /// <summary>
    /// Tests in one xUnit collection never run in parallel, so these tests use the shared database
    /// one at a time.
    /// </summary>
    [Collection("db")]
    public class ScreenTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so Db.Init runs before every test and
        /// CloseAll after it.
        /// </summary>
        public ScreenTests() { Db.Init(); }
        public void Dispose() { Db.CloseAll(); }

        [Fact]
        public void Department_ShowsTheBllChecksAndAdds()
        {
            var f = new UI.Personnel.Department().Opened();
            Assert.Equal("部门编号不能为空！", f.ClickButton("增加"));
            ((System.Windows.Forms.TextBox)f.Bar.Controls[1]).Text = "T01";
            ((System.Windows.Forms.TextBox)f.Bar.Controls[3]).Text = "测试部";
            Assert.Equal("增加成功！", f.ClickButton("增加"));
            Assert.Equal("部门编号已存在！", f.ClickButton("增加"));
            Assert.Contains(f.Data.Rows.Cast<System.Data.DataRow>(), r => r["DeptName"].ToString() == "测试部");
        }

        [Fact]
        public void JiHaoDiscount_AddAndEditKeepWhatWasTyped()
        {
            var f = new UI.Parking.ParkingJHDiscount().Opened();
            f.numJiHao.Value = 1; f.txtAddress.Text = "东门";
            f.ClickButton("增加");
            // With the grid focused, the second add must still take the typed values and not the
            // values of the grid's current row.
            f.Grid.Focus();   // the grid has the focus, as when the screen opens
            f.numJiHao.Value = 2; f.txtAddress.Text = "西门";
            f.ClickButton("增加");
            Assert.Equal(2, f.numJiHao.Value);
            Assert.Equal("西门", f.txtAddress.Text);
            f.txtAddress.Text = "北门";
            f.ClickButton("修改");
            // Sorting makes the check independent of grid order; the edit must change only lane 2,
            // and lane 1 keeps 东门.
            Assert.Equal(new[] { "1 东门", "2 北门" }, f.Data.Rows.Cast<System.Data.DataRow>().Select(r => r["CtrlNumber"] + " " + r["Address"]).OrderBy(x => x));
        }

        [Fact]
        public void CameraAddress_TakesOnlyFourParts()
        {
            Db.Sql("insert into MYGANGWEIKOUSET(PCName,CtrlNumber,InOutName,IdentifyAddress) values ('PC1',9,'入口9','')");
            var f = new UI.Video.ZNYKTY5.ZNYKTY5Set().Opened();
            var row = f.Data.Rows.Cast<System.Data.DataRow>().First(r => r["CtrlNumber"].ToString() == "9");
            // A three-part address is rejected, and the message names the value; the four-part
            // address below is accepted.
            row["IdentifyAddress"] = "1.2.3";
            Assert.Equal("相机地址格式不正确：1.2.3", f.ClickButton("保存"));
            row["IdentifyAddress"] = "127.0.0.1";
            Assert.Equal("保存成功！", f.ClickButton("保存"));
        }

        [Fact]
        public void MoneyToChinese_GivesTheCapitalAmount()
        {
            // 105 puts 零 between the hundreds and the units.
            Assert.Equal("壹佰零伍元", UI.CR.CR.MoneyToChinese("105"));
            // 12.50 drops the zero fen and ends at 伍角.
            Assert.Equal("壹拾贰元伍角", UI.CR.CR.MoneyToChinese("12.50"));
            // 1000200 splits at 万, and 零 fills the empty thousands.
            Assert.Equal("壹佰万零贰佰元", UI.CR.CR.MoneyToChinese("1000200"));
            // 3.05 uses 零 for the missing jiao before 伍分.
            Assert.Equal("叁元零伍分", UI.CR.CR.MoneyToChinese("3.05"));
        }

        [Fact]
        public void PlateIssue_LossAndRecovery_ReachTheReports()
        {
            var issue = new UI.Card.CarChePIssue().Opened();
            issue.txtCPH.Text = "粤T10001";
            issue.numMoney.Value = 150;
            issue.Save();
            Assert.Equal("发行成功！", Db.Said);
            // Saving the same plate a second time is refused.
            issue.Save();
            Assert.Equal("该车牌已登记！", Db.Said);
            string card = issue.Data.Rows.Cast<System.Data.DataRow>().First(r => r["CPH"].ToString() == "粤T10001")["CardNO"].ToString();
            // The issue fee of 150 must reach the money report under the new card number.
            Assert.Contains(new UI.Report.ReportMoney().Opened().Data.Rows.Cast<System.Data.DataRow>(), r => r["CardNO"].ToString() == card && Convert.ToDecimal(r["SFJE"]) == 150);

            var loss = new UI.Card.IDLoss().Opened();
            loss.Pick("CardNO", card);
            Assert.Equal("挂失成功！", loss.ClickButton("挂失"));
            var back = new UI.Card.ICInitialize().Opened();
            back.Pick("CardNO", card);
            back.Save();
            Assert.Contains(new UI.Report.ReportCarCancel().Opened().Data.Rows.Cast<System.Data.DataRow>(), r => r["CardNO"].ToString() == card);
        }

        [Fact]
        public void ParkingPassword_FirstSetsThenChecks()
        {
            // The screen is not opened, so Enter runs directly; the first entry is expected to
            // pass.
            var f = new UI.Parking.ParkingParssWord();
            f.txtPwd.Text = "8888";
            f.Enter();
            Assert.True(f.Passed);
            f.txtPwd.Text = "1111";
            // Once 8888 is accepted, a different entry is refused and Passed is cleared.
            Assert.Equal("输入密码错误！", f.Opened().ClickButton("确定"));
            Assert.False(f.Passed);
        }

        [Fact]
        public void ParkingSet_SavesAndReloadsTheRunningValues()
        {
            var f = new UI.Parking.ParkingSet().Opened();
            f.Data.Rows.Cast<System.Data.DataRow>().First(r => r["项目"].ToString() == "TotalCarSpace")["值"] = "321";
            f.Save();
            Assert.Equal(321, PubVal.iParkTotalSpaces);
            // The value is reset and then reloaded from the database, which proves Save stored it
            // and did not only set it in memory.
            PubVal.iParkTotalSpaces = 0;
            UI.Parking.ParkingSet.UpdateVarFromDT(new ParkingSetBLL().GetParkSysSet(PubVal.sLocalPC), null);
            Assert.Equal(321, PubVal.iParkTotalSpaces);
        }

        [Fact]
        public void LaneSet_AddsEditsAndDeletesThisPcsLanes()
        {
            Db.Sql("delete from MYGANGWEIKOUSET");   // no lane yet, as on a new database
            // Lane 120 belongs to PC2, so this PC may not reuse that number.
            Db.Sql("insert into MYGANGWEIKOUSET(PCName,CtrlNumber,InOut,InOutName,XieYi,IP) values ('PC2',120,1,'别机出口',1,'127.0.0.2')");
            Db.Sql("insert into MYVideoSet(VideoIP,VideoPort,PCName,VideoType) values ('127.0.0.9','8131','PC1','ZNYKTY6')");
            // With flag 0 the screen opens on the lane tab.
            UI.CR.PubVal.ParkingSet_Flag = 0;   // as 车道设置 of the main page sets it
            var f = new UI.Parking.ParkingSet().Opened();
            Assert.Equal("车道设置", f.tabSet.SelectedTab.Text);
            // An empty IP is refused before the controller number is checked.
            f.txtInOutName.Text = "东入口"; f.txtIP.Text = ""; f.cboVideo.SelectedIndex = f.cboVideo.Items.Count - 1;
            Assert.Equal("请输入正确的IP地址！", f.Lane("添加"));
            f.txtIP.Text = "127.0.0.1"; f.numCtrlNumber.Value = 120;
            Assert.Equal("控制机号 120 已被其他电脑使用！", f.Lane("添加"));
            f.numCtrlNumber.Value = 21;
            Assert.Equal("保存成功！", f.Lane("添加"));
            var lane = PubVal.Channels.Single(c => c.iCtrlID == 21);
            // An unchanged in/out defaults to 0 (entrance), and XieYi to 1.
            Assert.Equal("东入口 0 1 127.0.0.1 " + f.cboVideo.SelectedValue, lane.sInOutName + " " + lane.iInOut + " " + lane.iXieYi + " " + lane.sIP + " " + lane.sCarVideo);

            // Picking a row fills the inputs only while the grid has focus.
            f.dgvChannel.Focus();
            f.dgvChannel.CurrentCell = f.dgvChannel.Rows.Cast<System.Windows.Forms.DataGridViewRow>().First(r => r.Cells["CtrlNumber"].Value.ToString() == "21").Cells[0];
            Assert.Equal("东入口", f.txtInOutName.Text);   // the picked lane in the inputs
            Assert.Equal("入口车道", f.dgvChannel.CurrentRow.Cells["InOut"].FormattedValue);
            f.cboInOut.SelectedValue = 1; f.txtInOutName.Text = "东出口";
            Assert.Equal("保存成功！", f.Lane("修改"));
            Assert.Equal("东出口 1", PubVal.Channels.Where(c => c.iCtrlID == 21).Select(c => c.sInOutName + " " + c.iInOut).Single());

            f.dgvChannel.CurrentCell = f.dgvChannel.Rows.Cast<System.Windows.Forms.DataGridViewRow>().First(r => r.Cells["CtrlNumber"].Value.ToString() == "21").Cells[0];
            f.Lane("删除");
            // Channels holds only this PC's lanes, so it is empty even though lane 120 is still
            // stored.
            Assert.Empty(PubVal.Channels);
            Assert.Equal(0, f.dgvChannel.Rows.Count);
            Assert.Contains(new ParkingSetBLL().GetAllChannelSet(1).Tables[0].Rows.Cast<System.Data.DataRow>(), r => r["CtrlNumber"].ToString() == "120");   // the other PC's lane stays
        }

        [Fact]
        public void BlacklistFreeCarAndHoliday_AreStored()
        {
            var b = new UI.Parking.AddBlacklist().Opened();
            b.txtCPH.Text = "";
            b.Save();
            Assert.Equal("车牌号不能为空！", Db.Said);
            b.txtCPH.Text = "粤T20002";
            b.Save();
            Assert.Single(new ParkingSetBLL().SelectBlacklist("粤T20002").Rows.Cast<System.Data.DataRow>());

            var free = new UI.Parking.ParkingAddFree().Opened();
            free.txtCPH.Text = "粤T30003";
            free.Save(0);
            Assert.Contains(free.Data.Rows.Cast<System.Data.DataRow>(), r => r["CPH"].ToString() == "粤T30003");

            var h = new UI.Parking.ParkingHoliday().Opened();
            // The same from and to date gives a one-day holiday.
            h.dtFrom.Value = h.dtTo.Value = new DateTime(2030, 10, 1);
            h.ClickButton("增加");
            Assert.True(new ParkingSetBLL().IsHoliday(new DateTime(2030, 10, 1)) > 0);
        }

        [Fact]
        public void MonitoringCenterSet_MakesThisPcTheMaster()
        {
            var f = new UI.MngCenter.MonitoringCenterSet(null).Opened();
            f.chkMaster.Checked = true;
            f.Save();
            Assert.True(PubVal.IsMonitoringCenterMasterProgram);
            Assert.Equal(PubVal.sLocalPC, new ParkingSetBLL().GetExistMonitoringServiceName());
        }

        [Fact]
        public void CardTypesBackupAndArchive_SaveAndReload()
        {
            var types = new UI.Card.CardTypeSet().Opened();
            types.Data.Rows.Cast<System.Data.DataRow>().First(r => r["Identifying"].ToString() == "StrB")["Enabled"] = true;
            types.Save();
            Assert.Equal("保存成功！", Db.Said);
            Assert.Contains(new CardTypeSetBLL().GetGetCardTypeToTrue().Rows.Cast<System.Data.DataRow>(), r => r["Identifying"].ToString() == "StrB");

            var sys = new UI.MngCenter.SystemSet().Opened();
            sys.chkBak.Checked = true; sys.txtPath.Text = "bak"; sys.txtTime.Text = "03:30"; sys.numDays.Value = 7;
            sys.Save();
            var again = new UI.MngCenter.SystemSet().Opened();
            Assert.True(again.chkBak.Checked);
            Assert.Equal("03:30", again.txtTime.Text);
            Assert.Equal(7, again.numDays.Value);

            var file = new UI.Parking.ParkingFile(0);
            file.dtBefore.Value = new DateTime(2026, 1, 2);
            file.Save();
            Assert.Equal(new DateTime(2026, 1, 2), new CRBLL().GetFileDate());
        }

        [Fact]
        public void IssuedCard_IsFoundByDeadlineSearchAndPostpone()
        {
            Db.Sql("insert into MYJIBENZILIAO(UserNO,UserName) values ('000001','tester')");
            var issue = new UI.Card.CarChePIssue().Opened();
            issue.txtCPH.Text = "粤T40004";
            // A deadline 10 days ahead is expected to show on the deadline report.
            issue.dtEnd.Value = DateTime.Today.AddDays(10);
            issue.Save();
            string card = issue.Data.Rows.Cast<System.Data.DataRow>().First(r => r["CPH"].ToString() == "粤T40004")["CardNO"].ToString();
            Assert.Contains(new UI.Report.ReportDeadline().Opened().Data.Rows.Cast<System.Data.DataRow>(), r => r["CardNO"].ToString() == card);
            var search = new UI.Card.ICInitialize();
            // Part of the plate is enough for the search to find the card.
            search.txtKey.Text = "40004";
            Assert.Equal("停车场", search.Opened().Data.Rows.Cast<System.Data.DataRow>().First(r => r["CardNO"].ToString() == card)["SubSystem"]);

            var post = new UI.Card.IDPostpone().Opened();
            post.Pick("CardNO", card);
            post.dtEnd.Value = DateTime.Today.AddMonths(2);
            post.Save();
            Assert.Equal("延期成功！", Db.Said);
            Assert.Contains(new UI.Report.ReportPostpone().Opened().Data.Rows.Cast<System.Data.DataRow>(), r => r["CardNO"].ToString() == card && Convert.ToDateTime(r["NewEndDate"]).Date == DateTime.Today.AddMonths(2));
        }

        // ---- 自动备份数据库: the backup job of the SQL Server stand-in

        [Fact]
        public void AutoBackup_RunsAtTheSetTimeAndDropsOldBackups()
        {
            // A unique folder keeps runs apart and holds only this test's files.
            string dir = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "bak" + Guid.NewGuid().ToString("N"));
            string old = System.IO.Path.Combine(dir, "old.bak");
            System.IO.Directory.CreateDirectory(dir);
            System.IO.File.WriteAllText(old, "");
            // Eight days is older than the 7-day keep period set below.
            System.IO.File.SetLastWriteTime(old, DateTime.Now.AddDays(-8));
            var sys = new UI.MngCenter.SystemSet().Opened();
            sys.chkBak.Checked = true; sys.txtPath.Text = dir; sys.numDays.Value = 7;
            // The time includes seconds so the job falls due about 5 seconds after Save.
            sys.txtTime.Text = DateTime.Now.AddSeconds(5).ToString("HH:mm:ss");
            sys.Save();
            // Polls every 500 ms, for up to 30 s, until a backup exists and the old file is gone.
            var sw = System.Diagnostics.Stopwatch.StartNew();
            while ((System.IO.Directory.GetFiles(dir, PubVal.sPubDatabase + "_*.bak").Length == 0 || System.IO.File.Exists(old)) && sw.ElapsedMilliseconds < 30000) System.Threading.Thread.Sleep(500);
            // Backup is switched off so that no second file appears before the count.
            sys.chkBak.Checked = false;
            sys.Save();
            Assert.Single(System.IO.Directory.GetFiles(dir, PubVal.sPubDatabase + "_*.bak"));
            Assert.False(System.IO.File.Exists(old));
            // The folder is removed only when the asserts pass.
            System.IO.Directory.Delete(dir, true);
        }
    }
}
