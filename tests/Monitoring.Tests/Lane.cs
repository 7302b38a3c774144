using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace Monitoring.Tests
{
    /// <summary>The monitoring window on a park with an entry lane (controller 1) and an exit lane (2), both at 127.0.0.1,
    /// whose UDP commands the lane controller stand-in (stubs/LaneController) answers and keeps.</summary>
    public static class Lane
    {
        static readonly string root;

        static Lane()
        {
            root = AppDomain.CurrentDomain.BaseDirectory;
            while (root != null && !File.Exists(Path.Combine(root, "stubs", "SqlServer", "run.sh"))) root = Path.GetDirectoryName(root);
            foreach (string stub in new[] { "SqlServer", "LaneController" })
                Process.Start(new ProcessStartInfo("bash", "stubs/" + stub + "/run.sh") { WorkingDirectory = root, UseShellExecute = false }).WaitForExit();
            Model.PubVal.sPubServer = "127.0.0.1";
            Model.PubVal.sPubPort = "1433";
            Model.PubVal.sPubDatabase = "Monitoring" + DateTime.Now.ToString("yyyyMMddHHmmss");
            Model.PubVal.sUserCard = "000001";
            Model.PubVal.sUserName = "tester";
            Model.PubVal.sLocalPC = "PC1";
            Model.PubVal.iParkTotalSpaces = 100;
            Sql("insert into MYVideoSet(ID,VideoIP,VideoPort,VideoType,PCName) values (1,'127.0.0.1','8131','ZNYKTY6','PC1'),(2,'127.0.0.1','8132','ZNYKTY6','PC1')");
            Sql("insert into MYGANGWEIKOUSET(PCName,IP,InOut,InOutName,CtrlNumber,XieYi,BigSmall,OpenID,OpenType,CarChannel) values ('PC1','127.0.0.1',0,'入口1',1,1,0,0,7,1),('PC1','127.0.0.1',1,'出口1',2,1,0,0,7,2)");
            Model.PubVal.iEnableNetVideo = 1;   // the lanes' plate cameras (stand-in: stubs/NativeSdk)
            Sql("insert into MYCardType(CardType,Enabled,Identifying) values ('临时车A','1','TmpA'),('月租车A','1','MthA')");
        }

        /// <summary>What the stand-in keeps for controller id at 127.0.0.1 (gate, cards, lost, display…), null when it got nothing.</summary>
        public static Newtonsoft.Json.Linq.JToken State(int id) => Newtonsoft.Json.Linq.JObject.Parse(LaneController.Ask("state 127.0.0.1/" + id))["127.0.0.1/" + id];

        /// <summary>The gate of controller id at 127.0.0.1: "open" or "shut".</summary>
        public static string Gate(int id) => (string)State(id)?["gate"] ?? "shut";

        /// <summary>Message boxes shown, answered Yes or closed.</summary>
        public static readonly List<string> Boxes = new List<string>();
        internal static UI.Parking.ParkingMonitoring window;
        /// <summary>The monitoring window, opened once as the main window opens it (the licence read is behind the tests' start).</summary>
        public static UI.Parking.ParkingMonitoring Window
        {
            get
            {
                if (window != null) return window;
                Model.PubVal.bStart = true;
                var t = new System.Windows.Forms.Timer { Interval = 100 };
                t.Tick += (s, e) =>
                {
                    foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name.Contains("MessageBox")).ToList())
                    {
                        var txt = f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                        lock (Boxes) Boxes.Add(f.Text + ":" + txt?.GetValue(f));
                        var yes = f.Controls.OfType<Button>().FirstOrDefault(b => b.DialogResult == DialogResult.Yes);
                        if (yes != null) yes.PerformClick(); else f.Close();   // confirmations are confirmed
                    }
                };
                t.Start();
                window = new UI.Parking.ParkingMonitoring(null);
                window.Show();
                Pump(() => Model.PubVal.Channels.Length == 2);
                return window;
            }
        }

        /// <summary>A plate shown to a lane's camera (stubs/NativeSdk/plate.sh); waits until the window took it.</summary>
        public static void Plate(int lane, string cph)
        {
            var w = Window;
            Process.Start(new ProcessStartInfo("bash", "stubs/NativeSdk/plate.sh 127.0.0.1 " + (8131 + lane) + " " + cph) { WorkingDirectory = root, UseShellExecute = false }).WaitForExit();
            Pump(() => false, 300);
            Pump(() => UI.CR.PubVal.LQueue.Count == 0);
            Pump(() => !Model.PubVal.OverCharge_Flag, 3000);
            Pump(() => false, 800);
        }

        /// <summary>A card shown at the reader of controller mach (stubs/LaneController/lane.py card); waits until the window took it.</summary>
        public static void Card(int mach, string card)
        {
            Process.Start(new ProcessStartInfo("python3", "stubs/LaneController/lane.py card " + mach + " " + card) { WorkingDirectory = root, UseShellExecute = false }).WaitForExit();
            Pump(() => false, 1500);
            Pump(() => !Model.PubVal.OverCharge_Flag, 3000);
        }

        /// <summary>A car in the park since 150 minutes, on the temp rule of 5 a started hour, leaving at the exit lane: its charge window.</summary>
        public static UI.Parking.ParkingChargeForm Leave(string no)
        {
            TempRule();
            Sql("insert into MYCARCOMERECORD(CardNO,CPH,CardType,InTime,InGateName,BigSmall,CarparkNO) values ('00A" + no + "','临A" + no + "','TmpA','"
                + DateTime.Now.AddMinutes(-150).ToString("yyyy-MM-dd HH:mm:ss") + "','入口1',0," + Model.PubVal.iParkingNo + ")");
            Pump(() => false, 3500);   // a lane takes a new car 3 s after the last
            LaneController.Ask("reset");
            Plate(1, "粤A" + no);
            return ChargeForm("00A" + no);
        }

        /// <summary>The charge window the exit opened for a card (or plate car's) number.</summary>
        public static UI.Parking.ParkingChargeForm ChargeForm(string card)
        {
            UI.Parking.ParkingChargeForm f = null;
            Pump(() => (f = Application.OpenForms.OfType<UI.Parking.ParkingChargeForm>().FirstOrDefault(x => Get<UI.TempModel.TempModel>(x, "Tmodel").CardNo == card)) != null);
            return f;
        }

        /// <summary>The temp rule: 5 a started hour.</summary>
        public static void TempRule()
        {
            if (Convert.ToInt32(Scalar("select count(*) from MYCHECHANGNORMALSHOUFEI where CardType='TmpA'")) == 0)
                Sql("insert into MYCHECHANGNORMALSHOUFEI(CardType,FreeMinute,TopSF,Hours,JE) select 'TmpA','0','100',h::text,h*5 from generate_series(1,24) h");
        }

        public static string Display => Get<ToolStripStatusLabel>(Window, "LblDisplay").Text;

        public static void Sql(string text)
        {
            using (var c = new System.Data.SqlClient.SqlConnection(SQLDAL.db.SQLHelper.ConnectionString))
            {
                c.Open();
                new System.Data.SqlClient.SqlCommand(text, c).ExecuteNonQuery();
            }
        }

        public static object Scalar(string text)
        {
            using (var c = new System.Data.SqlClient.SqlConnection(SQLDAL.db.SQLHelper.ConnectionString))
            {
                c.Open();
                return new System.Data.SqlClient.SqlCommand(text, c).ExecuteScalar();
            }
        }

        /// <summary>Clicks a screen's button (PerformClick does nothing on a window not shown, whose confirmations the screen takes as given).</summary>
        public static void Press(UI.ScreenForm f, string text) =>
            typeof(Button).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(f.Bar.Controls.OfType<Button>().First(b => b.Text == text), new object[] { EventArgs.Empty });

        public static void Pump(Func<bool> done, int ms = 15000)
        {
            var sw = Stopwatch.StartNew();
            while (!done() && sw.ElapsedMilliseconds < ms) { Application.DoEvents(); Thread.Sleep(10); }
        }

        public static T Get<T>(object o, string name) => (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static).GetValue(o);
    }
}
