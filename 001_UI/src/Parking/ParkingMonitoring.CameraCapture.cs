/*
 * Handles the exit side of a parking monitor form: it writes an exit record and its cloud-park
 * order data, takes a snapshot through the camera SDK a lane uses, connects plate-recognition
 * cameras, and turns camera and intercom window messages into UI and queue updates. JJcUpdateStore
 * builds one out-record from per-lane arrays indexed by modulus. It then pushes that record to the
 * business layer, a channel-machine TCP client and a robot. Plate results arrive in OnPlateResult,
 * which saves images, packs the plate into unmanaged memory and posts it to the main window.
 * DefWndProc then unpacks that message into LQueue and frees the memory. A lane must connect in
 * VzPreview before its plate callbacks can arrive.
 */
using DevComponents.DotNetBar;
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Imaging;
using System.Net.Sockets;
using System.Data;
using System.Diagnostics;
using Model;
using UI.TCPInterface;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using DevComponents.DotNetBar.Controls;
using UI.CR;
using DevComponents.DotNetBar.Rendering;
using System.Runtime.CompilerServices;
using Newtonsoft.Json;

namespace UI.Parking
{
    public partial class ParkingMonitoring : FormBase
    {
        //出口修改库存
        private void JJcUpdateStore()
        {
            // Builds an OutNameModel for lane modulus from per-lane arrays and on-screen labels,
            // then writes it through bll in several steps. Everything sits in one try, so an
            // exception in any step is logged and skips the steps after it, while earlier writes
            // stay in place.
            try
            {
                Model.OutNameModel on = new Model.OutNameModel();
                on.CPH = CarNoNo[modulus];
                // These tags are appended to the gate name. When both apply, the grace-period tag
                // replaces the outErr tag rather than joining it.
                string strFreeTag = "";//免费原因
                if (bDateTimeErr[1])
                {
                    strFreeTag += "outErr";//新增免原因
                }
                if (bMouthPastdueDays)
                {
                    strFreeTag = "过期宽限";
                }
                on.CardNO = CardNoNo[modulus];
                on.CardType = CardType[modulus];
                on.InTime = Convert.ToDateTime(lblinDateTime.Text);

                // An empty out-time label falls back to the current time. The value is then
                // reformatted through yyyy-MM-dd HH:mm:ss, so only whole seconds are kept.
                DateTime dtm1 = Convert.ToDateTime(lbloutDateTime.Text == "" ? System.DateTime.Now.ToString() : lbloutDateTime.Text);
                DateTime dtm2 = Convert.ToDateTime(dtm1.ToString("yyyy-MM-dd HH:mm:ss"));
                on.OutTime = dtm2;
                on.OutGateName = MycomegoName[modulus] + strFreeTag;
                on.OutOperator = Model.PubVal.sUserName;
                on.OutOperatorCard = Model.PubVal.sUserCard;
                on.SFJE = Convert.ToDecimal(Shoufeijiner[modulus]);
                on.Balance = Convert.ToDecimal(ChuzhiYuer[modulus]);
                // SFTime is parsed again from the same label rather than taken from dtm2.
                on.SFTime = Convert.ToDateTime(lbloutDateTime.Text == "" ? System.DateTime.Now.ToString() : lbloutDateTime.Text);
                on.OvertimeSFTime = System.DateTime.Now;
                on.OutPic = MycomeGopicture[modulus];
                on.InOut = Model.PubVal.Channels[modulus].iInOut;//表示出口
                on.BigSmall = Model.PubVal.Channels[modulus].iBigSmall;//0小车道
                on.OutUser = UI.CR.CR.GetChineseColor(iAutoColor[modulus]);
                // The receivable starts equal to the amount charged. Below, it changes only for
                // free visitors or a cloud prepayment.
                on.YSJE = on.SFJE;
                // Free-reason precedence follows statement order: a bracketed lane reason first,
                // then the bracketed lost-card cap text replaces it, then the visitor branches
                // replace either.
                on.FreeReason = strFreeReason[modulus] ?? "";
                if (!string.IsNullOrEmpty(strFreeReason[modulus]))
                {
                    on.FreeReason = "[" + strFreeReason[modulus] + "]";
                }
                if (!string.IsNullOrEmpty(UI.CR.PubVal.GetStrMaximumCharge[modulus])) //新增加遗失卡封顶
                {
                    on.FreeReason = "[" + UI.CR.PubVal.GetStrMaximumCharge[modulus] + "]";
                }
                if (IsVisitorVehicleFree[modulus])
                {
                    on.FreeReason = "访客车辆-" + sVisitorBusinessName[modulus];
                    // A free visitor still records what the stay would have cost, computed from
                    // card type and in/out times, while SFJE stays as charged.
                    on.YSJE = UI.CR.CR.GetMONEY(on.CardType, on.InTime, on.OutTime, 0);
                }
                else if (!string.IsNullOrEmpty(sVisitorBusinessName[modulus]))
                {
                    on.FreeReason = sVisitorBusinessName[modulus];
                    // The visitor business name is cleared here so it does not carry into the next
                    // exit on this lane. The free-visitor branch above leaves it set.
                    sVisitorBusinessName[modulus] = string.Empty;
                }
                on.Temp4 = cQRCode;//保存出场场内码
                if (Model.PubVal.bCloudPark)
                {
                    // With a cloud prepayment, both receivable and received become the prepaid
                    // amount, replacing the local fee.
                    if (zhPayMoney[modulus] > 0)
                    {
                        on.YSJE = zhPayMoney[modulus];
                        on.SFJE = zhPayMoney[modulus];
                    }
                }

                // Substring(0, 3) needs a card type of at least three characters. It is evaluated
                // only when the three flags before it are all true, and a throw there sends
                // control to the outer catch.
                if (UI.CR.PubVal.bMorePaingCar && UI.CR.PubVal.bMorePaingType == 1 && UI.CR.PubVal.bFZDCW && (on.CardType.Substring(0, 3) == "Mth" || on.CardType.Substring(0, 3) == "Mtp") && Model.PubVal.Channels[modulus].iBigSmall==0)//一个多泊位，做软件控制剩余车位时使用
                {
                        bll.MultiCW_Handle(on.CardNO, on.CPH, on.InTime.ToString("yyyy-MM-dd HH:mm:ss"),
                           on.OutTime.ToString("yyyy-MM-dd HH:mm:ss"), Model.PubVal.Channels[modulus].iInOut);
                }

                // This is the main exit-record write. It runs before any channel-machine, cloud or
                // temporary-car step below.
                bll.AddOutName_New(on, 20);

                // Each check guards the next lookup: the server and client map must exist, and the
                // lane needs a non-empty AndroidIP that is present in the map with a connected
                // TcpClient.
                if ((UI.CR.PubVal.ChannelMachineTcpServer != null) && (UI.CR.PubVal.ChannelMachineClients != null) && (UI.CR.PubVal.ChannelMachineClients.Count > 0) && (Model.PubVal.Channels[modulus].AndroidIP.Length > 0) &&
                   (UI.CR.PubVal.ChannelMachineClients.ContainsKey(Model.PubVal.Channels[modulus].AndroidIP)) &&
                   (UI.CR.PubVal.ChannelMachineClients[Model.PubVal.Channels[modulus].AndroidIP] != null) && (UI.CR.PubVal.ChannelMachineClients[Model.PubVal.Channels[modulus].AndroidIP].TcpClient.Connected))
                {
                    // The zero-fee notice is sent only when the charge is zero or negative, the
                    // lane has iBigSmall 0, and the plate equals this exact value.
                    if (((on.CPH == "66666666") && (Model.PubVal.Channels[modulus].iBigSmall == 0) && (on.SFJE <= 0)))
                    {
                        // model is read only for its FlowNumber in the log line below. The packet
                        // body is the JSON of the out-record on.
                        var model = new S_C_CarOutModel()
                        {
                            FlowNumber = FlowNumber[modulus],
                            IsNeedCharge = false,
                            IsExistInRecord = true,//通道机  出车记录是否存在
                            ChargeMoney = 0,
                        };
                        //要回传
                        byte[] bData = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(on));

                        // The serialized record is wrapped as an EntranceInfo command from the
                        // computer side, then flattened to bytes by TCPPackage.GetBytes for
                        // sending.
                        var tcpPackage = new TCPPackage(TCPCommandType.EntranceInfo, DirectionType.Computer, bData);
                        byte[] sendBytes = TCPPackage.GetBytes(tcpPackage);

                        UI.CR.PubVal.ChannelMachineTcpServer.Send(UI.CR.PubVal.ChannelMachineClients[Model.PubVal.Channels[modulus].AndroidIP], sendBytes, null);

                        // Two log lines follow: the raw bytes of the packet, and a summary with
                        // the flow number. Both name the client's remote endpoint.
                        string strSend = UI.CR.CR.ByteArrayToString(sendBytes);
                        UI.CR.CR.SendReviceLog("发送到【" + UI.CR.PubVal.ChannelMachineClients[Model.PubVal.Channels[modulus].AndroidIP].TcpClient.Client.RemoteEndPoint + "】0元出场 Data:" + strSend, "RawData_");

                        UI.CR.CR.SendReviceLog("发送到【" + UI.CR.PubVal.ChannelMachineClients[Model.PubVal.Channels[modulus].AndroidIP].TcpClient.Client.RemoteEndPoint + "】0元出场：流水编号:" + model.FlowNumber, "ChannelMachine_");
                    }

                    // This sits inside the connected-channel-machine block, so the robot notice
                    // depends on that connection but not on the amount. Its reply is not used.
                    if (Model.PubVal.IsEnableRobot)
                    {
                        //零元放行
                        var robotData = new SendRobotData()
                        {
                            type = RobotType.CarZeroLeaveRobotData.ToString(),
                            voiceType = 0,//0支持数据类型  1不支持  
                            data = new
                            {
                                auto = "",//来源是自动放行  空：正常车
                                memo = "",
                                REV = false,//保留
                                PlateNumber = on.CPH,
                                ParkName = "",//车场名称
                                Money = on.SFJE,
                            }
                        };
                        var recive = UI.CR.CR.SendMsgToRobot(iRobotHandle[modulus], robotData);
                    }
                }

                #region 中央收费处报送流水文件
                // Cloud-park reporting: it updates the order's free reason for a prepaid exit. For
                // qualifying exits it then writes pay-order and out-car rows and resets the lane's
                // order state.
                if (Model.PubVal.bCloudPark)
                {
                    //更新停车订单,预先付款的车辆
                    if (zhPayMoney[modulus] > 0)
                    {
                        // A prepaid exit gets its stored order's free reason set to the
                        // central-cashier platform text.
                        bll.UpdateFreeReason(on.CardType, "中央收费处-互联网平台", on.CardNO, Model.PubVal.iParkingNo, on.InTime, File, on.OutTime);
                    }

                    // Reporting happens only on lanes with iBigSmall 0, and only when the exit is
                    // free, iOutAutoOpenModel is 0, the car was prepaid, or the card type starts
                    // with Str. The length check here keeps Substring from throwing.
                    if (Model.PubVal.Channels[modulus].iBigSmall == 0 &&
                        (on.SFJE <= 0 || UI.CR.PubVal.iOutAutoOpenModel == 0 || zhPayMoney[modulus] > 0 ||
                        (on.CardType.Length >= 3 && on.CardType.Substring(0, 3) == "Str")))
                    {
                        // The plate identifies the order when present. A car with no plate falls
                        // back to its card number.
                        string strValidata = "";
                        if (!String.IsNullOrEmpty(on.CPH))
                        {
                            strValidata = on.CPH;
                        }
                        else
                        {
                            strValidata = on.CardNO;
                        }

                        string cardType = UI.CR.CR.CardTypeConvert(on.CardType);

                        // zhInTime is read and cleared at iIndex. It is seeded from the record's
                        // in time only while it is still empty.
                        if (string.IsNullOrEmpty(zhInTime[iIndex]))
                        {
                            zhInTime[iIndex] = on.InTime.ToString("yyyy-MM-dd HH:mm:ss");
                        }

                        int freeState = 0;

                        //处理自动放行
                        if (!IsExistIn[modulus])
                        {
                            // A car with no entry record gets freeState 1 and a new order number:
                            // a yyyyMMddHHmmssfff timestamp, a dash, then the identifier suffix.
                            // For example, plate 粤B12345 gives the suffix B12345, while a
                            // one-character identifier is used whole.
                            freeState = 1;
                            // Up to six characters after the first of the plate or card number.
                            zhOrder[modulus] = System.DateTime.Now.ToString("yyyyMMddHHmmssfff") + "-" + (strValidata.Length > 1 ? strValidata.Substring(1, Math.Min(6, strValidata.Length - 1)) : strValidata);
                        }

                        // A charged exit with no prepayment gets a local pay-order row. Its id is
                        // LP, a millisecond timestamp and a random number from 1000 to 9998, since
                        // Random.Next excludes its upper bound.
                        if (Convert.ToDecimal(on.SFJE) > 0)
                        {
                            if (zhPayMoney[modulus] <= 0)
                            {
                                System.DateTime now2 = System.DateTime.Now;
                                string strOrder2 = "LP" + now2.ToString("yyyyMMddHHmmssfff") + new System.Random().Next(1000, 9999);
                                string strNo2 = "79001";
                                bll.addzh_PayOrder(strOrder2, zhOrder[modulus], strValidata, cardType, now2.ToString("yyyy-MM-dd HH:mm:ss"), Convert.ToDecimal(on.SFJE).ToString(), Convert.ToDateTime(lblinDateTime.Text).ToString("yyyy-MM-dd HH:mm:ss"), strNo2, "", "", 0, Convert.ToDecimal(on.YSJE), 0);
                            }
                        }

                        //获取准确入场时间，优惠券免费时写入入场时间不对 
                        var getInTime = bll.GetRealInTime(zhOrder[modulus]);
                        if (!string.IsNullOrEmpty(getInTime))
                        {
                            zhInTime[iIndex] = getInTime;
                        }

                        // The returned pair carries a card-type key and the amount already
                        // recorded for this identifier, in time and order. The exit's own fee is
                        // added below: for example, 5 already recorded plus SFJE 10 gives
                        // total_amount 15.
                        KeyValuePair<string, decimal> totalAmount = bll.getTotalAmount(strValidata, zhInTime[iIndex], zhOrder[modulus]);

                        decimal totalAmount2 = totalAmount.Value;

                        //判断是否为月卡
                        if (on.CardType.Substring(0, 3) == "Mth" && !string.IsNullOrEmpty(totalAmount.Key))
                        {
                            // For month cards, a non-empty stored key overrides the card type
                            // reported for the order.
                            cardType = UI.CR.CR.CardTypeConvert(totalAmount.Key);
                        }

                        string total_amount = (totalAmount2 + on.SFJE).ToString();
                        // Writes the out-car order row with the summed total, the prepaid amount,
                        // the free state, the free reason and both times.
                        bll.addzh_outCar(zhOrder[modulus], strValidata, cardType, on.OutTime.ToString("yyyy-MM-dd HH:mm:ss"),
                             MycomegoName[modulus], on.OutOperator, on.OutPic, total_amount,
                              "0", "0", zhPayMoney[modulus], freeState.ToString(), on.FreeReason, on.InTime.ToString("yyyy-MM-dd HH:mm:ss"));

                        //添加出场成功后清空
                        if (!string.IsNullOrEmpty(zhOrder[modulus]))
                        {
                            // The order number is copied into the record before the lane's order,
                            // in-time, reserve and money slots are reset, so the next car on this
                            // lane starts from empty values.
                            on.OrderNO = zhOrder[modulus];
                            zhOrder[modulus] = "";
                            zhInTime[iIndex] = "";
                            zhReserve[modulus] = "";
                            zhPayMoney[modulus] = 0;
                            zhWalletMoney[modulus] = 0;
                        }
                    }
                }
                #endregion

                // Temporary-card exits get UpdateTempInOut with 1, provided the plate is non-empty
                // and is none of the three fixed values listed. The check reads CardType[modulus]
                // directly; on.CardType was copied from it.
                if ((CardType[modulus].Substring(0, 3) == "Tmp") && (on.CPH != "") && (on.CPH != "66666666") && (on.CPH != "00000000") && (on.CPH != "88888888"))
                {
                    Ibll.UpdateTempInOut(on.CPH, 1);
                }

                // Clears the lane's plate colour so it does not carry over to the next car.
                strCPHColor[modulus] = "";//车牌颜色清空

                //保存场内码
                on.OrderNO = string.IsNullOrEmpty(on.OrderNO) ? zhOrder[modulus] : on.OrderNO;
                // This final write puts the same record into the temporary car-out table. Because
                // it runs last, an earlier exception leaves it unwritten.
                bll.AddTemporaryCarOutRecord(on);
            }
            catch (Exception er1)
            {
                // Failures are logged with message and stack trace and are not rethrown, so the
                // caller gets no signal that the exit was only partly stored.
                log.Add("在线监控:JJcUpdateStore", er1.Message + "\r\n" + er1.StackTrace);
            }
        }

