using System;
using System.Linq;
using BLL;
using Model;
using Xunit;

namespace UIScreens.Tests
{
    [Collection("db")]
    public class ScreenTests
    {
        public ScreenTests() { Db.Init(); }

        [Fact]
        public void Department_ShowsTheBllChecksAndAdds()
        {
            var f = new UI.Personnel.Department().Loaded();
            f.Press("增加");
            Assert.Equal("部门编号不能为空！", f.LastMessage);
            ((System.Windows.Forms.TextBox)f.Bar.Controls[1]).Text = "T01";
            ((System.Windows.Forms.TextBox)f.Bar.Controls[3]).Text = "测试部";
            f.Press("增加");
            Assert.Equal("增加成功！", f.LastMessage);
            f.Press("增加");
            Assert.Equal("部门编号已存在！", f.LastMessage);
            Assert.Contains(f.Data.Rows.Cast<System.Data.DataRow>(), r => r["DeptName"].ToString() == "测试部");
        }

        [Fact]
        public void PlateIssue_LossAndRecovery_ReachTheReports()
        {
            var issue = new UI.Card.CarChePIssue().Loaded();
            issue.txtCPH.Text = "粤T10001";
            issue.numMoney.Value = 150;
            issue.Save();
            Assert.Equal("发行成功！", issue.LastMessage);
            issue.Save();
            Assert.Equal("该车牌已登记！", issue.LastMessage);
            string card = issue.Data.Rows.Cast<System.Data.DataRow>().First(r => r["CPH"].ToString() == "粤T10001")["CardNO"].ToString();
            Assert.Contains(new UI.Report.ReportMoney().Loaded().Data.Rows.Cast<System.Data.DataRow>(), r => r["CardNO"].ToString() == card && Convert.ToDecimal(r["SFJE"]) == 150);

            var loss = new UI.Card.IDLoss().Loaded();
            loss.Pick("CardNO", card);
            loss.Press("挂失");
            Assert.Equal("挂失成功！", loss.LastMessage);
            var back = new UI.Card.ICInitialize().Loaded();
            back.Pick("CardNO", card);
            back.Save();
            Assert.Contains(new UI.Report.ReportCarCancel().Loaded().Data.Rows.Cast<System.Data.DataRow>(), r => r["CardNO"].ToString() == card);
        }

        [Fact]
        public void ParkingPassword_FirstSetsThenChecks()
        {
            var f = new UI.Parking.ParkingParssWord();
            f.txtPwd.Text = "8888";
            f.Enter();
            Assert.True(f.Passed);
            f.txtPwd.Text = "1111";
            f.Enter();
            Assert.False(f.Passed);
            Assert.Equal("输入密码错误！", f.LastMessage);
        }

        [Fact]
        public void ParkingSet_SavesAndReloadsTheRunningValues()
        {
            var f = new UI.Parking.ParkingSet().Loaded();
            f.Data.Rows.Cast<System.Data.DataRow>().First(r => r["项目"].ToString() == "TotalCarSpace")["值"] = "321";
            f.Save();
            Assert.Equal(321, PubVal.iParkTotalSpaces);
            PubVal.iParkTotalSpaces = 0;
            UI.Parking.ParkingSet.UpdateVarFromDT(new ParkingSetBLL().GetParkSysSet(PubVal.sLocalPC), null);
            Assert.Equal(321, PubVal.iParkTotalSpaces);
        }

        [Fact]
        public void BlacklistFreeCarAndHoliday_AreStored()
        {
            var b = new UI.Parking.AddBlacklist().Loaded();
            b.txtCPH.Text = "";
            b.Save();
            Assert.Equal("车牌号不能为空！", b.LastMessage);
            b.txtCPH.Text = "粤T20002";
            b.Save();
            Assert.Single(new ParkingSetBLL().SelectBlacklist("粤T20002").Rows.Cast<System.Data.DataRow>());

            var free = new UI.Parking.ParkingAddFree().Loaded();
            free.txtCPH.Text = "粤T30003";
            free.Save(0);
            Assert.Contains(free.Data.Rows.Cast<System.Data.DataRow>(), r => r["CPH"].ToString() == "粤T30003");

            var h = new UI.Parking.ParkingHoliday().Loaded();
            h.dtFrom.Value = h.dtTo.Value = new DateTime(2030, 10, 1);
            h.Press("增加");
            Assert.True(new ParkingSetBLL().IsHoliday(new DateTime(2030, 10, 1)) > 0);
        }

        [Fact]
        public void MonitoringCenterSet_MakesThisPcTheMaster()
        {
            var f = new UI.MngCenter.MonitoringCenterSet(null).Loaded();
            f.chkMaster.Checked = true;
            f.Save();
            Assert.True(PubVal.IsMonitoringCenterMasterProgram);
            Assert.Equal(PubVal.sLocalPC, new ParkingSetBLL().GetExistMonitoringServiceName());
        }

        [Fact]
        public void CardTypesBackupAndArchive_SaveAndReload()
        {
            var types = new UI.Card.CardTypeSet().Loaded();
            types.Data.Rows.Cast<System.Data.DataRow>().First(r => r["Identifying"].ToString() == "StrB")["Enabled"] = true;
            types.Save();
            Assert.Equal("保存成功！", types.LastMessage);
            Assert.Contains(new CardTypeSetBLL().GetGetCardTypeToTrue().Rows.Cast<System.Data.DataRow>(), r => r["Identifying"].ToString() == "StrB");

            var sys = new UI.MngCenter.SystemSet().Loaded();
            sys.chkBak.Checked = true; sys.txtPath.Text = "bak"; sys.txtTime.Text = "03:30"; sys.numDays.Value = 7;
            sys.Save();
            var again = new UI.MngCenter.SystemSet().Loaded();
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
            var issue = new UI.Card.CarChePIssue().Loaded();
            issue.txtCPH.Text = "粤T40004";
            issue.dtEnd.Value = DateTime.Today.AddDays(10);
            issue.Save();
            string card = issue.Data.Rows.Cast<System.Data.DataRow>().First(r => r["CPH"].ToString() == "粤T40004")["CardNO"].ToString();
            Assert.Contains(new UI.Report.ReportDeadline().Loaded().Data.Rows.Cast<System.Data.DataRow>(), r => r["CardNO"].ToString() == card);
            var search = new UI.Card.ICInitialize();
            search.txtKey.Text = "40004";
            Assert.Equal("停车场", search.Loaded().Data.Rows.Cast<System.Data.DataRow>().First(r => r["CardNO"].ToString() == card)["SubSystem"]);

            var post = new UI.Card.IDPostpone().Loaded();
            post.Pick("CardNO", card);
            post.dtEnd.Value = DateTime.Today.AddMonths(2);
            post.Save();
            Assert.Equal("延期成功！", post.LastMessage);
        }
    }
}
