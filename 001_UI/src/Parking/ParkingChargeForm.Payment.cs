/*
 * Runs two checkout payment paths for a parking exit form. AuthorizationCodePayment takes a
 * scanned customer payment code and picks a payment channel, either from the code's two-digit
 * prefix (smart matching) or from the selected payment type. It charges the code through
 * CR.CR.SMPay. On success it records the order, notifies the exit device and robot, and releases
 * the vehicle; SendDeviceAuthorizationFail sends the matching failure notices. BanknotePayment
 * collects robot-reported cash notes in DicRobotCashPaymentCacheMoney and the amount due at each
 * note in listSFJERecords, then compares the total paid with the first recorded amount due to ask
 * for more, release the vehicle, or pay change as a red packet, undoing the latest note when
 * change fails.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using Model;
using BLL;
using Newtonsoft.Json;
using System.Runtime.InteropServices;
using System.Xml.Serialization;

namespace UI.Parking
{
    public partial class ParkingChargeForm : Form
    {
        /// <summary>
        /// 扫用户付款码支付
        /// </summary>
        /// <param name="strCode"></param>
        private void AuthorizationCodePayment(string strCode)
        {
            // The plate label is preferred; Tmodel.CPH is used only when the label is empty.
            string CPH = GetControlDetails.LblCPH.Text;
            // True for a vehicle with no entry record whose payment is not yet settled. It changes
            // where the fallback payment type index comes from and which release call runs on
            // success.
            bool isNoInParkPay = isNoInRecord && !isNoInRecordOK;
            if (string.IsNullOrEmpty(CPH))
            {
                CPH = Tmodel.CPH;
            }
            // Records whether this call set isAuthorizationCodePayment, so only the owning call
            // clears the flag and UI state in finally. A call that finds the flag already set
            // leaves everything untouched.
            bool ownsPayment = false;
            try
            {
                // Re-entry guard: a scan arriving while a payment is running only writes a warning
                // log (see the else branch at the end).
                if (!isAuthorizationCodePayment)
                {
                    isAuthorizationCodePayment = true;
                    ownsPayment = true;
                    GetControlDetails.StrQR = strCode;
                    // The code must be longer than 12 characters (13 or more) and the amount due
                    // must be positive. Otherwise the else branch reports failure without
                    // contacting any payment channel.
                    if (strCode.Length > 12 && GetControlDetails.DecimalSFJE > 0)
                    {
                        string m_StayTime = GetControlDetails.LblStayTime.Text;
                        string paymentOrder = "";
                        // The goods text is built before an empty stay time is replaced below, so
                        // it carries the label text as it stands.
                        string goods = Model.PubVal.sCompany + CPH + "--停车时间：" + m_StayTime + " 缴费：" + GetControlDetails.DecimalSFJE + "元";
                        bool isPaySuccess = false;
                        int payType = -1;
                        if (string.IsNullOrEmpty(m_StayTime))
                        {
                            m_StayTime = "0天0小时0分钟";
                        }
                        DateTime tempInDateTime = new DateTime();
                        // TryParse leaves DateTime.MinValue on failure, whose Year is 1. That is
                        // the test for falling back to the Tmodel time strings. If both parses
                        // fail, MinValue is passed on to SMPay and the robot data.
                        DateTime.TryParse(GetControlDetails.LblInTime.Text, out tempInDateTime);
                        if (tempInDateTime.Year == 1)
                        {
                            DateTime.TryParse(Tmodel.inDateTime, out tempInDateTime);
                        }
                        DateTime tempOutDateTime = new DateTime();
                        DateTime.TryParse(GetControlDetails.LblOutTime.Text, out tempOutDateTime);
                        if (tempOutDateTime.Year == 1)
                        {
                            DateTime.TryParse(Tmodel.outDateTime, out tempOutDateTime);
                        }
                        string carTypeStr = CR.CR.GetCardType(GetControlDetails.StrCardType, 0);
                        //实际执行支付方式(默认为当前界面支付方式,如果智能匹配扫码成功，则由智能匹配返回)
                        int payTypeIndex = GetControlDetails.ComboxPaymentTypes.SelectedIndex;
                        // For unsettled no-entry-record payments, the configured
                        // CR.PubVal.bSMPaymentOrderFlag replaces the combo box selection as the
                        // fallback index.
                        if (isNoInParkPay)
                        {
                            payTypeIndex = CR.PubVal.bSMPaymentOrderFlag;
                        }
                        //智能匹配
                        if (CR.PubVal.isQRSmartMatch)
                        {
                            // Convert.ToInt32 parses the first two characters; a non-numeric
                            // prefix throws, reaching the outer catch as a failure. Prefixes 10–14
                            // give payType 0 and 25–30 give payType 1. Any other prefix gives 2
                            // when CCB no-sense payment is enabled, else 4 when ICBCMashupMode is
                            // "1", otherwise it stays -1. Example: a code starting "13" gives
                            // payType 0.
                            switch (Convert.ToInt32(strCode.Substring(0, 2)))
                            {
                                case 10:
                                case 11:
                                case 12:
                                case 13:
                                case 14:
                                    {
                                        payType = 0;
                                        LoadingAnimation("智能匹配微信支付中，请稍候...", false);
                                        break;
                                    }
                                case 25:
                                case 26:
                                case 27:
                                case 28:
                                case 29:
                                case 30:
                                    {
                                        payType = 1;
                                        LoadingAnimation("智能匹配支付宝支付中，请稍候...", false);
                                        break;
                                    }
                                default:
                                    {
                                        //支持建行无感不能依赖扫付款码界面，不然如果其他支付方式不开的话会无法进行智能匹配
                                        if (Model.PubVal.IsEnableCCBNoSensePayment)
                                        {
                                            payType = 2;
                                            LoadingAnimation("智能匹配建行支付中，请稍候...", false);
                                        }
                                        //智能匹配工行
                                        else if (CR.PubVal.ICBCMashupMode == "1")
                                        {
                                            payType = 4;
                                            LoadingAnimation("智能匹配工行支付中，请稍候...", false);
                                        }
                                        break;
                                    }
                            }
                            //执行智能匹配的情况下，免费放行缴费方式由智能匹配支付方式返回
                            if (CR.CR.SMPay(payType, GetControlDetails.DecimalSFJE.ToString("0.00"), strCode, goods, CPH, tempInDateTime, ref paymentOrder))
                            {
                                //免费放行不影响智能匹配缴费方式决断
                                isPaySuccess = true;
                            }
                        }

                        // When smart matching is off or its charge failed, payType is reset and
                        // rebuilt from payTypeIndex, so one scan can be charged twice. Example:
                        // prefix 25 matches payType 1, that charge fails, then index 0 retries the
                        // same code as payType 0.
                        if (!isPaySuccess)
                        {
                            payType = -1;
                            // Index mapping: 0 → 0, 1 → 1, 2 → by prefix, 3 → -1, 4 → 2, and 5 → 4
                            // only when ICBCMashupMode is "1". Any other index leaves -1, and no
                            // charge is attempted when payType is -1.
                            switch (payTypeIndex)
                            {
                                //强制缴费方式
                                case 0:
                                    payType = 0;
                                    LoadingAnimation("执行微信支付中，请稍候...", false);
                                    break;
                                case 1:
                                    payType = 1;
                                    LoadingAnimation("执行支付宝支付中，请稍候...", false);
                                    break;
                                case 2:
                                    // Unlike smart matching there is no default branch here, so a
                                    // prefix outside 10–14 and 25–30 leaves payType at -1 and
                                    // skips the charge.
                                    switch (Convert.ToInt32(strCode.Substring(0, 2)))
                                    {
                                        case 10:
                                        case 11:
                                        case 12:
                                        case 13:
                                        case 14:
                                            {
                                                payType = 0;
                                                LoadingAnimation("执行微信支付中，请稍候...", false);
                                                break;
                                            }
                                        case 25:
                                        case 26:
                                        case 27:
                                        case 28:
                                        case 29:
                                        case 30:
                                            {
                                                payType = 1;
                                                LoadingAnimation("执行支付宝支付中，请稍候...", false);
                                                break;
                                            }
                                    }
                                    break;
                                case 3:
                                    payType = -1;
                                    break;
                                case 4:
                                    payType = 2;
                                    LoadingAnimation("执行建行支付中，请稍候...", false);
                                    break;
                                case 5:
                                    {
                                        if (CR.PubVal.ICBCMashupMode == "1")
                                        {
                                            payType = 4;
                                            LoadingAnimation("执行工行支付中，请稍候...", false);
                                        }
                                        else
                                        {
                                            payType = -1;
                                            // Shows an error state for an ICBC selection that is
                                            // not enabled. Because payType stays -1, the generic
                                            // failure message then replaces it.
                                            LoadingAnimation("工行支付未启用", true);
                                        }
                                        break;
                                    }
                            }
                            //缴费成功获取缴费订单单号
                            if (payType != -1)
                                isPaySuccess = CR.CR.SMPay(payType, GetControlDetails.DecimalSFJE.ToString("0.00"), strCode, goods, CPH, tempInDateTime, ref paymentOrder);
                        }

                        if (isPaySuccess)
                        {
                            // strPaymentOrder keeps the order number returned by whichever SMPay
                            // call succeeded, for use by the release processing below.
                            LoadingAnimation("扫用户付款码支付成功，正在执行出场，请稍候...", false);
                            strPaymentOrder = paymentOrder;
                            //只要支付成功则应显示该支付成功信息
                            switch (payType)
                            {
                                case 0:
                                    GetPayType = CR.EnumPayType.OfflineWX;
                                    break;
                                case 1:
                                    GetPayType = CR.EnumPayType.OfflineAllipay;
                                    break;
                                case 2:
                                    GetPayType = CR.EnumPayType.CCBPay;
                                    break;
                                case 4:
                                    GetPayType = CR.EnumPayType.ICBCPay;
                                    break;
                            }
                            // When electronic-payment device messaging is on, code 0 goes to the
                            // device address of the channel at Tmodel.modulus.
                            // SendDeviceAuthorizationFail sends 1 to the same address on failure.
                            if (PubVal.bIsDianZiJiaoFei && CR.UDPSL.QRCodeBUdp != null)
                            {
                                //0代表扫码缴费成功出口允许放行
                                CR.UDPSL.SendData(PubVal.Channels[Tmodel.modulus].DianZiJiaoFeiIP, 0, string.Empty, false);
                            }

                            //机器人扫码缴费成功，发送机器人数据
                            if (Model.PubVal.IsEnableRobot && Tmodel.iRobotHandle > 0)
                            {
                                SendRobotData sendRobotData = new SendRobotData()
                                {
                                    type = isNoInParkPay ? RobotType.FreeOpen.ToString() : RobotType.ScanCashPayment.ToString(),
                                };
                                string strInvoiceQRCode = string.Empty;
                                // The invoice link joins the site domain, park key and order
                                // number. It stays empty when invoice QR codes are off, and the
                                // same construction is repeated in each robot payload below.
                                if (Model.PubVal.isInvoiceQRCode)
                                {
                                    strInvoiceQRCode = Model.PubVal.WxSiteDomain + "/TcisByUrl/Openfp?parkingKey=" + Model.PubVal.ParkKey + "&orderNo=" + Tmodel.orderNo;
                                }
                                sendRobotData.data = new
                                {
                                    licensePlate = CPH,
                                    cardType = CR.CR.GetCardType(Tmodel.CardType, 0),
                                    stayTime = m_StayTime,
                                    inTime = tempInDateTime.ToString("yyyy-MM-dd HH:mm:ss"),
                                    outTime = tempOutDateTime.ToString("yyyy-MM-dd HH:mm:ss"),
                                    operatorTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                                    amount = GetControlDetails.DecimalSFJE.ToString("0.00"),
                                    strInvoiceQRCode = strInvoiceQRCode
                                };
                                sendRobotData.resultCode = 1;
                                sendRobotData.msg = "扫付款码支付成功！";
                                CR.CR.SendMsgToRobot(Tmodel.iRobotHandle, sendRobotData);
                            }
                            // Release runs last, after all notices are sent. A no-entry-record
                            // vehicle opens through NoInRecordOpenBrake, and others go through
                            // PassProcessing with 9 as the first argument (the cash paths pass 12
                            // and 10).
                            if (isNoInParkPay)
                            {
                                //扫码缴费成功
                                NoInRecordOpenBrake(true, true);
                            }
                            else
                            {
                                PassProcessing(9, true, true, 0);
                            }
                        }
                        else
                        {
                            // payType -1 with index 3 gets a message saying that payment type does
                            // not support scanned codes. Every other failure gets the generic
                            // retry message.
                            if (payType == -1 && payTypeIndex == 3)
                            {
                                LoadingAnimation("招行支付暂不支持扫用户付款码支付,请更换支付方式...", true);
                            }
                            else
                            {
                                LoadingAnimation("支付失败，请用户刷新付款码后重试...", true);
                            }
                            SendDeviceAuthorizationFail(isNoInParkPay);
                            // Sleeping before finally hides the loading panel keeps the failure
                            // message on screen for three seconds, and this thread is blocked
                            // meanwhile.
                            Thread.Sleep(3000);
                        }
                    }
                    else
                    {
                        SendDeviceAuthorizationFail(isNoInParkPay);
                        LoadingAnimation("扫用户付款码支付不成功，付款码长度不足12位或收费金额为0元！", true);
                        // StrQR is cleared here as well as in finally, because finally skips its
                        // clearing when the form is closing.
                        GetControlDetails.StrQR = "";
                        LogManagement.WriteToFile("[" + CPH + "]扫付款码[" + strCode + "]不成功！付款码长度必须大于12位并且收费金额要大于[0]元！", LogLevel.Warn);
                        Thread.Sleep(2500);
                    }
                }
                else
                {
                    // ownsPayment stays false on this path, so finally does not reset the state of
                    // the payment already in progress.
                    LogManagement.WriteToFile("[" + CPH + "]已经在执行扫用户付款码支付中了", LogLevel.Warn);
                }
            }
            catch (Exception ex)
            {
                // Any exception, such as a non-numeric prefix or a throwing SMPay call, sends the
                // failure notices and shows the error for three seconds.
                SendDeviceAuthorizationFail(isNoInParkPay);
                LogManagement.WriteToFile("[" + CPH + "]扫用户付款码过程异常", LogLevel.Error, ex);
                LoadingAnimation("扫用户付款码支付异常，详细信息请查看日志！", true);
                Thread.Sleep(3000);
            }
            finally
            {
                // Context.Send waits until the delegate has run on the form's synchronization
                // context. The reset is skipped when the form is closing, so
                // isAuthorizationCodePayment then stays set.
                if (!isCloseForm && ownsPayment)
                {
                    Context.Send((o) =>
                    {
                        GetControlDetails.StrQR = "";
                        pnlLoading.Visible = false;
                        isAuthorizationCodePayment = false;
                    }, null);
                }
            }
        }

        /// <summary>
        /// 发送扫码缴费失败相关信息
        /// </summary>
        /// <param name="isNoInParkPay"></param>
        void SendDeviceAuthorizationFail(bool isNoInParkPay)
        {
            // Mirrors the success notices with failure values: device code 1 and robot resultCode
            // 0 with no data payload. Each send depends on the same flags as on the success path.
            if (PubVal.bIsDianZiJiaoFei && CR.UDPSL.QRCodeBUdp != null)
            {
                //0代表扫码缴费成功出口允许放行,1代表扫码缴费不成功出口
                CR.UDPSL.SendData(PubVal.Channels[Tmodel.modulus].DianZiJiaoFeiIP, 1, string.Empty, false);
            }
            if (Model.PubVal.IsEnableRobot && Tmodel.iRobotHandle > 0)
            {
                SendRobotData sendRobotData = new SendRobotData()
                {
                    type = isNoInParkPay ? RobotType.FreeOpen.ToString() : RobotType.ScanCashPayment.ToString(),
                };
                sendRobotData.resultCode = 0;
                CR.CR.SendMsgToRobot(Tmodel.iRobotHandle, sendRobotData);
            }
        }

        /// <summary>
        /// 纸币缴费
        /// </summary>
        /// <param name="cashMoney">纸币数额</param>
        /// <param name="iCmd">主要是区分属性收费还是机器人</param>
        void BanknotePayment(decimal cashMoney, int iCmd, string sKey)
        {
            // Each call appends the current amount due to listSFJERecords and caches this note
            // under sKey. listSFJERecords[0] thus holds the amount due when the first note arrived
            // and is the baseline for every difference below.
            try
            {
                //每次纸币收费都把当前收费金额依次存起来，用于在银行卡缴费或微信支付宝缴费后完成红包找零操作
                listSFJERecords.Add(GetControlDetails.DecimalSFJE);
                // TryAdd returns false when sKey already exists, so a repeated key keeps its first
                // amount while listSFJERecords still gains an entry.
                if (!DicRobotCashPaymentCacheMoney.TryAdd(sKey, cashMoney))
                {
                    DicRobotCashPaymentCacheMoney.TryAdd(sKey, cashMoney);
                }
                // Label values are preferred and Tmodel values fill in when labels are empty.
                // Unlike AuthorizationCodePayment, the times stay unparsed strings here.
                string CPH = string.IsNullOrEmpty(GetControlDetails.LblCPH.Text) ? Tmodel.CPH : GetControlDetails.LblCPH.Text;
                string cardType = CR.CR.GetCardType(GetControlDetails.StrCardType, 0);
                string stayTime = string.IsNullOrEmpty(GetControlDetails.LblStayTime.Text) ? "0天0小时0分钟" : GetControlDetails.LblStayTime.Text;
                string inCarTime = string.IsNullOrEmpty(GetControlDetails.LblInTime.Text) ? Tmodel.inDateTime : GetControlDetails.LblInTime.Text;
                string outCarTime = string.IsNullOrEmpty(GetControlDetails.LblOutTime.Text) ? Tmodel.outDateTime : GetControlDetails.LblOutTime.Text;
                //当前使用的折扣ID(为空代表没有使用折扣,如果使用取折扣ID，多个折扣则用逗号分割)
                string DiscountID = UseDiscountInfo?.DiscountID ?? "";
                // iCmd 1316 and 1317 take the robot note flow, reported as BanknotePayment and
                // BanknotePaymentPortion respectively. Any other value takes the difference-based
                // flow in the else branch.
                if (iCmd == 1316 || iCmd == 1317)
                {
                    SendRobotData sendRobotData = new SendRobotData()
                    {
                        type = iCmd == 1316 ? RobotType.BanknotePayment.ToString() : RobotType.BanknotePaymentPortion.ToString(),
                    };
                    // Identifies this form window and card in the database cache row written after
                    // each note.
                    string key = this.Handle.ToString() + Tmodel.CardNo;
                    LoadingAnimation("用户正通过机器人进行现金缴费，请稍候...", false);

                    //执行之前此次纸币之前的金额（纸币执行后金额为缴费结果缓存数量+当前缴费数量CarCharge.Turnover=原纸币缴费累加缓存，而界面金额GetControlDetails.DecimalSFJE=此次纸币原始缴费金额；所以此次缴费金额是当前界面缴费金额减去缴费界面金额）
                    //解决机器人每次多次向机器人发出缴费相同支付金额的数据量，如：第一次纸币缴费10，界面列表里就有10，第二次纸币缴费10，执行之前界面为20市场应该是用20-20所得的结果10，这样机器人才能做到显示当前仍需缴费10元
                    decimal dCashMoney = DicRobotCashPaymentCacheMoney.Values.Sum();
                    // Example: first amount due 25; after notes of 10 and 10 the sum is 20 and
                    // dTempSFJE is 5, so the robot is asked for 5 more. A third note of 10 makes
                    // the sum 30 and dTempSFJE -5, leading to red packet change of 30 - 25 = 5. A
                    // sum of exactly 25 releases without change.
                    decimal dTempSFJE = listSFJERecords[0] - DicRobotCashPaymentCacheMoney.Values.Sum();
                    try
                    {
                        // Reports the remaining and paid amounts before branching, so this update
                        // happens even if a later branch fails.
                        SetRobotBanknotetMoney(1, dTempSFJE, dCashMoney);
                        if (dTempSFJE > 0)
                        {
                            List<string> lstPaymentQR = new List<string>();
                            // When the flag is on, entry 1 of the returned list is sent as wxCode
                            // and entry 0 as alipayCode. Otherwise both codes are sent empty.
                            if (CR.PubVal.isRobotBanknotePaymentQR)
                            {
                                lstPaymentQR = GetListPostPayQR(2);
                            }
                            sendRobotData.msg = string.Format("当前已缴费:{0}元,还需缴费{1}元...", dCashMoney, dTempSFJE);
                            // resultCode 2 means a partial payment; the vehicle is not released
                            // and further notes are expected.
                            sendRobotData.resultCode = 2;
                            string strInvoiceQRCode = string.Empty;
                            if (Model.PubVal.isInvoiceQRCode)
                            {
                                strInvoiceQRCode = Model.PubVal.WxSiteDomain + "/TcisByUrl/Openfp?parkingKey=" + Model.PubVal.ParkKey + "&orderNo=" + Tmodel.orderNo;
                            }
                            sendRobotData.data = new
                            {
                                licensePlate = CPH,
                                cardType = cardType,
                                stayTime = stayTime,
                                inTime = inCarTime,
                                outTime = outCarTime,
                                amount = decimal.Round(dTempSFJE, 2),
                                wxCode = CR.PubVal.isRobotBanknotePaymentQR ? lstPaymentQR[1] : "",
                                alipayCode = CR.PubVal.isRobotBanknotePaymentQR ? lstPaymentQR[0] : "",
                                cachePrice = dCashMoney.ToString("0.00"),
                                isRedEnvelopeChange = false,
                                changeAmount = 0,
                                redPackerAmount = "",
                                tempSFJE = listSFJERecords[0],
                                ysje = GetControlDetails.DecimalYSJE,
                                strInvoiceQRCode
                            };
                            CR.CR.SendMsgToRobot(Tmodel.iRobotHandle, sendRobotData);
                        }
                        else if (dTempSFJE == 0)
                        {
                            sendRobotData.msg = "缴费成功，当前不需要进行红包找零";
                            sendRobotData.resultCode = 1;
                            string strInvoiceQRCode = string.Empty;
                            if (Model.PubVal.isInvoiceQRCode)
                            {
                                strInvoiceQRCode = Model.PubVal.WxSiteDomain + "/TcisByUrl/Openfp?parkingKey=" + Model.PubVal.ParkKey + "&orderNo=" + Tmodel.orderNo;
                            }
                            sendRobotData.data = new
                            {
                                licensePlate = CPH,
                                cardType = cardType,
                                stayTime = stayTime,
                                inTime = inCarTime,
                                outTime = outCarTime,
                                amount = decimal.Round(dTempSFJE, 2),
                                wxCode = "",
                                alipayCode = "",
                                cachePrice = dCashMoney.ToString("0.00"),
                                isRedEnvelopeChange = false,
                                changeAmount = 0,
                                redPackerAmount = "",
                                tempSFJE = listSFJERecords[0],
                                ysje = GetControlDetails.DecimalYSJE,
                                strInvoiceQRCode
                            };
                            CR.CR.SendMsgToRobot(Tmodel.iRobotHandle, sendRobotData);
                            LogManagement.WriteToFile(LoggerEnum.RobotLog, "机器人现金缴费不需要红包找零", LogLevel.Info);
                            // Exact payment: releases through PassProcessing with 12 as the first
                            // argument and zero change.
                            PassProcessing(12, true, true, 0);
                        }
                        else
                        {
                            // The change passed is total paid minus the first amount due, followed
                            // by the total paid. Item1 is success, Item2 is failure text appended
                            // to the robot message, and Item3 is the actual change paid, reported
                            // as redPackerAmount.
                            var tupleResult = RedPacketGiveCharge1(CPH, cardType, inCarTime, DiscountID, dCashMoney - listSFJERecords[0], DicRobotCashPaymentCacheMoney.Values.Sum());
                            if (tupleResult.Item1)
                            {
                                isRedPacketSuccess = true;
                                sendRobotData.msg = "缴费成功，执行红包找零结果成功";
                                sendRobotData.resultCode = 1;
                                string strInvoiceQRCode = string.Empty;
                                if (Model.PubVal.isInvoiceQRCode)
                                {
                                    strInvoiceQRCode = Model.PubVal.WxSiteDomain + "/TcisByUrl/Openfp?parkingKey=" + Model.PubVal.ParkKey + "&orderNo=" + Tmodel.orderNo;
                                }
                                sendRobotData.data = new
                                {
                                    licensePlate = CPH,
                                    cardType = cardType,
                                    stayTime = stayTime,
                                    inTime = inCarTime,
                                    outTime = outCarTime,
                                    amount = 0,
                                    wxCode = "",
                                    alipayCode = "",
                                    cachePrice = dCashMoney.ToString("0.00"),
                                    isRedEnvelopeChange = true,   //是否执行红包找零
                                    changeAmount = dCashMoney - listSFJERecords[0],   //应找零
                                    redPackerAmount = tupleResult.Item3,   //实际找零
                                    tempSFJE = listSFJERecords[0],
                                    ysje = GetControlDetails.DecimalYSJE,
                                    strInvoiceQRCode
                                };
                                CR.CR.SendMsgToRobot(Tmodel.iRobotHandle, sendRobotData);

                                // Unlike the exact-payment case, the change owed is passed as the
                                // last argument to PassProcessing.
                                PassProcessing(12, true, true, dCashMoney - listSFJERecords[0]);
                            }
                            else
                            {
                                //执行红包失败应该需要删除点之前异常的（多检查几次金额，主要是客户的红包余额不足）
                                int count = DicRobotCashPaymentCacheMoney.Count - 1;
                                // Undoes this note. It relies on the list and dictionary holding
                                // one entry per note, so dictionary Count - 1 is the list's last
                                // index. DecimalSFJE takes listSFJERecords.Last() before removal,
                                // which is the amount due recorded when this note arrived.
                                // DecimalCacheMoney drops by this note's cached amount, or by 0 if
                                // sKey is missing.
                                if (count >= 0)
                                {
                                    // The entry removed is the note added by this call, looked up
                                    // by its key.
                                    var item = new KeyValuePair<string, decimal>(sKey, DicRobotCashPaymentCacheMoney.TryGetValue(sKey, out decimal cachedMoney) ? cachedMoney : 0);
                                    //每次要删除本次的缴费金额，因为操作是失败的（但界面缴费信息需要及时展示上次缴费金额）
                                    GetControlDetails.DecimalCacheMoney -= item.Value;
                                    GetControlDetails.DecimalSFJE = listSFJERecords.Last();
                                    if (!DicRobotCashPaymentCacheMoney.TryRemove(item.Key, out _))
                                    {
                                        DicRobotCashPaymentCacheMoney.TryRemove(item.Key, out _);
                                    }
                                    listSFJERecords.RemoveAt(count);
                                }
                                sendRobotData.msg = "缴费成功，但执行红包找零失败" + tupleResult.Item2;
                                // resultCode 3 tells the robot the payment stands but change
                                // failed. The vehicle is not released.
                                sendRobotData.resultCode = 3;
                                CR.CR.SendMsgToRobot(Tmodel.iRobotHandle, sendRobotData);
                            }
                        }

                        //循环获取所有缴费记录
                        string cachePrice = string.Join<decimal>(",", DicRobotCashPaymentCacheMoney.Values);
                        string describe = "当前机器人纸币缴费金额历史：[" + cachePrice + "]元";
                        // After every branch, the remaining cached notes and the baseline amount
                        // are saved under key. If the list has been emptied, the current amount
                        // due is saved instead. Only the success of the save is logged.
                        int count1 = bll.AddBanknotePaymenCache(key, DicRobotCashPaymentCacheMoney.Values.Sum(), listSFJERecords.Count > 0 ? listSFJERecords[0] : GetControlDetails.DecimalSFJE, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), describe, inCarTime, 0, Tmodel.CardNo, Tmodel.orderNo, cachePrice);
                        LogManagement.WriteToFile(LoggerEnum.RobotLog, "[" + CPH + "]当前执行机器人多张纸币缴费，向数据库执行数据缓存结果:" + (count1 > 0 ? "成功" : "失败"), LogLevel.Info);
                    }
                    catch (Exception ex)
                    {
                        //执行笔数失败应该需要删除点之前异常的（多检查几次金额，主要是客户的红包余额不足）
                        int count = DicRobotCashPaymentCacheMoney.Count - 1;
                        if (count >= 0)
                        {
                            // Same rollback as a failed red packet, followed by the same save.
                            // Here cachePrice joins the key/value pairs rather than only the
                            // amounts, so the stored history text includes each note's key.
                            var item = new KeyValuePair<string, decimal>(sKey, DicRobotCashPaymentCacheMoney.TryGetValue(sKey, out decimal cachedMoney) ? cachedMoney : 0);
                            GetControlDetails.DecimalCacheMoney -= item.Value;
                            GetControlDetails.DecimalSFJE = listSFJERecords.Last();
                            if (!DicRobotCashPaymentCacheMoney.TryRemove(item.Key, out _))
                            {
                                DicRobotCashPaymentCacheMoney.TryRemove(item.Key, out _);
                            }
                            listSFJERecords.RemoveAt(count);
                            //循环获取所有缴费记录
                            string cachePrice = string.Join<KeyValuePair<string, decimal>>(",", DicRobotCashPaymentCacheMoney);
                            string describe = "当前机器人纸币缴费金额历史：[" + cachePrice + "]元";
                            int count1 = bll.AddBanknotePaymenCache(key, DicRobotCashPaymentCacheMoney.Values.Sum(), listSFJERecords.Count > 0 ? listSFJERecords[0] : GetControlDetails.DecimalSFJE, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), describe, inCarTime, 0, Tmodel.CardNo, Tmodel.orderNo, cachePrice);
                            LogManagement.WriteToFile(LoggerEnum.RobotLog, "[" + CPH + "]当前执行机器人多张纸币缴费，向数据库执行数据缓存结果:" + (count1 > 0 ? "成功" : "失败"), LogLevel.Info);
                        }
                        // The robot is told the note failed with resultCode 0 and no data payload.
                        sendRobotData.resultCode = 0;
                        CR.CR.SendMsgToRobot(Tmodel.iRobotHandle, sendRobotData);
                        LogManagement.WriteToFile("[" + CPH + "]机器人多纸币缴费失败", LogLevel.Error, ex);
                    }
                    finally
                    {
                        // Hides the loading panel on the form's context after any outcome, unless
                        // the form is closing.
                        if (!isCloseForm)
                        {
                            Context.Send((o) =>
                            {
                                pnlLoading.Visible = false;
                            }, null);
                        }
                    }
                }
                else
                {
                    //执行差值
                    decimal decimalJE = DicRobotCashPaymentCacheMoney.Values.Sum() - listSFJERecords[0];
                    // decimalJE is the total paid minus the first amount due. Example: due 15,
                    // paid 20 gives 5 change by red packet; paid 15 gives 0 and a release with no
                    // change. The type is CashPaymentOnlyOpen when the card number equals the
                    // plate, otherwise CashPayment.
                    SendRobotData sendRobotData = new SendRobotData()
                    {
                        resultCode = 0,
                        type = Tmodel.CardNo == CPH ? RobotType.CashPaymentOnlyOpen.ToString() : RobotType.CashPayment.ToString(),
                    };
                    try
                    {
                        // Any total at or below the baseline counts as no change owed and releases
                        // through PassProcessing with 10 and zero change.
                        if (decimalJE <= 0)
                        {
                            sendRobotData.resultCode = 1;
                            string strInvoiceQRCode = string.Empty;
                            if (Model.PubVal.isInvoiceQRCode)
                            {
                                strInvoiceQRCode = Model.PubVal.WxSiteDomain + "/TcisByUrl/Openfp?parkingKey=" + Model.PubVal.ParkKey + "&orderNo=" + Tmodel.orderNo;
                            }
                            sendRobotData.data = new
                            {
                                licensePlate = CPH,
                                cardType = cardType,
                                stayTime = stayTime,
                                inTime = inCarTime,
                                outTime = outCarTime,
                                operatorTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                                tempSFJE = GetControlDetails.DecimalSFJE,
                                ysje = GetControlDetails.DecimalYSJE,
                                isRedEnvelopeChange = false,   //是否执行红包找零
                                changeAmount = 0,   //应找零
                                strInvoiceQRCode
                            };
                            CR.CR.SendMsgToRobot(Tmodel.iRobotHandle, sendRobotData);
                            PassProcessing(10, true, true, 0);
                            LogManagement.WriteToFile(LoggerEnum.RobotLog, "机器人现金缴费不需要红包找零", LogLevel.Info);
                        }
                        else
                        {
                            // The change requested equals decimalJE, and the total paid is passed
                            // alongside it.
                            var tupleResult = RedPacketGiveCharge1(CPH, cardType, inCarTime, DiscountID, decimalJE, DicRobotCashPaymentCacheMoney.Values.Sum());
                            if (tupleResult.Item1)
                            {
                                isRedPacketSuccess = true;
                                sendRobotData.resultCode = 1;
                                DataTable carInTicketsInfo = bll.GetCarInTicketsInfo();
                                string strInvoiceQRCode = string.Empty;
                                if (Model.PubVal.isInvoiceQRCode)
                                {
                                    strInvoiceQRCode = Model.PubVal.WxSiteDomain + "/TcisByUrl/Openfp?parkingKey=" + Model.PubVal.ParkKey + "&orderNo=" + Tmodel.orderNo;
                                }
                                sendRobotData.data = new
                                {
                                    licensePlate = CPH,
                                    cardType = cardType,
                                    stayTime = stayTime,
                                    inTime = inCarTime,
                                    outTime = outCarTime,
                                    operatorTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                                    tempSFJE = GetControlDetails.DecimalSFJE,
                                    ysje = GetControlDetails.DecimalYSJE,
                                    isRedEnvelopeChange = true,   //是否执行红包找零
                                    changeAmount = decimalJE,   //应找零
                                    redPackerAmount = tupleResult.Item3,   //实际找零
                                    strInvoiceQRCode
                                };
                                CR.CR.SendMsgToRobot(Tmodel.iRobotHandle, sendRobotData);
                                // The release here passes 0 as the last argument even though
                                // change was paid, unlike the path that passes 12.
                                PassProcessing(10, true, true, 0);
                            }
                            else
                            {
                                //执行红包失败应该需要删除点之前异常的（多检查几次金额，主要是客户的红包余额不足）
                                int count = DicRobotCashPaymentCacheMoney.Count - 1;
                                // Same rollback of this note as in the 1316/1317 flow: the cached
                                // amount is subtracted, the amount due is restored, and the latest
                                // entries are removed.
                                if (count >= 0)
                                {
                                    var item = new KeyValuePair<string, decimal>(sKey, DicRobotCashPaymentCacheMoney.TryGetValue(sKey, out decimal cachedMoney) ? cachedMoney : 0);
                                    //每次要删除本次的缴费金额，因为操作是失败的（但界面缴费信息需要及时展示上次缴费金额）
                                    GetControlDetails.DecimalCacheMoney -= item.Value;
                                    GetControlDetails.DecimalSFJE = listSFJERecords.Last();
                                    if (!DicRobotCashPaymentCacheMoney.TryRemove(item.Key, out _))
                                    {
                                        DicRobotCashPaymentCacheMoney.TryRemove(item.Key, out _);
                                    }
                                    listSFJERecords.RemoveAt(count);
                                }
                                // The failure is reported with the change that was owed; the
                                // vehicle is not released.
                                SendRedGiveFailByRobot(decimalJE, CPH, cardType, stayTime, inCarTime, outCarTime, sendRobotData);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        //执行笔数失败应该需要删除点之前异常的（多检查几次金额，主要是客户的红包余额不足）
                        int count = DicRobotCashPaymentCacheMoney.Count - 1;
                        if (count >= 0)
                        {
                            var item = new KeyValuePair<string, decimal>(sKey, DicRobotCashPaymentCacheMoney.TryGetValue(sKey, out decimal cachedMoney) ? cachedMoney : 0);
                            GetControlDetails.DecimalCacheMoney -= item.Value;
                            GetControlDetails.DecimalSFJE = listSFJERecords.Last();
                            if (!DicRobotCashPaymentCacheMoney.TryRemove(item.Key, out _))
                            {
                                DicRobotCashPaymentCacheMoney.TryRemove(item.Key, out _);
                            }
                            listSFJERecords.RemoveAt(count);
                        }
                        // An exception gets the same rollback and the same robot failure report as
                        // a failed red packet, and is then logged.
                        SendRedGiveFailByRobot(decimalJE, CPH, cardType, stayTime, inCarTime, outCarTime, sendRobotData);
                        LogManagement.WriteToFile("[" + CPH + "]机器人现金红包找零失败", LogLevel.Error, ex);
                    }
                    finally
                    {
                        if (!isCloseForm)
                        {
                            Context.Send((o) =>
                            {
                                pnlLoading.Visible = false;
                            }, null);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Covers steps outside the inner try blocks. It only logs and sends nothing to the
                // robot.
                LogManagement.WriteToFile("机器人纸币收费异常" + GetControlDetails.LblCPH.Text + "/" + Tmodel.CPH, LogLevel.Error, ex);
            }
            finally
            {
                // Runs after every outcome while the form still exists. It marks this channel's
                // banknote entry at Tmodel.modulus with this window's handle and false.
                if (!this.IsDisposed)
                {
                    CR.PubVal.tupleBanknotePaymentStatus[Tmodel.modulus] = new Tuple<IntPtr, bool>(this.Handle, false);
                }
            }
        }
    }
}
