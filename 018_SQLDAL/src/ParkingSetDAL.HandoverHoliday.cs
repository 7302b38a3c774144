/*
 * Builds a car park operator's shift-handover figures by running aggregate queries over the
 * exit-record and entry-record views. It also stores handover and holiday records. GetHuanBan runs
 * its queries one after another and filters each by car park, BigSmall=0, operator card and a
 * start time. It reduces each single-cell result through ISNULL to a decimal and appends it in a
 * fixed order. InsertData and AddCloudWorkHandoverRecord each insert one handover row into a
 * different table through typed SqlParameters, the first from row 0 of a DataTable and the second
 * from a model object. The holiday methods keep MyHoliday: AddHoliday deletes any row with the
 * same date and type before inserting, and GetHoliday reads one type's rows with the newest date
 * first.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using SQLDAL.db;
using System.Collections.Generic;


namespace SQLDAL
{
    /// <summary>
    /// 数据访问类:系统参数设置管理
    /// </summary>
    public partial class ParkingSetDAL
    {

        /// <summary>
        /// Returns 30 figures for one operator's shift. Callers read them by position, so the order
        /// of the Add calls is the contract. 0 is temp exits, 1 is temp entries, 2 is temp fees, 3
        /// is prepaid, 4 is stored-value fees, 5 is all exits and 6 is all entries. Then come 7
        /// Man, 8 Per, 9 charged cars, 10 free temp and 11 prepaid-only temp. 12 to 19 are fee sums
        /// for TmpA to TmpH, 20 to 27 are counts for types ending in A to H, and 28 and 29 are Fre
        /// entries and exits. Every query has only a lower time bound, taken from GoWorkTime.
        /// </summary>
        public List<decimal> GetHuanBan(string JiaoWorkCard, string JieWorkName, string GoWorkTime, string AfterWorkTime, string ParkNO)
        {
            // Each block below builds one SELECT, runs it and appends one value. The exceptions
            // are indexes 1 and 6, which each run two queries and append their sum. That makes 32
            // queries for 30 entries, each a separate call to GetDataSet.
            List<decimal> list = new List<decimal>();

            // Quotes are doubled before the values are pasted into the SQL text below. Only these
            // three are escaped, and they are the only parameters the queries use. A null value
            // stays null and concatenates as an empty string.
            ParkNO = EscapeSqlText(ParkNO);
            // The card is matched against OutOperatorCard in the exit-view queries and against
            // InOperatorCard in the come-record queries, so one value identifies the operator on
            // either side.
            JiaoWorkCard = EscapeSqlText(JiaoWorkCard);
            // This text goes inside a quoted literal and is compared with OutTime or InTime, so it
            // must be in a form the server can compare with those columns.
            GoWorkTime = EscapeSqlText(GoWorkTime);

            //被换班的临时车出场数
            string CLwell1 = "SELECT COUNT(*) FROM vMycargooutrecord WHERE CarparkNO='" + ParkNO + "' AND BigSmall=0 AND (LEFT(CardType,3)='Tmp' or  LEFT(CardType,3)='Tfr') AND OutOperatorCard='" + JiaoWorkCard + "' AND OutTime>= '" + GoWorkTime + "'";
            // Index 0 is the exit count for cards whose first three letters are Tmp or Tfr. Most
            // blocks below share the same four filters and differ only in their card-type or
            // amount conditions.
            DataSet clOUT1 = dbsql.GetDataSet(CLwell1);
            // COUNT(*) always returns a number, so ISNULL only guards the shape here. It matters
            // for the SUM queries.
            list.Add(Convert.ToDecimal(ISNULL(clOUT1)));

            //被换班的临时车进场数
            string CLwell2 = "SELECT COUNT(*) FROM vMycargooutrecord WHERE CarparkNO='" + ParkNO + "' AND BigSmall=0 AND (LEFT(CardType,3)='Tmp' or LEFT(CardType,3)='Tfr') AND OutOperatorCard='" + JiaoWorkCard + "' AND InTime>= '" + GoWorkTime + "'";
            // This counts cars that entered at or after the start time and that this operator
            // released at exit. It is only the first half of index 1.
            DataSet clOUT2 = dbsql.GetDataSet(CLwell2);

            // Entries are counted from both views. Cars that entered in this shift and have
            // already left are in the out-record view, and cars still parked are in the
            // come-record view. For example, 12 in the first plus 5 in the second reports 17
            // entries.
            string CLwell3 = "SELECT COUNT(*) FROM vMycarcomerecord WHERE CarparkNO='" + ParkNO + "'AND BigSmall=0 AND LEFT(CardType,3)='Tmp' AND InOperatorCard='" + JiaoWorkCard + "' AND InTime>= '" + GoWorkTime + "'";
            // This half matches only the Tmp prefix, while the exit-view half above also counts
            // Tfr.
            DataSet clIN = dbsql.GetDataSet(CLwell3);
            // Both counts go through Int32 before being added. The sum is a count, so it fits
            // easily.
            list.Add(Convert.ToDecimal(Convert.ToInt32(ISNULL(clIN)) + Convert.ToInt32(ISNULL(clOUT2))));

            //被换班临时车缴费总额
            string CLMoney = "SELECT SUM(SFJE) FROM vMycargooutrecord WHERE  CarparkNO='" + ParkNO + "' AND BigSmall=0 AND (LEFT(CardType,3)='Tmp' or LEFT(CardType,3)='Mtp') AND OutOperatorCard='" + JiaoWorkCard + "' AND OutTime>= '" + GoWorkTime + "'";
            // Index 2 sums SFJE for the Tmp and Mtp prefixes. That is a different prefix set from
            // indexes 0 and 1, which use Tmp and Tfr.
            DataSet clMoney = dbsql.GetDataSet(CLMoney);
            // SUM over no matching rows returns NULL. ISNULL turns that into "0", so a shift with
            // no fees reports 0, not a conversion error.
            list.Add(Convert.ToDecimal(ISNULL(clMoney)));

            //被换班的预收金额
            string CLYSMoney = "SELECT SUM(YSJE) FROM vMycargooutrecord WHERE  CarparkNO='" + ParkNO + "' AND BigSmall=0  AND OutOperatorCard='" + JiaoWorkCard + "' AND OutTime>= '" + GoWorkTime + "'";
            // Index 3 has no card-type filter, so it sums YSJE over every card type this operator
            // released in the shift.
            DataSet YSClMoney = dbsql.GetDataSet(CLYSMoney);
            list.Add(Convert.ToDecimal(ISNULL(YSClMoney)));

            //被换班的储值缴费金额
            string CZSF = "SELECT SUM(SFJE) FROM vMycargooutrecord WHERE  CarparkNO='" + ParkNO + "' AND BigSmall=0 AND LEFT(CardType,3)='Str' AND OutOperatorCard='" + JiaoWorkCard + "' AND OutTime>= '" + GoWorkTime + "'";
            // Index 4 sums SFJE only for card types starting with Str.
            DataSet CZMoney = dbsql.GetDataSet(CZSF);
            list.Add(Convert.ToDecimal(ISNULL(CZMoney)));

            //被换班的临免月长期总数
            string LMYJ = "SELECT COUNT(*) FROM vMycargooutrecord WHERE CarparkNO='" + ParkNO + "' AND BigSmall=0 AND (LEFT(CardType,3)='Tmp' or LEFT(CardType,3)='Mth' or LEFT(CardType,3)='Fre' or LEFT(CardType,3)='Str' or  LEFT(CardType,3)='Mtp' or  LEFT(CardType,3)='Tfr') AND OutOperatorCard='" + JiaoWorkCard + "' AND OutTime>= '" + GoWorkTime + "'";
            // Index 5 counts exits over six prefixes: Tmp, Mth, Fre, Str, Mtp and Tfr. Types such
            // as Man or Per fall outside this total and are counted on their own at indexes 7 and
            // 8.
            DataSet LmyLongOut = dbsql.GetDataSet(LMYJ);
            list.Add(Convert.ToDecimal(ISNULL(LmyLongOut)));

            //被换班的临免月长期进场总数
            string LMYJ2 = "SELECT COUNT(*) FROM vMycargooutrecord WHERE CarparkNO='" + ParkNO + "' AND BigSmall=0 AND (LEFT(CardType,3)='Tmp' or LEFT(CardType,3)='Mth' or LEFT(CardType,3)='Fre' or LEFT(CardType,3)='Str' or LEFT(CardType,3)='Mtp' or  LEFT(CardType,3)='Tfr') AND OutOperatorCard='" + JiaoWorkCard + "' AND InTime>= '" + GoWorkTime + "'";
            // This is the exit-view half of index 6. It uses the same six prefixes as index 5 but
            // is bounded by InTime, so it holds cars that both entered and left after the start
            // time.
            DataSet LmyLongOut2 = dbsql.GetDataSet(LMYJ2);
            // The in-park half leaves out Tfr, while the exit half above includes it. The two
            // halves are added unchanged.
            string LMYJ3 = "SELECT COUNT(*) FROM vMycarcomerecord WHERE CarparkNO='" + ParkNO + "' AND BigSmall=0 AND (LEFT(CardType,3)='Tmp' or LEFT(CardType,3)='Mth' or LEFT(CardType,3)='Fre' or LEFT(CardType,3)='Str' or LEFT(CardType,3)='Mtp') AND InOperatorCard='" + JiaoWorkCard + "' AND InTime>= '" + GoWorkTime + "'";
            DataSet LmyLongIn3 = dbsql.GetDataSet(LMYJ3);
            // For example, 20 still parked plus 8 already gone gives 28 at index 6.
            list.Add(Convert.ToDecimal(Convert.ToInt32(ISNULL(LmyLongIn3)) + Convert.ToInt32(ISNULL(LmyLongOut2))));

            //被换班的免费钥匙车总数
            string YSCZ = "SELECT COUNT(*) FROM vMycargooutrecord WHERE CarparkNO='" + ParkNO + "' AND BigSmall=0 AND LEFT(CardType,3)='Man' AND OutOperatorCard='" + JiaoWorkCard + "' AND OutTime>= '" + GoWorkTime + "'";
            // Index 7 counts exits whose type starts with Man.
            DataSet yscz = dbsql.GetDataSet(YSCZ);
            list.Add(Convert.ToDecimal(ISNULL(yscz)));

            //被换班的储值权限钥匙车总数
            string KSCZ = "SELECT COUNT(*) FROM vMycargooutrecord WHERE CarparkNO='" + ParkNO + "' AND BigSmall=0 AND LEFT(CardType,3)='Per' AND OutOperatorCard='" + JiaoWorkCard + "' AND OutTime>= '" + GoWorkTime + "'";
            // Index 8 counts exits whose type starts with Per.
            DataSet kscz = dbsql.GetDataSet(KSCZ);
            list.Add(Convert.ToDecimal(ISNULL(kscz)));

            //被换班的收费车总数
            string SFCZ = "SELECT COUNT(*) FROM vMycargooutrecord WHERE CarparkNO='" + ParkNO + "' AND BigSmall=0 AND SFJE>0 AND OutOperatorCard='" + JiaoWorkCard + "' AND OutTime>= '" + GoWorkTime + "'";
            // Index 9 has no card-type filter, so any exit with a positive SFJE counts. A row
            // whose SFJE is NULL fails the comparison and is left out.
            DataSet sfcz = dbsql.GetDataSet(SFCZ);
            list.Add(Convert.ToDecimal(ISNULL(sfcz)));

            //被换班的免费临时车总数
            string MFLS = "SELECT COUNT(*) FROM vMycargooutrecord WHERE CarparkNO='" + ParkNO + "' AND BigSmall=0 AND SFJE=0 and YSJE=0 and (LEFT(CardType,1)='T' or LEFT(CardType,3)='Mtp') AND OutOperatorCard='" + JiaoWorkCard + "' AND OutTime>= '" + GoWorkTime + "'";
            // Index 10 requires SFJE=0 and YSJE=0. LEFT(CardType,1)='T' accepts any type beginning
            // with T, not just Tmp and Tfr. A NULL in either amount fails the equality, so that
            // row is not counted.
            DataSet mfls = dbsql.GetDataSet(MFLS);
            list.Add(Convert.ToDecimal(ISNULL(mfls)));

            //被换班的免费收费临时车总数
            string FMFLS = "SELECT COUNT(*) FROM vMycargooutrecord WHERE CarparkNO='" + ParkNO + "' AND BigSmall=0 AND SFJE=0 and YSJE>0 and (LEFT(CardType,1)='T' or LEFT(CardType,3)='Mtp') AND OutOperatorCard='" + JiaoWorkCard + "' AND OutTime>=  '" + GoWorkTime + "'";
            // Index 11 uses the same card types as index 10 but requires YSJE>0: nothing charged
            // at exit, yet a prepaid amount recorded. Because YSJE cannot be both 0 and above 0,
            // no row is counted in both.
            DataSet fmfls = dbsql.GetDataSet(FMFLS);
            list.Add(Convert.ToDecimal(ISNULL(fmfls)));

            //被换班的贵宾车
            string GBC = "SELECT SUM(SFJE) FROM vMycargooutrecord WHERE  CarparkNO='" + ParkNO + "' AND BigSmall=0 AND CardType='TmpA' AND OutOperatorCard='" + JiaoWorkCard + "' AND OutTime>=  '" + GoWorkTime + "'";
            // Indexes 12 to 19 match CardType exactly, here TmpA, rather than by prefix. With no
            // matching rows, SUM yields NULL and the entry becomes 0.
            DataSet YYScl = dbsql.GetDataSet(GBC);
            list.Add(Convert.ToDecimal(ISNULL(YYScl)));

            //被换班的租借车
            string ZJC = "SELECT SUM(SFJE) FROM vMycargooutrecord WHERE  CarparkNO='" + ParkNO + "' AND BigSmall=0 AND CardType='TmpB' AND OutOperatorCard='" + JiaoWorkCard + "' AND OutTime>=   '" + GoWorkTime + "'";
            // Index 13 is the SFJE sum for the exact type TmpB.
            DataSet Zjc = dbsql.GetDataSet(ZJC);
            list.Add(Convert.ToDecimal(ISNULL(Zjc)));

            //被换班的子弟车
            string ZDC = "SELECT SUM(SFJE) FROM vMycargooutrecord WHERE  CarparkNO='" + ParkNO + "' AND BigSmall=0 AND CardType='TmpC' AND OutOperatorCard='" + JiaoWorkCard + "' AND OutTime>= '" + GoWorkTime + "'";
            // Index 14 is the SFJE sum for the exact type TmpC.
            DataSet Zdc = dbsql.GetDataSet(ZDC);
            list.Add(Convert.ToDecimal(ISNULL(Zdc)));

            //被换班的公务车
            string GWC = "SELECT SUM(SFJE) FROM vMycargooutrecord WHERE  CarparkNO='" + ParkNO + "' AND BigSmall=0 AND CardType='TmpD' AND OutOperatorCard='" + JiaoWorkCard + "' AND OutTime>= '" + GoWorkTime + "'";
            // Index 15 is the SFJE sum for the exact type TmpD.
            DataSet Gwc = dbsql.GetDataSet(GWC);
            list.Add(Convert.ToDecimal(ISNULL(Gwc)));

            //被换班的周日车
            string JRDS = "SELECT SUM(SFJE) FROM vMycargooutrecord WHERE  CarparkNO='" + ParkNO + "' AND BigSmall=0 AND CardType='TmpE' AND OutOperatorCard='" + JiaoWorkCard + "' AND OutTime>= '" + GoWorkTime + "'";
            // Index 16 is the SFJE sum for the exact type TmpE.
            DataSet Jrds = dbsql.GetDataSet(JRDS);
            list.Add(Convert.ToDecimal(ISNULL(Jrds)));

            //被换班的市场车
            string SCIS = "SELECT SUM(SFJE) FROM vMycargooutrecord WHERE  CarparkNO='" + ParkNO + "' AND BigSmall=0 AND CardType='TmpF' AND OutOperatorCard='" + JiaoWorkCard + "' AND OutTime>= '" + GoWorkTime + "'";
            // Index 17 is the SFJE sum for the exact type TmpF.
            DataSet Scis = dbsql.GetDataSet(SCIS);
            list.Add(Convert.ToDecimal(ISNULL(Scis)));

            //被换班的O2车
            string OEIS = "SELECT SUM(SFJE) FROM vMycargooutrecord WHERE  CarparkNO='" + ParkNO + "' AND BigSmall=0 AND CardType='TmpG' AND OutOperatorCard='" + JiaoWorkCard + "' AND OutTime>= '" + GoWorkTime + "'";
            // Index 18 is the SFJE sum for the exact type TmpG.
            DataSet Oeis = dbsql.GetDataSet(OEIS);
            list.Add(Convert.ToDecimal(ISNULL(Oeis)));

            //被换班的包时段临时车收费金额
            string BSDLS = "SELECT SUM(SFJE) FROM vMycargooutrecord WHERE  CarparkNO='" + ParkNO + "' AND BigSmall=0 AND CardType='TmpH' AND OutOperatorCard='" + JiaoWorkCard + "' AND OutTime>= '" + GoWorkTime + "'";
            // Index 19 is the SFJE sum for the exact type TmpH, the last of the fee sums.
            DataSet Bsdls = dbsql.GetDataSet(BSDLS);
            list.Add(Convert.ToDecimal(ISNULL(Bsdls)));

            //被换班的A类车
            string SFA = "SELECT COUNT(*) FROM vMycargooutrecord WHERE  CarparkNO='" + ParkNO + "' AND BigSmall=0 AND right(CardType,1)='A' AND OutOperatorCard='" + JiaoWorkCard + "' AND OutTime>= '" + GoWorkTime + "'";
            // Indexes 20 to 27 are exit counts, not sums, and test only the last character with
            // RIGHT(CardType,1). TmpA counts here, and so does any other type ending in A,
            // whatever its prefix.
            DataSet Sfa = dbsql.GetDataSet(SFA);
            list.Add(Convert.ToDecimal(ISNULL(Sfa)));

            //被换班的B类车
            string SFB = "SELECT COUNT(*) FROM vMycargooutrecord WHERE  CarparkNO='" + ParkNO + "' AND BigSmall=0 AND right(CardType,1)='B' AND OutOperatorCard='" + JiaoWorkCard + "' AND OutTime>= '" + GoWorkTime + "'";
            // Index 21 counts exits whose type ends in B.
            DataSet Sfb = dbsql.GetDataSet(SFB);
            list.Add(Convert.ToDecimal(ISNULL(Sfb)));

            //被换班的C类车
            string SFC = "SELECT COUNT(*) FROM vMycargooutrecord WHERE  CarparkNO='" + ParkNO + "' AND BigSmall=0 AND right(CardType,1)='C' AND OutOperatorCard='" + JiaoWorkCard + "' AND OutTime>= '" + GoWorkTime + "'";
            // Index 22 counts exits whose type ends in C.
            DataSet Sfc = dbsql.GetDataSet(SFC);
            list.Add(Convert.ToDecimal(ISNULL(Sfc)));

            //被换班的D类车
            string SFD = "SELECT COUNT(*) FROM vMycargooutrecord WHERE  CarparkNO='" + ParkNO + "' AND BigSmall=0 AND right(CardType,1)='D' AND OutOperatorCard='" + JiaoWorkCard + "' AND OutTime>= '" + GoWorkTime + "'";
            // Index 23 counts exits whose type ends in D.
            DataSet Sfd = dbsql.GetDataSet(SFD);
            list.Add(Convert.ToDecimal(ISNULL(Sfd)));

            //被换班的E类车
            string SFE = "SELECT COUNT(*) FROM vMycargooutrecord WHERE  CarparkNO='" + ParkNO + "' AND BigSmall=0 AND right(CardType,1)='E' AND OutOperatorCard='" + JiaoWorkCard + "' AND OutTime>= '" + GoWorkTime + "'";
            // Index 24 counts exits whose type ends in E.
            DataSet Sfe = dbsql.GetDataSet(SFE);
            list.Add(Convert.ToDecimal(ISNULL(Sfe)));

            //被换班的F类车
            string SFF = "SELECT COUNT(*) FROM vMycargooutrecord WHERE  CarparkNO='" + ParkNO + "' AND BigSmall=0 AND right(CardType,1)='F' AND OutOperatorCard='" + JiaoWorkCard + "' AND OutTime>= '" + GoWorkTime + "'";
            // Index 25 counts exits whose type ends in F.
            DataSet Sff = dbsql.GetDataSet(SFF);
            list.Add(Convert.ToDecimal(ISNULL(Sff)));

            //被换班的G类车
            string SFG = "SELECT COUNT(*) FROM vMycargooutrecord WHERE  CarparkNO='" + ParkNO + "' AND BigSmall=0 AND right(CardType,1)='G' AND OutOperatorCard='" + JiaoWorkCard + "' AND OutTime>= '" + GoWorkTime + "'";
            // Index 26 counts exits whose type ends in G.
            DataSet Sfg = dbsql.GetDataSet(SFG);
            list.Add(Convert.ToDecimal(ISNULL(Sfg)));

            //被换班的H类车
            string SFH = "SELECT COUNT(*) FROM vMycargooutrecord WHERE  CarparkNO='" + ParkNO + "' AND BigSmall=0 AND right(CardType,1)='H' AND OutOperatorCard='" + JiaoWorkCard + "' AND OutTime>= '" + GoWorkTime + "'";
            // Index 27 counts exits whose type ends in H.
            DataSet Sfh = dbsql.GetDataSet(SFH);
            list.Add(Convert.ToDecimal(ISNULL(Sfh)));

            //被换班的免费长期车入场数
            string MFCQINCOUNT = "SELECT COUNT(*) FROM vMycarcomerecord WHERE CarparkNO='" + ParkNO + "' AND BigSmall=0 AND LEFT(CardType,3)='Fre' AND InOperatorCard='" + JiaoWorkCard + "' AND InTime>= '" + GoWorkTime + "'";
            // Index 28 reads only the come-record view, filtered by InOperatorCard and InTime.
            // Unlike indexes 1 and 6, it adds no exit-view half, so it covers Fre cars still
            // parked.
            DataSet mfcqincount = dbsql.GetDataSet(MFCQINCOUNT);
            list.Add(Convert.ToDecimal(ISNULL(mfcqincount)));

            //被换班的免费长期车出场数
            string MFCQOUTCOUNT = "SELECT COUNT(*) FROM vMycargooutrecord WHERE CarparkNO='" + ParkNO + "' AND BigSmall=0 AND LEFT(CardType,3)='Fre' AND OutOperatorCard='" + JiaoWorkCard + "' AND OutTime>= '" + GoWorkTime + "'";
            // Index 29 counts Fre exits by OutOperatorCard and OutTime.
            DataSet mfcqoutcount = dbsql.GetDataSet(MFCQOUTCOUNT);
            list.Add(Convert.ToDecimal(ISNULL(mfcqoutcount)));

            // If any query or conversion throws, the exception leaves the method and no list is
            // returned, so callers never see a short list from this path.
            return list;
        }


        /// <summary>
        /// Only row 0 of dtbl is read. The table must contain every column named below, and row 0
        /// must have at least one row. Several source columns feed parameters with other names:
        /// JiaoName, JieName, GoTime, AfterTime, InTemp to SendCard, OutTemp to RetrieveCard,
        /// InCount to InZongNumber, and OutCount to OutZongNumber.
        /// </summary>
        public int InsertData(DataTable dtbl)
        {
            // Builds a 32-column insert into MYjiaojieWorkTable. The column list, the values list
            // and the parameter array below all follow the same order.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into MYjiaojieWorkTable(JiaoWorkName,JieWorkName,GoWorkTime,AfterWorkTime,StopYingSF,StopShiSF,ValueCardDeduct,ATypeSF,BTypeSF,CTypeSF,DTypeSF,ETypeSF,FTypeSF,GTypeSF");
            strSql.Append(",HTypeSF,SendCard,RetrieveCard,InZongNumber,OutZongNumber,ATypeCarNum,BTypeCarNum,CTypeCarNum,DTypeCarNum,ETypeCarNum,FTypeCarNum,GTypeCarNum,HTypeCarNum,RenGOpen,ShouGOpen");
            strSql.Append(",SFCarNum,MFCarNum,HappenSFCarNum)values(@JiaoWorkName,@JieWorkName,@GoWorkTime,@AfterWorkTime,@StopYingSF,@StopShiSF,@ValueCardDeduct,@ATypeSF,@BTypeSF,@CTypeSF,@DTypeSF,");
            strSql.Append("@ETypeSF,@FTypeSF,@GTypeSF,@HTypeSF,@SendCard,@RetrieveCard,@InZongNumber,@OutZongNumber,@ATypeCarNum,@BTypeCarNum,@CTypeCarNum,@DTypeCarNum,@ETypeCarNum,@FTypeCarNum,@GTypeCarNum,");
            strSql.Append("@HTypeCarNum,@RenGOpen,@ShouGOpen,@SFCarNum,@MFCarNum,@HappenSFCarNum)");
            // The order of this array must match the column list above, because the values are set
            // by index below.
            SqlParameter[] parameters = {
					new SqlParameter("@JiaoWorkName", SqlDbType.VarChar,50),
					new SqlParameter("@JieWorkName", SqlDbType.VarChar,50),
					new SqlParameter("@GoWorkTime", SqlDbType.DateTime),
					new SqlParameter("@AfterWorkTime", SqlDbType.DateTime),
					new SqlParameter("@StopYingSF", SqlDbType.Decimal),
					new SqlParameter("@StopShiSF", SqlDbType.Decimal),
					new SqlParameter("@ValueCardDeduct", SqlDbType.Decimal),
					new SqlParameter("@ATypeSF", SqlDbType.Decimal),
					new SqlParameter("@BTypeSF", SqlDbType.Decimal),
					new SqlParameter("@CTypeSF", SqlDbType.Decimal),
					new SqlParameter("@DTypeSF", SqlDbType.Decimal),
					new SqlParameter("@ETypeSF", SqlDbType.Decimal),
					new SqlParameter("@FTypeSF", SqlDbType.Decimal),
					new SqlParameter("@GTypeSF", SqlDbType.Decimal),
					new SqlParameter("@HTypeSF", SqlDbType.Decimal),
					new SqlParameter("@SendCard", SqlDbType.Int),
					new SqlParameter("@RetrieveCard", SqlDbType.Int),
					new SqlParameter("@InZongNumber", SqlDbType.Int),
					new SqlParameter("@OutZongNumber", SqlDbType.Int),
					new SqlParameter("@ATypeCarNum", SqlDbType.Int),
					new SqlParameter("@BTypeCarNum", SqlDbType.Int),
					new SqlParameter("@CTypeCarNum", SqlDbType.Int),
					new SqlParameter("@DTypeCarNum", SqlDbType.Int),
					new SqlParameter("@ETypeCarNum", SqlDbType.Int),
					new SqlParameter("@FTypeCarNum", SqlDbType.Int),
					new SqlParameter("@GTypeCarNum", SqlDbType.Int),
					new SqlParameter("@HTypeCarNum", SqlDbType.Int),
					new SqlParameter("@RenGOpen", SqlDbType.Int),
					new SqlParameter("@ShouGOpen", SqlDbType.Int),
					new SqlParameter("@SFCarNum", SqlDbType.Int),
					new SqlParameter("@MFCarNum", SqlDbType.Int),
					new SqlParameter("@HappenSFCarNum", SqlDbType.Int)};
            // Each value passes through ToString before conversion. A DBNull cell becomes an empty
            // string, and Convert then throws FormatException instead of inserting NULL.
            parameters[0].Value = dtbl.Rows[0]["JiaoName"].ToString();
            // Both name parameters are VarChar(50). Their text comes straight from the cell's
            // ToString.
            parameters[1].Value = dtbl.Rows[0]["JieName"].ToString();
            // Convert.ToDateTime parses the text with the current culture, so a cell that already
            // holds a DateTime goes through its own ToString form and parses back under that same
            // culture.
            parameters[2].Value = Convert.ToDateTime(dtbl.Rows[0]["GoTime"].ToString());
            parameters[3].Value = Convert.ToDateTime(dtbl.Rows[0]["AfterTime"].ToString());
            // Convert.ToDecimal also uses the current culture and accepts group separators. Under
            // a culture whose group separator is a comma, the text "1,5" reads as 15, not 1.5.
            parameters[4].Value = Convert.ToDecimal(dtbl.Rows[0]["StopYingSF"].ToString());
            parameters[5].Value = Convert.ToDecimal(dtbl.Rows[0]["StopShiSF"].ToString());
            parameters[6].Value = Convert.ToDecimal(dtbl.Rows[0]["ValueCardDeduct"].ToString());
            parameters[7].Value = Convert.ToDecimal(dtbl.Rows[0]["ATypeSF"].ToString());
            parameters[8].Value = Convert.ToDecimal(dtbl.Rows[0]["BTypeSF"].ToString());
            parameters[9].Value = Convert.ToDecimal(dtbl.Rows[0]["CTypeSF"].ToString());
            parameters[10].Value = Convert.ToDecimal(dtbl.Rows[0]["DTypeSF"].ToString());
            parameters[11].Value = Convert.ToDecimal(dtbl.Rows[0]["ETypeSF"].ToString());
            parameters[12].Value = Convert.ToDecimal(dtbl.Rows[0]["FTypeSF"].ToString());
            parameters[13].Value = Convert.ToDecimal(dtbl.Rows[0]["GTypeSF"].ToString());
            parameters[14].Value = Convert.ToDecimal(dtbl.Rows[0]["HTypeSF"].ToString());
            // Int parameters are given decimal values. SqlClient converts them when the command
            // runs, so a value with a fractional part or one beyond Int32 range fails at that
            // point.
            parameters[15].Value = Convert.ToDecimal(dtbl.Rows[0]["InTemp"].ToString());
            parameters[16].Value = Convert.ToDecimal(dtbl.Rows[0]["OutTemp"].ToString());
            parameters[17].Value = Convert.ToDecimal(dtbl.Rows[0]["InCount"].ToString());
            parameters[18].Value = Convert.ToDecimal(dtbl.Rows[0]["OutCount"].ToString());
            // From here on, each source column has the same name as its parameter.
            parameters[19].Value = Convert.ToDecimal(dtbl.Rows[0]["ATypeCarNum"].ToString());
            parameters[20].Value = Convert.ToDecimal(dtbl.Rows[0]["BTypeCarNum"].ToString());
            parameters[21].Value = Convert.ToDecimal(dtbl.Rows[0]["CTypeCarNum"].ToString());
            parameters[22].Value = Convert.ToDecimal(dtbl.Rows[0]["DTypeCarNum"].ToString());
            parameters[23].Value = Convert.ToDecimal(dtbl.Rows[0]["ETypeCarNum"].ToString());
            parameters[24].Value = Convert.ToDecimal(dtbl.Rows[0]["FTypeCarNum"].ToString());
            parameters[25].Value = Convert.ToDecimal(dtbl.Rows[0]["GTypeCarNum"].ToString());
            parameters[26].Value = Convert.ToDecimal(dtbl.Rows[0]["HTypeCarNum"].ToString());
            parameters[27].Value = Convert.ToDecimal(dtbl.Rows[0]["RenGOpen"].ToString());
            parameters[28].Value = Convert.ToDecimal(dtbl.Rows[0]["ShouGOpen"].ToString());
            parameters[29].Value = Convert.ToDecimal(dtbl.Rows[0]["SFCarNum"].ToString());
            parameters[30].Value = Convert.ToDecimal(dtbl.Rows[0]["MFCarNum"].ToString());
            parameters[31].Value = Convert.ToDecimal(dtbl.Rows[0]["HappenSFCarNum"].ToString());
            // ExecuteSql's result is held as an object and converted below, not used as an int
            // directly.
            object ob = dbsql.ExecuteSql(strSql.ToString(), parameters);
            // A null result is reported as 0 rows.
            if (ob == null)
            {
                return 0;
            }
            else
            {
                // The caller gets the converted result of ExecuteSql as the row count.
                return Convert.ToInt32(ob);
            }
        }


        /// <summary>
        /// 添加交接班记录表数据
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public int AddCloudWorkHandoverRecord(Model.WorkHandover model)
        {
            // Inserts one row into zh_WorkHandover with 26 columns. Column names, value
            // placeholders and the parameter array are aligned by position.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into zh_WorkHandover(GoPersonName,ToPersonName,WorkStartTime,WorkEndTime,PayableMoney,ReceivedMoney,InAllCount,OutAllCount,InTempCarCount,OutTempCarCount,StoreCarDeductMoney,ACarReceiptMoney,BCarReceiptMoney,CCarReceiptMoney,DCarReceiptMoney,OutACarCount,OutBCarCount,OutCCarCount,OutDCarCount,SoftOpenGateCount,HandOpenGateCount,ChargeCarCount,FreeCarCount,IntoFreeCarCount,PutDateTime,synflag");

            strSql.Append(")values(@GoPersonName,@ToPersonName,@WorkStartTime,@WorkEndTime,@PayableMoney,@ReceivedMoney,@InAllCount,@OutAllCount,@InTempCarCount,@OutTempCarCount,@StoreCarDeductMoney,@ACarReceiptMoney,@BCarReceiptMoney,@CCarReceiptMoney,@DCarReceiptMoney,@OutACarCount,@OutBCarCount,@OutCCarCount,@OutDCarCount,@SoftOpenGateCount,@HandOpenGateCount,@ChargeCarCount,@FreeCarCount,@IntoFreeCarCount,@PutDateTime,@synflag");

            strSql.Append(")");
            // PayableMoney, ReceivedMoney and the money columns are typed Money. InTempCarCount
            // and OutTempCarCount are declared as Money too, while the other counts use Int.
            SqlParameter[] parameters = {
					new SqlParameter("@GoPersonName", SqlDbType.VarChar,50),
					new SqlParameter("@ToPersonName", SqlDbType.VarChar,50),
					new SqlParameter("@WorkStartTime", SqlDbType.DateTime),
					new SqlParameter("@WorkEndTime", SqlDbType.DateTime),
					new SqlParameter("@PayableMoney", SqlDbType.Money),
					new SqlParameter("@ReceivedMoney", SqlDbType.Money),
					new SqlParameter("@InAllCount", SqlDbType.Int),
					new SqlParameter("@OutAllCount", SqlDbType.Int),
					new SqlParameter("@InTempCarCount", SqlDbType.Money),
					new SqlParameter("@OutTempCarCount", SqlDbType.Money),
					new SqlParameter("@StoreCarDeductMoney", SqlDbType.Money),
					new SqlParameter("@ACarReceiptMoney", SqlDbType.Money),
					new SqlParameter("@BCarReceiptMoney", SqlDbType.Money),
					new SqlParameter("@CCarReceiptMoney", SqlDbType.Money),
					new SqlParameter("@DCarReceiptMoney", SqlDbType.Money),
					new SqlParameter("@OutACarCount", SqlDbType.Int),
					new SqlParameter("@OutBCarCount", SqlDbType.Int),
					new SqlParameter("@OutCCarCount", SqlDbType.Int),
					new SqlParameter("@OutDCarCount", SqlDbType.Int),
					new SqlParameter("@SoftOpenGateCount", SqlDbType.Int),
					new SqlParameter("@HandOpenGateCount", SqlDbType.Int),
					new SqlParameter("@ChargeCarCount", SqlDbType.Int),
					new SqlParameter("@FreeCarCount", SqlDbType.Int),
					new SqlParameter("@IntoFreeCarCount", SqlDbType.Int),
                    new SqlParameter("@PutDateTime", SqlDbType.DateTime),
                    new SqlParameter("@synflag",SqlDbType.Int)
                      };
            // Values are set index by index in the order of the array above, so a new column must
            // go in at the same position in all three lists.
            parameters[0].Value = model.GoPersonName;
            parameters[1].Value = model.ToPersonName;
            parameters[2].Value = model.WorkStartTime;
            parameters[3].Value = model.WorkEndTime;
            parameters[4].Value = model.PayableMoney;
            parameters[5].Value = model.ReceivedMoney;
            parameters[6].Value = model.InAllCount;
            parameters[7].Value = model.OutAllCount;
            parameters[8].Value = model.InTempCarCount;
            parameters[9].Value = model.OutTempCarCount;
            parameters[10].Value = model.StoreCarDeductMoney;
            parameters[11].Value = model.ACarReceiptMoney;
            parameters[12].Value = model.BCarReceiptMoney;
            parameters[13].Value = model.CCarReceiptMoney;
            parameters[14].Value = model.DCarReceiptMoney;
            parameters[15].Value = model.OutACarCount;
            parameters[16].Value = model.OutBCarCount;
            parameters[17].Value = model.OutCCarCount;
            parameters[18].Value = model.OutDCarCount;
            // SoftOpenGateCount and IntoFreeCarCount are nullable on the model. A missing value is
            // stored as 0, not NULL.
            parameters[19].Value = model.SoftOpenGateCount.GetValueOrDefault();
            parameters[20].Value = model.HandOpenGateCount;
            parameters[21].Value = model.ChargeCarCount;
            parameters[22].Value = model.FreeCarCount;
            parameters[23].Value = model.IntoFreeCarCount.GetValueOrDefault();
            // PutDateTime comes from the model, not from the clock.
            parameters[24].Value = model.PutDateTime;
            // Every new row starts with synflag 0.
            parameters[25].Value = 0;
            // The result of ExecuteSql is returned as is, with no null check like the one in
            // InsertData.
            int rows = dbsql.ExecuteSql(strSql.ToString(), parameters);
            return rows;


        }


        /// <summary>
        /// Expects a result set with at least one row and one column, which any single aggregate
        /// SELECT returns. A NULL or empty first cell reads as "0". Any other value is returned as
        /// its text, for Convert.ToDecimal to parse.
        /// </summary>
        private string ISNULL(DataSet ds)
        {
            // DBNull.ToString gives an empty string, which is how a NULL SUM reaches the "0"
            // branch. For example, SUM over no rows gives DBNull, then "", then "0", and finally
            // 0m in the caller.
            if (!string.IsNullOrEmpty(ds.Tables[0].Rows[0][0].ToString()))
            {
                // A COUNT of 17 returns "17". Convert.ToDecimal later parses this with the same
                // current culture that produced the text.
                return ds.Tables[0].Rows[0][0].ToString();
            }
            else
            {
                // A literal zero keeps every caller's Convert.ToDecimal from receiving an empty
                // string.
                return "0";
            }
        }

        /// <summary>
        /// Doubles each single quote so the value stays inside a quoted SQL string literal. For
        /// example, O'Neil becomes O''Neil.
        /// </summary>
        private static string EscapeSqlText(string value)
        {
            // Only single quotes are changed, and every other character is kept as it is.
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public void AddHoliday(DateTime dtHoliday, string strType)
        {
            DeleteHoliday(dtHoliday, strType);//先清除已经有的数据
            // The delete above and this insert are two separate ExecuteSql calls.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into MyHoliday(");
            strSql.Append("Dates,Types)");
            strSql.Append(" values (");
            strSql.Append("@Dates,@Types)");
            SqlParameter[] parameters = {
					new SqlParameter("@Dates", SqlDbType.SmallDateTime),
					new SqlParameter("@Types", SqlDbType.VarChar,20)};
            // SmallDateTime keeps minute precision, so any seconds in dtHoliday are rounded.
            // DeleteHoliday uses the same type, so both compare the same stored value.
            parameters[0].Value = dtHoliday;
            parameters[1].Value = strType;
            // The result of ExecuteSql is ignored, so AddHoliday reports nothing back to its
            // caller.
            dbsql.ExecuteSql(strSql.ToString(), parameters);
        }

        //初始化表中该天节假日数据
        public int DeleteHoliday(DateTime dtHoliday, string strType)
        {
            try
            {
                // Matches on both date and type, so holidays of other types on the same date are
                // kept.
                string sql = "delete  MyHoliday where Dates= @Dates and Types=@Types";
                SqlParameter[] parameters = {
					new SqlParameter("@Dates", SqlDbType.SmallDateTime),
					new SqlParameter("@Types", SqlDbType.VarChar,20)};
                parameters[0].Value = dtHoliday;
                // A null type becomes an empty string, so the delete matches rows whose Types is
                // empty.
                parameters[1].Value = (object)strType ?? string.Empty;

                int rows = dbsql.ExecuteSql(sql, parameters);
                // The count of deleted rows is returned, and AddHoliday discards it.
                return rows;
            }
            catch
            {
                // A bare throw keeps the original stack trace for the caller.
                throw;
            }
        }

        //读取节假日设置表
        public DataTable GetHoliday(string strType)
        {
            StringBuilder strSql = new StringBuilder();
            // Returns every column of MyHoliday for one type, newest Dates first.
            strSql.Append("select * FROM MyHoliday  where Types=@Types order by Dates desc");
            SqlParameter[] parameters = {
					new SqlParameter("@Types", SqlDbType.VarChar,20)};
            // As in DeleteHoliday, a null type is sent as an empty string.
            parameters[0].Value = (object)strType ?? string.Empty;
            // Only the first table of the result is returned. If no row matches, that table is
            // empty.
            return dbsql.Query(strSql.ToString(), parameters).Tables[0];
        }

    }
}
