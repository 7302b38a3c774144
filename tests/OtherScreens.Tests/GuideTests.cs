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
