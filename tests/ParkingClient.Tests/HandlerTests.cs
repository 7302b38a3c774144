using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Net.Sockets;
using Newtonsoft.Json.Linq;
using ParkingSqlHelper;
using Xunit;
using static ParkingClient.Tests.Service;

namespace ParkingClient.Tests
{
    /// <summary>Stops the service the tests started, by its own OnStop, so that its threads end with the run.</summary>
    public class StopService : IDisposable
    {
        /// <summary>
        /// OnStop is non-public, so it is looked up by reflection and invoked on the shared
        /// ParkingClienting.Instance, the same object Start started.
        /// </summary>
        public void Dispose() { typeof(ParkingClienting).GetMethod("OnStop", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(ParkingClienting.Instance, null); }
    }

    /// <summary>
    /// xUnit creates one StopService for this class and disposes it after the class's last test, so
    /// the service stops only once every test here has run.
    /// </summary>
    public class HandlerTests : IClassFixture<StopService>
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so this runs before every test; after the
        /// first successful start, Start returns at once on its started flag.
        /// </summary>
        public HandlerTests() { Start(); }

        /// <summary>
        /// A new order number for each test, so the CardNO and orderNo lookups below match only
        /// this test's rows and not those left by earlier runs.
        /// </summary>
        static string Order() { return "T" + DateTime.Now.Ticks; }
        /// <summary>
        /// The 24-hour "yyyy-MM-dd HH:mm:ss" form that the commands' time fields carry.
        /// </summary>
        static string Time() { return DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"); }

        [Fact]
        public void PulledOrdersEnterChangePlateAndLeave()
        {
            string o = Order();
            // The entry record stores the order number in CardNO, which is how every lookup below
            // finds this car.
            Publish(new { actionName = "PullEnterCar", key = Key, carNo = "粤A12345", orderNo = o, enterTime = Time(), carType = "3651", gateName = "入口1", operatorName = "云平台" });
            Assert.True(Until(() => Query("select * from MYCARCOMERECORD where CardNO=@p0", o).Rows.Count == 1));
            // carTypeNo is empty, so only the plate changes; the poll below waits for CPH to turn
            // into the new plate.
            Publish(new { actionName = "PullUpdateCarNo", key = Key, orderNo = o, newCarNo = "粤B54321", carTypeNo = "" });
            Assert.True(Until(() => Query("select CPH from MYCARCOMERECORD where CardNO=@p0", o).Rows[0]["CPH"].ToString() == "粤B54321"));
            // After the exit, zh_OutCar gets a row keyed by orderNo; the entry record is checked
            // only once that row has appeared, without a poll of its own.
            Publish(new { actionName = "PullOutCar", key = Key, carNo = "粤B54321", orderNo = o, outTime = Time(), carType = "3651", gateName = "出口1", operatorName = "云平台", totalAmount = "5", payType = "1" });
            Assert.True(Until(() => Query("select * from zh_OutCar where orderNo=@p0", o).Rows.Count == 1));
            Assert.Equal(0, Query("select * from MYCARCOMERECORD where CardNO=@p0", o).Rows.Count);
            // The cloud's car type 3651 is written to the exit record as the local type TmpA.
            Assert.Equal("TmpA", Query("select CardType from MYCARGOOUTRECORD where CardNO=@p0", o).Rows[0][0].ToString());
        }

        [Fact]
        public void ExitScanPaymentThatFailsLeavesTheCarInThePark()
        {
            // a car in the park whose order the platform does not know: the payment notice is refused
            string o = Order();
            // The car is put in the park directly, an hour ago, with its order number as both
            // CardNO and CPH, so no cloud order exists for it.
            Query("insert into MYCARCOMERECORD(CardNO,CPH,CardType,InTime,InGateName,BigSmall) values(@p0,@p0,'TmpA',@p1,'入口1',0); select 1", o, DateTime.Now.AddHours(-1));
            var r = Command(new { actionName = "OnlinePayment", key = Key, orderNo = o, paidAmount = "5", receAmount = "5", payTime = Time(), payType = "79001", payOrderNo = "P" + o, payScene = "4", ctlNo = "99" });
            // sessionMsg is itself a JSON string and is parsed a second time; result 0 goes with
            // the car still parked and no zh_OutCar row.
            Assert.Equal(0, (int)JObject.Parse((string)r["sessionMsg"])["result"]);
            Assert.Equal(1, Query("select * from MYCARCOMERECORD where CardNO=@p0", o).Rows.Count);
            Assert.Equal(0, Query("select * from zh_OutCar where orderNo=@p0", o).Rows.Count);
        }

        [Fact]
        public void NewEntryIsUploadedToTheCloud()
        {
            string o = Order();
            // synflag 0 marks the entry as not yet uploaded; the upload thread picks it up on its
            // own, without any command.
            Query("insert into zh_EnterCar(orderNo,carNo,carType,enterTime,gateName,operatorName,synflag,imgflag) values(@p0,'粤U1','3651',@p1,'入口1','值班',0,0); select 1", o, DateTime.Now);
            Assert.True(Until(() => Cloud("EnterCar").Contains(o), 30));
            Assert.True(Until(() => Query("select synflag from zh_EnterCar where orderNo=@p0", o).Rows[0][0].ToString() == "1"));
        }

        [Fact]
        public void LockAndUnlockMarkTheEntry()
        {
            string o = Order();
            Publish(new { actionName = "PullEnterCar", key = Key, carNo = "粤A7", orderNo = o, enterTime = Time(), carType = "3651", gateName = "入口1", operatorName = "云平台" });
            // Publish waits for the broker's confirm before returning, so the lock is queued after
            // the entry.
            Publish(new { actionName = "LockCar", key = Key, orderNo = o });
            Assert.True(Until(() => Query("select lockstuat from zh_EnterCar where orderNo=@p0", o).Rows[0][0].ToString() == "1"));
            Publish(new { actionName = "UnlockCar", key = Key, orderNo = o });
            Assert.True(Until(() => Query("select lockstuat from zh_EnterCar where orderNo=@p0", o).Rows[0][0].ToString() == "0"));
        }

        [Fact]
        public void CouponIsKeptForTheParkedCar()
        {
            string o = Order();
            Publish(new { actionName = "PullEnterCar", key = Key, carNo = "粤A8", orderNo = o, enterTime = Time(), carType = "3651", gateName = "入口1", operatorName = "云平台" });
            // The coupon message carries no plate; the carNo checked below comes from the parked
            // car that holds this order number.
            Publish(new { actionName = "CouponPull", key = Key, orderNo = o, couponType = "1", couponValue = "3", invalidTime = DateTime.Now.AddDays(1).ToString("yyyy-MM-dd HH:mm:ss"), couponKey = "C" + o, merchantId = "M1", merchantName = "商户", couponStatus = "1" });
            Assert.True(Until(() => Query("select carNo from zh_Coupon where couponId=@p0", "C" + o).Rows[0][0].ToString() == "粤A8"));
        }

        [Fact]
        public void MonthCarIssueWritesTheCard()
        {
            // The remainder is not padded, so the plate can be shorter than five digits, e.g. a
            // remainder of 42 gives "粤M42".
            string car = "粤M" + DateTime.Now.Ticks % 100000;
            Publish(new { actionName = "MthCarIssuePush", key = Key, carNo = car, carType = "3652", userNo = "", beginTime = Time(), endTime = DateTime.Now.AddMonths(1).ToString("yyyy-MM-dd HH:mm:ss"), iusseTime = Time() });
            // The cloud's type 3652 is stored on the issued card as the local type MthA.
            Assert.True(Until(() => Query("select CarCardType from MYFAXINGSSUE where CPH=@p0", car).Rows[0][0].ToString() == "MthA"));
        }

        [Fact]
        public void GateCommandForUnknownLaneIsRefused()
        {
            // No lane has controller number 99, so the command is refused in its reply text.
            var r = Command(new { actionName = "OpenGate", key = Key, ctrlNo = "99" });
            Assert.Contains("机号不正确", (string)r["sessionMsg"]);
        }

        [Fact]
        public void PlatformConfigIsSaved()
        {
            string name = "车场" + DateTime.Now.Ticks;
            // The park name is unique to this run, so an earlier run's sParkName value cannot
            // satisfy the wait below.
            Publish(new { actionName = "PushOfflineMiddlwareSystemConfig", key = Key, ParkingName = name, wxAppID = "wx01", picUpload = "0", mqIp = "127.0.0.1", mqPort = "5672", parkUser = "guest", parkPassword = "guest", tcpIp = "127.0.0.1", tcpPort = "18081" });
            Assert.True(Until(() => Query("select SetValue from zh_SystemParameter where SetName='sParkName'").Rows[0][0].ToString() == name));
            // the scan-pay row is written after the parameters, so it is awaited as well
            Assert.True(Until(() => Query("select WXAppID from MyScanCodePay").Rows[0][0].ToString() == "wx01"));
        }

        [Fact]
        public void AdvertIsStoredAndCached()
        {
            string text = "广告" + DateTime.Now.Ticks;
            // through the service's own TCP receive path: a message on the queue may reach another service listening there
            Command(new { actionName = "PushAdvert", key = Key, laneCtrlNo = "7", advertStatus = "1", advertType = 1, content = text });
            Assert.True(Until(() => Query("select * from zh_Advert where CtrlNo=7 and stringContent=@p0", text).Rows.Count == 1));
            // Checked without a poll, once the table row exists: the timed advert task's in-memory
            // cache must hold the same lane and text.
            Assert.Contains(Advert.TimedTaskAdvert.AdvertModelCache, a => a.CtrlNo == 7 && a.stringContent == text);
        }

        [Fact]
        public void CloudEnteredAndUpdatedCarIsPricedByOrderPrice()
        {
            // D5 pads the remainder to five digits, e.g. 42 gives "粤P00042"; the entry is two
            // hours back so the order has time to price.
            string o = Order(), car = "粤P" + (DateTime.Now.Ticks % 100000).ToString("D5");
            // Command returns after the handler has run, so the next line reads the entry record
            // without waiting.
            Command(new { actionName = "PullEnterCar", key = Key, carNo = car, orderNo = o, enterTime = DateTime.Now.AddHours(-2).ToString("yyyy-MM-dd HH:mm:ss"), carType = "3651", gateName = "入口1", operatorName = "云平台" });
            Assert.Equal("TmpA", Query("select CardType from MYCARCOMERECORD where CardNO=@p0", o).Rows[0][0].ToString());
            Command(new { actionName = "PullUpdateCarNo", key = Key, orderNo = o, newCarNo = car, carTypeNo = "3651" });
            Assert.Contains("获取价格成功", (string)Command(new { actionName = "OrderPrice", key = Key, orderNo = o })["sessionMsg"]);
        }

        [Fact]
        public void ReservationIsTakenOnceTheParkEnablesIt()
        {
            // the park's station settings, as the client saves them; SysnParkData switches reservations on them
            Query("delete from MYCHECHANGXITONGSET where PCName=@p0; insert into MYCHECHANGXITONGSET(PCName,bStartReservation) values(@p0,0); select 1", "ParkingClientTest");
            // Each call first sets the park's reservation switch through SysnParkData, then asks
            // for a space for an arrival one to two hours ahead under a new order number, and
            // returns the reply text.
            Func<string, string> reserve = on =>
            {
                Command(new { actionName = "SysnParkData", key = Key, reserveStatus = on });
                return (string)Command(new { actionName = "ReserveParkSpace", key = Key, carNo = "粤R12345", orderNo = Order(), arriveTime = DateTime.Now.AddHours(1).ToString("yyyy-MM-dd HH:mm:ss"), arriveEndTime = DateTime.Now.AddHours(2).ToString("yyyy-MM-dd HH:mm:ss") })["sessionMsg"];
            };
            // Switched off first and then on; the same plate is refused and then booked.
            Assert.Contains("线下未启用预约功能", reserve("0"));
            Assert.Contains("车位预定成功", reserve("1"));
        }

        [Fact]
        public void MiddlewareStartsUnderMonoServiceUpgradesBesideItselfAndStops()
        {
            // StartMiddleware here starts the service beside the tests (ParkingClient.exe) under mono-service
            string dir = AppDomain.CurrentDomain.BaseDirectory, name = "upg-" + DateTime.Now.Ticks, store = Path.Combine(dir, "OssStore", "upg");
            // The queue's consumer count before the start; the started process must add exactly
            // one consumer and remove it again on stop.
            uint listening = Consumers();
            Assert.Contains("启动中间件受理成功", Command(new { actionName = "StartMiddleware", key = Key })["sessionMsg"].ToString());
            int pid = 0;
            // int.Parse throws until the lock file holds a number, and Until swallows those throws
            // and retries; the assignment keeps the process id for the checks and cleanup below.
            Assert.True(Until(() => (pid = int.Parse(File.ReadAllText(Path.Combine(dir, "ParkingClient.lock")))) > 0));
            try
            {
                Assert.True(Until(() => Consumers() == listening + 1, 60));
                Directory.CreateDirectory(store);
                // The archive is named without an extension and holds one entry, name.txt, with
                // the text "new".
                using (var zip = new ZipArchive(File.Create(Path.Combine(store, name)), ZipArchiveMode.Create))
                using (var w = new StreamWriter(zip.CreateEntry(name + ".txt").Open())) w.Write("new");
                // the cloud's link now reaches the started service, which unpacks the upgrade into its own folder
                CloudCommand(new { actionName = "UpgradeClient", key = Key, upgradeUrl = "http://upg.oss-cn-hangzhou.aliyuncs.com/" + name + "?Expires=1", upgradeVersion = "1.0.1" });
                // The upgrade has been applied when name.txt appears in the base directory, within
                // 30 s.
                Assert.True(Until(() => File.Exists(Path.Combine(dir, name + ".txt")), 30));
                Assert.Contains("停止中间件受理成功", CloudCommand(new { actionName = "StopMiddleware", key = Key })["sessionMsg"].ToString());
                // The process counts as gone once its /proc entry disappears, a check that only
                // works where /proc exists.
                Assert.True(Until(() => !Directory.Exists("/proc/" + pid), 60));
                Assert.Equal(listening, Consumers());
            }
            finally
            {
                // A process still alive is killed; File.Delete does not throw for a file that does
                // not exist, so each path is removed without checks.
                if (Directory.Exists("/proc/" + pid)) System.Diagnostics.Process.GetProcessById(pid).Kill();
                foreach (string f in new[] { Path.Combine(store, name), Path.Combine(dir, name + ".zip"), Path.Combine(dir, name + ".txt") }) File.Delete(f);
            }
        }

        [Fact]
        public void CommandForAnotherParkIsRefused()
        {
            // XX000000 is not the park's key; here sessionMsg is an object with a msg field, not a
            // string.
            var r = Command(new { actionName = "PushAdvert", key = "XX000000", laneCtrlNo = "7", advertType = 1 });
            Assert.Equal("停车场Key不存在", (string)r["sessionMsg"]["msg"]);
        }

        [Fact]
        public void ParkSpaceLeavesOutTheCarsInThePark()
        {
            string o = Order();
            Publish(new { actionName = "PullEnterCar", key = Key, carNo = "粤A9", orderNo = o, enterTime = Time(), carType = "3651", gateName = "入口1", operatorName = "云平台" });
            Assert.True(Until(() => Query("select * from MYCARCOMERECORD where CardNO=@p0", o).Rows.Count == 1));
            var space = JObject.Parse((string)Command(new { actionName = "ParkSpace", key = Key })["sessionMsg"])["data"];
            int parked = Convert.ToInt32(Query("select count(*) from MYCARCOMERECORD").Rows[0][0]);
            // The free count must equal the total less every entry record in the table, whichever
            // test or run wrote it.
            Assert.Equal((int)space["total_spaces"] - parked, (int)space["remai_spaces"]);
        }

        [Fact]
        public void ReconnectEndsTheUploadThreadThatWasBusy()
        {
            // thrOrderPost is private and read by reflection; the wait covers a start that has not
            // yet created the thread.
            var field = typeof(ParkingClienting).GetField("thrOrderPost", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
            Assert.True(Until(() => field.GetValue(ParkingClienting.Instance) != null, 60));
            var old = (System.Threading.Thread)field.GetValue(ParkingClienting.Instance);
            // monthly cars and their payments to upload, one each HttpPostIntervalTime: the upload thread stays busy for seconds
            string run = "粤Q" + DateTime.Now.ToString("mmss");
            // Fifty plates, run plus 00 to 49, where run is built from the current minutes and
            // seconds, e.g. "粤Q0712" gives "粤Q071200"; each gets a monthly car and a charge, both
            // unsent.
            for (int i = 0; i < 50; i++)
                Query("insert into zh_MthCar(carNo,carType,stuat,synflag) values(@p0,'3652',1,0); insert into zh_MthCarCharge(carNo,chargeMoney,carType,synflag) values(@p0,100,'3652',0); select 1", run + i.ToString("D2"));
            try
            {
                // Once one row is marked sent, the thread is mid-backlog when the reconnect below
                // starts.
                Assert.True(Until(() => Query("select * from zh_MthCar where carNo like @p0 and synflag=1", run + "%").Rows.Count > 0, 30));
                // a reconnect, as the heartbeat check starts one
                ParkingClienting.Instance.StartService();
                // A reconnect stores a new thread object, and the old one must then end within 30
                // s, not keep uploading beside it.
                Assert.True(Until(() => field.GetValue(ParkingClienting.Instance) != old, 30));
                Assert.True(Until(() => !old.IsAlive, 30));
            }
            finally
            {
                // what is left to upload is marked sent, so that no later service finds a backlog
                Query("update zh_MthCar set synflag=1 where carNo like @p0; update zh_MthCarCharge set synflag=1 where carNo like @p0; select 1", run + "%");
            }
        }

        [Fact]
        public void FailedImageUploadMarksTheEntryFailed()
        {
            string o = Order();
            // synflag 1 with imgflag 0: the entry is uploaded but its picture is not.
            Query("insert into zh_EnterCar(orderNo,carNo,carType,enterTime,gateName,operatorName,synflag,imgflag) values(@p0,'粤U2','3651',@p1,'入口1','值班',1,0); select 1", o, DateTime.Now);
            // what OrderImagePost hands over when the picture is missing
            ParkingClienting.Instance.UploadImageResult(new List<PicInfo> { new PicInfo { OrderNo = o, InOut = 3, Flag = 2, imgUrl = "", Msg = "图片不存在" } });
            Assert.Equal("2", Query("select imgflag from zh_EnterCar where orderNo=@p0", o).Rows[0][0].ToString());
        }

        [Fact]
        public void StartThatFailsIsRetriedUntilItConnects()
        {
            var field = typeof(ParkingClienting).GetField("thrOrderPost", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
            Assert.True(Until(() => field.GetValue(ParkingClienting.Instance) != null, 60));
            // a park size that is no number makes the start throw; a cloud address nobody answers makes it fail to connect
            foreach (var fault in new[] { new[] { "iParkTotalSpaces", "x" }, new[] { "UrlAPI", "http://127.0.0.1:1/api/" } })
            {
                var old = field.GetValue(ParkingClienting.Instance);
                var was = Query("select SetValue from zh_SystemParameter where SetName=@p0", fault[0]);
                // The statement is chosen by whether the parameter exists, so the finally can
                // restore the old value or delete the row it inserted.
                string set = was.Rows.Count > 0 ? "update zh_SystemParameter set SetValue=@p1 where SetName=@p0; select 1" : "insert into zh_SystemParameter(SetName,SetValue) values(@p0,@p1); select 1";
                Query(set, fault[0], fault[1]);
                // -1 marks the start not yet reached; the comment below explains why its change
                // means the fault was met.
                Parkpubvarable.FreeMinTime = -1;
                try
                {
                    ParkingClienting.Instance.StartService();
                    // FreeMinTime is read after UrlAPI and just before the park size: this start meets the fault
                    Assert.True(Until(() => Parkpubvarable.FreeMinTime != -1));
                }
                finally
                {
                    if (was.Rows.Count > 0) Query(set, fault[0], was.Rows[0][0]);
                    else Query("delete from zh_SystemParameter where SetName=@p0; select 1", fault[0]);
                }
                // Compared with the thread from before this iteration: a new one shows a retry
                // went through once the setting was restored.
                Assert.True(Until(() => field.GetValue(ParkingClienting.Instance) != old, 30));
            }
        }

        [Fact]
        public void LinkClosedByTheCloudIsClosed()
        {
            // Port 0 lets the system choose a free port; only the one connection is accepted
            // before the listener stops.
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            using (var client = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp))
            {
                client.Connect((IPEndPoint)l.LocalEndpoint);
                // the cloud closes the link: the receive ends with no bytes and is not re-armed on it
                l.AcceptSocket().Close();
                l.Stop();
                // The receive is armed after the peer has already closed, so it ends at once with
                // no bytes.
                ParkingClienting.Instance.SetupRecieveCallback(client);
                // Connected only turns false after the service closes the socket, so this waits up
                // to 5 s for that.
                Assert.True(Until(() => !client.Connected, 5));
            }
        }

        [Fact]
        public void UnknownCommandIsAnsweredAsUnknown()
        {
            // An actionName with no handler gets the plain reply text 未知命令.
            var r = Command(new { actionName = "NoSuchCommand", key = Key });
            Assert.Equal("未知命令", (string)r["sessionMsg"]);
        }
    }
}
