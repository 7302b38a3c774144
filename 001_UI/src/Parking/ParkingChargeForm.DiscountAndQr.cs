/*
 * Handles the exit side of the parking charge window: it records the vehicle's exit, requests and
 * withdraws payment QR codes, opens the gate, and loads and applies discounts. All methods read
 * the shared `Tmodel` record and the `GetControlDetails` values, which hold the plate, card type
 * and amounts due. `GetListPostPayQR` first calls `QRWithdrawal` so earlier codes are closed
 * before new ones are requested. Both methods share `dicQRcode` and `OrderCollections`.
 * `NoInRecordOpenBrake` writes the exit through `JJcUpdateStore`, then opens the gate through
 * `SendOpenBrake`, then closes the form. `LoadDiscountInfo` fills `DiscountInfoList`, and
 * `GetDiscountMoney` and `GetFreeTime` compute reduced fees and free-time overlap.
 */
using System;


using System.Collections.Concurrent;

using System.Collections.Generic;

using System.Data;

using System.IO;

using System.Linq;

using System.Net;

using System.Threading;

using System.Windows.Forms;



using DevComponents.DotNetBar;



using Newtonsoft.Json;



using BLL;



using UI.CR;


using UI.TempModel;



using Model;

namespace UI.Parking

{
    /// <summary>

    /// 停车收费窗口

    /// </summary>
    public partial class ParkingChargeForm : Form

    {

        #region 全局变量定义

        //按照类型显示车牌颜色

        private string GetCPHColor()

        {

            // Maps the plate colour code in `Tmodel.iCPHColor` to a display name: 0 to 5 each have
            // a name, and any other value falls to the same "未知" text as 0.
            switch (Tmodel.iCPHColor)

            {

                case 0: return "未知";

                case 1: return "蓝色";

                case 2: return "黄色";

                case 3: return "白色";

                case 4: return "黑色";

                case 5: return "绿色";

                default: return "未知";

            }

        }



        #endregion



        #region 执行函数



        /// <summary>
        /// Runs on a background delegate so the caller is not blocked by controller I/O. The hex
        /// command string is framed with a length prefix and a trailing checksum before it is sent
        /// to the controller of channel `iIndex`.
        /// </summary>
        private void SendVioce(string strCmd, int iIndex)

        {

            Action m = () =>

            {

                // Commands of zero or one character are silently dropped and nothing is sent.
                if (strCmd.Length > 1)

                {



                    string sCmd = "";

                    sCmd = strCmd;

                    // The length is taken before the checksum is appended, so it counts only
                    // payload bytes (two hex characters each). For example, "A1B2" gives 2.
                    int iLen = sCmd.Length / 2;

                    // Appends the value `YHXY` returns for the payload, formatted as two hex
                    // digits.
                    sCmd += (UI.CR.CR.YHXY(sCmd)).ToString("X2");

                    // Prefixes the byte count, so "A1B2" becomes "02A1B2" followed by the two
                    // checksum digits.
                    sCmd = iLen.ToString("X2") + sCmd;

                    // Sends through the serial handle, using the controller ID, IP and protocol
                    // configured for the chosen channel.
                    UI.CR.SendVoice.LoadLsNoX2010znykt(null, Model.PubVal.Channels[iIndex].iCtrlID, Model.PubVal.Channels[iIndex].sIP, 61, 114, sCmd, m_nSerialHandle, Model.PubVal.Channels[iIndex].iXieYi);

                }

            };

            // Fire-and-forget: the callback only calls `EndInvoke` to complete the call, and any
            // result is discarded.
            m.BeginInvoke(c => m.EndInvoke(c), null);



        }



        /// <summary>
        /// Builds one exit record from the current vehicle, the selected channel (`modulus` indexes
        /// `PubVal.Channels`) and the amounts shown on screen. It writes the record to the normal
        /// exit store, to the temporary-car store, or to both. `sOutInfo` is appended to the
        /// channel name to mark how the gate was opened.
        /// </summary>
        private void JJcUpdateStore(int modulus, string sOutInfo = "", string strInGateName = "", decimal deciBalance = 0, bool isAddTemporaryCarOutRecord = false)

