using System.Windows.Forms;
using UI.Video.ZNYKTY14;
using Xunit;

namespace OtherScreens.Tests
{
    /// <summary>The ZNYKTY14 camera's settings screens against the camera stand-in (stubs/NativeSdk).</summary>
    [Collection("client")]
    public class CameraTests
    {
        public CameraTests() { Client.Init(); }

        [Fact]
        public void OsdCaption_IsSentToTheCameraAndReadBack()
        {
            // The first form saves and a second instance reads, so the asserts see what the camera
            // sends back, not the first form's controls.
            var f = new OsdConfig();
            f.Show();
            f.F<TextBox>("textBoxContent").Text = "欢迎光临";
            f.F<TextBox>("textBoxXPos").Text = "16";
            f.F<CheckBox>("checkBoxContentEnable").Checked = true;
            f.F<Button>("buttonSave").PerformClick();
            f.Close();
            // Waits up to 3 s for this screen's half-width "设置成功!", which is not the full-width
            // "！" other screens show.
            Client.Pump(() => Client.Boxes.Contains("设置成功!"), 3000);
            var g = new OsdConfig();
            g.Show();
            // The read-back caption may carry trailing NUL characters, so they are trimmed before
            // comparing.
            Assert.Equal("欢迎光临", g.F<TextBox>("textBoxContent").Text.TrimEnd('\0'));
            Assert.Equal("16", g.F<TextBox>("textBoxXPos").Text);
            Assert.True(g.F<CheckBox>("checkBoxContentEnable").Checked);
            g.Close();
        }
    
        [Fact]
        public void WhiteListMode_ComesFromTheCamera()
        {
            var f = new BlackWhiteListConfig();
            f.Show();
            f.F<RadioButton>("radioButtonEnable").Checked = true;
            f.F<CheckBox>("checkBoxArmyPoliceEn").Checked = true;
            f.F<Button>("buttonSet").PerformClick();
            f.Close();
            var g = new BlackWhiteListConfig();
            g.Show();
            Assert.True(g.F<RadioButton>("radioButtonEnable").Checked);
            Assert.True(g.F<CheckBox>("checkBoxArmyPoliceEn").Checked);
            g.Close();
        }
    }
}