        #region 处理图片
        /// <summary>
        /// Takes a snapshot for lane modulus from the live video slot that shows that lane, picking
        /// the SDK call from the slot's strVideoType. The image goes to FilesJpg when iCarPosLed is
        /// 1, otherwise to Files.
        /// </summary>
        private void Mycaptureconvert(int modulus, int MycheRen)
        {
            try
            {
                // Nothing happens unless iEnableNetVideo is 1.
                if (Model.PubVal.iEnableNetVideo == 1)
                {
                    // Scans the four display slots for labels matching the lane's in/out name. The
                    // loop does not stop at a match, so every matching slot in state 0 is
                    // captured.
                    for (int j = 0; j < 4; j++)
                    {
                        if (Lbl_ChannelList[j].Text == Model.PubVal.Channels[modulus].sInOutName)
                        {
                            int Handle = (int)VideoLiset[j].Handle;
                            // Only slots whose VideoSate is 0 are captured.
                            if (VideoSate[j] == 0)
                            {

                                if (strVideoType[j] == "ZNYKT2")
                                {
                                    // This branch always writes to Files, whatever iCarPosLed
                                    // holds.
                                    DHClient.DHCapturePicture(pRealPlayHandle[modulus], Files);
                                }
                                else if (strVideoType[j] == "ZNYKT3")
                                {
                                    // Capture mode 1 is set before each capture in this branch and
                                    // in the ZNYKTY4 branch.
                                    bool ErrorVar = CHCNetSDK.NET_DVR_SetCapturePictureMode(1);


                                    if (Model.PubVal.iCarPosLed == 1)
                                    {
                                        // Handles from m_lRealHandle and m_hLPRPlay are indexed by
                                        // display slot j. Most later branches use per-lane arrays
                                        // indexed by modulus instead.
                                        bool tt = CHCNetSDK.NET_DVR_CapturePicture(m_lRealHandle[j], FilesJpg);
                                    }
                                    else
                                    {
                                        bool tt = CHCNetSDK.NET_DVR_CapturePicture(m_lRealHandle[j], Files);
                                    }
                                }
                                else if (strVideoType[j] == "ZNYKTY4")
                                {
                                    bool ErrorVar = CHCNetSDK.NET_DVR_SetCapturePictureMode(1);
                                    if (Model.PubVal.iCarPosLed == 1)
                                    {
                                        bool tt = CHCNetSDK.NET_DVR_CapturePicture(m_lRealHandle[j], FilesJpg);
                                    }
                                    else
                                    {
                                        bool tt = CHCNetSDK.NET_DVR_CapturePicture(m_lRealHandle[j], Files);
                                    }
                                }
                                else if (strVideoType[j] == "ZNYKTY5" || strVideoType[j]=="ZNYKTY15")
                                {
                                    if (Model.PubVal.iCarPosLed == 1)
                                    {
                                        // The last argument is 10 for the FilesJpg target and 100
                                        // for Files.
                                        VzClientSDK.VzLPRClient_GetSnapShootToJpeg2(m_hLPRPlay[j], FilesJpg, 10);
                                    }
                                    else
                                    {
                                        VzClientSDK.VzLPRClient_GetSnapShootToJpeg2(m_hLPRPlay[j], Files, 100);
                                    }
                                }
                                //大华
                                else if (strVideoType[j] == "ZNYKTY10")
                                {
                                    if (Model.PubVal.iCarPosLed == 1)
                                    {
                                        UI.CR.DHClient.DHCapturePicture(pRealPlayHandle[modulus], FilesJpg);
                                    }
                                    else
                                    {
                                        UI.CR.DHClient.DHCapturePicture(pRealPlayHandle[modulus], Files);
                                    }
                                }
                                //华视
                                else if (strVideoType[j] == "ZNYKTY8")
                                {
                                    if (Model.PubVal.iCarPosLed == 1)
                                    {
                                        v_Talk[modulus].CaptureSaveImage(0, FilesJpg);
                                    }
                                    else
                                    {
                                        v_Talk[modulus].CaptureSaveImage(0, Files);
                                    }
                                }
                                //华视快速抬杆相机
                                else if (strVideoType[j] == "ZNYKTY14" || strVideoType[j] == "ZNYKTY11")
                                {

                                    if (Model.PubVal.iCarPosLed == 1)
                                    {

                                        MyClass.Net_SaveImageToJpeg(nCamId[modulus], FilesJpg);

                                    }
                                    else
                                    {
                                        MyClass.Net_SaveImageToJpeg(nCamId[modulus], Files);
                                    }

                                }
                                else if (strVideoType[j] == "ZNYKTY6")
                                {
                                    // A capture is attempted only when the lane's handle in
                                    // m_ZNYKTY6 is positive.
                                    if (m_ZNYKTY6[modulus] > 0)
                                    {
                                        if (Model.PubVal.iCarPosLed == 1)
                                        {
                                            ZNYKTY6.SzLPRClient_GetSnapShootToJpeg(m_ZNYKTY6[modulus], FilesJpg, 100);
                                        }
                                        else
                                        {
                                            ZNYKTY6.SzLPRClient_GetSnapShootToJpeg(m_ZNYKTY6[modulus], Files, 100);
                                        }
                                    }
                                }
                                else if (strVideoType[j] == "ZNYKTY13")
                                {
                                    uint unDataLen = 0;
                                    // This is a 1 MiB scratch buffer. The SDK reports the real
                                    // image length in unDataLen, and a capture counts only when it
                                    // returns 1 with a non-zero length.
                                    byte[] cPicBuf = new byte[1 * 1024 * 1024];

                                    uint uiRetValue = ZNYKTY13.ICE_IPCSDK_Capture(pUid[modulus], cPicBuf, 1 * 1024 * 1024, ref unDataLen);

                                    if (uiRetValue == 1 && unDataLen != 0)
                                    {
                                        if (unDataLen != 0)
                                        {
                                            // Copies exactly unDataLen bytes, so storePic receives
                                            // the image without the buffer's unused tail.
                                            byte[] TempBuffer = new byte[unDataLen];
                                            Array.Copy(cPicBuf, 0, TempBuffer, 0, TempBuffer.Length);

                                            if (Model.PubVal.iCarPosLed == 1)
                                            {
                                                storePic(TempBuffer, FilesJpg);
                                            }
                                            else
                                            {
                                                storePic(TempBuffer, Files);
                                            }

                                        }
                                    }

                                }
                            }

                        }

                    }
                }
            }
            catch (Exception er12)
            {
                // Capture errors are logged and swallowed; the caller is not told that no image
                // was written.
                log.Add("在线监控:Mycaptureconvert", er12.Message + "\r\n" + er12.StackTrace);
            }

        }

