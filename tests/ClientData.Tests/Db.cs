using System;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace ClientData.Tests
{
    /// <summary>Starts the SQL Server stand-in and points the client's settings at a new database.</summary>
    public class Db
    {
        static Db()
        {
            string root = AppDomain.CurrentDomain.BaseDirectory;
            while (root != null && !File.Exists(Path.Combine(root, "stubs", "SqlServer", "run.sh"))) root = Path.GetDirectoryName(root);
            var p = Process.Start(new ProcessStartInfo("bash", "stubs/SqlServer/run.sh") { WorkingDirectory = root, UseShellExecute = false });
            p.WaitForExit();
            Model.PubVal.sPubServer = "127.0.0.1";
            Model.PubVal.sPubPort = "1433";
            Model.PubVal.sPubDatabase = "ClientData" + DateTime.Now.ToString("yyyyMMddHHmmss");   // a new database: loaded from Database/*.sql at first login
            Model.PubVal.sUserCard = "000001";
            Model.PubVal.sUserName = "tester";
            Model.PubVal.sLocalPC = "PC1";
            Model.PubVal.iParkingNo = 1;
        }

        public static void Init() { }
    }

    [CollectionDefinition("db", DisableParallelization = true)]
    public class DbCollection { }
}
