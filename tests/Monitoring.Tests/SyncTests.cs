using System;
using System.Linq;
using System.Windows.Forms;
using UI.Parking;
using Xunit;

namespace Monitoring.Tests
{
    /// <summary>The monitoring window's shift change and the plate sync of its loop.</summary>
    [Collection("monitoring")]
    public class SyncTests
    {
        [Fact]
        public void ShiftChangeWritesTheHandOver()
        {
            var w = Lane.Window;
            new BLL.LeveGroupBLL().AddLevel(new Model.LevelModel { MenuName = "btnParkingMonitoring", MenuText = "在线监控", FormName = "高清车牌管理系统" });   // the main window's start adds its menus' rights
            Model.PubVal.sUserDT = new BLL.LeveGroupBLL().GetUser().Tables[0];   // the operators, as the main window loads them
            ParkingMonitoring.SendFun main = (user, level, t) => { };   // the main window's operator line
            ParkingMonitoring.SendToParent += main;
            string card = Model.PubVal.sUserCard, name = Model.PubVal.sUserName;
            int right = Model.PubVal.iOperatorRightId;
            try
            {
                Lane.Get<Button>(w, "btnChangeLogin").PerformClick();   // 换班
                var users = Lane.Get<ComboBox>(w, "cmbUserNO");
                users.SelectedIndex = users.FindStringExact("收费员");
                Lane.Get<TextBox>(w, "txtPassWord").Text = "123456";
                Lane.Get<Button>(w, "btnLogin").PerformClick();   // 登录
            }
            finally
            {
                ParkingMonitoring.SendToParent -= main;
                Model.PubVal.sUserCard = card; Model.PubVal.sUserName = name; Model.PubVal.iOperatorRightId = right;
            }
            Assert.Equal("增加一条新换班纪录", Lane.Display);
            Assert.Equal(1, Convert.ToInt32(Lane.Scalar("select count(*) from MYjiaojieWorkTable where JiaoWorkName='tester' and JieWorkName='收费员'")));
        }

        [Fact]
        public void WithdrawnPlateIsTakenOffTheControllers()
        {
            var w = Lane.Window;
            LaneController.Ask("reset");
            UI.Card.CarChePIssue.Issue("", "粤B33333", "", "", "MthA", DateTime.Today, DateTime.Today.AddMonths(1), 0, false);   // 车牌发卡
            string plate = UI.CR.CR.GetStrTo16("粤B33333");   // the plate as the download frame carries it
            Func<bool> onController = () => Lane.State(1)?["cards"]?.Any(c => ((string)c).StartsWith(plate)) == true;
            Func<int> issued = () => Convert.ToInt32(Lane.Scalar("select count(*) from MYFAXINGSSUE where CPH='粤B33333'"));
            bool kzb = Model.PubVal.bIsKZB; string kzj = Model.PubVal.strKZJ;
            Model.PubVal.bIsKZB = true; Model.PubVal.strKZJ = "1";   // lanes with controller boards
            try
            {
                Model.PubVal.iLoadTimeType = 0;   // the loop's plate download runs at its next turn
                Lane.Pump(onController);
                Assert.True(onController());
                new BLL.IssueCardBLL().UpdateICTK(Lane.Scalar("select CardNO from MYFAXINGSSUE where CPH='粤B33333'").ToString(), "5", Model.PubVal.sUserCard);   // 退卡
                Model.PubVal.iLoadTimeType = 0;
                Lane.Pump(() => !onController() && issued() == 0);
            }
            finally { Model.PubVal.bIsKZB = kzb; Model.PubVal.strKZJ = kzj; }
            Assert.False(onController());   // taken off controller 1
            Assert.Equal(0, issued());   // the withdrawn issue gone
        }
    }
}
