/*
 * Exercises the parking client's business-layer classes against a newly created SQL Server
 * database, checking results both through the BLL getters and through raw SQLHelper queries on the
 * tables. Each test class instance calls Db.Init, which makes sure Db's static constructor has
 * run, so the database script has started and PubVal points at the new database before any BLL
 * call. All tests share that one database and run one at a time in the "db" collection, so each
 * test uses card numbers and plates that no other test touches. Card, NewCard and Entry build the
 * records several tests reuse.
 */
using System;
using System.Data;
using BLL;
using Model;
using Xunit;

namespace ClientData.Tests
{
    [Collection("db")]
    public class CardAndCarTests
    {
        /// <summary>
        /// Db.Init has an empty body; calling it forces Db's static constructor to run, once per
        /// process, before the first test touches the database.
        /// </summary>
        public CardAndCarTests() { Db.Init(); }

        /// <summary>
        /// Reads one card's issue row and throws if GetFaXing finds none, so tests that expect a
        /// card to be gone check Rows.Count instead.
        /// </summary>
        static DataRow Card(string no) { return new IssueCardBLL().GetFaXing(no).Tables[0].Rows[0]; }

        /// <summary>
        /// Builds an issuable card with every date field set; the plate is 粤B plus the number, so
        /// NewCard("C500", ...) gives 粤BC500 and NewCard("C5001", ...) gives 粤BC5001, which
        /// contains the first.
        /// </summary>
        static IssueCardModel NewCard(string no, string type, decimal balance)
        {
            return new IssueCardModel
            {
                CardNO = no, UserNO = "U" + no, CardState = "0", SubSystem = "10000", CarCardType = type, Balance = balance,
                CarIssueDate = DateTime.Now, IssueDate = DateTime.Now, CarValidStartDate = DateTime.Today, CarValidEndDate = DateTime.Today.AddYears(1),
                CarWithdrawCardDate = DateTime.Now, MJIssueDate = DateTime.Now, MJBeginDate = DateTime.Now, MJEndDate = DateTime.Now, MJWithdrawCardDate = DateTime.Now,
                WithdrawDate = DateTime.Now, LossregDate = DateTime.Now, CPH = "粤B" + no, DownloadSignal = new string('0', 100)
            };
        }

        [Fact]
        public void Personnel_AddedThenFound_RepeatRefused()
        {
            var bll = new PersonnelBLL();
            var p = new PersonnelModel { UserNO = "P001", UserName = "张三", DeptName = "保安部", BirthDate = new DateTime(1990, 1, 1), WorkTime = DateTime.Today };
            // The first add returns a positive count; adding the same UserNO again returns 3
            // instead, and the row found afterwards still carries the first name.
            Assert.True(bll.PersonnelAdd(p) > 0);
            Assert.Equal(3, bll.PersonnelAdd(p));
            Assert.Equal("张三", bll.GetPersonnel("UserNO='P001'").Tables[0].Rows[0]["UserName"]);
        }

        [Fact]
        public void Personnel_OperatorWithLetteredNumber_SavedAndUpdated()
        {
            var bll = new PersonnelBLL();
            var p = new PersonnelModel { UserNO = "P002", UserName = "李四", DeptName = "保安部", Job = "操作员", BirthDate = new DateTime(1990, 1, 1), WorkTime = DateTime.Today };
            Assert.True(bll.PersonnelAdd(p) > 0);                              // a number outside 80001-89999 gets no operator account
            // PersonnelUpdate gets the ID read back from the table, because the model built above
            // never had an ID set.
            p.ID = Convert.ToInt32(bll.GetPersonnel("UserNO='P002'").Tables[0].Rows[0]["ID"]);
            p.UserName = "李四四";
            Assert.True(bll.PersonnelUpdate(p) > 0);
            Assert.Equal("李四四", bll.GetPersonnel("UserNO='P002'").Tables[0].Rows[0]["UserName"]);
        }