        {

            // The plate shown on the form takes precedence over `Tmodel.CPH`; the stored plate is
            // used only when the label is empty. Both charge and fee time are stamped with the
            // current time.
            OutNameModel outname = new OutNameModel() {

                CardNO = Tmodel.CardNo,

                CPH = string.IsNullOrEmpty(GetControlDetails.LblCPH.Text) ? Tmodel.CPH : GetControlDetails.LblCPH.Text,

                CardType = UI.CR.CR.GetCardType(GetControlDetails.StrCardType, 0),

                InTime = Convert.ToDateTime(Tmodel.inDateTime),

                OutTime = Convert.ToDateTime(Tmodel.outDateTime),

                OutGateName = Model.PubVal.Channels[modulus].sInOutName + sOutInfo,

                OutOperator = Model.PubVal.sUserName,

                OutOperatorCard = Model.PubVal.sUserCard,

                SFJE = GetControlDetails.DecimalSFJE,

                YSJE = GetControlDetails.DecimalYSJE,

                Balance = deciBalance,

                SFTime = DateTime.Now,

                OvertimeSFTime = DateTime.Now,

                OutPic = Tmodel.OutPic,

                ZJPic = ParkingMonitoring.File,

                InOut = Model.PubVal.Channels[modulus].iInOut,

                BigSmall = Model.PubVal.Channels[modulus].iBigSmall,

                Temp4 = Tmodel.Temp4,

                InGateName = strInGateName,

                Temp5 = PayTypeUtil.GetEnumDescription(GetPayType)

            };



            // With no entry record, the plate comes from the exit plate label instead, replacing
            // the value chosen above.
            if (strInGateName == "无入场记录")

            {

                outname.CPH = lblOutCPH.Text;

            }

            // When `isAddTemporaryCarOutRecord` is true, the regular exit record is skipped.
            if (!isAddTemporaryCarOutRecord)

            {

                bll.AddOutName_New(outname, 20);

            }



            // This depends on the form field `isNoInRecord`, not on a parameter, so both inserts
            // can run for the same exit. The order number is attached only for the temporary-car
            // table.
            if (isNoInRecord)

            {

                outname.OrderNO = Tmodel.orderNo;

                bll.AddTemporaryCarOutRecord(outname);

            }

        }

        /// <summary>

        /// 堵塞推送微信二维码线程，造成费用与二维码对不上，用独立线程执行

        /// </summary>
        private List<string> GetListPostPayQR(int iPayType = -1)

        {

            // Earlier codes are withdrawn first so that a stale code for an old amount is not left
            // payable alongside the new one.
            QRWithdrawal();

            // `icount` allows up to six attempts in total. On each failure the log shows attempt
            // number 6 - icount, so the first failure logs 1 and the last logs 6. The
            // post-decrement then lets the loop continue while the count was still above zero.
            int icount = 5;

            while (true)

            {

                isQRInternetConn = true;

                try

                {

                    int index = -1;

                    // With no payment type selected in the combo box, the configured default
                    // `bSMPaymentOrderFlag` is used. An explicit `iPayType` argument overrides
                    // both.
                    index = GetControlDetails.ComboxPaymentTypes.SelectedIndex == -1 ? UI.CR.PubVal.bSMPaymentOrderFlag : GetControlDetails.ComboxPaymentTypes.SelectedIndex;

                    if (iPayType != -1)

                        index = iPayType;



                    // The request uses the amount actually charged, with two decimals, plus the
                    // entry time, plate and order number. The returned dictionary maps a channel
                    // key to a pair of (payment order number, QR content).
                    string strCPH = string.IsNullOrEmpty(GetControlDetails.LblCPH.Text) ? Tmodel.CPH : GetControlDetails.LblCPH.Text;



                    dicQRcode = UI.CR.CR.SMUrl(index, GetControlDetails.DecimalSFJE.ToString("0.00"), Convert.ToDateTime(Tmodel.inDateTime),strCPH, Tmodel.orderNo);

                    break;



                }

                catch (WebException ex)

                {

                    isQRInternetConn = false;



                    LogManagement.WriteToFile(string.Format("第{0}次获取支付二维码超时", 6 - icount), LogLevel.Error, ex);

                    // The network flag is reset to true at the top of each retry, so after the
                    // loop it reflects only the last attempt.
                    if (icount-- > 0)

                    {

                        continue;

                    }

                }

                catch (Exception ex)

                {



                    LogManagement.WriteToFile(string.Format(@"第{0}次获取支付二维码异常", 6 - icount), LogLevel.Error, ex);



                    if (icount-- > 0)

                        continue;

                }

                // Reached after the final failed attempt. `dicQRcode` then still holds whatever
                // `QRWithdrawal` left in it.
                break;

            }



            // The list always has five entries in fixed order: WeChat, Alipay, CMB, CCB, ICBC. An
            // empty string stands for each channel the server did not return, so callers can index
            // by position.
            List<string> lstPay = new List<string>();

            KeyValuePair<string, string> kvpWX;

            KeyValuePair<string, string> kvpZFB;

            KeyValuePair<string, string> kvpCMB;

            KeyValuePair<string, string> kvpCCB;

            KeyValuePair<string, string> kvpICBC;

            // Each returned code is also registered in `OrderCollections`, marked for checking,
            // with query status "-1" and the charged amount, so its payment state can be tracked
            // later.
            if (dicQRcode.TryGetValue("WeChatPay", out kvpWX))

            {

                lstPay.Add(kvpWX.Value);

                OrderCollections.Add(new OrderCollectionInformation

                {

                    IsCheck = true,

                    OrderSource = 1,

                    PaymentAmount = GetControlDetails.DecimalSFJE,

                    PaymentOrder = kvpWX.Key,

                    PayQRCode = kvpWX.Value,

                    PayType = EnumPayType.OfflineWX,

                    QueryStatus = "-1",

                });

            }

            else { lstPay.Add(""); }

            if (dicQRcode.TryGetValue("AlipayPay", out kvpZFB))

            {

                lstPay.Add(kvpZFB.Value);

                OrderCollections.Add(new OrderCollectionInformation

                {

                    IsCheck = true,

                    OrderSource = 1,

                    PaymentAmount = GetControlDetails.DecimalSFJE,

                    PaymentOrder = kvpZFB.Key,

                    PayQRCode = kvpZFB.Value,

                    PayType = EnumPayType.OfflineAllipay,

                    QueryStatus = "-1"

                });

            }

            else { lstPay.Add(""); }

            if (dicQRcode.TryGetValue("CMBPay", out kvpCMB))

            {

                lstPay.Add(kvpCMB.Value);

                OrderCollections.Add(new OrderCollectionInformation

                {

                    IsCheck = true,

                    OrderSource = 1,

                    PaymentAmount = GetControlDetails.DecimalSFJE,

                    PaymentOrder = kvpCMB.Key,

                    PayQRCode = kvpCMB.Value,

                    PayType = EnumPayType.CMBPay,

                    QueryStatus = "-1"

                });

            }

            else { lstPay.Add(""); }

            if (dicQRcode.TryGetValue("CCBPay", out kvpCCB))

            {

                lstPay.Add(kvpCCB.Value);

                OrderCollections.Add(new OrderCollectionInformation

                {

                    IsCheck = true,

                    OrderSource = 1,

                    PaymentAmount = GetControlDetails.DecimalSFJE,

                    PaymentOrder = kvpCCB.Key,

                    PayQRCode = kvpCCB.Value,

                    PayType = EnumPayType.CCBPay,

                    QueryStatus = "-1"

                });

            }

            else { lstPay.Add(""); }

            if (dicQRcode.TryGetValue("ICBC", out kvpICBC))

            {

                lstPay.Add(kvpICBC.Value);

                OrderCollections.Add(new OrderCollectionInformation

                {

                    IsCheck = true,

                    OrderSource = 1,

                    PaymentAmount = GetControlDetails.DecimalSFJE,

                    PaymentOrder = kvpICBC.Key,

                    PayQRCode = kvpICBC.Value,

                    PayType = EnumPayType.ICBCPay,

                    QueryStatus = "-1"

                });

            }

            else { lstPay.Add(""); }

            return lstPay;

        }

