/*
 * Builds one shift-report row from a table of passage records and inserts it into
 * MYCARGOOUTRECORDREPORT. It counts rows per CardType, sums the SFJE and YSJE amounts for each
 * payment channel named in Temp5, and derives the cash figures as what is left after those channel
 * totals. Every figure comes from a DataTable.Select filter over dtTable, so the table must carry
 * the CardType, SFGate, Temp5, SFJE, YSJE, BanknotePaymentAmount and RedEnvelopeChangeAmount
 * columns. Channel totals are kept in two lists read back by position, so the order of the filter
 * blocks and of the parameter array decides which column gets each figure.
 */
using Model;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Linq.Expressions;
using System.Text;

namespace SQLDAL
{
    public partial class IssueCardDAL
    {
        //修改交班报表
        private int AddRecordByCollect(string CardNo, string sOptName, DataTable dtTable, int? iday = null)
        {
            // Each count is the number of rows whose CardType equals the quoted code; Select
            // returns a new array, so Length is simply the match count and is zero on an empty
            // table.
            int iCardTypeMthACurCount = dtTable.Select("CardType='MthA'").Length; //本月次卡类型A客户
            int iCardTypeMthBCurCount = dtTable.Select("CardType='MthB'").Length; //本月带牌次卡类型B客户
            int iCardTypeMthCCurCount = dtTable.Select("CardType='MthC'").Length; //本月充电次卡类型C客户
            int iCardTypeMthDCurCount = dtTable.Select("CardType='MthD'").Length; //本月次卡类型D客户
            int iCardTypeMthECurCount = dtTable.Select("CardType='MthE'").Length; //本月次卡类型E客户
            int iCardTypeMthFCurCount = dtTable.Select("CardType='MthF'").Length; //本月次卡类型F客户
            int iCardTypeMthGCurCount = dtTable.Select("CardType='MthG'").Length; //本月次卡类型G客户
            int iCardTypeMthHCurCount = dtTable.Select("CardType='MthH'").Length; //本月次卡类型H客户

            // The Tfr count is used twice below: alone as iTfrSumCount inside the grand total, and
            // as the ITEMPFREE column.
            int iCardTypeFreACurCount = dtTable.Select("CardType='FreA'").Length; //本月A类型免费车
            int iCardTypeFreBCurCount = dtTable.Select("CardType='FreB'").Length; //本月B类型免费车
            int iCardTypeFreTfrCurCount = dtTable.Select("CardType='Tfr'").Length; //本月转场

            // Each temporary count merges the Tmp and Mtp code of the same letter and drops rows
            // whose SFGate is '中央收费处'; for example 3 TmpA and 1 MtpA at other gates plus 2 TmpA at
            // that gate give 4. The money sums further down apply no SFGate filter.
            int iCardTypeTmpACurCount = dtTable.Select("(CardType='TmpA' OR CardType='MtpA') and SFGate<>'中央收费处'").Length; //本月临时停车收费客户A
            int iCardTypeTmpBCurCount = dtTable.Select("(CardType='TmpB' OR CardType='MtpB') and SFGate<>'中央收费处'").Length; //本月临时停车收费客户B
            int iCardTypeTmpCCurCount = dtTable.Select("(CardType='TmpC' OR CardType='MtpC') and SFGate<>'中央收费处'").Length; //本月临时停车收费客户C
            int iCardTypeTmpDCurCount = dtTable.Select("(CardType='TmpD' OR CardType='MtpD') and SFGate<>'中央收费处'").Length; //本月临时停车收费客户D
            int iCardTypeTmpECurCount = dtTable.Select("(CardType='TmpE' OR CardType='MtpE') and SFGate<>'中央收费处'").Length; //本月临时停车收费客户E
            int iCardTypeTmpFCurCount = dtTable.Select("(CardType='TmpF' OR CardType='MtpF') and SFGate<>'中央收费处'").Length; //本月临时停车收费客户F
            int iCardTypeTmpGCurCount = dtTable.Select("(CardType='TmpG' OR CardType='MtpG') and SFGate<>'中央收费处'").Length; //本月临时停车收费客户G
            // The H pair is written as 'TmpH' with 'MtH', unlike the other letters, and the result
            // is stored in ITEMPH; a new code must match these literals exactly to be counted.
            int iCardTypeMtHCurCount = dtTable.Select("(CardType='TmpH' OR CardType='MtH') and SFGate<>'中央收费处'").Length; //本月临时停车收费客户H

            int iCardTypeStrACurCount = dtTable.Select("CardType='StrA'").Length; //本月储值客户A
            int iCardTypeStrBCurCount = dtTable.Select("CardType='StrB'").Length; //本月储值客户B
            int iCardTypeStrCCurCount = dtTable.Select("CardType='StrC'").Length; //本月储值客户C
            int iCardTypeStrDCurCount = dtTable.Select("CardType='StrD'").Length; //本月储值客户D

            // Person rows go only to ISUMHANDOPEN and are not part of iAllSumCount.
            int iCardTypePersonCurCount = dtTable.Select("CardType='Person'").Length; //人工开闸自动生成的卡
            int iMthSumCount = (iCardTypeMthACurCount + iCardTypeMthBCurCount + iCardTypeMthCCurCount + iCardTypeMthDCurCount +
                               iCardTypeMthECurCount + iCardTypeMthFCurCount +
                               iCardTypeMthGCurCount + iCardTypeMthHCurCount);
            int iFreeSumCount = (iCardTypeFreACurCount + iCardTypeFreBCurCount);
            int iTfrSumCount = (iCardTypeFreTfrCurCount);
            int iTmpSumCount = (iCardTypeTmpACurCount + iCardTypeTmpBCurCount + iCardTypeTmpCCurCount + iCardTypeTmpDCurCount + iCardTypeTmpECurCount +
                                iCardTypeTmpFCurCount + iCardTypeTmpGCurCount + iCardTypeMtHCurCount);
            int iStrSumCount = (iCardTypeStrACurCount + iCardTypeStrBCurCount + iCardTypeStrCCurCount +
                               iCardTypeStrDCurCount);
            // ZSUMCAR total across the five groups, e.g. 5 monthly + 2 free + 1 Tfr + 10 temporary
            // + 3 stored-value = 21; Person rows are not included.
            int iAllSumCount = iTmpSumCount + iStrSumCount + iMthSumCount + iFreeSumCount + iTfrSumCount;
            //本月现金收入
            var tmRows = dtTable.Select("CardType like 'Tmp%' OR CardType like 'Mtp%' OR CardType like '%Tfr%'");
            // Field<decimal> throws on DBNull or a non-decimal column, so every row picked here
            // needs a decimal SFJE and YSJE. The '%Tfr%' wildcard takes any CardType containing
            // Tfr, a wider match than the exact 'Tfr' count above.
            decimal tmRtMoney = tmRows.Sum(s => s.Field<decimal>("SFJE"));
            //线下支付+线上支付的总收费金额
            decimal tmYSPRtMoney = tmRows.Sum(s => s.Field<decimal>("YSJE"));
            //其他支付类型、支付额
            var strRows = dtTable.Select("CardType like 'Str%'");
            decimal strRtMoney = strRows.Sum(s => s.Field<decimal>("SFJE"));
            //特殊过车记录实付金额
            var TfrRows = dtTable.Select("CardType='Tfr'");
            // Uses YSJE, not SFJE, over the exact 'Tfr' rows; the result is written to ITEMPMONEY.
            decimal tfrRtMoney = TfrRows.Sum(s => s.Field<decimal>("YSJE"));
            //记录有特殊收费类型的实收费额

            List<decimal> bkPayMoneyRt = new List<decimal>();
            // Two parallel lists: position i in both is the same channel. Each block below appends
            // once to each list, so after the 22 blocks index 0 is 线下支付宝 and index 21 is ETC支付.
            // Inserting, removing or reordering a block shifts every index read when the
            // parameters are filled.
            List<decimal> bkYSMoneyRt = new List<decimal>();

            //线下支付宝
            var otherRows = dtTable.Select("Temp5 like '%线下支付宝%'");
            // LIKE with a leading and trailing % is a substring match on Temp5 over all rows,
            // whatever the CardType. A Temp5 value that contains two channel labels is added to
            // both channels, and so is subtracted twice from the cash figures.
            decimal otRtPayMoney = otherRows.Sum(s => s.Field<decimal>("SFJE"));
            decimal otRtYSMoney = otherRows.Sum(s => s.Field<decimal>("YSJE"));
            bkPayMoneyRt.Add(otRtPayMoney);
            bkYSMoneyRt.Add(otRtYSMoney);
            //线下微信
            otherRows = dtTable.Select("Temp5 like '%线下微信%'");
            // Index 1; it is written to WXPay, while index 0 above goes to ZFBPay.
            otRtPayMoney = otherRows.Sum(s => s.Field<decimal>("SFJE"));
            otRtYSMoney = otherRows.Sum(s => s.Field<decimal>("YSJE"));
            bkPayMoneyRt.Add(otRtPayMoney);
            bkYSMoneyRt.Add(otRtYSMoney);

            //云平台微信支付
            otherRows = dtTable.Select("Temp5 like '%云平台微信支付%'");
            // Index 2 and index 3 below feed PTWXPay and PTZFBPay in that order.
            otRtPayMoney = otherRows.Sum(s => s.Field<decimal>("SFJE"));
            otRtYSMoney = otherRows.Sum(s => s.Field<decimal>("YSJE"));
            bkPayMoneyRt.Add(otRtPayMoney);
            bkYSMoneyRt.Add(otRtYSMoney);

            //云平台支付宝支付
            otherRows = dtTable.Select("Temp5 like '%云平台支付宝支付%'");
            otRtPayMoney = otherRows.Sum(s => s.Field<decimal>("SFJE"));
            otRtYSMoney = otherRows.Sum(s => s.Field<decimal>("YSJE"));
            bkPayMoneyRt.Add(otRtPayMoney);
            bkYSMoneyRt.Add(otRtYSMoney);

            //建行支付
            otherRows = dtTable.Select("Temp5 like '%建行支付%'");
            // Indexes 4 to 9 run from here through 支付宝无感支付 and map in order onto CCBPay,
            // CCBNoSensePay, UnionNoSensePay, AndroidPay, WeChatWithholdPay and AlipayWithholdPay.
            otRtPayMoney = otherRows.Sum(s => s.Field<decimal>("SFJE"));
            otRtYSMoney = otherRows.Sum(s => s.Field<decimal>("YSJE"));
            bkPayMoneyRt.Add(otRtPayMoney);
            bkYSMoneyRt.Add(otRtYSMoney);

            //建行无感支付
            otherRows = dtTable.Select("Temp5 like '%建行无感支付%'");
            otRtPayMoney = otherRows.Sum(s => s.Field<decimal>("SFJE"));
            otRtYSMoney = otherRows.Sum(s => s.Field<decimal>("YSJE"));
            bkPayMoneyRt.Add(otRtPayMoney);
            bkYSMoneyRt.Add(otRtYSMoney);

            //银联无感支付
            otherRows = dtTable.Select("Temp5 like '%银联无感支付%'");
            otRtPayMoney = otherRows.Sum(s => s.Field<decimal>("SFJE"));
            otRtYSMoney = otherRows.Sum(s => s.Field<decimal>("YSJE"));
            bkPayMoneyRt.Add(otRtPayMoney);
            bkYSMoneyRt.Add(otRtYSMoney);

            //Android端支付
            otherRows = dtTable.Select("Temp5 like '%Android端支付%'");
            otRtPayMoney = otherRows.Sum(s => s.Field<decimal>("SFJE"));
            otRtYSMoney = otherRows.Sum(s => s.Field<decimal>("YSJE"));
            bkPayMoneyRt.Add(otRtPayMoney);
            bkYSMoneyRt.Add(otRtYSMoney);

            //微信无感支付
            otherRows = dtTable.Select("Temp5 like '%微信无感支付%'");
            otRtPayMoney = otherRows.Sum(s => s.Field<decimal>("SFJE"));
            otRtYSMoney = otherRows.Sum(s => s.Field<decimal>("YSJE"));
            bkPayMoneyRt.Add(otRtPayMoney);
            bkYSMoneyRt.Add(otRtYSMoney);

            //支付宝无感支付
            otherRows = dtTable.Select("Temp5 like '%支付宝无感支付%'");
            otRtPayMoney = otherRows.Sum(s => s.Field<decimal>("SFJE"));
            otRtYSMoney = otherRows.Sum(s => s.Field<decimal>("YSJE"));
            bkPayMoneyRt.Add(otRtPayMoney);
            bkYSMoneyRt.Add(otRtYSMoney);

            //招行一网通支付
            otherRows = dtTable.Select("Temp5 like '%招行一网通支付%'");
            // Index 10 goes to CMBPay; the 招行无感支付 block below is index 11 and goes to
            // CMBNoSensePay, which sits after the terminal columns in the insert.
            otRtPayMoney = otherRows.Sum(s => s.Field<decimal>("SFJE"));
            otRtYSMoney = otherRows.Sum(s => s.Field<decimal>("YSJE"));
            bkPayMoneyRt.Add(otRtPayMoney);
            bkYSMoneyRt.Add(otRtYSMoney);

            //招行无感支付
            otherRows = dtTable.Select("Temp5 like '%招行无感支付%'");
            otRtPayMoney = otherRows.Sum(s => s.Field<decimal>("SFJE"));
            otRtYSMoney = otherRows.Sum(s => s.Field<decimal>("YSJE"));
            bkPayMoneyRt.Add(otRtPayMoney);
            bkYSMoneyRt.Add(otRtYSMoney);

            //终端设备支付宝
            otherRows = dtTable.Select("Temp5 like '%终端设备支付宝%'");
            // Index 12 goes to TerminalAlipayPay and the 终端设备微信 block below, index 13, goes to
            // TerminalWxPay, so these two are assigned in reverse order.
            otRtPayMoney = otherRows.Sum(s => s.Field<decimal>("SFJE"));
            otRtYSMoney = otherRows.Sum(s => s.Field<decimal>("YSJE"));
            bkPayMoneyRt.Add(otRtPayMoney);
            bkYSMoneyRt.Add(otRtYSMoney);

            //终端设备微信
            otherRows = dtTable.Select("Temp5 like '%终端设备微信%'");
            otRtPayMoney = otherRows.Sum(s => s.Field<decimal>("SFJE"));
            otRtYSMoney = otherRows.Sum(s => s.Field<decimal>("YSJE"));
            bkPayMoneyRt.Add(otRtPayMoney);
            bkYSMoneyRt.Add(otRtYSMoney);

            //威富通支付
            otherRows = dtTable.Select("Temp5 like '%威富通支付%'");
            // Indexes 14, 15 and 16 (威富通支付, 云平台现金支付, 第三方支付) feed WFTPay, OnlineCash and
            // ThirdPartyPay.
            otRtPayMoney = otherRows.Sum(s => s.Field<decimal>("SFJE"));
            otRtYSMoney = otherRows.Sum(s => s.Field<decimal>("YSJE"));
            bkPayMoneyRt.Add(otRtPayMoney);
            bkYSMoneyRt.Add(otRtYSMoney);

            //云平台现金支付
            otherRows = dtTable.Select("Temp5 like '%云平台现金支付%'");
            otRtPayMoney = otherRows.Sum(s => s.Field<decimal>("SFJE"));
            otRtYSMoney = otherRows.Sum(s => s.Field<decimal>("YSJE"));
            bkPayMoneyRt.Add(otRtPayMoney);
            bkYSMoneyRt.Add(otRtYSMoney);

            //第三方支付
            otherRows = dtTable.Select("Temp5 like '%第三方支付%'");
            otRtPayMoney = otherRows.Sum(s => s.Field<decimal>("SFJE"));
            otRtYSMoney = otherRows.Sum(s => s.Field<decimal>("YSJE"));
            bkPayMoneyRt.Add(otRtPayMoney);
            bkYSMoneyRt.Add(otRtYSMoney);

            //工行支付
            otherRows = dtTable.Select("Temp5 like '%工行支付%'");
            // Indexes 17 to 20 are the ICBC and ABC blocks and map to ICBCPay, NoFeelingICBC,
            // ABCPay and NoFeelingABC.
            otRtPayMoney = otherRows.Sum(s => s.Field<decimal>("SFJE"));
            otRtYSMoney = otherRows.Sum(s => s.Field<decimal>("YSJE"));
            bkPayMoneyRt.Add(otRtPayMoney);
            bkYSMoneyRt.Add(otRtYSMoney);


            //工行无感支付
            otherRows = dtTable.Select("Temp5 like '%工行无感支付%'");
            otRtPayMoney = otherRows.Sum(s => s.Field<decimal>("SFJE"));
            otRtYSMoney = otherRows.Sum(s => s.Field<decimal>("YSJE"));
            bkPayMoneyRt.Add(otRtPayMoney);
            bkYSMoneyRt.Add(otRtYSMoney);

            //农行支付
            otherRows = dtTable.Select("Temp5 like '%农行支付%'");
            otRtPayMoney = otherRows.Sum(s => s.Field<decimal>("SFJE"));
            otRtYSMoney = otherRows.Sum(s => s.Field<decimal>("YSJE"));
            bkPayMoneyRt.Add(otRtPayMoney);
            bkYSMoneyRt.Add(otRtYSMoney);

            //农行无感支付
            otherRows = dtTable.Select("Temp5 like '%农行无感支付%'");
            otRtPayMoney = otherRows.Sum(s => s.Field<decimal>("SFJE"));
            otRtYSMoney = otherRows.Sum(s => s.Field<decimal>("YSJE"));
            bkPayMoneyRt.Add(otRtPayMoney);
            bkYSMoneyRt.Add(otRtYSMoney);

            //ETC支付
            otherRows = dtTable.Select("Temp5 like '%ETC支付%'");
            // Index 21 is the last entry; it goes to ETCPay, which is declared before the ICBC and
            // ABC parameters.
            otRtPayMoney = otherRows.Sum(s => s.Field<decimal>("SFJE"));
            otRtYSMoney = otherRows.Sum(s => s.Field<decimal>("YSJE"));
            bkPayMoneyRt.Add(otRtPayMoney);
            bkYSMoneyRt.Add(otRtYSMoney);

            // The IS NOT NULL filter is needed because Field<decimal> throws on DBNull. This total
            // and the change total below cover every row in the table, not only the temporary
            // ones.
            otherRows = dtTable.Select("BanknotePaymentAmount IS NOT NULL");
            decimal otBanknoteAmoutRt = otherRows.Sum(s => s.Field<decimal>("BanknotePaymentAmount"));

            otherRows = dtTable.Select("RedEnvelopeChangeAmount IS NOT NULL");
            decimal otRedEnvelopeChangeAmoutRt = otherRows.Sum(s => s.Field<decimal>("RedEnvelopeChangeAmount"));

            // Limits change amounts to rows whose Temp5 names a channel other than '线下现金' and is
            // neither null nor empty; this total and the matching banknote total below are used
            // only for YSCashPay.
            otherRows = dtTable.Select("RedEnvelopeChangeAmount IS NOT NULL  AND Temp5<>'线下现金' AND Temp5 IS NOT NULL AND Temp5<>''");
            decimal otRateRedEnvelopeChangeAmoutRt = otherRows.Sum(s => s.Field<decimal>("RedEnvelopeChangeAmount"));

            otherRows = dtTable.Select("BanknotePaymentAmount IS NOT NULL AND Temp5<>'线下现金' AND Temp5 IS NOT NULL AND Temp5<>''");
            decimal otRateBanknoteAmoutRt = otherRows.Sum(s => s.Field<decimal>("BanknotePaymentAmount"));

            // Rows counted as offline cash (Temp5 '线下现金', null or empty) with YSJE equal to zero.
            // Because YSJE is zero, such a row adds nothing to tmYSPRtMoney, and its banknote and
            // change amounts reach YSCashPay only through these two totals.
            otherRows = dtTable.Select("RedEnvelopeChangeAmount IS NOT NULL  AND YSJE='0' and (Temp5='线下现金' OR Temp5 IS NULL OR Temp5='')");
            decimal otNotCashReceivedRedEnvelopeChangeAmoutRt = otherRows.Sum(s => s.Field<decimal>("RedEnvelopeChangeAmount"));

            otherRows = dtTable.Select("BanknotePaymentAmount IS NOT NULL AND YSJE='0' and (Temp5='线下现金' OR Temp5 IS NULL OR Temp5='')");
            decimal otNotCashReceivedBanknoteAmoutRt = otherRows.Sum(s => s.Field<decimal>("BanknotePaymentAmount"));


            // Must run before the cash calculation and before IMONEY and ZSUMMONEY are filled,
            // since both use this adjusted value. Example: SFJE 100 + banknotes 20 − change 5 =
            // 115.
            tmRtMoney = tmRtMoney + otBanknoteAmoutRt - otRedEnvelopeChangeAmoutRt;


            decimal etPayMoney = 0;
            decimal etYSMoney = 0;
            // When CardNo equals this literal, CashPay and YSCashPay stay zero; apart from this
            // test, CardNo is not used anywhere in the method.
            if (CardNo == "000000")
            {
                etPayMoney = 0;
                etYSMoney = 0;
            }
            else
            {
                // Cash paid is what remains after taking away all 22 channel SFJE totals, e.g. 115
                // − 60 = 55. Because the channel totals cover rows of any CardType, they can
                // exceed tmRtMoney.
                decimal etcPayMoney = tmRtMoney - bkPayMoneyRt.Sum();
                // Example: YSJE total 120 − channel YSJE 70 + (10 − 2) for other-channel banknotes
                // less change + (5 − 1) for zero-YSJE cash rows = 62.
                decimal etcYSMoney = tmYSPRtMoney - bkYSMoneyRt.Sum() + (otRateBanknoteAmoutRt - otRateRedEnvelopeChangeAmoutRt) + (otNotCashReceivedBanknoteAmoutRt - otNotCashReceivedRedEnvelopeChangeAmoutRt);
                // Negative results are clamped to zero, e.g. 115 − 130 = −15 is stored as 0.
                etPayMoney = etcPayMoney > 0 ? etcPayMoney : 0;
                etYSMoney = etcYSMoney > 0 ? etcYSMoney : 0;
            }

            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into MYCARGOOUTRECORDREPORT(");
            // The 60 columns pair with the VALUES list by position, so a column and its @name must
            // be added at the same place in both strings.
            strSql.Append("CARDSNO,IMONTHA,IMONTHB,IMONTHC,IMONTHD,ISUMMONTH,IFREEA,IFREEB,ISUMFREE,ITEMPA,ITEMPB,ITEMPC,ITEMPD,ITEMPE,ITEMPF,ITEMPG,ITEMPH,ISUMTEMP,IMONEYA,IMONEYB,IMONEYC,IMONEYD,ISUMMONEY,IMONEY,ZSUMCAR,ZSUMMONEY,ITEMPFREE,ITEMPMONEY,IMONTHE,IMONTHF,IMONTHG,IMONTHH,ZSumYSJE,WXPay,ZFBPay,CashPay,ISUMHANDOPEN,PTWXPay,PTZFBPay,YSCashPay,CCBPay,CCBNoSensePay,UnionNoSensePay,AndroidPay,WeChatWithholdPay,AlipayWithholdPay,CMBPay,TerminalWxPay,TerminalAlipayPay,CMBNoSensePay,WFTPay,OnlineCash,ThirdPartyPay,BanknoteChangeAmount,SelfServiceBanknoteAmount,ETCPay,ICBCPay,NoFeelingICBC,ABCPay,NoFeelingABC)");
            strSql.Append(" values (");
            strSql.Append("@CARDSNO,@IMONTHA,@IMONTHB,@IMONTHC,@IMONTHD,@ISUMMONTH,@IFREEA,@IFREEB,@ISUMFREE,@ITEMPA,@ITEMPB,@ITEMPC,@ITEMPD,@ITEMPE,@ITEMPF,@ITEMPG,@ITEMPH,@ISUMTEMP,@IMONEYA,@IMONEYB,@IMONEYC,@IMONEYD,@ISUMMONEY,@IMONEY,@ZSUMCAR,@ZSUMMONEY,@ITEMPFREE,@ITEMPMONEY,@IMONTHE,@IMONTHF,@IMONTHG,@IMONTHH,@ZSumYSJE,@WXPay,@ZFBPay,@CashPay,@ISUMHANDOPEN,@PTWXPay,@PTZFBPay,@YSCashPay,@CCBPay,@CCBNoSensePay,@UnionNoSensePay,@AndroidPay,@WeChatWithholdPay,@AlipayWithholdPay,@CMBPay,@TerminalWxPay,@TerminalAlipayPay,@CMBNoSensePay,@WFTPay,@OnlineCash,@ThirdPartyPay,@BanknoteChangeAmount,@SelfServiceBanknoteAmount,@ETCPay,@ICBCPay,@NoFeelingICBC,@ABCPay,@NoFeelingABC)");

            // Values are assigned below by array index, not by name, so a parameter inserted or
            // moved here must also be moved in the index assignments or every later column gets
            // the wrong value.
            SqlParameter[] parameters = {
					new SqlParameter("@CARDSNO", SqlDbType.VarChar,50),
				    new SqlParameter("@IMONTHA", SqlDbType.Int,4),
					new SqlParameter("@IMONTHB", SqlDbType.Int,4),
					new SqlParameter("@IMONTHC", SqlDbType.Int,4),
					new SqlParameter("@IMONTHD", SqlDbType.Int,4),
					new SqlParameter("@ISUMMONTH", SqlDbType.Int,4),
					new SqlParameter("@IFREEA", SqlDbType.Int,4),
					new SqlParameter("@IFREEB", SqlDbType.Int,4),
					new SqlParameter("@ISUMFREE", SqlDbType.Int,4),
					new SqlParameter("@ITEMPA", SqlDbType.Int,4),
					new SqlParameter("@ITEMPB", SqlDbType.Int,4),
					new SqlParameter("@ITEMPC", SqlDbType.Int,4),
					new SqlParameter("@ITEMPD", SqlDbType.Int,4),
					new SqlParameter("@ITEMPE", SqlDbType.Int,4),
					new SqlParameter("@ITEMPF", SqlDbType.Int,4),
				    new SqlParameter("@ITEMPG", SqlDbType.Int,4),
					new SqlParameter("@ITEMPH", SqlDbType.Int,4),
					new SqlParameter("@ISUMTEMP", SqlDbType.Int,4),
					new SqlParameter("@IMONEYA", SqlDbType.Int,4),
					new SqlParameter("@IMONEYB", SqlDbType.Int,4),
					new SqlParameter("@IMONEYC", SqlDbType.Int,4),
					new SqlParameter("@IMONEYD", SqlDbType.Int,4),
					new SqlParameter("@ISUMMONEY", SqlDbType.Int,4),
					new SqlParameter("@IMONEY", SqlDbType.Money,8),
					new SqlParameter("@ZSUMCAR", SqlDbType.Int,4),
					new SqlParameter("@ZSUMMONEY", SqlDbType.Money,8),
					new SqlParameter("@ITEMPFREE", SqlDbType.Int,4),
					new SqlParameter("@ITEMPMONEY", SqlDbType.Money,4),
                    new SqlParameter("@IMONTHE", SqlDbType.Int,4),
                    new SqlParameter("@IMONTHF", SqlDbType.Int,4),
                    new SqlParameter("@IMONTHG", SqlDbType.Int,4),
                    new SqlParameter("@IMONTHH", SqlDbType.Int,4),
                    new SqlParameter("@ZSumYSJE", SqlDbType.Money,8),
                    new SqlParameter("@WXPay", SqlDbType.Money,8),
                    new SqlParameter("@ZFBPay", SqlDbType.Money,8),
                    new SqlParameter("@CashPay", SqlDbType.Money,8),
                    new SqlParameter("@ISUMHANDOPEN", SqlDbType.Int,4),
                    new SqlParameter("@PTWXPay", SqlDbType.Money,8),
                    new SqlParameter("@PTZFBPay", SqlDbType.Money,8),
                    new SqlParameter("@YSCashPay", SqlDbType.Money,8),
                    new SqlParameter("@CCBPay", SqlDbType.Money,8),
                    new SqlParameter("@CCBNoSensePay", SqlDbType.Money,8),
                    new SqlParameter("@UnionNoSensePay", SqlDbType.Money,8),
                    new SqlParameter("@AndroidPay", SqlDbType.Money,8),
                    new SqlParameter("@WeChatWithholdPay", SqlDbType.Money,8),
                    new SqlParameter("@AlipayWithholdPay", SqlDbType.Money,8),
                    new SqlParameter("@CMBPay", SqlDbType.Money,8),
                    new SqlParameter("@TerminalWxPay", SqlDbType.Money,8),
                    new SqlParameter("@TerminalAlipayPay", SqlDbType.Money,8),
                    new SqlParameter("@CMBNoSensePay", SqlDbType.Money,8),
                    new SqlParameter("@WFTPay", SqlDbType.Money,8), 
                    new SqlParameter("@OnlineCash", SqlDbType.Money,8),
                    new SqlParameter("@ThirdPartyPay", SqlDbType.Money,8),
                    new SqlParameter("@BanknoteChangeAmount",SqlDbType.Money),
                    new SqlParameter("@SelfServiceBanknoteAmount",SqlDbType.Money),
                    new SqlParameter("@ETCPay",SqlDbType.Money),
                    new SqlParameter("@ICBCPay",SqlDbType.Money),
                    new SqlParameter("@NoFeelingICBC",SqlDbType.Money),
                    new SqlParameter("@ABCPay",SqlDbType.Money),
                    new SqlParameter("@NoFeelingABC",SqlDbType.Money)
                                   };

            // CARDSNO is filled with sOptName, not CardNo.
            parameters[0].Value = sOptName;
            parameters[1].Value = iCardTypeMthACurCount;
            parameters[2].Value = iCardTypeMthBCurCount;
            parameters[3].Value = iCardTypeMthCCurCount;
            parameters[4].Value = iCardTypeMthDCurCount;
            parameters[5].Value = iMthSumCount;
            parameters[6].Value = iCardTypeFreACurCount;
            parameters[7].Value = iCardTypeFreBCurCount;
            parameters[8].Value = iFreeSumCount;
            parameters[9].Value = iCardTypeTmpACurCount;
            parameters[10].Value = iCardTypeTmpBCurCount;
            parameters[11].Value = iCardTypeTmpCCurCount;
            parameters[12].Value = iCardTypeTmpDCurCount;
            parameters[13].Value = iCardTypeTmpECurCount;
            parameters[14].Value = iCardTypeTmpFCurCount;
            parameters[15].Value = iCardTypeTmpGCurCount;
            parameters[16].Value = iCardTypeMtHCurCount;
            parameters[17].Value = iTmpSumCount;
            parameters[18].Value = iCardTypeStrACurCount;
            parameters[19].Value = iCardTypeStrBCurCount;
            parameters[20].Value = iCardTypeStrCCurCount;
            parameters[21].Value = iCardTypeStrDCurCount;
            // ISUMMONEY, declared Int, gets the stored-value row count rather than an amount.
            parameters[22].Value = iStrSumCount;
            // IMONEY and ZSUMMONEY both receive the adjusted tmRtMoney.
            parameters[23].Value = tmRtMoney;
            parameters[24].Value = iAllSumCount;
            parameters[25].Value = tmRtMoney;
            parameters[26].Value = iCardTypeFreTfrCurCount;
            parameters[27].Value = tfrRtMoney;
            parameters[28].Value = iCardTypeMthECurCount;
            parameters[29].Value = iCardTypeMthFCurCount;
            parameters[30].Value = iCardTypeMthGCurCount;
            // IMONTHH takes iday when the caller passes it; otherwise it takes the MthH count.
            parameters[31].Value = iday == null ? iCardTypeMthHCurCount : Convert.ToInt32(iday);
            parameters[32].Value = tmYSPRtMoney;
            // WXPay reads index 1 and ZFBPay reads index 0, the reverse of the order in which they
            // were added.
            parameters[33].Value = bkPayMoneyRt[1];
            parameters[34].Value = bkPayMoneyRt[0];
            parameters[35].Value = etPayMoney;
            parameters[36].Value = iCardTypePersonCurCount;
            parameters[37].Value = bkPayMoneyRt[2];
            parameters[38].Value = bkPayMoneyRt[3];
            parameters[39].Value = etYSMoney;
            parameters[40].Value = bkPayMoneyRt[4];
            parameters[41].Value = bkPayMoneyRt[5];
            parameters[42].Value = bkPayMoneyRt[6];
            parameters[43].Value = bkPayMoneyRt[7];
            parameters[44].Value = bkPayMoneyRt[8];
            parameters[45].Value = bkPayMoneyRt[9];
            parameters[46].Value = bkPayMoneyRt[10];
            // Indexes 13, 12 and 11 are read in reverse here, matching the column order
            // TerminalWxPay, TerminalAlipayPay, CMBNoSensePay.
            parameters[47].Value = bkPayMoneyRt[13];
            parameters[48].Value = bkPayMoneyRt[12];
            parameters[49].Value = bkPayMoneyRt[11];
            parameters[50].Value = bkPayMoneyRt[14];
            parameters[51].Value = bkPayMoneyRt[15];
            parameters[52].Value = bkPayMoneyRt[16];
            // Only these two amounts are rounded. decimal.Round with two digits uses banker's
            // rounding, so 2.345 becomes 2.34 and 2.355 becomes 2.36. BanknoteChangeAmount gets
            // the change total and SelfServiceBanknoteAmount gets the banknote total.
            parameters[53].Value = decimal.Round(otRedEnvelopeChangeAmoutRt, 2);
            parameters[54].Value = decimal.Round(otBanknoteAmoutRt, 2);
            // ETCPay reads the last index, 21, before the ICBC and ABC columns read 17 to 20.
            parameters[55].Value = bkPayMoneyRt[21];
            parameters[56].Value = bkPayMoneyRt[17];
            parameters[57].Value = bkPayMoneyRt[18];
            parameters[58].Value = bkPayMoneyRt[19];
            parameters[59].Value = bkPayMoneyRt[20];

            // Whatever dbsql.ExecuteSql returns for the single insert is passed back unchanged to
            // the caller.
            int iResult = dbsql.ExecuteSql(strSql.ToString(), parameters);

            return iResult;
        }
    }
}
