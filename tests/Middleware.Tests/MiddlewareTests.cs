/*
 * Calls the ParkingBll classes with the JSON-returning strings the cloud side uses, then reads the
 * affected tables with parameterised queries to check what was written. Start, whose result is
 * kept in started, runs the stubs/SqlServer/run.sh script from the nearest directory holding stubs
 * and points Parkpubvarable at a newly named database with parkKey PK000001; that directory is
 * reused later to start the cloud script. Most tests push entries, exits, month passes or charge
 * rules and then read prices or rows, and PushRules and Segment build the rule JSON several of
 * them share. Tests that change static Parkpubvarable settings restore them in finally blocks.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Newtonsoft.Json.Linq;
using ParkingBll;
using ParkingSqlHelper;
using Xunit;

// Goes through ParkingBll the way the ParkingClient service does, against the SQL Server stand-in.
public class MiddlewareTests
{
    const string Key = "PK000001";
    static readonly object started = Start();

    static object Start()
    {
        string root = AppDomain.CurrentDomain.BaseDirectory;
        while (!Directory.Exists(Path.Combine(root, "stubs"))) root = Path.GetDirectoryName(root);
        var p = Process.Start(new ProcessStartInfo("bash", "stubs/SqlServer/run.sh") { WorkingDirectory = root, UseShellExecute = false });
        p.WaitForExit();
        Parkpubvarable.sPubServer = "127.0.0.1";
        Parkpubvarable.sPubDatabase = "middleware" + DateTime.Now.ToString("yyyyMMddHHmmss"); // a new database gets Database/*.sql
        Parkpubvarable.parkKey = Key;
        return root;
    }

    static JObject J(string json) { return JObject.Parse(json); }

    static DataTable Rows(string sql, string no) { return DbHelper.GetTable(sql, new[] { new SqlParameter("@no", no) }); }

    /// <summary>
    /// The time minutesAgo before now, as text; a negative value gives a future time, so Now(-60)
    /// is an hour ahead.
    /// </summary>
    static string Now(int minutesAgo) { return DateTime.Now.AddMinutes(-minutesAgo).ToString("yyyy-MM-dd HH:mm:ss"); }

    [Fact]
    public void CloudEntryAndExitRecordsMoveTheCarOutOfThePark()
    {
        var bll = new enterCarBll();
        // The entry returns result 1 and stores the car in MYCARCOMERECORD with the order number
        // as CardNO.
        Assert.Equal(1, (int)J(bll.pullEnterCar(Key, "云A10001", "ORD-IO-1", Now(30), "TmpA", "入口1", "张三"))["result"]);
        Assert.Equal("云A10001", Rows("select CPH from MYCARCOMERECORD where CardNO=@no", "ORD-IO-1").Rows[0]["CPH"]);

        // The exit, with 5 as the paid amount, removes the in-park row and writes an exit record
        // holding SFJE 5 and the exit gate.
        Assert.Equal(1, (int)J(bll.pullOutCar(Key, "云A10001", "ORD-IO-1", Now(0), "TmpA", "出口1", "李四", "5", "79001"))["result"]);
        Assert.Empty(Rows("select CPH from MYCARCOMERECORD where CardNO=@no", "ORD-IO-1").Rows.Cast<DataRow>());
        DataRow o = Rows("select * from MYCARGOOUTRECORD where CardNO=@no", "ORD-IO-1").Rows[0];
        Assert.Equal(5m, Convert.ToDecimal(o["SFJE"]));
        Assert.Equal("出口1", o["OutGateName"]);
    }

    // TmpA: 15 free minutes, 2 per started hour, at most 20 a day.
    static string PushRules()
    {
        // Hour amounts are min(2h, 20): h1 is 2, h3 is 6, and h10 and every later hour are 20.
        string rules = "{\"freeMinute\":\"15\",\"maxCost\":\"20\",\"calFree\":\"0\"," +
            string.Join(",", Enumerable.Range(1, 24).Select(h => "\"h" + h + "\":\"" + Math.Min(h * 2, 20) + "\"")) + "}";
        return new tempChargeRules().pullTempChargeRules(Key, "3651", "5701", rules);
    }

    [Fact]
    public void TemporaryCarPaysTheHourAmountOfThePushedChargeRules()
    {
        Assert.Equal(1, (int)J(PushRules())["result"]);
        new enterCarBll().pullEnterCar(Key, "云A10002", "ORD-FEE-1", Now(150), "TmpA", "入口1", "");

        JObject price = J(new getCarPriceBll().orderToGetprice(Key, "ORD-FEE-1"));
        Assert.Equal(1, (int)price["result"]);
        Assert.Equal("6.00", (string)price["data"]["total_value"]); // 2 h 30 min: third hour's amount

        new enterCarBll().pullEnterCar(Key, "云A10003", "ORD-FEE-2", Now(10), "TmpA", "入口1", "");
        Assert.Equal("0.00", (string)J(new getCarPriceBll().orderToGetprice(Key, "ORD-FEE-2"))["data"]["total_value"]); // within free minutes
    }

    [Fact]
    public void FreeMinutePriceOfAVisitorCarKeepsItsVisitPeriodAndTheFreeMinutes()
    {
        PushRules();
        var bll = new enterCarBll();
        // visit period covering the whole stay: nothing to pay
        bll.pullEnterCar(Key, "云V30001", "ORD-VIS-1", Now(150), "TmpA", "入口1", "");
        Rows("insert into zh_VisitorVehicle(carNo,beginTime,endTime) values(@no,'" + Now(200) + "','" + Now(-60) + "'); select 1", "云V30001");
        Assert.Equal("0.00", (string)J(new getCarPriceBll().orderFreeMinGetprice(Key, "ORD-VIS-1", 30))["data"]["total_value"]);
        // visit period of an earlier day: priced like any car, 30 free minutes off 2 h 30 min
        bll.pullEnterCar(Key, "云V30002", "ORD-VIS-2", Now(150), "TmpA", "入口1", "");
        Rows("insert into zh_VisitorVehicle(carNo,beginTime,endTime) values(@no,'" + Now(60 * 72) + "','" + Now(60 * 48) + "'); select 1", "云V30002");
        // 2 h 30 min less 30 free minutes leaves 2 h, whose rule amount h2 is 4, giving 4.00.
        Assert.Equal("4.00", (string)J(new getCarPriceBll().orderFreeMinGetprice(Key, "ORD-VIS-2", 30))["data"]["total_value"]);
    }

    [Fact]
    public void MonthCarOfTypeEWithoutInParkRecordIsPricedAsMonthCar()
    {
        PushRules();
        Assert.Equal(1, (int)J(new mthCarIssuePushBll().mthCarIssuePush(Key, "云M20005", "MthE", "孙八", Now(60 * 24 * 10), DateTime.Now.AddDays(20).ToString("yyyy-MM-dd"), Now(60 * 24 * 10)))["result"]);
        // The entry uses card type 3661 rather than MthE, and its in-park row is then deleted,
        // leaving only the pass issued above to price the order; the total is read as a numeric
        // zero.
        new enterCarBll().pullEnterCar(Key, "云M20005", "ORD-MTH-E", Now(90), "3661", "入口1", "");
        Rows("delete from MYCARCOMERECORD where CardNO=@no; select 1", "ORD-MTH-E");
        JObject price = J(new getCarPriceBll().orderToGetprice(Key, "ORD-MTH-E"));
        Assert.Equal(1, (int)price["result"]);
        Assert.Equal(0m, (decimal)price["data"]["total_value"]);
    }

    static string Segment(string section2)
    {
        string s1 = "{\"beginTime\":\"08:00\",\"minute\":\"60\",\"charge\":\"2\",\"maxCost\":\"10\",\"startMinute\":\"30\",\"startCost\":\"1\"}";
        // Builds a segmented rule with a 12.5 cap; when section2 is null it is left out, which the
        // test later pushes as a bad rule.
        return "{\"freeMinute\":\"15\",\"maxCost\":\"12.5\",\"calFree\":\"0\",\"split\":\"0\",\"section1\":" + s1 + (section2 == null ? "" : ",\"section2\":" + section2) + "}";
    }

    [Fact]
    public void DecimalCapIsSavedAndABadSegmentPushKeepsTheOldRules()
    {
        // xsd is static, so its old value is saved here and restored in finally.
        int xsd = Parkpubvarable.xsd;
        Parkpubvarable.xsd = 1; // amounts kept in tenths
        try
        {
            string rules = "{\"freeMinute\":\"15\",\"maxCost\":\"12.5\",\"calFree\":\"0\"," +
                string.Join(",", Enumerable.Range(1, 24).Select(h => "\"h" + h + "\":\"" + Math.Min(h * 2, 12.5) + "\"")) + "}";
            Assert.Equal(1, (int)J(new tempChargeRules().pullTempChargeRules(Key, "3650", "5701", rules))["result"]);
            // With tenths kept, the 12.5 cap comes back as 125 from TopSF of the rules saved as
            // TmpB.
            Assert.Equal(125, Convert.ToInt32(Rows("select max(TopSF) from MYCHECHANGNORMALSHOUFEI where CardType=@no", "TmpB").Rows[0][0]));

            string section2 = "{\"beginTime\":\"20:00\",\"minute\":\"60\",\"charge\":\"1\",\"maxCost\":\"5\",\"startMinute\":\"30\",\"startCost\":\"1\"}";
            Assert.Equal(1, (int)J(new tempChargeRules().pullTempChargeRules(Key, "3649", "5702", Segment(section2)))["result"]);
            // The saved TmpC rows are kept so their count can be compared after the two bad
            // pushes.
            DataTable saved = Rows("select Hours, JE, TopSF from MYCHECHANGNORMALSHOUFEI where CardType=@no order by Hours", "TmpC");
            Assert.Equal(125, Convert.ToInt32(saved.Rows[0]["TopSF"]));
            // A push without section2 and one with a non-numeric charge both return result 0, and
            // TmpC keeps as many rows as before.
            Assert.Equal(0, (int)J(new tempChargeRules().pullTempChargeRules(Key, "3649", "5702", Segment(null)))["result"]);
            Assert.Equal(0, (int)J(new tempChargeRules().pullTempChargeRules(Key, "3649", "5702", Segment(section2.Replace("\"charge\":\"1\"", "\"charge\":\"一元\""))))["result"]);
            Assert.Equal(saved.Rows.Count, Rows("select Hours from MYCHECHANGNORMALSHOUFEI where CardType=@no", "TmpC").Rows.Count);
        }
        finally { Parkpubvarable.xsd = xsd; }
    }

    [Fact]
    public void MonthCarPaysNothingWhileValidAndIsChargedAfterExpiry()
    {
        PushRules();
        var push = new mthCarIssuePushBll();
        Assert.Equal(1, (int)J(push.mthCarIssuePush(Key, "云M20001", "MthA", "王五", Now(60 * 24 * 10), DateTime.Now.AddDays(20).ToString("yyyy-MM-dd"), Now(60 * 24 * 10)))["result"]);
        Assert.Equal(1, (int)J(push.mthCarIssuePush(Key, "云M20002", "MthA", "赵六", Now(60 * 24 * 40), DateTime.Now.AddDays(-5).ToString("yyyy-MM-dd"), Now(60 * 24 * 40)))["result"]);
        var bll = new enterCarBll();
        // One pass ends in 20 days and the other ended 5 days ago; both cars entered 180 minutes
        // ago, so only the expired pass gets a fee above 0.
        bll.pullEnterCar(Key, "云M20001", "ORD-MTH-1", Now(180), "MthA", "入口1", "");
        bll.pullEnterCar(Key, "云M20002", "ORD-MTH-2", Now(180), "MthA", "入口1", "");

        Assert.Equal(0m, (decimal)J(new getCarPriceBll().orderToGetprice(Key, "ORD-MTH-1"))["data"]["total_value"]);
        Assert.True((decimal)J(new getCarPriceBll().orderToGetprice(Key, "ORD-MTH-2"))["data"]["total_value"] > 0);
    }

    [Fact]
    public void PushWithAnotherParksKeyIsRefusedAndWritesNothing()
    {
        // PK999999 is not the park key set in Start, so the push is refused with that message and
        // no in-park row appears.
        JObject r = J(new enterCarBll().pullEnterCar("PK999999", "云A10009", "ORD-KEY-1", Now(5), "TmpA", "入口1", ""));
        Assert.Equal(0, (int)r["result"]);
        Assert.Equal("车场parkKey错误！", (string)r["msg"]);
        Assert.Empty(Rows("select CPH from MYCARCOMERECORD where CardNO=@no", "ORD-KEY-1").Rows.Cast<DataRow>());
    }

    [Fact]
    public void OfflinePaymentOfACarThatLeftIsRecorded()
    {
        var bll = new enterCarBll();
        bll.pullEnterCar(Key, "云A10004", "ORD-OFF-1", Now(60), "TmpA", "入口1", "");
        bll.pullOutCar(Key, "云A10004", "ORD-OFF-1", Now(1), "TmpA", "出口1", "李四", "0", "79004");
        // The car has already left through pullOutCar, yet the payment notice for its order still
        // returns result 1.
        JObject r = J(new onlinePaymentBll().onlinePayment(Key, "ORD-OFF-1", "4", "4", Now(0), "1", "", "PAY-OFF-1", "3", "1", "OfflinePayment"));
        Assert.Equal(1, (int)r["result"]);
    }

    [Fact]
    public void PaymentNoticeThatFailedIsRecordedWhenSentAgain()
    {
        new enterCarBll().pullEnterCar(Key, "云A10012", "ORD-PAY-2", Now(60), "TmpA", "入口1", "");
        // A notice whose time does not parse fails with result 0; sent again with a valid time it
        // succeeds, and exactly one payment row exists for PAY-2.
        Assert.Equal(0, (int)J(new onlinePaymentBll().onlinePayment(Key, "ORD-PAY-2", "4", "4", "not a time", "1", "", "PAY-2", "3", "1", "OfflinePayment"))["result"]);
        Assert.Equal(1, (int)J(new onlinePaymentBll().onlinePayment(Key, "ORD-PAY-2", "4", "4", Now(0), "1", "", "PAY-2", "3", "1", "OfflinePayment"))["result"]);
        Assert.Single(Rows("select * from TemporaryPaymentRecord where PayOrderNo=@no", "PAY-2").Rows.Cast<DataRow>());
    }

    [Fact]
    public void LaneExitIsRecordedWhenScanPaymentIsNotSet()
    {
        // pay settings saved without the scan payment switch
        Rows("delete from MyScanCodePay; insert into MyScanCodePay(WXAppID) values(@no); select 1", "wx01");
        new enterCarBll().pullEnterCar(Key, "云A10005", "ORD-LANE-1", Now(60), "TmpA", "入口1", "");
        // With no scan-pay switch in the settings, CarCharge returns code 201 and records the exit
        // with the 2 passed as paid.
        ParkingModel.ResponseVehicleOut r = new OfflineVehicleBll().CarCharge("云A10005", "蓝", 1, "出口1", 2m, "60", "127.0.0.1", "TmpA");
        Assert.Equal(201, r.Code);
        Assert.Equal(2m, Convert.ToDecimal(Rows("select SFJE from MYCARGOOUTRECORD where CardNO=@no", "ORD-LANE-1").Rows[0]["SFJE"]));
    }

    [Fact]
    public void MonthCarIssuedByTheCloudIsCancelled()
    {
        var push = new mthCarIssuePushBll();
        push.mthCarIssuePush(Key, "云M20003", "MthA", "钱七", Now(60), DateTime.Now.AddDays(20).ToString("yyyy-MM-dd"), Now(60));
        JObject r = J(push.mthCarFailPush(Key, "云M20003"));
        // Cancelling the cloud-issued pass returns 1 and writes one MYCarCancelTable row for the
        // plate.
        Assert.Equal(1, (int)r["result"]);
        Assert.Equal(1, Rows("select * from MYCarCancelTable where CPH=@no", "云M20003").Rows.Count);
    }

    [Fact]
    public void RepeatedCancelOfAMonthCarWritesOneCancelRecord()
    {
        var push = new mthCarIssuePushBll();
        push.mthCarIssuePush(Key, "云M20004", "MthA", "孙八", Now(60), DateTime.Now.AddDays(20).ToString("yyyy-MM-dd"), Now(60));
        Assert.Equal(1, (int)J(push.mthCarFailPush(Key, "云M20004"))["result"]);
        // A second cancel still returns 1 but adds no second cancel row.
        Assert.Equal(1, (int)J(push.mthCarFailPush(Key, "云M20004"))["result"]);
        Assert.Equal(1, Rows("select * from MYCarCancelTable where CPH=@no", "云M20004").Rows.Count);
    }

    [Fact]
    public void EachCancelledMonthCarIsSentWithItsOwnCancelRecord()
    {
        // Starts the local cloud service script from the stubs root that Start returned.
        Process.Start(new ProcessStartInfo("bash", "stubs/Cloud/run.sh") { WorkingDirectory = (string)started, UseShellExecute = false }).WaitForExit();
        // run makes the plates unique to this run; urlApi and HttpPostIntervalTime are static, so
        // they are saved here and restored in finally.
        string url = Parkpubvarable.urlApi, run = DateTime.Now.ToString("HHmmss");
        int pause = Parkpubvarable.HttpPostIntervalTime;
        Parkpubvarable.urlApi = "http://127.0.0.1:18080/";
        Parkpubvarable.HttpPostIntervalTime = 0;
        try
        {
            // two cancelled cars, each with its own cancel record
            foreach (var c in new[] { new[] { "云C1" + run, "2024-03-01", "2024-03-05 09:00:00", "甲" }, new[] { "云C2" + run, "2024-02-01", "2024-02-10 08:00:00", "乙" } })
                DbHelper.GetTable("insert into zh_MthCar(carNo,stuat,synflag) values(@no,0,0); insert into MYCarCancelTable(CPH,CarIssueDate,CancelTime,CancelUserName) values(@no,@issue,@time,@user); select 1",
                    new[] { new SqlParameter("@no", c[0]), new SqlParameter("@issue", c[1]), new SqlParameter("@time", c[2]), new SqlParameter("@user", c[3]) });
            // MonthCarSend posts the cancelled passes; the service's record of MthCarFailSend
            // posts is then fetched, and Last takes the newest post for each plate.
            new enterCarBll().MonthCarSend();
            JArray sent;
            using (var wc = new System.Net.WebClient { Encoding = System.Text.Encoding.UTF8 }) sent = JArray.Parse(wc.DownloadString("http://127.0.0.1:18080/_cloud/MthCarFailSend"));
            JToken second = sent.Last(r => (string)r["carNo"] == "云C2" + run);
            Assert.Equal("乙", (string)second["cancelUser"]);
            // Each car's post must carry its own cancel user and time, not those from the other
            // car's cancel record.
            Assert.Equal("2024-02-10 08:00:00", (string)second["cancelTime"]);
            Assert.Equal("甲", (string)sent.Last(r => (string)r["carNo"] == "云C1" + run)["cancelUser"]);
        }
        finally { Parkpubvarable.urlApi = url; Parkpubvarable.HttpPostIntervalTime = pause; }
    }

    [Fact]
    public void SyncedMonthPassKeepsItsPlateGetsItsCardTypeCodeAndIsCopiedOnce()
    {
        string car = "云S" + DateTime.Now.ToString("HHmmss");
        // every pass is copied with its owner's space count, which SQL Server takes as 0 when empty and the stand-in refuses
        Rows("update MYJIBENZILIAO set ZipCode='1' where coalesce(ZipCode,'')=''; insert into MYJIBENZILIAO(UserNO,ZipCode) values(@no,'1'); " +
            "insert into MYFAXINGSSUE(CPH,CarCardType,CardState,CarValidStartDate,CarValidEndDate,CarIssueDate,UserNO) values(@no,'MthA',0,'" + Now(60) + "','" + Now(-60 * 24) + "','" + Now(60) + "',@no); select 1", car);
        // Running the sync twice must still leave a single zh_MthCar row for the plate, with
        // carType 3652.
        new NoUploadedRecordBll().SyncMonthRecord();
        new NoUploadedRecordBll().SyncMonthRecord();
        Assert.Equal("3652", Assert.Single(Rows("select carType from zh_MthCar where carNo=@no", car).Rows.Cast<DataRow>())["carType"]);
    }

    [Fact]
    public void EntrySyncRunTwiceCopiesEachEntryOnceShortPlatesIncluded()
    {
        string car = "粤L" + DateTime.Now.ToString("HHmmss"), shortCar = "粤" + DateTime.Now.ToString("mmss");
        foreach (string c in new[] { car, shortCar })
            Rows("insert into MYCARCOMERECORD(CPH,CardNO,CardType,InTime,InGateName) values(@no,@no,'TmpA','" + Now(30) + "','入口1'); select 1", c);
        // shortCar is 粤 plus four digits, five characters in all; both plates must have exactly
        // one zh_EnterCar row after two syncs.
        new NoUploadedRecordBll().SyncCarInRecord();
        new NoUploadedRecordBll().SyncCarInRecord();
        Assert.Single(Rows("select * from zh_EnterCar where carNo=@no", car).Rows.Cast<DataRow>());
        Assert.Single(Rows("select * from zh_EnterCar where carNo=@no", shortCar).Rows.Cast<DataRow>());
    }

    [Fact]
    public void PrepaymentWithoutAnAmountIsRecorded()
    {
        // The amount arguments are empty strings, yet a prepayment row for the order is still
        // written.
        new ParkingData.getOrderPriceDal().AddTemporaryPrePaymentRecord("PAY-PRE-1", "ORD-PRE-1", "云A10013", "TmpA", "", "");
        Assert.Single(Rows("select * from TemporaryPrePaymentRecord where OrderNo=@no", "ORD-PRE-1").Rows.Cast<DataRow>());
    }
}
