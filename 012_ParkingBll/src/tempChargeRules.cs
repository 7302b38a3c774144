/*
 * Receives a charge tariff pushed as JSON, rebuilds the stored rate rows for one card type, and
 * answers with a serialized relustmode holding actionName, a message and result 1 or 0.
 * pullTempChargeRules checks the park key against the shared Parkpubvarable.parkKey, turns the car
 * type into a card-type string, and uses the charge code to pick the 24-hour table writer or the
 * two-period writer. Both writers delete the card type's existing SFStand rows through the data
 * layer and then add new rows whose Hours value serves as a row code. Whether money amounts are
 * multiplied by 10 depends on the shared Parkpubvarable.xsd setting, which each writer reads
 * again.
 */
using ParkingData;
using ParkingModel;
using Newtonsoft.Json;
using static ParkingModel.lockCarModel;
using ParkingSqlHelper;
using System;

namespace ParkingBll
{
    public class tempChargeRules
    {
        /// <summary>
        /// Data-layer object created per instance; the writers below use its DeleteStantall and
        /// AddStant, while the card-type lookup goes through the class itself.
        /// </summary>
        private ParkingData.tempChargeRules dal = new ParkingData.tempChargeRules();
        /// <summary>
        /// Never throws to the caller; it always returns a JSON reply. A park key mismatch gives
        /// result 0 with a key error message. Any exception from parsing or storage is logged and
        /// gives result 0 with the exception text. Otherwise the result is 1. Success rests only on
        /// the key match and the absence of an exception, so a chargeNo other than "5701" or "5702"
        /// writes nothing and still returns result 1.
        /// </summary>
        public string pullTempChargeRules(string parkKey, string carType, string chargeNo, string chargeRules)
        {
            relustmode resRule = new relustmode();
            try
            {
                // Exact, case-sensitive string comparison against the park key held in shared
                // static state.
                if (Parkpubvarable.parkKey == parkKey)
                {
                    // Every row deleted and written below is keyed by this card-type string, so
                    // the pushed tariff replaces only that card type's rows.
                    string cardtypestr = ParkingData.tempChargeRules.CardType(carType, "TmpA");

                    // "5701" selects the table with one amount per hour (h1 to h24); "5702"
                    // selects the two-period table. chargeRules must match the JSON shape of the
                    // chosen model, because each writer deserializes into a fixed type.
                    if (chargeNo == "5701")
                    {
                        saveStandard24Rules(cardtypestr, chargeRules);
                    }
                    else if (chargeNo == "5702")
                    {
                        saveStandardSegmentRules(cardtypestr, chargeRules);
                    }


                    resRule.actionName = "pullTempChargeRules";
                    resRule.msg = "推送计费规则成功";
                    resRule.result = 1;
                    return JsonConvert.SerializeObject(resRule);
                }
                else
                {
                    resRule.actionName = "pullTempChargeRules";
                    resRule.msg = "车场parkKey错误！";
                    resRule.result = 0;
                    return JsonConvert.SerializeObject(resRule);
                }



            }
            catch (Exception ex)
            {
                // Exceptions from either writer end here, including ones thrown after the old rows
                // were deleted; the reply carries ex.Message, and any rows already added stay in
                // the table.
                LogManagement.WriteToFile("接收推送的计费规则进行更新推送错误", LogLevel.Error, ex);
                resRule.actionName = "pullTempChargeRules";
                resRule.msg = "接收推送的计费规则进行更新推送错误：" + ex.Message;
                resRule.result = 0;
                return JsonConvert.SerializeObject(resRule);
            }
        }