        [Fact]
        public void Personnel_UpdateReachesOperatorWithOtherCardNumber()
        {
            var bll = new PersonnelBLL();
            var p = new PersonnelModel { UserNO = "80002", UserName = "王五", DeptName = "保安部", Job = "操作员", BirthDate = new DateTime(1990, 1, 1), WorkTime = DateTime.Today };
            // 80002 lies in the operator range, so the add also writes a MYCAOZUOYUAN row; the
            // direct update below changing exactly one row confirms that the row exists.
            Assert.True(bll.PersonnelAdd(p) > 0);
            var db = new SQLDAL.db.SQLHelper();
            Assert.Equal(1, db.ExecuteSql("update MYCAOZUOYUAN set CardNO='K80002' where UserNO='80002'"));   // the operator's card is re-issued
            p.ID = Convert.ToInt32(bll.GetPersonnel("UserNO='80002'").Tables[0].Rows[0]["ID"]);
            p.UserName = "王五五";
            p.DeptName = "财务部";
            // The operator row's CardNO no longer equals the personnel number, yet the update is
            // expected to carry the new name and department onto that row.
            bll.PersonnelUpdate(p);
            DataRow op = db.GetTable("select UserName,DeptName from MYCAOZUOYUAN where UserNO='80002'").Rows[0];
            Assert.Equal("王五五", op["UserName"]);
            Assert.Equal("财务部", op["DeptName"]);
        }

        [Fact]
        public void Card_IssuedLostResumedCancelled()
        {
            var bll = new IssueCardBLL();
            // A card of type MthA is issued with a balance of 80.
            Assert.True(bll.ICAdd(NewCard("C100", "MthA", 80)) > 0);
            DataRow r = Card("C100");
            Assert.Equal(0m, Convert.ToDecimal(r["Balance"]));              // only stored-value cards keep a balance
            // CardLost returns 2 and the stored state becomes 2; UpdateICLost with 1 brings the
            // state back to 0, and UpdateIDLost with 0 moves it to 5, each read back from the row.
            Assert.Equal(2, Convert.ToInt32(bll.CardLost("C100", "", "", 0, 1, 1)));
            Assert.Equal(2, Convert.ToInt32(Card("C100")["CardState"]));
            bll.UpdateICLost("C100", 1);
            Assert.Equal(0, Convert.ToInt32(Card("C100")["CardState"]));
            bll.UpdateIDLost("C100", 0);
            Assert.Equal(5, Convert.ToInt32(Card("C100")["CardState"]));
        }

        [Fact]
        public void LostCardBlacklist_ListsEachLostCardOnce()
        {
            var bll = new IssueCardBLL();
            foreach (string no in new[] { "C600", "C601" })
            {
                Assert.True(bll.ICAdd(NewCard(no, "MthA", 0)) > 0);
                bll.UpdateICLost(no, 0);                                        // 挂失下载: lost, with its loss row
            }
            // The list is filtered for C600 and must hold exactly one row, even though two cards
            // were marked lost in this test.
            Assert.Single(bll.GetLoadH().Tables[0].Select("CardNO='C600'"));
        }

        [Fact]
        public void Card_DeletedByPlate_OnlyThatPlate()
        {
            var bll = new IssueCardBLL();
            Assert.True(bll.ICAdd(NewCard("C500", "MthA", 0)) > 0);          // plate 粤BC500
            Assert.True(bll.ICAdd(NewCard("C5001", "MthA", 0)) > 0);         // plate 粤BC5001 holds 粤BC500
            string deleted = "";
            // Deleting by plate 粤BC500 matches the whole plate: one row goes, the deleted plate
            // comes back through the ref argument, and the card whose plate only contains that
            // text keeps its row.
            Assert.Equal(1, new SQLDAL.IssueCardDAL().DeleteFaXingByCPH("粤BC500", ref deleted));
            Assert.Equal("粤BC500", deleted);
            Assert.Equal(0, bll.GetFaXing("C500").Tables[0].Rows.Count);
            Assert.Equal("粤BC5001", Card("C5001")["CPH"]);
        }

        [Fact]
        public void ParkSettings_SavedInOneTransactionReplaceTheOldRow()
        {
            var ps = new ParkingSetBLL();
            // PubVal fields are static and shared with other tests; the second save below changes
            // only the total space count.
            PubVal.sIDCaptureCard = "0";
            PubVal.sLocalPC = "PC-T1";                                          // the client saves its own PC's row
            PubVal.iParkTotalSpaces = 100;
            Assert.True(ps.SaveParkSysSet("PC-T1"));                            // delete + insert in one transaction
            PubVal.iParkTotalSpaces = 250;
            Assert.True(ps.SaveParkSysSet("PC-T1"));
            // Reading back gives a single row for PC-T1 holding 250, so the second save replaced
            // the first instead of adding a row.
            DataTable t = ps.GetParkSysSet("PC-T1");
            Assert.Single(t.Rows);
            Assert.Equal(250, Convert.ToInt32(t.Rows[0]["TotalCarSpace"]));
        }

