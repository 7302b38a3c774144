using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace OtherScreens.Tests
{
    [Collection("client")]
    public class MiddlewareTests
    {
        public MiddlewareTests() { Client.Init(); }

        [Fact]
        public void MiddlewareSettings_ShowAndSaveTheUploadOrder()
        {
            // Lives under the current directory, which Client sets to the test output folder.
            string cfg = Path.Combine(Environment.CurrentDirectory, "Middleware", "ParkingClient.exe.config");
            Directory.CreateDirectory(Path.GetDirectoryName(cfg));
            File.WriteAllText(cfg, "<?xml version=\"1.0\"?><configuration><appSettings><add key=\"RecordSort\" value=\"1\" /></appSettings></configuration>");
            var f = new UI.MngCenter.FrmMiddleware();
            f.Show();
            var sort = f.F<ComboBox>("comboxSort");
            Assert.Equal(1, sort.SelectedIndex);
            sort.SelectedIndex = 0;
            // Changing the selection writes the file at once. No save button is pressed.
            Assert.Contains("key=\"RecordSort\" value=\"0\"", File.ReadAllText(cfg));
            f.Close();
        }

        [Fact]
        public void NotUploadedEntries_CopyEveryParkedVehicle()
        {
            // two cars entered in the same second, and a car with no plate whose card number is short
            var t = DateTime.Today.AddHours(-5).AddMinutes(7);
            // All three rows share one entry time t.
            Client.Sql("insert into MYCARCOMERECORD(CardNO,CPH,CardType,InTime,InGateName,InOperator) values ('00A71001','粤B71001','TmpA',@p0,'入口','tester'),('00A71002','粤B71002','TmpA',@p0,'入口','tester'),('7103','无牌','TmpA',@p0,'入口','tester')", t);
            var f = new UI.MngCenter.FrmMiddleware();
            // Reading Handle creates the window, because Invoke needs a handle to post to.
            IntPtr handle = f.Handle;   // the worker reaches the form through Invoke
            // The worker body is run on this thread with null sender and arguments, so it has
            // finished when Invoke returns.
            f.GetType().GetMethod("UpdateTcpStateBW_DoWork", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(f, new object[] { null, null });
            f.Dispose();
            var copied = new SQLDAL.db.SQLHelper().GetTable("select carNo from zh_EnterCar where carNo in ('粤B71001','粤B71002','无牌') order by carNo").Rows.Cast<System.Data.DataRow>().Select(r => r["carNo"].ToString());
            // Both sides are sorted ordinally, so the order the query returns does not matter.
            Assert.Equal(new[] { "无牌", "粤B71001", "粤B71002" }.OrderBy(c => c, StringComparer.Ordinal), copied.OrderBy(c => c, StringComparer.Ordinal));
        }
    }
}