        /// <summary>

        /// 微信和支付宝不使用的情况下撤单

        /// </summary>
        private void QRWithdrawal()

        {

            // Tries to cancel outstanding WeChat, Alipay and CCB orders held in `dicQRcode`. A key
            // is removed only when the cancel call returns "Success", so failed channels are
            // retried on the next pass.
            int iQRWithdrawalcount = 5;

            // The post-decrement from 5 allows at most six passes. The loop ends early once the
            // dictionary is empty. CMBPay and ICBC keys are never cancelled here, so while one of
            // them is present all six passes run.
            while ((null != dicQRcode && dicQRcode.Count > 0) && iQRWithdrawalcount-- >= 0)

            {

                //获取微信支付在线参数，如果开启在线支付需要执行撤单

                try

                {

                    if (dicQRcode.ContainsKey("WeChatPay"))

                    {

                        string strWXRevocationResult = UI.CR.CR.Revocation(0, dicQRcode["WeChatPay"].Key);

                        if (strWXRevocationResult == "Success")

                        {

                            // The matching order record is marked as no longer needing a status
                            // check.
                            OrderCollectionInformation m = OrderCollections.First(s => s.PaymentOrder == dicQRcode["WeChatPay"].Key);

                            if (null != m)

                            {

                                m.IsCheck = false;

                            }

                            LogManagement.WriteToFile(Tmodel.CPH + "-关闭微信支付二维码[" + dicQRcode["WeChatPay"].Key + "]成功!", LogLevel.Info, null);

                            // Removing the key stops later passes from cancelling the same order
                            // again.
                            dicQRcode.Remove("WeChatPay");

                        }

                    }

                }

                catch (Exception ex)

                {

                    LogManagement.WriteToFile(LoggerEnum.WeChatLog, "车牌[" + GetControlDetails.LblCPH.Text + "]执行微信扫码支付撤单操作过程异常", LogLevel.Error, ex);

                }



                //支付宝

                try

                {

                    if (dicQRcode.ContainsKey("AlipayPay"))

                    {

                        string strZFBRevocationResult = UI.CR.CR.Revocation(1, dicQRcode["AlipayPay"].Key);

                        if (strZFBRevocationResult == "Success")

                        {

                            OrderCollectionInformation m = OrderCollections.First(s => s.PaymentOrder == dicQRcode["AlipayPay"].Key);

                            if (null != m)

                            {

                                m.IsCheck = false;

                            }

                            LogManagement.WriteToFile(Tmodel.CPH + "-关闭支付宝支付二维码[" + dicQRcode["AlipayPay"].Key + "]成功!", LogLevel.Info, null);

                            dicQRcode.Remove("AlipayPay");

                        }

                    }

                }

                catch (Exception ex)

                {

                    LogManagement.WriteToFile(LoggerEnum.AlipayLog, "车牌[" + GetControlDetails.LblCPH.Text + "]执行支付宝扫码支付撤单操作过程异常", LogLevel.Error, ex);

                }



                //建行

                try

                {

                    if (dicQRcode.ContainsKey("CCBPay"))

                    {

                        string strCCBRevocationResult = UI.CR.CR.Revocation(3, dicQRcode["CCBPay"].Key);

                        if (strCCBRevocationResult == "Success")

                        {

                            OrderCollectionInformation m = OrderCollections.First(s => s.PaymentOrder == dicQRcode["CCBPay"].Key);

                            if (null != m)

                            {

                                m.IsCheck = false;

                            }

                            LogManagement.WriteToFile(Tmodel.CPH + "-关闭建行支付二维码[" + dicQRcode["CCBPay"].Key + "]成功!", LogLevel.Info, null);

                            dicQRcode.Remove("CCBPay");

                        }

                    }

                }

                catch (Exception ex)

                {

                    LogManagement.WriteToFile(LoggerEnum.CCBLog, "车牌[" + GetControlDetails.LblCPH.Text + "]执行建行扫码支付撤单操作过程异常", LogLevel.Error, ex);

                }

            }

            // After all passes the counter is -2, so any entries still present are dropped without
            // being cancelled. This leaves the dictionary empty for the next request.
            if (null != dicQRcode && dicQRcode.Count > 0 && !(iQRWithdrawalcount > 0))

            {

                dicQRcode.Clear();

            }

        }