        [Fact]
        public void Car_EntersAndLeavesWithChargeFromRules()
        {
            var ps = new ParkingSetBLL();
            for (int h = 1; h <= 3; h++)                                        // amount for a stay of up to h hours
                ps.AddStant(new SFStand { CardType = "TmpA", FreeMinute = 15, TopSF = 50, Hours = h, JE = 5 * h });
            DateTime tin = DateTime.Today.AddHours(8), tout = tin.AddHours(2).AddMinutes(10);
            var adm = new AdmissionModel { CardNO = "T200", CPH = "粤B T200", CardType = "TmpA", InTime = tin, InGateName = "入口1", InOperatorCard = "000001", InOperator = "tester", OutTime = tin, BigSmall = 0, Balance = 0 };
            Assert.Equal(1, ps.AddAdmission(adm, 0));
            // One row from SelectCome means the entry was stored as an in-park record.
            Assert.Equal(1, ps.SelectCome("T200", 1, 0).Rows.Count);
            // The stay runs from 8:00 to 10:10, which is 2 h 10 min; that is past the 2-hour
            // bracket and inside the 3-hour one, so the fee is 5 × 3 = 15.
            decimal fee = ps.GetMONE(0, "TmpA", tin, tout, 0);
            Assert.Equal(15m, fee);
            var outModel = new OutNameModel { CardNO = "T200", CPH = "粤B T200", CardType = "TmpA", InTime = tin, OutTime = tout, SFJE = fee, YSJE = fee, OutGateName = "出口1", OutOperatorCard = "000001", OutOperator = "tester" };
            // Recording the exit removes the in-park entry, so SelectCome for T200 afterwards
            // finds no row.
            Assert.Equal(1, ps.AddOutName(outModel, 0));
            Assert.Equal(0, ps.SelectCome("T200", 1, 0).Rows.Count);
            var shift = ps.GetLoadCar("000001", tin.AddMinutes(-1));          // JJCCOMERECORD: the operator's exits since the shift start
            Assert.Equal(1, Convert.ToInt32(shift[4].Value));                  // ITEMP
            Assert.Equal(fee, Convert.ToDecimal(shift[8].Value));              // MMONEY
        }

        static AdmissionModel Entry(string card, string cph, DateTime tin)
        {
            // Entry record for a TmpA car at gate 入口1 by operator 000001, with OutTime set equal
            // to InTime.
            return new AdmissionModel { CardNO = card, CPH = cph, CardType = "TmpA", InTime = tin, InGateName = "入口1", InOperatorCard = "000001", InOperator = "tester", OutTime = tin, BigSmall = 0, Balance = 0 };
        }

        [Fact]
        public void RepeatEntryCleanup_LeavesLongerPlateAlone()
        {
            var ps = new ParkingSetBLL();
            DateTime tin = DateTime.Today.AddHours(7);
            Assert.Equal(1, ps.AddAdmission(Entry("T501", "粤B50501", tin), 0));
            Assert.Equal(1, ps.AddAdmission(Entry("T502", "粤B505012", tin), 0));   // a longer plate holding the same characters
            // Cleanup by plate 粤B50501 removes T501's entry but leaves T502, whose plate 粤B505012
            // begins with the same characters, so the match is on the whole plate.
            Assert.True(ps.DeleteInOutCPH("粤B50501", 0) > 0);
            Assert.Equal(0, ps.SelectCome("T501", 1, 0).Rows.Count);
            Assert.Equal(1, ps.SelectCome("T502", 1, 0).Rows.Count);
            Assert.Equal(1, ps.AddAdmission(Entry("T501", "粤B50501", tin), 0));
            // The time overload gets one minute past the entry time, so T501, which re-entered at
            // tin, counts as earlier and is removed, while T502 again stays.
            Assert.True(ps.DeleteInOutCPH("粤B50501", 0, tin.AddMinutes(1)) > 0);   // entries before that time
            Assert.Equal(0, ps.SelectCome("T501", 1, 0).Rows.Count);
            Assert.Equal(1, ps.SelectCome("T502", 1, 0).Rows.Count);
        }

