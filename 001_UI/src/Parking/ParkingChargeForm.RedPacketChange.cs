/*
 * Handles red-packet change after a robot cash payment at the parking charge form.
 * RedPacketGiveCharge1 first uploads a payment record to the WeChat site's PayOrder endpoint, with
 * the change sent as couponMoney. Once the upload succeeds, it saves the record through bll and
 * hands off to RedPacketGiveCharge2. Form-level state links the steps: isUploadRedPacketNo stops a
 * repeat upload, and strPaymentOrder keeps one order number across attempts.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Web.Security;
using System.Data.SqlClient;
using DevComponents.DotNetBar;
using DevComponents.Editors.DateTimeAdv;
using System.Drawing.Printing;
using System.Collections.Concurrent;
using Model;
using BLL;
using UI;
using UI.CR;
using PubVal = Model.PubVal;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using System.Net;
using System.Security.Cryptography.X509Certificates;
using System.Dynamic;

namespace UI.Parking
{
    public partial class ParkingChargeForm : Form
    {
        #region 私有变量
        #endregion


        #region 红包找零相关
        /// <summary>
        /// 执行红包找零前先收费成功后调用
        /// </summary>
        /// <param name="strCPH"></param>
        /// <param name="strCardType"></param>
        /// <param name="strInTime"></param>
        /// <param name="strCoupId"></param>
        /// <param name="changeAmount"></param>
        /// <param name="cashMoney"></param>
        private Tuple<bool, string, string> RedPacketGiveCharge1(string strCPH, string strCardType, string strInTime, string strCoupId, decimal changeAmount, decimal cashMoney)
        {
            // Result tuple: success flag, error message, and the red-packet number returned by
            // RedPacketGiveCharge2.
            bool isOk = false;
            string errMsg = string.Empty;
            string retRedPacketNo = string.Empty;

            // Without a WeChat site domain there is nowhere to post the record, so the method logs
            // the error and returns failure before any upload.
            if (string.IsNullOrEmpty(PubVal.SiteDomain_Weixin))
            {
                errMsg = strCPH + "-机器人现金缴费红包找零微信站点为空";
                LogManagement.WriteToFile(errMsg, LogLevel.Error, null);
                return new Tuple<bool, string, string>(isOk, errMsg, retRedPacketNo);
            }

            // Upload failures and WebException share this counter. Post-decrement allows three
            // retries after the first try, so four attempts in all: 3, 2 and 1 pass the check, and
            // 0 does not.
            int uploadPayRecordCount = 3;
            while (true)
            {
                try
                {
                    // After a successful upload this flag is set, so a later attempt or call goes
                    // straight to the change step.
                    if (!isUploadRedPacketNo)
                    {
                        string CardType = UI.CR.CR.CardTypeConvert(strCardType);
                        // An empty plate falls back to Tmodel.CardNo.
                        string CPH = !string.IsNullOrEmpty(strCPH) ? strCPH : Tmodel.CardNo;
                        DateTime PayTime = DateTime.Now;

                        // An existing order number is reused, so every retry posts the same
                        // payOrderNo.
                        strPaymentOrder = !string.IsNullOrEmpty(strPaymentOrder) ? strPaymentOrder : UI.CR.CR.GenerateOutTradeNo(EnumPayType.OfflineCash);
                        decimal couponMoney = 0.0M;
                        decimal payMoney = GetControlDetails.DecimalSFJE;
                        // couponMoney is the change amount. It is measured from
                        // UseNDiscountInfo.deciMoney when a discount is in use, and from
                        // DecimalYSJE otherwise.
                        if (UseNDiscountInfo == null)
                        {
                            if (DicRobotCashPaymentCacheMoney.Values.Sum() > 0 && listSFJERecords.Count > 0)
                            {
                                // With cached robot cash and recorded amounts, the first recorded
                                // amount is the paid part. For example, DecimalYSJE 20 and
                                // listSFJERecords[0] 15 give couponMoney 5 and payMoney 15.
                                couponMoney = GetControlDetails.DecimalYSJE - listSFJERecords[0];
                                payMoney = listSFJERecords[0];
                            }
                            else
                            {
                                couponMoney = GetControlDetails.DecimalYSJE - GetControlDetails.DecimalSFJE;
                            }
                        }
                        else
                        {
                            if (DicRobotCashPaymentCacheMoney.Values.Sum() > 0 && listSFJERecords.Count > 0)
                            {
                                couponMoney = UseNDiscountInfo.deciMoney - listSFJERecords[0];
                                payMoney = listSFJERecords[0];
                            }
                            else
                            {
                                couponMoney = UseNDiscountInfo.deciMoney - GetControlDetails.DecimalSFJE;
                            }
                        }

                        string payType = "79001";
                        dynamic obj = new ExpandoObject();
                        obj.version = "V1.8";
                        obj.key = PubVal.ParkKey;
                        obj.payOrderNo = strPaymentOrder;
                        obj.orderNo = Tmodel.orderNo;
                        obj.carNo = CPH;
                        obj.carType = CardType;
                        obj.payTime = PayTime.ToString("yyyy-MM-dd HH:mm:ss");
                        obj.payMoney = payMoney.ToString("0.00");
                        obj.enterTime = strInTime;
                        obj.payType = payType;
                        obj.couponKey = strCoupId;//红包任务编号
                        obj.couponMoney = couponMoney.ToString("0.00"); //找零
                        // The response must be JSON. A resultcode of "1" counts as accepted.
                        string result = CR.HttpHelper.HttpPost(PubVal.SiteDomain_Weixin, "PayOrder", JsonConvert.SerializeObject(obj), false, "PayOrder/");
                        JObject ResultInfo = (JObject)JsonConvert.DeserializeObject(result);
                        if (ResultInfo != null && ResultInfo["resultcode"].ToString() == "1")
                        {
                            // The flags are set before the local save and the change call, so an
                            // exception there will not trigger a second upload.
                            iUploadPayRecord = -1;
                            isUploadRedPacketNo = true;
                            bll.addzh_PayOrder(strPaymentOrder, Tmodel.orderNo, CPH, CardType, PayTime.ToString("yyyy-MM-dd HH:mm:ss"),
                                                GetControlDetails.DecimalSFJE.ToString("0.00"),
                                                strInTime, payType, strCoupId, couponMoney.ToString("0.00"), 1, GetControlDetails.DecimalYSJE, 0);

                            // The overall result comes entirely from RedPacketGiveCharge2.
                            Tuple<bool, string, string> res = RedPacketGiveCharge2(changeAmount, cashMoney);
                            isOk = res.Item1;
                            errMsg = res.Item2;
                            retRedPacketNo = res.Item3;
                        }
                        else
                        {
                            // Each rejected upload loops back and posts again until the counter
                            // runs out; then it logs and falls through to break with isOk false.
                            if (uploadPayRecordCount-- > 0)
                            {
                                continue;
                            }
                            errMsg = strCPH + " 执行红包找零时，缴费记录订单上传失败";
                            LogManagement.WriteToFile(errMsg, LogLevel.Error, null);
                        }
                    }
                    else
                    {
                        // This branch is reached when the upload already succeeded, including on a
                        // WebException retry raised by RedPacketGiveCharge2 itself.
                        Tuple<bool, string, string> res = RedPacketGiveCharge2(changeAmount, cashMoney);
                        isOk = res.Item1;
                        errMsg = res.Item2;
                        retRedPacketNo = res.Item3;
                    }
                }
                catch (WebException webEx)
                {
                    // A network error retries from the top of the loop, using the same counter as
                    // a rejected upload.
                    if (uploadPayRecordCount-- > 0)
                    {
                        continue;
                    }
                    errMsg = strCPH + " 执行红包找零时，网络连接错误";
                    LogManagement.WriteToFile(errMsg, LogLevel.Error, webEx);
                }
                catch (Exception ex)
                {
                    // Any other exception is logged and ends the loop, and errMsg keeps whatever
                    // value it had.
                    LogManagement.WriteToFile("执行红包找零异常", LogLevel.Error, ex);
                }

                // Every path that does not continue leaves here, so each call makes at most one
                // successful upload and returns a single result.
                break;
            }
            return new Tuple<bool, string, string>(isOk, errMsg, retRedPacketNo);
        }
        #endregion
    }
}