        /// <summary>

        /// 无入场记录放行

        /// </summary>
        private void NoInRecordOpenBrake(bool isAuto = false, bool isOpenBrake = true)

        {

            try

            {

                // Writes the exit record first, labelled by whether the gate was opened
                // automatically or by hand, with a zero balance and the "无入场记录" entry gate name.
                JJcUpdateStore(Tmodel.modulus, isAuto ? "-自动开闸" : "-人工开闸", "无入场记录", 0, false);



                if (Model.PubVal.bCloudPark)

                {

                    // Cloud uploads happen only for channels whose `iBigSmall` is 0. The plate is
                    // used as the card number when present, otherwise the card number is used.
                    if (Model.PubVal.Channels[Tmodel.modulus].iBigSmall == 0)

                    {

                        string cardNo = !string.IsNullOrEmpty(Tmodel.CPH) ? Tmodel.CPH : Tmodel.CardNo;

                        string cardType = CR.CR.CardTypeConvert(CR.CR.GetCardType(Tmodel.CardType, 0));



                        // A payment order is uploaded only when money was charged and
                        // `iUploadPayRecord` is still 0. If no payment order number exists yet, a
                        // cash-type number is generated and kept in `strPaymentOrder`.
                        if (GetControlDetails.DecimalSFJE > 0 && iUploadPayRecord == 0)

                        {

                            if (string.IsNullOrEmpty(strPaymentOrder))

                            {

                                strPaymentOrder = CR.CR.GenerateOutTradeNo(EnumPayType.OfflineCash);

                            }

                            bll.addzh_PayOrder(strPaymentOrder, Tmodel.orderNo, cardNo, cardType, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), GetControlDetails.DecimalSFJE.ToString("0.00"),

                                Convert.ToDateTime(Tmodel.inDateTime).ToString("yyyy-MM-dd HH:mm:ss"), ((int)GetPayType).ToString(), "", "", 0, GetControlDetails.DecimalYSJE, 0);

                        }



                        string je = GetControlDetails.DecimalSFJE.ToString();

                        // For an automatic release after a successful payment, the reported amount
                        // is the configured no-record fee rather than the amount on screen.
                        if (isPaySuccessful && isAuto)

                        {

                            je = CR.PubVal.NoRecordSF.ToString("0.00");

                        }

                        // The exit is uploaded under the order number prefixed with "YC", together
                        // with the entry time.
                        bll.addzh_outCar("YC" + Tmodel.orderNo, cardNo, cardType, Tmodel.outDateTime, Model.PubVal.Channels[Tmodel.modulus].sInOutName, Model.PubVal.sUserName, Tmodel.OutPic, je, "0", "0",

                            0, "1", "", Tmodel.inDateTime);

                    }



                }



                // On the UI thread, the form is hidden at once and the gate is opened on a
                // background delegate so the window can close without waiting for the relay
                // retries. Its failure is only logged.
                if (InvokeRequired == false)

                {

                    Visible = false;

                    // `isOpenBrake` is passed for both arguments, so the exit announcement is
                    // played only when the gate is also being opened.
                    Func<bool> func = () =>

                    {

                        //3.尝试开闸

                        try

                        {

                            return SendOpenBrake(isOpenBrake, isOpenBrake);

                        }

                        catch (Exception ex)

                        {

                            LogManagement.WriteToFile(LoggerEnum.MainWarnLog, "[" + Tmodel.CPH + "]执行开闸错作异常:" + ex.StackTrace.ToString(), LogLevel.Info, null);

                            return false;

                        }

                    };

                    func.BeginInvoke(p =>

                    {

                        try

                        {

                            //这里返回的结果不是页面传递的参数

                            if (!func.EndInvoke(p))

                            {

                                LogManagement.WriteToFile("无入场记录放行执行开闸不成功", LogLevel.Warn);

                            }

                        }

                        catch (Exception ex)

                        {

                            LogManagement.WriteToFile(LoggerEnum.MainWarnLog, "[" + Tmodel.CPH + "]执行开闸错作异常:" + ex.StackTrace.ToString(), LogLevel.Info, null);

                        }

                    }, null);

                    // Notifies the main window through `BinDataHandler` and shows the paid
                    // message. `isManualClose` is set before `Close` so closing is treated as
                    // deliberate.
                    BinDataHandler.Invoke(new List<string>() { "TmpA", Tmodel.CPH, GetControlDetails.DecimalYSJE.ToString("0.00"), Tmodel.modulus.ToString() });

                    DisplayInformation.Invoke("[" + Tmodel.CPH + "]已[" + PayTypeUtil.GetEnumDescription(GetPayType) + "]缴费成功！");



                    isManualClose = true;

                    Close();

                }

                else

                {

                    // Off the UI thread, form changes are marshalled through `Context.Send`. The
                    // gate is opened synchronously on the calling thread, between hiding the form
                    // and closing it.
                    Context.Send(o => Visible = false, null);



                    //3.尝试开闸

                    if (SendOpenBrake(isOpenBrake, isOpenBrake) == false)

                    {

                        LogManagement.WriteToFile("无入场记录放行执行开闸不成功", LogLevel.Warn);

                    }



                    Context.Send(o =>

                    {

                        BinDataHandler.Invoke(new List<string>() { "TmpA", Tmodel.CPH, GetControlDetails.DecimalYSJE.ToString("0.00"), Tmodel.modulus.ToString() });

                        DisplayInformation.Invoke("[" + Tmodel.CPH + "]已[" + PayTypeUtil.GetEnumDescription(GetPayType) + "]缴费成功！");



                        isManualClose = true;

                        Close();

                    }, null);

                }

            }