        /// <summary>
        /// Writes the 24-hour table. After deleting the card type's rows, it adds one row per hour
        /// with Hours 1 to 24 and JE taken from h1 to h24, then five more rows with Hours 30, 40,
        /// 60, 70 and 80. Every row carries the same FreeMinute and TopSF. The old rows are removed
        /// right after parsing, before any amount is converted, so the new set replaces earlier
        /// rows instead of merging with them.
        /// </summary>
        private void saveStandard24Rules(string cardtypestr, string chargeRules)
        {
            // JE value 1, written into the Hours 30 row when calFree is anything other than "1".
            int lossvale = 1;
            // Fields absent from the JSON end up as 0 after the conversions below, and calFree
            // then counts as not "1".
            Standard24hoursModel standardRoleModels = JsonConvert.DeserializeObject<Standard24hoursModel>(chargeRules);
            dal.DeleteStantall(cardtypestr);

            // With xsd nonzero, each hourly amount and the cap are multiplied by 10; for example,
            // h1 "3.5" gives JE 35 and maxCost "8" gives TopSF 80.
            if (Parkpubvarable.xsd != 0)//小数
            {
                // One SFStand instance is reused for all 24 hourly rows. Only Hours and JE change
                // between the AddStant calls; CardType, FreeMinute and TopSF stay as set here.
                SFStand sfStantmp1 = new SFStand();
                sfStantmp1.CardType = cardtypestr;
                sfStantmp1.FreeMinute = Convert.ToInt32(standardRoleModels.freeMinute);
                // The cap is scaled as a decimal before conversion, so a cap such as "12.5" is
                // stored as 125.
                sfStantmp1.TopSF = Convert.ToInt32(Convert.ToDecimal(standardRoleModels.maxCost) * 10);
                sfStantmp1.Hours = Convert.ToInt32(1);
                sfStantmp1.JE = Convert.ToDecimal(standardRoleModels.h1) * 10; dal.AddStant(sfStantmp1);
                sfStantmp1.Hours = Convert.ToInt32(2);
                sfStantmp1.JE = Convert.ToDecimal(standardRoleModels.h2) * 10; dal.AddStant(sfStantmp1);
                sfStantmp1.Hours = Convert.ToInt32(3);
                sfStantmp1.JE = Convert.ToDecimal(standardRoleModels.h3) * 10; dal.AddStant(sfStantmp1);
                sfStantmp1.Hours = Convert.ToInt32(4);
                sfStantmp1.JE = Convert.ToDecimal(standardRoleModels.h4) * 10; dal.AddStant(sfStantmp1);
                sfStantmp1.Hours = Convert.ToInt32(5);
                sfStantmp1.JE = Convert.ToDecimal(standardRoleModels.h5) * 10; dal.AddStant(sfStantmp1);
                sfStantmp1.Hours = Convert.ToInt32(6);
                sfStantmp1.JE = Convert.ToDecimal(standardRoleModels.h6) * 10; dal.AddStant(sfStantmp1);
                sfStantmp1.Hours = Convert.ToInt32(7);
                sfStantmp1.JE = Convert.ToDecimal(standardRoleModels.h7) * 10; dal.AddStant(sfStantmp1);
                sfStantmp1.Hours = Convert.ToInt32(8);
                sfStantmp1.JE = Convert.ToDecimal(standardRoleModels.h8) * 10; dal.AddStant(sfStantmp1);
                sfStantmp1.Hours = Convert.ToInt32(9);
                sfStantmp1.JE = Convert.ToDecimal(standardRoleModels.h9) * 10; dal.AddStant(sfStantmp1);
                sfStantmp1.Hours = Convert.ToInt32(10);
                sfStantmp1.JE = Convert.ToDecimal(standardRoleModels.h10) * 10; dal.AddStant(sfStantmp1);
                sfStantmp1.Hours = Convert.ToInt32(11);
                sfStantmp1.JE = Convert.ToDecimal(standardRoleModels.h11) * 10; dal.AddStant(sfStantmp1);
                sfStantmp1.Hours = Convert.ToInt32(12);
                sfStantmp1.JE = Convert.ToDecimal(standardRoleModels.h12) * 10; dal.AddStant(sfStantmp1);
                sfStantmp1.Hours = Convert.ToInt32(13);
                sfStantmp1.JE = Convert.ToDecimal(standardRoleModels.h13) * 10; dal.AddStant(sfStantmp1);
                sfStantmp1.Hours = Convert.ToInt32(14);
                sfStantmp1.JE = Convert.ToDecimal(standardRoleModels.h14) * 10; dal.AddStant(sfStantmp1);
                sfStantmp1.Hours = Convert.ToInt32(15);
                sfStantmp1.JE = Convert.ToDecimal(standardRoleModels.h15) * 10; dal.AddStant(sfStantmp1);
                sfStantmp1.Hours = Convert.ToInt32(16);
                sfStantmp1.JE = Convert.ToDecimal(standardRoleModels.h16) * 10; dal.AddStant(sfStantmp1);
                sfStantmp1.Hours = Convert.ToInt32(17);
                sfStantmp1.JE = Convert.ToDecimal(standardRoleModels.h17) * 10; dal.AddStant(sfStantmp1);
                sfStantmp1.Hours = Convert.ToInt32(18);
                sfStantmp1.JE = Convert.ToDecimal(standardRoleModels.h18) * 10; dal.AddStant(sfStantmp1);
                sfStantmp1.Hours = Convert.ToInt32(19);
                sfStantmp1.JE = Convert.ToDecimal(standardRoleModels.h19) * 10; dal.AddStant(sfStantmp1);
                sfStantmp1.Hours = Convert.ToInt32(20);
                sfStantmp1.JE = Convert.ToDecimal(standardRoleModels.h20) * 10; dal.AddStant(sfStantmp1);
                sfStantmp1.Hours = Convert.ToInt32(21);
                sfStantmp1.JE = Convert.ToDecimal(standardRoleModels.h21) * 10; dal.AddStant(sfStantmp1);
                sfStantmp1.Hours = Convert.ToInt32(22);
                sfStantmp1.JE = Convert.ToDecimal(standardRoleModels.h22) * 10; dal.AddStant(sfStantmp1);
                sfStantmp1.Hours = Convert.ToInt32(23);
                sfStantmp1.JE = Convert.ToDecimal(standardRoleModels.h23) * 10; dal.AddStant(sfStantmp1);
                sfStantmp1.Hours = Convert.ToInt32(24);
                sfStantmp1.JE = Convert.ToDecimal(standardRoleModels.h24) * 10; dal.AddStant(sfStantmp1);

                // The five special rows are separate objects. Hours 40, 60, 70 and 80 always get
                // JE 0, and only the Hours 30 row depends on calFree.
                SFStand sfStantmp = new SFStand();
                sfStantmp.CardType = cardtypestr;
                sfStantmp.FreeMinute = Convert.ToInt32(standardRoleModels.freeMinute);
                sfStantmp.TopSF = Convert.ToInt32(Convert.ToDecimal(standardRoleModels.maxCost) * 10);
                sfStantmp.Hours = 40;
                sfStantmp.JE = 0;//周六24小时免费

                SFStand sfStantmp3 = new SFStand();
                sfStantmp3.CardType = cardtypestr;
                sfStantmp3.FreeMinute = Convert.ToInt32(standardRoleModels.freeMinute);
                sfStantmp3.TopSF = Convert.ToInt32(Convert.ToDecimal(standardRoleModels.maxCost) * 10);
                sfStantmp3.Hours = 70;
                sfStantmp3.JE = 0;//周日24小时免费

                SFStand sfStantmp2 = new SFStand();
                sfStantmp2.CardType = cardtypestr;
                sfStantmp2.FreeMinute = Convert.ToInt32(standardRoleModels.freeMinute);
                sfStantmp2.TopSF = Convert.ToInt32(Convert.ToDecimal(standardRoleModels.maxCost) * 10);
                sfStantmp2.Hours = 30;
                // calFree "1" gives JE 0; any other value, including null or "0", gives lossvale
                // (1).
                if (standardRoleModels.calFree == "1")
                {
                    sfStantmp2.JE = 0;//免费
                }
                else
                {
                    sfStantmp2.JE = lossvale;//黑名单30
                }

                SFStand sfStant5 = new SFStand();
                sfStant5.CardType = cardtypestr;
                sfStant5.FreeMinute = Convert.ToInt32(standardRoleModels.freeMinute);
                sfStant5.TopSF = Convert.ToInt32(Convert.ToDecimal(standardRoleModels.maxCost) * 10);
                sfStant5.Hours = 60;
                sfStant5.JE = 0;//工作日24小时免费

                SFStand sfStant6 = new SFStand();
                sfStant6.CardType = cardtypestr;
                sfStant6.FreeMinute = Convert.ToInt32(standardRoleModels.freeMinute);
                sfStant6.TopSF = Convert.ToInt32(Convert.ToDecimal(standardRoleModels.maxCost) * 10);
                sfStant6.Hours = 80;
                sfStant6.JE = 0;//黑名单80

                //添加
                dal.AddStant(sfStantmp2);
                // Together with the row above, the special rows reach AddStant in Hours order 30,
                // 40, 60, 70, 80, after all 24 hourly rows.
                dal.AddStant(sfStantmp);
                dal.AddStant(sfStant5);
                dal.AddStant(sfStantmp3);
                dal.AddStant(sfStant6);
            }
            else
            {
                // Without decimals, amounts are stored as given: the h values go through
                // Convert.ToDecimal, so "3.5" stays 3.5, and the cap goes through Convert.ToInt32
                // with no scaling.
                SFStand sfStantmp1 = new SFStand();
                sfStantmp1.CardType = cardtypestr;
                sfStantmp1.FreeMinute = Convert.ToInt32(standardRoleModels.freeMinute);
                sfStantmp1.TopSF = Convert.ToInt32(standardRoleModels.maxCost);
                sfStantmp1.Hours = Convert.ToInt32(1);
                sfStantmp1.JE = Convert.ToDecimal(standardRoleModels.h1); dal.AddStant(sfStantmp1);
                sfStantmp1.Hours = Convert.ToInt32(2);
                sfStantmp1.JE = Convert.ToDecimal(standardRoleModels.h2); dal.AddStant(sfStantmp1);
                sfStantmp1.Hours = Convert.ToInt32(3);
                sfStantmp1.JE = Convert.ToDecimal(standardRoleModels.h3); dal.AddStant(sfStantmp1);
                sfStantmp1.Hours = Convert.ToInt32(4);
                sfStantmp1.JE = Convert.ToDecimal(standardRoleModels.h4); dal.AddStant(sfStantmp1);
                sfStantmp1.Hours = Convert.ToInt32(5);
                sfStantmp1.JE = Convert.ToDecimal(standardRoleModels.h5); dal.AddStant(sfStantmp1);
                sfStantmp1.Hours = Convert.ToInt32(6);
                sfStantmp1.JE = Convert.ToDecimal(standardRoleModels.h6); dal.AddStant(sfStantmp1);
                sfStantmp1.Hours = Convert.ToInt32(7);
                sfStantmp1.JE = Convert.ToDecimal(standardRoleModels.h7); dal.AddStant(sfStantmp1);
                sfStantmp1.Hours = Convert.ToInt32(8);
                sfStantmp1.JE = Convert.ToDecimal(standardRoleModels.h8); dal.AddStant(sfStantmp1);
                sfStantmp1.Hours = Convert.ToInt32(9);
                sfStantmp1.JE = Convert.ToDecimal(standardRoleModels.h9); dal.AddStant(sfStantmp1);
                sfStantmp1.Hours = Convert.ToInt32(10);
                sfStantmp1.JE = Convert.ToDecimal(standardRoleModels.h10); dal.AddStant(sfStantmp1);
                sfStantmp1.Hours = Convert.ToInt32(11);
                sfStantmp1.JE = Convert.ToDecimal(standardRoleModels.h11); dal.AddStant(sfStantmp1);
                sfStantmp1.Hours = Convert.ToInt32(12);
                sfStantmp1.JE = Convert.ToDecimal(standardRoleModels.h12); dal.AddStant(sfStantmp1);
                sfStantmp1.Hours = Convert.ToInt32(13);
                sfStantmp1.JE = Convert.ToDecimal(standardRoleModels.h13); dal.AddStant(sfStantmp1);
                sfStantmp1.Hours = Convert.ToInt32(14);
                sfStantmp1.JE = Convert.ToDecimal(standardRoleModels.h14); dal.AddStant(sfStantmp1);
                sfStantmp1.Hours = Convert.ToInt32(15);
                sfStantmp1.JE = Convert.ToDecimal(standardRoleModels.h15); dal.AddStant(sfStantmp1);
                sfStantmp1.Hours = Convert.ToInt32(16);
                sfStantmp1.JE = Convert.ToDecimal(standardRoleModels.h16); dal.AddStant(sfStantmp1);
                sfStantmp1.Hours = Convert.ToInt32(17);
                sfStantmp1.JE = Convert.ToDecimal(standardRoleModels.h17); dal.AddStant(sfStantmp1);
                sfStantmp1.Hours = Convert.ToInt32(18);
                sfStantmp1.JE = Convert.ToDecimal(standardRoleModels.h18); dal.AddStant(sfStantmp1);
                sfStantmp1.Hours = Convert.ToInt32(19);
                sfStantmp1.JE = Convert.ToDecimal(standardRoleModels.h19); dal.AddStant(sfStantmp1);
                sfStantmp1.Hours = Convert.ToInt32(20);
                sfStantmp1.JE = Convert.ToDecimal(standardRoleModels.h20); dal.AddStant(sfStantmp1);
                sfStantmp1.Hours = Convert.ToInt32(21);
                sfStantmp1.JE = Convert.ToDecimal(standardRoleModels.h21); dal.AddStant(sfStantmp1);
                sfStantmp1.Hours = Convert.ToInt32(22);
                sfStantmp1.JE = Convert.ToDecimal(standardRoleModels.h22); dal.AddStant(sfStantmp1);
                sfStantmp1.Hours = Convert.ToInt32(23);
                sfStantmp1.JE = Convert.ToDecimal(standardRoleModels.h23); dal.AddStant(sfStantmp1);
                sfStantmp1.Hours = Convert.ToInt32(24);
                sfStantmp1.JE = Convert.ToDecimal(standardRoleModels.h24); dal.AddStant(sfStantmp1);

                // Same five special rows as in the decimal branch, with TopSF left unscaled.
                SFStand sfStantmp = new SFStand();
                sfStantmp.CardType = cardtypestr;
                sfStantmp.FreeMinute = Convert.ToInt32(standardRoleModels.freeMinute);
                sfStantmp.TopSF = Convert.ToInt32(standardRoleModels.maxCost);
                sfStantmp.Hours = 40;
                sfStantmp.JE = 0;//周六24小时免费
                SFStand sfStantmp3 = new SFStand();
                sfStantmp3.CardType = cardtypestr;
                sfStantmp3.FreeMinute = Convert.ToInt32(standardRoleModels.freeMinute);
                sfStantmp3.TopSF = Convert.ToInt32(standardRoleModels.maxCost);
                sfStantmp3.Hours = 70;
                sfStantmp3.JE = 0;//周日24小时免费
                SFStand sfStantmp2 = new SFStand();
                sfStantmp2.CardType = cardtypestr;
                sfStantmp2.FreeMinute = Convert.ToInt32(standardRoleModels.freeMinute);
                sfStantmp2.TopSF = Convert.ToInt32(standardRoleModels.maxCost);
                sfStantmp2.Hours = 30;
                if (standardRoleModels.calFree == "1")
                {
                    sfStantmp2.JE = 0;//免费
                }
                else
                {
                    sfStantmp2.JE = lossvale;//黑名单30
                }
                SFStand sfStant5 = new SFStand();
                sfStant5.CardType = cardtypestr;
                sfStant5.FreeMinute = Convert.ToInt32(standardRoleModels.freeMinute);
                sfStant5.TopSF = Convert.ToInt32(standardRoleModels.maxCost);
                sfStant5.Hours = 60;
                sfStant5.JE = 0;//工作日24小时免费
                SFStand sfStant6 = new SFStand();
                sfStant6.CardType = cardtypestr;
                sfStant6.FreeMinute = Convert.ToInt32(standardRoleModels.freeMinute);
                sfStant6.TopSF = Convert.ToInt32(standardRoleModels.maxCost);
                sfStant6.Hours = 80;
                sfStant6.JE = 0;//黑名单80

                //添加
                dal.AddStant(sfStantmp2);
                dal.AddStant(sfStantmp);
                dal.AddStant(sfStant5);
                dal.AddStant(sfStantmp3);
                dal.AddStant(sfStant6);
            }
        }

