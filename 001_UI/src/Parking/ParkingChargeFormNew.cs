/*
 * Part of the parking charge form: it announces the fee for the car at the current lane, hands
 * payment off to the lane's devices, and then polls for the payment result. VoiceQuote turns the
 * charged amount, stay time and plate into hex strings for the lane controller. Depending on
 * PubVal switches, it may also push a scan-pay request, cloud pay orders, robot messages,
 * channel-machine packets or QR URLs, and it ends with SurplusCPH refreshing the spare-space
 * displays. All lane state is read through PubVal.Channels[Tmodel.modulus], and amounts come from
 * GetControlDetails. The two polling methods each start one background thread that calls
 * InspectionFee until isCloseForm is set; a running flag stops a second thread from starting, and
 * the loop restarts after web, socket, IO or WxPayException failures.
 */
using BLL;
using SYBEVAN;
using Model;
using Newtonsoft.Json;
using NORDEVEL.Core.SdkDLL;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using UI.TCPInterface;
using UI.TempModel;
using static UI.CR.CR;

namespace UI.Parking
{
    public partial class ParkingChargeForm : Form
    {
        /// <summary>
        /// 停车收费--语音报价
        /// </summary>
        private void VoiceQuote()
        {
            // Any exception in the quote is logged and swallowed. The finally block still resets
            // the button and loading panel, and that also happens after the early return on the
            // large-amount path.
            try
            {
                // AddEstOutRecords runs before any amount is encoded, so its work is already done
                // even if a later step throws.
                AddEstOutRecords();

                // Coin is the charged amount as four hex digits. How the amount is scaled depends
                // on iXsd, iChargeType and iXsdNum.
                string Coin = "";
                // With iXsd nonzero, the amount is scaled by ten, as on the else branch below.
                if (PubVal.iXsd == 0)
                {
                    if (PubVal.iChargeType == 3)//角
                    {
                        // Here the amount is rounded to a whole number first and then multiplied
                        // by ten. Convert.ToInt32 rounds half to even, so 12.5 becomes 12, then
                        // 120, sent as "0078".
                        if (PubVal.iXsdNum == 1)
                        {
                            Coin = (Convert.ToInt32(GetControlDetails.DecimalSFJE) * 10).ToString("X4");
                        }
                        else
                        {
                            // Four hex digits hold at most 65535, so any amount above 655 would
                            // overflow once multiplied by 100. Such amounts are instead sent as
                            // Chinese money text, and the method returns early.
                            if (GetControlDetails.DecimalSFJE > 655)
                            {
                                string strRMB = MoneyToChinese(GetControlDetails.DecimalSFJE.ToString());
                                string dollar = "73" + GetChineseMoney(strRMB) + "74";
                                // The length is counted in bytes (two hex characters each) before
                                // the YHXY value is appended. It therefore covers the "73"…"74"
                                // body but not the trailing two digits.
                                int length = dollar.Length / 2;
                                dollar = dollar + YHXY(dollar).ToString("X2");
                                dollar = length.ToString("X2") + dollar;
                                // The frame goes out with the 0x72 command in place of the
                                // byteLSXY byte used on the normal path.
                                CR.SendVoice.LoadLsNoX2010znykt(null, PubVal.Channels[Tmodel.modulus].iCtrlID, PubVal.Channels[Tmodel.modulus].sIP, 0x3d, 0x72, dollar, m_nSerialHandle, PubVal.Channels[Tmodel.modulus].iXieYi);
                                // The return below skips the later SurplusCPH call, so the
                                // spare-space displays are refreshed here instead.
                                SurplusCPH();
                                return;
                            }
                            else
                            {
                                // The amount is expressed in hundredths. For example, 12.35
                                // becomes 1235, sent as "04D3".
                                Coin = (Convert.ToInt32(GetControlDetails.DecimalSFJE * 100)).ToString("X4");
                            }
                        }
                    }
                    else
                    {
                        // The amount is rounded to whole units, with ties going to even. For
                        // example, 12.5 becomes "000C" and 13.5 becomes "000E".
                        Coin = (Convert.ToInt32(GetControlDetails.DecimalSFJE)).ToString("X4");
                    }
                }
                else
                {
                    // For example, 12.5 times ten is 125, sent as "007D".
                    Coin = (Convert.ToInt32(GetControlDetails.DecimalSFJE * 10)).ToString("X4");
                }


                // When neither the plate nor the stay time is to be shown, only Coin is sent,
                // through LedShow2010znykt in the else branch, and the payment hand-offs below are
                // skipped.
                if (PubVal.bCtrlShowPlate || PubVal.bCtrlShowStayTime)
                {
                    string CPH = Tmodel.CPH;
                    // A 7-character plate is kept unless it is one of the placeholder strings.
                    // Other plates survive only if they are 8 characters and start with "WJ" or
                    // end with "应急", or if bIsXNCPH accepts them; otherwise an empty plate is
                    // sent.
                    if (!(CPH.Length == 7 && CPH != "0000000" && CPH != "6666666" && CPH != "8888888") || CPH == "京000000")
                    {
                        if ((CPH.Length != 8 || (CPH.Substring(0, 2) != "WJ" && CPH.Substring(CPH.Length - 2, 2) != "应急")) && !bIsXNCPH(CPH))
                        {
                            CPH = "";
                        }
                    }
                    // Both times are cut to whole minutes before subtracting, so seconds never
                    // change the result. For example, 08:10:59 to 09:40:01 gives 1 h 30 min.
                    string outdt = Convert.ToDateTime(Tmodel.outDateTime).ToString("yyyy-MM-dd HH:mm:00");
                    string indt = Convert.ToDateTime(Tmodel.inDateTime).ToString("yyyy-MM-dd HH:mm:00");
                    TimeSpan ts1 = Convert.ToDateTime(outdt).Subtract(Convert.ToDateTime(indt));
                    // Days are four hex digits and hours two hex digits, but minutes are two
                    // decimal digits. For example, 1 day 13 h 5 min gives "0001" + "0D" + "05".
                    string Time = ts1.Days.ToString("X4") + ts1.Hours.ToString("X2") + ts1.Minutes.ToString("00");
                    // "FFFF" replaces a field the controller is configured not to show.
                    if (!PubVal.bCtrlShowStayTime)
                    {
                        Time = "FFFF";
                    }
                    if (!PubVal.bCtrlShowPlate)
                    {
                        CPH = "FFFF";
                    }

                    // x2LedSound is built once. The LCD and screen branches further down send it
                    // again alongside the QR URL.
                    string x2LedSound = LedSound_New(PubVal.byteLSXY[PubVal.iLSIndex, 1], Coin, "FFFF", Time, CPH);
                    CR.SendVoice.LoadLsNoX2010znykt(null, PubVal.Channels[Tmodel.modulus].iCtrlID, PubVal.Channels[Tmodel.modulus].sIP, 0x3d, PubVal.byteLSXY[PubVal.iLSIndex, 1], x2LedSound, m_nSerialHandle, PubVal.Channels[Tmodel.modulus].iXieYi);

                    // The scan-pay request is only sent when third-party pay is switched on and
                    // there is something to pay.
                    if (PubVal.iStartThreePartyPay == 1 && GetControlDetails.DecimalSFJE > 0)
                    {
                        Dictionary<string, string> dicChannel = new Dictionary<string, string>();
                        // This records which plate is currently at this controller, keyed by the
                        // controller ID as a string.
                        dicChannel[Convert.ToString(PubVal.Channels[Tmodel.modulus].iCtrlID)] = Tmodel.CPH;
                        bll.SetSystemParameter(dicChannel);
                        CR.RequestScanPay scanPay = new CR.RequestScanPay()
                        {
                            License = Tmodel.CPH,
                            Money = Convert.ToInt32(GetControlDetails.DecimalSFJE * 100),
                            VColor = 0,
                            sendTime = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff")
                        };
                        // The md5 field is derived from sendTime alone, so both are set from the
                        // same timestamp string.
                        scanPay.md5 = CR.HttpHelper.MD5Encrypt32(scanPay.sendTime);
                        // The "N" format gives 32 hex digits with no hyphens.
                        scanPay.netId = Guid.NewGuid().ToString("N");
                        scanPay.packageType = 1;
                        string sendMessage = JsonConvert.SerializeObject(scanPay);
                        // Encoding.Default is the machine's ANSI code page, whereas the
                        // channel-machine packet further down uses UTF-8.
                        byte[] bsendMessage = Encoding.Default.GetBytes(sendMessage);
                        // The conditions short-circuit, so a missing interface array or slot
                        // counts as a failed send. Only a Send that returns true is logged as
                        // success.
                        if (CR.PubVal.AlipayBlueBoxTCPInterface != null && CR.PubVal.AlipayBlueBoxTCPInterface[Tmodel.modulus] != null && CR.PubVal.AlipayBlueBoxTCPInterface[Tmodel.modulus].Send(bsendMessage))
                        {
                            LogManagement.WriteToFile(LoggerEnum.AlipayLog, string.Format("向支付宝蓝盒[{0}]发送支付数据：{1} 成功！", CR.PubVal.AlipayBlueBoxTCPInterface[Tmodel.modulus].tcpClient.Client.RemoteEndPoint, sendMessage), LogLevel.Info);
                        }
                        else
                        {
                            LogManagement.WriteToFile(LoggerEnum.AlipayLog, "向支付宝蓝盒发送支付数据失败，车牌号：" + Tmodel.CPH, LogLevel.Info);
                        }
                    }

                    //走机器人 不走柜体屏LED显示但需要支付宝微信或招行一体二维码
                    if (PubVal.bCouldWxScan && ((PubVal.IsEnableRobot && !string.IsNullOrEmpty(PubVal.Channels[Tmodel.modulus].RobotIP)) ||
                       (PubVal.bIsEnablePaper && !string.IsNullOrEmpty(PubVal.Channels[Tmodel.modulus].AndroidIP) && !PubVal.bIsShowScreen)))
                    {
                        #region 车场客户端无语音带门柜出场支付宝二维码获取
                        // This inner try keeps failures in the robot and channel-machine hand-off
                        // from skipping SurplusCPH and the handle caching at the end.
                        try
                        {
                            //0:微信;1:支付宝
                            var payQRs = GetListPostPayQR(-1);

                            //生成停车订单
                            if (!string.IsNullOrEmpty(payQRs[3]) && PubVal.bCloudPark && GetControlDetails.DecimalSFJE > 0)
                            {
                                // A cloud pay order is only written when payQRs[3] is non-empty,
                                // the car park is cloud-enabled and the amount is positive.
                                DateTime orderTime = System.DateTime.Now;
                                string PAccount = dicQRcode["CCBPay"].Key;
                                // A car without a plate falls back to its card number as the
                                // order's identifier.
                                string cph = !string.IsNullOrEmpty(Tmodel.CPH) ? Tmodel.CPH : Tmodel.CardNo;
                                string ctpye = CardTypeConvert(GetCardType(GetControlDetails.StrCardType));
                                string result = "79014";
                                string DiscountID = UseDiscountInfo?.DiscountID ?? "";
                                // A DiscountID of "-1" is stored as an empty string, as is a
                                // missing discount.
                                DiscountID = DiscountID == "-1" ? "" : DiscountID;
                                // The entry time is parsed from the label text. Text that cannot
                                // be parsed throws into the catch below, and no robot or
                                // channel-machine message is sent.
                                bll.addzh_PayOrder(PAccount, Tmodel.orderNo, cph, ctpye, orderTime.ToString("yyyy-MM-dd HH:mm:ss"), GetControlDetails.DecimalSFJE.ToString("0.00"),
                                    Convert.ToDateTime(GetControlDetails.LblInTime.Text).ToString("yyyy-MM-dd HH:mm:ss"), result, DiscountID,
                                    Convert.ToString(UseDiscountInfo?.DiscountValue), 2, GetControlDetails.DecimalYSJE);
                            }

                            // The robot is used only when a robot handle has been assigned.
                            // Otherwise the lane's channel machine is tried.
                            if (PubVal.IsEnableRobot && Tmodel.iRobotHandle > 0)
                            {
                                SendRobotData ss = new SendRobotData();
                                // In this mode the robot gets parking details only, with
                                // resultCode 1 and no QR codes.
                                if (PubVal.iUnlicensedWay == 0) //普通需要语音报价出场
                                {
                                    ss.type = RobotType.ParkingInfo.ToString();
                                    ss.resultCode = 1;
                                    ss.msg = "已弹出收费窗口，发送车道码缴费信息！";
                                    ss.data = new
                                    {
                                        isNeedCharge = GetControlDetails.DecimalSFJE > 0 ? true : false,
                                        license = Tmodel.CPH,
                                        stayTime = GetControlDetails.LblStayTime.Text,
                                        receivableMoney = GetControlDetails.DecimalSFJE,
                                        inTime = GetControlDetails.LblInTime.Text,
                                        outTime = GetControlDetails.LblOutTime.Text,
                                        isEnableRedEnvelope = PubVal.IsRedEnvelopeChange
                                    };
                                    CR.CR.SendMsgToRobot(Tmodel.iRobotHandle, ss);
                                }
                                else
                                {
                                    // When the card number equals the plate, the car-out ticket
                                    // message type is used; otherwise a QR speak message with
                                    // voiceType 1 is sent.
                                    if (Tmodel.CardNo == Tmodel.CPH)
                                    {
                                        ss.type = RobotType.SendCarOutInfo.ToString();
                                        ss.msg = "无牌车出场小票二维码支付信息发送";
                                    }
                                    else
                                    {
                                        ss.type = RobotType.QRCodeSpeak.ToString();
                                        ss.voiceType = 1;
                                        ss.msg = "有牌车出场缴费信息发送";
                                    }
                                    ss.resultCode = 0;
                                    // In this payload, CmbQrCode takes payQRs[3] and charges takes
                                    // payQRs[2], while indexes 0 and 1 fill the WeChat and Alipay
                                    // fields.
                                    ss.data = new
                                    {
                                        ChargeAlipayQrCode = payQRs[1],
                                        ChargeWeChatQrCode = payQRs[0],
                                        IsNeedCharge = GetControlDetails.DecimalSFJE > 0 ? true : false,
                                        license = Tmodel.CPH,
                                        stayTime = GetControlDetails.LblStayTime.Text,
                                        receivableMoney = GetControlDetails.DecimalSFJE,
                                        inTime = GetControlDetails.LblInTime.Text,
                                        outTime = GetControlDetails.LblOutTime.Text,
                                        CmbQrCode = payQRs[3],
                                        parkingName = CR.CR.GetCardType(GetControlDetails.StrCardType),
                                        charges = payQRs[2],
                                        IsEnableRedEnvelope = PubVal.IsRedEnvelopeChange
                                    };
                                    CR.CR.SendMsgToRobot(Tmodel.iRobotHandle, ss);
                                }
                            }
                            else
                            {
                                // A packet is built only when the server exists and a connected
                                // client is registered under this lane's AndroidIP.
                                if (CR.PubVal.ChannelMachineTcpServer != null && CR.PubVal.ChannelMachineClients != null && CR.PubVal.ChannelMachineClients.ContainsKey(PubVal.Channels[Tmodel.modulus].AndroidIP) && CR.PubVal.ChannelMachineClients[PubVal.Channels[Tmodel.modulus].AndroidIP].TcpClient.Connected)
                                {
                                    // IsExistInRecord equals isNoInRecordOK when isNoInRecord is
                                    // set, and is true otherwise. DiscountMoney is DecimalYSJE
                                    // minus DecimalSFJE; for example, 20 minus 15 gives 5.
                                    // bOverCharge is true only for the "TmpJ" card type, and in
                                    // this model CmbQrCode takes payQRs[2].
                                    S_C_CarOutModel carOutModel = new S_C_CarOutModel()
                                    {
                                        IsExistInRecord = isNoInRecord ? isNoInRecord && isNoInRecordOK : true,
                                        FlowNumber = Tmodel.FlowNumber,
                                        ReceivableMoney = GetControlDetails.DecimalYSJE,
                                        ChargeMoney = GetControlDetails.DecimalSFJE,
                                        DiscountMoney = GetControlDetails.DecimalYSJE - GetControlDetails.DecimalSFJE,
                                        ChargeAlipayQrCode = payQRs[1],
                                        ChargeWeChatQrCode = payQRs[0],
                                        IsNeedCharge = GetControlDetails.DecimalSFJE > 0 ? true : false,
                                        IsEnableCloud = PubVal.bCloudPark,
                                        IsInternetConnect = isQRInternetConn,
                                        StayTime = GetControlDetails.LblStayTime.Text,
                                        bOverCharge = CR.CR.GetCardType(GetControlDetails.StrCardType) == "TmpJ" ? true : false,
                                        ChargeInfo = Tmodel.strMonthChargeMemo,
                                        CmbQrCode = payQRs[2]
                                    };
                                    //由于是无入场记录还得判断云停车场是否延期或欠费
                                    if (PubVal.bCloudPark)
                                    {
                                        // Whether a cloud entry record exists is only asked when
                                        // the cloud car park is enabled; otherwise the property
                                        // keeps its default.
                                        carOutModel.IsExistCloudInRecord = bll.IsExistCloudInRecord(Tmodel.CPH, Tmodel.orderNo);
                                    }

                                    // The payment-type combo picks PayType. Indexes 0–2 give
                                    // nullQRCode, index 3 and any other index give CMBCLife, and
                                    // index 4 gives PayPal.
                                    switch (GetControlDetails.ComboxPaymentTypes.SelectedIndex)
                                    {
                                        case 0:
                                        case 1:
                                        case 2:
                                            carOutModel.PayType = (int)QRCodeType.nullQRCode;
                                            break;
                                        case 3:
                                            carOutModel.PayType = (int)QRCodeType.CMBCLife;
                                            break;
                                        case 4:
                                            carOutModel.PayType = (int)QRCodeType.PayPal;
                                            // With index 4, payQRs[3] replaces the WeChat QR
                                            // field, but only if it is non-empty.
                                            if (!string.IsNullOrEmpty(payQRs[3]))
                                            {
                                                carOutModel.ChargeWeChatQrCode = payQRs[3];
                                            }
                                            break;
                                        default:
                                            carOutModel.PayType = (int)QRCodeType.CMBCLife;
                                            break;
                                    }
                                    // CashCharge overrides the choice above when the QR connection
                                    // is down or every entry in payQRs is null or empty.
                                    if (!isQRInternetConn || payQRs.FindIndex(m => !string.IsNullOrEmpty(m)) == -1)
                                    {
                                        carOutModel.PayType = (int)QRCodeType.CashCharge;
                                    }
                                    // The client is checked again just before sending, because the
                                    // QR fetch and database calls above run in between.
                                    if (CR.PubVal.ChannelMachineClients.ContainsKey(PubVal.Channels[Tmodel.modulus].AndroidIP) && CR.PubVal.ChannelMachineClients[PubVal.Channels[Tmodel.modulus].AndroidIP].TcpClient.Connected)
                                    {
                                        string SendToMachineJsonData = JsonConvert.SerializeObject(carOutModel);
                                        byte[] MachineMessage = Encoding.UTF8.GetBytes(SendToMachineJsonData);
                                        // The UTF-8 JSON is wrapped in a TCPPackage with the
                                        // car-out command and PC-to-machine direction, then turned
                                        // into bytes for the TCP server.
                                        var machinePackage = new TCPPackage(TCPCommandType.CarOutParkingInfo, DirectionType.PCSendToMachine, MachineMessage);
                                        byte[] SendDataMessage = TCPPackage.GetBytes(machinePackage);
                                        CR.PubVal.ChannelMachineTcpServer.Send(CR.PubVal.ChannelMachineClients[PubVal.Channels[Tmodel.modulus].AndroidIP], SendDataMessage, null);
                                        LogManagement.WriteToFile(LoggerEnum.ChannelMachineLog, "向通道机发送出场收费数据：" + SendToMachineJsonData, LogLevel.Info);
                                    }
                                }
                            }

                        }
                        catch (Exception ex)
                        {
                            LogManagement.WriteToFile("无入场记录按最低收费标准支付获取支付二维码发送到通道机或机器人过程异常", LogLevel.Error, ex);
                        }
                        #endregion
                    }
                    else if (CR.PubVal.bSMPayment && CR.PubVal.bSMPaymentOrder && GetControlDetails.DecimalSFJE > 0)
                    {
                        #region 室内机显示支付宝支付

                        // This branch has no inner try, so an exception here reaches the outer
                        // catch and skips SurplusCPH and the handle caching.
                        var payQRs = GetListPostPayQR(-1);
                       
                        //生成停车订单
                        if (!string.IsNullOrEmpty(payQRs[3]) && PubVal.bCloudPark)
                        {
                            DateTime orderTime = System.DateTime.Now;
                            string PAccount = dicQRcode["CCBPay"].Key;
                            string cph = !string.IsNullOrEmpty(Tmodel.CPH) ? Tmodel.CPH : Tmodel.CardNo;
                            string ctpye = CardTypeConvert(GetCardType(GetControlDetails.StrCardType));
                            string result = "79014";
                            string DiscountID = UseDiscountInfo?.DiscountID ?? "";
                            DiscountID = DiscountID == "-1" ? "" : DiscountID;
                            bll.addzh_PayOrder(PAccount, Tmodel.orderNo, cph, ctpye, orderTime.ToString("yyyy-MM-dd HH:mm:ss"), GetControlDetails.DecimalSFJE.ToString("0.00"),
                                Convert.ToDateTime(GetControlDetails.LblInTime.Text).ToString("yyyy-MM-dd HH:mm:ss"), result, DiscountID,
                                Convert.ToString(UseDiscountInfo?.DiscountValue), 2, GetControlDetails.DecimalYSJE);
                        }

                        string url = string.Empty;
                        int bXiFu = 0;
                        // The switch picks the QR URL and a type code from the combo index.
                        // Indexes 0 and 1 use that same index into payQRs, index 3 uses payQRs[2]
                        // with CMBCLife, index 4 uses payQRs[3] with 3, and any other index leaves
                        // url empty.
                        switch (GetControlDetails.ComboxPaymentTypes.SelectedIndex)
                        {
                            case 0:
                            case 1:
                                bXiFu = GetControlDetails.ComboxPaymentTypes.SelectedIndex;
                                url = payQRs[GetControlDetails.ComboxPaymentTypes.SelectedIndex];
                                break;
                            // Index 2 takes the first non-empty of payQRs[0] and payQRs[1], with
                            // bXiFu 0 or 1 respectively. If both are empty, url is empty.
                            case 2:
                                if (!string.IsNullOrEmpty(payQRs[0]))
                                {
                                    bXiFu = 0;
                                    url = payQRs[0];
                                }
                                else if (!string.IsNullOrEmpty(payQRs[1]))
                                {
                                    bXiFu = 1;
                                    url = payQRs[1];
                                }
                                else
                                {
                                    url = "";
                                }
                                break;
                            case 3:
                                url = payQRs[2];
                                bXiFu = (int)QRCodeType.CMBCLife;
                                break;
                            case 4:
                                url = payQRs[3];
                                bXiFu = 0x03;
                                break;
                            default:
                                break;
                        }
                        // Thread.Sleep blocks the calling thread for 2 s while the message is
                        // shown.
                        if (bXiFu == (int)QRCodeType.CMBCLife)
                        {
                            LoadingAnimation("显示屏暂不支持招行二维码的显示...", true);
                            Thread.Sleep(2000);
                        }
                        // A CMBCLife code or an empty URL always falls through to the ad-playback
                        // request in the else branch.
                        if (url != "" && bXiFu != (int)QRCodeType.CMBCLife)
                        {
                            //需要室内机显示LED支付二维码.
                            if (!PubVal.bIsShowScreen && !PubVal.bIsLCD)
                            {
                                // The Key parameter is the md5 of the unescaped URL followed by
                                // "znykt".
                                string key = CR.HttpHelper.md5_Encode(url + "znykt");
                                // Only & and ? are percent-encoded, so the payment URL stays a
                                // single UrlStr value inside this query string. VoiceStr is
                                // appended unencoded.
                                string _url = url.Replace("&", "%26").Replace("?", "%3F");
                                string voiceStr = Tmodel.CPH + "请扫描二维码出场";
                                // Nothing is sent when no AndroidIP is configured for the lane.
                                if (PubVal.Channels[Tmodel.modulus].AndroidIP != "")
                                {
                                    string _result = CR.HttpHelper.HttpGet("LicensedCarOut?UrlStr=" + _url + "&VoiceStr=" + voiceStr + "&Key=" + key + "&QrCodeType=" + bXiFu.ToString(), PubVal.Channels[Tmodel.modulus].AndroidIP);
                                    Model.Response rp = JsonConvert.DeserializeObject<Model.Response>(_result);
                                }
                            }
                            else if (PubVal.bIsLCD)
                            {
                                // A configured LcdAddress takes precedence over the payment URL.
                                // bSMPaymentOrderFlag is passed as two hex digits.
                                string lcdUrl = string.Empty;
                                if (string.IsNullOrEmpty(PubVal.Channels[Tmodel.modulus].LcdAddress))
                                {
                                    lcdUrl = CR.CR.SMUrl_New(url, CR.PubVal.bSMPaymentOrderFlag.ToString("X2"));
                                }
                                else
                                {
                                    lcdUrl = CR.CR.SMUrl_New(PubVal.Channels[Tmodel.modulus].LcdAddress, CR.PubVal.bSMPaymentOrderFlag.ToString("X2"));
                                }
                                CR.SendVoice.LoadLsNoX2010znyktSM(null, PubVal.Channels[Tmodel.modulus].iCtrlID, PubVal.Channels[Tmodel.modulus].sIP, 0x3D, 0x24, x2LedSound, lcdUrl, m_nSerialHandle, PubVal.Channels[Tmodel.modulus].iXieYi);
                                LogManagement.WriteToFile("发送智道二维码:" + PubVal.Channels[Tmodel.modulus].LcdAddress, LogLevel.Info);
                            }
                            else
                            {
                                // When a screen is shown and it is not an LCD, the URL is
                                // converted using the combo index as two hex digits and sent with
                                // the 0x21 command.
                                string _url = CR.CR.SMUrlConvertX2(url, GetControlDetails.ComboxPaymentTypes.SelectedIndex.ToString("X2"));
                                CR.SendVoice.LoadLsNoX2010znyktSM(null, PubVal.Channels[Tmodel.modulus].iCtrlID, PubVal.Channels[Tmodel.modulus].sIP, 0x3D, 0x21, x2LedSound, _url, m_nSerialHandle, PubVal.Channels[Tmodel.modulus].iXieYi);
                            }

                        }
                        else
                        {
                            // Unlike the branch above, this request is made even when AndroidIP is
                            // empty.
                            string key = CR.HttpHelper.md5_Encode("znykt");
                            CR.HttpHelper.HttpGet("AdPlayback?Key=" + key, PubVal.Channels[Tmodel.modulus].AndroidIP);
                        }
                        #endregion
                    }
                    else
                    {
                        // Reached, for example, when scan payment is enabled but the amount is
                        // zero; the Android device is then asked to play adverts unless a screen
                        // is shown.
                        if (CR.PubVal.bSMPayment && CR.PubVal.bSMPaymentOrder)
                        {
                            if (!PubVal.bIsShowScreen)
                            {
                                string key = CR.HttpHelper.md5_Encode("znykt");
                                CR.HttpHelper.HttpGet("AdPlayback?Key=" + key, PubVal.Channels[Tmodel.modulus].AndroidIP);
                            }

                        }
                    }
                }
                else
                {
                    //显示的是收费金额
                    CR.SendVoice.LedShow2010znykt(null, PubVal.Channels[Tmodel.modulus].iCtrlID, PubVal.Channels[Tmodel.modulus].sIP, Coin, m_nSerialHandle, PubVal.Channels[Tmodel.modulus].iXieYi);
                }

                // SurplusCPH runs on every path that gets this far. The large-amount path calls it
                // before its own return.
                SurplusCPH();

                // This condition equals bIsDianZiJiaoFei || bIsEnablePaper || IsEnableRobot. In
                // that case this form's window handle is cached in the lane's GetCacheChargeHandle
                // slot.
                if (!(!PubVal.bIsDianZiJiaoFei && !PubVal.bIsEnablePaper) || PubVal.IsEnableRobot) //存在推送小票或启用机器人
                {
                    CR.PubVal.GetCacheChargeHandle[Tmodel.modulus] = Handle;
                }
            }
            catch (Exception ex)
            {
                LogManagement.WriteToFile("执行语音报价方法过程异常", LogLevel.Error, ex);
            }
            finally
            {
                // The UI reset goes through Context.Send and is skipped once isCloseForm is set,
                // so controls of a closing form are not touched.
                if (!isCloseForm)
                {
                    Context.Send(o =>
                    {
                        btnVoice.Enabled = true;
                        pnlLoading.Visible = false;
                    }, null);
                }
            }
        }