            catch (Exception ex)

            {

                LogManagement.WriteToFile("无入场记录放行执行过程异常", LogLevel.Error, ex);

            }

        }



        /// <summary>

        /// 发送开闸指令(继电器)

        /// </summary>
        /// <param name="isOpenBrake">true：发送开闸指令，false：有需要语音播报时不执行开闸</param> 
        private bool SendOpenBrake(bool isOpenBrake = true, bool isPlayCtrlVoice = true)

        {

            // Returns whether the relay confirmed opening. When `isOpenBrake` is false, no open
            // command is sent and the method returns false even though the announcements below
            // still run.
            try

            {



                #region 语音开闸指令

                bool IsRelayStaus = false;

                if (isOpenBrake)

                {

                    // Up to five open attempts, 200 ms apart. A reply of "0" counts as success and
                    // stops the retries.
                    for (int i = 0; i <= 4; i++)

                    {

                        var strInfo = UI.CR.SendVoice.SendOpen(null, Model.PubVal.Channels[Tmodel.modulus].iCtrlID, Model.PubVal.Channels[Tmodel.modulus].sIP, 12, 5,

                                            m_hLPRClient, Model.PubVal.Channels[Tmodel.modulus].iXieYi);

                        if (strInfo == "0")

                        {

                            IsRelayStaus = true;

                            break;

                        }

                        Thread.Sleep(200);

                    }

                }



                if (!IsRelayStaus & isOpenBrake)

                {

                    LogManagement.WriteToFile("车辆[" + Tmodel.CPH + "]出场需开闸，但执行开闸操作不成功！", LogLevel.Warn);

                }

                #endregion



                // Announcements run only after a confirmed open, or when no open was requested, so
                // a failed open is not announced as a release.
                if ((isOpenBrake && IsRelayStaus) || !isOpenBrake)

                {



                    #region 语音LED播报

                    if (isPlayCtrlVoice)

                    {



                        //开闸成功播报

                        if (Model.PubVal.bOut485)

                        {

                            // A short pause is inserted when RS485 output is enabled.
                            Thread.Sleep(30);

                        }



                        // The LED or sound command is built from the `byteLSXY` row selected by
                        // `iLSIndex`.
                        string sLedStr = UI.CR.CR.LedSound_New(Model.PubVal.byteLSXY[Model.PubVal.iLSIndex, 3], "FFFF");



                        UI.CR.SendVoice.ShowLed55(null, Model.PubVal.Channels[Tmodel.modulus].iCtrlID, Model.PubVal.Channels[Tmodel.modulus].sIP, m_nSerialHandle,

                            Model.PubVal.Channels[Tmodel.modulus].iXieYi);

                    }

                    #endregion



                    #region 机器人播报

                    // The robot screen message is skipped when no robot handle is set or the
                    // red-packet flow has succeeded.
                    if (Model.PubVal.bCouldWxScan && Model.PubVal.IsEnableRobot)

                    {

                        if (Tmodel.iRobotHandle > 0 && !isRedPacketSuccess)

                        {

                            SendRobotData srd = new SendRobotData();

                            srd.type = RobotType.ShowScreenShop.ToString();

                            UI.CR.CR.SendMsgToRobot(Tmodel.iRobotHandle, srd);

                        }

                    }

                    #endregion



                    #region 通道机关闭支付二维码

                    // For paper-ticket channels without a screen, the channel machine at the
                    // channel's Android IP is told to close its payment QR code. The command is
                    // sent only while that client's TCP connection is up.
                    if (Model.PubVal.bCouldWxScan && Model.PubVal.bIsEnablePaper && !Model.PubVal.bIsShowScreen)

                    {

                        if (UI.CR.PubVal.ChannelMachineClients.ContainsKey(Model.PubVal.Channels[Tmodel.modulus].AndroidIP) && UI.CR.PubVal.ChannelMachineClients[Model.PubVal.Channels[Tmodel.modulus].AndroidIP].TcpClient.Connected)

                        {

                            TCPInterface.CloseModel cm = new TCPInterface.CloseModel()

                            {

                                FlowNumber = Tmodel.FlowNumber

                            };

                            string json = Newtonsoft.Json.JsonConvert.SerializeObject(cm);

                            byte[] data = System.Text.Encoding.UTF8.GetBytes(json);

                            // The close request carries only the flow number, serialized as JSON
                            // and sent in UTF-8 inside a server-to-client package.
                            TCPInterface.TCPPackage package = new UI.TCPInterface.TCPPackage(TCPInterface.TCPCommandType.关闭支付二维码, TCPInterface.DirectionType.ServerToClient, data);

                            byte[] bs = TCPInterface.TCPPackage.GetBytes(package);

                            UI.CR.PubVal.ChannelMachineTcpServer.Send(UI.CR.PubVal.ChannelMachineClients[Model.PubVal.Channels[Tmodel.modulus].AndroidIP], bs, null);

                            LogManagement.WriteToFile(LoggerEnum.ChannelMachineLog, "纸票通道机关闭支付二维码并播报出场语音：" + json, LogLevel.Info);

                        }

                    }

                    #endregion

                    #region 省外的摄像头，不播报出场语音（支付宝提供的摄像头）
                    else if (UI.CR.PubVal.bSMPayment == true && UI.CR.PubVal.bSMPaymentOrder) {

                        // This branch runs only when the paper-ticket condition above is false and
                        // scan payment ordering is enabled. It then sends an HTTP GET to the
                        // channel's Android IP when one is configured and no screen is in use.
                        if (!Model.PubVal.bIsShowScreen && Model.PubVal.Channels[Tmodel.modulus].AndroidIP.Trim().Length >0)
                        {
                            string MD5Key = CR.HttpHelper.md5_Encode("znykt");

                            CR.HttpHelper.HttpGet("AdPlayback?Key=" + MD5Key, Model.PubVal.Channels[Tmodel.modulus].AndroidIP);
                        }

                    }
                    #endregion

                }

                // In the exception path the method also returns false, so callers cannot tell a
                // thrown error from a relay that never answered.
                return IsRelayStaus;

            }

            catch (Exception ex)

            {

                LogManagement.WriteToFile(Tmodel.CPH + "收费窗口执行开闸操作过程异常", LogLevel.Error, ex);

                return false;

            }

        }



