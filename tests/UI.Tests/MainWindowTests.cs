using System.Windows.Forms;
using Xunit;

namespace UI.Tests
{
    /// <summary>The main window's rights for the operator who logs in at the start.</summary>
    public partial class UiTests
    {
        [Fact]
        public void MainWindowShowsOnlyTheCashiersRights()
        {
            onForm = f =>
            {
                var l = f as LoginHtml;
                if (l != null && l.Tag == null && l.Bll.btnClose != null) { l.Tag = 1; Login(l, "收费员", "123456"); }
                else if (l == null && !(f is MainForm) && f.Modal) f.Close();   // the first-start guide
            };
            var main = new MainForm();
            Pump(() => main.Visible && main.Bll.lblRightGroup != null && main.Bll.lblRightGroup.GetAttribute("InnerText") != "");
            onForm = f => { };
            Assert.Equal("收费员", main.Bll.lblOperator.GetAttribute("InnerText"));
            Assert.Equal("收费员组", main.Bll.lblRightGroup.GetAttribute("InnerText"));
            Assert.DoesNotContain("none", main.Bll.btnParkingMonitoring.Style);   // the cashier's right
            Assert.Contains("none", main.Bll.btnRightLevel.Style);               // the administrators' only
            main.Hide();   // closing asks and then ends the process
        }
    }
}