        [Fact]
        public void OversizeCarRecord_DeletedByPlate()
        {
            var ps = new ParkingSetBLL();
            Assert.Equal(1, ps.AddAdmission(Entry("T601", "粤B60601", DateTime.Today.AddHours(7)), 0));
            // DeleteOutRecord reports one changed row for the plate, and T601's in-park entry is
            // gone afterwards.
            Assert.Equal(1, ps.DeleteOutRecord("粤B60601"));
            Assert.Equal(0, ps.SelectCome("T601", 1, 0).Rows.Count);
        }

        [Fact]
        public void CardIssuedToCarParkedOnTemporaryRecord_UpdatesThatRecord()
        {
            var ps = new ParkingSetBLL();
            Assert.Equal(1, ps.AddAdmission(Entry("T802", "粤B80802", DateTime.Today.AddHours(7)), 0));   // in on a temporary record
            // The car came in as T802; issuing card M802 of type MthA to its plate rewrites that
            // entry's CardNO and CardType, so it is found under M802 with MthA.
            Assert.Equal(1, new IssueCardBLL().UpdateInCPHCardTypeTmp("粤B80802", "MthA", "M802"));
            Assert.Equal("MthA", new SQLDAL.db.SQLHelper().GetSingle("select CardType from MYCARCOMERECORD where CardNO='M802'"));
        }

        [Fact]
        public void ExitRecordUpdate_KeepsAmountDueApartFromPaid()
        {
            var ps = new ParkingSetBLL();
            DateTime tin = new DateTime(2025, 4, 4, 9, 0, 0), tout = tin.AddHours(3);
            var m = new OutNameModel { CardNO = "T701", CPH = "粤B70701", CardType = "TmpA", InTime = tin, OutTime = tout, SFJE = 15m, YSJE = 15m, OutGateName = "出口1", OutOperatorCard = "000001", OutOperator = "tester" };
            Assert.Equal(1, ps.AddOutName(m, 0));
            var db = new SQLDAL.db.SQLHelper();
            db.ExecuteSql("update MYCARGOOUTRECORD set SFGate='出口1' where CardNO='T701'");   // charged at the exit gate
            m.SFJE = 5m;                                                        // discount: 5 paid of 15 due
            m.OutTime = tout.AddMinutes(5);
            // UpdateInOut gets 5 paid and a later exit time; the stored row then has SFJE 5, while
            // YSJE, the amount due, keeps the 15 from the first write.
            Assert.Equal(1, ps.UpdateInOut(m));
            DataRow r = db.GetTable("select SFJE,YSJE from MYCARGOOUTRECORD where CardNO='T701'").Rows[0];
            Assert.Equal(5m, Convert.ToDecimal(r["SFJE"]));
            Assert.Equal(15m, Convert.ToDecimal(r["YSJE"]));
        }

        [Fact]
        public void ShiftReport_KeepsCashWithCents()
        {
            DateTime tout = new DateTime(2025, 3, 3, 12, 0, 0);
            new ParkingSetBLL().AddOutName(new OutNameModel { CardNO = "T301", CPH = "粤B T301", CardType = "TmpA", InTime = tout.AddHours(-2), OutTime = tout, SFJE = 15.5m, YSJE = 15.5m, OutGateName = "出口1", OutOperatorCard = "000301", OutOperator = "收费员" }, 0);
            var bll = new IssueCardBLL();
            // The report window is one minute either side of this test's exit, and the first total
            // row must hold 15.5 exactly, not a rounded whole amount.
            bll.GetReportDay(tout.AddMinutes(-1), tout.AddMinutes(1));      // ReportCheck: one report row per operator
            DataRow r = bll.GetTotalReport().Tables[0].Rows[0];
            Assert.Equal(15.5m, Convert.ToDecimal(r["IMONEY"]));
        }

