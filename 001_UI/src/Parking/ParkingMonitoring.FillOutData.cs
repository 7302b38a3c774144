/*
 * Decides, for one vehicle record on the lane selected by modulus, whether the barrier may open
 * and what the vehicle owes, and fills the monitoring form's labels with the result. It first
 * turns the raw record in cCardNO into a card number and card model. It then settles the card type
 * from the monthly-card table, an existing in-record and plate-based defaults. Next it runs either
 * the entry checks (Flag 0) or the exit timing (Flag 1, including times packed into offline
 * records), then access control, and for Flag above zero on lanes with iBigSmall 0 the charging
 * rules with the maximum-charge limit. State is shared through per-lane arrays indexed by modulus
 * (a few by iIndex), form fields such as Flag, bMouthPastdue and decYSJE, and settings in
 * Model.PubVal and the aliased UI.CR.PubVal, which are two separate classes. False means the
 * vehicle was refused or processing failed, with the reason already shown, voiced, logged or sent
 * out; true means the caller may go on with the prepared values.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows.Forms;
using System.Data;
using System.Linq;
using System.Text;
using Model;
using System.Drawing;
using System.Management;
using DevComponents.DotNetBar.Metro;
using SYBEVAN;
using UI.CR;
using System.Diagnostics.Contracts;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;

namespace UI.Parking
{
    using CR = UI.CR.CR;
    using PubVal = UI.CR.PubVal;

    public partial class ParkingMonitoring : FormBase
    {
        /// <summary>
        /// Inputs come from fields, not parameters: cCardNO holds the raw record, at least 18
        /// characters and 38 for offline exit records whose times are sliced from positions 18 to
        /// 37. MyChepaiHao[modulus] holds the recognised plate, and Flag and bIsMoth[modulus] are
        /// set by the caller. The method returns true only by reaching its end; every refusal path
        /// and both catch blocks return false, so callers must read false as "do not open" rather
        /// than as an error code.
        /// </summary>
        private bool FillOutData()
        {
            // b becomes true once the Quit_Flag gate passes and is not changed afterwards, so it
            // is the value returned when processing reaches the end.
            bool b = false;
            string time, time1;
            DataTable dt, dt1;
            // isMounth is set only when the monthly-card lookup finds a row; later steps read
            // dates, Balance and CarPlace from dt.Rows[0] under this flag.
            bool isMounth = false;
            // isRead is set when the in-record query returns a row; exit timing then takes the
            // entry time from dt1's InTime column instead of using the current time.
            bool isRead = false;
            string strCarType;
            try
            {
                // Per-lane flags are cleared first so a previous vehicle on this lane cannot leave
                // a visitor, existing-entry, reservation, free-vehicle or free-reason mark behind;
                // later steps set them again only when their own conditions hold for this vehicle.
                IsVisitorCar[modulus] = false;
                sVisitorBusinessName[modulus] = "";
                IsExistIn[modulus] = false;
                bIsReserveCar[modulus] = false;
                IsNoDealSameLaneVehicle[modulus] = false;
                bShow0Open = false;
                IsVisitorVehicleFree[modulus] = false;
                strFreeReason[modulus] = "";
                // The unauthorised-lane entry for this lane is dropped at the start, so during
                // charging an entry exists only if this call's permission check re-adds it with
                // the current plate; the charging step compares that stored plate with
                // MyChepaiHao.
                if (PubVal.DicIsUnauthorizedChannels.Keys.Contains(modulus))
                {
                    PubVal.DicIsUnauthorizedChannels.TryRemove(modulus, out string old);
                }
                b = false;
                time = "";
                time1 = "";
                // Empty tables keep dt and dt1 non-null when their lookups are skipped; code that
                // indexes Rows[0] depends on isMounth or isRead having confirmed a row first.
                dt = new DataTable();
                dt1 = new DataTable();
                // CYkDay is cleared here and is given a value again only by the validity step that
                // formats the remaining days of a registered card.
                CYkDay = null;
                lblMoney.Visible = true;
                bMouthPastdue = false;
                bMouthPastdueDays = false;
                bCzkNoMoney = false;
                bAlreadyNotice = false;
                // The resets above run even when this gate returns early: if
                // Model.PubVal.Quit_Flag is false the record is not parsed and the method returns
                // false without showing any message.
                if (!Model.PubVal.Quit_Flag)
                {
                    return false;
                }
                bErr = false;
                strErrType = "";
                bMonthOut = false;
                b = true;
                // bDateTimeErr[0] is set later when an offline record's time cannot be used; index
                // 1 is only cleared in this method.
                bDateTimeErr[0] = false;
                bDateTimeErr[1] = false;
                bPaperRecord = false;
                // Characters 16-17 are the card model. It decides below whether the number is
                // taken from ClassCardsOn (EE, FF), whether a non-C/E/D record is accepted (AA),
                // and whether the vehicle can be charged at all (3F, 8F). Example: a record with
                // "EE" there takes its card number from ClassCardsOn on characters 12-15, whatever
                // its first letter.
                cCardModel = cCardNO.Substring(16, 2);
                // The first character selects the layout. For "C" records, characters 8-11 equal
                // to "0000" mean the number comes from ClassCardsOn on characters 12-15 and
                // MyIDICflag becomes 15. Otherwise characters 8-15 are the number and bPaperRecord
                // is set, which later makes the vehicle chargeable in the same way as card models
                // 3F and 8F.
                if (cCardNO.Substring(0, 1) == "C")
                {
                    if (cCardNO.Substring(8, 4) == "0000")
                    {
                        CardNoNo[modulus] = ClassCardsOn(cCardNO.Substring(12, 4));
                        MyIDICflag[modulus] = 15;
                    }
                    else
                    {
                        CardNoNo[modulus] = cCardNO.Substring(8, 8);
                        bPaperRecord = true;
                    }
                }
                else if (cCardNO.Substring(0, 1) == "E")
                {
                    // "E" records take characters 8-15 as the card number and leave MyIDICflag
                    // unchanged.
                    CardNoNo[modulus] = cCardNO.Substring(8, 8);
                }
                else
                {
                    // Any other first letter takes characters 8-15 and sets MyIDICflag to 16. A
                    // letter other than "D" is accepted only with card model "AA"; otherwise the
                    // record is refused as illegal before the lane's display fields are filled.
                    CardNoNo[modulus] = cCardNO.Substring(8, 8);
                    MyIDICflag[modulus] = 16;
                    if (cCardNO.Substring(0, 1) != "D")
                    {
                        if (cCardModel != "AA")
                        {
                            LblDisplay.Text = "非法记录1：" + CardNoNo[modulus];
                            return false;
                        }
                    }
                }
                // Models EE and FF override the number chosen by the prefix rules above, for every
                // prefix.
                if (cCardModel == "EE" || cCardModel == "FF")
                {
                    CardNoNo[modulus] = ClassCardsOn(cCardNO.Substring(12, 4));
                }
                lblcard.Text = CardNoNo[modulus];
                // Provisional type from the card model. The monthly lookup, the plate-based
                // defaults and the in-record below may each replace it, in that order, so an
                // in-record's CardType wins over everything resolved before it.
                CardType[modulus] = CR.GetCardType(cCardModel);
                isMounth = false;
                isRead = false;
                // With bIsMoth set, the card number is looked up. A row makes this a registered
                // card: its CardType replaces the provisional one and the user number, name and
                // department labels are filled; LblRsNo is later used as the key for the per-user
                // car count.
                if (bIsMoth[modulus])
                {
                    dt = bll.GetReadFaxing(CardNoNo[modulus]).Tables[0];
                    if (dt.Rows.Count > 0)
                    {
                        isMounth = true;
                        CardType[modulus] = dt.Rows[0]["CardType"].ToString();
                        LblRsNo.Text = dt.Rows[0]["UserNO"].ToString();
                        LblRsName.Text = dt.Rows[0]["UserName"].ToString();
                        lblDeptName.Text = dt.Rows[0]["DeptName"].ToString();
                    }
                    else
                    {
                        // No registration row: the temporary type is chosen by plate. When
                        // bCarYellowTmp is set and iAutoColor is 2 the type is
                        // strCarYellowTmpType; when the new-energy default is enabled and
                        // CR.bIsXNCPH accepts the plate it is the configured new-energy type;
                        // otherwise TmpA.
                        if (Model.PubVal.bCarYellowTmp && iAutoColor[modulus] == 2)
                        {
                            CardType[modulus] = Model.PubVal.strCarYellowTmpType;
                        }
                        else if (Model.PubVal.IsNewEnergyLicensePlateDefaltCardType && CR.bIsXNCPH(MyChepaiHao[modulus]))
                        {
                            CardType[modulus] = Model.PubVal.StrNewEnergyLicensePlateDefaltCardType;
                        }
                        else
                        {
                            CardType[modulus] = "TmpA";
                        }
                    }
                }
                else
                {
                    // Without the monthly lookup the same plate-based fallback applies, except
                    // that a provisional type of "Person" is kept as it is.
                    if (CardType[modulus] != "Person")
                    {
                        if (Model.PubVal.bCarYellowTmp && iAutoColor[modulus] == 2)
                        {
                            CardType[modulus] = Model.PubVal.strCarYellowTmpType;
                        }
                        else if ( Model.PubVal.IsNewEnergyLicensePlateDefaltCardType && CR.bIsXNCPH(MyChepaiHao[modulus]))
                        {
                            CardType[modulus] = Model.PubVal.StrNewEnergyLicensePlateDefaltCardType;
                        }
                        else
                        {
                            CardType[modulus] = "TmpA";
                        }
                    }
                }
                // An existing in-record is looked up when one-in-one-out is enabled or for exit
                // processing (Flag above zero), passing the lane's iBigSmall and the QR code. When
                // found, its CardType overrides the type resolved so far, Fimage receives the
                // entry picture and entry user, and isRead and IsExistIn are set; when not found,
                // Fimage is cleared so a previous vehicle's entry image is not reused.
                if (Model.PubVal.iIDOneInOneOut == 1 || Flag > 0)
                {
                    if (cQRCode != "")
                    {
                        dt1 = bll.GetMyRsX(CardNoNo[modulus], CardType[modulus], Model.PubVal.iParkingNo,
                            Model.PubVal.Channels[modulus].iBigSmall, cQRCode).Tables[0];
                    }
                    else
                    {
                        dt1 = bll.GetMyRsX(CardNoNo[modulus], CardType[modulus], Model.PubVal.iParkingNo,
                            Model.PubVal.Channels[modulus].iBigSmall, "").Tables[0];
                    }
                    if (dt1.Rows.Count > 0)
                    {
                        CardType[modulus] = dt1.Rows[0]["CardType"].ToString();
                        Fimage[0] = dt1.Rows[0]["InPic"].ToString();
                        Fimage[1] = dt1.Rows[0]["InUser"].ToString();
                        isRead = true;
                        IsExistIn[modulus] = true;
                    }
                    else
                    {
                        Fimage[0] = "";
                        Fimage[1] = "";
                    }
                }
                else
                {
                    Fimage[0] = "";
                    Fimage[1] = "";
                }
                // Display fields are filled before any refusal, so the operator sees plate, card
                // number and type even for a stopped vehicle. CarNoNo takes the plate from the
                // label; the plate box in the list uses iIndex while the number and type rows use
                // modulus.
                lblcardModel.Text = CR.GetCardType(CardType[modulus], 1);
                lblCarNo.Text = MyChepaiHao[modulus];
                txtCPHList[iIndex].Text = lblCarNo.Text; //车牌

                CarNoNo[modulus] = lblCarNo.Text;

                Lbl_NoList[modulus].Text = lblcard.Text;

                Lbl_TypeList[modulus].Text = lblcardModel.Text;
                // YkDay defaults to 0 and is recomputed only for registered cards that pass the
                // validity checks.
                YkDay[modulus] = 0;

                if (isMounth)
                {

                    // Validity window: starttime is the valid-start date at 00:00 and endtime is
                    // 00:00 after the valid-end date, so the card covers its whole last day.
                    // Example: an end date on day D gives endtime at 00:00 of day D+1. The
                    // date-only strings are built and parsed back with the current culture.
                    DateTime maxtime = Convert.ToDateTime(dt.Rows[0]["CarValidStartDate"].ToString());
                    DateTime starttime = Convert.ToDateTime(maxtime.ToShortDateString() + " 00:00:00");
                    maxtime = Convert.ToDateTime(dt.Rows[0]["CarValidEndDate"].ToString());
                    maxtime = maxtime.AddDays(1);
                    DateTime endtime = Convert.ToDateTime(maxtime.ToShortDateString() + " 00:00:00");
                    //判断此卡时间有效性和 机器编号对应下是否允许使用
                    StringBuilder RsXinDao = new StringBuilder();
                    // CarValidMachine is expanded into a flag string by concatenating
                    // CR.ConvertToBin of each character, and the flag at position iCtrlID-1
                    // belongs to this lane's controller. Example: controller 3 reads the third
                    // flag. A "1" there sends the car to the no-permission handling, and that
                    // branch skips the validity-date checks. A controller number beyond the
                    // string's length makes Substring throw into the generic catch.
                    string strXinDao = dt.Rows[0]["CarValidMachine"].ToString();
                    for (int j = 0; j < strXinDao.Length; j++)
                    {
                        char tep = strXinDao[j];
                        RsXinDao.Append(CR.ConvertToBin(tep));
                    }
                    if (RsXinDao.ToString().Substring(Model.PubVal.Channels[modulus].iCtrlID - 1, 1) == "1")
                    {
                        // With IsUnauthorizedChannel enabled the car is not refused. The lane and
                        // plate are recorded so charging can bill the stay. On an entrance lane
                        // (iInOut 0) a pass prompt is shown and the type switches to
                        // StrUnauthorizedChannelCardType; on other lanes the monthly type stays
                        // and only the warning log is written.
                        if (Model.PubVal.IsUnauthorizedChannel)
                        {
                            PubVal.DicIsUnauthorizedChannels.TryAdd(modulus, MyChepaiHao[modulus]);
                            if(Model.PubVal.Channels[modulus].iInOut == 0)
                            {
                                WinFormAsyncModel weforAsyncModel = new WinFormAsyncModel()
                                {
                                    iFlag = 1,
                                    strInPic = "月租车未授权车道通行，按指定临时车计费，临时车请通行！",
                                    strOutPic = "",
                                };
                                WinFormAsync winFormAsync = new WinFormAsync(weforAsyncModel);
                                winFormAsync.OpenHeater(LoadImageGoCome);
                                CardType[modulus] = Model.PubVal.StrUnauthorizedChannelCardType;
                            }

                            LogManagement.WriteToFile($"月租车从未授权车道：{Model.PubVal.Channels[modulus].sInOutName} 通行，按{CR.GetCardType(Model.PubVal.StrUnauthorizedChannelCardType, 1)}[{Model.PubVal.StrUnauthorizedChannelCardType}]计费！", LogLevel.Warn);
                        }
                        else
                        {
                            // Without that option the car is refused: the message names the
                            // controller number, voice code "48" goes to the controller, and false
                            // is returned.
                            LblDisplay.Text = "在 " + Model.PubVal.Channels[modulus].iCtrlID.ToString() + " 号机上无权限！";
                            WinFormAsyncModel forAsyncModel = new WinFormAsyncModel()
                            {
                                iFlag = 1,
                                strInPic = "在 " + Model.PubVal.Channels[modulus].iCtrlID.ToString() + " 号机上无权限！",
                                strOutPic = "",
                            };
                            WinFormAsync async = new WinFormAsync(forAsyncModel);
                            async.OpenHeater(LoadImageGoCome);//无权限
                            SendVoice.VoiceLoad(axznykt_1, Model.PubVal.Channels[modulus].iCtrlID, Model.PubVal.Channels[modulus].sIP, "48", m_nSerialHandle[modulus], Model.PubVal.Channels[modulus].iXieYi);
                            return false;
                        }
                    }
                    else
                    {
                        // Expired test: now before starttime for any type, or now past endtime for
                        // types starting "Mth". A not-yet-valid card of any type therefore also
                        // enters this branch and is handled by iYKOverTimeCharge; other types past
                        // endtime fall to the else branch below.
                        if (CR.DateDiff(CR.DateInterval.Minute, starttime, System.DateTime.Now) < 0 || (CR.DateDiff(CR.DateInterval.Minute, System.DateTime.Now, endtime) < 0 && CardType[modulus].Substring(0, 3) == "Mth"))
                        {
                            // iYKOverTimeCharge 0 refuses outright. 2 allows a grace of
                            // iMothOverDay days after endtime. Any other value admits the car and
                            // bills it as temporary through bMouthPastdue.
                            if (Model.PubVal.iYKOverTimeCharge == 0)//月卡过期，请到管理处延期
                            {
                                LblDisplay.Text = "已过期,请到管理处延期！";
                                WinFormAsyncModel forAsyncModel = new WinFormAsyncModel()
                                {
                                    iFlag = 1,
                                    strInPic = "已过期,请到管理处延期！",
                                    strOutPic = "",
                                };
                                WinFormAsync async = new WinFormAsync(forAsyncModel);
                                async.OpenHeater(LoadImageGoCome);
                                SendVoice.VoiceLoad(axznykt_1, Model.PubVal.Channels[modulus].iCtrlID, Model.PubVal.Channels[modulus].sIP, "46", m_nSerialHandle[modulus], Model.PubVal.Channels[modulus].iXieYi);
                                // When the picture came from automatic plate reading, the plate is
                                // written to the lane's box and, unless iCarPosLed is 1, the
                                // picture is stamped with lane, plate, the text "过期车牌" and card
                                // number. bReadPicAuto is then cleared. Entrance lanes show the
                                // stamped file in NetWorkVideo2 and record it in LocalIamgeIn,
                                // others use NetWorkVideo3 and LocalIamgeOut; a file that cannot
                                // be loaded falls back to the Car2 resource and an empty path.
                                if (bReadPicAuto[modulus])
                                {
                                    txtCPHList[modulus].Text = MyChepaiHao[modulus];
                                    if (Model.PubVal.iCarPosLed == 1)
                                    {
                                    }
                                    else
                                    {
                                        CR.AddShuiYin(strReadPicFile[modulus], strReadPicFileJpg[modulus],
                                            Model.PubVal.Channels[modulus].sInOutName, MyChepaiHao[modulus], "过期车牌",
                                            CardNoNo[modulus], modulus);
                                    }
                                    bReadPicAuto[modulus] = false;
                                    if (Model.PubVal.Channels[modulus].iInOut == 0)
                                    {
                                        Bitmap bitmap = CR.FileToBitmap(strReadPicFileJpg[modulus]);
                                        if (bitmap != null)
                                        {
                                            NetWorkVideo2.Image = bitmap;
                                            LocalIamgeIn = strReadPicFileJpg[modulus];
                                        }
                                        else
                                        {
                                            NetWorkVideo2.Image = Properties.Resources.Car2;
                                            LocalIamgeIn = "";
                                        }
                                    }
                                    else
                                    {
                                        Bitmap bitmap = CR.FileToBitmap(strReadPicFileJpg[modulus]);
                                        if (bitmap != null)
                                        {
                                            NetWorkVideo3.Image = bitmap;
                                            LocalIamgeOut = strReadPicFileJpg[modulus];
                                        }
                                        else
                                        {
                                            NetWorkVideo3.Image = Properties.Resources.Car2;
                                            LocalIamgeOut = "";
                                        }
                                    }
                                }
                                log.Add("在线监控:FillOutData", "车牌号码：" + MyChepaiHao[modulus] + "---已过期，请联系管理处 ");
                                // Monitoring-centre events in this method take their type from the
                                // lane direction: iInOut 0 gives the entry-refused type and any
                                // other direction the exit-refused type, whatever the actual
                                // reason in eventContent.
                                if (Model.PubVal.IsMonitoringCenterEnable)
                                {
                                    EventRecordModel eventRecord = new EventRecordModel();
                                    eventRecord.eventContent = string.Format("月租车辆{0}已过期禁止入场",
                                    MyChepaiHao[modulus]);
                                    eventRecord.eventLaneNo = Model.PubVal.Channels[modulus].iCtrlID;
                                    eventRecord.eventLaneName = Model.PubVal.Channels[modulus].sInOutName;
                                    eventRecord.eventSource = Model.PubVal.sLocalPC;
                                    eventRecord.eventType = Model.PubVal.Channels[modulus].iInOut == 0 ? 
                                    EventType.月卡过期禁止入场.ToString() : 
                                    EventType.月卡过期禁止出场.ToString();
                                    eventBLL.AddEventRecord(eventRecord);
                                }
                                if (Model.PubVal.IsEnableRobot)
                                {
                                    // Robot messages use auto_robot_pwm_id on entrance lanes and
                                    // auto_robot_pwm_od otherwise; voiceType 2 with an empty data
                                    // object is the form used with the refusal texts.
                                    SendRobotData robotData = new SendRobotData
                                    {
                                        type = (Model.PubVal.Channels[modulus].iInOut == 0 ?
                                    RobotType.auto_robot_pwm_id.ToString()
                                    : RobotType.auto_robot_pwm_od.ToString()),
                                        voiceType = 2,
                                        data = new
                                        {
                                        }
                                    };
                                    robotData.msg = "已过期,请到管理处延期";
                                    ReciveRobotData reciveRobot = CR.SendMsgToRobot(iRobotHandle[modulus], robotData);
                                }
                                return false;
                            }
                            else if (Model.PubVal.iYKOverTimeCharge == 2)
                            {
                                
                                // Grace mode repeats the expiry test with endtime moved forward by
                                // iMothOverDay days. Example: endtime at 00:00 of day D+1 and
                                // iMothOverDay 3 lets the card pass until 00:00 of day D+4. A card
                                // still failing is refused like mode 0, except that the plate box
                                // is shown and the voice goes through SedBll on protocol 1 or
                                // through NoDayCountInOut2010znykt_ otherwise.
                                if (CR.DateDiff(CR.DateInterval.Minute, starttime, System.DateTime.Now) < 0 || (CR.DateDiff(CR.DateInterval.Minute, System.DateTime.Now, endtime.AddDays(PubVal.iMothOverDay)) < 0 && CardType[modulus].Substring(0, 3) == "Mth"))
                                {
                                    LblDisplay.Text = "已过期,请到管理处延期！";
                                    WinFormAsyncModel forAsyncModel = new WinFormAsyncModel()
                                    {
                                        iFlag = 1,
                                        strInPic = "已过期,请到管理处延期！",
                                        strOutPic = "",
                                    };
                                    WinFormAsync async = new WinFormAsync(forAsyncModel);
                                    async.OpenHeater(LoadImageGoCome);
                                    textBox1.Visible = true;
                                    textBox1.Text = MyChepaiHao[modulus];
                                    textBox2.Visible = false;
                                    lblSF.Visible = false;
                                    SedBll sedbll = new SedBll(Model.PubVal.Channels[modulus].sIP, 1007, 1005);
                                    if (Model.PubVal.Channels[modulus].iXieYi == 1)
                                    {
                                        sedbll.VoiceLoad(Model.PubVal.Channels[modulus].iCtrlID, "46", Model.PubVal.Channels[modulus].iXieYi);
                                    }
                                    else
                                    {
                                        // The controller number is narrowed to Int16 because the
                                        // control call takes it by reference as that type.
                                        Int16 jFlag = Convert.ToInt16(Model.PubVal.Channels[modulus].iCtrlID);
                                        axznykt_1.NoDayCountInOut2010znykt_(ref jFlag);
                                    }
                                    log.Add("在线监控:FillOutData", "车牌号码：" + MyChepaiHao[modulus] + "---已过期，请联系管理处 ");
                                    if (bReadPicAuto[modulus])
                                    {
                                        txtCPHList[modulus].Text = MyChepaiHao[modulus];
                                        if (Model.PubVal.iCarPosLed == 1)
                                        {

                                        }
                                        else
                                        {
                                            CR.AddShuiYin(strReadPicFile[modulus], strReadPicFileJpg[modulus],
                                                 Model.PubVal.Channels[modulus].sInOutName, MyChepaiHao[modulus], "过期车牌",
                                                 CardNoNo[modulus], modulus);
                                        }

                                        bReadPicAuto[modulus] = false;
                                        if (Model.PubVal.Channels[modulus].iInOut == 0)
                                        {
                                            Bitmap bitmap = CR.FileToBitmap(strReadPicFileJpg[modulus]);
                                            if (bitmap != null)
                                            {
                                                NetWorkVideo2.Image = bitmap;
                                                LocalIamgeIn = strReadPicFileJpg[modulus];
                                            }
                                            else
                                            {
                                                NetWorkVideo2.Image = Properties.Resources.Car2;
                                                LocalIamgeIn = "";
                                            }
                                        }
                                        else
                                        {
                                            Bitmap bitmap = CR.FileToBitmap(strReadPicFileJpg[modulus]);
                                            if (bitmap != null)
                                            {
                                                NetWorkVideo3.Image = bitmap;
                                                LocalIamgeOut = strReadPicFileJpg[modulus];
                                            }
                                            else
                                            {
                                                NetWorkVideo3.Image = Properties.Resources.Car2;
                                                LocalIamgeOut = "";
                                            }
                                        }
                                    }
                                    if (Model.PubVal.IsMonitoringCenterEnable)
                                    {
                                        EventRecordModel eventRecord = new EventRecordModel();
                                        eventRecord.eventContent = string.Format("月租车辆{0}已过期{1}天禁止入场",
                                        MyChepaiHao[modulus], PubVal.iMothOverDay);
                                        eventRecord.eventLaneNo = Model.PubVal.Channels[modulus].iCtrlID;
                                        eventRecord.eventLaneName = Model.PubVal.Channels[modulus].sInOutName;
                                        eventRecord.eventSource = Model.PubVal.sLocalPC;
                                        eventRecord.eventType = Model.PubVal.Channels[modulus].iInOut == 0 ?
                                        EventType.月卡过期禁止入场.ToString() :
                                        EventType.月卡过期禁止出场.ToString();
                                        eventBLL.AddEventRecord(eventRecord);
                                    }
                                    if (Model.PubVal.IsEnableRobot)
                                    {
                                        SendRobotData robotData = new SendRobotData
                                        {
                                            type = (Model.PubVal.Channels[modulus].iInOut == 0 ?
                                        RobotType.auto_robot_pwm_id.ToString()
                                        : RobotType.auto_robot_pwm_od.ToString()),
                                            voiceType = 2,
                                            data = new
                                            {
                                            }
                                        };
                                        robotData.msg = "已过期,请到管理处延期";
                                        ReciveRobotData reciveRobot = CR.SendMsgToRobot(iRobotHandle[modulus], robotData);
                                    }
                                    return false;
                                }
                                else
                                {
                                    // Inside the grace period the car passes. yhDay is the day
                                    // difference from endtime to now plus one, so a difference of
                                    // 0 is shown as 1 day overdue. bMouthPastdueDays records this
                                    // pass, and voice code "6CAC" is sent for this lane.
                                    Int64 yhDay = CR.DateDiff(CR.DateInterval.Day, endtime, System.DateTime.Now) + 1; //有几天
                                    WinFormAsyncModel forAsyncModel = new WinFormAsyncModel()
                                    {
                                        iFlag = 1,
                                        strInPic = "已过期" + yhDay + "天,请提醒用户延期",
                                        strOutPic = "",
                                    };
                                    WinFormAsync async = new WinFormAsync(forAsyncModel);
                                    async.OpenHeater(LoadImageGoCome);
                                    bMouthPastdueDays = true;
                                    SendVioce("6CAC", modulus);
                                    // The robot notice here carries plate, type and the current
                                    // money text in empImagePath, empImageServerPath and
                                    // attention_rate; lblMoney must be empty or numeric, or
                                    // Convert.ToDecimal throws into the generic catch.
                                    if (Model.PubVal.IsEnableRobot)
                                    {
                                        SendRobotData robotData = new SendRobotData
                                        {
                                            type = (Model.PubVal.Channels[modulus].iInOut == 0 ?
                                        RobotType.auto_robot_pwm_id.ToString()
                                        : RobotType.auto_robot_pwm_od.ToString()),
                                            voiceType = 0,
                                            data = new
                                            {
                                                empImagePath = CarNoNo[modulus],
                                                empImageServerPath = CardType[modulus],
                                                attention_rate = string.IsNullOrEmpty(lblMoney.Text) ? 0 : Convert.ToDecimal(lblMoney.Text),
                                            },
                                            msg = "已过期,请到管理处延期"
                                        };
                                        ReciveRobotData reciveRobot = CR.SendMsgToRobot(iRobotHandle[modulus], robotData);
                                    }
                                    log.Add("在线监控:FillOutData", "车牌号码：" + MyChepaiHao[modulus] + "--- 已过期"+ yhDay + "天--自动放行");
                                    if (Model.PubVal.IsMonitoringCenterEnable)
                                    {
                                        // The event text for a grace pass uses the configured
                                        // iMothOverDay value, not yhDay.
                                        EventRecordModel eventRecord = new EventRecordModel();
                                        eventRecord.eventContent = string.Format("月租车辆{0}已过期{1}天自动入场",
                                        MyChepaiHao[modulus], PubVal.iMothOverDay);
                                        eventRecord.eventLaneNo = Model.PubVal.Channels[modulus].iCtrlID;
                                        eventRecord.eventLaneName = Model.PubVal.Channels[modulus].sInOutName;
                                        eventRecord.eventSource = Model.PubVal.sLocalPC;
                                        eventRecord.eventType = EventType.月租车过期放行.ToString(); 
                                        eventBLL.AddEventRecord(eventRecord);
                                    }
                                }
                            }
                            else
                            {
                                // Other overtime modes: on entrance lanes bMtpInConfirm chooses
                                // between a wait prompt (voice "6CADD3", robot voiceType 1) and a
                                // pass prompt (voice "6CADAC", robot voiceType iInMothOpenModel);
                                // exit lanes show nothing here.
                                if (Model.PubVal.Channels[modulus].iInOut == 0)
                                {
                                    if (PubVal.bMtpInConfirm)
                                    {
                                        SendVioce("6CADD3", modulus);
                                        WinFormAsyncModel forAsyncModel = new WinFormAsyncModel()
                                        {
                                            iFlag = 1,
                                            strInPic = "已过期,临时车,请稍候",
                                            strOutPic = "",
                                        };
                                        WinFormAsync async = new WinFormAsync(forAsyncModel);
                                        async.OpenHeater(LoadImageGoCome);
                                        if (Model.PubVal.IsEnableRobot)
                                        {
                                            SendRobotData robotData = new SendRobotData
                                            {
                                                type = RobotType.auto_robot_pwm_id.ToString(),
                                                voiceType = 1,
                                                data = new
                                                {
                                                    empImagePath = CarNoNo[modulus],
                                                    empImageServerPath = CardType[modulus],
                                                    attention_rate = string.IsNullOrEmpty(lblMoney.Text) ? 0 : Convert.ToDecimal(lblMoney.Text),
                                                },
                                                msg = "已过期,临时车,请稍候"
                                            };
                                            ReciveRobotData reciveRobot = CR.SendMsgToRobot(iRobotHandle[modulus], robotData);
                                        }
                                    }
                                    else
                                    {
                                        SendVioce("6CADAC", modulus);
                                        WinFormAsyncModel forAsyncModel = new WinFormAsyncModel()
                                        {
                                            iFlag = 1,
                                            strInPic = "已过期,临时车,请通行",
                                            strOutPic = "",
                                        };
                                        WinFormAsync async = new WinFormAsync(forAsyncModel);
                                        async.OpenHeater(LoadImageGoCome);
                                        if (Model.PubVal.IsEnableRobot)
                                        {
                                            SendRobotData robotData = new SendRobotData
                                            {
                                                type = RobotType.auto_robot_pwm_id.ToString(),
                                                voiceType = PubVal.iInMothOpenModel,
                                                data = new
                                                {
                                                    empImagePath = CarNoNo[modulus],
                                                    empImageServerPath = CardType[modulus],
                                                    attention_rate = string.IsNullOrEmpty(lblMoney.Text) ? 0 : Convert.ToDecimal(lblMoney.Text),
                                                },
                                                msg = "已过期,临时车,请稍候"
                                            };
                                            ReciveRobotData reciveRobot = CR.SendMsgToRobot(iRobotHandle[modulus], robotData);
                                        }
                                    }
                                    
                                }
                                // bMouthPastdue is set on every lane direction and later routes
                                // the stay to the strMonthOverTimeCharge billing candidate.
                                bMouthPastdue = true;
                                if (Model.PubVal.IsMonitoringCenterEnable)
                                {
                                    EventRecordModel eventRecord = new EventRecordModel();
                                    eventRecord.eventContent = string.Format("月租车辆{0}已过期{1}天按临时车辆处理",
                                    MyChepaiHao[modulus],PubVal.iMothOverDay);
                                    eventRecord.eventLaneNo = Model.PubVal.Channels[modulus].iCtrlID;
                                    eventRecord.eventLaneName = Model.PubVal.Channels[modulus].sInOutName;
                                    eventRecord.eventSource = Model.PubVal.sLocalPC;
                                    eventRecord.eventType = EventType.月租车过期放行.ToString();
                                    eventBLL.AddEventRecord(eventRecord);
                                }
                            }
                        }
                        else
                        {
                            // Reached by cards that are valid or are non-Mth types past endtime.
                            // Types starting "Fre" past endtime are refused here with voice code
                            // "46", and the event text gets a day count and wording from yhDay and
                            // strExpires.
                            if (CR.DateDiff(CR.DateInterval.Minute, starttime, System.DateTime.Now) < 0 || (CR.DateDiff(CR.DateInterval.Minute, System.DateTime.Now, endtime) < 0 && CardType[modulus].Substring(0, 3) == "Fre"))
                            {
                                LblDisplay.Text = "已过期,请到管理处延期！";
                                WinFormAsyncModel forAsyncModel = new WinFormAsyncModel()
                                {
                                    iFlag = 1,
                                    strInPic = "已过期,请到管理处延期！",
                                    strOutPic = "",
                                };
                                WinFormAsync async = new WinFormAsync(forAsyncModel);
                                async.OpenHeater(LoadImageGoCome);
                                SendVoice.VoiceLoad(axznykt_1, Model.PubVal.Channels[modulus].iCtrlID, Model.PubVal.Channels[modulus].sIP, "46", m_nSerialHandle[modulus], Model.PubVal.Channels[modulus].iXieYi);
                                int yhDay = 0; var strExpires = "";
                                if (CR.DateDiff(CR.DateInterval.Minute, starttime, System.DateTime.Now) < 0)
                                {
                                    // TimeSpan.Days truncates toward zero. For a card past
                                    // endtime, endtime minus now is negative, so the event shows a
                                    // negative day count: 2.5 days past endtime gives -2.
                                    yhDay = (starttime - System.DateTime.Now).Days;
                                    strExpires = "未到有效期";
                                }
                                else
                                {
                                    yhDay = (endtime - System.DateTime.Now).Days;
                                    strExpires = "已过期";
                                }
                                if (Model.PubVal.IsMonitoringCenterEnable)
                                {
                                    EventRecordModel eventRecord = new EventRecordModel();
                                    eventRecord.eventContent = string.Format("免费车辆{0}{1}{2}天禁止入场",
                                    MyChepaiHao[modulus], strExpires, yhDay);
                                    eventRecord.eventLaneNo = Model.PubVal.Channels[modulus].iCtrlID;
                                    eventRecord.eventLaneName = Model.PubVal.Channels[modulus].sInOutName;
                                    eventRecord.eventSource = Model.PubVal.sLocalPC;
                                    eventRecord.eventType = Model.PubVal.Channels[modulus].iInOut == 0 ?
                                    EventType.月卡过期禁止入场.ToString() :
                                    EventType.月卡过期禁止出场.ToString();
                                    eventBLL.AddEventRecord(eventRecord);
                                }
                                if (Model.PubVal.IsEnableRobot)
                                {
                                    SendRobotData robotData = new SendRobotData
                                    {
                                        type = (Model.PubVal.Channels[modulus].iInOut == 0 ?
                                    RobotType.auto_robot_pwm_id.ToString()
                                    : RobotType.auto_robot_pwm_od.ToString()),
                                        voiceType = 2,
                                        data = new
                                        {
                                        }
                                    };
                                    robotData.msg = "已过期,请到管理处延期";
                                    ReciveRobotData reciveRobot = CR.SendMsgToRobot(iRobotHandle[modulus], robotData);
                                }
                                return false;
                            }
                            else
                            {
                                // The card passed the validity tests; bMouthPastdue stays false so
                                // the stay is not billed as an expired monthly card.
                                bMouthPastdue = false;
                                // Cnt types are checked again only when bPaiChe is set: refused
                                // before starttime, or after endtime unless bLENOPaiChe allows use
                                // past the end.
                                if (CardType[modulus] == "Cnt" && Model.PubVal.bPaiChe)
                                {
                                    if (starttime > System.DateTime.Now || (endtime < System.DateTime.Now && !Model.PubVal.bLENOPaiChe))
                                    {
                                        LblDisplay.Text = "已过期,请联系管理人员！";
                                        WinFormAsyncModel forAsyncModel = new WinFormAsyncModel()
                                        {
                                            iFlag = 1,
                                            strInPic = "已过期,请到管理处延期！",
                                            strOutPic = "",
                                        };
                                        WinFormAsync async = new WinFormAsync(forAsyncModel);
                                        async.OpenHeater(LoadImageGoCome);
                                        SendVoice.VoiceLoad(axznykt_1, Model.PubVal.Channels[modulus].iCtrlID, Model.PubVal.Channels[modulus].sIP, "46", m_nSerialHandle[modulus], Model.PubVal.Channels[modulus].iXieYi);
                                        int yhDay=0;var strExpires="";
                                        if (CR.DateDiff(CR.DateInterval.Minute, starttime, System.DateTime.Now) < 0)
                                        {
                                            yhDay = (starttime - System.DateTime.Now).Days;
                                            strExpires = "未到有效期";
                                        }
                                        else
                                        {
                                            yhDay = (endtime - System.DateTime.Now).Days;
                                            strExpires = "已过期";
                                        }
                                        if (Model.PubVal.IsMonitoringCenterEnable)
                                        {
                                            EventRecordModel eventRecord = new EventRecordModel();
                                            eventRecord.eventContent = string.Format("次卡车辆{0}{1}{2}天禁止入场",
                                            MyChepaiHao[modulus],strExpires, yhDay);
                                            eventRecord.eventLaneNo = Model.PubVal.Channels[modulus].iCtrlID;
                                            eventRecord.eventLaneName = Model.PubVal.Channels[modulus].sInOutName;
                                            eventRecord.eventSource = Model.PubVal.sLocalPC;
                                            eventRecord.eventType = Model.PubVal.Channels[modulus].iInOut == 0 ?
                                            EventType.月卡过期禁止入场.ToString() :
                                            EventType.月卡过期禁止出场.ToString();
                                            eventBLL.AddEventRecord(eventRecord);
                                        }
                                        if (Model.PubVal.IsEnableRobot)
                                        {
                                            SendRobotData robotData = new SendRobotData
                                            {
                                                type = (Model.PubVal.Channels[modulus].iInOut == 0 ?
                                            RobotType.auto_robot_pwm_id.ToString()
                                            : RobotType.auto_robot_pwm_od.ToString()),
                                                voiceType = 2,
                                                data = new
                                                {
                                                }
                                            };
                                            robotData.msg = "已过期,请到管理处延期";
                                            ReciveRobotData reciveRobot = CR.SendMsgToRobot(iRobotHandle[modulus], robotData);
                                        }
                                        return false;
                                    }
                                }
                                else if (CardType[modulus] == "Opt")
                                {
                                    
                                    // Cards of type Opt set bCzyKZ on lanes with iInOut 0, 1 and
                                    // 4. Entrance lanes, and mode-4 lanes with i2in1Out 0, also
                                    // set Flag to 1, so the rest of this call follows the exit
                                    // branch and its charging block instead of the entry checks.
                                    bCzyKZ = false;
                                    if (Model.PubVal.Channels[modulus].iInOut == 0)
                                    {
                                        bCzyKZ = true;
                                        Flag = 1;
                                    }
                                    else if (Model.PubVal.Channels[modulus].iInOut == 1)
                                    {
                                        bCzyKZ = true;
                                    }
                                    else if (Model.PubVal.Channels[modulus].iInOut == 4)
                                    {
                                        if (Model.PubVal.i2in1Out == 0)
                                        {
                                            bCzyKZ = true;
                                            Flag = 1;
                                        }
                                        else
                                        {
                                            bCzyKZ = true;
                                        }
                                    }
                                }
                                // Remaining days from now to endtime, capped at 9999 so CYkDay
                                // fits four digits. Example: 12 days gives YkDay 12 and CYkDay
                                // "0012". For Mth and Fre types the end date and remaining days
                                // are shown and lblMoney is hidden.
                                YkDay[modulus] = CR.DateDiff(CR.DateInterval.Day, System.DateTime.Now, endtime);
                                if (YkDay[modulus] > 9999)
                                {
                                    YkDay[modulus] = 9999;
                                }
                                if (CardType[modulus].Substring(0, 3) == "Mth" || CardType[modulus].Substring(0, 3) == "Fre")
                                {
                                    label11.Text = "有效期至：" +
                                            Convert.ToDateTime(dt.Rows[0]["CarValidEndDate"].ToString()).ToShortDateString() +
                                            "  可用" + YkDay[modulus] + "天";
                                    lblMoney.Visible = false;
                                }
                                CYkDay = YkDay[modulus].ToString("0000");
                            }
                        }
                    }
                    // With bIdReReadHandle set, IdCardMemory's result for this card number goes to
                    // bNoSound; this runs for every registered card that was not refused above,
                    // including those on the unauthorised-lane path.
                    if (Model.PubVal.bIdReReadHandle)
                    {
                        bNoSound = IdCardMemory(CardNoNo[modulus]);
                    }
                }
                // The lane name is stored for this vehicle before the entry/exit split.
                MycomegoName[modulus] = Model.PubVal.Channels[modulus].sInOutName;
                // Flag 0 runs the entry checks in this order: reservation, temporary car at a
                // small lot, repeat entry, full lot, stored-value balance, per-user car count,
                // shared place. Each refusal returns false, so a check only sees vehicles that
                // passed the ones before it.
                if (Flag == 0)
                {
                    //有效的预约车辆不提示车位已满
                    if (!string.IsNullOrEmpty(MyChepaiHao[modulus]))
                    {
                        // getReserveCar returning non-empty text marks a reservation; a reserved
                        // car is then measured against lblReservationCar instead of lblRemainCar
                        // in the full-lot check.
                        zhReserve[modulus] = bll.getReserveCar(MyChepaiHao[modulus]);
                        if (!string.IsNullOrEmpty(zhReserve[modulus]))
                        {
                            LblDisplay.Text = "预约车辆";
                            WinFormAsyncModel forAsyncModel = new WinFormAsyncModel()
                            {
                                iFlag = 1,
                                strInPic = "预约车辆",
                                strOutPic = "",
                            };
                            WinFormAsync async = new WinFormAsync(forAsyncModel);
                            async.OpenHeater(LoadImageGoCome);
                            bIsReserveCar[modulus] = true;
                        }
                    }
                    // Tmp types with card model 3F or 8F are refused on lanes with iBigSmall 1
                    // when bTempCanNotInSmall is set; the message and log call that lane a small
                    // lot.
                    if ((cCardModel == "3F" || cCardModel == "8F") && (PubVal.bTempCanNotInSmall && Flag == 0 && Model.PubVal.Channels[modulus].iBigSmall == 1) && CardType[modulus].Substring(0, 3) == "Tmp")
                    {
                        LblDisplay.Text = "临时车禁止驶入小车场！";
                        WinFormAsyncModel forAsyncModel = new WinFormAsyncModel()
                        {
                            iFlag = 1,
                            strInPic = "临时车禁止驶入小车场！",
                            strOutPic = "",
                        };
                        WinFormAsync async = new WinFormAsync(forAsyncModel);
                        async.OpenHeater(LoadImageGoCome);
                        SendVoice.VoiceLoad(axznykt_1, Model.PubVal.Channels[modulus].iCtrlID, Model.PubVal.Channels[modulus].sIP, "48", m_nSerialHandle[modulus], Model.PubVal.Channels[modulus].iXieYi);
                        log.Add("在线监控:FillOutData", "临时车禁止驶入小车场 " + cCardNO);
                        if (Model.PubVal.IsMonitoringCenterEnable)
                        {
                            EventRecordModel eventRecord = new EventRecordModel();
                            eventRecord.eventContent = string.Format("临时车辆{0}禁止驶入小车场",
                            MyChepaiHao[modulus]);
                            eventRecord.eventLaneNo = Model.PubVal.Channels[modulus].iCtrlID;
                            eventRecord.eventLaneName = Model.PubVal.Channels[modulus].sInOutName;
                            eventRecord.eventSource = Model.PubVal.sLocalPC;
                            eventRecord.eventType = Model.PubVal.Channels[modulus].iInOut == 0 ?
                            EventType.月卡过期禁止入场.ToString() :
                            EventType.月卡过期禁止出场.ToString();
                            eventBLL.AddEventRecord(eventRecord);
                        }
                        if (Model.PubVal.IsEnableRobot)
                        {
                            SendRobotData robotData = new SendRobotData
                            {
                                type = RobotType.auto_robot_pwm_id.ToString(),
                                voiceType = 2,
                                data = new
                                {
                                }
                            };
                            robotData.msg = "临时车禁止驶入小车场！";
                            ReciveRobotData reciveRobot = CR.SendMsgToRobot(iRobotHandle[modulus], robotData);
                        }
                        return false;
                    }
                    // One-in-one-out: repeat-entry control applies to Tmp types and to any type
                    // whose name appears in sID1In1OutCardType (a substring test on that string).
                    // Opt cards are exempt unless listed. A found in-record (isRead) means the
                    // vehicle is already inside, so it is refused with voice code "4C".
                    if (Model.PubVal.iIDOneInOneOut == 1)
                    {
                        bInOutCtrl = false;
                        if (CardType[modulus] == "Opt")
                        {
                            bInOutCtrl = false;
                        }
                        else if (CardType[modulus].Substring(0, 3) == "Tmp")
                        {
                            bInOutCtrl = true;
                        }
                        if (Model.PubVal.sID1In1OutCardType.Contains(CardType[modulus]))
                        {
                            bInOutCtrl = true;
                        }
                        if (bInOutCtrl)
                        {
                            if (isRead)
                            {
                                LblDisplay.Text = "此车已入场【" + Model.PubVal.Channels[modulus].sInOutName + "】";
                                SendVoice.VoiceLoad(axznykt_1, Model.PubVal.Channels[modulus].iCtrlID, Model.PubVal.Channels[modulus].sIP, "4C", m_nSerialHandle[modulus], Model.PubVal.Channels[modulus].iXieYi);
                                return false;//此车已入场
                            }
                        }
                    }
                    //入场  判断是否已满
                    if (Model.PubVal.iFullLight > 0)
                    {
                        // The full check runs when iFullLight is positive. && binds tighter than
                        // ||, so a non-reserved car is tested against lblRemainCar and a reserved
                        // one against lblReservationCar. Both labels must hold integers, or
                        // Convert.ToInt32 throws into the generic catch. Fre types skip the check
                        // when bFreeCardNoInPlace is set.
                        if (!bIsReserveCar[modulus] && Convert.ToInt32(lblRemainCar.Text) < 1 || bIsReserveCar[modulus] && Convert.ToInt32(lblReservationCar.Text) < 1)
                        {
                            if ( Model.PubVal.bFreeCardNoInPlace && CardType[modulus].Substring(0, 3) == "Fre")//免费卡车状满不提示
                            {

                            }
                            else
                            {
                                // Before a full-lot message the picture files are chosen:
                                // auto-read pictures first, then an existing read file, otherwise
                                // ImageSavePath and Mycaptureconvert are called for this lane with
                                // 0. MycomeGopicture keeps the display picture that the
                                // confirmation form receives.
                                if (bReadPicAuto[modulus])
                                {
                                    FilesJpg = strReadPicFileJpg[modulus];
                                    MycomeGopicture[modulus] = FilesJpg;
                                    Files = strReadPicFile[modulus];
                                }
                                else
                                {
                                    if (strReadPicFile[modulus] != "")
                                    {
                                        FilesJpg = strReadPicFileJpg[modulus];//显示图片文件
                                        MycomeGopicture[modulus] = FilesJpg;
                                        Files = strReadPicFile[modulus];//识别图片文件
                                    }
                                    else
                                    {
                                        ImageSavePath(modulus, 0);
                                        Mycaptureconvert(modulus, 0);
                                    }
                                }

                                // iFullLight selects what counts as full: 5 refuses every type
                                // that reached here, 3 only Str types, 2 only Tmp types, 1 only
                                // Mth types. With other positive values, or a type that does not
                                // match, the car continues. Example: iFullLight 2 admits a MthA
                                // card on a full lot.
                                if (Model.PubVal.iFullLight == 5)
                                {
                                    LblDisplay.Text = "车位已满！";

                                    if (Model.PubVal.bFullComfirmOpen)
                                    {
                                        // With bFullComfirmOpen a ParKingTempCPH form gets lane
                                        // index, card number, plate, car number, entry-time text,
                                        // picture, type and QR code in that order, with updateCPH
                                        // as callback, so an operator can still open the barrier.
                                        // This method still returns false, and the robot uses
                                        // voiceType 1 instead of 2.
                                        List<string> str = new List<string>();
                                        str.Add(modulus + "" == null ? "" : modulus + "");
                                        str.Add(CardNoNo[modulus] == null ? "" : CardNoNo[modulus]);
                                        str.Add(MyChepaiHao[modulus] == null ? "" : MyChepaiHao[modulus]);
                                        str.Add(CarNoNo[modulus] == null ? "" : CarNoNo[modulus]);
                                        str.Add(lblinDateTime.Text);
                                        str.Add(MycomeGopicture[modulus] == null ? "" : MycomeGopicture[modulus]);
                                        str.Add(CardType[modulus] == null ? "" : CardType[modulus]);
                                        str.Add(cQRCode);
                                        ParKingTempCPH frmCPH = new ParKingTempCPH(str, new DelegateCollective.ParkingMonitoringUpdateCPHHandler(updateCPH), iRobotHandle[modulus], DisplayInformation, "车场满位，确认开闸");
                                        frmCPH.Show();
                                    }

                                    WinFormAsyncModel forAsyncModel = new WinFormAsyncModel()
                                    {
                                        iFlag = 1,
                                        strInPic = "车位已满！",
                                        strOutPic = "",
                                    };
                                    WinFormAsync async = new WinFormAsync(forAsyncModel);
                                    async.OpenHeater(LoadImageGoCome);
                                    // Command 130 goes to the lane controller with iFullLight as
                                    // its value, for all four full-lot cases.
                                    SendVoice.SendCommand(axznykt_1, Model.PubVal.Channels[modulus].iCtrlID, Model.PubVal.Channels[modulus].sIP, 130, Model.PubVal.iFullLight, m_nSerialHandle[modulus], Model.PubVal.Channels[modulus].iXieYi);//发指令
                                    if (Model.PubVal.IsMonitoringCenterEnable)
                                    {
                                        EventRecordModel eventRecord = new EventRecordModel();
                                        eventRecord.eventContent = "车位已满";
                                        eventRecord.eventLaneNo = Model.PubVal.Channels[modulus].iCtrlID;
                                        eventRecord.eventLaneName = Model.PubVal.Channels[modulus].sInOutName;
                                        eventRecord.eventSource = Model.PubVal.sLocalPC;
                                        eventRecord.eventType = Model.PubVal.Channels[modulus].iInOut == 0 ?
                                        EventType.月卡过期禁止入场.ToString() :
                                        EventType.月卡过期禁止出场.ToString();
                                        eventBLL.AddEventRecord(eventRecord);
                                    }
                                    if (Model.PubVal.IsEnableRobot)
                                    {
                                        SendRobotData robotData = new SendRobotData
                                        {
                                            type = RobotType.auto_robot_pwm_id.ToString(),
                                            voiceType = Model.PubVal.bFullComfirmOpen ? 1 : 2,
                                            data = new
                                            {
                                            }
                                        };
                                        robotData.msg = "车位已满!";
                                        ReciveRobotData reciveRobot = CR.SendMsgToRobot(iRobotHandle[modulus], robotData);
                                    }
                                    return false;//车位已满
                                }
                                //3满（储值）
                                else if (CardType[modulus].Substring(0, 3) == "Str" && Model.PubVal.iFullLight == 3)
                                {
                                    // Same handling as the general full lot, for Str types when
                                    // iFullLight is 3; only the texts differ.
                                    LblDisplay.Text = "储值车位已满！";

                                    if (Model.PubVal.bFullComfirmOpen)
                                    {
                                        List<string> str = new List<string>();
                                        str.Add(modulus + "" == null ? "" : modulus + "");
                                        str.Add(CardNoNo[modulus] == null ? "" : CardNoNo[modulus]);
                                        str.Add(MyChepaiHao[modulus] == null ? "" : MyChepaiHao[modulus]);
                                        str.Add(CarNoNo[modulus] == null ? "" : CarNoNo[modulus]);
                                        str.Add(lblinDateTime.Text);
                                        str.Add(MycomeGopicture[modulus] == null ? "" : MycomeGopicture[modulus]);
                                        str.Add(CardType[modulus] == null ? "" : CardType[modulus]);
                                        str.Add(cQRCode);
                                        ParKingTempCPH frmCPH = new ParKingTempCPH(str, new DelegateCollective.ParkingMonitoringUpdateCPHHandler(updateCPH), iRobotHandle[modulus], DisplayInformation, "车场满位，确认开闸");
                                        frmCPH.Show();
                                    }

                                    WinFormAsyncModel forAsyncModel = new WinFormAsyncModel()
                                    {
                                        iFlag = 1,
                                        strInPic = "储值车位已满！",
                                        strOutPic = "",
                                    };
                                    WinFormAsync async = new WinFormAsync(forAsyncModel);
                                    async.OpenHeater(LoadImageGoCome);
                                    SendVoice.SendCommand(axznykt_1, Model.PubVal.Channels[modulus].iCtrlID, Model.PubVal.Channels[modulus].sIP, 130,
                                        Model.PubVal.iFullLight, m_nSerialHandle[modulus], Model.PubVal.Channels[modulus].iXieYi);
                                    if (Model.PubVal.IsMonitoringCenterEnable)
                                    {
                                        EventRecordModel eventRecord = new EventRecordModel();
                                        eventRecord.eventContent = "储值车位已满";
                                        eventRecord.eventLaneNo = Model.PubVal.Channels[modulus].iCtrlID;
                                        eventRecord.eventLaneName = Model.PubVal.Channels[modulus].sInOutName;
                                        eventRecord.eventSource = Model.PubVal.sLocalPC;
                                        eventRecord.eventType = Model.PubVal.Channels[modulus].iInOut == 0 ?
                                        EventType.月卡过期禁止入场.ToString() :
                                        EventType.月卡过期禁止出场.ToString();
                                        eventBLL.AddEventRecord(eventRecord);
                                    }
                                    if (Model.PubVal.IsEnableRobot)
                                    {
                                        SendRobotData robotData = new SendRobotData
                                        {
                                            type = RobotType.auto_robot_pwm_id.ToString(),
                                            voiceType = Model.PubVal.bFullComfirmOpen ? 1 : 2,
                                            data = new
                                            {
                                            }
                                        };
                                        robotData.msg = "储值车位已满!";
                                        ReciveRobotData reciveRobot = CR.SendMsgToRobot(iRobotHandle[modulus], robotData);
                                    }
                                    return false;  //储值车位已满
                                }
                                else if (CardType[modulus].Substring(0, 3) == "Tmp" && Model.PubVal.iFullLight == 2)
                                {
                                    // Same handling for Tmp types when iFullLight is 2.
                                    LblDisplay.Text = "临时车位已满！";

                                    if (Model.PubVal.bFullComfirmOpen)
                                    {
                                        List<string> str = new List<string>();
                                        str.Add(modulus + "" == null ? "" : modulus + "");
                                        str.Add(CardNoNo[modulus] == null ? "" : CardNoNo[modulus]);
                                        str.Add(MyChepaiHao[modulus] == null ? "" : MyChepaiHao[modulus]);
                                        str.Add(CarNoNo[modulus] == null ? "" : CarNoNo[modulus]);
                                        str.Add(lblinDateTime.Text);
                                        str.Add(MycomeGopicture[modulus] == null ? "" : MycomeGopicture[modulus]);
                                        str.Add(CardType[modulus] == null ? "" : CardType[modulus]);
                                        str.Add(cQRCode);
                                        ParKingTempCPH frmCPH = new ParKingTempCPH(str, new DelegateCollective.ParkingMonitoringUpdateCPHHandler(updateCPH), iRobotHandle[modulus], DisplayInformation, "车场满位，确认开闸");
                                        frmCPH.Show();
                                    }

                                    WinFormAsyncModel forAsyncModel = new WinFormAsyncModel()
                                    {
                                        iFlag = 1,
                                        strInPic = "临时车位已满",
                                        strOutPic = "",
                                    };
                                    WinFormAsync async = new WinFormAsync(forAsyncModel);
                                    async.OpenHeater(LoadImageGoCome);
                                    SendVoice.SendCommand(axznykt_1, Model.PubVal.Channels[modulus].iCtrlID, Model.PubVal.Channels[modulus].sIP, 130, Model.PubVal.iFullLight, m_nSerialHandle[modulus], Model.PubVal.Channels[modulus].iXieYi);
                                    if (Model.PubVal.IsMonitoringCenterEnable)
                                    {
                                        EventRecordModel eventRecord = new EventRecordModel();
                                        eventRecord.eventContent = "临时车位已满";
                                        eventRecord.eventLaneNo = Model.PubVal.Channels[modulus].iCtrlID;
                                        eventRecord.eventLaneName = Model.PubVal.Channels[modulus].sInOutName;
                                        eventRecord.eventSource = Model.PubVal.sLocalPC;
                                        eventRecord.eventType = Model.PubVal.Channels[modulus].iInOut == 0 ?
                                        EventType.月卡过期禁止入场.ToString() :
                                        EventType.月卡过期禁止出场.ToString();
                                        eventBLL.AddEventRecord(eventRecord);
                                    }
                                    if (Model.PubVal.IsEnableRobot)
                                    {
                                        SendRobotData robotData = new SendRobotData
                                        {
                                            type = RobotType.auto_robot_pwm_id.ToString(),
                                            voiceType = Model.PubVal.bFullComfirmOpen ? 1 : 2,
                                            data = new
                                            {
                                            }
                                        };
                                        robotData.msg = "临时车位已满!";
                                        ReciveRobotData reciveRobot = CR.SendMsgToRobot(iRobotHandle[modulus], robotData);
                                    }
                                    return false; //临时车位已满
                                }
                                else if (CardType[modulus].Substring(0, 3) == "Mth" && Model.PubVal.iFullLight == 1)
                                {
                                    // Same handling for Mth types when iFullLight is 1.
                                    LblDisplay.Text = "月租车位已满！";

                                    if (Model.PubVal.bFullComfirmOpen)
                                    {
                                        List<string> str = new List<string>();
                                        str.Add(modulus + "" == null ? "" : modulus + "");
                                        str.Add(CardNoNo[modulus] == null ? "" : CardNoNo[modulus]);
                                        str.Add(MyChepaiHao[modulus] == null ? "" : MyChepaiHao[modulus]);
                                        str.Add(CarNoNo[modulus] == null ? "" : CarNoNo[modulus]);
                                        str.Add(lblinDateTime.Text);
                                        str.Add(MycomeGopicture[modulus] == null ? "" : MycomeGopicture[modulus]);
                                        str.Add(CardType[modulus] == null ? "" : CardType[modulus]);
                                        str.Add(cQRCode);
                                        ParKingTempCPH frmCPH = new ParKingTempCPH(str, new DelegateCollective.ParkingMonitoringUpdateCPHHandler(updateCPH), iRobotHandle[modulus], DisplayInformation, "车场满位，确认开闸");
                                        frmCPH.Show();
                                    }
                                    WinFormAsyncModel forAsyncModel = new WinFormAsyncModel()
                                    {
                                        iFlag = 1,
                                        strInPic = "月租车位已满",
                                        strOutPic = "",
                                    };
                                    WinFormAsync async = new WinFormAsync(forAsyncModel);
                                    async.OpenHeater(LoadImageGoCome);
                                    SendVoice.SendCommand(axznykt_1, Model.PubVal.Channels[modulus].iCtrlID, Model.PubVal.Channels[modulus].sIP, 130, Model.PubVal.iFullLight, m_nSerialHandle[modulus], Model.PubVal.Channels[modulus].iXieYi);
                                    if (Model.PubVal.IsMonitoringCenterEnable)
                                    {
                                        EventRecordModel eventRecord = new EventRecordModel();
                                        eventRecord.eventContent = "月租车位已满";
                                        eventRecord.eventLaneNo = Model.PubVal.Channels[modulus].iCtrlID;
                                        eventRecord.eventLaneName = Model.PubVal.Channels[modulus].sInOutName;
                                        eventRecord.eventSource = Model.PubVal.sLocalPC;
                                        eventRecord.eventType = Model.PubVal.Channels[modulus].iInOut == 0 ? 
                                            EventType.月卡过期禁止入场.ToString() :
                                        EventType.月卡过期禁止出场.ToString();
                                        eventBLL.AddEventRecord(eventRecord);
                                    }
                                    if (Model.PubVal.IsEnableRobot)
                                    {
                                        SendRobotData robotData = new SendRobotData
                                        {
                                            type = RobotType.auto_robot_pwm_id.ToString(),
                                            voiceType = Model.PubVal.bFullComfirmOpen ? 1 : 2,
                                            data = new
                                            {
                                            }
                                        };
                                        robotData.msg = "月租车位已满!";
                                        ReciveRobotData reciveRobot = CR.SendMsgToRobot(iRobotHandle[modulus], robotData);
                                    }
                                    return false;//月租车位已满
                                }
                            }
                        }
                    }
                    //进出时间
                    lblinDateTime.Text = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    // The entry time is now; lblinDateTime is also the source of CarComeDate
                    // further down.
                    Lbl_TimeList[modulus].Text = lblinDateTime.Text;
                    // Stored-value entry check: the balance comes from the card row, or is 0.0
                    // without one. A zero balance is refused with value 69 sent to the controller
                    // unless bCzkNoMoneyPayCash lets the driver pay cash; any positive balance is
                    // enough to enter.
                    if (CardType[modulus].Substring(0, 3) == "Str") //储值，判断余额不足不放行
                    {
                        if (isMounth)
                        {
                            lblMoney.Text = Convert.ToDecimal(dt.Rows[0]["Balance"].ToString()).ToString("0.00");
                        }
                        else
                        {
                            lblMoney.Text = "0.0";
                        }
                        if (Convert.ToDecimal(lblMoney.Text) == 0 && !PubVal.bCzkNoMoneyPayCash)
                        {
                            LblDisplay.Text = "余额不足，请先充值！";
                            WinFormAsyncModel forAsyncModel = new WinFormAsyncModel()
                            {
                                iFlag = 1,
                                strInPic = "余额不足，请先充值！",
                                strOutPic = "",
                            };
                            WinFormAsync async = new WinFormAsync(forAsyncModel);
                            async.OpenHeater(LoadImageGoCome);
                            SendVoice.NoMoneyInOut2010znykt_(axznykt_1, Model.PubVal.Channels[modulus].iCtrlID, Model.PubVal.Channels[modulus].sIP, 69, m_nSerialHandle[modulus], Model.PubVal.Channels[modulus].iXieYi);
                            if (Model.PubVal.IsMonitoringCenterEnable)
                            {
                                EventRecordModel eventRecord = new EventRecordModel();
                                eventRecord.eventContent = string.Format("储值车辆{0}余额不足禁止入场",
                                CarNoNo[modulus]);
                                eventRecord.eventLaneNo = Model.PubVal.Channels[modulus].iCtrlID;
                                eventRecord.eventLaneName = Model.PubVal.Channels[modulus].sInOutName;
                                eventRecord.eventSource = Model.PubVal.sLocalPC;
                                eventRecord.eventType = Model.PubVal.Channels[modulus].iInOut == 0 ?
                                EventType.月卡过期禁止入场.ToString() :
                                EventType.月卡过期禁止出场.ToString();
                                eventBLL.AddEventRecord(eventRecord);
                            }
                            if (Model.PubVal.IsEnableRobot)
                            {
                                SendRobotData robotData = new SendRobotData
                                {
                                    type = RobotType.auto_robot_pwm_id.ToString(),
                                    voiceType = 2,
                                    data = new
                                    {
                                    }
                                };
                                robotData.msg = "余额不足，请先充值";
                                ReciveRobotData reciveRobot = CR.SendMsgToRobot(iRobotHandle[modulus], robotData);
                            }
                            return false;//余额不足
                        }
                    }
                    //多车位多车：入场车辆数超过车位个数禁止入场
                    if (CardType[modulus].Substring(0, 3) == "Mth" && PubVal.bMorePaingCar &&
                        (PubVal.bMorePaingType == 0 && Model.PubVal.Channels[modulus].iBigSmall == 0 ||
                         PubVal.bMorePaingType == 1 && Model.PubVal.Channels[modulus].iBigSmall == 1 && PubVal.bDcwSmallNoIn))
                    {
                        // Per-user car count: applies to Mth types when bMorePaingCar is set,
                        // either with bMorePaingType 0 on lanes with iBigSmall 0, or type 1 on
                        // lanes with iBigSmall 1 and bDcwSmallNoIn. Rows from GetComeCount
                        // (queried with LblRsNo, this plate, bFZDCW and the lane's iBigSmall) are
                        // compared with GetPersonCount for the same user number; more rows than
                        // places refuses.
                        DataTable dtCome = bll.GetComeCount(LblRsNo.Text.Trim(), CarNoNo[modulus], PubVal.bFZDCW, Model.PubVal.Channels[modulus].iBigSmall);
                        int iPlaceCount = bll.GetPersonCount(LblRsNo.Text.Trim());
                        if (dtCome.Rows.Count > iPlaceCount)
                        {
                            LblDisplay.Text = "此车禁止入场，入场车辆数已经超过车位个数。";
                            string strAlert = "禁止入场，此用户入场车辆数已超过车位个数。";
                            string strInCars = "场内车辆：\r\n";
                            // Users with at most two places get an alert listing up to three
                            // vehicles, because the loop breaks after index 2, shown with
                            // arguments 12f and 120; others get the short alert. Example: 2 places
                            // and 4 rows lists the first three.
                            if (iPlaceCount <= 2)
                            {
                                for (int i = 0; i < dtCome.Rows.Count; i++)
                                {
                                    strInCars = strInCars + dtCome.Rows[i]["CPH"].ToString() + " 入场时间：" + dtCome.Rows[i]["InTime"].ToString() + "\r\n";
                                    if (i >= 2)
                                    {
                                        break;
                                    }
                                }
                                strAlert += strInCars;
                                ShowLoadAlert(strAlert, 12f, 120);
                            }
                            else
                            {
                                ShowLoadAlert(strAlert, 0f, 0);
                            }
                            SendVoice.LoadLsNoX2010znykt(axznykt_1, Model.PubVal.Channels[modulus].iCtrlID, Model.PubVal.Channels[modulus].sIP,
                                61, 114, "029ED24C", m_nSerialHandle[modulus], Model.PubVal.Channels[modulus].iXieYi);
                            if (Model.PubVal.IsMonitoringCenterEnable)
                            {
                                EventRecordModel eventRecord = new EventRecordModel();
                                eventRecord.eventContent = string.Format("月租车辆{0}入场车辆数已经超过车位个数禁止入场",
                                CarNoNo[modulus]);
                                eventRecord.eventLaneNo = Model.PubVal.Channels[modulus].iCtrlID;
                                eventRecord.eventLaneName = Model.PubVal.Channels[modulus].sInOutName;
                                eventRecord.eventSource = Model.PubVal.sLocalPC;
                                eventRecord.eventType = Model.PubVal.Channels[modulus].iInOut == 0 ?
                                EventType.月卡过期禁止入场.ToString() :
                                EventType.月卡过期禁止出场.ToString();
                                eventBLL.AddEventRecord(eventRecord);
                            }
                            return false;
                        }
                    }
                    //相同车位的车已入场禁止入场
                    if ((CardType[modulus].Substring(0, 3) == "Mth" || CardType[modulus].Substring(0, 3) == "Fre") &&
                        Model.PubVal.bForbidSamePosition && dt.Rows[0]["CarPlace"].ToString() != "")
                    {
                        // Shared place: for Mth and Fre types with bForbidSamePosition and a
                        // non-empty CarPlace on the card row, GetReadIn is queried with that place
                        // and this card number, and any row refuses the car. The event text uses
                        // the same wording as the car-count refusal.
                        DataSet dsIn = bll.GetReadIn(dt.Rows[0]["CarPlace"].ToString(), CardNoNo[modulus]);
                        if (dsIn.Tables[0].Rows.Count > 0)
                        {
                            LblDisplay.Text = "此车禁止入场，已有相同车位的车已入场，车位【" + dt.Rows[0]["CarPlace"].ToString() + "】";
                            WinFormAsyncModel forAsyncModel = new WinFormAsyncModel()
                            {
                                iFlag = 1,
                                strInPic = "此车禁止入场，已有相同车位的车已入场，车位【" + dt.Rows[0]["CarPlace"].ToString() + "】",
                                strOutPic = "",
                            };
                            WinFormAsync async = new WinFormAsync(forAsyncModel);
                            async.OpenHeater(LoadImageGoCome);
                            SendVoice.LoadLsNoX2010znykt(axznykt_1, Model.PubVal.Channels[modulus].iCtrlID, Model.PubVal.Channels[modulus].sIP,
                                61, 114, "029ED24C", m_nSerialHandle[modulus], Model.PubVal.Channels[modulus].iXieYi);
                            if (Model.PubVal.IsMonitoringCenterEnable)
                            {
                                EventRecordModel eventRecord = new EventRecordModel();
                                eventRecord.eventContent = string.Format("月租车辆{0}入场车辆数已经超过车位个数禁止入场",
                                CarNoNo[modulus]);
                                eventRecord.eventLaneNo = Model.PubVal.Channels[modulus].iCtrlID;
                                eventRecord.eventLaneName = Model.PubVal.Channels[modulus].sInOutName;
                                eventRecord.eventSource = Model.PubVal.sLocalPC;
                                eventRecord.eventType = Model.PubVal.Channels[modulus].iInOut == 0 ?
                                EventType.月卡过期禁止入场.ToString() :
                                EventType.月卡过期禁止出场.ToString();
                                eventBLL.AddEventRecord(eventRecord);
                            }
                            return false;
                        }
                    }
                }
                else if (Flag == 1)
                {
                    // Online exit with one-in-one-out: Tmp and Mtp types, and types listed in
                    // sID1In1OutCardType, need an in-record. Without one the vehicle is refused as
                    // already out (voice "57"). With one, iAutoCZJL is set and the entry time
                    // comes from dt1's InTime. Types outside this control use InTime when present,
                    // otherwise now.
                    if (Model.PubVal.iIDOneInOneOut == 1 && !bOffLine[modulus])
                    {
                        bInOutCtrl = false;
                        if (CardType[modulus] == "Opt")
                        {
                            bInOutCtrl = false;
                        }
                        else if (CardType[modulus].Substring(0, 3) == "Tmp" || CardType[modulus].Substring(0, 3) == "Mtp")
                        {
                            bInOutCtrl = true;
                        }
                        if (Model.PubVal.sID1In1OutCardType.Contains(CardType[modulus]))
                        {
                            bInOutCtrl = true;
                        }
                        if (bInOutCtrl)
                        {
                            if (isRead)
                            {
                                PubVal.iAutoCZJL = true;
                                lblinDateTime.Text = dt1.Rows[0]["InTime"].ToString();
                                Lbl_TimeList[modulus].Text = lblinDateTime.Text;
                            }
                            else
                            {
                                PubVal.iAutoCZJL = false;
                                LblDisplay.Text = "此车已出场【" + Model.PubVal.Channels[modulus].sInOutName + "】";
                                WinFormAsyncModel forAsyncModel = new WinFormAsyncModel()
                                {
                                    iFlag = 1,
                                    strInPic = "此车已出场【" + Model.PubVal.Channels[modulus].sInOutName + "】",
                                    strOutPic = "",
                                };
                                WinFormAsync async = new WinFormAsync(forAsyncModel);
                                async.OpenHeater(LoadImageGoCome);
                                SendVoice.VoiceLoad(axznykt_1, Model.PubVal.Channels[modulus].iCtrlID, Model.PubVal.Channels[modulus].sIP, "57", m_nSerialHandle[modulus], Model.PubVal.Channels[modulus].iXieYi);
                                if (Model.PubVal.IsMonitoringCenterEnable)
                                {
                                    EventRecordModel eventRecord = new EventRecordModel();
                                    eventRecord.eventContent = string.Format("{0}已出场{1}",
                                    CarNoNo[modulus], Model.PubVal.Channels[modulus].sInOutName);
                                    eventRecord.eventLaneNo = Model.PubVal.Channels[modulus].iCtrlID;
                                    eventRecord.eventLaneName = Model.PubVal.Channels[modulus].sInOutName;
                                    eventRecord.eventSource = Model.PubVal.sLocalPC;
                                    eventRecord.eventType = Model.PubVal.Channels[modulus].iInOut == 0 ?
                                    EventType.月卡过期禁止入场.ToString() :
                                    EventType.月卡过期禁止出场.ToString();
                                    eventBLL.AddEventRecord(eventRecord);
                                }
                                return false;//此车已出场
                            }
                        }
                        else
                        {
                            if (isRead)
                            {
                                PubVal.iAutoCZJL = true;
                                lblinDateTime.Text = dt1.Rows[0]["InTime"].ToString();
                                Lbl_TimeList[modulus].Text = lblinDateTime.Text;
                            }
                            else
                            {
                                PubVal.iAutoCZJL = false;
                                lblinDateTime.Text = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                                Lbl_TimeList[modulus].Text = lblinDateTime.Text;
                            }
                        }
                        // The out time is now; it overwrites the list row, so the row shows the
                        // exit time rather than the entry time.
                        lbloutDateTime.Text = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                        Lbl_TimeList[modulus].Text = lbloutDateTime.Text;
                    }
                    else if (Model.PubVal.iIDOneInOneOut == 0 && !bOffLine[modulus])
                    {
                        // Without one-in-one-out the same rule, in-record time or now, applies to
                        // every type.
                        if (isRead)
                        {
                            PubVal.iAutoCZJL = true;
                            lblinDateTime.Text = dt1.Rows[0]["InTime"].ToString();
                            Lbl_TimeList[modulus].Text = lblinDateTime.Text;
                        }
                        else
                        {
                            PubVal.iAutoCZJL = false;
                            lblinDateTime.Text = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                            Lbl_TimeList[modulus].Text = lblinDateTime.Text;
                        }
                        lbloutDateTime.Text = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                        Lbl_TimeList[modulus].Text = lbloutDateTime.Text;
                    }
                    else if (bOffLine[modulus])
                    {
                        //脱机记录：从记录中解析入场时间
                        string strInYear = System.DateTime.Now.Year.ToString().Substring(0, 3) + cCardNO.Substring(18, 1);
                        // Offline records carry their own times. The entry year is the first three
                        // digits of the current year plus character 18, moved back ten years if
                        // that would be in the future. Example: when the current year ends in 4,
                        // digit 5 is moved back a decade and digit 3 means last year.
                        if (Convert.ToInt32(strInYear) > System.DateTime.Now.Year)
                        {
                            strInYear = (Convert.ToInt32(strInYear) - 10).ToString();
                        }
                        // Character 19 is the month in hexadecimal, so A to C give 10 to 12.
                        // Characters 20-27 give day, hour, minute and second as decimal pairs. An
                        // entry time that does not parse falls back to now, sets bDateTimeErr[0],
                        // sets iLoadTimeType to 0 and moves Load_Time back one day.
                        string strInMonth = Convert.ToInt32(cCardNO.Substring(19, 1), 16).ToString();
                        time = strInYear + "-" + strInMonth + "-" + cCardNO.Substring(20, 2) + " " + cCardNO.Substring(22, 2) + ":" + cCardNO.Substring(24, 2) + ":" + cCardNO.Substring(26, 2);
                        if (CR.IsTime(time))
                        {
                            lblinDateTime.Text = Convert.ToDateTime(time).ToString("yyyy-MM-dd HH:mm:ss");
                            Lbl_TimeList[modulus].Text = lblinDateTime.Text;
                        }
                        else
                        {
                            lblinDateTime.Text = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                            Lbl_TimeList[modulus].Text = lblinDateTime.Text;
                            bDateTimeErr[0] = true;
                            Model.PubVal.iLoadTimeType = 0;
                            Load_Time = System.DateTime.Now.AddDays(-1);
                        }
                        //脱机记录：从记录中解析出场时间
                        string strOutYear = System.DateTime.Now.Year.ToString().Substring(0, 3) + cCardNO.Substring(28, 1);
                        // The exit time uses characters 28-37 in the same layout, with the same
                        // ten-year correction.
                        if (Convert.ToInt32(strOutYear) > System.DateTime.Now.Year)
                        {
                            strOutYear = (Convert.ToInt32(strOutYear) - 10).ToString();
                        }
                        string strOutMonth = Convert.ToInt32(cCardNO.Substring(29, 1), 16).ToString();
                        time1 = strOutYear + "-" + strOutMonth + "-" + cCardNO.Substring(30, 2) + " " + cCardNO.Substring(32, 2) + ":" + cCardNO.Substring(34, 2) + ":" + cCardNO.Substring(36, 2);
                        if (CR.IsTime(time1))
                        {
                            // A parseable exit time is first shown with seconds zeroed. If it
                            // differs from now by more than two minutes, iLoadTimeType and
                            // Load_Time are reset, the time is replaced by now and bDateTimeErr[0]
                            // is set. A time before the fixed cutoff in the code gets the same
                            // replacement. Within two minutes the record's time is kept with its
                            // seconds: exit 10:05 read at 10:06 stays 10:05.
                            lbloutDateTime.Text = Convert.ToDateTime(time1).ToString("yyyy-MM-dd HH:mm:00");
                            if (Math.Abs(CR.DateDiff(CR.DateInterval.Minute, System.DateTime.Now, Convert.ToDateTime(time1))) > 2)
                            {
                                Model.PubVal.iLoadTimeType = 0;
                                Load_Time = System.DateTime.Now.AddDays(-1);
                                if (Convert.ToDateTime(time1) < Convert.ToDateTime("2011-01-01"))
                                {
                                    lbloutDateTime.Text = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                                    bDateTimeErr[0] = true;
                                }
                                if (Math.Abs(CR.DateDiff(CR.DateInterval.Minute, System.DateTime.Now, Convert.ToDateTime(time1))) > 2)
                                {
                                    lbloutDateTime.Text = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                                    bDateTimeErr[0] = true;
                                }
                                Lbl_TimeList[iIndex].Text = lbloutDateTime.Text;
                            }
                            else
                            {
                                lbloutDateTime.Text = Convert.ToDateTime(time1).ToString("yyyy-MM-dd HH:mm:ss");
                            }
                        }
                        else
                        {
                            lbloutDateTime.Text = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                            bDateTimeErr[0] = true;
                            Model.PubVal.iLoadTimeType = 0;
                            Load_Time = System.DateTime.Now.AddDays(-1);
                        }
                        // The offline exit time goes to the list row at iIndex.
                        Lbl_TimeList[iIndex].Text = lbloutDateTime.Text;
                    }
                    // CarGooutDate is set only on the exit branch, so entry processing leaves its
                    // previous value.
                    CarGooutDate[modulus] = Convert.ToDateTime(lbloutDateTime.Text);
                }
                // CarComeDate follows lblinDateTime. For a Flag other than 0 or 1 neither branch
                // ran, and the label keeps its earlier text.
                CarComeDate[modulus] = Convert.ToDateTime(lblinDateTime.Text);
                //访客车辆
                if (Model.PubVal.bCloudPark && CardType[modulus].Substring(0, 3) == "Tmp")
                {
                    // Visitor check for Tmp types on cloud parks: a visitor row whose begin/end
                    // window contains now, tested to the minute, marks IsVisitorCar and stores its
                    // business name. That exempts the vehicle from the access-control check below.
                    DataTable dtVisitor = bll.GetVisitorVehicle(MyChepaiHao[modulus]);
                    if (dtVisitor != null && dtVisitor.Rows.Count > 0)
                    {
                        DateTime beginTime = Convert.ToDateTime(dtVisitor.Rows[0]["beginTime"].ToString());
                        DateTime overTime = Convert.ToDateTime(dtVisitor.Rows[0]["endTime"].ToString());
                        if (CR.DateDiff(CR.DateInterval.Minute, beginTime, System.DateTime.Now) >= 0 && CR.DateDiff(CR.DateInterval.Minute, System.DateTime.Now, overTime) >= 0)
                        {
                            IsVisitorCar[modulus] = true;
                            sVisitorBusinessName[modulus] = dtVisitor.Rows[0]["BusinessName"].ToString();
                            LblDisplay.Text = "访客车辆【" + MyChepaiHao[modulus] + "】";
                            WinFormAsyncModel forAsyncModel = new WinFormAsyncModel()
                            {
                                iFlag = 1,
                                strInPic = "访客车辆【" + MyChepaiHao[modulus] + "】",
                                strOutPic = "",
                            };
                            WinFormAsync async = new WinFormAsync(forAsyncModel);
                            async.OpenHeater(LoadImageGoCome);
                            if (Model.PubVal.IsMonitoringCenterEnable)
                            {
                                EventRecordModel eventRecord = new EventRecordModel();
                                eventRecord.eventContent = string.Format("访客车辆{0}",
                                MyChepaiHao[modulus]);
                                eventRecord.eventLaneNo = Model.PubVal.Channels[modulus].iCtrlID;
                                eventRecord.eventLaneName = Model.PubVal.Channels[modulus].sInOutName;
                                eventRecord.eventSource = Model.PubVal.sLocalPC;
                                eventRecord.eventType = EventType.访客车辆进场.ToString();
                                eventBLL.AddEventRecord(eventRecord);
                            }
                        }
                    }
                }
                //通行控制
                if (!IsVisitorCar[modulus] && IsForbidden(Model.PubVal.Channels[modulus].iCtrlID.ToString(), CardType[modulus], System.DateTime.Now))
                {
                    // Access-control refusal, asked with controller id, type and now. The voice
                    // code is two hex digits of 15 plus the fourth letter's distance from A,
                    // prefixed AB for mth, AD for tmp or BB for str, then D2 on entrance lanes or
                    // D4 otherwise; other families send only D2 or D4. Example: TmpC gives
                    // 15+2=17, hex "11", so "AD11D2" on entry. Types shorter than four characters
                    // throw here into the generic catch.
                    string strVoice = (15 + (CardType[modulus].ToUpper()[3] - 'A')).ToString("X2");
                    switch (CardType[modulus].Substring(0, 3).ToLower())
                    {
                        case "mth":
                            strVoice = "AB" + strVoice;
                            break;
                        case "tmp":
                            strVoice = "AD" + strVoice;
                            break;
                        case "str":
                            strVoice = "BB" + strVoice;
                            break;
                        default:
                            strVoice = "";
                            break;
                    }
                    if (Model.PubVal.Channels[modulus].iInOut == 0)
                    {
                        PlayVoice(strVoice + "D2", false);
                        LblDisplay.Text = CR.GetCardType(CardType[modulus], 1) + "禁止入场";
                        ShowLoadAlert(LblDisplay.Text, 0f, 0);
                    }
                    else
                    {
                        PlayVoice(strVoice + "D4", false);
                        LblDisplay.Text = CR.GetCardType(CardType[modulus], 1) + "禁止出场";
                        ShowLoadAlert(LblDisplay.Text, 0f, 0);
                    }
                    if (Model.PubVal.IsMonitoringCenterEnable)
                    {
                        EventRecordModel eventRecord = new EventRecordModel();
                        if (Model.PubVal.Channels[modulus].iInOut == 0)
                        {
                            eventRecord.eventContent = string.Format("{0}禁止入场：通行控制", MyChepaiHao[modulus]);
                        }
                        else
                        {
                            eventRecord.eventContent = string.Format("{0}禁止出场：通行控制", MyChepaiHao[modulus]);
                        }
                        eventRecord.eventLaneNo = Model.PubVal.Channels[modulus].iCtrlID;
                        eventRecord.eventLaneName = Model.PubVal.Channels[modulus].sInOutName;
                        eventRecord.eventSource = Model.PubVal.sLocalPC;
                        eventRecord.eventType = Model.PubVal.Channels[modulus].iInOut == 0 ?
                        EventType.月卡过期禁止入场.ToString() :
                        EventType.月卡过期禁止出场.ToString();
                        eventBLL.AddEventRecord(eventRecord);
                    }
                    return false;
                }
                //车位号
                if (isMounth)
                {
                    // Place code for the controller: four characters, FFFF when none. Shorter
                    // values are left-padded with zeros and longer ones keep their last four
                    // characters. Examples: "12" becomes "0012", "12345" becomes "2345".
                    // Unregistered cards use FFFF.
                    strCardCW = dt.Rows[0]["CarPlace"].ToString();
                    if (strCardCW == "")
                    {
                        strCardCW = "FFFF";
                    }
                    if (strCardCW.Length != 4)
                    {
                        string strPlace = strCardCW;
                        for (int i = 0; i < 4 - strCardCW.Length; i++)
                        {
                            strPlace = "0" + strPlace;
                        }
                        strCardCW = strPlace.Substring(strPlace.Length - 4, 4);
                    }
                }
                else
                {
                    strCardCW = "FFFF";
                }
                // Card number 00000000 or card model DD forces Flag 1, so such records go through
                // the charging block below even when they came in on the entry path.
                if (lblcard.Text == "00000000")
                {
                    Flag = 1;
                }
                if (cCardModel == "DD")
                {
                    Flag = 1;
                }
                // sMonthChargeMemo is reset so a memo exists only when this call's monthly pricing
                // picks a reason.
                sMonthChargeMemo = "";
                // Charging runs only for Flag above zero on lanes with iBigSmall 0; for other
                // vehicles the fee is 0.0 and only a stored-value balance is shown.
                if (Flag > 0 && Model.PubVal.Channels[modulus].iBigSmall == 0)
                {
                    //云平台：锁车及钱包
                    if (Model.PubVal.bCloudPark)
                    {
                        // Cloud park: the lock lookup key is the plate, or the card number when no
                        // plate was read, queried together with zhInTime[iIndex].
                        string strLockNo = "";
                        if (string.IsNullOrEmpty(MyChepaiHao[modulus]))
                        {
                            strLockNo = CardNoNo[modulus];
                        }
                        else
                        {
                            strLockNo = MyChepaiHao[modulus];
                        }
                        DataTable dtLock = bll.getLockStuat(strLockNo, zhInTime[iIndex]);
                        // A lock row supplies the order number and the wallet balance used later
                        // for wallet payment. Lock state "1" on a non-empty plate that is not in
                        // unlockcarlt opens ParkingLock with unlockcar as callback, clears the
                        // lane's plate and refuses the vehicle.
                        if (dtLock.Rows.Count > 0)
                        {
                            zhOrder[modulus] = dtLock.Rows[0]["orderNo"].ToString();
                            zhWalletMoney[modulus] = Convert.ToDecimal(dtLock.Rows[0]["walletTotalMoney"].ToString());
                            string strLock = dtLock.Rows[0]["lockstuat"].ToString();
                            if (Model.PubVal.Channels[modulus].iBigSmall == 0)
                            {
                                if (strLock == "1" && MyChepaiHao[modulus] != "" && !unlockcarlt.Contains(MyChepaiHao[modulus]))
                                {
                                    ParkingLock frmLock = new ParkingLock(new unlockcarde(unlockcar), modulus, MyChepaiHao[modulus]);
                                    frmLock.Show();
                                    MyChepaiHao[modulus] = "";
                                    LblDisplay.Text = "互联网已经把您的车辆锁定!!";
                                    return false;
                                }
                            }
                        }
                        else
                        {
                            // Without a lock row an order number is generated: a timestamp down to
                            // milliseconds, a dash, then up to six plate characters after the
                            // first. Example: plate "AB12345" gives "...-B12345". An empty plate
                            // or 00000000/66666666 uses the card number left-padded with zeros to
                            // six characters instead, so "1234" gives "001234".
                            if (!string.IsNullOrEmpty(MyChepaiHao[modulus]) && MyChepaiHao[modulus] != "00000000" && MyChepaiHao[modulus] != "66666666")
                            {
                                zhOrder[modulus] = System.DateTime.Now.ToString("yyyyMMddHHmmssfff") + "-" + (MyChepaiHao[modulus].Length > 1 ? MyChepaiHao[modulus].Substring(1, Math.Min(6, MyChepaiHao[modulus].Length - 1)) : MyChepaiHao[modulus]);
                            }
                            else
                            {
                                zhOrder[modulus] = System.DateTime.Now.ToString("yyyyMMddHHmmssfff") + "-" + CardNoNo[modulus].PadLeft(6, '0');
                            }
                        }
                    }
                    // Stored-value exit: the balance comes from the card row (0.0 without one),
                    // and the fee text is CR.GetMONEY for the card type over the in and out
                    // labels, formatted to two decimals.
                    if (CardType[modulus].Substring(0, 3) == "Str") //储值，判断余额不足不放行
                    {
                        if (isMounth)
                        {
                            lblMoney.Text = Convert.ToDecimal(dt.Rows[0]["Balance"].ToString()).ToString("0.00");
                        }
                        else
                        {
                            lblMoney.Text = "0.0";
                        }

                        lblbuckleMoney.Text =
                            CR.GetMONEY(CardType[modulus],
                            Convert.ToDateTime(lblinDateTime.Text), Convert.ToDateTime(lbloutDateTime.Text), 0).ToString("0.00");//计算金额
                        // decYSJE keeps the fee before the maximum-charge limit; a non-numeric fee
                        // text gives 0.
                        if (CR.IsNumberic(lblbuckleMoney.Text))
                        {
                            decYSJE = Convert.ToDecimal(lblbuckleMoney.Text);
                        }
                        else
                        {
                            decYSJE = 0;
                        }

                        // With the limit enabled for this type, GetDayMoneyLimit's result replaces
                        // the fee. GetStrMaximumCharge[modulus] records both amounts only when
                        // both parse and they differ; otherwise it is emptied so a note from an
                        // earlier vehicle does not stay on this lane.
                        if (CR.IsEnableMaxChargeLimit(CardType[modulus]))
                        {
                            string str = lblbuckleMoney.Text;
                            lblbuckleMoney.Text = CR.GetDayMoneyLimit("", CardType[modulus], CarNoNo[modulus],
                                        Convert.ToDateTime(lblinDateTime.Text), Convert.ToDateTime(lbloutDateTime.Text), Model.PubVal.iXsd,
                                        Convert.ToDecimal(lblbuckleMoney.Text), Model.PubVal.iZGXEType, modulus).ToString(); //计算是否超过限额
                            
                            if (decimal.TryParse(str, out decimal dStr) && decimal.TryParse(lblbuckleMoney.Text, out decimal dlb) && dStr != dlb)
                            {
                                PubVal.GetStrMaximumCharge[modulus] = $"[{CarNoNo[modulus]}原应收费金额：{dStr.ToString("0.00")}元，执行最高收费限额后应收金额：{dlb.ToString("0.00")}元]";
                            }
                            else
                            {
                                PubVal.GetStrMaximumCharge[modulus] = string.Empty;
                            }
                        }
                        else
                        {
                            PubVal.GetStrMaximumCharge[modulus] = string.Empty;
                        }

                        // A positive fee above the balance sets bCzkNoMoney. With
                        // bCzkNoMoneyPayCash the type becomes TmpE for cash payment while the fee
                        // text stays as computed; otherwise the car is refused. A covered fee is
                        // taken off the shown balance: 20.00 minus 5.50 gives 14.50.
                        if (Convert.ToDecimal(lblbuckleMoney.Text) > 0)
                        {
                            if (Convert.ToDecimal(lblMoney.Text) < Convert.ToDecimal(lblbuckleMoney.Text))
                            {
                                bCzkNoMoney = true;
                                if (PubVal.bCzkNoMoneyPayCash)//储值车钱不足转为临时车收钱
                                {
                                    LblDisplay.Text = "余额不足，请交现金！";
                                    CardType[modulus] = "TmpE";
                                    lblcardModel.Text = CR.GetCardType(CardType[modulus], 1);
                                }
                                else
                                {
                                    LblDisplay.Text = "余额不足，请先充值！";//储值车余额不足
                                    WinFormAsyncModel forAsyncModel = new WinFormAsyncModel()
                                    {
                                        iFlag = 1,
                                        strInPic = "余额不足，请先充值！",
                                        strOutPic = "",
                                    };
                                    WinFormAsync async = new WinFormAsync(forAsyncModel);
                                    async.OpenHeater(LoadImageGoCome);
                                    SedBll sedbll = new SedBll(Model.PubVal.Channels[modulus].sIP, 1007, 1005);
                                    SendVoice.NoMoneyInOut2010znykt_(axznykt_1, Model.PubVal.Channels[modulus].iCtrlID, Model.PubVal.Channels[modulus].sIP, 69, m_nSerialHandle[modulus], Model.PubVal.Channels[modulus].iXieYi);
                                    
                                    if (Model.PubVal.IsMonitoringCenterEnable)
                                    {
                                        EventRecordModel eventRecord = new EventRecordModel();
                                        eventRecord.eventContent = string.Format("储值车{0}余额不足禁止出场",
                                        MyChepaiHao[modulus]);
                                        eventRecord.eventLaneNo = Model.PubVal.Channels[modulus].iCtrlID;
                                        eventRecord.eventLaneName = Model.PubVal.Channels[modulus].sInOutName;
                                        eventRecord.eventSource = Model.PubVal.sLocalPC;
                                        eventRecord.eventType = Model.PubVal.Channels[modulus].iInOut == 0 ?
                                        EventType.月卡过期禁止入场.ToString() :
                                        EventType.月卡过期禁止出场.ToString();
                                        eventBLL.AddEventRecord(eventRecord);
                                    }
                                    return false;//余额不足
                                }
                            }
                            else
                            {
                                lblMoney.Text = (Convert.ToDecimal(lblMoney.Text) - Convert.ToDecimal(lblbuckleMoney.Text)).ToString("0.00");//抵扣金
                            }
                        }
                    }
                    else //临时车计算金额
                    {
                        //月租车转临时车计费
                        bool bMonthOutCharge = false;
                        // Monthly billing flags: bMonthOutCharge when the Mth type is named in
                        // sMonthOutChargeType, and bBigStayChange when bMonthBigStayCharge is set
                        // and the type is in strMothRetentionTemp; both are substring tests on
                        // those settings.
                        if (CardType[modulus].Substring(0, 3) == "Mth" &&
                            (Model.PubVal.sMonthOutChargeType.IndexOf(CardType[modulus]) >= 0))
                        {
                            bMonthOutCharge = true;
                        }
                        //月卡超时计费
                        bool bBigStayChange = false;
                        if (PubVal.bMonthBigStayCharge && CardType[modulus].Substring(0, 3) == "Mth" && (Model.PubVal.strMothRetentionTemp.IndexOf(CardType[modulus]) >= 0))
                        {
                            bBigStayChange = true;
                        }
                        bool bMWDC = false;//多车位多车
                        string strMWSFTime = lbloutDateTime.Text;
                        // Multi-car with bMorePaingType 1: a GetInMoth row for this card sets
                        // bMWDC. With bFZDCW and a non-empty SFTime, that time replaces the out
                        // time used for this candidate.
                        if (PubVal.bMorePaingCar && PubVal.bMorePaingType == 1 && CardType[modulus].Substring(0, 3) == "Mth")
                        {
                            DataTable dt01 = bll.GetInMoth(CardNoNo[modulus]);
                            if (dt01.Rows.Count > 0)
                            {
                                //出场时间用首次出场时间，软件计时收费与此方式有关系
                                if (PubVal.bFZDCW && dt01.Rows[0]["SFTime"].ToString() != "")
                                {
                                    strMWSFTime = dt01.Rows[0]["SFTime"].ToString();
                                }
                                bMWDC = true;
                            }
                        }
                        string s_NotAuthorizedChannel;
                        //月租车在没授权车道进入的情况下，按指定月租车按临时车类型计费缴费出场
                        bool IsUnauthorizedChannel = PubVal.DicIsUnauthorizedChannels.TryGetValue(modulus, out s_NotAuthorizedChannel) && s_NotAuthorizedChannel == MyChepaiHao[modulus];

                        // Charging applies to card models 3F or 8F or paper records, with a Tmp or
                        // Mtp type or any of the monthly flags, and not for offline records.
                        // Everything else leaves the fee at 0.00 with decYSJE 0.
                        if ((cCardModel == "3F" || cCardModel == "8F" || bPaperRecord) &&
                             ((CardType[modulus].Substring(0, 3) == "Mtp" ||
                             CardType[modulus].Substring(0, 3) == "Tmp") ||
                             bMouthPastdue ||
                             bMWDC || bMonthOutCharge || bBigStayChange || IsUnauthorizedChannel) && !bOffLine[modulus])
                        {
                            //有中心计费的车辆 

                            bool bCentralSF = false;
                            if (PubVal.bCentralCharge)
                            {
                                //检查是否已进入中央收费项目;

                                DataTable ds;
                                // Central charge: a row whose SFGate is "中央收费" sets bCentralSF and
                                // stores its OutTime in zhInTime[iIndex]; no row leaves bCentralSF
                                // false.
                                ds = bll.GetCentralCharge(CarNoNo[modulus]);
                                if (ds.Rows.Count > 0)
                                {
                                    string centralsf = ds.Rows[0]["SFGate"].ToString();
                                    if (centralsf == "中央收费")
                                    {
                                        bCentralSF = true;
                                        zhInTime[iIndex] = ds.Rows[0]["OutTime"].ToString();
                                    }
                                }
                                else
                                {
                                    bCentralSF = false;
                                }

                            }//end .if CentralCharge

                            // Billing defaults to the card's own type over the in and out labels;
                            // the candidates below may replace the type and the time span.
                            strCarType = CardType[modulus];
                            DateTime dtold = Convert.ToDateTime(lblinDateTime.Text);
                            DateTime dtnew = Convert.ToDateTime(lbloutDateTime.Text);
                            // Monthly candidate pricing. The single | evaluates both sides, so
                            // IsUnauthorizedChannel alone is enough to enter, whatever the type.
                            // Each applicable rule adds a fee, a memo and a billing type at the
                            // same index of the three lists.
                            if (CardType[modulus].Substring(0, 3) == "Mth" && (bMouthPastdue || bMWDC || bMonthOutCharge || bBigStayChange || (bCentralSF && PubVal.bCentralCharge)) | IsUnauthorizedChannel)
                            {
                                List<decimal> tottal = new List<decimal>();//总费用
                                List<string> isold = new List<string>();//计费方式
                                List<string> hasold = new List<string>();//计费类型
                                decimal te = 0;
                                int num = 0;
                                if (IsUnauthorizedChannel)
                                {
                                    // Unauthorised-lane candidate: the whole stay is billed as
                                    // StrUnauthorizedChannelCardType.
                                    strCarType = Model.PubVal.StrUnauthorizedChannelCardType;
                                    te = CR.GetMONEY(strCarType, dtold, Convert.ToDateTime(lbloutDateTime.Text), 0);
                                    tottal.Add(te);
                                    isold.Add("月租车未授权车道通行收费");
                                    hasold.Add(strCarType);
                                }
                                //按临时卡类收费
                                if (bMonthOutCharge)
                                {
                                    // Billing types come from configuration strings: the four
                                    // characters starting five after the card type's position, so
                                    // one separator character then the type. Example: in
                                    // "MthA?TmpC", MthA at index 0 yields characters 5-8, "TmpC".
                                    strCarType = Model.PubVal.sMonthOutChargeType.Substring(Model.PubVal.sMonthOutChargeType.IndexOf(CardType[modulus]) + 5, 4);
                                    te = CR.GetMONEY(strCarType, dtold, Convert.ToDateTime(lbloutDateTime.Text), 0);
                                    tottal.Add(te);
                                    isold.Add("按临时卡类收费");
                                    hasold.Add(strCarType);
                                }
                                //月卡超时计费
                                if (bBigStayChange)
                                {
                                    strCarType = Model.PubVal.strMothRetentionTemp.Substring(Model.PubVal.strMothRetentionTemp.IndexOf(CardType[modulus]) + 5, 4);//从车型字符串中截取出计费车型

                                    // Overstay: GetBISIn fills min with minutes to leave out at
                                    // the start. The fee covers dtold plus min up to dtnew, or is
                                    // 0 if that reaches dtnew. Example: in 10:00 with min 120
                                    // costs nothing for an exit at 11:30, and an exit at 13:00 is
                                    // billed 12:00 to 13:00.
                                    int min = 0;
                                    bll.GetBISIn(lblCarNo.Text, dtold, ref min, strCarType);
                                    if (dtold.AddMinutes(min) >= dtnew)
                                    {
                                        te = 0;
                                    }
                                    else
                                    {
                                        te = CR.GetMONEY(strCarType, dtold.AddMinutes(min), dtnew, 0);
                                    }

                                    tottal.Add(te);
                                    isold.Add("大车场停车收费");
                                    hasold.Add(strCarType);
                                }

                                //多车位多车按次收费
                                if (bMWDC)
                                {
                                    // Multi-car: the billing type comes from strMonthDCWCharge, or
                                    // TmpA if the type is not listed. dtnew is replaced by
                                    // strMWSFTime, and that change carries into the candidates
                                    // after it unless they set their own span.
                                    if (Model.PubVal.strMonthDCWCharge.IndexOf(CardType[modulus]) >= 0)
                                    {
                                        strCarType = Model.PubVal.strMonthDCWCharge.Substring(Model.PubVal.strMonthDCWCharge.IndexOf(CardType[modulus]) + 5, 4);//从车型字符串中截取出计费车型
                                    }
                                    else
                                    {

                                        strCarType = "TmpA";
                                    }
                                    dtnew = Convert.ToDateTime(strMWSFTime);
                                    te = CR.GetMONEY(strCarType, dtold, dtnew, 0);
                                    tottal.Add(te);
                                    isold.Add("多车位多车收费");
                                    hasold.Add(strCarType);
                                }
                                //到期自动延期计费
                                if (bMouthPastdue)
                                {
                                    // Expiry billing: the type comes from strMonthOverTimeCharge,
                                    // or TmpA. Get_MonthCardChargeTime rewrites dtold and dtnew by
                                    // reference to the span billed for this card.
                                    if (Model.PubVal.strMonthOverTimeCharge.IndexOf(CardType[modulus]) >= 0)
                                    {
                                        strCarType = Model.PubVal.strMonthOverTimeCharge.Substring(Model.PubVal.strMonthOverTimeCharge.IndexOf(CardType[modulus]) + 5, 4);//从车型字符串中截取出计费车型
                                    }
                                    else
                                    {

                                        strCarType = "TmpA";

                                    }
                                    //获取补费的起始时间dtold,结束时间dtnew
                                    Get_MonthCardChargeTime(lblcard.Text, CardType[modulus], ref dtold, ref dtnew);
                                    te = CR.GetMONEY(strCarType, dtold, dtnew, 0);
                                    tottal.Add(te);
                                    isold.Add("月卡过期收费");
                                    hasold.Add(strCarType);

                                }
                                //中央超时收费
                                if (bCentralSF && PubVal.bCentralCharge)
                                {
                                    // Central overtime bills TmpJ from entry to the out label, and
                                    // this fee alone becomes the charge, ignoring the other
                                    // candidates. A positive amount from GetOutStatistics is kept
                                    // in bShow0Open, dShow0SFJE and strShow0Type.
                                    strCarType = "TmpJ";
                                    te = CR.GetMONEY(strCarType, dtold, Convert.ToDateTime(lbloutDateTime.Text), 0);
                                    tottal.Add(te);
                                    isold.Add("中央超时收费");
                                    hasold.Add(strCarType);

                                    double statisSFJE = 0; string statisSFType = "";
                                    bll.GetOutStatistics(CardNoNo[modulus], ref statisSFJE, ref statisSFType);
                                    if (statisSFJE > 0)
                                    {
                                        bShow0Open = true;
                                        dShow0SFJE = statisSFJE;
                                        strShow0Type = statisSFType;
                                    }

                                    lblbuckleMoney.Text = te.ToString("0.00");
                                }
                                else
                                {
                                    if (tottal.Count > 0)
                                    {
                                        // Otherwise the highest candidate wins, and its memo and
                                        // billing type come from the first list position holding
                                        // that amount after formatting to two decimals. Example:
                                        // fees 12, 30, 30 give 30.00 with the second candidate's
                                        // memo. With no candidates the fee is 0. The memo is also
                                        // kept in strFreeReason[modulus].
                                        lblbuckleMoney.Text = tottal.Max().ToString("0.00");

                                        num = tottal.IndexOf(Convert.ToDecimal(lblbuckleMoney.Text));
                                        sMonthChargeMemo = isold[num];
                                        strCarType = hasold[num];

                                        strFreeReason[modulus] = sMonthChargeMemo;

                                        if (Model.PubVal.IsMonitoringCenterEnable)
                                        {
                                            EventRecordModel eventRecord = new EventRecordModel();
                                            eventRecord.eventContent = string.Format("{0}{1}{2}",
                                            MyChepaiHao[modulus],sMonthChargeMemo, lblbuckleMoney.Text);
                                            eventRecord.eventLaneNo = Model.PubVal.Channels[modulus].iCtrlID;
                                            eventRecord.eventLaneName = Model.PubVal.Channels[modulus].sInOutName;
                                            eventRecord.eventSource = Model.PubVal.sLocalPC;
                                            eventRecord.eventType = EventType.免费车收费收费.ToString();
                                            eventBLL.AddEventRecord(eventRecord);
                                        }
                                    }
                                    else
                                    {
                                        lblbuckleMoney.Text = "0";
                                    }
                                }
                            }
                            else
                            {
                                //非月租车中央计费处理
                                strCarType = CardType[modulus];
                                // Non-monthly types are billed as their own type, or as TmpJ when
                                // central charging marked the car.
                                if (bCentralSF && PubVal.bCentralCharge)
                                {
                                    strCarType = "TmpJ";
                                    double statisSFJE = 0; string statisSFType = "";
                                    bll.GetOutStatistics(CardNoNo[modulus], ref statisSFJE, ref statisSFType);
                                    if (statisSFJE > 0)
                                    {
                                        bShow0Open = true;
                                        dShow0SFJE = statisSFJE;
                                        strShow0Type = statisSFType;
                                    }
                                }
                                if (Model.PubVal.bCloudPark)
                                {
                                    // Cloud-park visitors: a stay wholly inside the visitor window
                                    // is free (IsVisitorVehicleFree, fee 0). Otherwise the
                                    // business name and window go to sVisitorBusinessName and only
                                    // the time outside the window is billed. With no visitor row,
                                    // or without cloud parking, the fee is GetMONEY over the label
                                    // span.
                                    DataTable isGradeInfo = bll.GetVisitorVehicle(MyChepaiHao[modulus]);
                                    if (isGradeInfo != null && isGradeInfo.Rows.Count > 0)
                                    {
                                        DateTime starttime = Convert.ToDateTime(isGradeInfo.Rows[0]["beginTime"].ToString());
                                        DateTime endtime = Convert.ToDateTime(isGradeInfo.Rows[0]["endTime"].ToString());
                                        if (starttime <= Convert.ToDateTime(lblinDateTime.Text) && Convert.ToDateTime(lbloutDateTime.Text) <= endtime)
                                        {
                                            IsVisitorVehicleFree[modulus] = true;
                                            lblbuckleMoney.Text = "0";
                                            sVisitorBusinessName[modulus] = Convert.ToString(isGradeInfo.Rows[0]["BusinessName"]);
                                        }
                                        else
                                        {
                                            IsVisitorVehicleFree[modulus] = false;
                                            sVisitorBusinessName[modulus] = string.Format("{0}访客车辆有效时间：{1}-{2}", Convert.ToString(isGradeInfo.Rows[0]["BusinessName"]),
                                                starttime, endtime);

                                            // Entered before the window: leaving before it bills
                                            // the whole stay, leaving inside it bills entry to
                                            // window start, leaving after it bills the minutes
                                            // before the start plus those after the end, laid out
                                            // from the entry time. Example: in 8:00, window
                                            // 9:00-11:00, out 12:30 gives 60+90=150 minutes,
                                            // billed 8:00-10:30.
                                            if (CR.DateDiff(CR.DateInterval.Minute, starttime, Convert.ToDateTime(lblinDateTime.Text)) < 0)//在访客车辆访问时间前入场
                                            {
                                                if (CR.DateDiff(CR.DateInterval.Minute, starttime, Convert.ToDateTime(lbloutDateTime.Text)) < 0)
                                                {
                                                    dtold = Convert.ToDateTime(lblinDateTime.Text);
                                                    dtnew = Convert.ToDateTime(lbloutDateTime.Text);
                                                }
                                                else if (CR.DateDiff(CR.DateInterval.Minute, starttime, Convert.ToDateTime(lbloutDateTime.Text)) >= 0 && CR.DateDiff(CR.DateInterval.Minute, endtime, Convert.ToDateTime(lbloutDateTime.Text)) <= 0)
                                                {
                                                    dtold = Convert.ToDateTime(lblinDateTime.Text);
                                                    dtnew = starttime;
                                                }
                                                else
                                                {
                                                    dtold = Convert.ToDateTime(lblinDateTime.Text);
                                                    TimeSpan timediff = starttime - Convert.ToDateTime(lblinDateTime.Text);
                                                    long diff = (long)timediff.TotalMinutes;
                                                    timediff = Convert.ToDateTime(lbloutDateTime.Text) - endtime;
                                                    diff += (long)timediff.TotalMinutes;
                                                    dtnew = dtold.AddMinutes(diff);
                                                }
                                            }
                                            else if (CR.DateDiff(CR.DateInterval.Minute, starttime, Convert.ToDateTime(lblinDateTime.Text)) >= 0 && CR.DateDiff(CR.DateInterval.Minute, endtime, Convert.ToDateTime(lblinDateTime.Text)) <= 0)//在访客车辆访问时间内入场
                                            {
                                                // Entered inside the window: billed from the window
                                                // end to the out time. Entered after the window: the
                                                // whole stay.
                                                dtold = endtime;
                                                dtnew = Convert.ToDateTime(lbloutDateTime.Text);
                                            }
                                            else
                                            {
                                                dtold = Convert.ToDateTime(lblinDateTime.Text);
                                                dtnew = Convert.ToDateTime(lbloutDateTime.Text);
                                            }
                                            lblbuckleMoney.Text = CR.GetMONEY(strCarType, dtold, dtnew, 0).ToString();
                                        }
                                        if (Model.PubVal.IsMonitoringCenterEnable)
                                        {
                                            EventRecordModel eventRecord = new EventRecordModel();
                                            eventRecord.eventContent = string.Format("访客车辆{0}计算金额{1}",
                                            MyChepaiHao[modulus], lblbuckleMoney.Text);
                                            eventRecord.eventLaneNo = Model.PubVal.Channels[modulus].iCtrlID;
                                            eventRecord.eventLaneName = Model.PubVal.Channels[modulus].sInOutName;
                                            eventRecord.eventSource = Model.PubVal.sLocalPC;
                                            eventRecord.eventType = EventType.访客车辆进场.ToString();
                                            eventBLL.AddEventRecord(eventRecord);
                                        }
                                    }
                                    else lblbuckleMoney.Text = CR.GetMONEY(strCarType, dtold, dtnew, 0).ToString();
                                }
                                else lblbuckleMoney.Text = CR.GetMONEY(strCarType, dtold, dtnew, 0).ToString();
                            }
                            // decYSJE again keeps the fee before the limit. Here the limit is
                            // computed with the billing type strCarType while the enabling test
                            // uses the card type, and an event records the limited amount whenever
                            // the limit is enabled.
                            if (CR.IsNumberic(lblbuckleMoney.Text))
                            {
                                decYSJE = Convert.ToDecimal(lblbuckleMoney.Text);
                            }
                            else
                            {
                                decYSJE = 0;
                            }

                            if (CR.IsEnableMaxChargeLimit(CardType[modulus]))
                            {
                                string str = lblbuckleMoney.Text;
                                lblbuckleMoney.Text = CR.GetDayMoneyLimit("", strCarType, CarNoNo[modulus],
                                            Convert.ToDateTime(lblinDateTime.Text), Convert.ToDateTime(lbloutDateTime.Text), Model.PubVal.iXsd,
                                            Convert.ToDecimal(lblbuckleMoney.Text), Model.PubVal.iZGXEType, modulus).ToString(); //计算是否超过限额
                                if (Model.PubVal.IsMonitoringCenterEnable)
                                {
                                    EventRecordModel eventRecord = new EventRecordModel();
                                    eventRecord.eventContent = string.Format("{0}最高收费限额{1}",
                                    MyChepaiHao[modulus], lblbuckleMoney.Text);
                                    eventRecord.eventLaneNo = Model.PubVal.Channels[modulus].iCtrlID;
                                    eventRecord.eventLaneName = Model.PubVal.Channels[modulus].sInOutName;
                                    eventRecord.eventSource = Model.PubVal.sLocalPC;
                                    eventRecord.eventType = EventType.免费车收费收费.ToString();
                                    eventBLL.AddEventRecord(eventRecord);
                                }
                                if (decimal.TryParse(str, out decimal dStr) && decimal.TryParse(lblbuckleMoney.Text, out decimal dlb) && dStr != dlb)
                                {
                                    PubVal.GetStrMaximumCharge[modulus] = $"[{CarNoNo[modulus]}原应收费金额：{dStr.ToString("0.00")}元，执行最高收费限额后应收金额：{dlb.ToString("0.00")}元]";
                                }
                                else
                                {
                                    PubVal.GetStrMaximumCharge[modulus] = string.Empty;
                                }
                            }
                            else
                            {
                                PubVal.GetStrMaximumCharge[modulus] = string.Empty;
                            }
                            // A TmpJ billing type is written back to the lane's card type and type
                            // label.
                            if (strCarType == "TmpJ")
                            {
                                CardType[modulus] = "TmpJ";
                                lblcardModel.Text = CR.GetCardType(CardType[modulus], 1);
                            }
                            //钱包扣费
                            if (Model.PubVal.bCloudPark)
                            {
                                // Wallet: a positive wallet balance that covers the whole fee pays
                                // it into zhPayMoney and the fee shown becomes 0.00; a wallet
                                // smaller than the fee is not used.
                                if (zhWalletMoney[modulus] > 0)
                                {
                                    if (Convert.ToDecimal(lblbuckleMoney.Text) <= zhWalletMoney[modulus])
                                    {
                                        zhPayMoney[modulus] = Convert.ToDecimal(lblbuckleMoney.Text);
                                        lblbuckleMoney.Text = "0.00";
                                        LblDisplay.Text = "用户钱包自动扣费";

                                    }
                                }
                            }
                            //中央收费计算
                            if (PubVal.bCentralCharge)
                            {
                                // With central charging and bOutSF false, any positive fee is
                                // refused at this lane and the central-charge controller is told:
                                // "7B" when bCentralSF, "7A" otherwise.
                                if (PubVal.bOutSF == false && Convert.ToDecimal(lblbuckleMoney.Text) > 0)
                                {
                                    string mthstr = "7A"; //发送到中央收费的车型
                                    if (bCentralSF)
                                    {
                                        mthstr = "7B"; //已超时
                                        textBox2.Visible = false;
                                        lblSF.Visible = false;
                                        LblDisplay.Text = "已超时请回收费处补费";
                                        WinFormAsyncModel forAsyncModel = new WinFormAsyncModel()
                                        {
                                            iFlag = 1,
                                            strInPic = "已超时请回收费处补费",
                                            strOutPic = "",
                                        };
                                        WinFormAsync async = new WinFormAsync(forAsyncModel);
                                        async.OpenHeater(LoadImageGoCome);
                                        if (Model.PubVal.IsMonitoringCenterEnable)
                                        {
                                            EventRecordModel eventRecord = new EventRecordModel();
                                            eventRecord.eventContent = string.Format("{0}已超时请回收费处补费",
                                            MyChepaiHao[modulus]);
                                            eventRecord.eventLaneNo = Model.PubVal.Channels[modulus].iCtrlID;
                                            eventRecord.eventLaneName = Model.PubVal.Channels[modulus].sInOutName;
                                            eventRecord.eventSource = Model.PubVal.sLocalPC;
                                            eventRecord.eventType = Model.PubVal.Channels[modulus].iInOut == 0 ?
                                            EventType.月卡过期禁止入场.ToString() :
                                            EventType.月卡过期禁止出场.ToString();
                                            eventBLL.AddEventRecord(eventRecord);
                                        }
                                    }
                                    else
                                    {
                                        mthstr = "7A"; //未交费
                                        textBox2.Visible = false;
                                        lblSF.Visible = false;
                                        LblDisplay.Text = "未交费请到收费处交费";
                                        WinFormAsyncModel forAsyncModel = new WinFormAsyncModel()
                                        {
                                            iFlag = 1,
                                            strInPic = "未交费请到收费处交费",
                                            strOutPic = "",
                                        };
                                        WinFormAsync async = new WinFormAsync(forAsyncModel);
                                        async.OpenHeater(LoadImageGoCome);
                                        if (Model.PubVal.IsMonitoringCenterEnable)
                                        {
                                            EventRecordModel eventRecord = new EventRecordModel();
                                            eventRecord.eventContent = string.Format("{0}未交费请到收费处交费",
                                            MyChepaiHao[modulus]);
                                            eventRecord.eventLaneNo = Model.PubVal.Channels[modulus].iCtrlID;
                                            eventRecord.eventLaneName = Model.PubVal.Channels[modulus].sInOutName;
                                            eventRecord.eventSource = Model.PubVal.sLocalPC;
                                            eventRecord.eventType = Model.PubVal.Channels[modulus].iInOut == 0 ?
                                            EventType.月卡过期禁止入场.ToString() :
                                            EventType.月卡过期禁止出场.ToString();
                                            eventBLL.AddEventRecord(eventRecord);
                                        }
                                    }
                                    // Frame: the payload's byte count, taken before anything is
                                    // appended, as two hex digits, then the payload, then CR.YHXY
                                    // of the payload as two hex digits. Example: "7A" becomes "01"
                                    // + "7A" + that value.
                                    int length1 = mthstr.Length / 2;
                                    mthstr = mthstr + CR.YHXY(mthstr).ToString("X2");
                                    mthstr = length1.ToString("X2") + mthstr;
                                    SendVoice.LoadLsNoX2010znykt(axznykt_1, Model.PubVal.Channels[modulus].iCtrlID, Model.PubVal.Channels[modulus].sIP,
                                61, 114, mthstr, m_nSerialHandle[modulus], Model.PubVal.Channels[modulus].iXieYi); //发送到中央收费
                                    return false;//未交费
                                }
                                // When the fee is zero or bOutSF is set, bOverTimeSF follows
                                // bCentralSF.
                                if (bCentralSF)
                                {
                                    PubVal.bOverTimeSF = true;
                                }
                                else
                                {
                                    PubVal.bOverTimeSF = false;
                                }
                            }
                            if ((CardType[modulus].Substring(0, 3) == "Mth" || CardType[modulus].Substring(0, 3) == "Mtp") &&
                                (Convert.ToDecimal(lblbuckleMoney.Text) > 0))
                            {
                                // Monthly cards that end up paying become Mtp plus the billing
                                // type's suffix, so billing type TmpC gives MtpC, and the chosen
                                // memo is shown.
                                CardType[modulus] = "Mtp" + strCarType.Substring(3);

                                lblcardModel.Text = CR.GetCardType(CardType[modulus], 1);
                                if (sMonthChargeMemo != "")
                                {
                                    WinFormAsyncModel forAsyncModel = new WinFormAsyncModel()
                                    {
                                        iFlag = 1,
                                        strInPic = sMonthChargeMemo,
                                        strOutPic = "",
                                    };
                                    WinFormAsync async = new WinFormAsync(forAsyncModel);
                                    async.OpenHeater(LoadImageGoCome);
                                }
                            }

                        }
                        else
                        {
                            // Vehicles outside the charging rules leave with no fee.
                            decYSJE = 0;

                            lblbuckleMoney.Text = "0.00";//抵扣金
                        }
                    }
                }
                else
                {
                    // Without the charging block the fee is 0.0; stored-value cards still show
                    // their balance.
                    lblbuckleMoney.Text = "0.0";

                    if (CardType[modulus].Substring(0, 3) == "Str") //储值，判断余额不足不放行
                    {
                        if (isMounth)
                        {
                            lblMoney.Text = Convert.ToDecimal(dt.Rows[0]["Balance"].ToString()).ToString("0.00");
                        }
                        else
                        {
                            lblMoney.Text = "0.0";
                        }
                    }
                }

                // Per-lane fee and balance as doubles, with empty text counted as 0.
                Shoufeijiner[modulus] = Convert.ToDouble(lblbuckleMoney.Text == "" ? "0" : lblbuckleMoney.Text);//收费

                ChuzhiYuer[modulus] = Convert.ToDouble(lblMoney.Text == "" ? "0" : lblMoney.Text);//储蓄余额

                if (Model.PubVal.Channels[modulus].iInOut == 1)
                {
                    // Exit lanes (iInOut 1) write the pending record with both times, the shown
                    // fee, decYSJE and the raw record, and put the fee in the payment box. Both
                    // time labels must parse here, or the generic catch returns false.
                    WriteTemp(lblcard.Text, CardType[modulus], Convert.ToDateTime(lblinDateTime.Text),
                        Convert.ToDateTime(lbloutDateTime.Text),
                        Convert.ToDecimal(lblbuckleMoney.Text == "" ? "0" : lblbuckleMoney.Text), decYSJE, cCardNO);
                }
                if (Model.PubVal.Channels[modulus].iInOut == 1)
                {
                    textBox2.Text = Convert.ToDecimal(lblbuckleMoney.Text).ToString("0.00");
                }
                // The plate box shows plates longer than six characters, except the values
                // 66666666, 00000000 and 88888888.
                if (lblCarNo.Text.Length > 6)
                {
                    if (lblCarNo.Text == "66666666" || lblCarNo.Text == "00000000" || lblCarNo.Text == "88888888")
                    {
                        textBox1.Visible = false;
                    }
                    else
                    {
                        textBox1.Visible = true;
                        textBox1.Text = lblCarNo.Text;
                    }
                }
                else
                {
                    textBox1.Visible = false;
                }

                if (Model.PubVal.bPcTalkPlate)
                {
                    // With bPcTalkPlate set, a seven-character plate other than the listed values
                    // resets iTalkIndex to 0.
                    strPlateTalk = lblCarNo.Text;
                    if (strPlateTalk.Length == 7 &&
                        (strPlateTalk != "0000000" && strPlateTalk != "6666666" && strPlateTalk != "8888888"
                         && strPlateTalk != "京000000"))
                    {
                        iTalkIndex = 0;
                    }
                }

                return b;
            }
            catch (System.Data.SqlClient.SqlException ex)
            {
                // SQL errors go to the SQL timeout log and to log. If log.Add itself fails, the
                // display shows a database-connection error and bDBConnectError is set; otherwise
                // the message is shown. Either way this call returns false.
                CR.WriteToTxtFileSQLOverTime(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + ex.Message);
                bool lo = log.Add("在线监控:FillOutData", ex.Message + "\r\n" + ex.StackTrace);
                if (!lo)
                {
                    LblDisplay.Text = "【数据库连接异常】！！！！！！！！！！！！！！！！";
                    bDBConnectError = true;
                }
                else
                {
                    LblDisplay.Text = ex.Message + "(FillOutData)";
                }
                return false;
            }
            catch (Exception ex)
            {
                // Any other exception, including parse and index errors on malformed records or
                // labels, is logged with the raw record in the source name and returns false
                // without changing the display.
                log.Add("在线监控:" + "FillOutData" + cCardNO, ex.Message + "\r\n" + ex.StackTrace);

                return false;
            }
        }
    }
}
