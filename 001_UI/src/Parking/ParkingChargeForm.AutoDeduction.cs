/*
 * Runs the unattended withhold payment for a departing vehicle at a cloud-connected lot, trying
 * each enabled provider in a fixed order until one reports success. The fee arrives as element 1
 * of an object array. All branches read the shared form state Tmodel (plate, order number, entry
 * and exit times, channel index), and a branch that succeeds writes iWithholdType, GetPayType and
 * strPaymentOrder. iWithholdType is the gate: every branch runs only while it is -1, so the first
 * success suppresses all later providers. On success the message goes to the lane LED where the
 * controller protocol allows it and PassProcessing is run; the finally block then re-enables the
 * panel, clears the label and resets isAutomaticDeductionRunning.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Printing;
using System.Linq;
using System.Management;
using System.Net;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Timers;
using System.Web;
using System.Windows.Forms;
using System.Dynamic;
using Model;
using BLL;
using System.Media;
using UI.CR;
using System.Net.Http;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Net.Http.Headers;
using System.Security.Cryptography.X509Certificates;
using Newtonsoft.Json.Linq;
using System.Security.Cryptography;
using Microsoft.Reporting.WinForms;
using System.Drawing.Imaging;
using CCBSign;
using UI.CR.ICBCPayment.Models;
using System.Linq.Expressions;
using PubVal = Model.PubVal;

namespace UI.Parking
{
    public partial class ParkingChargeForm : Form
    {
        #region 自动扣费执行无感支付

        /// <summary>
        /// 定时扣费执行自动扣费函数
        /// </summary>
        /// <param name="objs">入场信息</param>
        private void AutomaticDeduction(object objs)
        {
            // objs is cast with 'as', so a non-array argument gives null and the guard below skips
            // all work. Only element 1 is read, and it must be a boxed decimal: a boxed int 5
            // fails the 'is decimal' test, while 5m passes.
            object[] thdrs = objs as object[];
            decimal fcTotal = 0;
            try
            {
                if (thdrs != null && thdrs.Length >= 2 && thdrs[1] != null && thdrs[1] is decimal)
                {
                    fcTotal = (decimal)thdrs[1];
                    #region 满足条件
                    // Nothing is attempted for non-cloud parks or for a zero or negative fee. The
                    // finally block still runs, so the panel is re-enabled either way.
                    if (PubVal.bCloudPark && Convert.ToDecimal(fcTotal) > 0)
                    {
                        // Set before any network call so code reading isAutomaticDeductionRunning
                        // sees the deduction as in progress; it is cleared again in finally.
                        isAutomaticDeductionRunning = true;

                        // decimal.Round uses banker's rounding by default, so 12.345 becomes 12.34
                        // and 12.355 becomes 12.36. Every amount string below is built from this
                        // rounded value.
                        fcTotal = decimal.Round(fcTotal, 2);
                        // Collects the success text of whichever provider pays; it stays empty if
                        // none does and is only read after iWithholdType has changed.
                        string msg = "";
                        #region 执行支付宝无感支付
                        // First in priority. Requires iWithholdType to be -1 on entry. The field
                        // is not reset in this method, so a caller that leaves an earlier value in
                        // it disables every branch.
                        if (PubVal.IsEnableAlipayWithhold && iWithholdType == -1)
                        {
                            try
                            {
                                dynamic ali = new ExpandoObject();
                                ali.version = "V1"; //接口版本
                                ali.carNo = Tmodel.CPH;
                                ali.key = PubVal.ParkKey;
                                // The amount is sent in yuan with two decimals, e.g. 12.34 gives
                                // '12.34', unlike the WeChat branch, which sends fen.
                                ali.total_fee = fcTotal.ToString("0.00");
                                ali.orderNo = Tmodel.orderNo;
                                // Posts the JSON to the AliOrderPay action under the 'Alipay/'
                                // segment. The CCB, CMB and ABC branches instead pass full URLs to
                                // another HttpPost overload.
                                var llRespMessage = HttpHelper.HttpPost("AliOrderPay", (string)JsonConvert.SerializeObject(ali), false, "Alipay/");

                                JObject Rep = JsonConvert.DeserializeObject<JObject>(llRespMessage) as JObject;
                                if (Rep != null)
                                {
                                    // Only code '1' counts as success. If the reply has no 'code'
                                    // member, Rep["code"] is null and ToString throws; the catch
                                    // below logs it and iWithholdType stays -1, so WeChat and the
                                    // rest are still tried. Any other code is silently treated as
                                    // unpaid.
                                    if (Rep["code"].ToString() == "1")
                                    {
                                        // Value 1 marks this branch as the payer. That closes the
                                        // gate for all remaining providers and triggers the
                                        // pass-through step at the end.
                                        iWithholdType = 1;
                                        GetPayType = EnumPayType.NoFeelingAllipay;
                                        // The trade number is generated locally after the
                                        // deduction succeeds; it is not part of the Alipay
                                        // request.
                                        strPaymentOrder = CR.CR.GenerateOutTradeNo(EnumPayType.NoFeelingAllipay);
                                        DisplayInformation?.Invoke("[" + Tmodel.CPH + "]已支付宝无感支付[" + fcTotal.ToString("0.00") + "]元");
                                        msg = "[" + Tmodel.CPH + "]已支付宝无感支付" + fcTotal.ToString("0.00") + "元，祝你一路顺风。";
                                        LogManagement.WriteToFile(LoggerEnum.AlipayLog, "[" + Tmodel.CPH + "]执行支付宝无感支付成功", LogLevel.Info);
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                // Network, parse and missing-member failures end here, leaving
                                // iWithholdType at -1 so the next enabled provider is tried.
                                LogManagement.WriteToFile(LoggerEnum.AlipayLog, "执行支付宝无感支付过程异常", LogLevel.Error, ex);
                            }
                        }
                        #endregion
                        #region 执行微信无感支付
                        // Second in priority; reached only when the Alipay branch is disabled or
                        // did not succeed.
                        if (PubVal.IsEnableWeChatWithhold && iWithholdType == -1)
                        {
                            try
                            {
                                dynamic ali = new ExpandoObject();
                                ali.version = "V1"; //接口版本
                                ali.key = PubVal.ParkKey;
                                ali.orderNo = Tmodel.orderNo;
                                // WeChat takes the amount in fen as a whole number: 12.34 * 100 =
                                // 1234.00, which the format '0' turns into '1234'.
                                ali.total_fee = (fcTotal * 100).ToString("0");
                                // Parking duration in whole seconds from the entry and exit
                                // strings; entry 08:00:00 and exit 09:30:00 on the same day give
                                // 5400. An unparsable time string throws and is caught below.
                                ali.charging_time = System.Convert.ToInt32((System.Convert.ToDateTime(Tmodel.outDateTime) - System.Convert.ToDateTime(Tmodel.inDateTime)).TotalSeconds);
                                // Times are sent as compact yyyyMMddHHmmss strings; the UnionPay
                                // branch sends the same values in a dashed format.
                                ali.outTime = System.Convert.ToDateTime(Tmodel.outDateTime).ToString("yyyyMMddHHmmss");
                                ali.inTime = System.Convert.ToDateTime(Tmodel.inDateTime).ToString("yyyyMMddHHmmss");
                                string llRespMessage = HttpHelper.HttpPost("ApplyDeductions", JsonConvert.SerializeObject(ali), false, "WXPay/");

                                // JObject.Parse throws on an empty or non-JSON body, and that path
                                // ends in the catch below.
                                JObject Rep = JObject.Parse(llRespMessage);
                                if (Rep != null)
                                {
                                    #region 微信无感支付请求成功
                                    // Unlike the Alipay branch, this checks that 'code' exists
                                    // first, so a reply without it is treated as unpaid instead of
                                    // throwing.
                                    if (Rep.Property("code") != null && Rep["code"].ToString() == "1")
                                    {
                                        iWithholdType = 2;
                                        GetPayType = EnumPayType.NoFeelingWX;
                                        strPaymentOrder = CR.CR.GenerateOutTradeNo(EnumPayType.NoFeelingWX);
                                        // Only this branch sets iUploadPayRecord, to 3; the other
                                        // providers leave it untouched.
                                        iUploadPayRecord = 3;
                                        DisplayInformation?.Invoke("[" + Tmodel.CPH + "]已微信无感支付[" + fcTotal.ToString("0.00") + "]元");
                                        msg = "[" + Tmodel.CPH + "]已微信无感支付" + fcTotal.ToString("0.00") + "元，祝你一路顺风。";
                                        LogManagement.WriteToFile(LoggerEnum.WeChatLog, "执行微信无感支付成功", LogLevel.Info);
                                    }
                                    #endregion
                                }

                            }
                            catch (Exception ex)
                            {
                                LogManagement.WriteToFile(LoggerEnum.WeChatLog, "执行微信无感支付过程异常", LogLevel.Error, ex);
                            }
                        }
                        #endregion
                        #region 执行建行无感支付
                        // Third in priority. This branch talks to the bank directly in two rounds.
                        // A WGZF01 request asks whether the plate is enrolled, and only if
                        // AUTHSTATUS is '1' does a WGZF00 request charge the amount.
                        if (PubVal.IsEnableCCBNoSensePayment && iWithholdType == -1)
                        {
                            #region 获取配置参数
                            // Defaults come from Model.PubVal. When CR.PubVal.strIsCBBOK equals
                            // 'true' in any letter case, all four values are replaced together by
                            // the CR.PubVal settings, so the two sets are never mixed.
                            string MERCHANTID = PubVal.MERCHANTID;
                            string POSID = PubVal.POSID;
                            string BRANCHID = PubVal.BRANCHID;
                            string PUBLICKEY = PubVal.PubicKey;
                            if (CR.PubVal.strIsCBBOK.ToLower() == "true")
                            {
                                MERCHANTID = CR.PubVal.strCCBMerchantNo;
                                POSID = CR.PubVal.strCCBCounterCode;
                                BRANCHID = CR.PubVal.strCCBBranchCode;
                                PUBLICKEY = CR.PubVal.strCCBPublicKey;
                            }
                            #endregion
                            // The cipher key is the last 30 characters of the public key, so a
                            // shorter key would make Substring throw. Such keys are logged and the
                            // branch is skipped, leaving iWithholdType at -1.
                            if (PUBLICKEY.Length < 30)
                            {
                                LogManagement.WriteToFile(LoggerEnum.CCBLog, "发起建行无感支付错误-公钥不足30位！", LogLevel.Info);
                            }
                            else
                            {
                                try
                                {
                                    // The merchant, counter and branch codes are sent both in the
                                    // query string and inside the encrypted ccbParam.
                                    string apiUrl = "https://ibsbjstar.ccb.com.cn/CCBIS/B2CMainPlat_00_ENPAY";
                                    #region 拼接url请求头
                                    apiUrl += "?MERCHANTID=" + MERCHANTID;
                                    apiUrl += "&POSID=" + POSID;
                                    apiUrl += "&BRANCHID=" + BRANCHID;
                                    #endregion
                                    string ccbParams = "";
                                    ccbParams += "MERFLAG=1";
                                    ccbParams += "&MERCHANTID=" + MERCHANTID;
                                    ccbParams += "&POSID=" + POSID;
                                    ccbParams += "&TERMNO1=";
                                    ccbParams += "&TERMNO2=";
                                    ccbParams += "&BRANCHID=" + BRANCHID;
                                    ccbParams += "&TXCODE=WGZF01";
                                    ccbParams += "&AUTHNO=" + Tmodel.CPH;
                                    ccbParams += "&REMARK1=&REMARK2=";
                                    // MCipherEncryptor.doDecrypt gets the plain parameter string
                                    // and the 30-character key tail; its output is appended to the
                                    // URL as ccbParam.
                                    string sign = MCipherEncryptor.doDecrypt(ccbParams
                                        , PUBLICKEY.Substring(PUBLICKEY.Length - 30));
                                    apiUrl += "&ccbParam=" + sign;
                                    var resultInfo = "";
                                    try
                                    {
                                        // The body is empty and all data is in the URL; 5000 ms
                                        // bounds each bank call. A failed call is logged and
                                        // turned into an empty result instead of leaving the
                                        // branch.
                                        resultInfo = HttpHelper.HttpPost(apiUrl, "", Encoding.GetEncoding("utf-8"), false, 5000);
                                    }
                                    catch (Exception ex)
                                    {
                                        LogManagement.WriteToFile(LoggerEnum.CCBLog, "建行无感支付执行过程异常", LogLevel.Error, ex);
                                        resultInfo = "";
                                    }
                                    // Json.NET returns null for an empty string, so a failed first
                                    // call ends the branch at the null check below without an
                                    // exception.
                                    Result1 Rep = JsonConvert.DeserializeObject<Result1>(resultInfo);
                                    if (Rep != null)
                                    {
                                        #region 建行无感支付请求成功
                                        // Any AUTHSTATUS other than '1' is logged as not enabled,
                                        // and no charge is attempted.
                                        if (Rep != null && Rep.AUTHSTATUS == "1")
                                        {
                                            LogManagement.WriteToFile(LoggerEnum.CCBLog, "车牌号：" + Tmodel.CPH + "建行无感支付已开通!", LogLevel.Info);
                                            // A fresh trade number is made before the charge and
                                            // sent as ORDERID. On success the same value becomes
                                            // strPaymentOrder, so the local record matches the
                                            // bank order.
                                            string outTradeNo = CR.CR.GenerateOutTradeNo(EnumPayType.NoFeelingCCB);
                                            ccbParams = "";
                                            ccbParams += "&MERFLAG=1";
                                            ccbParams += "&MERCHANTID=" + MERCHANTID;
                                            ccbParams += "&POSID=" + POSID;
                                            ccbParams += "&TERMNO1=";
                                            ccbParams += "&TERMNO2=";
                                            ccbParams += "&BRANCHID=" + BRANCHID;
                                            ccbParams += "&AUTHNO=" + Tmodel.CPH;
                                            // The amount goes in yuan with two decimals here, e.g.
                                            // 12.34 gives '12.34'.
                                            ccbParams += "&AMOUNT=" + fcTotal.ToString("0.00");
                                            ccbParams += "&ORDERID=" + outTradeNo;
                                            ccbParams += "&TXCODE=WGZF00";
                                            ccbParams += "&PROINFO=临时车--" + Tmodel.CPH + "--停车场编号：" + PubVal.iParkingNo + "--工作站编号：" + PubVal.iWorkstationNo + "--缴费：" + fcTotal + "元--停车时间：0分钟";
                                            // Encrypted with the same key tail. The URL is rebuilt
                                            // from its base so the first request's ccbParam is not
                                            // carried over.
                                            sign = MCipherEncryptor.doDecrypt(ccbParams, PUBLICKEY.Substring(PUBLICKEY.Length - 30));
                                            apiUrl = "https://ibsbjstar.ccb.com.cn/CCBIS/B2CMainPlat_00_ENPAY";
                                            apiUrl += "?MERCHANTID=" + MERCHANTID;
                                            apiUrl += "&POSID=" + POSID;
                                            apiUrl += "&BRANCHID=" + BRANCHID;
                                            apiUrl += "&ccbParam=" + sign;
                                            try
                                            {
                                                resultInfo = HttpHelper.HttpPost(apiUrl, "", Encoding.GetEncoding("utf-8"), false, 5000);
                                            }
                                            catch (Exception ex)
                                            {
                                                LogManagement.WriteToFile(LoggerEnum.CCBLog, "建行无感支付执行过程异常", LogLevel.Error, ex);
                                                resultInfo = "";
                                            }
                                            // A reply without SIGN, or an empty body that
                                            // deserialises to null, skips verification and the
                                            // result entirely, and nothing is logged for that
                                            // case.
                                            Result result = JsonConvert.DeserializeObject<Result>(resultInfo);
                                            if (result != null && result.SIGN != null && result.SIGN.Length > 0)
                                            {
                                                // The source string checked against the signature is
                                                // built from AUTHNO, AUTHSTATUS and TRACEID of the
                                                // first (enrolment) reply, in that order, and the
                                                // signature checked is that reply's SIGN.
                                                string srcStr = "AUTHNO=" + Rep.AUTHNO;
                                                srcStr += "&AUTHSTATUS=" + Rep.AUTHSTATUS;
                                                srcStr += "&TRACEID=" + Rep.TRACEID;
                                                RSASig rsaSig = new RSASig();
                                                // setPublicKey is given the full key, not the
                                                // 30-character tail used for encryption.
                                                rsaSig.setPublicKey(PUBLICKEY);
                                                bool verifySiganture = rsaSig.verifySigature(Rep.SIGN, srcStr);
                                                if (verifySiganture)
                                                {
                                                    #region 扣除费用成功
                                                    // Only RESULT 'Y' after a passed verification
                                                    // records the payment.
                                                    if (result != null && result.RESULT == "Y")
                                                    {
                                                        iWithholdType = 3;
                                                        GetPayType = EnumPayType.NoFeelingCCB;
                                                        strPaymentOrder = outTradeNo;
                                                        DisplayInformation?.Invoke("[" + Tmodel.CPH + "]已建行无感支付[" + fcTotal.ToString("0.00") + "]元");
                                                        msg = "[" + Tmodel.CPH + "]已建行无感支付" + fcTotal.ToString("0.00") + "元，祝你一路顺风。";
                                                        LogManagement.WriteToFile(LoggerEnum.CCBLog, string.Format("车牌号：{0}建行无感支付扣款成功！扣款金额：{1}元", Tmodel.CPH, result.AMOUNT), LogLevel.Info);
                                                    }
                                                    #endregion
                                                    else
                                                    {
                                                        #region 扣款失败
                                                        // When the bank error text contains the
                                                        // insufficient-balance wording, a voice prompt is
                                                        // sent to the lane controller of Tmodel.modulus,
                                                        // using its control ID, IP and protocol. The branch
                                                        // still ends unpaid.
                                                        if (result?.ERRORMSG != null && result.ERRORMSG.Contains("余额不足"))
                                                        {
                                                            //播放余额不足语音
                                                            SendVoice.NoMoneyInOut2010znykt_(null, Model.PubVal.Channels[Tmodel.modulus].iCtrlID, Model.PubVal.Channels[Tmodel.modulus].sIP, 69, m_nSerialHandle, Model.PubVal.Channels[Tmodel.modulus].iXieYi);
                                                        }
                                                        LogManagement.WriteToFile(LoggerEnum.CCBLog, "车牌号：" + Tmodel.CPH + "建行无感支付扣款失败！错误信息：" + result?.ERRORMSG, LogLevel.Info);
                                                        #endregion
                                                    }
                                                }
                                                else
                                                {
                                                    // On a failed verification the reply is only logged,
                                                    // and the charge result is not acted on even if it
                                                    // says 'Y'.
                                                    LogManagement.WriteToFile(LoggerEnum.CCBLog, "verifySigature：验签失败!\r\nSIGN:" + Rep.SIGN + "\r\n srcStr:" + srcStr + "\r\n PubKey:" + PUBLICKEY + "\r\n Msg:" + resultInfo, LogLevel.Info);
                                                }
                                            }
                                        }
                                        else
                                        {
                                            LogManagement.WriteToFile(LoggerEnum.CCBLog, "车牌号：" + Tmodel.CPH + "  建行无感支付未开通!", LogLevel.Info);
                                        }
                                        #endregion
                                    }
                                }
                                catch (Exception ex)
                                {
                                    // Any other failure in either round, such as a malformed JSON
                                    // reply, is logged here and leaves the gate open for UnionPay.
                                    LogManagement.WriteToFile(LoggerEnum.CCBLog, "建行无感支付执行过程异常", LogLevel.Error, ex);
                                }
                            }
                        }
                        #endregion

                        #region 执行银联无感支付
                        // Fourth in priority. It follows the Alipay pattern but posts to
                        // UparkCharge under 'UPark/', with dashed timestamps and the amount in
                        // yuan.
                        if (PubVal.IsEnableNoSenseOfUnionPay && iWithholdType == -1)
                        {
                            try
                            {
                                dynamic ali = new ExpandoObject();
                                ali.key = PubVal.ParkKey;
                                ali.orderNo = Tmodel.orderNo;
                                ali.carNo = Tmodel.CPH;
                                ali.total_fee = fcTotal.ToString("0.00");
                                ali.InTime = System.Convert.ToDateTime(Tmodel.inDateTime).ToString("yyyy-MM-dd HH:mm:ss");
                                ali.OutTime = System.Convert.ToDateTime(Tmodel.outDateTime).ToString("yyyy-MM-dd HH:mm:ss");
                                string llRespMessage = HttpHelper.HttpPost("UparkCharge", JsonConvert.SerializeObject(ali), false, "UPark/");
                                JObject Rep = JObject.Parse(llRespMessage);
                                if (Rep != null)
                                {
                                    #region 银联无感支付请求成功
                                    // As in the Alipay branch, a missing 'code' throws and is
                                    // caught, and any value other than '1' means unpaid.
                                    if (Rep["code"].ToString() == "1")
                                    {
                                        iWithholdType = 4;
                                        GetPayType = EnumPayType.NoFeelingUnionPay;
                                        strPaymentOrder = CR.CR.GenerateOutTradeNo(EnumPayType.NoFeelingUnionPay);
                                        DisplayInformation?.Invoke("[" + Tmodel.CPH + "]已银联无感支付[" + fcTotal.ToString("0.00") + "]元");
                                        msg = "[" + Tmodel.CPH + "]已银联无感支付" + fcTotal.ToString("0.00") + "元，祝你一路顺风。";
                                        LogManagement.WriteToFile(LoggerEnum.UnionLog, "车牌号：" + Tmodel.CPH + " 银联无感支付扣款成功！扣款金额：" + fcTotal.ToString("0.00") + "元", LogLevel.Info);
                                    }
                                    #endregion
                                }

                            }
                            catch (Exception ex)
                            {
                                LogManagement.WriteToFile(LoggerEnum.UnionLog, "银联无感支付执行过程异常", LogLevel.Error, ex);
                            }
                        }
                        #endregion
                        #region 执行招行无感支付
                        // Fifth in priority and also two-step. AutoPayStatus asks whether the
                        // plate is enrolled and what its limit is, then AutoPay requests the
                        // charge. Both are parameter strings carrying an MD5 signature made with
                        // sCMBAppSecret.
                        if (PubVal.IsEnableCMBNoSensePayment && iWithholdType == -1)
                        {
                            try
                            {
                                CMBPayStatus data = new CMBPayStatus
                                {
                                    park_code = PubVal.sCMBParkCode,
                                    vpl_number = Tmodel.CPH,
                                    appid = PubVal.sCMBAppId
                                };
                                string jsonData = JsonConvert.SerializeObject(data);
                                // The signature is computed by round-tripping the request through
                                // JSON into a dictionary. It is then stored on the same object, so
                                // the GetProperties call below includes it.
                                data.sign = CR.CR.CreateMd5Sign(JsonConvert.DeserializeObject<Dictionary<string, object>>(jsonData), PubVal.sCMBAppSecret, "UTF-8");

                                // GetProperties turns the object into a parameter string and its
                                // last character is cut off; if it ended in a separator, as in
                                // 'a=1&b=2&', 'a=1&b=2' remains. An empty string is passed on
                                // unchanged.
                                string parameters = CR.CR.GetProperties<object>(data);
                                if (!string.IsNullOrEmpty(parameters))
                                {
                                    parameters = parameters.Substring(0, parameters.Length - 1);
                                }

                                // TrimEnd('/') lets sCMBApiUrl be set with or without a trailing
                                // slash; 'x/' and 'x' both give 'x/AutoPayStatus'.
                                string resultInfo = HttpHelper.HttpPost(PubVal.sCMBApiUrl.TrimEnd('/') + "/AutoPayStatus", parameters, Encoding.GetEncoding("utf-8"), false, 5000);
                                // An empty reply ends the branch without a log entry.
                                if (!string.IsNullOrEmpty(resultInfo))
                                {
                                    JObject jb = JObject.Parse(resultInfo);
                                    // Status '0' is the enrolled-check path; any other status only
                                    // logs the message if one is present. A reply without 'status'
                                    // throws and lands in the catch.
                                    if (jb["status"].ToString() != "0")
                                    {
                                        if (jb["message"] != null)
                                        {
                                            LogManagement.WriteToFile(LoggerEnum.CMBLog, Convert.ToString(jb["message"]), LogLevel.Info);
                                        }
                                    }
                                    else
                                    {
                                        JObject data1 = JObject.Parse(jb["data"].ToString());
                                        // uid '0' means the plate cannot use this service, per the
                                        // log text, so no charge is attempted.
                                        if (data1["uid"].ToString() == "0")
                                        {
                                            LogManagement.WriteToFile(LoggerEnum.CMBLog, "车牌号" + Tmodel.CPH + "查询成功，不支持无感", LogLevel.Info);
                                        }
                                        else
                                        {
                                            // The limit arrives in fen and is logged in yuan by
                                            // integer division, so 5050 shows as 50. It is only
                                            // logged, never compared with fcTotal.
                                            LogManagement.WriteToFile(LoggerEnum.CMBLog, string.Format("车牌号{0}已开通招行无感支付，限额{1}元", Tmodel.CPH, Convert.ToInt32(data1["limit"].ToString()) / 100), LogLevel.Info);
                                            //无感扣款
                                            CMBPay data2 = new CMBPay
                                            {
                                                park_code = PubVal.sCMBParkCode,
                                                vpl_number = Tmodel.CPH,
                                                record_id = Tmodel.orderNo,
                                                amount = (fcTotal * 100).ToString("0"),
                                                request_order = string.Format("CMB{0}{1}{2}", DateTime.Now.ToString("yyyyMMddHHmmssfff"), new Random().Next(1000, 9999), PubVal.ParkKey),
                                                appid = PubVal.sCMBAppId
                                            };
                                            // data2 sends the amount in fen (12.34 gives '1234')
                                            // and a request_order of 'CMB', a 17-digit timestamp
                                            // down to milliseconds, a random number from 1000 to
                                            // 9998 (Next's upper bound is exclusive) and ParkKey.
                                            string jsonData1 = JsonConvert.SerializeObject(data2);
                                            data2.sign = CR.CR.CreateMd5Sign(JsonConvert.DeserializeObject<Dictionary<string, object>>(jsonData1), PubVal.sCMBAppSecret, "UTF-8");

                                            parameters = CR.CR.GetProperties<object>(data2);
                                            if (!string.IsNullOrEmpty(parameters))
                                            {
                                                parameters = parameters.Substring(0, parameters.Length - 1);
                                            }
                                            resultInfo = HttpHelper.HttpPost(PubVal.sCMBApiUrl.TrimEnd('/') + "/AutoPay", parameters, Encoding.GetEncoding("utf-8"), false, 5000);
                                            if (!string.IsNullOrEmpty(resultInfo))
                                            {
                                                JObject Result = JsonConvert.DeserializeObject(resultInfo) as JObject;
                                                // As with the status call, '0' is success; any other
                                                // status only logs the message.
                                                if (Result["status"].ToString() != "0")
                                                {
                                                    if (Result["message"] != null)
                                                    {
                                                        LogManagement.WriteToFile(LoggerEnum.CMBLog, string.Format("招行无感支付失败:{0}", Result["message"]), LogLevel.Info);
                                                    }

                                                }
                                                else
                                                {
                                                    //无感支付结果
                                                    var msgData = JObject.Parse(Result["data"].ToString());
                                                    // An empty channel_order changes only the log text.
                                                    // The deduction is recorded whenever the status is
                                                    // '0'.
                                                    if (msgData["channel_order"].ToString() == "")
                                                    {
                                                        LogManagement.WriteToFile(LoggerEnum.CMBLog, "车牌号：" + Tmodel.CPH + "招行无感扣费请求成功", LogLevel.Info);
                                                    }
                                                    else
                                                    {
                                                        LogManagement.WriteToFile(LoggerEnum.CMBLog, "车牌号：" + Tmodel.CPH + "招行无感扣费请求成功，银行订单号：" + msgData["channel_order"].ToString(), LogLevel.Info);
                                                    }

                                                    iWithholdType = 5;
                                                    GetPayType = EnumPayType.NoFeelingCMB;
                                                    strPaymentOrder = CR.CR.GenerateOutTradeNo(EnumPayType.NoFeelingCMB);
                                                    DisplayInformation?.Invoke("[" + Tmodel.CPH + "]已招行无感支付[" + fcTotal.ToString("0.00") + "]元");
                                                    LogManagement.WriteToFile(LoggerEnum.CMBLog, Tmodel.CPH + " 招行无感支付" + fcTotal.ToString("0.00") + "元成功", LogLevel.Info);
                                                    msg = "[" + Tmodel.CPH + "]已招行无感支付" + fcTotal.ToString("0.00") + "元，祝你一路顺风。";
                                                }
                                            }
                                        }
                                    }

                                }
                            }
                            catch (Exception ex)
                            {
                                LogManagement.WriteToFile(LoggerEnum.CMBLog, "招行无感支付执行过程异常", LogLevel.Error, ex);
                            }
                        }
                        #endregion
                        #region 执行工行无感支付
                        // Sixth in priority, gated by the string setting CR.PubVal.ICBCPayNoPwd
                        // being exactly '1'. The client is built from the app ID, the RSA2 signing
                        // constant, the local private key and the gateway public key, and Execute
                        // returns the parsed response directly.
                        if (CR.PubVal.ICBCPayNoPwd == "1" && iWithholdType == -1)
                        {
                            try
                            {
                                var client = new UI.CR.ICBCPayment.Utils.DefaultICBCClient(
                                                 UI.CR.PubVal.ICBCAppID,
                                                 UI.CR.ICBCPayment.Utils.ICBCConstants.SIGN_TYPE_RSA2,
                                                 UI.CR.PubVal.ICBCMyPrivateKey,
                                                 UI.CR.PubVal.ICBCApigwPublicKey);
                                // order_date is the 14-digit local time. order_id appends minutes,
                                // seconds and milliseconds from a second DateTime.Now read (7
                                // digits), giving 21 characters.
                                var order_date = DateTime.Now.ToString("yyyyMMddHHmmss");
                                //请求参数
                                var request = new UI.CR.ICBCPayment.Models.UnconsciousPayRequestModel
                                {
                                    ServiceUrl = CR.PubVal.sICBCNoSenseUrl,
                                    BizContent = new UI.CR.ICBCPayment.Models.UnconsciousPayRequestModel.UnconsciousPayBizRequestContentModel
                                    {
                                        amount = ((int)(fcTotal * 100)).ToString(),
                                        carriage_amt = "0",
                                        consumer_id = "无感E生活",
                                        goods_id = "1000",
                                        goods_name = "车牌:[" + Tmodel.CPH + "]无感缴费",
                                        goods_num = "1",
                                        merchant_acct = CR.PubVal.ICBCMerchantAcct,
                                        merchant_id = CR.PubVal.ICBCMerchatID,
                                        merchant_type = "2",
                                        order_date = order_date,
                                        order_id = order_date + DateTime.Now.ToString("mmssfff"),
                                        pay_type = "1",
                                        plateno = Tmodel.CPH,
                                        timeout = "120"
                                    }
                                };
                                // The amount is converted to fen with an int cast, which
                                // truncates; because fcTotal is already rounded to two places,
                                // 12.34 still gives exactly '1234'. The full request is logged
                                // before sending.
                                LogManagement.WriteToFile(LoggerEnum.ICBCLog, "请求工行无感支付数据:" + JsonConvert.SerializeObject(request), LogLevel.Info);
                                // reqid is the whole milliseconds since the reference date in the
                                // code, taken from local time rather than UTC, and 'ICBCP' is
                                // prefixed when it is passed to Execute.
                                TimeSpan ts = DateTime.Now - new DateTime(1970, 1, 1);
                                string reqid = ((long)ts.TotalMilliseconds).ToString();
                                //支付请求
                                var response = client.Execute<UI.CR.ICBCPayment.Models.UnconsciousPayResponseModel>(request, "ICBCP" + reqid);
                                LogManagement.WriteToFile(LoggerEnum.ICBCLog, "请求工行无感支付应答:" + JsonConvert.SerializeObject(response), LogLevel.Info);
                                // Only IsSuccess decides. A non-success response has already been
                                // logged and is left unpaid without further handling.
                                if (response.IsSuccess())
                                {
                                    iWithholdType = 6;
                                    GetPayType = EnumPayType.NoFeelingICBC;
                                    strPaymentOrder = CR.CR.GenerateOutTradeNo(EnumPayType.NoFeelingICBC);
                                    DisplayInformation?.Invoke("[" + Tmodel.CPH + "]已工行无感支付[" + fcTotal.ToString("0.00") + "]元");
                                    msg = "[" + Tmodel.CPH + "]已工行无感支付" + fcTotal.ToString("0.00") + "元，祝你一路顺风。";
                                    LogManagement.WriteToFile(LoggerEnum.UnionLog, "车牌号：" + Tmodel.CPH + " 工行无感支付扣款成功！扣款金额：" + fcTotal.ToString("0.00") + "元", LogLevel.Info);
                                }
                            }
                            catch (Exception ex)
                            {
                                LogManagement.WriteToFile(LoggerEnum.ICBCLog, "工行无感支付过程错误", LogLevel.Error, ex);
                            }
                        }
                        #endregion
                        #region 执行农行无感支付
                        // Last in priority. The request JSON is signed with the PFX at sABCPfxPath
                        // and the signature is placed directly before the JSON text. On a timeout
                        // the charge outcome is queried instead of sending the charge again.
                        if (PubVal.IsEnableABCNoSensePayment && iWithholdType == -1)
                        {
                            try
                            {
                                dynamic req = new ExpandoObject();
                                req.partnerId = PubVal.sABCMerchantID;//机构ID
                                req.parkId = PubVal.ParkKey;//内码
                                req.merchantId = PubVal.sABCAccountMerchantID;//门店ID
                                req.carNo = Tmodel.CPH;//车牌号
                                // The order number serves as both the entry and the exit sequence
                                // number; seqNo is later referenced as orgSeqNo by the status
                                // query.
                                req.entrySeqNo = Tmodel.orderNo;//渠道进场流水号
                                req.seqNo = Tmodel.orderNo;//渠道离场流水号
                                req.payType = "0001";//支付类型
                                req.payTime = DateTime.Now.ToString("yyyyMMddHHmmssfff");//支付时间=当前时间
                                req.payTotal = fcTotal.ToString("0.00");//总费用
                                req.payAmt = fcTotal.ToString("0.00");//总费用
                                // DateTime.Parse throws on an unreadable entry or exit time, and
                                // the branch's outer catch logs it.
                                req.entryTime = DateTime.Parse(Tmodel.inDateTime).ToString("yyyyMMddHHmmssfff"); //入库时间
                                req.exitTime = DateTime.Parse(Tmodel.outDateTime).ToString("yyyyMMddHHmmssfff");//出库时间
                                string jsonStr = JsonConvert.SerializeObject(req);
                                var sign = CR.CR.Sign(jsonStr, PubVal.sABCPfxPath, PubVal.sABCCertPassword);
                                // The body is the signature followed immediately by the JSON, with
                                // no separator. The reply is read back the same way at the '={'
                                // cut below.
                                jsonStr = string.Format("{0}{1}", sign, jsonStr);
                                var url = string.Format("{0}{1}", PubVal.sABCUrl, "outParkWithHold");
                                var result = "";
                                try
                                {
                                    // Only WebException is caught here; anything else goes to the
                                    // branch's outer catch. A non-timeout WebException leaves
                                    // result empty, and the branch ends without a log entry.
                                    result = HttpHelper.HttpPost(url, jsonStr, Encoding.UTF8, false, 10000);
                                }
                                catch (WebException ex)
                                {
                                    // A timeout does not show that the charge failed, so
                                    // queryOutParkWithHold asks for the outcome, with orgSeqNo
                                    // pointing at the charge's seqNo.
                                    if (ex.Status == WebExceptionStatus.Timeout)
                                    {
                                        //请求超时，查询扣费状态
                                        try
                                        {
                                            dynamic req3 = new ExpandoObject();
                                            req3.partnerId = PubVal.sABCMerchantID;//机构ID
                                            req3.parkId = PubVal.ParkKey;//内码
                                            req3.carNo = Tmodel.CPH;//车牌号
                                            // The query has its own sequence number: 'ABC' plus
                                            // the current time to the second.
                                            req3.seqNo = "ABC" + DateTime.Now.ToString("yyyyMMddHHmmss");//查询流水号
                                            req3.orgSeqNo = req.seqNo;//原离场流水号
                                            string jsonStr1 = JsonConvert.SerializeObject(req3);
                                            var sign1 = CR.CR.Sign(jsonStr1, PubVal.sABCPfxPath, PubVal.sABCCertPassword);
                                            jsonStr1 = string.Format("{0}{1}", sign1, jsonStr1);
                                            url = string.Format("{0}{1}", PubVal.sABCUrl, "queryOutParkWithHold");
                                            //超时时间10秒，超时再查询一次
                                            try
                                            {
                                                // If the query also times out it is sent once more
                                                // with the same signed body. Any other WebException
                                                // on this call is swallowed and result stays empty.
                                                result = HttpHelper.HttpPost(url, jsonStr1, Encoding.UTF8, false, 10000);
                                            }
                                            catch (WebException ex2)
                                            {
                                                if (ex2.Status == WebExceptionStatus.Timeout)
                                                {
                                                    // This last attempt has no local try; a failure here
                                                    // is logged by the catch that follows.
                                                    result = HttpHelper.HttpPost(url, jsonStr1, Encoding.UTF8, false, 10000);
                                                }
                                            }
                                        }
                                        catch (Exception ex1)
                                        {
                                            LogManagement.WriteToFile(LoggerEnum.ABCLog, "查询农行无感支付状态异常", LogLevel.Error, ex1);
                                        }
                                    }
                                }
                                // The charge reply and a query reply go through the same check and
                                // parsing, and CheckSign must pass on the raw text before anything
                                // is read.
                                if (!string.IsNullOrEmpty(result) && CR.CR.CheckSign(result, PubVal.sABCCertPath, PubVal.sABCCertPassword))
                                {
                                    // Keeps the text from the '{' of the last '={' onward, so
                                    // 'x={"a":1}' becomes '{"a":1}'. If '={' is absent,
                                    // LastIndexOf gives -1 and the +1 makes it 0, so the whole
                                    // string is kept.
                                    result = result.Substring(result.LastIndexOf("={") + 1);
                                    var rep = JsonConvert.DeserializeObject(result) as JObject;
                                    // resultCode '0000' is success, and its description also goes
                                    // to the work log. A null rep or a missing resultCode throws
                                    // and is caught below.
                                    if (rep["resultCode"].ToString() == "0000")
                                    {
                                        CR.CR.WorkLog(rep["resultDes"].ToString(), "Work_");
                                        iWithholdType = 7;
                                        GetPayType = EnumPayType.NoFeelingABC;
                                        strPaymentOrder = CR.CR.GenerateOutTradeNo(EnumPayType.NoFeelingABC);
                                        DisplayInformation?.Invoke("[" + Tmodel.CPH + "]已农行无感支付[" + fcTotal.ToString("0.00") + "]元");
                                        msg = "[" + Tmodel.CPH + "]已农行无感支付" + fcTotal.ToString("0.00") + "元，祝你一路顺风。";
                                        LogManagement.WriteToFile(LoggerEnum.UnionLog, "车牌号：" + Tmodel.CPH + " 农行无感支付扣款成功！扣款金额：" + fcTotal.ToString("0.00") + "元", LogLevel.Info);
                                    }
                                    else
                                    {
                                        LogManagement.WriteToFile(LoggerEnum.ABCLog, "农行无感支付失败" + rep["resultDes"], LogLevel.Info);
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                LogManagement.WriteToFile(LoggerEnum.ABCLog, "农行无感支付失败", LogLevel.Error, ex);
                            }
                        }
                        #endregion

                        // Any value other than -1 means a provider charged the fee. If none did,
                        // nothing more happens here and only the finally block runs.
                        if (iWithholdType != -1)
                        {
                            // Cleared before the LED and pass-through steps; finally clears it
                            // again.
                            isAutomaticDeductionRunning = false;
                            //无感支付成功
                            byte[] ascIIByte = CR.CR.ChinatoAscII(msg);
                            if (ascIIByte != null)
                            {
                                string CtrlString = string.Empty;
                                // Each byte becomes two uppercase hex digits, e.g. bytes 0x41 and
                                // 0x0A give '410A', so the string grows by 2 characters per byte.
                                for (int m = 0; m < ascIIByte.Length; m++)
                                {
                                    CtrlString += ascIIByte[m].ToString("X2");
                                }
                                // The lane's controller is looked up in PubVal.Channels by
                                // Tmodel.modulus; a bad index throws into the outer catch.
                                int m_iCtrlID = PubVal.Channels[Tmodel.modulus].iCtrlID;
                                string m_strIPAddress = PubVal.Channels[Tmodel.modulus].sIP;
                                int m_iXieYi = Convert.ToInt32(PubVal.Channels[Tmodel.modulus].iXieYi);
                                // Only NetCtrl and DriverCarID controllers get the LED text
                                // through SedBll, and those call PassProcessing with false as the
                                // third argument. Every other case passes true.
                                if (m_iXieYi == (int)EnumCtrlType.NetCtrl || m_iXieYi == (int)EnumCtrlType.DriverCarID)
                                {
                                    SYBEVAN.SedBll Sed = new SYBEVAN.SedBll(m_strIPAddress, 1007, 1005);
                                    string info = Sed.CtrlLedShow(Convert.ToByte(m_iCtrlID), 0x3d, 0x9f, CtrlString, m_iXieYi);
                                    // Form work goes through Context.Send rather than a direct
                                    // call, the same way the finally block updates pnlContent and
                                    // lblBarTip.
                                    Context.Send((o) => PassProcessing((int)EnumPassType.ParkingAutomaticDeduction, true, false), null);
                                }
                                else
                                {
                                    Context.Send((o) => PassProcessing((int)EnumPassType.ParkingAutomaticDeduction, true, true), null);
                                }
                            }
                            else
                            {
                                Context.Send((o) => PassProcessing((int)EnumPassType.ParkingAutomaticDeduction, true, true), null);
                            }
                        }
                    }
                    #endregion
                }
            }
            catch (Exception ex)
            {
                // Catches anything thrown outside the provider branches, for example in the LED
                // step or the channel lookup.
                LogManagement.WriteToFile("发起无感支付过程异常", LogLevel.Error, ex);
            }
            finally
            {
                // Runs on every exit path, including when no condition was met, so the content
                // panel is re-enabled and the status label cleared.
                Context.Send((o) =>
                {
                    this.pnlContent.Enabled = true;
                    lblBarTip.Text = "";
                }, null);
                // Reset last, so the running flag is false once the form has been restored,
                // whether or not any provider succeeded.
                isAutomaticDeductionRunning = false;
            }
        }
        #endregion
    }
}