        #endregion

        #region 智能一体机启动服务
        /// <summary>
        /// Connects a plate-recognition camera for slot Count, but only when that slot holds no
        /// client handle yet. On success it starts the serial channel, checks chip user data for
        /// ZNYKTY5/15, starts live video into px and registers OnPlateResult. Each failure leaves
        /// the slot at 0, so a later call can retry. Message boxes are suppressed while
        /// bAutoReLoading is set.
        /// </summary>
        private void VzPreview(string DVRIPAddress, Int16 DVRPortNumber, string DVRUserName, string DVRPassword, System.Windows.Forms.PictureBox px, int Count, String strType)
        {
            if (m_hLPRClient[Count] == 0)
            {
                m_hLPRClient[Count] = VzClientSDK.VzLPRClient_Open(DVRIPAddress, (UInt16)DVRPortNumber, DVRUserName, DVRPassword);

                if (m_hLPRClient[Count] == 0)
                {
                    if (!UI.CR.PubVal.bAutoReLoading)
                    {
                        MessageBox.Show("摄像机【" + DVRIPAddress + "】连接失败！");
                    }
                }
                else
                {
                    // serialRECV receives data from serial channel 1. The returned handle is kept
                    // per slot for the SerialSend below.
                    m_nSerialHandle[Count] = VzClientSDK.VzLPRClient_SerialStart(m_hLPRClient[Count], 1, serialRECV, IntPtr.Zero);
                    VzClientSDK.VzLPRClient_SetIsShowPlateRect(m_hLPRClient[Count], 0);
                    int Result, Result1;

                    #region 15/5芯片密码
                    if (strType == "ZNYKTY15" || strType == "ZNYKTY5")
                    {
                        // The buffer has one byte beyond the read limit and is pinned so the SDK
                        // can write into it through ptr.
                        byte[] userData = new byte[VZ_LPRC_USER_DATA_MAX_LEN + 1];
                        GCHandle hObject = GCHandle.Alloc(userData, GCHandleType.Pinned);
                        IntPtr ptr = hObject.AddrOfPinnedObject();

                        int nUserData = VzClientSDK.VzLPRClient_ReadUserData(m_hLPRClient[Count], ptr, VZ_LPRC_USER_DATA_MAX_LEN);
                        // A camera with no user data is rejected: the client is closed and the
                        // slot reset.
                        if (nUserData <= 0)
                        {
                            VzClientSDK.VzLPRClient_Close(m_hLPRClient[Count]);
                            m_hLPRClient[Count] = 0;
                            if (!UI.CR.PubVal.bAutoReLoading)
                            {
                                MessageBox.Show("请检查相机型号是否正确-2");
                            }
                            return;
                        }
                        string strUserData = Encoding.Default.GetString(userData);
                        // The bytes are decoded with the system default code page, and the result
                        // is cut to nUserData characters.
                        strUserData = strUserData.Substring(0, nUserData);

                        VzClientSDK.VZ_DEV_SERIAL_NUM t = new VzClientSDK.VZ_DEV_SERIAL_NUM();
                        int Result3 = VzClientSDK.VzLPRClient_GetSerialNumber(m_hLPRClient[Count], ref t);
                        // The two 32-bit halves are formatted as 8 uppercase hex digits each and
                        // joined by a dash, giving a 17-character string for GetDEC.
                        string serial_num = t.uHi.ToString("X8") + "-" + t.uLo.ToString("X8");


                        // Flag 1 selects UserMd5new, which yields the value the chip's user data
                        // must match.
                        String text = GetDEC(serial_num, 1);

                        if ((Model.PubVal.iType == 64) && (Model.PubVal.iSonType == 0)) //new机器测试所使用的条件
                        {
                            // For iType 64 with iSonType 0, the expected value is instead the
                            // UserMd5 of a fixed string, independent of the serial number.
                            text = "CAMERA_AUTH_KEY_PLACEHOLDER";
                            text = UserMd5(text);
                            if (strUserData != text)
                            {
                                VzClientSDK.VzLPRClient_Close(m_hLPRClient[Count]);
                                m_hLPRClient[Count] = 0;
                                if (!UI.CR.PubVal.bAutoReLoading)
                                {
                                    MessageBox.Show("未授权一体机-64");
                                }
                                return;
                            }
                        }
                        else
                        {
                            // Every other machine requires the user data to equal the
                            // serial-derived hash exactly.
                            if (strUserData != text)
                            {
                                VzClientSDK.VzLPRClient_Close(m_hLPRClient[Count]);
                                m_hLPRClient[Count] = 0;
                                if (!UI.CR.PubVal.bAutoReLoading)
                                {
                                    MessageBox.Show("请检查相机型号是否正确-1");
                                }
                                return;
                            }
                        }
                    }
                    #endregion

                    // Live video is drawn into the picture box's window handle. The play handle is
                    // stored per slot for snapshots in Mycaptureconvert.
                    m_hLPRPlay[Count] = VzClientSDK.VzLPRClient_StartRealPlay(m_hLPRClient[Count], px.Handle);
                    Result = 1;
                    if (m_PlateResultCB == null)
                    {
                        // The delegate is created once and kept in a field, so the garbage
                        // collector cannot reclaim it while native code still holds the callback.
                        m_PlateResultCB = OnPlateResult;
                    }
                    Result1 = VzClientSDK.VzLPRClient_SetPlateInfoCallBack(m_hLPRClient[Count], m_PlateResultCB, IntPtr.Zero, Result);
                    // With bOut485 set, the offline check is turned on and a display-time sync
                    // frame is sent over the serial channel.
                    if (Model.PubVal.bOut485)
                    {
                        VzClientSDK.VzLPRClient_SetOfflineCheck(m_hLPRClient[Count]);

                        string strStart = "";//帧头 A500BB4144
                        string strEnd = "";
                        int iTotal = 0;
                        strStart += "A500BB4144";


                        // The frame body is a fixed command, then the lane's iCtrlID as two hex
                        // digits, then a trailing 01.
                        strEnd = "060102960064" + Model.PubVal.Channels[Count].iCtrlID.ToString("X2") + "01";//同步显示屏时间

                        byte[] bytearry = UI.CR.CR.GetByteArray(strEnd);
                        foreach (byte b in bytearry)
                        {
                            iTotal += b;
                        }
                        // The checksum is the byte sum of the body mod 256. For iCtrlID 1, the
                        // body bytes 06 01 02 96 00 64 01 01 sum to 261, giving 05.
                        iTotal = iTotal % 256;


                        // The final frame is header, checksum, body, then FF.
                        string strDisplayTime = strStart + iTotal.ToString("X2") + strEnd + "FF";//帧尾FF
                        // GetArray turns the hex string into raw bytes, two characters per byte.
                        // The array is pinned so its address can be passed to SerialSend.
                        byte[] pDataDisplayTime = GetArray(strDisplayTime);
                        GCHandle hObject3 = GCHandle.Alloc(pDataDisplayTime, GCHandleType.Pinned);
                        IntPtr ptr3 = hObject3.AddrOfPinnedObject();


                        int aaa = VzClientSDK.VzLPRClient_SerialSend(m_nSerialHandle[Count], ptr3, pDataDisplayTime.Length);
                    }
                }
            }
        }

