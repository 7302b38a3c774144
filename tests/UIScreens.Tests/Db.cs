using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace UIScreens.Tests
{
    /// <summary>Starts the SQL Server stand-in and points the client's settings at a new database; message boxes are noted and answered Yes or closed.</summary>
    public static class Db
    {
        public static readonly List<string> Boxes = new List<string>();

        static Db()
        {
            string root = AppDomain.CurrentDomain.BaseDirectory;
            while (root != null && !File.Exists(Path.Combine(root, "stubs", "SqlServer", "run.sh"))) root = Path.GetDirectoryName(root);
            Process.Start(new ProcessStartInfo("bash", "stubs/SqlServer/run.sh") { WorkingDirectory = root, UseShellExecute = false }).WaitForExit();
            Model.PubVal.sPubServer = "127.0.0.1";
            Model.PubVal.sPubPort = "1433";
            Model.PubVal.sPubDatabase = "UIScreens" + DateTime.Now.ToString("yyyyMMddHHmmss");
            Model.PubVal.sUserCard = "000001";
            Model.PubVal.sUserName = "tester";
            Model.PubVal.sLocalPC = "PC1";
            var t = new Timer { Interval = 100 };
            t.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name.Contains("MessageBox")).ToList())
                {
                    Boxes.Add(Convert.ToString(f.GetType().GetField("msgbox_text", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)?.GetValue(f)));
                    var yes = f.Controls.OfType<Button>().FirstOrDefault(b => b.Text == "Yes");   // Mono sets no DialogResult on it
                    if (yes != null) yes.PerformClick(); else f.Close();
                }
            };
            t.Start();
        }

        public static void Init() { Boxes.Clear(); }

        public static void Sql(string text)
        {
            using (var c = new System.Data.SqlClient.SqlConnection(SQLDAL.db.SQLHelper.ConnectionString))
            {
                c.Open();
                new System.Data.SqlClient.SqlCommand(text, c).ExecuteNonQuery();
            }
        }

        /// <summary>Shows the screen (its Load fills the grid).</summary>
        public static T Opened<T>(this T f) where T : Form
        {
            f.Show();
            return f;
        }

        /// <summary>Closes the screens a test opened.</summary>
        public static void CloseAll()
        {
            foreach (Form f in Application.OpenForms.Cast<Form>().ToList()) f.Close();
        }

        /// <summary>The last message box shown.</summary>
        public static string Said => Boxes.LastOrDefault();

        /// <summary>Clicks the screen's button of that text; returns the last message shown.</summary>
        public static string ClickButton(this UI.ScreenForm f, string text)
        {
            Boxes.Clear();
            f.Bar.Controls.OfType<Button>().First(b => b.Text == text).PerformClick();
            return Said;
        }

        /// <summary>Clicks a button of 车道设置's own bar; returns the last message shown.</summary>
        public static string Lane(this UI.Parking.ParkingSet f, string text)
        {
            Boxes.Clear();
            f.dgvChannel.Parent.Controls.OfType<FlowLayoutPanel>().Single().Controls.OfType<Button>().First(b => b.Text == text).PerformClick();
            return Said;
        }

        public static void Pick(this UI.ScreenForm f, string col, string value)
        {
            foreach (System.Windows.Forms.DataGridViewRow r in f.Grid.Rows)
                if (r.Cells[col].Value.ToString() == value) { f.Grid.CurrentCell = r.Cells[0]; return; }
            throw new InvalidOperationException(value + " not listed");
        }
    }

    [CollectionDefinition("db", DisableParallelization = true)]
    public class DbCollection { }
}
