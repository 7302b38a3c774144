using System;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using ParkingClient;
using ParkingClient.HandleDatas;
using ParkingSqlHelper;
using RabbitMQ.Client;
using Xunit;

namespace ParkingClient.Tests
{
    /// <summary>
    /// Starts the database, broker and cloud stand-ins, then the service itself, which listens on the park's queue.
    /// </summary>
    public static class Service
    {
        public const string Key = "PK000001";
        static bool started;

        public static void Start()
        {
            lock (typeof(Service))
            {
                if (started) return;
                string root = AppDomain.CurrentDomain.BaseDirectory;
                while (!Directory.Exists(Path.Combine(root, "stubs"))) root = Path.GetDirectoryName(root);
                Run(Path.Combine(root, "stubs/SqlServer/run.sh"));
                Run(Path.Combine(root, "stubs/Cloud/run.sh"));
                var conn = new ConnectionFactory { HostName = "127.0.0.1", UserName = "guest", Password = "guest" }.CreateConnection();
                try { using (var ch = conn.CreateModel()) ch.QueuePurge(Key); } catch { }
                cloudMq = conn.CreateModel();
                cloudMq.ConfirmSelect();
                // as OnStart: handlers assembled, then the service reads its settings, asks the cloud for its config,
                // opens the cloud's TCP link, starts the upload threads and its MQ receiver
                AssemblyData.InitAssemblyData();
                ParkingClienting.Instance.StartService();
                Assert.True(Until(() => ParkingClienting.Instance.mqStatus, 60));
                started = true;
            }
        }

        static void Run(string script)
        {
            var p = Process.Start(new ProcessStartInfo("bash", script) { UseShellExecute = false });
            p.WaitForExit();
        }

        public static bool Until(Func<bool> ok, int seconds = 15)
        {
            for (var end = DateTime.Now.AddSeconds(seconds); DateTime.Now < end; Thread.Sleep(200))
                try { if (ok()) return true; } catch { }
            return false;
        }

        static IModel cloudMq;

        /// <summary>Publishes a cloud command on the park's queue, as the cloud does.</summary>
        public static void Publish(object msg)
        {
            lock (cloudMq)
            {
                cloudMq.BasicPublish("AMQP default", Key, null, Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(msg)));
                cloudMq.WaitForConfirmsOrDie(TimeSpan.FromSeconds(10));
            }
        }

        /// <summary>Sends a command down the cloud's TCP link into the service's receive path and returns its reply.</summary>
        public static JObject Command(object msg)
        {
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            using (var client = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp))
            {
                client.Connect((IPEndPoint)l.LocalEndpoint);
                using (var cloud = l.AcceptSocket())
                {
                    l.Stop();
                    ParkingClienting.Instance.SetupRecieveCallback(client);
                    var body = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(new { sessionId = "s1", terminalId = Key, sessionPullMsg = JsonConvert.SerializeObject(msg) }));
                    cloud.Send(new[] { (byte)(body.Length >> 8), (byte)body.Length }.Concat(body).ToArray());
                    cloud.ReceiveTimeout = 30000;
                    var head = new byte[3];
                    cloud.Receive(head);
                    var buf = new byte[(head[0] << 8 | head[1]) - 1];
                    for (int n = 0; n < buf.Length;) n += cloud.Receive(buf, n, buf.Length - n, SocketFlags.None);
                    return JObject.Parse(Encoding.UTF8.GetString(buf));
                }
            }
        }

        public static DataTable Query(string sql, params object[] args)
        {
            var cmd = new SqlCommand(sql);
            for (int i = 0; i < args.Length; i++) cmd.Parameters.AddWithValue("@p" + i, args[i]);
            using (var conn = new SqlConnection(DbHelper.ConnectionString))
            {
                cmd.Connection = conn;
                var dt = new DataTable();
                new SqlDataAdapter(cmd).Fill(dt);
                return dt;
            }
        }

        public static string Cloud(string name)
        {
            using (var wc = new WebClient { Encoding = Encoding.UTF8 }) return wc.DownloadString("http://127.0.0.1:18080/_cloud/" + name);
        }

        /// <summary>Sends a command from the cloud stand-in down its TCP link to the service logged in last, and returns the reply.</summary>
        public static JObject CloudCommand(object msg)
        {
            using (var wc = new WebClient { Encoding = Encoding.UTF8 }) return JObject.Parse(wc.UploadString("http://127.0.0.1:18080/_cloud/command", JsonConvert.SerializeObject(new { key = Key, msg, timeout = 30 })));
        }

        /// <summary>How many services listen on the park's queue.</summary>
        public static uint Consumers() { lock (cloudMq) return cloudMq.ConsumerCount(Key); }
    }
}