        //注册用户编码
        String GetDEC(String strKey, int iFlag)
        {
            // Rotates the key and hashes it; keys of ten characters or fewer return an empty
            // string unhashed. Step one moves the last four characters to the front, then left
            // rotations by 8, 6 and 3 follow. For the 17-character serial from VzPreview, those
            // three add up to 17 and cancel out, so the hashed text equals step one's result.
            // iFlag 0 uses UserMd5; any other value uses UserMd5new.
            String str1 = "";
            if (strKey.Length > 10)
            {
                str1 = strKey.Substring(strKey.Length - 4, 4) + strKey.Substring(0, strKey.Length - 4);
                str1 = str1.Substring(8) + str1.Substring(0, 8);
                str1 = str1.Substring(6) + str1.Substring(0, 6);
                str1 = str1.Substring(3) + str1.Substring(0, 3);
                int iLen = str1.Length;

                if (iFlag == 0)
                    str1 = UserMd5(str1);
                else
                    str1 = UserMd5new(str1);
            }
            return str1;
        }
        //注册用户加密

        public static String UserMd5new(String str1)
        {
            // Hashes the UTF-8 bytes with MD5 and appends each byte as lowercase hex without zero
            // padding: byte 0x0A adds a, and 0xAB adds ab. The result can therefore be shorter
            // than 32 characters. An empty input returns empty without hashing.
            String password = str1;
            String gailv = "";
            if (str1 == "")
                return gailv;
            else
            {
                MD5 md = MD5.Create();
                //转换并将结果生成byte类型的字节数组
                byte[] bys = md.ComputeHash(Encoding.UTF8.GetBytes(password));
                for (int i = 0; i < bys.Length; i++)
                {
                    gailv += bys[i].ToString("x");
                }
                return gailv;
            }
        }
        /// <summary>
        /// Parses a hex string into bytes, two characters at a time, using the pieces from
        /// Getstring. For example, A5FF gives 0xA5, 0xFF, and a non-hex pair makes Convert.ToByte
        /// throw.
        /// </summary>
        public byte[] GetArray(string str)
        {
            string[] sTemp = Getstring(str);
            byte[] b = new byte[sTemp.Length];
            for (int i = 0; i < sTemp.Length; i++)
            {
                b[i] = Convert.ToByte(sTemp[i], 16);
            }
            return b;
        }
        /// <summary>
        /// Splits the string into consecutive two-character pieces; an odd trailing character is
        /// dropped, so ABC gives AB. Joining with commas and splitting again returns the same
        /// pieces, except that an empty input yields one empty element rather than none.
        /// </summary>
        public string[] Getstring(String str)
        {
            List<String> items = new List<string>();
            for (int i = 0; i < str.Length / 2; i++)
            {
                string ss = str.Substring(i * 2, 2);
                items.Add(ss);
            }
            string tt = string.Join(",", items.ToArray());
            string[] astr = tt.Split(',');
            return astr;
        }
        #endregion

