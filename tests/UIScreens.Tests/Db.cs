using System;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace UIScreens.Tests
{
    /// <summary>Starts the SQL Server stand-in and points the client's settings at a new database.</summary>
    public static class Db
    {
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
        }

        public static void Init() { }

        public static void Sql(string text)
        {
            using (var c = new System.Data.SqlClient.SqlConnection(SQLDAL.db.SQLHelper.ConnectionString))
            {
                c.Open();
                new System.Data.SqlClient.SqlCommand(text, c).ExecuteNonQuery();
            }
        }

        /// <summary>Fills the screen's grid as its Load does.</summary>
        public static T Loaded<T>(this T f) where T : UI.ScreenForm
        {
            ((Action)typeof(UI.ScreenForm).GetField("Reload", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(f))();
            return f;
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
