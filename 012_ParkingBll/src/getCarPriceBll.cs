/*
 * Prices a parking order by order number and returns the result as a JSON string built from
 * getCarPriceModel.relustmode. Both public pricing methods first check the park key and load the
 * order. They then branch on whether the plate has an in-park charge record and on the
 * three-letter prefix of the charge name. Tmp/Mtp stays are priced through free-period,
 * visitor-window, plate-discount and daily-cap steps. Mth cards are priced by comparing several
 * temporary-rate candidates and writing a pre-payment or pay-order row. orderFreeMinGetprice
 * repeats orderToGetprice with an added grace period in minutes and a different flag on every fee
 * call, while the private and remaining public helpers compute billable monthly spans, re-entry
 * stop time and the daily-cap switch.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using ParkingSqlHelper;
using ParkingModel;
using Newtonsoft.Json;

namespace ParkingBll
{
    /// <summary>
    /// Holds no state except the data-access object below. Every pricing call builds its own result
    /// object and reads the system parameters again through SystemParameterBll, so a setting change
    /// is picked up on the next call.
    /// </summary>
    public class getCarPriceBll
    {
        /// <summary>
        /// Every table read, fee computation (GetMONE, GetMONEY, GetDayMoneyLimit) and record
        /// insert in the two pricing methods goes through this one instance, which is created with
        /// the object. GetBISIn and GetSetShouFei query DbHelper directly instead.
        /// </summary>
        private ParkingData.getOrderPriceDal dal = new ParkingData.getOrderPriceDal();

        /// <summary>
        /// Returns a JSON-serialized relustmode. On success, result is 1 and the carPrice payload
        /// holds total_value formatted to two decimals, enter_Time, orderNo and parking_Time. On a
        /// wrong park key, an unknown order, a monthly car with no monthly record, an unsupported
        /// charge prefix or any exception, result is 0 with a message. The order row supplies the
        /// plate, the entry time and a numeric car type; when the plate has an in-park charge
        /// record, that record's card type and entry time take over.
        /// </summary>
        public String orderToGetprice(String parkKey, String orderNo)
        {
            // Filled in step by step across the branches. msg may already be set by the daily-cap
            // step, and the later success paths only write the default success message when msg is
            // still empty.
            getCarPriceModel.relustmode relustmode = new getCarPriceModel.relustmode();
            try
            {
                // Exact, case-sensitive comparison with the configured park key. A mismatch skips
                // every lookup and returns the park-key error near the end of the method.
                if (parkKey == Parkpubvarable.parkKey)
                {
                    // Only the first row is read. An empty table means the order number is unknown
                    // and leads to the not-found response further down.
                    DataTable dt = dal.getcarPriceCarNo(orderNo);
                    if (dt.Rows.Count > 0)
                    {
                        // carNo drives every later lookup: charge record, free period, visitor
                        // window, plate discount and monthly card.
                        String carNo = dt.Rows[0]["carNo"].ToString();
                        String enterTime = dt.Rows[0]["enterTime"].ToString();
                        String cardType = dt.Rows[0]["carType"].ToString();
                        // These locals are shared by the plate-discount blocks in both branches
                        // below. bXTfree and the two strings record values from the matched
                        // discount row; decFreeMoney is the discount figure actually applied.
                        int bXTfree = 0, iStopMinutes = 0;
                        string strFreeTime = "", strFreeStyle = "";
                        decimal decFreeMoney = 0M;
                        // Whether this returns a row decides which of the two large branches runs.
                        // With a row, the card type, entry time, gate name and card number come
                        // from this record. Without one, the card type is mapped from the order's
                        // numeric carType and the order's entry time is used.
                        DataTable dtOutIn = dal.GetWhereInCarCharge(carNo);
                        if (dtOutIn.Rows.Count > 0)
                        {
                            getCarPriceModel.carPrice tempcarPrice = new getCarPriceModel.carPrice();
                            // strChargeCfgName may be switched to TmpJ below for pricing, so
                            // strValideCfgName keeps the original value for the daily-cap check.
                            string strChargeCfgName = dtOutIn.Rows[0]["CardType"].ToString();
                            string strInTime = dtOutIn.Rows[0]["InTime"].ToString();
                            string strInGateName = dtOutIn.Rows[0]["SFGate"].ToString();
                            string strCardNo = dtOutIn.Rows[0]["CardNO"].ToString();
                            string strValideCfgName = strChargeCfgName;

                            // Substring(0, 3) expects at least three characters. The prefix picks
                            // the branch: Tmp and Mtp are priced here, Mth further down, and any
                            // other prefix, Str included, returns the order-type error.
                            if (strChargeCfgName.Substring(0, 3) == "Tmp" || strChargeCfgName.Substring(0, 3) == "Mtp")
                            {
                                //免费开放开始
                                int iFreeMinTime = 0;
                                // A gate name longer than three characters that contains 中央收费
                                // switches the rate to TmpJ. A longer name without that text
                                // leaves the rate unchanged, and a name of three characters or
                                // fewer sets FreeMinTime.
                                if (strInGateName.Length > 3)
                                {
                                    if (strInGateName.IndexOf("中央收费") > -1)
                                    {
                                        iFreeMinTime = Parkpubvarable.JFreeMinTime;
                                        strChargeCfgName = "TmpJ";
                                    }
                                }
                                else
                                {
                                    iFreeMinTime = Parkpubvarable.FreeMinTime;
                                }

                                // decPaingNumber starts at 0 and keeps that value whenever a free
                                // period or the visitor window covers the whole stay.
                                decimal decPaingNumber = 0M;
                                DateTime dtIntime, dtOutTime;
                                // The charge record's InTime is used first; the order's enterTime
                                // is only the fallback when InTime is empty. enterTime is then
                                // rewritten as yyyy-MM-dd HH:mm:ss, so the response and the
                                // daily-cap call both see that one format.
                                String temp_inTime = string.IsNullOrEmpty(strInTime) ? enterTime : strInTime;
                                dtIntime = Convert.ToDateTime(temp_inTime);
                                enterTime = dtIntime.ToString("yyyy-MM-dd HH:mm:ss");

                                // dtOutTime starts at the current time and is moved only by the
                                // visitor-window rules. The free-period rules read DateTime.Now
                                // again instead of using it.
                                DateTime now = DateTime.Now;
                                dtOutTime = now;
                                // 特殊区域停车费用 免费开放处理
                                DataTable CarFree = dal.GetCarFreeInfor(carNo);
                                if (CarFree.Rows.Count > 0)
                                {
                                    double tempTime;
                                    DateTime FreeStarttempTime;
                                    DateTime.TryParse(CarFree.Rows[0]["FreeStartTime"].ToString(), out FreeStarttempTime);
                                    DateTime FreeEndtempTime;
                                    DateTime.TryParse(CarFree.Rows[0]["FreeEndTime"].ToString(), out FreeEndtempTime);


                                    // The car entered at or after the free start, and the free
                                    // period has not ended yet, so nothing is charged.
                                    // decPaingNumber stays 0, so the 0.00 written here matches
                                    // what is written again at the end.
                                    if (dtIntime >= FreeStarttempTime && FreeEndtempTime >= DateTime.Now)
                                    {
                                        tempcarPrice.total_value = "0.00";
                                    }
                                    else
                                    {
                                        // The car entered inside a free period that has already
                                        // ended, so only the time after FreeEndtempTime is
                                        // charged. Example: free 10:00–12:00, entry 11:00, now
                                        // 14:00 → charged 12:00–14:00.
                                        if ((dtIntime >= FreeStarttempTime && FreeEndtempTime < DateTime.Now) && (dtIntime <= FreeEndtempTime))
                                        {
                                            decPaingNumber = dal.GetMONE(strChargeCfgName, FreeEndtempTime, DateTime.Now, 0);
                                        }
                                        else if (dtIntime < FreeStarttempTime && FreeEndtempTime >= DateTime.Now)
                                        {
                                            // The car entered before a free period that is still
                                            // running. Now minus (now minus start) equals
                                            // FreeStarttempTime, so the charge covers entry up to
                                            // the start of the free period. Example: entry 08:00,
                                            // free from 10:00 → charged 08:00–10:00.
                                            tempTime = (DateTime.Now - FreeStarttempTime).TotalMilliseconds;
                                            DateTime dateRetr = DateTime.Now.AddMilliseconds(-tempTime);
                                            decPaingNumber = dal.GetMONE(strChargeCfgName, dtIntime, dateRetr, 0);
                                        }
                                        else if (dtIntime < FreeStarttempTime && FreeEndtempTime < DateTime.Now)
                                        {
                                            // The car entered before a free period that has
                                            // already ended. The entry time is pushed forward by
                                            // the length of the free period, so the charged
                                            // duration is the whole stay minus that length.
                                            // Example: entry 08:00, free 10:00–12:00, now 14:00 →
                                            // dtIntime 10:00, and 4 of the 6 hours are charged.
                                            tempTime = (FreeEndtempTime - FreeStarttempTime).TotalMilliseconds;
                                            dtIntime = dtIntime.AddMilliseconds(tempTime);
                                            decPaingNumber = dal.GetMONE(strChargeCfgName, dtIntime, DateTime.Now, 0);
                                        }
                                        else
                                        {
                                            // Remaining case, such as an entry after the free
                                            // period had already ended: the full stay up to now is
                                            // charged.
                                            decPaingNumber = dal.GetMONE(strChargeCfgName, dtIntime, DateTime.Now, 0);
                                        }

                                    }

                                }
                                else
                                {
                                    // With no free period, the plate is checked for a visitor
                                    // window, using the first row's beginTime and endTime. The
                                    // plate-discount and daily-cap steps that follow also run only
                                    // on this no-free-period path.
                                    DataTable dtVTimes = dal.GetVisitorVehicle(carNo);
                                    if (dtVTimes != null && dtVTimes.Rows.Count > 0) {
                                        DateTime begin = Convert.ToDateTime(dtVTimes.Rows[0]["beginTime"].ToString());
                                        DateTime end = Convert.ToDateTime(dtVTimes.Rows[0]["endTime"].ToString());
                                        // The code treats toolHelper.DateDiff(Minute, a, b) as
                                        // minutes from a to b. This test therefore means entry at
                                        // or after begin and exit at or before end: a stay wholly
                                        // inside the visitor window costs nothing, and GetMONE is
                                        // not called.
                                        if (toolHelper.DateDiff(toolHelper.DateInterval.Minute, begin, dtIntime) >= 0 && toolHelper.DateDiff(toolHelper.DateInterval.Minute, end, dtOutTime) <= 0)
                                        {
                                            decPaingNumber = 0;
                                        }
                                        else {
                                            // Entry before the window opens. Three sub-cases match
                                            // Get_MonthCardChargeTime. An exit before begin
                                            // charges the whole stay, an exit inside the window
                                            // charges up to begin, and an exit after end charges
                                            // the minutes before begin plus the minutes after end,
                                            // laid end to end from the entry time.
                                            if (toolHelper.DateDiff(toolHelper.DateInterval.Minute, begin, dtIntime) < 0)
                                            {
                                                if (toolHelper.DateDiff(toolHelper.DateInterval.Minute, begin, dtOutTime) < 0)
                                                {
                                                    dtIntime = Convert.ToDateTime(strInTime);
                                                    dtOutTime = DateTime.Now;
                                                }
                                                else if((toolHelper.DateDiff(toolHelper.DateInterval.Minute, begin, dtOutTime) >= 0 && toolHelper.DateDiff(toolHelper.DateInterval.Minute, end, dtOutTime) <= 0))
                                                {
                                                    dtIntime = Convert.ToDateTime(strInTime);
                                                    dtOutTime = begin;
                                                }
                                                else {
                                                    // Example: entry 07:00, begin 09:00, end 17:00, now
                                                    // 18:30 → 120 + 90 = 210 minutes. dtOutTime becomes
                                                    // 10:30, and GetMONE prices a 3.5-hour span starting
                                                    // at the real entry time.
                                                    dtIntime = Convert.ToDateTime(strInTime);
                                                    TimeSpan span = (begin - Convert.ToDateTime(strInTime));
                                                    long chargeMinutes = (long)span.TotalMinutes;
                                                    span = (DateTime.Now - end);
                                                    chargeMinutes += (long)span.TotalMinutes;
                                                    dtOutTime = dtIntime.AddMinutes(chargeMinutes);
                                                }
                                            }
                                            else if (toolHelper.DateDiff(toolHelper.DateInterval.Minute, begin, dtIntime) >= 0 && toolHelper.DateDiff(toolHelper.DateInterval.Minute, end, dtOutTime) <= 0)
                                            {
                                                // dtIntime moves to the window end, so only the time
                                                // after the window would be charged.
                                                dtIntime = end;
                                                dtOutTime = DateTime.Now;
                                            }
                                            else {
                                                // A stay that began at or after begin but runs past
                                                // end is charged from the recorded entry to now,
                                                // window time included.
                                                dtIntime = Convert.ToDateTime(strInTime);
                                                dtOutTime = DateTime.Now;
                                            }
                                            // Priced once over whatever span the sub-cases chose.
                                            // The trailing 0 is the flag this method always passes
                                            // to GetMONE and GetMONEY; orderFreeMinGetprice passes
                                            // -1 instead.
                                            decPaingNumber = dal.GetMONE(strChargeCfgName, dtIntime, dtOutTime, 0);
                                        }
                                       
                                    }
                                    else
                                    {
                                        //放行校区外的车
                                        decPaingNumber = dal.GetMONE(strChargeCfgName, Convert.ToDateTime(strInTime), DateTime.Now, 0);
                                    }

                                    // strCPHFS1 holds the discounted fee as text and is turned
                                    // back into a decimal once the discount row has been applied.
                                    string strCPHFS1 = "";
                                    //自闸校验，给不同车牌以不同定额收费
                                    DataTable CarZZXC = dal.GetAutoCPHDZ("CPH like '%" + carNo.Substring(1, 6).Replace("'", "''") + "%' and Enable=1");
                                    // The filter text drops the plate's first character, doubles
                                    // any single quote, and matches the next six characters
                                    // anywhere in CPH among enabled rows, so carNo must be at
                                    // least seven characters long. Example: plate X123456 gives
                                    // CPH like '%123456%' and Enable=1. Only the first matching
                                    // row is used.
                                    if (CarZZXC.Rows.Count > 0)
                                    {
                                        bXTfree = 1;
                                        strFreeTime = CarZZXC.Rows[0]["Address"].ToString();
                                        strFreeStyle = CarZZXC.Rows[0]["Manner"].ToString();
                                        // Favorable is read as a number whose meaning depends on
                                        // Manner: a count of hours for 小时, or an amount to
                                        // subtract for 元. Only a positive value enters either
                                        // rule.
                                        decFreeMoney = Convert.ToDecimal(CarZZXC.Rows[0]["Favorable"].ToString());
                                        if (decFreeMoney > 0)
                                        {
                                            // Hour-based discount. A Favorable value of 9999
                                            // yields zero. Otherwise a stay of at most
                                            // Favorable×60 minutes is free, and a longer one is
                                            // charged from entry plus Favorable hours to now, with
                                            // AddHours taking the value rounded to a whole number
                                            // by Convert.ToInt32. Example: Favorable 2 and a
                                            // 150-minute stay → the last 30 minutes are charged.
                                            if (strFreeStyle == "小时")
                                            {
                                                if (Convert.ToInt32(decFreeMoney) == 9999)
                                                {
                                                    strCPHFS1 = "0";
                                                }
                                                else
                                                {
                                                    // Both the comparison and the recomputed fee start
                                                    // from strInTime and end at now, so any span chosen
                                                    // by the visitor-window rules is replaced on this
                                                    // path.
                                                    if (toolHelper.DateDiff(toolHelper.DateInterval.Minute, Convert.ToDateTime(strInTime), DateTime.Now) <= (decFreeMoney * 60))
                                                    {
                                                        strCPHFS1 = "0";
                                                    }
                                                    else
                                                    {
                                                        DateTime dtIn = Convert.ToDateTime(strInTime);
                                                        DateTime dtFree = dtIn.AddHours(Convert.ToInt32(decFreeMoney));
                                                        strCPHFS1 = dal.GetMONE(strChargeCfgName, dtFree, DateTime.Now, 0).ToString("0.00");
                                                    }
                                                }
                                            }
                                            else if (strFreeStyle == "元")
                                            {
                                                // Amount-based discount. The amount is subtracted
                                                // from the computed fee, the result never goes below
                                                // zero, and it is formatted with one decimal place.
                                                // Example: fee 12.34 and Favorable 5 → 7.3.
                                                if (decPaingNumber < decFreeMoney)
                                                {
                                                    strCPHFS1 = "0";
                                                }
                                                else
                                                {
                                                    strCPHFS1 = (decPaingNumber - decFreeMoney).ToString("0.0");
                                                }
                                            }
                                        }
                                        // Runs only when a discount row matched. Without one,
                                        // decPaingNumber keeps the fee computed above.
                                        decPaingNumber = Convert.ToDecimal(strCPHFS1);
                                    }

                                    // System parameters are loaded on every call. A missing
                                    // dictionary or key falls back to "0", so the daily cap stays
                                    // off unless iZGXE is set to 1.
                                    SystemParameterBll systemParameterBll = new SystemParameterBll();
                                    Dictionary<string, string> systemParameter = systemParameterBll.GetSystemParameter();
                                    int iZGXE = Convert.ToInt32(systemParameter != null ? systemParameter.ContainsKey("iZGXE") ? systemParameter["iZGXE"] : "0" : "0");
                                    int iZGType = Convert.ToInt32(systemParameter != null ? systemParameter.ContainsKey("iZGType") ? systemParameter["iZGType"] : "0" : "0");
                                    int iZGXEType = Convert.ToInt32(systemParameter != null ? systemParameter.ContainsKey("iZGXEType") ? systemParameter["iZGXEType"] : "0" : "0");
                                // The cap check uses strValideCfgName, the card type before any
                                // TmpJ switch. GetDayMoneyLimit limits decPaingNumber from the
                                // normalized entry time to now, and setting msg here keeps the
                                // default success message from being used.
                                if (IsEnableMaxChargeLimit(iZGXE, strValideCfgName, iZGType))
                                {
                                    decPaingNumber = dal.GetDayMoneyLimit(strCardNo, strValideCfgName, carNo,
                                        Convert.ToDateTime(enterTime),
                                        DateTime.Now, Parkpubvarable.xsd, decPaingNumber, iZGXEType);
                                    relustmode.msg = "最高收费限额";
                                }
                                }
                                // Reached on both the free-period and the no-free-period paths.
                                // parking_Time is derived from the raw InTime value through
                                // toolHelper.ConvertDateTimeInt, not from the normalized
                                // enterTime.
                                tempcarPrice.total_value = decPaingNumber.ToString("0.00");
                                tempcarPrice.enter_Time = enterTime;
                                tempcarPrice.orderNo = orderNo;
                                tempcarPrice.parking_Time = toolHelper.ConvertDateTimeInt(Convert.ToDateTime(strInTime));
                                relustmode.result = 1;
                                if (String.IsNullOrEmpty(relustmode.msg))
                                {
                                    relustmode.msg = "获取价格成功";

                                }
                                // The Tmp/Mtp success response is labelled orderPrice; the monthly
                                // success response below uses OrderFreeMinPrice.
                                relustmode.actionName = "orderPrice";
                                relustmode.data = tempcarPrice;

                                return JsonConvert.SerializeObject(relustmode);
                            }
                            else if (strChargeCfgName.Substring(0, 3) == "Mth")
                            {
                                // Monthly settings come from the same system-parameter dictionary.
                                // The boolean and integer switches default to false or 0, and the
                                // three mapping strings (expired, multi-car and by-type rates)
                                // default to empty, which makes their IndexOf tests return -1 for
                                // any non-empty card type.
                                SystemParameterBll systemParameterBll = new SystemParameterBll();
                                Dictionary<string, string> systemParameter = systemParameterBll.GetSystemParameter();
                                bool bMorePaingCar = Convert.ToBoolean(systemParameter != null ? systemParameter.ContainsKey("bMorePaingCar") ? systemParameter["bMorePaingCar"] : "false" : "false");
                                int bMorePaingType = Convert.ToInt32(systemParameter != null ? systemParameter.ContainsKey("bMorePaingType") ? systemParameter["bMorePaingType"] : "0" : "0");
                                int iChargeType = Convert.ToInt32(systemParameter != null ? systemParameter.ContainsKey("iChargeType") ? systemParameter["iChargeType"] : "0" : "0");
                                int iXsd = Convert.ToInt32(systemParameter != null ? systemParameter.ContainsKey("iXsd") ? systemParameter["iXsd"] : "0" : "0");
                                string strMonthOverTimeCharge = systemParameter != null ? systemParameter.ContainsKey("strMonthOverTimeCharge") ? systemParameter["strMonthOverTimeCharge"] : "" : "";
                                string strMonthDCWCharge = systemParameter != null ? systemParameter.ContainsKey("strMonthDCWCharge") ? systemParameter["strMonthDCWCharge"] : "" : "";
                                string sMonthOutChargeType = systemParameter != null ? systemParameter.ContainsKey("sMonthOutChargeType") ? systemParameter["sMonthOutChargeType"] : "" : "";

                                // Monthly pricing starts from the charge record's InTime and the
                                // current time; both may be narrowed below.
                                DateTime dtIntime = Convert.ToDateTime(dtOutIn.Rows[0]["InTime"].ToString());
                                DateTime dtOutTime = DateTime.Now;

                                // Only the first monthly row is used. Its CardNO replaces the card
                                // number taken from the charge record, so the multi-car lookup
                                // uses the monthly card.
                                DataTable dtMonthlyCar = dal.GetMonthlyCar(carNo);
                                if (dtMonthlyCar != null && dtMonthlyCar.Rows.Count > 0)
                                {
                                    bool bGQMouth = false;
                                    string strUserNO = dtMonthlyCar.Rows[0]["UserNO"].ToString();
                                    strCardNo = dtMonthlyCar.Rows[0]["CardNO"].ToString();
                                    string strCardType_Car = dtMonthlyCar.Rows[0]["CarCardType"].ToString();
                                    // Validity bounds are normalized to whole days. The start
                                    // becomes 00:00 of its date, and the end becomes 00:00 of the
                                    // following day, so the whole end date counts as valid. The
                                    // round trip through ToShortDateString relies on the current
                                    // culture parsing its own short date.
                                    DateTime dtCarValidStartDate = Convert.ToDateTime(Convert.ToDateTime(dtMonthlyCar.Rows[0]["CarValidStartDate"].ToString()).ToShortDateString() + " 00:00:00");
                                    DateTime dtCarValidEndDate = Convert.ToDateTime(Convert.ToDateTime(dtMonthlyCar.Rows[0]["CarValidEndDate"].ToString()).AddDays(1).ToShortDateString() + " 00:00:00");
                                    // bGQMouth is set when the card is not yet valid, or when it
                                    // has expired and the monthly row's own type starts with Mth.
                                    // Get_MonthCardChargeTime then reduces the entry/exit span to
                                    // the part outside the validity period; the call passes the
                                    // same variables as inputs and refs.
                                    if (toolHelper.DateDiff(toolHelper.DateInterval.Minute, dtCarValidStartDate, DateTime.Now) < 0 || (toolHelper.DateDiff(toolHelper.DateInterval.Minute, DateTime.Now, dtCarValidEndDate) < 0 && strCardType_Car.Substring(0, 3) == "Mth"))
                                    {
                                        bGQMouth = true;
                                        Get_MonthCardChargeTime(dtIntime, dtOutTime, dtCarValidStartDate, dtCarValidEndDate, ref dtIntime, ref dtOutTime);
                                    }

                                    bool bMoreBaingTime = false;
                                    // Default exit time for the multi-car case. It is replaced by
                                    // the SFTime of the matching record when that field is not
                                    // empty.
                                    string strOutTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");

                                    //判断多车出场通道
                                    if (bMorePaingCar == true && bMorePaingType == 1 && strCardType_Car.Substring(0, 3) == "Mth")
                                    {
                                        // The multi-car check runs only when bMorePaingCar is
                                        // true, bMorePaingType is 1 and the monthly type starts
                                        // with Mth. Any row from GetInMoth for this card and the
                                        // order's entry time marks the stay as multi-car, whether
                                        // or not it carries an SFTime.
                                        enterCarBll _enterCarBll = new enterCarBll();
                                        DataTable dtCarSFInfor = _enterCarBll.GetInMoth(strCardNo, enterTime);
                                        if (dtCarSFInfor.Rows.Count > 0)  //小车收费了
                                        {
                                            if (dtCarSFInfor.Rows[0]["SFTime"].ToString() != "")
                                            {
                                                strOutTime = dtCarSFInfor.Rows[0]["SFTime"].ToString();
                                                dtOutTime = Convert.ToDateTime(strOutTime);
                                            }
                                            bMoreBaingTime = true;
                                        }
                                    }

                                    //月租车按临类收费开始
                                    bool ifChargeByCardType = false;
                                    // The monthly type is looked up as a substring of
                                    // sMonthOutChargeType; a hit means this type is also priced at
                                    // a mapped temporary rate.
                                    if (strCardType_Car.Substring(0, 3) == "Mth" && sMonthOutChargeType.IndexOf(strCardType_Car) >= 0)
                                    {
                                        ifChargeByCardType = true;
                                    }
                                    //月租车按临类收费结束



                                    /*月租车漏按次收费*/
                                    bool chaoshi = false;
                                    // The non-short-circuit | on bools still gives true when any
                                    // flag is set. The central-gate override applies only when one
                                    // of the three charging reasons exists and the in-gate name is
                                    // longer than three characters and contains 中央收费.
                                    if ((bGQMouth | bMoreBaingTime | ifChargeByCardType) && strInGateName.Length > 3 && strInGateName.IndexOf("中央收费") > -1)
                                    {
                                        chaoshi = true;
                                    }


                                    // Three parallel lists hold one candidate per applicable rule:
                                    // the fee, the message text and the rate name, always added at
                                    // the same index.
                                    List<decimal> dicTemp = new List<decimal>();
                                    List<string> desTemp = new List<string>();
                                    List<string> carTypeTemp = new List<string>();

                                    string strCardChargeName = "";
                                    decimal decMonthChargeMoney = 0M;
                                    //多车出计算收费
                                    if (bMoreBaingTime)
                                    {
                                        // The rate name is cut from the mapping string as the four
                                        // characters that start five positions after the card
                                        // type's match, which fits four-character type names
                                        // followed by one separator. Example:
                                        // "MthA:TmpB,MthB:TmpC" with MthA → "TmpB". If the type is
                                        // not listed, the rate falls back to TmpA.
                                        if (strMonthDCWCharge.IndexOf(strCardType_Car) >= 0)
                                        {
                                            strCardChargeName = strMonthDCWCharge.Substring(strMonthDCWCharge.IndexOf(strCardType_Car) + 5, 4);
                                        }
                                        else
                                        {
                                            strCardChargeName = "TmpA";
                                        }
                                        // For the multi-car candidate, dtOutTime is set from
                                        // strOutTime, which replaces any exit time narrowed by
                                        // Get_MonthCardChargeTime. Because this runs before the
                                        // expired-card and by-type blocks, those candidates use
                                        // this exit time too.
                                        dtOutTime = Convert.ToDateTime(strOutTime);
                                        decMonthChargeMoney = dal.GetMONEY(strCardChargeName, dtIntime, dtOutTime, iChargeType, iXsd, 0);
                                        dicTemp.Add(decMonthChargeMoney);
                                        desTemp.Add("多车位多车收费");
                                        carTypeTemp.Add(strCardChargeName);
                                    }

                                    //过期月租车计算收费
                                    if (bGQMouth)
                                    {
                                        if (strMonthOverTimeCharge.IndexOf(strCardType_Car) >= 0)
                                        {
                                            strCardChargeName = strMonthOverTimeCharge.Substring(strMonthOverTimeCharge.IndexOf(strCardType_Car) + 5, 4);
                                        }
                                        else
                                        {
                                            strCardChargeName = "TmpA";
                                        }
                                        // Same substring lookup, this time against
                                        // strMonthOverTimeCharge, again falling back to TmpA when
                                        // the monthly type is not listed.
                                        decMonthChargeMoney = dal.GetMONEY(strCardChargeName, dtIntime, dtOutTime, iChargeType, iXsd, 0);
                                        dicTemp.Add(decMonthChargeMoney);
                                        desTemp.Add("月租车过期收费");
                                        carTypeTemp.Add(strCardChargeName);
                                    }

                                    //月租车按临类收费储存到字典列表
                                    if (ifChargeByCardType)
                                    {
                                        // No fallback is needed here, because ifChargeByCardType
                                        // is only true when the type was found in
                                        // sMonthOutChargeType.
                                        strCardChargeName = sMonthOutChargeType.Substring(sMonthOutChargeType.IndexOf(strCardType_Car) + 5, 4);
                                        decMonthChargeMoney = dal.GetMONEY(strCardChargeName, dtIntime, dtOutTime, iChargeType, iXsd, 0);
                                        dicTemp.Add(decMonthChargeMoney);
                                        desTemp.Add("按临时车收费");
                                        carTypeTemp.Add(strCardChargeName);
                                    }


                                    // The defaults describe a monthly car with no charging reason:
                                    // zero fee, the no-charge message, and strCardChargeName still
                                    // empty for the record written below.
                                    string total_value = "0.00";
                                    int max_Index = 0;
                                    String msg = "月租车不收费";

                                    // The central-gate case ignores the collected candidates and
                                    // prices the whole span at TmpJ.
                                    if (chaoshi)
                                    {
                                        strCardChargeName = "TmpJ";
                                        total_value = dal.GetMONEY(strCardChargeName, dtIntime, dtOutTime, iChargeType, iXsd, 0).ToString("0.00");
                                        msg = "月租车中央超时收费";
                                    }
                                    else
                                    {
                                        if (dicTemp.Count > 0)
                                        {
                                            // Otherwise the highest candidate wins. IndexOf looks
                                            // up the value rounded to two decimals and returns the
                                            // first match, so ties go to the earlier rule
                                            // (multi-car, then expired, then by-type). Example:
                                            // candidates 8, 12, 12 → total 12.00 with the
                                            // expired-card message and rate.
                                            total_value = dicTemp.Max().ToString("0.00");
                                            max_Index = dicTemp.IndexOf(Convert.ToDecimal(total_value));
                                            msg = desTemp[max_Index];
                                            strCardChargeName = carTypeTemp[max_Index];
                                        }
                                    }

                                    // The pre-payment key is LP, then the current time to the
                                    // millisecond, then a random number from 1000 to 9998, since
                                    // Random.Next excludes its upper bound.
                                    string strOrderNo = "LP" + DateTime.Now.ToString("yyyyMMddHHmmssfff") + new Random().Next(1000, 9999).ToString();
                                    // Every matched monthly car gets this record before the
                                    // response is built, the zero-fee case included.
                                    dal.AddTemporaryPrePaymentRecord(strOrderNo, orderNo, carNo, strCardChargeName, total_value, msg);

                                    // The monthly path applies no plate discount and no daily cap;
                                    // total_value is the chosen candidate or TmpJ fee as it
                                    // stands.
                                    tempcarPrice.total_value = total_value;
                                    tempcarPrice.enter_Time = enterTime;
                                    tempcarPrice.orderNo = orderNo;
                                    tempcarPrice.parking_Time = toolHelper.ConvertDateTimeInt(Convert.ToDateTime(strInTime));

                                    relustmode.result = 1;
                                    relustmode.msg = msg;
                                    relustmode.actionName = "OrderFreeMinPrice";
                                    relustmode.data = tempcarPrice;
                                    return JsonConvert.SerializeObject(relustmode);

                                }
                                else
                                {
                                    // A monthly charge record with no matching monthly-car row is
                                    // reported as a failure rather than priced.
                                    relustmode.result = 0;
                                    relustmode.msg = "未匹配到月租车记录";
                                    relustmode.actionName = "orderPrice";
                                    return JsonConvert.SerializeObject(relustmode);
                                }

                            }
                            else
                            {
                                // Any prefix other than Tmp, Mtp and Mth ends here with result 0.
                                relustmode.result = 0;
                                relustmode.msg = "订单类型错误";
                                relustmode.actionName = "orderPrice";
                                return JsonConvert.SerializeObject(relustmode);
                            }
                        }
                        else
                        {
                            
                                // No in-park charge record. The order's numeric carType is mapped
                                // to a charge name by the chain below, and any code not listed
                                // keeps the TmpA default. Codes mapped to FreA and StrA later fall
                                // into the order-type error, since this branch only prices Tmp,
                                // Mtp and Mth.
                                getCarPriceModel.carPrice tempcarPrice = new getCarPriceModel.carPrice();
                                String chargeCfgName = "TmpA";
                                if (cardType == "3651")
                                {
                                    chargeCfgName = "TmpA";
                                }
                                else if (cardType == "3650")
                                {
                                    chargeCfgName = "TmpB";
                                }
                                else if (cardType == "3649")
                                {
                                    chargeCfgName = "TmpC";
                                }
                                else if (cardType == "3648")
                                {
                                    chargeCfgName = "TmpD";
                                }
                                else if (cardType == "3647")
                                {
                                    chargeCfgName = "TmpE";
                                }
                                else if (cardType == "3646")
                                {
                                    chargeCfgName = "TmpF";
                                }
                                else if (cardType == "3645")
                                {
                                    chargeCfgName = "TmpG";
                                }
                                else if (cardType == "3644")
                                {
                                    chargeCfgName = "TmpH";
                                }

                                else if (cardType == "3652")
                                {
                                    chargeCfgName = "MthA";
                                }
                                else if (cardType == "3653")
                                {
                                    chargeCfgName = "MthB";
                                }
                                else if (cardType == "3654")
                                {
                                    chargeCfgName = "MthC";
                                }
                                else if (cardType == "3655")
                                {
                                    chargeCfgName = "MthD";
                                }
                                else if (cardType == "3656")
                                {
                                    chargeCfgName = "FreA";
                                }
                                else if (cardType == "3657")
                                {
                                    chargeCfgName = "StrA";
                                }
                                else if (cardType == "3661")
                                {
                                    chargeCfgName = "MthE";
                                }
                                else if (cardType == "3662")
                                {
                                    chargeCfgName = "MthF";
                                }
                                else if (cardType == "3663")
                                {
                                    chargeCfgName = "MthG";
                                }
                                else if (cardType == "3664")
                                {
                                    chargeCfgName = "MthH";
                                }
                                // Both values stay empty when no out record exists. That skips the
                                // early return below, and on the Tmp path it sets FreeMinTime
                                // instead of switching to TmpJ.
                                string strGateName = "";
                                string strCardNo = "";
                                // The first two columns of the first row are read by position:
                                // column 0 becomes strGateName and column 1 the card number.
                                // strGateName is later parsed as a date-time and compared with
                                // enterTime.
                                DataTable dtOutGate = dal.GetWhereOutCarCharge(carNo);
                                if (dtOutGate != null && dtOutGate.Rows.Count > 0)
                                {
                                    strGateName = dtOutGate.Rows[0][0].ToString();
                                    strCardNo = dtOutGate.Rows[0][1].ToString();
                                    // With an out record, a matching GetEstCarOut row for this
                                    // entry time and order can short-circuit pricing. If couponKey
                                    // is empty or "0", the stored chargeMoney is returned as the
                                    // price; with any other coupon key, the code falls through to
                                    // full pricing below.
                                    DataTable dtCarOutInfo = dal.GetEstCarOut(enterTime, orderNo);
                                    if (dtCarOutInfo != null && dtCarOutInfo.Rows.Count > 0)
                                    {
                                        if (!string.IsNullOrEmpty(dtCarOutInfo.Rows[0]["couponKey"].ToString()) && dtCarOutInfo.Rows[0]["couponKey"].ToString() != "0")
                                        {
                                        }
                                        else
                                        {
                                            tempcarPrice.total_value = Convert.ToDecimal(dtCarOutInfo.Rows[0]["chargeMoney"].ToString()).ToString("0.00");
                                            tempcarPrice.enter_Time = enterTime;
                                            tempcarPrice.orderNo = orderNo;
                                            // This early return uses the order's enterTime for
                                            // both enter_Time and parking_Time, without the
                                            // normalization used elsewhere.
                                            tempcarPrice.parking_Time = toolHelper.ConvertDateTimeInt(Convert.ToDateTime(enterTime));

                                            relustmode.result = 1;
                                            if (String.IsNullOrEmpty(relustmode.msg))
                                            {
                                                relustmode.msg = "获取价格成功";
                                            }

                                            relustmode.actionName = "orderPrice";
                                            relustmode.data = tempcarPrice;
                                            return JsonConvert.SerializeObject(relustmode);
                                        }

                                    }
                                }

                                // The Tmp/Mtp path here has no gate-name text test. Instead, a
                                // strGateName time later than the order's entry time moves the
                                // entry to it and switches the rate to TmpJ.
                                if (chargeCfgName.Substring(0, 3) == "Tmp" || chargeCfgName.Substring(0, 3) == "Mtp")
                                {
                                    //免费开放开始
                                    int iFreeMinTime = 0;
                                    if (!string.IsNullOrEmpty(strGateName))
                                    {
                                        // Example: order entry 08:00 and strGateName 10:00 →
                                        // enterTime becomes 10:00. All pricing below then starts
                                        // at 10:00 at the TmpJ rate, and the response reports
                                        // 10:00 as the entry time.
                                        if (Convert.ToDateTime(strGateName) > Convert.ToDateTime(enterTime))
                                        {
                                            enterTime = strGateName;
                                            iFreeMinTime = Parkpubvarable.JFreeMinTime;
                                            chargeCfgName = "TmpJ";
                                        }
                                    }
                                    else
                                    {
                                        iFreeMinTime = Parkpubvarable.FreeMinTime;
                                    }

                                    Decimal money = 0;
                                    // dtIn follows any TmpJ adjustment of enterTime and is the
                                    // start used by the free-period cases.
                                    DateTime dtIn = Convert.ToDateTime(enterTime);

                                    // 特殊区域停车费用 免费开放处理
                                    DataTable CarFree = dal.GetCarFreeInfor(carNo);
                                    // Same four free-period cases as in the charge-record branch,
                                    // but measured from dtIn. When a free period exists, no plate
                                    // discount or daily cap is applied.
                                    if (CarFree.Rows.Count > 0)
                                    {
                                        double tempTime;
                                        DateTime FreeStarttempTime;
                                        DateTime.TryParse(CarFree.Rows[0]["FreeStartTime"].ToString(), out FreeStarttempTime);
                                        DateTime FreeEndtempTime;
                                        DateTime.TryParse(CarFree.Rows[0]["FreeEndTime"].ToString(), out FreeEndtempTime);


                                        if (dtIn >= FreeStarttempTime && FreeEndtempTime >= DateTime.Now)
                                        {
                                            tempcarPrice.total_value = "0.00";
                                        }
                                        else
                                        {
                                            if ((dtIn >= FreeStarttempTime && FreeEndtempTime < DateTime.Now) && (dtIn <= FreeEndtempTime))
                                            {
                                                money = dal.GetMONE(chargeCfgName, FreeEndtempTime, DateTime.Now, 0);
                                            }
                                            else if (dtIn < FreeStarttempTime && FreeEndtempTime >= DateTime.Now)
                                            {
                                                tempTime = (DateTime.Now - FreeStarttempTime).TotalMilliseconds;
                                                DateTime dateRetr = DateTime.Now.AddMilliseconds(-tempTime);
                                                money = dal.GetMONE(chargeCfgName, dtIn, dateRetr, 0);
                                            }
                                            else if (dtIn < FreeStarttempTime && FreeEndtempTime < DateTime.Now)
                                            {
                                                tempTime = (FreeEndtempTime - FreeStarttempTime).TotalMilliseconds;
                                                dtIn = dtIn.AddMilliseconds(tempTime);
                                                money = dal.GetMONE(chargeCfgName, dtIn, DateTime.Now, 0);
                                            }
                                            else
                                            {

                                                money = dal.GetMONE(chargeCfgName, dtIn, DateTime.Now, 0);
                                            }

                                        }

                                    }
                                    else
                                    {
                                        // With no free period, the fee runs from enterTime to now
                                        // at the chosen rate; this branch has no visitor-window
                                        // check.
                                        money = dal.GetMONE(chargeCfgName, Convert.ToDateTime(enterTime), DateTime.Now, 0);
                                        String strCPHFS1 = "";
                                        DataTable CarZZXC = dal.GetAutoCPHDZ("CPH like '%" + carNo.Substring(1, 6).Replace("'", "''") + "%' and Enable=1");
                                        // Same plate-discount rules as above, measured from
                                        // enterTime. When no plate matches, the fee is copied into
                                        // strCPHFS1, so the conversion after the if/else leaves it
                                        // unchanged.
                                        if (CarZZXC.Rows.Count > 0)
                                        {
                                            bXTfree = 1;
                                            strFreeTime = CarZZXC.Rows[0]["Address"].ToString();
                                            strFreeStyle = CarZZXC.Rows[0]["Manner"].ToString();
                                            decFreeMoney = Convert.ToDecimal(CarZZXC.Rows[0]["Favorable"].ToString());
                                            if (decFreeMoney > 0)
                                            {
                                                if (strFreeStyle == "小时")
                                                {
                                                    if (Convert.ToInt32(decFreeMoney) == 9999)
                                                    {
                                                        strCPHFS1 = "0";
                                                    }
                                                    else
                                                    {
                                                        // The hour-based rule is measured from enterTime,
                                                        // which may already be the later strGateName time.
                                                        if (toolHelper.DateDiff(toolHelper.DateInterval.Minute, Convert.ToDateTime(enterTime), DateTime.Now) <= (decFreeMoney * 60))
                                                        {
                                                            strCPHFS1 = "0";
                                                        }
                                                        else
                                                        {
                                                            DateTime dtIn1 = Convert.ToDateTime(enterTime);
                                                            DateTime dtFree = dtIn1.AddHours(Convert.ToInt32(decFreeMoney));
                                                            strCPHFS1 = dal.GetMONE(chargeCfgName, dtFree, DateTime.Now, 0).ToString("0.00");
                                                        }
                                                    }
                                                }
                                                else if (strFreeStyle == "元")
                                                {
                                                    if (money < decFreeMoney)
                                                    {
                                                        strCPHFS1 = "0";
                                                    }
                                                    else
                                                    {
                                                        // Amount-based rule applied to the fee computed at
                                                        // the start of this path, floored at zero and
                                                        // formatted with one decimal.
                                                        strCPHFS1 = (money - decFreeMoney).ToString("0.0");
                                                    }
                                                }
                                            }
                                            money = Convert.ToDecimal(strCPHFS1);
                                        }
                                        else
                                        {
                                            strCPHFS1 = money.ToString("0.00");
                                        }
                                        money = Convert.ToDecimal(strCPHFS1);

                                        /*最高收费*/
                                        SystemParameterBll systemParameterBll = new SystemParameterBll();
                                        Dictionary<string, string> systemParameter = systemParameterBll.GetSystemParameter();
                                        int iZGXE = Convert.ToInt32(systemParameter != null ? systemParameter.ContainsKey("iZGXE") ? systemParameter["iZGXE"] : "0" : "0");
                                        int iZGType = Convert.ToInt32(systemParameter != null ? systemParameter.ContainsKey("iZGType") ? systemParameter["iZGType"] : "0" : "0");
                                        int iZGXEType = Convert.ToInt32(systemParameter != null ? systemParameter.ContainsKey("iZGXEType") ? systemParameter["iZGXEType"] : "0" : "0");
                                        // Unlike the charge-record branch, the cap here also needs
                                        // a non-empty card number from the out-record lookup, so a
                                        // plate without that record is never capped.
                                        if (!string.IsNullOrEmpty(strCardNo) && IsEnableMaxChargeLimit(iZGXE, chargeCfgName, iZGType))
                                        {
                                            money = dal.GetDayMoneyLimit(strCardNo, chargeCfgName, carNo,
                                                Convert.ToDateTime(enterTime),
                                                DateTime.Now, Parkpubvarable.xsd, money, iZGXEType);
                                            relustmode.msg = "最高收费限额";
                                        }
                                    }
                                    // On the first free-period case money is never assigned and
                                    // stays 0, so the 0.00 written there and this value agree.
                                    tempcarPrice.total_value = money.ToString("0.00");
                                    tempcarPrice.enter_Time = enterTime;
                                    tempcarPrice.orderNo = orderNo;
                                    tempcarPrice.parking_Time = toolHelper.ConvertDateTimeInt(Convert.ToDateTime(enterTime));
                                    relustmode.result = 1;
                                    if (String.IsNullOrEmpty(relustmode.msg))
                                    {
                                        relustmode.msg = "获取价格成功";
                                    }
                                    relustmode.actionName = "orderPrice";
                                    relustmode.data = tempcarPrice;
                                    return JsonConvert.SerializeObject(relustmode);
                                }
                                else if (chargeCfgName.Substring(0, 3) == "Mth")
                                {
                                    // Monthly pricing without a charge record. The entry time is
                                    // the order's enterTime, and the card number from the
                                    // out-record lookup is replaced by the monthly row's CardNO.
                                    SystemParameterBll systemParameterBll = new SystemParameterBll();
                                    Dictionary<string, string> systemParameter = systemParameterBll.GetSystemParameter();
                                    bool bMorePaingCar = Convert.ToBoolean(systemParameter != null ? systemParameter.ContainsKey("bMorePaingCar") ? systemParameter["bMorePaingCar"] : "false" : "false");
                                    int bMorePaingType = Convert.ToInt32(systemParameter != null ? systemParameter.ContainsKey("bMorePaingType") ? systemParameter["bMorePaingType"] : "0" : "0");
                                    int iChargeType = Convert.ToInt32(systemParameter != null ? systemParameter.ContainsKey("iChargeType") ? systemParameter["iChargeType"] : "0" : "0");
                                    int iXsd = Convert.ToInt32(systemParameter != null ? systemParameter.ContainsKey("iXsd") ? systemParameter["iXsd"] : "0" : "0");
                                    string strMonthOverTimeCharge = systemParameter != null ? systemParameter.ContainsKey("strMonthOverTimeCharge") ? systemParameter["strMonthOverTimeCharge"] : "" : "";
                                    string strMonthDCWCharge = systemParameter != null ? systemParameter.ContainsKey("strMonthDCWCharge") ? systemParameter["strMonthDCWCharge"] : "" : "";
                                    string sMonthOutChargeType = systemParameter != null ? systemParameter.ContainsKey("sMonthOutChargeType") ? systemParameter["sMonthOutChargeType"] : "" : "";

                                    // The span starts at the order's entry time rather than a
                                    // charge-record InTime.
                                    DateTime dtIntime = Convert.ToDateTime(enterTime);
                                    DateTime dtOutTime = DateTime.Now;

                                    DataTable dtMonthlyCar = dal.GetMonthlyCar(carNo);
                                    if (dtMonthlyCar != null && dtMonthlyCar.Rows.Count > 0)
                                    {
                                        bool bGQMouth = false;
                                        string strUserNO = dtMonthlyCar.Rows[0]["UserNO"].ToString();
                                        strCardNo = dtMonthlyCar.Rows[0]["CardNO"].ToString();
                                        string strCardType_Car = dtMonthlyCar.Rows[0]["CarCardType"].ToString();
                                        DateTime dtCarValidStartDate = Convert.ToDateTime(Convert.ToDateTime(dtMonthlyCar.Rows[0]["CarValidStartDate"].ToString()).ToShortDateString() + " 00:00:00");
                                        DateTime dtCarValidEndDate = Convert.ToDateTime(Convert.ToDateTime(dtMonthlyCar.Rows[0]["CarValidEndDate"].ToString()).AddDays(1).ToShortDateString() + " 00:00:00");
                                        if (toolHelper.DateDiff(toolHelper.DateInterval.Minute, dtCarValidStartDate, DateTime.Now) < 0 || (toolHelper.DateDiff(toolHelper.DateInterval.Minute, DateTime.Now, dtCarValidEndDate) < 0 && strCardType_Car.Substring(0, 3) == "Mth"))
                                        {
                                            bGQMouth = true;
                                            Get_MonthCardChargeTime(dtIntime, dtOutTime, dtCarValidStartDate, dtCarValidEndDate, ref dtIntime, ref dtOutTime);
                                        }

                                        bool bMoreBaingTime = false;
                                        string strOutTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");

                                        //判断多车出场通道
                                        if (bMorePaingCar == true && bMorePaingType == 1 && strCardType_Car.Substring(0, 3) == "Mth")
                                        {
                                            enterCarBll _enterCarBll = new enterCarBll();
                                            DataTable dtCarSFInfor = _enterCarBll.GetInMoth(strCardNo, enterTime);
                                            if (dtCarSFInfor.Rows.Count > 0)  //小车收费了
                                            {
                                                if (dtCarSFInfor.Rows[0]["SFTime"].ToString() != "")
                                                {
                                                    strOutTime = dtCarSFInfor.Rows[0]["SFTime"].ToString();
                                                    dtOutTime = Convert.ToDateTime(strOutTime);
                                                }
                                                bMoreBaingTime = true;
                                            }
                                        }

                                        //月租车按临类收费开始
                                        bool ifChargeByCardType = false;
                                        if (strCardType_Car.Substring(0, 3) == "Mth" && sMonthOutChargeType.IndexOf(strCardType_Car) >= 0)
                                        {
                                            ifChargeByCardType = true;
                                        }
                                        //月租车按临类收费结束

                                        /*月租车漏按次收费*/
                                        bool chaoshi = false;
                                        // Here chaoshi does not depend on the three charging
                                        // reasons: any strGateName time later than the order's
                                        // entry moves the entry to it and forces TmpJ pricing.
                                        // dtIntime is reset after Get_MonthCardChargeTime, so any
                                        // start it narrowed is replaced.
                                        if (!string.IsNullOrEmpty(strGateName)
                                            && Convert.ToDateTime(strGateName) > Convert.ToDateTime(enterTime))
                                        {
                                            enterTime = strGateName;
                                            dtIntime = Convert.ToDateTime(enterTime);
                                            chaoshi = true;
                                        }

                                        List<decimal> dicTemp = new List<decimal>();
                                        List<string> desTemp = new List<string>();
                                        List<string> carTypeTemp = new List<string>();

                                        string strCardChargeName = "";
                                        decimal decMonthChargeMoney = 0M;
                                        //多车出计算收费
                                        if (bMoreBaingTime)
                                        {
                                            if (strMonthDCWCharge.IndexOf(strCardType_Car) >= 0)
                                            {
                                                // Multi-car rate lookup with the same offset rule;
                                                // the exit time again becomes the SFTime or current
                                                // time held in strOutTime.
                                                strCardChargeName = strMonthDCWCharge.Substring(strMonthDCWCharge.IndexOf(strCardType_Car) + 5, 4);
                                            }
                                            else
                                            {
                                                strCardChargeName = "TmpA";
                                            }
                                            dtOutTime = Convert.ToDateTime(strOutTime);
                                            decMonthChargeMoney = dal.GetMONEY(strCardChargeName, dtIntime, dtOutTime, iChargeType, iXsd, 0);
                                            dicTemp.Add(decMonthChargeMoney);
                                            desTemp.Add("多车位多车收费");
                                            carTypeTemp.Add(strCardChargeName);
                                        }

                                        //过期月租车计算收费
                                        if (bGQMouth)
                                        {
                                            if (strMonthOverTimeCharge.IndexOf(strCardType_Car) >= 0)
                                            {
                                                strCardChargeName = strMonthOverTimeCharge.Substring(strMonthOverTimeCharge.IndexOf(strCardType_Car) + 5, 4);
                                            }
                                            else
                                            {
                                                strCardChargeName = "TmpA";
                                            }
                                            decMonthChargeMoney = dal.GetMONEY(strCardChargeName, dtIntime, dtOutTime, iChargeType, iXsd, 0);
                                            dicTemp.Add(decMonthChargeMoney);
                                            desTemp.Add("月租车过期收费");
                                            carTypeTemp.Add(strCardChargeName);
                                        }

                                        //月租车按临类收费储存到字典列表
                                        if (ifChargeByCardType)
                                        {
                                            strCardChargeName = sMonthOutChargeType.Substring(sMonthOutChargeType.IndexOf(strCardType_Car) + 5, 4);
                                            decMonthChargeMoney = dal.GetMONEY(strCardChargeName, dtIntime, dtOutTime, iChargeType, iXsd, 0);
                                            dicTemp.Add(decMonthChargeMoney);
                                            desTemp.Add("按临时车收费");
                                            carTypeTemp.Add(strCardChargeName);
                                        }


                                        string total_value = "0.00";
                                        int max_Index = 0;
                                        String msg = "月租车不收费";

                                        // The TmpJ fee is computed from the strGateName time when
                                        // chaoshi was set above.
                                        if (chaoshi)
                                        {
                                            strCardChargeName = "TmpJ";
                                            total_value = dal.GetMONEY(strCardChargeName, dtIntime, dtOutTime, iChargeType, iXsd, 0).ToString("0.00");
                                            msg = "月租车中央超时收费";
                                        }
                                        else
                                        {
                                            if (dicTemp.Count > 0)
                                            {
                                                total_value = dicTemp.Max().ToString("0.00");
                                                max_Index = dicTemp.IndexOf(Convert.ToDecimal(total_value));
                                                msg = desTemp[max_Index];
                                                strCardChargeName = carTypeTemp[max_Index];
                                            }
                                        }

                                        // Same LP key scheme and pre-payment record as the
                                        // charge-record branch.
                                        string strOrderNo = "LP" + DateTime.Now.ToString("yyyyMMddHHmmssfff") + new Random().Next(1000, 9999).ToString();
                                        dal.AddTemporaryPrePaymentRecord(strOrderNo, orderNo, carNo, strCardChargeName, total_value, msg);


                                        tempcarPrice.total_value = total_value;
                                        tempcarPrice.enter_Time = enterTime;
                                        tempcarPrice.orderNo = orderNo;
                                        // enterTime here reflects the strGateName adjustment, so
                                        // enter_Time and parking_Time report the later time.
                                        tempcarPrice.parking_Time = toolHelper.ConvertDateTimeInt(Convert.ToDateTime(enterTime));
                                        relustmode.result = 1;
                                        relustmode.msg = msg;
                                        relustmode.actionName = "OrderFreeMinPrice";
                                        relustmode.data = tempcarPrice;
                                        return JsonConvert.SerializeObject(relustmode);

                                    }
                                    else
                                    {
                                        relustmode.result = 0;
                                        relustmode.msg = "未匹配到月租车记录";
                                        relustmode.actionName = "orderPrice";
                                        return JsonConvert.SerializeObject(relustmode);
                                    }

                                }
                                else
                                {
                                    relustmode.result = 0;
                                    relustmode.msg = "订单类型错误";
                                    relustmode.actionName = "orderPrice";
                                    return JsonConvert.SerializeObject(relustmode);
                                }
                            }
                       
                    }
                    else
                    {
                        // The order row was missing: result 0 with actionName orderPrice.
                        relustmode.result = 0;
                        relustmode.msg = "订单号错误,订单不存在";
                        relustmode.actionName = "orderPrice";
                        return JsonConvert.SerializeObject(relustmode);
                    }
                }
                else
                {
                    // The park-key failure returns before any database access.
                    relustmode.result = 0;
                    relustmode.msg = "车场parkKey错误！";
                    relustmode.actionName = "orderPrice";
                    return JsonConvert.SerializeObject(relustmode);
                }
            }
            catch (Exception ex)
            {
                // Any exception is logged and returned as result 0 with its message. This covers
                // parse failures from Convert.ToDateTime or Convert.ToDecimal and Substring calls
                // on values that are too short.
                LogManagement.WriteToFile("获取价格异常", LogLevel.Error, ex);
                relustmode.result = 0;
                relustmode.msg = ex.Message;
                relustmode.actionName = "orderPrice";
                return JsonConvert.SerializeObject(relustmode);
            }
        }

        /// <summary>
        /// Same flow as orderToGetprice, except that Minutes acts as a grace period. Entry-based
        /// fees start Minutes later on several paths, and a stay of at most Minutes costs nothing
        /// when no plate discount applies. Every fee call passes -1 instead of 0 as its last
        /// argument, monthly results are written with addzh_PayOrder, and the success actionName is
        /// OrderFreeMinPrice on both pricing paths.
        /// </summary>
        public String orderFreeMinGetprice(String parkKey, String orderNo, int Minutes)
        {
            getCarPriceModel.relustmode relustmode = new getCarPriceModel.relustmode();
            try
            {
                // Failures before pricing report actionName OrderFreeMinPrice; the monthly-car,
                // order-type and exception failures further down report orderPrice.
                if (parkKey == Parkpubvarable.parkKey)
                {
                    DataTable dt = dal.getcarPriceCarNo(orderNo);
                    if (dt.Rows.Count > 0)
                    {
                        String carNo = dt.Rows[0]["carNo"].ToString();
                        String enterTime = dt.Rows[0]["enterTime"].ToString();
                        String cardType = dt.Rows[0]["carType"].ToString();
                        int bXTfree = 0, iStopMinutes = 0;
                        string strFreeTime = "", strFreeStyle = "";
                        decimal decFreeMoney = 0M;
                        // As in orderToGetprice, a charge-record row selects the first large
                        // branch and supplies the card type, InTime, gate name and card number.
                        DataTable dtOutIn = dal.GetWhereInCarCharge(carNo);
                        if (dtOutIn.Rows.Count > 0)
                        {
                            getCarPriceModel.carPrice tempcarPrice = new getCarPriceModel.carPrice();
                            string strChargeCfgName = dtOutIn.Rows[0]["CardType"].ToString();
                            string strInTime = dtOutIn.Rows[0]["InTime"].ToString();
                            string strInGateName = dtOutIn.Rows[0]["SFGate"].ToString();
                            string strCardNo = dtOutIn.Rows[0]["CardNO"].ToString();
                            string strValideCfgName = strChargeCfgName;
                            // This method's charge-record branch also accepts the Str prefix and
                            // prices it like a temporary card.
                            if (strChargeCfgName.Substring(0, 3) == "Tmp" || strChargeCfgName.Substring(0, 3) == "Mtp" || strChargeCfgName.Substring(0, 3) == "Str")
                            {
                                //免费开放开始
                                int iFreeMinTime = 0;
                                if (strInGateName.Length > 3)
                                {
                                    if (strInGateName.IndexOf("中央收费") > -1)
                                    {
                                        iFreeMinTime = Parkpubvarable.JFreeMinTime;
                                        strChargeCfgName = "TmpJ";
                                    }
                                }
                                else
                                {
                                    iFreeMinTime = Parkpubvarable.FreeMinTime;
                                }

                                decimal decPaingNumber = 0M;
                                DateTime dtIntime, dtOutTime;
                                String temp_inTime = string.IsNullOrEmpty(strInTime) ? enterTime : strInTime;
                                // Same InTime-first rule and normalized enterTime as
                                // orderToGetprice.
                                dtIntime = Convert.ToDateTime(temp_inTime);
                                enterTime = dtIntime.ToString("yyyy-MM-dd HH:mm:ss");

                                DateTime now = DateTime.Now;
                                dtOutTime = now;
                                // 特殊区域停车费用 免费开放处理
                                DataTable CarFree = dal.GetCarFreeInfor(carNo);
                                if (CarFree.Rows.Count > 0)
                                {
                                    double tempTime;
                                    DateTime FreeStarttempTime;
                                    DateTime.TryParse(CarFree.Rows[0]["FreeStartTime"].ToString(), out FreeStarttempTime);
                                    DateTime FreeEndtempTime;
                                    DateTime.TryParse(CarFree.Rows[0]["FreeEndTime"].ToString(), out FreeEndtempTime);


                                    // Same free-period split as orderToGetprice. Only the final
                                    // case, entry after the free period, adds the grace minutes.
                                    if (dtIntime >= FreeStarttempTime && FreeEndtempTime >= DateTime.Now)
                                    {
                                        tempcarPrice.total_value = "0.00";
                                    }
                                    else
                                    {
                                        if ((dtIntime >= FreeStarttempTime && FreeEndtempTime < DateTime.Now) && (dtIntime <= FreeEndtempTime))
                                        {
                                            decPaingNumber = dal.GetMONE(strChargeCfgName, FreeEndtempTime, DateTime.Now, -1);
                                        }
                                        else if (dtIntime < FreeStarttempTime && FreeEndtempTime >= DateTime.Now)
                                        {
                                            tempTime = (DateTime.Now - FreeStarttempTime).TotalMilliseconds;
                                            DateTime dateRetr = DateTime.Now.AddMilliseconds(-tempTime);
                                            decPaingNumber = dal.GetMONE(strChargeCfgName, dtIntime, dateRetr, -1);
                                        }
                                        else if (dtIntime < FreeStarttempTime && FreeEndtempTime < DateTime.Now)
                                        {
                                            tempTime = (FreeEndtempTime - FreeStarttempTime).TotalMilliseconds;
                                            dtIntime = dtIntime.AddMilliseconds(tempTime);
                                            decPaingNumber = dal.GetMONE(strChargeCfgName, dtIntime, DateTime.Now, -1);
                                        }
                                        else
                                        {
                                            // Example: entry 15:00 after a free period that ended
                                            // at 12:00, with Minutes 15 → charged from 15:15 to
                                            // now.
                                            DateTime dtTime = Convert.ToDateTime(dtIntime).AddMinutes(Convert.ToInt32(Minutes));
                                            decPaingNumber = dal.GetMONE(strChargeCfgName, dtTime, DateTime.Now, -1);
                                        }
                                    }

                                }
                                else
                                {
                                    // The visitor-window logic matches orderToGetprice. The grace
                                    // period is applied afterwards, only when no plate discount is
                                    // found.
                                    DataTable dtVTimes = dal.GetVisitorVehicle(carNo);
                                    if (dtVTimes != null && dtVTimes.Rows.Count > 0)
                                    {
                                        DateTime begin = Convert.ToDateTime(dtVTimes.Rows[0]["beginTime"].ToString());
                                        DateTime end = Convert.ToDateTime(dtVTimes.Rows[0]["endTime"].ToString());
                                        if (toolHelper.DateDiff(toolHelper.DateInterval.Minute, begin, dtIntime) >= 0 && toolHelper.DateDiff(toolHelper.DateInterval.Minute, end, dtOutTime) <= 0)
                                        {
                                            decPaingNumber = 0;
                                        }
                                        else {
                                            if (toolHelper.DateDiff(toolHelper.DateInterval.Minute, begin, dtIntime) < 0)
                                            {
                                                if (toolHelper.DateDiff(toolHelper.DateInterval.Minute, begin, dtOutTime) < 0)
                                                {
                                                    dtIntime = Convert.ToDateTime(strInTime);
                                                    dtOutTime = DateTime.Now;
                                                }
                                                else if ((toolHelper.DateDiff(toolHelper.DateInterval.Minute, begin, dtOutTime) >= 0 && toolHelper.DateDiff(toolHelper.DateInterval.Minute, end, dtOutTime) <= 0))
                                                {
                                                    dtIntime = Convert.ToDateTime(strInTime);
                                                    dtOutTime = begin;
                                                }
                                                else {
                                                    dtIntime = Convert.ToDateTime(strInTime);
                                                    TimeSpan span = (begin - Convert.ToDateTime(strInTime));
                                                    long chargeMinutes = (long)span.TotalMinutes;
                                                    span = (DateTime.Now - end);
                                                    chargeMinutes += (long)span.TotalMinutes;
                                                    dtOutTime = dtIntime.AddMinutes(chargeMinutes);
                                                }
                                            }
                                            else if (toolHelper.DateDiff(toolHelper.DateInterval.Minute, begin, dtIntime) >= 0 && toolHelper.DateDiff(toolHelper.DateInterval.Minute, end, dtOutTime) <= 0)
                                            {
                                                dtIntime = end;
                                                dtOutTime = DateTime.Now;
                                            }
                                            else {
                                                dtIntime = Convert.ToDateTime(strInTime);
                                                dtOutTime = DateTime.Now;
                                            }
                                            decPaingNumber = dal.GetMONE(strChargeCfgName, dtIntime, dtOutTime, -1);
                                        }

                                    }
                                    else
                                    {
                                        //放行校区外的车
                                        decPaingNumber = dal.GetMONE(strChargeCfgName, Convert.ToDateTime(strInTime), DateTime.Now, -1);
                                    }


                                    string strCPHFS1 = "";
                                    //自闸校验，给不同车牌以不同定额收费
                                    DataTable CarZZXC = dal.GetAutoCPHDZ("CPH like '%" + carNo.Substring(1, 6).Replace("'", "''") + "%' and Enable=1");
                                    // When a discount row matches, the hour rule widens its free
                                    // allowance by Minutes (Favorable×60 + Minutes), but a longer
                                    // stay is still charged from entry plus Favorable hours. The
                                    // amount rule ignores Minutes.
                                    if (CarZZXC.Rows.Count > 0)
                                    {
                                        bXTfree = 1;
                                        strFreeTime = CarZZXC.Rows[0]["Address"].ToString();
                                        strFreeStyle = CarZZXC.Rows[0]["Manner"].ToString();
                                        decFreeMoney = Convert.ToDecimal(CarZZXC.Rows[0]["Favorable"].ToString());
                                        if (decFreeMoney > 0)
                                        {
                                            if (strFreeStyle == "小时")
                                            {
                                                if (Convert.ToInt32(decFreeMoney) == 9999)
                                                {
                                                    strCPHFS1 = "0";
                                                }
                                                else
                                                {
                                                    // Example: Favorable 1, Minutes 15, stay 70 minutes
                                                    // → 70 ≤ 75, so the stay is free. A 90-minute stay
                                                    // is charged from entry plus 1 hour, which is 30
                                                    // minutes.
                                                    if (toolHelper.DateDiff(toolHelper.DateInterval.Minute, Convert.ToDateTime(strInTime), DateTime.Now) <= (decFreeMoney * 60 + Minutes))
                                                    {
                                                        strCPHFS1 = "0";
                                                    }
                                                    else
                                                    {
                                                        DateTime dtIn = Convert.ToDateTime(strInTime);
                                                        DateTime dtFree = dtIn.AddHours(Convert.ToInt32(decFreeMoney));
                                                        strCPHFS1 = dal.GetMONE(strChargeCfgName, dtFree, DateTime.Now, -1).ToString("0.00");
                                                    }
                                                }
                                            }
                                            else if (strFreeStyle == "元")
                                            {
                                                if (decPaingNumber < decFreeMoney)
                                                {
                                                    strCPHFS1 = "0";
                                                }
                                                else
                                                {
                                                    strCPHFS1 = (decPaingNumber - decFreeMoney).ToString("0.0");
                                                }
                                            }
                                        }
                                        decPaingNumber = Convert.ToDecimal(strCPHFS1);
                                    }
                                    else
                                    {
                                        // No discount row, so the fee is recomputed with the grace
                                        // period. A stay of at most Minutes is free. With a
                                        // visitor window, a zero fee stays zero and otherwise runs
                                        // from the chosen start plus Minutes to the chosen end;
                                        // without a window, it runs from the raw entry plus
                                        // Minutes to now.
                                        if (toolHelper.DateDiff(toolHelper.DateInterval.Minute, Convert.ToDateTime(strInTime), DateTime.Now) <= Minutes)
                                        {
                                            strCPHFS1 = "0";
                                        }
                                        else if (dtVTimes != null && dtVTimes.Rows.Count > 0)
                                        {
                                            // dtIntime and dtOutTime are the span chosen by the
                                            // visitor-window rules, so the compressed span from
                                            // the after-end case is shortened by Minutes as well.
                                            strCPHFS1 = decPaingNumber == 0 ? "0" : dal.GetMONE(strChargeCfgName, dtIntime.AddMinutes(Convert.ToInt32(Minutes)), dtOutTime, -1).ToString("0.00");
                                        }
                                        else
                                        {
                                            // Example: entry 09:00, Minutes 30, now 11:00 →
                                            // GetMONE prices 09:30 to 11:00.
                                            DateTime dtIn = Convert.ToDateTime(strInTime);
                                            DateTime dtFree = dtIn.AddMinutes(Convert.ToInt32(Minutes));
                                            strCPHFS1 = dal.GetMONE(strChargeCfgName, dtFree, DateTime.Now, -1).ToString("0.00");
                                        }
                                    }

                                    // On both the discount and no-discount paths, decPaingNumber
                                    // is replaced by the text result, so any fee computed earlier
                                    // survives only through the amount rule or the zero-fee
                                    // visitor check.
                                    decPaingNumber = Convert.ToDecimal(strCPHFS1);
                                    SystemParameterBll systemParameterBll = new SystemParameterBll();
                                    Dictionary<string, string> systemParameter = systemParameterBll.GetSystemParameter();
                                    int iZGXE = Convert.ToInt32(systemParameter != null ? systemParameter.ContainsKey("iZGXE") ? systemParameter["iZGXE"] : "0" : "0");
                                    int iZGType = Convert.ToInt32(systemParameter != null ? systemParameter.ContainsKey("iZGType") ? systemParameter["iZGType"] : "0" : "0");
                                    int iZGXEType = Convert.ToInt32(systemParameter != null ? systemParameter.ContainsKey("iZGXEType") ? systemParameter["iZGXEType"] : "0" : "0");
                                    // Here the cap also needs a non-empty card number from the
                                    // charge record, and it checks strValideCfgName, the type
                                    // before any TmpJ switch.
                                    if (!string.IsNullOrEmpty(strCardNo) && IsEnableMaxChargeLimit(iZGXE, strValideCfgName, iZGType))
                                    {
                                        decPaingNumber = dal.GetDayMoneyLimit(strCardNo, strValideCfgName, carNo,
                                            Convert.ToDateTime(enterTime),
                                            DateTime.Now, Parkpubvarable.xsd, decPaingNumber, iZGXEType);
                                        relustmode.msg = "最高收费限额";
                                    }
                                }
                                // With a free period, the fee comes straight from the four cases.
                                // Otherwise it is the grace-adjusted or discounted value, possibly
                                // capped.
                                tempcarPrice.total_value = decPaingNumber.ToString("0.00");
                                tempcarPrice.enter_Time = enterTime;
                                tempcarPrice.orderNo = orderNo;
                                tempcarPrice.parking_Time = toolHelper.ConvertDateTimeInt(Convert.ToDateTime(strInTime));

                                relustmode.result = 1;
                                if (String.IsNullOrEmpty(relustmode.msg))
                                {
                                    relustmode.msg = "获取价格成功";

                                }
                                relustmode.actionName = "OrderFreeMinPrice";
                                relustmode.data = tempcarPrice;
                                return JsonConvert.SerializeObject(relustmode);
                            }
                            else if (strChargeCfgName.Substring(0, 3) == "Mth")
                            {
                                SystemParameterBll systemParameterBll = new SystemParameterBll();
                                Dictionary<string, string> systemParameter = systemParameterBll.GetSystemParameter();
                                bool bMorePaingCar = Convert.ToBoolean(systemParameter != null ? systemParameter.ContainsKey("bMorePaingCar") ? systemParameter["bMorePaingCar"] : "false" : "false");
                                int bMorePaingType = Convert.ToInt32(systemParameter != null ? systemParameter.ContainsKey("bMorePaingType") ? systemParameter["bMorePaingType"] : "0" : "0");
                                int iChargeType = Convert.ToInt32(systemParameter != null ? systemParameter.ContainsKey("iChargeType") ? systemParameter["iChargeType"] : "0" : "0");
                                int iXsd = Convert.ToInt32(systemParameter != null ? systemParameter.ContainsKey("iXsd") ? systemParameter["iXsd"] : "0" : "0");
                                string strMonthOverTimeCharge = systemParameter != null ? systemParameter.ContainsKey("strMonthOverTimeCharge") ? systemParameter["strMonthOverTimeCharge"] : "" : "";
                                string strMonthDCWCharge = systemParameter != null ? systemParameter.ContainsKey("strMonthDCWCharge") ? systemParameter["strMonthDCWCharge"] : "" : "";
                                string sMonthOutChargeType = systemParameter != null ? systemParameter.ContainsKey("sMonthOutChargeType") ? systemParameter["sMonthOutChargeType"] : "" : "";

                                // Monthly pricing here follows orderToGetprice up to the candidate
                                // stage; the grace shift comes after the validity narrowing.
                                DateTime dtIntime = Convert.ToDateTime(dtOutIn.Rows[0]["InTime"].ToString());
                                DateTime dtOutTime = DateTime.Now;

                                DataTable dtMonthlyCar = dal.GetMonthlyCar(carNo);
                                if (dtMonthlyCar != null && dtMonthlyCar.Rows.Count > 0)
                                {
                                    bool bGQMouth = false;
                                    string strUserNO = dtMonthlyCar.Rows[0]["UserNO"].ToString();
                                    strCardNo = dtMonthlyCar.Rows[0]["CardNO"].ToString();
                                    string strCardType_Car = dtMonthlyCar.Rows[0]["CarCardType"].ToString();
                                    DateTime dtCarValidStartDate = Convert.ToDateTime(Convert.ToDateTime(dtMonthlyCar.Rows[0]["CarValidStartDate"].ToString()).ToShortDateString() + " 00:00:00");
                                    DateTime dtCarValidEndDate = Convert.ToDateTime(Convert.ToDateTime(dtMonthlyCar.Rows[0]["CarValidEndDate"].ToString()).AddDays(1).ToShortDateString() + " 00:00:00");
                                    if (toolHelper.DateDiff(toolHelper.DateInterval.Minute, dtCarValidStartDate, DateTime.Now) < 0 || (toolHelper.DateDiff(toolHelper.DateInterval.Minute, DateTime.Now, dtCarValidEndDate) < 0 && strCardType_Car.Substring(0, 3) == "Mth"))
                                    {
                                        bGQMouth = true;
                                        Get_MonthCardChargeTime(dtIntime, dtOutTime, dtCarValidStartDate, dtCarValidEndDate, ref dtIntime, ref dtOutTime);
                                    }

                                    bool bMoreBaingTime = false;
                                    string strOutTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");

                                    //判断多车出场通道
                                    if (bMorePaingCar == true && bMorePaingType == 1 && strCardType_Car.Substring(0, 3) == "Mth")
                                    {
                                        enterCarBll _enterCarBll = new enterCarBll();
                                        DataTable dtCarSFInfor = _enterCarBll.GetInMoth(strCardNo, enterTime);
                                        if (dtCarSFInfor.Rows.Count > 0)  //小车收费了
                                        {
                                            if (dtCarSFInfor.Rows[0]["SFTime"].ToString() != "")
                                            {
                                                strOutTime = dtCarSFInfor.Rows[0]["SFTime"].ToString();
                                                dtOutTime = Convert.ToDateTime(strOutTime);
                                            }
                                            bMoreBaingTime = true;
                                        }
                                    }

                                    //月租车按临类收费开始
                                    bool ifChargeByCardType = false;
                                    if (strCardType_Car.Substring(0, 3) == "Mth" && sMonthOutChargeType.IndexOf(strCardType_Car) >= 0)
                                    {
                                        ifChargeByCardType = true;
                                    }
                                    //月租车按临类收费结束



                                    /*月租车漏按次收费*/
                                    bool chaoshi = false;
                                    if ((bGQMouth | bMoreBaingTime | ifChargeByCardType) && strInGateName.Length > 3 && strInGateName.IndexOf("中央收费") > -1)
                                    {
                                        chaoshi = true;
                                    }

                                    List<decimal> dicTemp = new List<decimal>();
                                    List<string> desTemp = new List<string>();
                                    List<string> carTypeTemp = new List<string>();

                                    string strCardChargeName = "";
                                    decimal decMonthChargeMoney = 0M;
                                    // The grace period is added once to the start of every
                                    // candidate span, after Get_MonthCardChargeTime. Example:
                                    // narrowed start 07:00 with Minutes 20 → each rate is priced
                                    // from 07:20.
                                    dtIntime = dtIntime.AddMinutes(Convert.ToInt32(Minutes));
                                    //多车出计算收费
                                    if (bMoreBaingTime)
                                    {
                                        if (strMonthDCWCharge.IndexOf(strCardType_Car) >= 0)
                                        {
                                            strCardChargeName = strMonthDCWCharge.Substring(strMonthDCWCharge.IndexOf(strCardType_Car) + 5, 4);
                                        }
                                        else
                                        {
                                            strCardChargeName = "TmpA";
                                        }
                                        dtOutTime = Convert.ToDateTime(strOutTime);
                                        decMonthChargeMoney = dal.GetMONEY(strCardChargeName, dtIntime, dtOutTime, iChargeType, iXsd, -1);
                                        dicTemp.Add(decMonthChargeMoney);
                                        // The multi-car and expired candidates append --- and the
                                        // rate name to their messages, so the response shows which
                                        // rate won; the by-type message does not.
                                        desTemp.Add("多车位多车收费---" + strCardChargeName);
                                        carTypeTemp.Add(strCardChargeName);
                                    }

                                    //过期月租车计算收费
                                    if (bGQMouth)
                                    {
                                        if (strMonthOverTimeCharge.IndexOf(strCardType_Car) >= 0)
                                        {
                                            strCardChargeName = strMonthOverTimeCharge.Substring(strMonthOverTimeCharge.IndexOf(strCardType_Car) + 5, 4);
                                        }
                                        else
                                        {
                                            strCardChargeName = "TmpA";
                                        }
                                        decMonthChargeMoney = dal.GetMONEY(strCardChargeName, dtIntime, dtOutTime, iChargeType, iXsd, -1);
                                        dicTemp.Add(decMonthChargeMoney);
                                        desTemp.Add("按临时卡类收费---" + strCardChargeName);
                                        carTypeTemp.Add(strCardChargeName);
                                    }

                                    //月租车按临类收费储存到字典列表
                                    if (ifChargeByCardType)
                                    {
                                        strCardChargeName = sMonthOutChargeType.Substring(sMonthOutChargeType.IndexOf(strCardType_Car) + 5, 4);
                                        decMonthChargeMoney = dal.GetMONEY(strCardChargeName, dtIntime, dtOutTime, iChargeType, iXsd, -1);
                                        dicTemp.Add(decMonthChargeMoney);
                                        desTemp.Add("按临时卡类收费");
                                        carTypeTemp.Add(strCardChargeName);
                                    }

                                    // In the central-gate case a TmpJ candidate is also added to
                                    // the lists. The next block recomputes the TmpJ fee and uses
                                    // it directly, so in that case the lists are not compared.
                                    if (chaoshi)
                                    {
                                        strCardChargeName = "TmpJ";
                                        decMonthChargeMoney = dal.GetMONEY(strCardChargeName, dtIntime, dtOutTime, iChargeType, iXsd, -1);
                                        dicTemp.Add(decMonthChargeMoney);
                                        desTemp.Add("中央超时收费");
                                        carTypeTemp.Add(strCardChargeName);
                                    }

                                    string total_value = "0.00";
                                    int max_Index = 0;
                                    String msg = "月租车不收费";

                                    if (chaoshi)
                                    {
                                        strCardChargeName = "TmpJ";
                                        total_value = dal.GetMONEY(strCardChargeName, dtIntime, dtOutTime, iChargeType, iXsd, -1).ToString("0.00");
                                        msg = "月租车中央超时收费";
                                    }
                                    else
                                    {
                                        if (dicTemp.Count > 0)
                                        {
                                            total_value = dicTemp.Max().ToString("0.00");
                                            max_Index = dicTemp.IndexOf(Convert.ToDecimal(total_value));
                                            msg = desTemp[max_Index];
                                            strCardChargeName = carTypeTemp[max_Index];
                                        }
                                    }

                                    /*最高收费*/
                                    int iZGXE = Convert.ToInt32(systemParameter != null ? systemParameter.ContainsKey("iZGXE") ? systemParameter["iZGXE"] : "0" : "0");
                                    int iZGType = Convert.ToInt32(systemParameter != null ? systemParameter.ContainsKey("iZGType") ? systemParameter["iZGType"] : "0" : "0");
                                    int iZGXEType = Convert.ToInt32(systemParameter != null ? systemParameter.ContainsKey("iZGXEType") ? systemParameter["iZGXEType"] : "0" : "0");
                                    // The monthly daily cap uses strCardType_Car, the monthly
                                    // row's own type, so IsEnableMaxChargeLimit decides by that
                                    // prefix. The capped value, computed from the order's
                                    // enterTime to now, replaces both total_value and msg.
                                    if (!string.IsNullOrEmpty(strCardNo) && IsEnableMaxChargeLimit(iZGXE, strCardType_Car, iZGType))
                                    {
                                        total_value = dal.GetDayMoneyLimit(strCardNo, strCardType_Car, carNo,
                                            Convert.ToDateTime(enterTime),
                                            DateTime.Now, Parkpubvarable.xsd, Convert.ToDecimal(total_value), iZGXEType).ToString("0.00");
                                        msg = "最高收费限额";
                                    }
                                    // The key is built like the LP pre-payment key. The pay-order
                                    // row records the current time, the chosen rate, the final fee
                                    // and the entry time, and passes 79001 and two empty strings
                                    // as given.
                                    string strOrderNo = "LP" + DateTime.Now.ToString("yyyyMMddHHmmssfff") + new Random().Next(1000, 9999).ToString();

                                    dal.addzh_PayOrder(strOrderNo, orderNo, carNo, strCardChargeName, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), total_value, enterTime, "79001", "", "");

                                    tempcarPrice.total_value = total_value;
                                    tempcarPrice.enter_Time = enterTime;
                                    tempcarPrice.orderNo = orderNo;
                                    // parking_Time still comes from the charge record's InTime and
                                    // is not affected by the grace shift.
                                    tempcarPrice.parking_Time = toolHelper.ConvertDateTimeInt(Convert.ToDateTime(strInTime));
                                    relustmode.result = 1;
                                    relustmode.msg = msg;
                                    relustmode.actionName = "OrderFreeMinPrice";
                                    relustmode.data = tempcarPrice;
                                    return JsonConvert.SerializeObject(relustmode);

                                }
                                else
                                {
                                    relustmode.result = 0;
                                    relustmode.msg = "未匹配到月租车记录";
                                    relustmode.actionName = "orderPrice";
                                    return JsonConvert.SerializeObject(relustmode);
                                }

                            }
                            else
                            {
                                relustmode.result = 0;
                                relustmode.msg = "订单类型错误";
                                relustmode.actionName = "orderPrice";
                                return JsonConvert.SerializeObject(relustmode);
                            }
                        }
                        else
                        {
                            // No charge record. The numeric carType mapping repeats
                            // orderToGetprice's chain, and unlisted codes again default to TmpA.
                            getCarPriceModel.carPrice tempcarPrice = new getCarPriceModel.carPrice();
                            String chargeCfgName = "TmpA";
                            if (cardType == "3651")
                            {
                                chargeCfgName = "TmpA";
                            }
                            else if (cardType == "3650")
                            {
                                chargeCfgName = "TmpB";
                            }
                            else if (cardType == "3649")
                            {
                                chargeCfgName = "TmpC";
                            }
                            else if (cardType == "3648")
                            {
                                chargeCfgName = "TmpD";
                            }
                            else if (cardType == "3647")
                            {
                                chargeCfgName = "TmpE";
                            }
                            else if (cardType == "3646")
                            {
                                chargeCfgName = "TmpF";
                            }
                            else if (cardType == "3645")
                            {
                                chargeCfgName = "TmpG";
                            }
                            else if (cardType == "3644")
                            {
                                chargeCfgName = "TmpH";
                            }

                            else if (cardType == "3652")
                            {
                                chargeCfgName = "MthA";
                            }
                            else if (cardType == "3653")
                            {
                                chargeCfgName = "MthB";
                            }
                            else if (cardType == "3654")
                            {
                                chargeCfgName = "MthC";
                            }
                            else if (cardType == "3655")
                            {
                                chargeCfgName = "MthD";
                            }
                            else if (cardType == "3656")
                            {
                                chargeCfgName = "FreA";
                            }
                            else if (cardType == "3657")
                            {
                                chargeCfgName = "StrA";
                            }
                            else if (cardType == "3661")
                            {
                                chargeCfgName = "MthE";
                            }
                            else if (cardType == "3662")
                            {
                                chargeCfgName = "MthF";
                            }
                            else if (cardType == "3663")
                            {
                                chargeCfgName = "MthG";
                            }
                            else if (cardType == "3664")
                            {
                                chargeCfgName = "MthH";
                            }
                            string strGateName = "";
                            string strCardNo = "";
                            // Only the out-record values are read here. Unlike orderToGetprice,
                            // there is no GetEstCarOut shortcut, so every order is priced in full.
                            DataTable dtOutGate = dal.GetWhereOutCarCharge(carNo);
                            if (dtOutGate != null && dtOutGate.Rows.Count > 0)
                            {
                                strGateName = dtOutGate.Rows[0][0].ToString();
                                strCardNo = dtOutGate.Rows[0][1].ToString();
                            }

                            if (chargeCfgName.Substring(0, 3) == "Tmp" || chargeCfgName.Substring(0, 3) == "Mtp")
                            {
                                //免费开放开始
                                int iFreeMinTime = 0;
                                // The TmpJ switch on a later strGateName time works as in
                                // orderToGetprice; an empty value sets only iFreeMinTime.
                                if (!string.IsNullOrEmpty(strGateName))
                                {
                                    if (Convert.ToDateTime(strGateName) > Convert.ToDateTime(enterTime))
                                    {
                                        enterTime = strGateName;
                                        iFreeMinTime = Parkpubvarable.JFreeMinTime;
                                        chargeCfgName = "TmpJ";
                                    }
                                }
                                else
                                {
                                    iFreeMinTime = Parkpubvarable.FreeMinTime;
                                }

                                Decimal money = 0;
                                DateTime dtIn = Convert.ToDateTime(enterTime);

                                // 特殊区域停车费用 免费开放处理
                                DataTable CarFree = dal.GetCarFreeInfor(carNo);
                                // Same free-period cases, with -1 passed to GetMONE; none of the
                                // four cases on this path applies the grace period.
                                if (CarFree.Rows.Count > 0)
                                {
                                    double tempTime;
                                    DateTime FreeStarttempTime;
                                    DateTime.TryParse(CarFree.Rows[0]["FreeStartTime"].ToString(), out FreeStarttempTime);
                                    DateTime FreeEndtempTime;
                                    DateTime.TryParse(CarFree.Rows[0]["FreeEndTime"].ToString(), out FreeEndtempTime);


                                    if (dtIn >= FreeStarttempTime && FreeEndtempTime >= DateTime.Now)
                                    {
                                        tempcarPrice.total_value = "0.00";
                                    }
                                    else
                                    {
                                        if ((dtIn >= FreeStarttempTime && FreeEndtempTime < DateTime.Now) && (dtIn <= FreeEndtempTime))
                                        {
                                            money = dal.GetMONE(chargeCfgName, FreeEndtempTime, DateTime.Now, -1);
                                        }
                                        else if (dtIn < FreeStarttempTime && FreeEndtempTime >= DateTime.Now)
                                        {
                                            tempTime = (DateTime.Now - FreeStarttempTime).TotalMilliseconds;
                                            DateTime dateRetr = DateTime.Now.AddMilliseconds(-tempTime);
                                            money = dal.GetMONE(chargeCfgName, dtIn, dateRetr, -1);
                                        }
                                        else if (dtIn < FreeStarttempTime && FreeEndtempTime < DateTime.Now)
                                        {
                                            tempTime = (FreeEndtempTime - FreeStarttempTime).TotalMilliseconds;
                                            dtIn = dtIn.AddMilliseconds(tempTime);
                                            money = dal.GetMONE(chargeCfgName, dtIn, DateTime.Now, -1);
                                        }
                                        else
                                        {
                                            money = dal.GetMONE(chargeCfgName, dtIn, DateTime.Now, -1);
                                        }

                                    }

                                }
                                else
                                {
                                    // The fee computed here is used only by the amount-based
                                    // discount. The hour rule and the no-discount path compute
                                    // their own fee from enterTime.
                                    money = dal.GetMONE(chargeCfgName, Convert.ToDateTime(enterTime), DateTime.Now, -1);
                                    string strCPHFS1 = "";
                                    DataTable CarZZXC = dal.GetAutoCPHDZ("CPH like '%" + carNo.Substring(1, 6).Replace("'", "''") + "%' and Enable=1");
                                    if (CarZZXC.Rows.Count > 0)
                                    {
                                        bXTfree = 1;
                                        strFreeTime = CarZZXC.Rows[0]["Address"].ToString();
                                        strFreeStyle = CarZZXC.Rows[0]["Manner"].ToString();
                                        decFreeMoney = Convert.ToDecimal(CarZZXC.Rows[0]["Favorable"].ToString());
                                        if (decFreeMoney > 0)
                                        {
                                            if (strFreeStyle == "小时")
                                            {
                                                if (Convert.ToInt32(decFreeMoney) == 9999)
                                                {
                                                    strCPHFS1 = "0";
                                                }
                                                else
                                                {
                                                    // Hour allowance widened by Minutes, as in the
                                                    // charge-record branch.
                                                    if (toolHelper.DateDiff(toolHelper.DateInterval.Minute, Convert.ToDateTime(enterTime), DateTime.Now) <= ((decFreeMoney * 60) + Minutes))
                                                    {
                                                        strCPHFS1 = "0";
                                                    }
                                                    else
                                                    {
                                                        DateTime dtIn1 = Convert.ToDateTime(enterTime);
                                                        DateTime dtFree = dtIn1.AddHours(Convert.ToInt32(decFreeMoney));
                                                        strCPHFS1 = dal.GetMONE(chargeCfgName, dtFree, DateTime.Now, -1).ToString("0.00");
                                                    }
                                                }
                                            }
                                            else if (strFreeStyle == "元")
                                            {
                                                if (money < decFreeMoney)
                                                {
                                                    strCPHFS1 = "0";
                                                }
                                                else
                                                {
                                                    strCPHFS1 = (money - decFreeMoney).ToString("0.0");
                                                }
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // No discount row: the stay is free within Minutes of
                                        // enterTime, and otherwise charged from enterTime plus
                                        // Minutes to now.
                                        if (toolHelper.DateDiff(toolHelper.DateInterval.Minute, Convert.ToDateTime(enterTime), DateTime.Now) <= Minutes)
                                        {
                                            strCPHFS1 = "0";
                                        }
                                        else
                                        {
                                            DateTime dtIn1 = Convert.ToDateTime(enterTime);
                                            DateTime dtFree = dtIn1.AddMinutes(Convert.ToInt32(Minutes));
                                            strCPHFS1 = dal.GetMONE(chargeCfgName, dtFree, DateTime.Now, -1).ToString("0.00");
                                        }
                                    }
                                    money = Convert.ToDecimal(strCPHFS1);

                                    /*最高收费*/
                                    SystemParameterBll systemParameterBll = new SystemParameterBll();
                                    Dictionary<string, string> systemParameter = systemParameterBll.GetSystemParameter();
                                    int iZGXE = Convert.ToInt32(systemParameter != null ? systemParameter.ContainsKey("iZGXE") ? systemParameter["iZGXE"] : "0" : "0");
                                    int iZGType = Convert.ToInt32(systemParameter != null ? systemParameter.ContainsKey("iZGType") ? systemParameter["iZGType"] : "0" : "0");
                                    int iZGXEType = Convert.ToInt32(systemParameter != null ? systemParameter.ContainsKey("iZGXEType") ? systemParameter["iZGXEType"] : "0" : "0");
                                    // The cap here depends only on the configured switches and
                                    // chargeCfgName, which may be TmpJ. strCardNo is passed as
                                    // found, and it is empty when no out record exists.
                                    if (IsEnableMaxChargeLimit(iZGXE, chargeCfgName, iZGType))
                                    {
                                        money = dal.GetDayMoneyLimit(strCardNo, chargeCfgName, carNo,
                                            Convert.ToDateTime(enterTime),
                                            DateTime.Now, Parkpubvarable.xsd, money, iZGXEType);
                                        relustmode.msg = "最高收费限额";
                                    }
                                }
                                tempcarPrice.total_value = money.ToString("0.00");
                                tempcarPrice.enter_Time = enterTime;
                                tempcarPrice.orderNo = orderNo;
                                tempcarPrice.parking_Time = toolHelper.ConvertDateTimeInt(Convert.ToDateTime(enterTime));

                                relustmode.result = 1;
                                if (String.IsNullOrEmpty(relustmode.msg))
                                {
                                    relustmode.msg = "获取价格成功";

                                }
                                relustmode.actionName = "OrderFreeMinPrice";
                                relustmode.data = tempcarPrice;
                                return JsonConvert.SerializeObject(relustmode);
                            }
                            else if (chargeCfgName.Substring(0, 3) == "Mth")
                            {
                                SystemParameterBll systemParameterBll = new SystemParameterBll();
                                Dictionary<string, string> systemParameter = systemParameterBll.GetSystemParameter();
                                bool bMorePaingCar = Convert.ToBoolean(systemParameter != null ? systemParameter.ContainsKey("bMorePaingCar") ? systemParameter["bMorePaingCar"] : "false" : "false");
                                int bMorePaingType = Convert.ToInt32(systemParameter != null ? systemParameter.ContainsKey("bMorePaingType") ? systemParameter["bMorePaingType"] : "0" : "0");
                                int iChargeType = Convert.ToInt32(systemParameter != null ? systemParameter.ContainsKey("iChargeType") ? systemParameter["iChargeType"] : "0" : "0");
                                int iXsd = Convert.ToInt32(systemParameter != null ? systemParameter.ContainsKey("iXsd") ? systemParameter["iXsd"] : "0" : "0");
                                string strMonthOverTimeCharge = systemParameter != null ? systemParameter.ContainsKey("strMonthOverTimeCharge") ? systemParameter["strMonthOverTimeCharge"] : "" : "";
                                string strMonthDCWCharge = systemParameter != null ? systemParameter.ContainsKey("strMonthDCWCharge") ? systemParameter["strMonthDCWCharge"] : "" : "";
                                string sMonthOutChargeType = systemParameter != null ? systemParameter.ContainsKey("sMonthOutChargeType") ? systemParameter["sMonthOutChargeType"] : "" : "";

                                // Monthly pricing without a charge record starts from the order's
                                // entry time.
                                DateTime dtIntime = Convert.ToDateTime(enterTime);
                                DateTime dtOutTime = DateTime.Now;

                                DataTable dtMonthlyCar = dal.GetMonthlyCar(carNo);
                                if (dtMonthlyCar != null && dtMonthlyCar.Rows.Count > 0)
                                {
                                    bool bGQMouth = false;
                                    string strUserNO = dtMonthlyCar.Rows[0]["UserNO"].ToString();
                                    strCardNo = dtMonthlyCar.Rows[0]["CardNO"].ToString();
                                    string strCardType_Car = dtMonthlyCar.Rows[0]["CarCardType"].ToString();
                                    DateTime dtCarValidStartDate = Convert.ToDateTime(Convert.ToDateTime(dtMonthlyCar.Rows[0]["CarValidStartDate"].ToString()).ToShortDateString() + " 00:00:00");
                                    DateTime dtCarValidEndDate = Convert.ToDateTime(Convert.ToDateTime(dtMonthlyCar.Rows[0]["CarValidEndDate"].ToString()).AddDays(1).ToShortDateString() + " 00:00:00");
                                    if (toolHelper.DateDiff(toolHelper.DateInterval.Minute, dtCarValidStartDate, DateTime.Now) < 0 || (toolHelper.DateDiff(toolHelper.DateInterval.Minute, DateTime.Now, dtCarValidEndDate) < 0 && strCardType_Car.Substring(0, 3) == "Mth"))
                                    {
                                        bGQMouth = true;
                                        Get_MonthCardChargeTime(dtIntime, dtOutTime, dtCarValidStartDate, dtCarValidEndDate, ref dtIntime, ref dtOutTime);
                                    }

                                    bool bMoreBaingTime = false;
                                    string strOutTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");

                                    //判断多车出场通道
                                    if (bMorePaingCar == true && bMorePaingType == 1 && strCardType_Car.Substring(0, 3) == "Mth")
                                    {
                                        enterCarBll _enterCarBll = new enterCarBll();
                                        DataTable dtCarSFInfor = _enterCarBll.GetInMoth(strCardNo, enterTime);
                                        if (dtCarSFInfor.Rows.Count > 0)  //小车收费了
                                        {
                                            if (dtCarSFInfor.Rows[0]["SFTime"].ToString() != "")
                                            {
                                                strOutTime = dtCarSFInfor.Rows[0]["SFTime"].ToString();
                                                dtOutTime = Convert.ToDateTime(strOutTime);
                                            }
                                            bMoreBaingTime = true;
                                        }
                                    }

                                    //月租车按临类收费开始
                                    bool ifChargeByCardType = false;
                                    if (strCardType_Car.Substring(0, 3) == "Mth" && sMonthOutChargeType.IndexOf(strCardType_Car) >= 0)
                                    {
                                        ifChargeByCardType = true;
                                    }
                                    //月租车按临类收费结束



                                    /*月租车漏按次收费*/
                                    bool chaoshi = false;
                                    // Unlike the no-record branch of orderToGetprice, a later
                                    // strGateName time moves the entry and forces TmpJ only when
                                    // at least one charging reason exists.
                                    if ((bGQMouth | bMoreBaingTime | ifChargeByCardType) && !string.IsNullOrEmpty(strGateName))
                                    {
                                        if (Convert.ToDateTime(strGateName) > Convert.ToDateTime(enterTime))
                                        {
                                            enterTime = strGateName;
                                            dtIntime = Convert.ToDateTime(enterTime);
                                            chaoshi = true;
                                        }
                                    }

                                    List<decimal> dicTemp = new List<decimal>();
                                    List<string> desTemp = new List<string>();
                                    List<string> carTypeTemp = new List<string>();

                                    string strCardChargeName = "";
                                    decimal decMonthChargeMoney = 0M;
                                    // Grace minutes are added after any strGateName adjustment, so
                                    // they count from the later time when it applies.
                                    dtIntime = dtIntime.AddMinutes(Convert.ToInt32(Minutes));
                                    //多车出计算收费
                                    if (bMoreBaingTime)
                                    {
                                        if (strMonthDCWCharge.IndexOf(strCardType_Car) >= 0)
                                        {
                                            strCardChargeName = strMonthDCWCharge.Substring(strMonthDCWCharge.IndexOf(strCardType_Car) + 5, 4);
                                        }
                                        else
                                        {
                                            strCardChargeName = "TmpA";
                                        }
                                        dtOutTime = Convert.ToDateTime(strOutTime);
                                        decMonthChargeMoney = dal.GetMONEY(strCardChargeName, dtIntime, dtOutTime, iChargeType, iXsd, -1);
                                        dicTemp.Add(decMonthChargeMoney);
                                        desTemp.Add("多车位多车收费");
                                        carTypeTemp.Add(strCardChargeName);
                                    }

                                    //过期月租车计算收费
                                    if (bGQMouth)
                                    {
                                        if (strMonthOverTimeCharge.IndexOf(strCardType_Car) >= 0)
                                        {
                                            strCardChargeName = strMonthOverTimeCharge.Substring(strMonthOverTimeCharge.IndexOf(strCardType_Car) + 5, 4);
                                        }
                                        else
                                        {
                                            strCardChargeName = "TmpA";
                                        }
                                        decMonthChargeMoney = dal.GetMONEY(strCardChargeName, dtIntime, dtOutTime, iChargeType, iXsd, -1);
                                        dicTemp.Add(decMonthChargeMoney);
                                        desTemp.Add("月租车过期按临时卡类收费");
                                        carTypeTemp.Add(strCardChargeName);
                                    }

                                    //月租车按临类收费储存到字典列表
                                    if (ifChargeByCardType)
                                    {
                                        strCardChargeName = sMonthOutChargeType.Substring(sMonthOutChargeType.IndexOf(strCardType_Car) + 5, 4);
                                        decMonthChargeMoney = dal.GetMONEY(strCardChargeName, dtIntime, dtOutTime, iChargeType, iXsd, -1);
                                        dicTemp.Add(decMonthChargeMoney);
                                        desTemp.Add("按临时卡类收费");
                                        carTypeTemp.Add(strCardChargeName);
                                    }


                                    string total_value = "0.00";
                                    int max_Index = 0;
                                    String msg = "月租车不收费";

                                    if (chaoshi)
                                    {
                                        strCardChargeName = "TmpJ";
                                        total_value = dal.GetMONEY(strCardChargeName, dtIntime, dtOutTime, iChargeType, iXsd, -1).ToString("0.00");
                                        msg = "月租车中央超时收费";
                                    }
                                    else
                                    {
                                        if (dicTemp.Count > 0)
                                        {
                                            total_value = dicTemp.Max().ToString("0.00");
                                            max_Index = dicTemp.IndexOf(Convert.ToDecimal(total_value));
                                            msg = desTemp[max_Index];
                                            strCardChargeName = carTypeTemp[max_Index];
                                        }
                                    }

                                    string strOrderNo = "LP" + DateTime.Now.ToString("yyyyMMddHHmmssfff") + new Random().Next(1000, 9999).ToString();

                                    // The pay order is written for every matched monthly car, a
                                    // zero fee included; this path applies no daily cap.
                                    dal.addzh_PayOrder(strOrderNo, orderNo, carNo, strCardChargeName, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), total_value, enterTime, "79001", "", "");


                                    tempcarPrice.total_value = total_value;
                                    tempcarPrice.enter_Time = enterTime;
                                    tempcarPrice.orderNo = orderNo;
                                    tempcarPrice.parking_Time = toolHelper.ConvertDateTimeInt(Convert.ToDateTime(enterTime));
                                    relustmode.result = 1;
                                    relustmode.msg = msg;
                                    relustmode.actionName = "OrderFreeMinPrice";
                                    relustmode.data = tempcarPrice;
                                    return JsonConvert.SerializeObject(relustmode);

                                }
                                else
                                {
                                    relustmode.result = 0;
                                    relustmode.msg = "未匹配到月租车记录";
                                    relustmode.actionName = "orderPrice";
                                    return JsonConvert.SerializeObject(relustmode);
                                }

                            }
                            else
                            {
                                // Mapped names with other prefixes end here, including FreA and
                                // StrA, which come from codes 3656 and 3657.
                                relustmode.result = 0;
                                relustmode.msg = "订单类型错误";
                                relustmode.actionName = "orderPrice";
                                return JsonConvert.SerializeObject(relustmode);
                            }
                        }

                    }
                    else
                    {
                        relustmode.result = 0;
                        relustmode.msg = "订单号错误,订单不存在";
                        relustmode.actionName = "OrderFreeMinPrice";
                        return JsonConvert.SerializeObject(relustmode);
                    }
                }
                else
                {
                    relustmode.result = 0;
                    relustmode.msg = "车场parkKey错误！";
                    relustmode.actionName = "OrderFreeMinPrice";
                    return JsonConvert.SerializeObject(relustmode);
                }
            }
            catch (Exception ex)
            {
                // The exception response is labelled orderPrice, although this method uses
                // OrderFreeMinPrice elsewhere.
                LogManagement.WriteToFile("获取价格异常", LogLevel.Error, ex);
                relustmode.result = 0;
                relustmode.msg = ex.Message;
                relustmode.actionName = "orderPrice";
                return JsonConvert.SerializeObject(relustmode);
            }
        }




        /// <summary>
        /// Narrows a stay (dtIn to dtOut) to the part that falls outside a covered period from
        /// fxBegin to fxEnd and returns it through the two ref parameters. Callers pass the same
        /// variables as inputs and refs, which works because DateTime arguments are copied at call
        /// time. DateDiff(Minute, a, b) is used as minutes from a to b, consistent with the inline
        /// comments.
        /// </summary>
        private void Get_MonthCardChargeTime(DateTime dtIn, DateTime dtOut, DateTime fxBegin, DateTime fxEnd, ref DateTime dtIntime, ref DateTime dtOutTime)
        {
            if (toolHelper.DateDiff(toolHelper.DateInterval.Minute, fxBegin, dtIn) < 0) //进场时间小于包月起始时间
            {
                if (toolHelper.DateDiff(toolHelper.DateInterval.Minute, fxBegin, dtOut) < 0) //出场时间小于包月起始时间
                {
                    // The stay ends before coverage starts, so it is charged in full.
                    dtIntime = dtIn;
                    dtOutTime = dtOut;
                }
                else if (toolHelper.DateDiff(toolHelper.DateInterval.Minute, fxBegin, dtOut) >= 0 && toolHelper.DateDiff(toolHelper.DateInterval.Minute, fxEnd, dtOut) <= 0) //出场时间大于包月起始时间，并在包月范围内
                {
                    // The stay ends inside coverage, so it is charged from entry up to fxBegin.
                    dtIntime = dtIn;
                    dtOutTime = fxBegin;
                }
                else
                {
                    // The stay spans the whole coverage. The minutes before fxBegin and after
                    // fxEnd are added and laid out from the entry time, giving the right length
                    // but not the real clock times; the long casts truncate fractional minutes.
                    // Example: entry 22:00, fxBegin 00:00, exit 03:00 after fxEnd → 120 + 180 =
                    // 300 minutes, so dtOutTime = entry + 5 hours.
                    dtIntime = Convert.ToDateTime(dtIn);
                    TimeSpan span = (fxBegin - Convert.ToDateTime(dtIn));
                    long chargeMinutes = (long)span.TotalMinutes;
                    span = (dtOut - fxEnd);
                    chargeMinutes += (long)span.TotalMinutes;
                    dtOutTime = dtIntime.AddMinutes(chargeMinutes);
                }
            }
            else if (toolHelper.DateDiff(toolHelper.DateInterval.Minute, fxBegin, Convert.ToDateTime(dtIn)) >= 0 && toolHelper.DateDiff(toolHelper.DateInterval.Minute, fxEnd, Convert.ToDateTime(dtIn)) <= 0) //进场时间大于包月起始时间
            {
                // Entry inside coverage: the span starts at fxEnd, so only the time after coverage
                // counts.
                dtIntime = fxEnd;
                dtOutTime = dtOut;
            }
            else
            {
                // Entry after coverage ended: charged in full.
                dtIntime = Convert.ToDateTime(dtIn);
                dtOutTime = dtOut;
            }
        }

        //获得进出场超时免费停留时间
        public bool GetBISIn(string strCPH, DateTime dtIn, ref int iStopMinutes, string strCardType)
        {
            // Works out how long the plate has been stopped since dtIn and returns true when that
            // exceeds the card type's free minutes from GetSetShouFei. The incoming iStopMinutes
            // is folded into the totals in the first two cases, so callers should start it at 0;
            // the final value is returned through the ref.
            bool ifChaoShi = false;
            // Out records with BigSmall=1 for the plate whose InTime is at or after dtIn. The
            // plate goes in as a parameter, but dtIn is embedded as text in the current culture's
            // default DateTime format, which the database must be able to read.
            string sql = "select * from MYCARGOOUTRECORD where  CPH=@CPH and BigSmall=1 and InTime>='" + dtIn.ToString() + "' order by InTime desc";
            DataTable dt = DbHelper.GetTable(sql, new List<SqlParameter> { new SqlParameter("@CPH", strCPH ?? "") });
            int iFreeMinute = GetSetShouFei(strCardType);
            if (dt.Rows.Count > 0)
            {
                // With out records, each record's InTime-to-OutTime span is summed and the total
                // is taken off the minutes since dtIn. Example: dtIn 09:00, now 12:00, records
                // 09:10–10:00 and 10:30–11:00 → 180 − 80 = 100 minutes; with 120 free minutes the
                // result is false.
                ifChaoShi = true;
                foreach (DataRow dr in dt.Rows)
                {
                    DateTime dtRecordIn = Convert.ToDateTime(dr["InTime"].ToString());
                    DateTime dtRecordOut = Convert.ToDateTime(dr["OutTime"].ToString());
                    long stayMinutes = toolHelper.DateDiff(toolHelper.DateInterval.Minute, dtRecordIn, dtRecordOut);
                    int iStayMinutes = Convert.ToInt32(stayMinutes);
                    iStopMinutes = iStopMinutes + iStayMinutes;
                }
                long sinceInMinutes = toolHelper.DateDiff(toolHelper.DateInterval.Minute, dtIn, DateTime.Now);
                int iInTime = Convert.ToInt32(sinceInMinutes);
                iStopMinutes = iInTime - iStopMinutes;
                if (iFreeMinute >= iStopMinutes)
                {
                    ifChaoShi = false;
                }
                ///循环计算该车的停留时间，分别计算停留时间后再全部加起来
            }
            //如果没有出场记录，就进入case 2
            else
            {
                // No out records, so the plate's later entries are looked up instead, using a
                // strict > on InTime.
                ifChaoShi = false;

                if (!ifChaoShi)
                {
                    string sql2 = "select * from MYCARCOMERECORD where  CPH=@CPH and BigSmall=1 and InTime>'" + dtIn.ToString() + "' order by InTime desc";
                    DataTable dt2 = DbHelper.GetTable(sql2, new List<SqlParameter> { new SqlParameter("@CPH", strCPH ?? "") });
                    // Each later entry adds the minutes from dtIn to that entry. Example: dtIn
                    // 09:00 with later entries at 09:20 and 09:50 → 20 + 50 = 70 minutes, which
                    // are then compared with the free minutes.
                    if (dt2.Rows.Count > 0)
                    {
                        ifChaoShi = true;
                        foreach (DataRow dr in dt2.Rows)
                        {
                            DateTime dtLaterIn = Convert.ToDateTime(dr["InTime"].ToString());

                            long stayMinutes = toolHelper.DateDiff(toolHelper.DateInterval.Minute, dtIn, dtLaterIn);
                            int iStayMinutes = Convert.ToInt32(stayMinutes);
                            iStopMinutes = iStopMinutes + iStayMinutes;
                        }
                        ///循环计算该车的停留时间，分别计算停留时间后再全部加起来
                        if (iFreeMinute >= iStopMinutes)
                        {
                            ifChaoShi = false;
                        }
                    }
                    else
                    {
                        // No later entries either: the stop time is the minutes from dtIn to now,
                        // and the result is true only when that exceeds the free minutes.
                        DateTime dtNow = DateTime.Now;
                        long sinceInMinutes = toolHelper.DateDiff(toolHelper.DateInterval.Minute, dtIn, dtNow);
                        iStopMinutes = Convert.ToInt32(sinceInMinutes);
                        if (iFreeMinute >= iStopMinutes)
                        {
                            ifChaoShi = false;
                        }
                        else
                        {
                            ifChaoShi = true;
                        }
                    }
                }
            }
            return ifChaoShi;
        }

        //收费时间
        public int GetSetShouFei(string strCardType)
        {
            // Reads the free minutes for a card type from the first matching
            // MYCHECHANGNORMALSHOUFEI row. With no row the result is 0, and a non-numeric
            // FreeMinute throws from Convert.ToInt32.
            string sql = "select * from MYCHECHANGNORMALSHOUFEI where CardType=@CardType";
            DataTable dt = DbHelper.GetTable(sql, new List<SqlParameter> { new SqlParameter("@CardType", strCardType ?? "") });
            int iFreeMinute = 0;
            if (dt.Rows.Count > 0)
            {
                iFreeMinute = Convert.ToInt32(dt.Rows[0]["FreeMinute"].ToString());
            }
            return iFreeMinute;
        }


        /// <summary>
        /// 判断是否启用最高收费
        /// </summary>
        /// <param name="iZGXE">iZGXE = 0表示未启用；1表示启用</param>
        /// <param name="CardType"></param>
        /// <param name="iZGType"></param>
        /// <returns></returns>
        public bool IsEnableMaxChargeLimit(int iZGXE, string CardType, int iZGType)
        {
            // Only iZGXE equal to 1 turns the cap on; iZGType then selects which prefixes it
            // covers. Tmp is covered for 0, 2, 6 and 7; Str for 1, 2, 5 and 7; Mth for 4, 5, 6 and
            // 7. So 7 covers all three and 3 covers none, other prefixes such as Mtp get false,
            // and CardType needs at least three characters.
            if (iZGXE == 1)
            {
                if (CardType.Substring(0, 3) == "Tmp" && (iZGType == 0 || iZGType == 2 || iZGType == 6 || iZGType == 7))
                {
                    return true;
                }
                else if (CardType.Substring(0, 3) == "Str" && (iZGType == 1 || iZGType == 2 || iZGType == 5 || iZGType == 7))
                {
                    return true;
                }
                else if (CardType.Substring(0, 3) == "Mth" && (iZGType == 4 || iZGType == 5 || iZGType == 6 || iZGType == 7))
                {
                    return true;
                }
                else { return false; }
            }
            else
            {
                return false;
            }
        }

    }

}
