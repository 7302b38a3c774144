using System.Diagnostics;
using System.IO;
using Newtonsoft.Json.Linq;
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
            // xUnit builds a new instance per test, so the script runs, and is waited for, before
            // every test.
            Process.Start(new ProcessStartInfo("bash", Path.Combine(root, "stubs/LaneController/run.sh")) { UseShellExecute = false }).WaitForExit();
        }

        [Fact]
        public void OpenGateOpensTheLaneControllersGate()
        {
            Query("delete from MYGANGWEIKOUSET where CtrlNumber=41; insert into MYGANGWEIKOUSET(PCName,IP,InOut,InOutName,CtrlNumber,OpenID,XieYi,TempOut,BigSmall,VideoCardID) values ('PC1','127.0.0.2',1,'出口9',41,41,1,0,0,0); select 1");
            var r = Command(new { actionName = "OpenGate", key = Key, ctrlNo = "41" });
            Assert.Contains("开闸成功", (string)r["sessionMsg"]);
            Assert.Contains("\"gate\": \"open\"", LaneController.Ask("state 127.0.0.2/41"));   // what the lane controller stand-in keeps
        }

        [Fact]
        public void GateStatusReadsTheOpenGateAndTheCarOnTheLoop()
        {
            // Unlike lane 41, TempOut is 1 here, which makes opening depend on a car on the loop.
            Query("delete from MYGANGWEIKOUSET where CtrlNumber=42; insert into MYGANGWEIKOUSET(PCName,IP,InOut,InOutName,CtrlNumber,OpenID,XieYi,TempOut,BigSmall,VideoCardID) values ('PC1','127.0.0.2',1,'出口10',42,42,1,1,0,0); select 1");
            // The car is taken off the loop first, so the first OpenGate must be refused.
            LaneController.Ask("car 42 off");
            Assert.DoesNotContain("开闸成功", (string)Command(new { actionName = "OpenGate", key = Key, ctrlNo = "42" })["sessionMsg"]);   // TempOut 1: no car, no opening
            LaneController.Ask("car 42 on");
            Assert.Contains("开闸成功", (string)Command(new { actionName = "OpenGate", key = Key, ctrlNo = "42" })["sessionMsg"]);
            var state = JObject.Parse((string)Command(new { actionName = "GateStatus", key = Key, ctrlNo = "42" })["sessionMsg"])["data"];
            // Both states read 1 only after the car is on the loop and the gate has opened.
            Assert.Equal(1, (int)state["gateState"]);
            Assert.Equal(1, (int)state["groundState"]);
        }
    }
}