        [Fact]
        public void ShiftHandover_CountsFreeCarsOfTheShift()
        {
            var ps = new ParkingSetBLL();
            DateTime go = DateTime.Today.AddHours(6);                           // the shift began
            // F901 enters one hour after the shift start and is still parked.
            Assert.Equal(1, ps.AddAdmission(new AdmissionModel { CardNO = "F901", CPH = "粤BF901", CardType = "FreA", InTime = go.AddHours(1), InGateName = "入口1", InOperatorCard = "000901", InOperator = "值班", OutTime = go.AddHours(1), BigSmall = 0 }, 0));
            // F902 entered five hours before the shift start and left two hours after it, so it
            // counts only among the shift's exits.
            Assert.Equal(1, ps.AddOutName(new OutNameModel { CardNO = "F902", CPH = "粤BF902", CardType = "FreA", InTime = go.AddHours(-5), OutTime = go.AddHours(2), OutGateName = "出口1", OutOperatorCard = "000901", OutOperator = "值班" }, 0));
            // The shift start is passed as yyyy-MM-dd HH:mm:ss text, and entries 28 and 29 of the
            // returned list are compared as decimals.
            var l = ps.GetHuanBan("000901", "接班", go.ToString("yyyy-MM-dd HH:mm:ss"), "", "1");
            Assert.Equal(1m, l[28]);                                            // entered in the shift, still parked
            Assert.Equal(1m, l[29]);                                            // entered before the shift, left in it
        }

        [Fact]
        public void DoorCardLossAndMultiCarRecords_ReportOnlyRowsReallyChanged()
        {
            Assert.True(new IssueCardBLL().ICAdd(NewCard("C400", "MthA", 0)) > 0);
            var proc = new CardIdProcessBLL();
            // C400 is an issued card, so marking it lost gives "1"; an unknown card gives "0" for
            // both loss and unloss.
            Assert.Equal("1", proc.CardIDProce("C400", "000001"));
            Assert.Equal("0", proc.CardIDProce("NOCARD", "000001"));            // an unknown card is not lost
            Assert.Equal("0", proc.CardIDUnLossProce("NOCARD", "000001"));
            var ps = new ParkingSetBLL();
            string t = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            // All three calls use the same card, plate and times; the expected results are 1 for
            // the first mode-2 call, 0 for the mode-3 call and 0 for the repeated mode-2 call.
            Assert.Equal(1, ps.MultiCW_Handle("C400", "粤BC400", t, t, 2));     // one car out: none is in
            Assert.Equal(0, ps.MultiCW_Handle("C400", "粤BC400", t, t, 3));     // one car in
            Assert.Equal(0, ps.MultiCW_Handle("C400", "粤BC400", t, t, 2));
        }

        [Fact]
        public void MultiCarRecord_InWithoutExitTime_Recorded()
        {
            string t = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            // An entry with an empty exit time is accepted and returns 0, like the mode-3 call in
            // the test above.
            Assert.Equal(0, new ParkingSetBLL().MultiCW_Handle("C402", "粤BC402", t, "", 3));   // one car in: no exit time yet
        }

        [Fact]
        public void BanknoteCache_OrdersWithoutHandleKeptApart()
        {
            var ps = new ParkingSetBLL();
            string t = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            // Both cached orders share the same empty handle and differ only in card, order number
            // and amount.
            ps.AddBanknotePaymenCache("", 10m, 10m, t, "", t, 0, "C801", "O801", "10");
            ps.AddBanknotePaymenCache("", 20m, 20m, t, "", t, 0, "C802", "O802", "20");
            // Updating by order O801 changes exactly one row although both rows share the empty
            // handle, and O802 stays at state 0 with its 20.
            Assert.Equal(1, ps.UpdateBanknotePaymenCache(2, "", "O801"));      // paid
            Assert.Equal("2", ps.GetBanknotePaymenCache("O801", 2).Rows[0]["IsNormalEndOrder"].ToString());
            DataRow r = ps.GetBanknotePaymenCache("O802", 0).Rows[0];
            Assert.Equal(20m, Convert.ToDecimal(r["CacheMoney"]));
        }

        [Fact]
        public void EtcTransaction_WithLetteredIdDeleted()
        {
            var db = new SQLDAL.db.SQLHelper();
            // The row is inserted with plain SQL using a lettered EtcTransID, and Delete is given
            // a model with only that ID set.
            db.ExecuteSql("insert into EtcTransaction(EtcTransID,EtcType,TransTime,TransAmount) values ('ETC-0001',1,getdate(),10)");
            Assert.Equal(1, new SQLDAL.EtcTransactionDAL().Delete(new EtcTransaction { EtcTransID = "ETC-0001" }));
            // GetSingle gives null when the select finds no row, which is how the delete is
            // confirmed.
            Assert.Null(db.GetSingle("select ID from EtcTransaction where EtcTransID='ETC-0001'"));
        }
    }
}