        /// <summary>
        /// Writes the two-period table. Inputs are parsed and checked first. The card type's rows
        /// are then deleted, and rows are added under a code scheme: section1 uses Hours 31, 41, 51
        /// up to 121 and section2 uses 32, 42, 52 up to 122. After these comes an Hours 130 row
        /// when split is "1", then the special rows 30, 40, 60, 70 and 80.
        /// </summary>
        private void saveStandardSegmentRules(string cardtypestr, string chargeRules)
        {
            int lossvale = 1;
            // The old rows are deleted only after parsing and after every value of both periods has
            // been converted once, so invalid JSON, a missing period or a value that is not a number
            // leaves the old tariff in place.
            StandardSegmentModel segmentModel = JsonConvert.DeserializeObject<StandardSegmentModel>(chargeRules);
            // This single SFStand is reused for all twenty period rows; only Hours and JE change
            // between AddStant calls.
            SFStand sfStand = new SFStand();
            sfStand.CardType = cardtypestr;
            sfStand.FreeMinute = Convert.ToInt32(segmentModel.freeMinute); ;
            // With xsd 0, maxCost must be a whole number, because Convert.ToInt32 of a string like
            // "12.5" throws. That happens here, before the deletion.
            sfStand.TopSF = Parkpubvarable.xsd != 0 ? Convert.ToInt32(Convert.ToDecimal(segmentModel.maxCost) * 10) : Convert.ToInt32(segmentModel.maxCost); ;
            if (Parkpubvarable.xsd != 0)//小数
            {
                // With decimals enabled the cap is scaled by 10 as a decimal before conversion,
                // so a fractional maxCost is accepted.
                sfStand.TopSF = Convert.ToInt32(Convert.ToDecimal(segmentModel.maxCost) * 10);
            }

            #region 配置第1时段
            //工作日
            string work_timeBegin = segmentModel.section1.beginTime;//工作日开始时间
            // beginTime is split on ':'. For example, "08:30" gives "08" and "30", which become JE
            // 8 of the Hours 31 row and JE 30 of the Hours 41 row.
            string[] work_timeBegin_arr = work_timeBegin.Split(':');
            string work_hour_str = work_timeBegin_arr[0];
            string work_minute_str = work_timeBegin_arr[1];
            // section1.minute is stored in the Hours 61 row, section1.maxCost in the Hours 81 row,
            // section1.startMinute in Hours 121 and section1.startCost in Hours 101.
            string work_maxCost = segmentModel.section1.minute;//分钟
            string work_charge = segmentModel.section1.charge;//收费
            string work_startMinute = segmentModel.section1.maxCost;//最高封顶费时段
            // Constant zero, so the Hours 91 row always gets JE 0, scaled or not.
            string work_startCost = "0";//最高封顶费时段,不用值为0
            string work_startMinute_time = segmentModel.section1.startMinute;//起步费时长
            string work_startCost_binary = segmentModel.section1.startCost;//起步费
            // The converted values are discarded; each conversion runs only so that it can throw
            // early. For example, a beginTime of "0830" has no second part and fails at
            // begin_arr[1].
            foreach (sectionMode section in new sectionMode[] { segmentModel.section1, segmentModel.section2 })
            {
                string[] begin_arr = section.beginTime.Split(':');
                Convert.ToInt32(begin_arr[0]); Convert.ToInt32(begin_arr[1]);
                Convert.ToDecimal(section.minute); Convert.ToDecimal(section.charge); Convert.ToDecimal(section.maxCost);
                Convert.ToDecimal(section.startCost); Convert.ToDecimal(section.startMinute);
            }
            // Row 61 takes section1.minute through Convert.ToInt32, which is stricter than the
            // decimal check in the loop, so the value is checked as an integer before the delete:
            // "15" passes, "15.5" throws here.
            Convert.ToInt32(work_maxCost);
            // From here on, rows are written; everything above only reads and validates the input.
            dal.DeleteStantall(cardtypestr);
            sfStand.Hours = 31;
            sfStand.JE = Convert.ToInt32(work_hour_str);
            dal.AddStant(sfStand);
            sfStand.Hours = 41;
            sfStand.JE = Convert.ToInt32(work_minute_str);
            dal.AddStant(sfStand);
            sfStand.Hours = 51;
            // Hours 51 always gets JE 0, as does Hours 52 in the second period.
            sfStand.JE = 0;//继续计费
            dal.AddStant(sfStand);
            sfStand.Hours = 61;
            sfStand.JE = Convert.ToInt32(work_maxCost);
            dal.AddStant(sfStand);
            // With xsd nonzero, each period's charge, maxCost, fixed zero and startCost are
            // multiplied by 10 before storing (charge "2.5" gives JE 25). The hour, minute,
            // minute-count and startMinute rows are never scaled.
            if (Parkpubvarable.xsd != 0)//小数
            {
                sfStand.Hours = 71;
                sfStand.JE = Convert.ToDecimal(work_charge) * 10;
                dal.AddStant(sfStand);//周收费
            }
            else//整数
            {
                sfStand.Hours = 71;
                sfStand.JE = Convert.ToDecimal(work_charge);
                dal.AddStant(sfStand);//周收费
            }

            if (Parkpubvarable.xsd != 0)//小数
            {
                sfStand.Hours = 81;
                sfStand.JE = Convert.ToDecimal(work_startMinute) * 10;
                dal.AddStant(sfStand);//周最高封顶费时段
            }
            else//整数
            {
                sfStand.Hours = 81;
                sfStand.JE = Convert.ToDecimal(work_startMinute);
                dal.AddStant(sfStand);//周最高封顶费时段
            }

            if (Parkpubvarable.xsd != 0)//小数
            {
                sfStand.Hours = 91;
                sfStand.JE = Convert.ToDecimal(work_startCost) * 10;
                dal.AddStant(sfStand);//封顶时间段
            }
            else//整数
            {
                sfStand.Hours = 91;
                sfStand.JE = Convert.ToDecimal(work_startCost);
                dal.AddStant(sfStand);//封顶时间段
            }
            if (Parkpubvarable.xsd != 0)//小数
            {
                sfStand.Hours = 101;
                sfStand.JE = Convert.ToDecimal(work_startCost_binary) * 10;
                dal.AddStant(sfStand);//周小于或等于起步费用(元)，则收取此费用
            }
            else//整数
            {
                sfStand.Hours = 101;
                sfStand.JE = Convert.ToDecimal(work_startCost_binary);
                dal.AddStant(sfStand);//周小于或等于起步费用(元)，则收取此费用
            }
            // Hours 111 and 112 always carry JE 0.
            sfStand.Hours = 111;
            sfStand.JE = 0;//列入黑名单
            dal.AddStant(sfStand);
            sfStand.Hours = 121;
            sfStand.JE = Convert.ToDecimal(work_startMinute_time);
            dal.AddStant(sfStand);//周不大于或者等于起步费时间

            #endregion

            #region 配置第2时段

            // The second period uses the same layout with the last Hours digit 2 instead of 1. Its
            // minute count at Hours 62 goes through Convert.ToDecimal rather than Convert.ToInt32,
            // so a fractional value is stored as given.
            string other_timeBegin = segmentModel.section2.beginTime;//周末日开始时间
            string[] other_timeBegin_arr = other_timeBegin.Split(':');
            string other_hour_str = other_timeBegin_arr[0];
            string other_minute_str = other_timeBegin_arr[1];
            string other_maxCost = segmentModel.section2.minute;//分钟
            string other_charge = segmentModel.section2.charge;//收费
            string other_maxCost_startMinute = segmentModel.section2.maxCost;//最高封顶费时段
            string other_startCost = "0";//最高封顶费时段,不用值为0
            string other_startMinute_time = segmentModel.section2.startMinute;//起始费时长
            string other_startMinute_binary = segmentModel.section2.startCost;//起步费
            sfStand.Hours = 32;
            sfStand.JE = Convert.ToInt32(other_hour_str);
            dal.AddStant(sfStand);
            sfStand.Hours = 42;
            sfStand.JE = Convert.ToInt32(other_minute_str);
            dal.AddStant(sfStand);
            sfStand.Hours = 52;
            sfStand.JE = 0;//继续计费
            dal.AddStant(sfStand);

            sfStand.Hours = 62;
            sfStand.JE = Convert.ToDecimal(other_maxCost);
            dal.AddStant(sfStand);
            if (Parkpubvarable.xsd != 0)//小数
            {
                sfStand.Hours = 72;
                sfStand.JE = Convert.ToDecimal(other_charge) * 10;
                dal.AddStant(sfStand);//收费
            }
            else//整数
            {
                sfStand.Hours = 72;
                sfStand.JE = Convert.ToDecimal(other_charge);
                dal.AddStant(sfStand);//收费
            }
            if (Parkpubvarable.xsd != 0)//小数
            {
                sfStand.Hours = 82;
                sfStand.JE = Convert.ToDecimal(other_maxCost_startMinute) * 10;
                dal.AddStant(sfStand);//最高封顶费时段
            }
            else//整数
            {
                sfStand.Hours = 82;
                sfStand.JE = Convert.ToDecimal(other_maxCost_startMinute);
                dal.AddStant(sfStand);//最高封顶费时段
            }

            if (Parkpubvarable.xsd != 0)//小数
            {
                sfStand.Hours = 92;
                sfStand.JE = Convert.ToDecimal(other_startCost) * 10;
                dal.AddStant(sfStand);//不用值为0
            }
            else//整数
            {
                sfStand.Hours = 92;
                sfStand.JE = Convert.ToDecimal(other_startCost);
                dal.AddStant(sfStand);//不用值为0
            }
            if (Parkpubvarable.xsd != 0)//小数
            {
                sfStand.Hours = 102;
                sfStand.JE = Convert.ToDecimal(other_startMinute_binary) * 10;
                dal.AddStant(sfStand);//周小于或等于起步费用(元)，则收取此费用
            }
            else//整数
            {
                sfStand.Hours = 102;
                sfStand.JE = Convert.ToDecimal(other_startMinute_binary);
                dal.AddStant(sfStand);//周小于或等于起步费用(元)，则收取此费用
            }

            sfStand.Hours = 112;
            sfStand.JE = 0;//列入黑名单
            dal.AddStant(sfStand);
            sfStand.Hours = 122;
            sfStand.JE = Convert.ToDecimal(other_startMinute_time);
            dal.AddStant(sfStand);//不大于或者等于起步费时间
            #endregion

            // These rows use the same Hours codes as the 24-hour table's special rows. Here,
            // though, the Hours 40 row gets lossvale, while 60, 70 and 80 get 0 and Hours 30 again
            // follows calFree.
            SFStand sfStantx1 = new SFStand();//周六
            SFStand sfStantx2 = new SFStand();//周日
            SFStand sfStant3 = new SFStand();//黑名单30
            SFStand sfStant5 = new SFStand();//工作日免费
            SFStand sfStant6 = new SFStand();//黑名单80
            if (Parkpubvarable.xsd != 0)//小数
            {
                // Overwrites maxCost with its scaled integer text, so the TopSF conversions below
                // read "75" for "7.5" and do not scale it a second time; with xsd 0 they read the
                // original text.
                segmentModel.maxCost = Convert.ToInt32(Convert.ToDecimal(segmentModel.maxCost) * 10).ToString();
            }
            // Only split "1" adds the Hours 130 row with JE lossvale; any other value, including
            // null, adds none.
            if (segmentModel.split == "1")
            {
                // Unlike the reused sfStand, this row and the five below are new objects, so
                // FreeMinute, TopSF and CardType are set on each one.
                SFStand sfStantcd = new SFStand();
                sfStantcd.FreeMinute = Convert.ToInt32(segmentModel.freeMinute);
                sfStantcd.TopSF = Convert.ToInt32(segmentModel.maxCost);
                sfStantcd.CardType = cardtypestr;
                sfStantcd.Hours = 130;
                sfStantcd.JE = lossvale;
                dal.AddStant(sfStantcd);//分段计费
            }
            sfStantx1.FreeMinute = Convert.ToInt32(segmentModel.freeMinute); ;
            sfStantx1.TopSF = Convert.ToInt32(segmentModel.maxCost);
            sfStantx1.CardType = cardtypestr;

            sfStantx2.FreeMinute = Convert.ToInt32(segmentModel.freeMinute); ;
            sfStantx2.TopSF = Convert.ToInt32(segmentModel.maxCost);
            sfStantx2.CardType = cardtypestr;


            sfStant3.FreeMinute = Convert.ToInt32(segmentModel.freeMinute); ;
            sfStant3.TopSF = Convert.ToInt32(segmentModel.maxCost);
            sfStant3.CardType = cardtypestr;

            sfStant5.FreeMinute = Convert.ToInt32(segmentModel.freeMinute); ;
            sfStant5.TopSF = Convert.ToInt32(segmentModel.maxCost);
            sfStant5.CardType = cardtypestr;

            sfStant6.FreeMinute = Convert.ToInt32(segmentModel.freeMinute); ;
            sfStant6.TopSF = Convert.ToInt32(segmentModel.maxCost);
            sfStant6.CardType = cardtypestr;
            sfStantx1.Hours = 40;
            sfStantx1.JE = lossvale;//周六
            sfStantx2.Hours = 70;
            sfStantx2.JE = 0;
            sfStant3.Hours = 30;
            if (segmentModel.calFree == "1")
            {
                sfStant3.JE = 0;//免费
            }
            else
            {
                sfStant3.JE = lossvale;//黑名单30
            }

            sfStant5.Hours = 60;
            sfStant5.JE = 0;//工作日免费
            sfStant6.Hours = 80;
            sfStant6.JE = 0;//黑名单80

            // Added in Hours order 30, 40, 60, 70, 80, after the optional 130 row and all twenty
            // period rows.
            dal.AddStant(sfStant3);
            dal.AddStant(sfStantx1);
            dal.AddStant(sfStant5);
            dal.AddStant(sfStantx2);
            dal.AddStant(sfStant6);
        }


}
}