        #region 指定识别结果回调函数 
        /// <summary>
        /// Returns 0 without reading the frame.
        /// </summary>
        public int PlayVideoCallBack(int handle, IntPtr pUserData, IntPtr pFrame)
        {
            byte[] z = new byte[2];

            int miaoshu = 0;
            return miaoshu;
        }
        /// <summary>
        /// Plate callback from the camera SDK for client handles registered in VzPreview. Real-time
        /// results are ignored. For the others it finds the slot by handle, applies the per-lane
        /// repeat window, saves the full image and an optional plate clip, and posts the plate to
        /// hwndMain when bAutoPlateEn is set. It returns 0 on every path.
        /// </summary>
        Int32 OnPlateResult(Int32 handle, IntPtr pUserData, IntPtr pResult, UInt32 uNumPlates, VzClientSDK.VZ_LPRC_RESULT_TYPE eResultType, IntPtr pImgFull, IntPtr pImgPlateClip)
        {
            VzClientSDK.TH_PlateResult pstruPlateResultInfo = (VzClientSDK.TH_PlateResult)Marshal.PtrToStructure(pResult, typeof(VzClientSDK.TH_PlateResult));
            if (eResultType != VzClientSDK.VZ_LPRC_RESULT_TYPE.VZ_LPRC_RESULT_REAL_TIME)
            {
                // The native license buffer is padded with nulls, which are trimmed here.
                String strTemp = new string(pstruPlateResultInfo.license).Trim('\0');

                // The colour goes into a shared global before the slot is known, so it holds the
                // last result from any camera.
                UI.CR.PubVal.iAutoColor = pstruPlateResultInfo.nColor;
                for (int i = 0; i < m_hLPRClient.Length; i++)
                {
                    if (m_hLPRClient[i] == handle)
                    {
                        // With iPersonVideo 1, slots 4 and up map back to lane i minus 4; for
                        // example, slot 5 becomes lane 1. The loop breaks after this match, so
                        // changing i does not disturb the iteration.
                        if ((Model.PubVal.iPersonVideo == 1) && (i >= 4))
                        {
                            i -= 4;
                        }

                        if (Model.PubVal.iPersonVideo == 1)
                        {
                            if (Model.PubVal.Channels[i].iInOut == 0)
                            {
                                // A plate within iCarPosLedJH seconds of the last accepted one on
                                // the same lane is dropped. Entry and exit lanes keep separate
                                // timestamps, in dtInOnPlate and dtoutOnPlate.
                                if (DateTime.Now < dtInOnPlate[i].AddSeconds(Convert.ToDouble(Model.PubVal.iCarPosLedJH)))
                                {
                                    log.Add("在线监控:OnPlateResult", "车牌号:" + strTemp + "一个车道多个相机不处理车牌");
                                    return 0;
                                }
                                else
                                {
                                    dtInOnPlate[i] = DateTime.Now;
                                }
                            }
                            else
                            {
                                if (DateTime.Now < dtoutOnPlate[i].AddSeconds(Convert.ToDouble(Model.PubVal.iCarPosLedJH)))
                                {
                                    log.Add("在线监控:OnPlateResult", "车牌号:" + strTemp + "一个车道多个相机不处理车牌");
                                    return 0;
                                }
                                else
                                {
                                    dtoutOnPlate[i] = DateTime.Now;
                                }
                            }
                        }

                        // ImageSaveHSPath fills strHSPathStr and strHSPathStrJPG. They are copied
                        // at once because the plate-clip branch calls it again and overwrites
                        // them.
                        ImageSaveHSPath(i, 0, "");
                        String Files = strHSPathStr;
                        String FilesJpg = strHSPathStrJPG;
                        String CPHFilesJpg = "";

                        // Images are saved only when the SDK supplied a full-image pointer.
                        if (pImgFull.ToInt32() != 0)
                        {
                            if (UI.CR.PubVal.bCPHPhoto)
                            {
                                if (pImgPlateClip.ToInt32() != 0)
                                {
                                    ImageSaveHSPath(i, 0, "");
                                    CPHFilesJpg = strHSPathStrJPG;
                                    // A return of 0 means success. Any other value clears
                                    // CPHFilesJpg, so DefWndProc skips the plate thumbnail.
                                    int nRet1 = VzClientSDK.VzLPRClient_ImageSaveToJpeg(pImgPlateClip, CPHFilesJpg, 100);
                                    if (nRet1 == 0)// save image succeed
                                    {
                                        
                                    }
                                    else  //save image error
                                    {
                                        CPHFilesJpg = "";
                                    }
                                }

                            }


                            if (Model.PubVal.iCarPosLed == 1)
                            {
                                // Here only a negative return counts as failure.
                                int nRet = VzClientSDK.VzLPRClient_ImageSaveToJpeg(pImgFull, FilesJpg, 100);
                                if (nRet < 0)
                                {
                                    log.Add("在线监控:OnPlateResult", strTemp + "图片保存失败");
                                    // Invoke runs the label update on the form's UI thread and
                                    // waits for it to finish.
                                    this.Invoke(new EventHandler(delegate
                                    {
                                        LblDisplay.Text = "图片保存失败！";

                                    }));
                                }
                            }
                            else
                            {
                                int nRet = VzClientSDK.VzLPRClient_ImageSaveToJpeg(pImgFull, Files, 100);
                                if (nRet < 0)
                                {
                                    log.Add("在线监控:OnPlateResult", strTemp + "图片保存失败");
                                    this.Invoke(new EventHandler(delegate
                                    {
                                        LblDisplay.Text = "图片保存失败！";
                                    }));
                                }
                            }

                        }
                        if (UI.CR.PubVal.bAutoPlateEn)
                        {
                            // The struct is marshalled into memory from AllocHGlobal, and its
                            // address is posted as wParam. DefWndProc reads and frees it, so each
                            // posted pointer must be handled there exactly once.
                            VzClientSDK.VZ_LPR_MSG_PLATE_INFO platedata = new VzClientSDK.VZ_LPR_MSG_PLATE_INFO();
                            iAutoColor[i] = pstruPlateResultInfo.nColor;
                            platedata.plate = strTemp;
                            platedata.Files = Files;
                            platedata.FilesJpg = FilesJpg;
                            platedata.startIndex = i;
                            platedata.CPHFilesJpg = CPHFilesJpg;
                            int length = Marshal.SizeOf(platedata);
                            //分配全局内存
                            IntPtr intptr = Marshal.AllocHGlobal(length);
                            Marshal.StructureToPtr(platedata, intptr, true);
                            PostMessage(hwndMain, MSG_PLATE_INFO, (int)intptr, 0);
                        }
                        // Stops at the first slot with a matching handle.
                        break;
                    }
                }
            }
            return 0;
        }

