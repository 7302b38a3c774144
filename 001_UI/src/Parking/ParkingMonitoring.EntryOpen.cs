/*
 * Decides whether a vehicle at entry lane `modulus` gets the barrier opened, then drives that
 * lane's LED and voice output. The card type comes from the first three characters of
 * `GetCardType(lblcardModel.Text, 0)`, and it picks one of three paths: open immediately, show the
 * non-modal `Frmopen_break` confirmation dialog and stop, or return without opening. After an
 * open, the next output is chosen in order: a per-card custom LED message, then the
 * remaining-space broadcast, then a per-card-type voice broadcast. The first of these that sends
 * ends the method. Everything reads the form's labels and per-lane arrays indexed by `modulus`. It
 * also writes shared fields (`CYkDay`, `strCardCW`, `CCzkMoney`, `strPlateTalk`, `iCtrlLedDelay`,
 * `bAlreadyNotice`), so these must be set for the current vehicle before the call.
 */
using System;
using System.Data;
using System.Windows.Forms;
using UI.CR;
using AopSdkDemo;
namespace UI.Parking
{
    /// <summary>
    ///  在线停车监控
    /// </summary>
    public partial class ParkingMonitoring : FormBase
    {
        /// <summary>
        /// 12 开闸代码
        /// </summary>
        /// <param name="OpenBit"> 0 LPR  1手工</param>
        private void Flag0hereopen(string OpenBit)
        {
            // Any exception ends the method at the catch below and is only logged. Examples are a
            // card type shorter than three characters, a date or money label that does not parse,
            // or a database error. If the open command was already sent, the gate stays open but
            // the later voice and LED output is skipped.
            try
            {
                // Monthly cards leave at once when `iInMothOpenModel` is 1: there is no open, no
                // dialog and no display update here.
                if(UI.CR.CR.GetCardType(lblcardModel.Text, 0).Substring(0, 3) == "Mth"  && PubVal.iInMothOpenModel == 1)
                {
                    return;
                }
                // This first branch covers card model "3F" with `OpenBit` "1" (manual, per the
                // parameter doc) while `iInAutoOpenModel` is 0. It is tested before the card type,
                // so any type can enter it.
                if (cCardModel == "3F" && OpenBit == "1" && PubVal.iInAutoOpenModel == 0)
                {
                    // The dialog is needed in two cases. The first is a monthly card with
                    // in-confirmation and multi-space mode type 1 on, where the rows from
                    // `GetComeCount` for this room number exceed `GetPersonCount` (for example 3
                    // cars inside against 2 persons). The second is an expired monthly card with
                    // `iYKOverTimeCharge` 1 and in-confirmation on. In both cases the gate is not
                    // opened here.
                    if ((((UI.CR.CR.GetCardType(lblcardModel.Text, 0).Substring(0, 3) == "Mth" && PubVal.bMtpInConfirm && PubVal.bMorePaingCar && PubVal.bMorePaingType == 1 && bll.GetComeCount(LblRsNo.Text.Trim(),CarNoNo[modulus], PubVal.bFZDCW,Model.PubVal.Channels[modulus].iBigSmall).Rows.Count > bll.GetPersonCount(LblRsNo.Text.Trim()))) || UI.CR.CR.GetCardType(lblcardModel.Text, 0).Substring(0, 3) == "Mth" && Model.PubVal.iYKOverTimeCharge == 1 && bMouthPastdue && PubVal.bMtpInConfirm))
                    {
                        // The admission record for the dialog is built from the current labels.
                        // `Convert.ToDateTime` throws if `lblinDateTime` does not hold a parseable
                        // date.
                        Model.AdmissionModel model = new Model.AdmissionModel()
                        {
                            CardNO = lblcard.Text.Trim(),
                            CPH = lblCarNo.Text.Trim(),
                            CardType = CardType[modulus],
                            InGateName = Model.PubVal.Channels[modulus].sInOutName,
                            InOperator = Model.PubVal.sUserName,
                            InTime = Convert.ToDateTime(lblinDateTime.Text),
                            InPic = strReadPicFileJpg[modulus]
                        };

                        var dialog =
                            new Frmopen_break(Model.PubVal.Channels[modulus].sIP, Model.PubVal.Channels[modulus].iCtrlID,modulus,
                                model, iRobotHandle[modulus], new ParkingMonitoringDisplayInformationHandler(DisplayInformation))
                            {
                                sCardNO = lblcard.Text.Trim(),
                                sInTime = lblinDateTime.Text.Trim(),
                                sCPH = lblCarNo.Text
                            };
                        // `Show` is non-modal, so execution continues at once and the method
                        // returns without waiting for the operator's decision.
                        dialog.Show();

                        // Removing the plate before adding it keeps it from appearing twice in the
                        // shared collection of plates that have a dialog pending.
                        if (PubVal.Frmopen_breakkeyValuePairs.Contains(lblCarNo.Text.Trim()))
                        {
                            PubVal.Frmopen_breakkeyValuePairs.Remove(lblCarNo.Text.Trim());
                        }
                        PubVal.Frmopen_breakkeyValuePairs.Add(lblCarNo.Text.Trim());
                        if (bMouthPastdue)
                        {
                            LblDisplay.Text = "月租车已过期";
                        }
                        else
                        {
                            // The in-park rows are queried again here, because the condition above
                            // did not keep its result.
                            DataTable dt = bll.GetComeCount(LblRsNo.Text.Trim(), CarNoNo[modulus], PubVal.bFZDCW, Model.PubVal.Channels[modulus].iBigSmall);
                            int iPersonCount = bll.GetPersonCount(LblRsNo.Text.Trim());
                            if (dt.Rows.Count > iPersonCount)
                            {
                                LblDisplay.Text = "多车位多车出场将按临时车收费。";
                                string strMsg1 = "多车位多车出场将按临时车收费。";
                                string strMsg2 = "场内车辆：\r\n";
                                // The pop-up alert is built only when the person count is at most
                                // 2. With more persons, only `LblDisplay` shows the notice and
                                // `bAlreadyNotice` stays unchanged.
                                if (iPersonCount <= 2)
                                {
                                    // At most three cars are listed. The break runs after row
                                    // index 2 is appended, so 5 rows inside produce rows 0, 1 and
                                    // 2.
                                    for (int m = 0; m < dt.Rows.Count; m++)
                                    {
                                        strMsg2 = strMsg2 + dt.Rows[m]["CPH"].ToString() + " 入场时间：" + dt.Rows[m]["InTime"].ToString() + "\r\n";
                                        if (m >= 2)
                                        {
                                            break;
                                        }
                                    }
                                    strMsg1 = strMsg1 + strMsg2;
                                    ShowLoadAlert(strMsg1, 12, 120);
                                    bAlreadyNotice = true;
                                }
                            }
                        }
                        // Returning here skips the open command, logging and every LED and voice
                        // step below.
                        return;
                    }
                    else
                    {
                        // This is the plain open for this branch. The lane's controller ID, IP,
                        // LPR client handle and protocol all come from `Channels[modulus]`, and
                        // flow continues to the post-open output below.
                        SendVoice.SendOpen(axznykt_1, Model.PubVal.Channels[modulus].iCtrlID, Model.PubVal.Channels[modulus].sIP, 12, 5, m_hLPRClient[modulus], Model.PubVal.Channels[modulus].iXieYi);
                        // No robot message is sent for plate "66666666". `Fee` falls back to 0
                        // when `lblMoney` is empty, and `Date` is the lane's `YkDay` followed by
                        // "天".
                        if (Model.PubVal.IsEnableRobot && CarNoNo[modulus] != "66666666")
                        {
                            Model.SendRobotData data = new Model.SendRobotData
                            {
                                type = Model.RobotType.Stop.ToString(),
                                voiceType = (int)Model.RobotVoiceType.PassLane,
                                data = new
                                {
                                    Plate = CarNoNo[modulus],
                                    CardType = CardType[modulus],
                                    Fee = string.IsNullOrEmpty(lblMoney.Text) ? 0M : Convert.ToDecimal(lblMoney.Text),
                                    Date = string.Format("{0}天", YkDay[modulus])
                                }
                            };
                            Model.ReciveRobotData Result = CR.CR.SendMsgToRobot(iRobotHandle[modulus], data);
                        }
                    }
                }
                else if ((UI.CR.CR.GetCardType(lblcardModel.Text, 0).Substring(0, 3) == "Mth" || UI.CR.CR.GetCardType(lblcardModel.Text, 0).Substring(0, 3) == "Str" || UI.CR.CR.GetCardType(lblcardModel.Text, 0).Substring(0, 3) == "Fre") && PubVal.iInAutoOpenModel > 0)
                {
                    // These are the same two dialog tests as the first branch, applied when
                    // automatic opening is on (`iInAutoOpenModel` > 0). Both clauses require a
                    // "Mth" card, so "Str" and "Fre" cards on this branch always go straight to
                    // the open command.
                    if ((((UI.CR.CR.GetCardType(lblcardModel.Text, 0).Substring(0, 3) == "Mth" && PubVal.bMtpInConfirm && PubVal.bMorePaingCar && PubVal.bMorePaingType == 1 && bll.GetComeCount(LblRsNo.Text.Trim(), CarNoNo[modulus], PubVal.bFZDCW,Model.PubVal.Channels[modulus].iBigSmall).Rows.Count > bll.GetPersonCount(LblRsNo.Text.Trim()))) || UI.CR.CR.GetCardType(lblcardModel.Text, 0).Substring(0, 3) == "Mth" && Model.PubVal.iYKOverTimeCharge == 1 && bMouthPastdue && PubVal.bMtpInConfirm))
                    {
                        Model.AdmissionModel model = new Model.AdmissionModel()
                        {
                            CardNO = lblcard.Text.Trim(),
                            CPH = lblCarNo.Text.Trim(),
                            CardType = CardType[modulus],
                            InGateName = Model.PubVal.Channels[modulus].sInOutName,
                            InOperator = Model.PubVal.sUserName,
                            InTime = Convert.ToDateTime(lblinDateTime.Text),
                            InPic = strReadPicFileJpg[modulus]
                        };

                        var dialog =
                            new Frmopen_break(Model.PubVal.Channels[modulus].sIP, Model.PubVal.Channels[modulus].iCtrlID, modulus,
                                model, iRobotHandle[modulus], new ParkingMonitoringDisplayInformationHandler(DisplayInformation))
                            {
                                sCardNO = lblcard.Text.Trim(),
                                sInTime = lblinDateTime.Text.Trim(),
                                sCPH = lblCarNo.Text
                            };
                        // This is a non-modal dialog again, so the return below follows
                        // immediately and leaves the decision to the dialog.
                        dialog.Show();

                        if (PubVal.Frmopen_breakkeyValuePairs.Contains(lblCarNo.Text.Trim()))
                        {
                            PubVal.Frmopen_breakkeyValuePairs.Remove(lblCarNo.Text.Trim());
                        }
                        PubVal.Frmopen_breakkeyValuePairs.Add(lblCarNo.Text.Trim());
                        if (bMouthPastdue)
                        {
                            LblDisplay.Text = "月租车已过期";
                        }
                        else
                        {
                            // The count query is repeated with the same arguments as the
                            // condition, to build the notice text.
                            DataTable dt = bll.GetComeCount(LblRsNo.Text.Trim(), CarNoNo[modulus], PubVal.bFZDCW, Model.PubVal.Channels[modulus].iBigSmall);
                            int iPersonCount = bll.GetPersonCount(LblRsNo.Text.Trim());
                            if (dt.Rows.Count > iPersonCount)
                            {
                                LblDisplay.Text = "多车位多车出场将按临时车收费。";
                                string strMsg1 = "多车位多车出场将按临时车收费。";
                                string strMsg2 = "场内车辆：\r\n";
                                if (iPersonCount <= 2)
                                {
                                    // As in the first branch, at most three in-park cars are
                                    // appended before the alert is shown.
                                    for (int m = 0; m < dt.Rows.Count; m++)
                                    {
                                        strMsg2 = strMsg2 + dt.Rows[m]["CPH"].ToString() + " 入场时间：" + dt.Rows[m]["InTime"].ToString() + "\r\n";
                                        if (m >= 2)
                                        {
                                            break;
                                        }
                                    }
                                    strMsg1 = strMsg1 + strMsg2;
                                    ShowLoadAlert(strMsg1, 12, 120);
                                    bAlreadyNotice = true;
                                }
                            }
                        }
                        // No open happens on this path; the dialog owns the rest of the entry.
                        return;
                    }
                    else
                    {
                        // This opens the gate for Mth, Str or Fre cards in automatic mode that
                        // need no confirmation.
                        SendVoice.SendOpen(axznykt_1, Model.PubVal.Channels[modulus].iCtrlID, Model.PubVal.Channels[modulus].sIP, 12, 5, m_hLPRClient[modulus], Model.PubVal.Channels[modulus].iXieYi);
                        if (Model.PubVal.IsEnableRobot && CarNoNo[modulus] != "66666666")
                        {
                            Model.SendRobotData data = new Model.SendRobotData
                            {
                                type = Model.RobotType.Stop.ToString(),
                                voiceType = (int)Model.RobotVoiceType.PassLane,
                                data = new
                                {
                                    Plate = CarNoNo[modulus],
                                    CardType = CardType[modulus],
                                    Fee = String.IsNullOrEmpty(lblMoney.Text) ? 0M : Convert.ToDecimal(lblMoney.Text),
                                    Date = String.Format("{0}天", YkDay[modulus])
                                }
                            };
                            Model.ReciveRobotData Result = CR.CR.SendMsgToRobot(iRobotHandle[modulus], data);
                        }
                    }
                }
                else if ((UI.CR.CR.GetCardType(lblcardModel.Text, 0).Substring(0, 3) == "Tmp" || UI.CR.CR.GetCardType(lblcardModel.Text, 0).Substring(0, 3) == "Mtp")
                    && ((IsVisitorCar[modulus] && IsVisitorVehicleFree[modulus])
                    || ((bReadAuto && UI.CR.PubVal.iInAutoOpenModel == 0)
                    || (!bReadAuto && UI.CR.PubVal.iInAutoOpenModel == 2)))
                    || IsVisitorCar[modulus])//自动场内跳次
                {
                    // The trailing `IsVisitorCar[modulus]` is OR'ed at the top level, so a visitor
                    // car opens whatever its card type. "Tmp"/"Mtp" cards open when they are a
                    // free visitor vehicle, or when read automatically with mode 0, or when not
                    // read automatically with mode 2.
                    SendVoice.SendOpen(axznykt_1, Model.PubVal.Channels[modulus].iCtrlID, Model.PubVal.Channels[modulus].sIP, 12, 5, m_hLPRClient[modulus], Model.PubVal.Channels[modulus].iXieYi);

                }
                else
                {
                    // Any other combination returns without opening, logging or display.
                    return;
                }
                
                // The detailed log is written only after an open command was sent by one of the
                // three branches.
                if (Model.PubVal.bDetailLog)
                {
                    CR.CR.WriteToTxtFile(System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss fff") + "****车牌号码：" + MyChepaiHao[modulus] + "入口开闸完成---车道：" + modulus);
                }
                // The custom LED text has up to four sources, tried in order: the card's entry
                // voice (`InVoice`), then the card's voice for this controller, and, when
                // `bRemainPosLedShowInfo` is set, a birthday greeting if the birth-date lookup
                // returns rows, otherwise the holiday text. The first source with rows on protocol
                // 0 or 1 sends and returns.
                if (Model.PubVal.bRemainPosLedShowPlate)
                {
                    DataTable dt = bll.GetMyVoiceCount(CardNoNo[modulus]);
                    if (dt.Rows.Count > 0)
                    {
                        // The text is turned into bytes by `ChinatoAscII`. Each byte is then
                        // written as two uppercase hex digits, so bytes 0x41, 0x42 give "4142". A
                        // null array leaves `strMsg` empty, and the empty message is still sent.
                        byte[] asciiarr = CR.CR.ChinatoAscII(dt.Rows[0]["InVoice"].ToString());
                        string strMsg = string.Empty;
                        if (asciiarr != null)
                        {
                            foreach (byte by in asciiarr)
                            {
                                strMsg += by.ToString("X2");
                            }
                        }
                        string[] strCmd = new string[100];
                        int HLedHandle = Model.PubVal.Channels[modulus].iCtrlID;
                        string sIP = Model.PubVal.Channels[modulus].sIP;
                        int xieyi = Convert.ToInt32(Model.PubVal.Channels[modulus].iXieYi);
                        // Only protocols 0 and 1 send. Any other protocol value falls through to
                        // the next source and finally to the remaining-space or voice broadcast.
                        if (xieyi == 1 || xieyi == 0)//网络或者 或串口协议
                        {
                            SYBEVAN.SedBll cmd = new SYBEVAN.SedBll(sIP, 1007, 1005);
                            // On protocol 0 the `axznykt_1` serial port is closed before
                            // `CtrlLedShow` sends. It is then reconfigured with `iParkCom`,
                            // `lType` and 3 so the control can use the port again.
                            if (xieyi == 0)
                                axznykt_1.CloseCom_();
                            strCmd[i] = cmd.CtrlLedShow(Convert.ToByte(HLedHandle), 0x3D, 0x9F, strMsg, xieyi); ;
                            if (xieyi == 0)
                            {
                                axznykt_1.CommNo = Convert.ToByte(Model.PubVal.iParkCom);
                                axznykt_1.PropertyX = Convert.ToInt32(Model.PubVal.lType);
                                axznykt_1.PropertyY = 3;
                            }
                            // Returning after a custom message skips the expiry check and both
                            // broadcasts below.
                            return;
                        }
                    }
                    // The second source is looked up by card number and this lane's controller ID,
                    // and it is reached only if the first lookup had no rows or an unsupported
                    // protocol.
                    DataTable dt1 = bll.SelectCardNOVoice(CardNoNo[modulus], Model.PubVal.Channels[modulus].iCtrlID);
                    if (dt1.Rows.Count > 0)
                    {
                        byte[] asciiarr = CR.CR.ChinatoAscII(dt1.Rows[0]["Voice"].ToString());
                        string strMsg = string.Empty;
                        if (asciiarr != null)
                        {
                            foreach (byte by in asciiarr)
                            {
                                strMsg += by.ToString("X2");
                            }
                        }
                        string[] strCmd = new string[100];
                        int HLedHandle = Model.PubVal.Channels[modulus].iCtrlID;
                        string sIP = Model.PubVal.Channels[modulus].sIP;
                        int xieyi = Convert.ToInt32(Model.PubVal.Channels[modulus].iXieYi);
                        
                        if (xieyi == 1 || xieyi == 0)//网络或者 或串口协议
                        {
                            SYBEVAN.SedBll cmd = new SYBEVAN.SedBll(sIP, 1007, 1005);
                            if (xieyi == 0)
                                axznykt_1.CloseCom_();
                            // This uses the same `CtrlLedShow` call, command bytes and serial
                            // handling as the entry-voice source above.
                            strCmd[i] = cmd.CtrlLedShow(Convert.ToByte(HLedHandle), 0x3D, 0x9F, strMsg, xieyi); ;
                            if (xieyi == 0)
                            {
                                axznykt_1.CommNo = Convert.ToByte(Model.PubVal.iParkCom);
                                axznykt_1.PropertyX = Convert.ToInt32(Model.PubVal.lType);
                                axznykt_1.PropertyY = 3;
                            }
                            return;
                        }
                    }
                    if (Model.PubVal.bRemainPosLedShowInfo)
                    {
                        // Any row returned for this card selects the fixed greeting "生日快乐". The
                        // holiday text is used only when this lookup is empty.
                        DataTable dtType = bll.SelectPersonBirthDate(CardNoNo[modulus]);
                        if (dtType.Rows.Count > 0)
                        {
                            byte[] asciiarr = CR.CR.ChinatoAscII("生日快乐");
                            string strMsg = string.Empty;
                            if (asciiarr != null)
                            {
                                foreach (byte by in asciiarr)
                                {
                                    strMsg += by.ToString("X2");
                                }
                            }
                            string[] strCmd = new string[100];
                            int HLedHandle = Model.PubVal.Channels[modulus].iCtrlID;
                            string sIP = Model.PubVal.Channels[modulus].sIP;
                            int xieyi = Convert.ToInt32(Model.PubVal.Channels[modulus].iXieYi);

                            if (xieyi == 1 || xieyi == 0)//网络或者 或串口协议
                            {
                                SYBEVAN.SedBll cmd =
                                    new SYBEVAN.SedBll(sIP, 1007, 1005);
                                if (xieyi == 0)
                                    axznykt_1.CloseCom_();
                                // This sends the greeting in the same way as the other custom
                                // sources, then returns.
                                strCmd[i] = cmd.CtrlLedShow(Convert.ToByte(HLedHandle), 0x3D, 0x9F, strMsg, xieyi);
                                if (xieyi == 0)
                                {
                                    axznykt_1.CommNo = Convert.ToByte(Model.PubVal.iParkCom);
                                    axznykt_1.PropertyX = Convert.ToInt32(Model.PubVal.lType);
                                    axznykt_1.PropertyY = 3;
                                }
                                return;
                            }
                        }
                        else
                        {
                            // This holiday text is only reached when the birthday lookup returned
                            // no rows. Only the first row's `HolidaysContent` is used.
                            DataTable dtholiday = bll.SelectVioce();
                            if (dtholiday.Rows.Count > 0)
                            {
                                byte[] asciiarr = CR.CR.ChinatoAscII(dtholiday.Rows[0]["HolidaysContent"].ToString());
                                string strMsg = string.Empty;
                                if (asciiarr != null)
                                {
                                    foreach (byte by in asciiarr)
                                    {
                                        strMsg += by.ToString("X2");
                                    }
                                }
                                string[] strCmd = new string[100];
                                int HLedHandle = Model.PubVal.Channels[modulus].iCtrlID;
                                string sIP = Model.PubVal.Channels[modulus].sIP;
                                int xieyi = Convert.ToInt32(Model.PubVal.Channels[modulus].iXieYi);
                                if (xieyi == 1 || xieyi == 0)//网络或者 或串口协议
                                {
                                    SYBEVAN.SedBll cmd =
                                        new SYBEVAN.SedBll(sIP, 1007, 1005);
                                    if (xieyi == 0)
                                        axznykt_1.CloseCom_();
                                    // This sends the holiday text in the same way, then returns,
                                    // so no broadcast follows.
                                    strCmd[i] = cmd.CtrlLedShow(Convert.ToByte(HLedHandle), 0x3D, 0x9F, strMsg, xieyi);
                                    if (xieyi == 0)
                                    {
                                        axznykt_1.CommNo = Convert.ToByte(Model.PubVal.iParkCom);
                                        axznykt_1.PropertyX = Convert.ToInt32(Model.PubVal.lType);
                                        axznykt_1.PropertyY = 3;
                                    }
                                    return;
                                }
                            }
                        }
                    }
                }
                // For an expired monthly card (by either flag), the gate has already opened but no
                // broadcast is sent.
                if (bMouthPastdue || bMouthPastdueDays)
                {
                    return;
                }
                // `iCtrlLedDelay` stays 1 when the remaining-space path runs or when no
                // type-specific broadcast below matches. The per-type broadcasts set it to 4.
                iCtrlLedDelay = 1;
                if (Model.PubVal.bCtrlShowRemainPos)
                {
                    // `strPlateTalk` is a shared field filled from the plate label and filtered
                    // before it is sent.
                    strPlateTalk = lblCarNo.Text;
                    // Seven-character plates are kept unless they are one of the listed
                    // placeholder values, and eight-character plates starting "WJ" or ending "应急"
                    // are kept. Any other plate is kept only if `bIsXNCPH` accepts it, otherwise
                    // it is blanked so that no plate is sent. "京A12345" passes the first test,
                    // while "6666666" falls to `bIsXNCPH`.
                    if ((strPlateTalk.Length == 7 && strPlateTalk != "0000000" && strPlateTalk != "6666666" && strPlateTalk != "8888888") && strPlateTalk != "京000000")
                    {
                        ;
                    }
                    else if (strPlateTalk.Length == 8 && (strPlateTalk.Substring(0, 2) == "WJ" || strPlateTalk.Substring(strPlateTalk.Length - 2, 2) == "应急"))
                    {

                    }
                    else if (!UI.CR.CR.bIsXNCPH(strPlateTalk))
                    {
                        strPlateTalk = "";
                    }
                    string strPlate = "";
                    // The remaining-space figure is taken from `lblRemainCar`, with one subtracted
                    // when the rule for this card type is on, or when `iOnlyShowThisRemainPos` is
                    // 0. A free card with `bFreeCardNoInPlace` and the final else keep the label
                    // value unchanged. For example "25" gives "0024" after subtracting, and "0025"
                    // without.
                    if (Model.PubVal.bFreeCardNoInPlace && UI.CR.CR.GetCardType(lblcardModel.Text, 0).Substring(0, 3) == "Fre")
                    {
                        strPlate = Convert.ToInt32(lblRemainCar.Text).ToString("0000");
                    }
                    else if (Model.PubVal.bTempCarPlace && UI.CR.CR.GetCardType(lblcardModel.Text, 0).Substring(0, 3) == "Tmp")
                    {
                        strPlate = (Convert.ToInt32(lblRemainCar.Text) - 1).ToString("0000");
                    }
                    else if (Model.PubVal.bMonthCarPlace && (UI.CR.CR.GetCardType(lblcardModel.Text, 0).Substring(0, 3) == "Mth" || UI.CR.CR.GetCardType(lblcardModel.Text, 0).Substring(0, 3) == "Fre"))
                    {
                        strPlate = (Convert.ToInt32(lblRemainCar.Text) - 1).ToString("0000");
                    }
                    else if (Model.PubVal.bMoneyCarPlace && UI.CR.CR.GetCardType(lblcardModel.Text, 0).Substring(0, 3) == "Str")
                    {
                        strPlate = (Convert.ToInt32(lblRemainCar.Text) - 1).ToString("0000");
                    }
                    else if (Model.PubVal.iOnlyShowThisRemainPos == 0)
                    {
                        strPlate = (Convert.ToInt32(lblRemainCar.Text) - 1).ToString("0000");
                    }
                    else
                    {
                        strPlate = Convert.ToInt32(lblRemainCar.Text).ToString("0000");
                    }
                    // A label of "0" with subtraction gives -1, formatted as "-0001". That parses
                    // back to -1 and is clamped to "0000", so the display never shows a negative
                    // count.
                    if (Convert.ToInt32(strPlate) < 0)
                    {
                        strPlate = "0000";
                    }

                    SYBEVAN.SedBll sybevan = new SYBEVAN.SedBll(Model.PubVal.Channels[modulus].sIP, 1007, 1005);
                    // "FFFF" is the default for both fields, used by every card type that does not
                    // overwrite them.
                    string strFCWNo = "FFFF";
                    string strFYk = "FFFF";
                    if (UI.CR.CR.GetCardType(lblcardModel.Text, 0).Substring(0, 3) == "Fre" || UI.CR.CR.GetCardType(lblcardModel.Text, 0).Substring(0, 3) == "Mth")
                    {
                        if (!Model.PubVal.bCtrlShowCW)
                        {
                            strFCWNo = "FFFF";
                            strFYk = "4FFF";
                        }
                        else
                        {
                            strFCWNo = strCardCW;
                            strFYk = "4FFF";
                        }
                        // For Fre and Mth cards the field code ends as "1FFF". The days field
                        // shows `CYkDay`, unless the day count is above a positive `iIDNoticeDay`,
                        // in which case it is blanked: with a threshold of 30, "45" gives "FFFF"
                        // and "10" is sent as "10".
                        if (Convert.ToInt32(CYkDay) > Model.PubVal.iIDNoticeDay && Model.PubVal.iIDNoticeDay > 0)
                        {
                            strFYk = "1FFF";
                            strFCWNo = "FFFF";
                        }
                        else
                        {
                            strFYk = "1FFF";
                            strFCWNo = CYkDay;
                        }
                    }
                    else if (UI.CR.CR.GetCardType(lblcardModel.Text, 0).Substring(0, 3) == "Tmp")
                    {
                        strFYk = "0FFF";
                    }
                    else if (UI.CR.CR.GetCardType(lblcardModel.Text, 0).Substring(0, 3) == "Str")
                    {
                        // The fee is scaled before hex formatting. `iXsd` 1 or charge type 3
                        // multiplies by 10, or by 100 when charge type is 3 and `iXsdNum` is not
                        // 1. Otherwise the fee is rounded to a whole number. So "12.5" gives 125 =
                        // "007D", 1250 = "04E2", or 12 = "000C".
                        if (Model.PubVal.iXsd == 1 || (Model.PubVal.iXsd == 0 && Model.PubVal.iChargeType == 3))
                        {
                            if (Model.PubVal.iChargeType == 3)
                            {
                                if (Model.PubVal.iXsdNum == 1)
                                {
                                    // `Convert.ToInt32(decimal)` rounds ties to even, and "X4"
                                    // pads to at least four hex digits. Values above 65535 give
                                    // five or more digits.
                                    CCzkMoney = Convert.ToInt32(Convert.ToDecimal(lblMoney.Text.ToString()) * 10).ToString("X4");
                                }
                                else
                                {
                                    CCzkMoney = Convert.ToInt32(Convert.ToDecimal(lblMoney.Text.ToString()) * 100).ToString("X4");
                                }
                            }
                            else
                            {
                                CCzkMoney = Convert.ToInt32(Convert.ToDecimal(lblMoney.Text.ToString()) * 10).ToString("X4");
                            }
                        }
                        else
                        {
                            CCzkMoney = Convert.ToInt32(Convert.ToDecimal(lblMoney.Text.ToString())).ToString("X4");
                        }
                        strFCWNo = CCzkMoney;
                        strFYk = "2FFF";
                    }
                    else
                    {
                        strFYk = "3FFF";
                    }
                    // The guard is needed because `strCardCW` or `CYkDay` may be null, and "FFFF"
                    // is then sent instead.
                    if (strFCWNo == null)
                    {
                        strFCWNo = "FFFF";
                    }
                    // Command 0x90 carries the count, the days or fee field, the type code and the
                    // plate. The return after the send skips the per-type broadcasts below.
                    string strCmd = CR.CR.LedSound_New(0x90, strPlate, strFCWNo, strFYk, strPlateTalk);
                    SendVoice.LoadLsNoX2010znykt(axznykt_1, Model.PubVal.Channels[modulus].iCtrlID, Model.PubVal.Channels[modulus].sIP, 0x3D, 0x90, strCmd, m_nSerialHandle[modulus], Model.PubVal.Channels[modulus].iXieYi);
                    return;
                }
                // Without the remaining-space display, the broadcast depends on card type. Column
                // 2 of `byteLSXY` row `iLSIndex` is used for Fre/Mth, column 0 for Tmp and column
                // 4 for Str, and "Cnt" cards get no broadcast.
                if (UI.CR.CR.GetCardType(lblcardModel.Text, 0).Substring(0, 3) == "Fre" || UI.CR.CR.GetCardType(lblcardModel.Text, 0).Substring(0, 3) == "Mth")
                {
                    strPlateTalk = lblCarNo.Text;
#pragma warning disable CS0252
                    if ((strPlateTalk.Length == 7 && strPlateTalk != "0000000" && strPlateTalk != "6666666" && strPlateTalk != "8888888") && strPlateTalk != "京000000")
                    {
                        ;
                    }
                    else if (strPlateTalk.Length == 8 && (strPlateTalk.Substring(0, 2) == "WJ" || strPlateTalk.Substring(strPlateTalk.Length - 2, 2) == "应急"))
                    {

                    }
                    else if (!UI.CR.CR.bIsXNCPH(strPlateTalk))
                    {
                        strPlateTalk = "";
                    }
#pragma warning restore CS0252
                    // Nothing is sent unless the plate or the space number is shown. When only the
                    // space number is shown, "FFFF" replaces the plate.
                    if (Model.PubVal.bCtrlShowPlate || Model.PubVal.bCtrlShowCW)
                    {
                        if (!Model.PubVal.bCtrlShowPlate)
                        {
                            strPlateTalk = "FFFF";
                        }
                        if (UI.CR.CR.GetCardType(lblcardModel.Text, 0).Substring(0, 3) == "Tmp")
                        {
                            CYkDay = "FFFF";
                            strCardCW = "FFFF";
                        }
                        else
                        {
                            // This writes the shared fields `CYkDay` and `strCardCW` directly, so
                            // their blanked values remain after this call. As in the
                            // remaining-space path, a day count above a positive `iIDNoticeDay` is
                            // hidden.
                            if (Convert.ToInt32(CYkDay) > Model.PubVal.iIDNoticeDay && Model.PubVal.iIDNoticeDay > 0)
                            {
                                CYkDay = "FFFF";
                            }
                            if (!Model.PubVal.bCtrlShowCW)
                            {
                                strCardCW = "FFFF";
                            }
                        }
                        // Days and space number go in the first two fields, with "FFFF" in the
                        // third.
                        string strCmd = CR.CR.LedSound_New(Model.PubVal.byteLSXY[Model.PubVal.iLSIndex, 2], CYkDay, strCardCW, "FFFF", strPlateTalk);
                        SendVoice.LoadLsNoX2010znykt(axznykt_1, Model.PubVal.Channels[modulus].iCtrlID, Model.PubVal.Channels[modulus].sIP, 0x3D, Model.PubVal.byteLSXY[Model.PubVal.iLSIndex, 2], strCmd, m_nSerialHandle[modulus], Model.PubVal.Channels[modulus].iXieYi);
                    }
                    // A value of 4 is recorded whether or not a broadcast was actually sent.
                    iCtrlLedDelay = 4;
                }
                else if (UI.CR.CR.GetCardType(lblcardModel.Text, 0).Substring(0, 3) == "Tmp" || UI.CR.CR.GetCardType(lblcardModel.Text, 0).Substring(0, 3) == "Mth")
                {
                    strPlateTalk = lblCarNo.Text;
#pragma warning disable CS0252
                    if ((strPlateTalk.Length == 7 && strPlateTalk != "0000000" && strPlateTalk != "6666666" && strPlateTalk != "8888888") && strPlateTalk != "京000000")
                    {
                        ;
                    }
                    else if (strPlateTalk.Length == 8 && (strPlateTalk.Substring(0, 2) == "WJ" || strPlateTalk.Substring(strPlateTalk.Length - 2, 2) == "应急"))
                    {

                    }
                    else if (!UI.CR.CR.bIsXNCPH(strPlateTalk))
                    {
                        strPlateTalk = "";
                    }
#pragma warning restore CS0252
                    if (Model.PubVal.bCtrlShowPlate || Model.PubVal.bCtrlShowCW)
                    {
                        if (!Model.PubVal.bCtrlShowPlate)
                        {
                            strPlateTalk = "FFFF";
                        }

                        // Temporary cards never send days or a space number, so both shared fields
                        // are reset to "FFFF".
                        CYkDay = "FFFF";
                        strCardCW = "FFFF";

                        // Column 0 of the `byteLSXY` row selected by `iLSIndex` supplies the
                        // command byte for temporary cards.
                        string strCmd = CR.CR.LedSound_New(Model.PubVal.byteLSXY[Model.PubVal.iLSIndex, 0], CYkDay, strCardCW, "FFFF", strPlateTalk);

                        SendVoice.LoadLsNoX2010znykt(axznykt_1, Model.PubVal.Channels[modulus].iCtrlID, Model.PubVal.Channels[modulus].sIP, 0x3D, Model.PubVal.byteLSXY[Model.PubVal.iLSIndex, 0], strCmd, m_nSerialHandle[modulus], Model.PubVal.Channels[modulus].iXieYi);

                    }
                    iCtrlLedDelay = 4;
                }
                else if (UI.CR.CR.GetCardType(lblcardModel.Text, 0).Substring(0, 3) == "Cnt")
                {

                }
                else if (UI.CR.CR.GetCardType(lblcardModel.Text, 0).Substring(0, 3) == "Str")
                {
                    strPlateTalk = lblCarNo.Text;
#pragma warning disable CS0252
                    if ((strPlateTalk.Length == 7 && strPlateTalk != "0000000" && strPlateTalk != "6666666" && strPlateTalk != "8888888") && strPlateTalk != "京000000")
                    {
                        ;
                    }
                    else if (strPlateTalk.Length == 8 && (strPlateTalk.Substring(0, 2) == "WJ" || strPlateTalk.Substring(strPlateTalk.Length - 2, 2) == "应急"))
                    {

                    }
                    else if (!UI.CR.CR.bIsXNCPH(strPlateTalk))
                    {
                        strPlateTalk = "";
                    }
#pragma warning restore CS0252
                    // Stored-value cards broadcast only when plate display is on, and unlike the
                    // other types the space-number setting does not matter. The fee uses the same
                    // scaling as the remaining-space path.
                    if (Model.PubVal.bCtrlShowPlate)
                    {
                        if (Model.PubVal.iXsd == 1 || (Model.PubVal.iXsd == 0 && Model.PubVal.iChargeType == 3))
                        {
                            if (Model.PubVal.iChargeType == 3)
                            {
                                if (Model.PubVal.iXsdNum == 1)
                                {
                                    CCzkMoney = Convert.ToInt32(Convert.ToDecimal(lblMoney.Text.ToString()) * 10).ToString("X4");
                                }
                                else
                                {
                                    CCzkMoney = Convert.ToInt32(Convert.ToDecimal(lblMoney.Text.ToString()) * 100).ToString("X4");
                                }
                            }
                            else
                            {
                                CCzkMoney = Convert.ToInt32(Convert.ToDecimal(lblMoney.Text.ToString()) * 10).ToString("X4");
                            }
                        }
                        else
                        {
                            CCzkMoney = Convert.ToInt32(Convert.ToDecimal(lblMoney.Text.ToString())).ToString("X4");
                        }
                        // The fee hex is the first field and the other two are blank. The command
                        // byte comes from column 4.
                        string strCmd = CR.CR.LedSound_New(Model.PubVal.byteLSXY[Model.PubVal.iLSIndex, 4], CCzkMoney, "FFFF", "FFFF", strPlateTalk);

                        SendVoice.LoadLsNoX2010znykt(axznykt_1,Model.PubVal.Channels[modulus].iCtrlID, Model.PubVal.Channels[modulus].sIP, 0x3D, Model.PubVal.byteLSXY[Model.PubVal.iLSIndex, 4], strCmd, m_nSerialHandle[modulus], Model.PubVal.Channels[modulus].iXieYi);
                    }
                    iCtrlLedDelay = 4;
                }
                // The "voice sent" log is reached only when no earlier step returned.
                if (Model.PubVal.bDetailLog)
                {
                    CR.CR.WriteToTxtFile(System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss fff") + "****车牌号码：" + MyChepaiHao[modulus] + "入口发送语音完成---车道：" + modulus);
                }
            }
            catch (Exception ex)
            {
            
                // Errors are recorded under the "在线监控:Flag0hereopen" key with message and stack
                // trace. Nothing is rethrown or shown to the operator.
                log.Add("在线监控:Flag0hereopen", ex.Message + "\r\n" + ex.StackTrace);
            }
        }
        /// <summary>
        /// Returns true when `intX` is one of 1, 2, 3, 4, 11, 12, 21 or 22. It also returns true
        /// when `iEnableNetVideo` is 1 and `SelectVideo(intX)` returns at least one row. For
        /// example 5 with network video off gives false, while 5 with a matching video row gives
        /// true.
        /// </summary>
        private bool bCheckVideoSetup(int intX)
        {
            bool bRectX = false;
            int iTemp = intX;
            if (iTemp == 1 || iTemp == 2 || iTemp == 3 || iTemp == 4 ||  iTemp == 11 || iTemp == 12 || iTemp == 21 || iTemp == 22)//显示视频
            {
                bRectX = true;
            }
            if (Model.PubVal.iEnableNetVideo == 1)
            {
                DataTable dt = bll.SelectVideo(intX);
                if (dt.Rows.Count > 0)
                {
                    bRectX = true;
                }
            }
            return bRectX;
        }
    }

}