        #region 优惠数据加载拼接

        /// <summary>
        /// Rebuilds `DiscountInfoList` from two sources. Local rows get Category 0, and cloud
        /// coupons for the current plate get Category 1, the cloud coupons only when cloud parking
        /// is on. A "不使用优惠卷" entry is appended only when at least one real offer exists.
        /// </summary>
        private void LoadDiscountInfo()

        {

            if (DiscountInfoList.Count > 0)

            {

                DiscountInfoList.Clear();

            }

            DataTable dtDiscount = bll.GetJiHaoDZ();

            if (null != dtDiscount && dtDiscount.Rows.Count > 0)

            {

                for (int i = 0; i < dtDiscount.Rows.Count; i++)

                {

                    string strType = Convert.ToString(dtDiscount.Rows[i]["Manner"]);

                    decimal deciDiscount = Convert.ToDecimal(dtDiscount.Rows[i]["Favorable"]);

                    string strDesc = Convert.ToString(dtDiscount.Rows[i]["Address"]);

                    string strCtrlNumber = Convert.ToString(dtDiscount.Rows[i]["CtrlNumber"]);



                    string strInfo = string.Empty;

                    // Hour offers are shown in whole minutes: 1.5 hours becomes "90 分钟", and the
                    // fraction of a minute is truncated. `DiscountValue` keeps the hour figure.
                    if (strType == "小时")

                    {

                        strInfo = $"{strDesc} 优惠时间：{(int)(deciDiscount * 60)} 分钟";

                    }

                    else if (strType == "元")

                    {

                        strInfo = $"{strDesc} 减免金额：{deciDiscount.ToString("0.00")} 元";

                    }

                    else

                    {

                        strInfo = strDesc;

                    }

                    // `DiscountDetails` keeps the raw row fields as JSON alongside the formatted
                    // description.
                    DiscountInfo di = new DiscountInfo()

                    {

                        DiscountID = strCtrlNumber,

                        DiscountDesc = strInfo,

                        Category = 0,

                        DiscountValue = deciDiscount,

                        DiscountDetails = JsonConvert.SerializeObject(new { gg = strType, value = deciDiscount, desc = strDesc, ctr = strCtrlNumber }),

                        DiscountType = strType

                    };

                    DiscountInfoList.Add(di);



                }

            }

            // Coupons are loaded into `StCoupon`, which is cleared first, as well as into the
            // shared discount list.
            if (Model.PubVal.bCloudPark)

            {

                StCoupon.Clear();



                DataTable dtCloudDiscount = bll.getCoupon(Tmodel.CPH);

                if (dtCloudDiscount.Rows.Count > 0)

                {

                    for (int i = 0; i < dtCloudDiscount.Rows.Count; i++)

                    {

                        string strType = string.Empty;

                        Model.PubVal.Coupon stCoup = new Model.PubVal.Coupon()

                        {

                            orderNo = dtCloudDiscount.Rows[i]["orderNo"].ToString(),

                            carNo = dtCloudDiscount.Rows[i]["carNo"].ToString(),

                            couponType = dtCloudDiscount.Rows[i]["couponType"].ToString(),

                            couponValue = dtCloudDiscount.Rows[i]["couponValue"].ToString(),

                            invalidTime = Convert.ToDateTime(dtCloudDiscount.Rows[i]["invalidTime"].ToString()),

                            couponId = dtCloudDiscount.Rows[i]["couponId"].ToString(),

                            merchantId = dtCloudDiscount.Rows[i]["merchantId"].ToString(),

                            merchantName = dtCloudDiscount.Rows[i]["merchantName"].ToString(),

                            couponStatus = false,

                            id = Convert.ToInt32(dtCloudDiscount.Rows[i]["id"])

                        };

                        // Coupon type 101 is an amount in yuan, 102 is minutes and 103 is a
                        // discount rate. Any other type leaves both the description and
                        // `DiscountType` empty, so `GetDiscountMoney` applies nothing for it.
                        if (stCoup.couponType == "101")

                        {

                            stCoup.couponDesc = stCoup.merchantName + " 减免金额：" + stCoup.couponValue + " 元";

                            strType = "元";

                        }

                        else if (stCoup.couponType == "102")

                        {

                            stCoup.couponDesc = stCoup.merchantName + " 优惠时间：" + stCoup.couponValue + " 分钟";

                            strType = "分钟";

                        }

                        else if (stCoup.couponType == "103")

                        {

                            stCoup.couponDesc = stCoup.merchantName + " 优惠打折：" + stCoup.couponValue + " 折";

                            strType = "折";

                        }

                        StCoupon.Add(stCoup);



                        // `Convert.ToDecimal` on `couponValue` throws for a non-numeric value,
                        // which aborts the whole load.
                        DiscountInfo di = new DiscountInfo()

                        {

                            DiscountID = stCoup.couponId,

                            DiscountDesc = stCoup.couponDesc,

                            Category = 1,

                            DiscountValue = Convert.ToDecimal(stCoup.couponValue),

                            DiscountDetails = JsonConvert.SerializeObject(stCoup),

                            DiscountType = strType

                        };

                        DiscountInfoList.Add(di);



                    }

                }

            }

            // The "no discount" entry has ID "-1" and no `DiscountType`. When it is priced, the
            // switch in `GetDiscountMoney` matches no case and the base amount is returned.
            if (DiscountInfoList.Count > 0)

            {

                DiscountInfoList.Add(new DiscountInfo()

                {

                    DiscountID = "-1",

                    DiscountDesc = "不使用优惠卷",

                    Category = -1,

                    DiscountValue = 0,

                    DiscountDetails = "不使用优惠卷"

                });

            }

        }