        /// <summary>
        /// 当本通道没有车辆入场时，余位显示该车牌号或余位发送提示语音及语音提示内容
        /// </summary>
        private void SurplusCPH()
        {
            try
            {
                // The flag is cleared before the displays are queried, so it is reset even if the
                // query throws.
                ParkingMonitoring.iLoadCarFlag = 0;
                SedBll sedbll = new SedBll(PubVal.Channels[Tmodel.modulus].sIP, 1007, 1005);
                // Returns the spare-space display rows configured for this computer and this
                // lane's controller ID. An empty table sends nothing.
                DataTable dt = this.bll.GetSurplusCar(CR.CR.GetComputerName(), PubVal.Channels[Tmodel.modulus].iCtrlID);
                foreach (DataRow r in dt.Rows)
                {
                    string ShowWay = r["ShowWay"].ToString();
                    string s = "";
                    string t = "";
                    // Only the first three characters of the card type are compared. A card type
                    // shorter than three characters throws, and the catch below handles it.
                    string cardtype = CR.CR.GetCardType(GetControlDetails.StrCardType).Substring(0, 3);
                    // ShowWay containing "6" adds the fee text, but only for "Tmp"/"Str" cards on
                    // a lane whose iInOut is 1.
                    if (ShowWay.Contains("6"))
                    {
                        if ((cardtype == "Tmp" || cardtype == "Str") && PubVal.Channels[Tmodel.modulus].iInOut == 1)
                        {
                            string str = "此次收费" + GetControlDetails.DecimalSFJE.ToString() + "元";
                            t += t != "" ? " " + str : str;
                        }
                    }
                    // "5" appends the row's CPHEndStr, except when "6" is also set for a
                    // "Tmp"/"Str" card. So with ShowWay "56", a Tmp card and iInOut 0, t stays
                    // empty and nothing is sent.
                    if (ShowWay.Contains("5") && !(ShowWay.Contains("6") && (cardtype == "Tmp" || cardtype == "Str")))
                    {
                        t += t != "" ? " " + r["CPHEndStr"].ToString() : r["CPHEndStr"].ToString();
                    }
                    if (t != "")
                    {
                        // The row's Move, Speed, StopTime, Color and SumTime strings are prepended
                        // to the text converted by GetStrTo16. The checksum below is taken over
                        // this whole string.
                        t = r["Move"].ToString() + r["Speed"].ToString() + r["StopTime"].ToString() + r["Color"].ToString() + r["SumTime"].ToString() + GetStrTo16(t);
                        int checkSum = 0;
                        byte[] frameBytes = GetByteArray(t);
                        foreach (byte b in frameBytes)
                        {
                            checkSum = checkSum + b;
                        }
                        // The checksum is the byte sum modulo 256. For example, bytes 0x12 and
                        // 0xF0 sum to 0x102, giving "02".
                        checkSum = checkSum % 0x100;
                        // The frame is "CC", then SurplusID as two hex digits, then the fixed
                        // "BB5154", the checksum, the payload and a closing "FF".
                        s = "CC" + Convert.ToInt32(r["SurplusID"].ToString()).ToString("X2") + "BB5154" + checkSum.ToString("X2") + t + "FF";
                        CR.SendVoice.SurplusCtrlLedShow(null, PubVal.Channels[Tmodel.modulus].iCtrlID, Convert.ToInt16(r["SurplusID"].ToString()), PubVal.Channels[Tmodel.modulus].sIP, s, checkSum, t, m_nSerialHandle, PubVal.Channels[Tmodel.modulus].iXieYi);
                    }
                }
                dt = null;
            }
            catch (Exception ex)
            {
                // Failures are written to the operation log and also shown to the operator in a
                // message box.
                BLL.OptLogBLL.Instance.Add(this.Text + ":SurplusCPH", ex.Message + "\r\n" + ex.StackTrace);
                MessageBox.Show(ex.Message + "\r\n:SurplusCPH", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// 无入场记录轮询收费结果状态
        /// </summary>
        private void NoInRecordQRPollingResult()
        {
            // A plain flag check without a lock; a second call while the flag is set returns
            // without starting a thread.
            if (isNoInRecordQRPollingResult)
            {
                return;
            }
            // The flag is set before the thread starts, so an immediate second call already sees
            // it.
            isNoInRecordQRPollingResult = true;
            //无入场记录出场收费查询是否完成 需要单开线程
            ThreadNoInRecordPollingResult = new Thread(() =>
            {
                // The outer loop only repeats through the continue in the catch. Every other exit
                // reaches the break below.
                while (true)
                {
                    //加线程状态判断 ->当线程还未退出时,就需要再次调用InspectionFee时 执行收费会出现重复数据.
                    bool restart = false;
                    try
                    {
                        // InspectionFee(0) is called back to back until the form is marked closed.
                        while (!isCloseForm)
                        {
                            InspectionFee(0);
                        }
                    }
                    catch (ThreadAbortException)
                    {
                        // ThreadAbortException is raised again at the end of this catch, but the
                        // finally still clears the flag first.
                        LogManagement.WriteToFile("执行轮询无入场记录用户扫码支付结果状态过程已强制终止", LogLevel.Warn);
                    }
                    catch (Exception ex)
                    {
                        // Web, payment, socket and IO failures count as transient. restart stays
                        // true, so the finally keeps the flag set and polling resumes.
                        if (ex is System.Net.WebException || ex is CR.WXPayment.WxPayException || ex is System.Net.Sockets.SocketException || ex is IOException)
                        {
                            restart = true;
                            //继续执行收费循环查询
                            continue;
                        }
                        LogManagement.WriteToFile("执行轮询无入场记录用户扫码支付结果状态过程异常,线程任务被终止", LogLevel.Error, ex);
                    }
                    finally
                    {
                        // The flag is cleared on a normal exit, an abort or a non-transient error,
                        // which allows a later call to start a new thread.
                        if (!restart)
                        {
                            //指示轮询无入场记录收费结果线程已退出.
                            isNoInRecordQRPollingResult = false;
                        }
                    }
                    break;
                }
            })
            {
                // As a background thread it does not keep the process alive once the form's
                // foreground threads end.
                Priority = ThreadPriority.Highest,
                IsBackground = true,
                Name = nameof(ThreadNoInRecordPollingResult)
            };
            // Start is called only after the flag is set and the thread is stored in
            // ThreadNoInRecordPollingResult.
            ThreadNoInRecordPollingResult.Start();
        }

        /// <summary>
        /// D-无入场记录收费界面-->收费窗口线程用户轮询出场收费结果.
        /// </summary>
        private void PaymentPollingResult()
        {

            // The lock makes the check and the start of the thread atomic between callers. The
            // flag is set under the lock before the new thread starts.
            lock (objPaymentPollingResultLock)
            {
                // When the flag is already set, no thread is started and only a warning is logged.
                if (!isThreadPaymentPollingResultRunning)
                {
                    // Structured like the no-entry-record poller, but it calls InspectionFee(1).
                    // There is no separate ThreadAbortException catch, so an abort falls into the
                    // general branch and clears the flag.
                    ThreadPaymentPollingResult = new Thread(() =>
                    {
                        while (true)
                        {
                            //加线程状态判断 ->当线程还未退出时,就需要再次调用InspectionFee时 执行收费会出现重复数据.
                            bool restart = false;
                            try
                            {
                                // The flag is already set before Start, and it is set again here
                                // when the loop restarts.
                                isThreadPaymentPollingResultRunning = true;
                                // Logged on the first start and again after each transient
                                // restart.
                                LogManagement.WriteToFile($"[{Tmodel.CPH}]收费窗口正常出场收费结果轮训线程启动成功", LogLevel.Info);
                                // Polling stops once isCloseForm is set; the finally then clears
                                // the running flag.
                                while (!isCloseForm)
                                {
                                    InspectionFee(1);
                                }
                            }
                            catch (Exception ex)
                            {
                                // These exception types restart the loop with the flag still set.
                                if (ex is WebException || ex is CR.WXPayment.WxPayException || ex is System.Net.Sockets.SocketException || ex is IOException)
                                {
                                    restart = true;
                                    //继续执行收费循环查询 -- >避免因二维码过期没人按'是'点击后无法继续查询的问题
                                    continue;
                                }
                                LogManagement.WriteToFile($"[{Tmodel.CPH}]收费窗口正常出场收费结果轮训收费结果过程异常", LogLevel.Error, ex);

                            }
                            finally
                            {
                                // Only a non-transient exit clears the flag, so a later call can
                                // start a fresh thread.
                                if (!restart)
                                {
                                    //指示出场收费结果线程已退出.
                                    isThreadPaymentPollingResultRunning = false;
                                }

                            }
                            break;
                        }
                    })
                    {
                        IsBackground = true,
                        Priority = ThreadPriority.Highest,
                        Name = nameof(PaymentPollingResult)
                    };
                    isThreadPaymentPollingResultRunning = true;
                    ThreadPaymentPollingResult.Start();
                }
                else
                {
                    // A duplicate call is reported with the current plate and otherwise ignored.
                    LogManagement.WriteToFile($"[{Tmodel.CPH}]收费窗口正常出场收费结果轮训线程已经启动", LogLevel.Warn);
                }
            }

        }
    }

}
