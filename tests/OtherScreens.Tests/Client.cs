using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace OtherScreens.Tests
{
    /// <summary>The client's settings pointed at a new database on the SQL Server stand-in; message boxes are noted and closed.</summary>
    public static class Client
    {
        /// <summary>
        /// Text of every message box the timer has closed, in the order seen. Tests clear it just
        /// before the click they check.
        /// </summary>
        public static readonly List<string> Boxes = new List<string>();

        static Client()
        {
            string root = AppDomain.CurrentDomain.BaseDirectory;
            while (root != null && !File.Exists(Path.Combine(root, "stubs", "SqlServer", "run.sh"))) root = Path.GetDirectoryName(root);
            Process.Start(new ProcessStartInfo("bash", "stubs/SqlServer/run.sh") { WorkingDirectory = root, UseShellExecute = false }).WaitForExit();
            Environment.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory;
            Model.PubVal.sPubServer = "127.0.0.1";
            Model.PubVal.sPubPort = "1433";
            // A name stamped to the second gives each run a database of its own.
            Model.PubVal.sPubDatabase = "OtherScreens" + DateTime.Now.ToString("yyyyMMddHHmmss");
            Model.PubVal.sUserCard = "000001";
            Model.PubVal.sUserName = "tester";
            Model.PubVal.sLocalPC = "PC1";
            UI.Language.LanguageXML.GetLanguage();
            UI.CR.CR.SetDateTimeFormat();   // as the client's start sets it
            var t = new System.Windows.Forms.Timer { Interval = 100 };
            // A WinForms timer ticks only while the UI thread pumps messages. A modal box's own
            // loop does that, so a PerformClick that raises a box returns once it is closed here.
            t.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name.Contains("MessageBox")).ToList())
                {
                    // If the box has no msgbox_text field, an empty string is recorded, as
                    // Convert.ToString(null) gives "".
                    Boxes.Add(Convert.ToString(f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance)?.GetValue(f)));
                    f.Close();
                }
            };
            t.Start();
        }

        /// <summary>
        /// Calling it runs the static constructor once per process. It has nothing further to do.
        /// </summary>
        public static void Init() { }

        public static void Sql(string text, params object[] values)
        {
            using (var c = new System.Data.SqlClient.SqlConnection(SQLDAL.db.SQLHelper.ConnectionString))
            {
                c.Open();
                var cmd = new System.Data.SqlClient.SqlCommand(text, c);
                // Values bind by position as @p0, @p1 and so on.
                for (int i = 0; i < values.Length; i++) cmd.Parameters.AddWithValue("@p" + i, values[i]);
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Returns when done() holds or after ms milliseconds, without failing either way. The
        /// caller's assert decides.
        /// </summary>
        public static void Pump(Func<bool> done, int ms = 20000)
        {
            var sw = Stopwatch.StartNew();
            while (!done() && sw.ElapsedMilliseconds < ms) { Application.DoEvents(); Thread.Sleep(10); }
        }

        /// <summary>A control or value the form keeps in a private field.</summary>
        public static T F<T>(this object o, string name) => (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static).GetValue(o);
    }

    /// <summary>
    /// All test classes share static client state and one UI thread, so they run one at a time.
    /// </summary>
    [CollectionDefinition("client", DisableParallelization = true)]
    public class ClientCollection { }
}