        /// <summary>
        /// Returns the fee after applying `discount`, optionally combined with an extra `ndiscount`
        /// offer, and never returns below zero.
        /// </summary>
        private decimal GetDiscountMoney(DiscountInfo discount, NDiscountInfo ndiscount)

        {

            DateTime inDateTime = Convert.ToDateTime(Tmodel.inDateTime);

            DateTime outDateTime = Convert.ToDateTime(Tmodel.outDateTime);

            // The base amount is the receivable shown on screen, or `Tmodel.Money` when that is
            // zero. A non-null `ndiscount` replaces both with its own amount.
            decimal decimalMoney = GetControlDetails.DecimalYSJE == 0 ? Convert.ToDecimal(Tmodel.Money) : GetControlDetails.DecimalYSJE;



            if (null != ndiscount)

            {

                decimalMoney = ndiscount.deciMoney;

            }

            var cType = CR.CR.GetCardType(GetControlDetails.StrCardType, 0);



            switch (discount.DiscountType)

            {

                case "小时":

                case "分钟":

                    // Time discounts are handled in minutes. "小时" is multiplied by 60, so 1.5
                    // hours becomes 90 minutes. The ndiscount offer adds its own minutes on top. A
                    // "元" offer adds no minutes here and is subtracted as money below.
                    decimal iTime = discount.DiscountValue;

                    if (discount.DiscountType == "小时")

                    {

                        iTime = discount.DiscountValue * 60;

                    }

                    if (null != ndiscount)

                    {

                        if (ndiscount.strOfferType == "小时")

                        {

                            iTime += Convert.ToDecimal(ndiscount.OfferValue * 60);

                        }

                        else if (ndiscount.strOfferType != "元")

                        {

                            iTime += Convert.ToDecimal(ndiscount.OfferValue);

                        }

                    }

                    // The discounted minutes push the chargeable start forward. For example, entry
                    // at 10:00, exit at 13:00 and a 1-hour offer give 11:00, so only 11:00 to
                    // 13:00 is charged.
                    DateTime curTime = inDateTime.AddMinutes(Convert.ToDouble(iTime));



                    if (curTime < outDateTime)

                    {

                        // Cloud coupons pass -1 as the last `GetMONEY` argument, and local offers
                        // pass 0.
                        if (discount?.Category == 1)

                        {

                            decimalMoney = CR.CR.GetMONEY(cType, curTime, outDateTime, -1);

                        }

                        else

                        {

                            decimalMoney = CR.CR.GetMONEY(cType, curTime, outDateTime, 0);

                        }



                        //如果满足减免条件则进行已计算收费金额扣减

                        if (null != ndiscount && ndiscount.strOfferType == "元")

                        {

                            decimalMoney -= Convert.ToDecimal(ndiscount.OfferValue);

                        }

                    }

                    else

                    {

                        // If the free minutes reach or pass the exit time, the fee is zero. In
                        // that case a "元" `ndiscount` is not needed.
                        decimalMoney = 0;

                    }

                    break;

                case "折":

                    // The rate is in tenths: a value of 8 multiplies by 0.8, so 50.00 becomes
                    // 40.00. `ndiscount` only changes the base amount here.
                    decimalMoney = decimalMoney * (discount.DiscountValue / 10);

                    break;

                case "元":

                    // A money offer is subtracted from the base amount. A result below zero is
                    // clamped to zero by the return.
                    decimalMoney = decimalMoney - discount.DiscountValue;

                    break;

            }

            //订单金额小于0设置为0

            return decimalMoney > 0 ? decimalMoney : 0;

        }



