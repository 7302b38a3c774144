using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using Xunit;
using static ParkingClient.Tests.Service;

namespace ParkingClient.Tests
{
    public class LaneControllerTests
    {
        public LaneControllerTests()
        {
            Start();
            string root = System.AppDomain.CurrentDomain.BaseDirectory;
            while (!Directory.Exists(Path.Combine(root, "stubs"))) root = Path.GetDirectoryName(root);
            Process.Start(new ProcessStartInfo("bash", Path.Combine(root, "stubs/LaneController/run.sh")) { UseShellExecute = false }).WaitForExit();
        }

        [Fact]
        public void OpenGateOpensTheLaneControllersGate()
        {
            Query("delete from MYGANGWEIKOUSET where CtrlNumber=41; insert into MYGANGWEIKOUSET(PCName,IP,InOut,InOutName,CtrlNumber,OpenID,XieYi,TempOut,BigSmall,VideoCardID) values ('PC1','127.0.0.2',1,'出口9',41,41,1,0,0,0); select 1");
            var r = Command(new { actionName = "OpenGate", key = Key, ctrlNo = "41" });
            Assert.Contains("开闸成功", (string)r["sessionMsg"]);
            using (var c = new UdpClient())   // what the lane controller stand-in keeps
            {
                c.Client.ReceiveTimeout = 3000;
                byte[] q = Encoding.UTF8.GetBytes("state 127.0.0.2/41");
                c.Send(q, q.Length, new IPEndPoint(IPAddress.Loopback, 1007));
                var ep = new IPEndPoint(IPAddress.Any, 0);
                Assert.Contains("\"gate\": \"open\"", Encoding.UTF8.GetString(c.Receive(ref ep)));
            }
        }
    }
}