        /// <summary>
        /// Handles custom window messages: plate notices from the camera SDKs and intercom call
        /// events. Every other message goes to the base implementation.
        /// </summary>
        protected override void DefWndProc(ref Message m)
        {
            switch (m.Msg)
            {
                case 2305:
                    // WParam holds the address of the unmanaged VZ_LPR_MSG_PLATE_INFO struct.
                    IntPtr ptr = (IntPtr)m.WParam.ToInt32();
                    bool msgSucceed = true;
                    VzClientSDK.VZ_LPR_MSG_PLATE_INFO plateInfo = (VzClientSDK.VZ_LPR_MSG_PLATE_INFO)Marshal.PtrToStructure(ptr, typeof(VzClientSDK.VZ_LPR_MSG_PLATE_INFO));
                    // The plate, lane index and image paths become a queue node for LQueue.
                    Quene.ModelNode mn = new Quene.ModelNode()
                    {
                        iDzIndex = plateInfo.startIndex,
                        strFile = plateInfo.Files,
                        strFileJpg = plateInfo.FilesJpg,
                        strCPH = plateInfo.plate
                    };
                    UI.CR.PubVal.LQueue.Enqueue(mn);
                    if (Model.PubVal.bDetailLog)
                    {
                        UI.CR.CR.WriteToTxtFile(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss fff") + "****DefWndProc接收----车牌号码：" + mn.strCPH);
                    }

                    // A saved plate clip is loaded, scaled to 149×32 for the lane's thumbnail box,
                    // then deleted. Any failure here is ignored, so the FreeHGlobal below still
                    // runs.
                    if (UI.CR.PubVal.bCPHPhoto && plateInfo.CPHFilesJpg != "")
                    {
                        try
                        {
                            Image _Image = UI.CR.CR.GetFile(plateInfo.CPHFilesJpg);
                            Bitmap _Bitmap = new Bitmap(_Image, 149, 32);
                            CPHPicLiset[plateInfo.startIndex].Image = _Bitmap;
                            UI.CR.CR.DeleteImg(plateInfo.CPHFilesJpg);
                        }
                        catch (Exception)
                        {

                        }
                    }
                    // Frees the memory allocated in OnPlateResult; this must run once for each
                    // message.
                    Marshal.FreeHGlobal(ptr);
                    break;
                case 2306:
                    // The ZNYKTY6 plate struct gets the same queue handling, without the thumbnail
                    // or log step. Its memory is freed the same way.
                    ptr = m.WParam;
                    msgSucceed = true;
                    ZNYKTY6.SZ_LPR_MSG_PLATE_INFO szPlateInfo = (ZNYKTY6.SZ_LPR_MSG_PLATE_INFO)Marshal.PtrToStructure(ptr, typeof(ZNYKTY6.SZ_LPR_MSG_PLATE_INFO));
                    Quene.ModelNode szNode = new Quene.ModelNode()
                    {
                        iDzIndex = szPlateInfo.startIndex,
                        strFile = szPlateInfo.Files,
                        strFileJpg = szPlateInfo.FilesJpg,
                        strCPH = szPlateInfo.plate
                    };
                    UI.CR.PubVal.LQueue.Enqueue(szNode);
                    Marshal.FreeHGlobal(ptr);
                    break;

                case 3033:     //call incoming     
                    // The ring tone starts only on the first incoming notice; it stays on until a
                    // hang-up message clears the flag.
                    if (fPlaySoundFlag == false)
                    {
                        fPlaySoundFlag = true;
                        string soundfile = Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath) + "\\Intercom\\Music\\Ring.wav";
                        PlaySoundFile(soundfile, false, true);
                    }
                    unsafe
                    {
                        // WParam points at the SDK's dial-info struct, which is read in place
                        // through an unsafe pointer.
                        LCTalkDll._DialInfo* pDialInfo = (LCTalkDll._DialInfo*)((IntPtr)m.WParam.ToInt32()).ToPointer();
                        if (panel2.Visible == false)
                        {
                            // The call panel is moved to a fixed spot and shown only if it is
                            // hidden.
                            panel2.Location = new Point(845, 98);
                            panel2.Visible = true;
                        }
                        string peerIpStr = IPToStr(pDialInfo->PeerIp);
                        // A repeat call from the same peer IP raises the displayed call count. The
                        // count resets to 1 on either hang-up message.
                        if (txtBoxPeerIp.Text == peerIpStr)
                        {
                            CountStr++;
                        }
                        // The gate name is looked up by peer IP with mode 2.
                        lblGateName.Text = bll.GetIntercom(peerIpStr, 2);
                        txtBoxPeerIp.Text = peerIpStr;
                        txtBoxTalkID.Text = Convert.ToString(pDialInfo->TalkID);
                        lblCallCount.Text = CountStr.ToString();

                        btnAccept.Enabled = true;
                        btnRefuse.Enabled = true;
                        btnHandUp.Enabled = false;
                    }
                    break;
                case 3026:    //hand up completed
                    // Logs the thread id from LParam and the completion code from WParam, then
                    // clears the call UI, stops any ring and resets the count.
                    UI.CR.CR.WriteToTxtFile("ThreadID = " + m.LParam.ToString() + ":Completed Code=" + m.WParam.ToString());
                    txtBoxPeerIp.Text = "";
                    btnHandUp.Enabled = false;
                    panel2.Visible = false;
                    if (fPlaySoundFlag == true)
                    {
                        fPlaySoundFlag = false;
                        PlaySoundFile(null, false, false);
                    }
                    CountStr = 1;
                    break;
                case 3034:    //接听方挂断会话，调用此消息。
                    // A peer hang-up clears the same call UI state as case 3026 but leaves the
                    // buttons untouched.
                    txtBoxPeerIp.Text = "";
                    panel2.Visible = false;
                    CountStr = 1;
                    if (fPlaySoundFlag == true)
                    {
                        fPlaySoundFlag = false;
                        PlaySoundFile(null, false, false);
                    }
                    break;
                default:
                    base.DefWndProc(ref m);
                    break;
            }
        }
        #endregion
    }
}