        /// <summary>
        /// Returns how long the stay from `dateTimeIn` to `dateTimeOut` overlaps the free window
        /// from `dateTimeFreeIn` to `dateTimeFreeOut`. It returns zero when they do not overlap or
        /// when exit is not after entry.
        /// </summary>
        private TimeSpan GetFreeTime(DateTime dateTimeIn, DateTime dateTimeOut, DateTime dateTimeFreeIn, DateTime dateTimeFreeOut)

        {

            // Example: entry 08:00, exit 12:00 and a free window of 10:00 to 14:00 match the
            // second case and give 2 hours.
            TimeSpan time = TimeSpan.Parse("0");

            //入场在免费时间段内并且出场也在免费时间内

            if (dateTimeFreeIn <= dateTimeIn && dateTimeOut <= dateTimeFreeOut && dateTimeOut > dateTimeIn)

            {

                //免费时间即为出场时间-入场时间

                time = dateTimeOut.Subtract(dateTimeIn);

            }

            else if (dateTimeIn < dateTimeFreeIn && dateTimeFreeIn < dateTimeOut && dateTimeOut <= dateTimeFreeOut)

            //入场时间早于免费开始时间并且出场时间在免费时间内

            {

                //免费时间即为出场时间-免费开始时间

                time = dateTimeOut.Subtract(dateTimeFreeIn);

            }

            else if (dateTimeIn >= dateTimeFreeIn && dateTimeIn < dateTimeFreeOut && dateTimeFreeOut < dateTimeOut)

            //入场时间在免费开始时间之后并且入场时间在免费截止时间之间并且出场时间是在免费时间之后

            {

                //免费时间是免费结束时间-入场时间

                time = dateTimeFreeOut.Subtract(dateTimeIn);

            }

            else if (dateTimeIn < dateTimeFreeIn && dateTimeFreeOut < dateTimeOut)

            //入场时间在免费开始之前并且出场时间在免费结束之后

            {

                //即为免费结束时间-免费开始时间

                time = dateTimeFreeOut.Subtract(dateTimeFreeIn);

            }

            return time;

        }

        #endregion



        #endregion

    }

}
