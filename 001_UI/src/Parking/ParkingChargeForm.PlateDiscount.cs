/*
 * Chooses the plate-based discount that leaves the least to pay for the current parking charge.
 * Entry and exit times come from Tmodel. When automatic plate discounts are on, it first looks for
 * a free-vehicle window for the plate and, failing that, a fixed-amount or hours discount matched
 * on part of the plate. Under cloud parking it also checks a visitor window when no candidate has
 * already brought the charge to zero. Each candidate records the amount still owed, and the
 * cheapest one is returned, or null when none applies.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using BLL;
using Model;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using Newtonsoft.Json;
using System.Net.Sockets;
using System.Xml.Serialization;
using System.Media;
using CCBRSA;

namespace UI.Parking
{
    /// <summary>
    /// 计时收费管理类
    /// </summary>
    public partial class ParkingChargeForm : Form
    {
        #region LicensePlateRecognitionDiscount
        /// <summary>
        ///  通过车牌识别免费优惠、车牌打折优惠、访客车优惠
        ///  1.免费车自动处理结束时间
        ///  2.存在多个优惠时,优惠后应收金额最小的优惠生效
        /// </summary>
        private NDiscountInfo LicensePlateRecognitionDiscount()
        {
            DateTime inTime = Convert.ToDateTime(Tmodel.inDateTime);
            DateTime outTime = Convert.ToDateTime(Tmodel.outDateTime);
            List<NDiscountInfo> newDiscountTable = new List<NDiscountInfo>();
            // The card type resolved here is the tariff that every recalculation through GetMONEY
            // below charges by.
            string cardType = CR.CR.GetCardType(GetControlDetails.StrCardType, 0);

            #region 自动排除已经过期的免费车辆 免费车优惠
            if (CR.PubVal.bAutoCPHDZ)
            {
                bool flag = false;
                // The base amount is the charge shown on the form when nonzero, otherwise the
                // model's computed money. It is also the starting minValue, so an unrecognised
                // discount manner keeps the full charge.
                decimal moneyTemp = GetControlDetails.DecimalYSJE == 0 ? Convert.ToDecimal(Tmodel.Money) : GetControlDetails.DecimalYSJE;
                decimal minValue = moneyTemp;
                // The loop makes at most two passes. A free-vehicle row with positive free time
                // adds a candidate and breaks. A row with zero free time sets flag, so the second
                // pass falls through to the plate-discount branch. With no row, that branch runs
                // on the first pass. The else branch always breaks.
                while (true)
                {
                    DataTable freeCph = bll.GetFreeCPHEndTime(Tmodel.CPH);
                    if (freeCph.Rows.Count > 0 && flag == false)
                    {
                        string type = Convert.ToString(freeCph.Rows[0]["Remarks"]);
                        DateTime startTime = Convert.ToDateTime(freeCph.Rows[0]["FreeStartTime"]);
                        DateTime endTime = Convert.ToDateTime(freeCph.Rows[0]["FreeEndTime"]);
                        // The returned span is credited from entry: the charge restarts at inTime
                        // plus its minutes.
                        TimeSpan ts = GetFreeTime(inTime, outTime, startTime, endTime);
                        if (ts.TotalMinutes > 0)
                        {
                            // 计算优惠时间超出免费时间金额
                            if (inTime.AddMinutes(ts.TotalMinutes) >= outTime)
                            {
                                minValue = 0;
                            }
                            else
                            {
                                minValue = CR.CR.GetMONEY(cardType, inTime.AddMinutes(ts.TotalMinutes), outTime, 0);

                            }
                            newDiscountTable.Add(new NDiscountInfo()
                            {
                                deciMoney = minValue,
                                iType = (int)ChargeMethod.DiscountType.License_Plate_Recognition_Free,
                                OfferValue = ts.TotalMinutes,
                                strOfferType = "分钟",
                                strDiscountDesc = string.Format("{0}-车牌识别免费车优惠时间: {1}天{2}小时{3}分钟,总计: {4} 分钟", type, ts.Days, ts.Hours, ts.Minutes, (int)ts.TotalMinutes),
                                DiscountID = Convert.ToInt32(freeCph.Rows[0]["ID"])
                            });
                            break;
                        }
                        flag = true;
                    }
                    else
                    {
                        // Only plates of seven or more characters are matched, on the six
                        // characters after the first, with single quotes doubled for the SQL
                        // literal. Shorter plates get an empty table, so no discount is added.
                        DataTable dtVisitor = Tmodel.CPH.Length >= 7 ? bll.GetAutoCPHDZ("CPH like '%" + Tmodel.CPH.Substring(1, 6).Replace("'", "''") + "%' and Enable=1").Tables[0] : new DataTable();
                        if (dtVisitor.Rows.Count > 0)
                        {
                            string type = Convert.ToString(dtVisitor.Rows[0]["Address"]);
                            string manner = Convert.ToString(dtVisitor.Rows[0]["Manner"]);
                            double favorable = Convert.ToDouble(dtVisitor.Rows[0]["Favorable"]);
                            switch (manner)
                            {
                                // A fixed amount is subtracted directly and can go below zero. The
                                // appended description clamps the shown value to 0, but deciMoney
                                // keeps the negative amount.
                                case "元":
                                    minValue = moneyTemp - Convert.ToDecimal(favorable);
                                    break;
                                case "小时":
                                    // A value of 9999 hours is treated as always free, whatever
                                    // the stay length.
                                    if (inTime.AddHours(favorable) >= outTime || favorable == 9999)
                                    {
                                        minValue = 0;
                                    }
                                    else
                                    {
                                        minValue = CR.CR.GetMONEY(cardType, inTime.AddHours(favorable), outTime, 0);
                                    }
                                    break;
                            }
                            newDiscountTable.Add(new NDiscountInfo()
                            {
                                deciMoney = minValue,
                                iType = (int)ChargeMethod.DiscountType.License_Plate_Recognition_Favourable,
                                OfferValue = favorable,
                                strOfferType = manner,
                                strDiscountDesc = string.Format("{0}-车牌识别打折: {1} {2}", type, favorable, manner),
                                DiscountID = Convert.ToInt32(dtVisitor.Rows[0]["ID"])
                            });
                        }
                        break;
                    }
                }
            }
            #endregion

            #region 访客车优惠
            //云停车场下,没有优惠或所有优惠后金额均大于0时判断访客车优惠
            bool cloudNodiscount;
            // Outside cloud parking the visitor check never runs. Under cloud parking it runs when
            // there are no candidates or when even the cheapest one still owes more than zero.
            if (PubVal.bCloudPark) cloudNodiscount = (newDiscountTable.Count > 0 && newDiscountTable.Min(m => m.deciMoney) > 0) || newDiscountTable.Count == 0;
            else cloudNodiscount = false;
            if (cloudNodiscount)
            {

                DataTable dtVisitor = bll.GetVisitorVehicle(Tmodel.CPH);
                if (dtVisitor.Rows.Count > 0)
                {
                    decimal moneyTemp = GetControlDetails.DecimalYSJE == 0 ? Convert.ToDecimal(Tmodel.Money) : GetControlDetails.DecimalYSJE;
                    string type = Convert.ToString(dtVisitor.Rows[0]["BusinessName"]);
                    DateTime startTime = Convert.ToDateTime(dtVisitor.Rows[0]["beginTime"]);
                    DateTime endTime = Convert.ToDateTime(dtVisitor.Rows[0]["endTime"]);
                    TimeSpan ts = GetFreeTime(inTime, outTime, startTime, endTime);
                    if (ts.TotalMinutes > 0)
                    {
                        // This moment becomes the billing start and is written into the
                        // description.
                        DateTime dtEvn = inTime.AddMinutes(ts.TotalMinutes);
                        // 计算优惠时间超出免费时间金额
                        if (dtEvn >= outTime)
                        {
                            moneyTemp = 0;
                        }
                        else
                        {
                            moneyTemp = CR.CR.GetMONEY(cardType, dtEvn, outTime, 0);

                        }
                        newDiscountTable.Add(new NDiscountInfo()
                        {
                            deciMoney = moneyTemp,
                            iType = (int)ChargeMethod.DiscountType.License_Plate_Recognition_Visitors,
                            OfferValue = ts.TotalMinutes,
                            strOfferType = "分钟",
                            strDiscountDesc = string.Format("{0}-访客车优惠时间: {1}天{2}小时{3}分钟,总计: {4} 分钟,计费开始时间:{5}", type, ts.Days, ts.Hours, ts.Minutes, (int)ts.TotalMinutes, dtEvn.ToString("yyyy-MM-dd HH:mm:ss")),
                            DiscountID = Convert.ToInt32(dtVisitor.Rows[0]["ID"])
                        });
                    }
                }

            }
            #endregion

            if (newDiscountTable.Count > 0)
            {
                // Sorting ascending by amount owed puts the cheapest candidate first. List.Sort is
                // not stable, so the winner among equal amounts is not fixed.
                newDiscountTable.Sort(delegate (NDiscountInfo a, NDiscountInfo s)
                {
                    return a.deciMoney.CompareTo(s.deciMoney);
                });
                //访客车优惠不追加优惠后应收金额
                if (!(newDiscountTable[0].iType == (int)ChargeMethod.DiscountType.License_Plate_Recognition_Visitors))
                {
                    newDiscountTable[0].strDiscountDesc += ",优惠后应收金额:" +
                        (newDiscountTable[0].deciMoney > 0 ? newDiscountTable[0].deciMoney : 0).ToString("0.00") + "元";
                }
                return newDiscountTable[0];
            }
            // Null tells the caller that no plate-based discount applies.
            return null;
        }
        #endregion





    }
}
