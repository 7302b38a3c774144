/*
 * Decides, for the exit lane selected by the modulus field, whether to lift the barrier for a
 * departing vehicle, and then what to announce about it. The card category read from lblcardModel,
 * the fee in lblbuckleMoney and a set of global switches choose one path. That path runs: open or
 * stop; then possibly a custom, plate, birthday or holiday message on the LED; then a
 * category-specific voice and display packet, a JSON notice to a connected channel machine and a
 * robot message. Everything runs against the shared axznykt_1 control and per-lane arrays indexed
 * by modulus, so the labels and those arrays must already hold the current exit record. Any
 * exception is caught and logged, and nothing sent before it, including the barrier command, is
 * undone.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using UI.CR;
using System.Text;
using Model;
using System.Net.Mail;
using System.Net.Http;
using LY.Remote.Core;
using LY.Remote.Core.Process;
using System.ServiceProcess;
using System.Diagnostics;
using IrisSkin4;
using SYBEVAN;
using Aop.Api.Util;
using System.Collections.Concurrent;
using Newtonsoft.Json;

namespace UI.Parking
{
    public partial class ParkingMonitoring : FormBase
    {
        /// <summary>
        /// Nothing is validated first. modulus must index Channels, CardNoNo, FlowNumber,
        /// IsVisitorCar, IsVisitorVehicleFree and the handle arrays, and the money and date labels
        /// must parse; otherwise the exception lands in the catch at the end. The fields LskMoney,
        /// CCzkMoney, CYkDay, strCardCW and strPlateTalk are written here and stay set after the
        /// call.
        /// </summary>
        private void Flag1hereopen()
        {
            try
            {
                // Only a cCardModel of exactly "3F" continues; any other value returns before a
                // barrier command or message is sent.
                if (cCardModel != "3F") return;

                //处理月卡不抬杆
                if (UI.CR.PubVal.iOutMothOpenModel == 1 && UI.CR.CR.GetCardType(lblcardModel.Text, 0).Substring(0, 3) == "Mth")
                {
                    // With iOutMothOpenModel at 1, a card whose type starts with "Mth" gets no
                    // barrier command and no message from this method. Throughout, the category is
                    // the first three characters of GetCardType, so that call must return at least
                    // three characters or Substring throws.
                    return;
                }
                else if ((UI.CR.CR.GetCardType(lblcardModel.Text, 0).Substring(0, 3) == "Tmp" || UI.CR.CR.GetCardType(lblcardModel.Text, 0).Substring(0, 3) == "Mtp") && UI.CR.PubVal.iOutAutoOpenModel > 0)
                {
                    //区分出场场内车和访客车发送给云端   以及  区分出场免费车和收费车
                    if ((IsVisitorCar[modulus] && IsVisitorVehicleFree[modulus]) || (UI.CR.PubVal.iAutoKZ && System.Convert.ToDecimal(lblbuckleMoney.Text.ToString()) == 0 && UI.CR.PubVal.iOutAutoOpenModel == 1))
                    {

                        // Reached only for a free visitor car, or for a zero fee while iAutoKZ is
                        // on and iOutAutoOpenModel is 1. Even then the barrier opens only when
                        // iAutoCZJL is set or the lane's iBigSmall is 1; otherwise it returns
                        // closed. Example: a Tmp car with a 5.00 fee and no free-visitor flag
                        // returns at the else below.
                        if (UI.CR.PubVal.iAutoCZJL || Model.PubVal.Channels[modulus].iBigSmall == 1)
                            UI.CR.SendVoice.SendOpen(axznykt_1, Model.PubVal.Channels[modulus].iCtrlID, Model.PubVal.Channels[modulus].sIP, 12, 5, m_hLPRClient[modulus], Model.PubVal.Channels[modulus].iXieYi);
                        else
                            return;
                    }
                    else return;
                }
                else
                {
                    // Tmp and Mtp arrive here only when iOutAutoOpenModel is 0 or less; every
                    // other category arrives here too, Mth included when iOutMothOpenModel is not
                    // 1. Anything not starting with "Tmp" opens at once; a Tmp card opens only
                    // when bReadAuto is set.
                    if (bReadAuto || UI.CR.CR.GetCardType(lblcardModel.Text, 0).Substring(0, 3) != "Tmp")                        //添加临时车自动出场功能，出场识别车牌可抬杆
                    {
                        UI.CR.SendVoice.SendOpen(axznykt_1, Model.PubVal.Channels[modulus].iCtrlID, Model.PubVal.Channels[modulus].sIP, 12, 5, m_hLPRClient[modulus], Model.PubVal.Channels[modulus].iXieYi);
                    }
                    else
                    {
                        // A Tmp car without bReadAuto stops here, so none of the messages below
                        // are sent for it either.
                        return;
                    } 
                }

                // By this point the barrier command has been sent; bMouthPastdueDays only
                // suppresses the messages that follow.
                if (bMouthPastdueDays) return;

                //出场剩余车位显示
                if (Model.PubVal.bRemainPosLedShowPlate)
                {
                    #region 三轮车气球机播放生日快乐
                    // The three regions under bRemainPosLedShowPlate are tried in order: a custom
                    // voice for this card, a plate voice for this card on this controller, then a
                    // birthday or holiday text. The first that finds a row on a UDP or TCP_IP lane
                    // sends its text and returns, skipping the card-category section further down.
                    // On any other protocol it falls through to the next region.
                    System.Data.DataTable dtMyVoice = bll.GetMyVoiceCount(CardNoNo[modulus]);
                    if (dtMyVoice.Rows.Count > 0)
                    {
                        // ChinatoAscII turns the text into bytes, written as two uppercase hex
                        // digits per byte, so bytes 0x0A and 0xFF become "0AFF"; a null result
                        // leaves an empty string to send.
                        byte[] bWarning = UI.CR.CR.ChinatoAscII(dtMyVoice.Rows[0]["OutVoice"].ToString());
                        string ledSdVoice = string.Empty;
                        if (bWarning != null)
                        {
                            for (int ilen = 0; ilen < bWarning.Length; ilen++) { ledSdVoice += bWarning[ilen].ToString("X2"); }
                        }
                        string[] strLedst = new string[100];

                        int iCtrlID = Model.PubVal.Channels[modulus].iCtrlID;
                        string CtrlIP = Model.PubVal.Channels[modulus].sIP;
                        int iXieYi = System.Convert.ToInt32(Model.PubVal.Channels[modulus].iXieYi);
                        if (iXieYi == (int)Model.PubVal.tnXieYi.UDP || iXieYi == (int)Model.PubVal.tnXieYi.TCP_IP)
                        {
                            // Every LED send in this method builds SedBll the same way: the lane's
                            // controller IP with the arguments 1007 and 1005.
                            SedBll obll = new SedBll(CtrlIP, 1007, 1005);
                            //扇形控制板先关闭通讯口
                            if (iXieYi == (int)Model.PubVal.tnXieYi.TCP_IP) axznykt_1.CloseCom_();
                            strLedst[i] = obll.CtrlLedShow(System.Convert.ToByte(iCtrlID), 0x3d, 0x9f, ledSdVoice, iXieYi);
                            //广播完后要重新打开通讯口
                            if (iXieYi == (int)Model.PubVal.tnXieYi.TCP_IP)
                            {
                                // CommNo, PropertyX and PropertyY are restored from iParkCom and
                                // lType so axznykt_1 is usable again for later lanes; UDP lanes
                                // never closed the port and skip this.
                                axznykt_1.CommNo = System.Convert.ToByte(Model.PubVal.iParkCom);
                                axznykt_1.PropertyX = System.Convert.ToInt32(Model.PubVal.lType);
                                axznykt_1.PropertyY = 3;
                            }
                            // This return also skips the card-category voice packet and the
                            // channel-machine notice below.
                            return;//播放生日快乐语音  出场不显示底图
                        }
                    }
                    #endregion
                    #region //显示车牌时，如果在语音播报表中，取播报表设置语音播报
                    // Second priority: a voice row matched on both the card number and this lane's
                    // controller ID.
                    System.Data.DataTable dtPlate = bll.SelectCardNOVoice(CardNoNo[modulus], Model.PubVal.Channels[modulus].iCtrlID);
                    if (dtPlate.Rows.Count > 0)
                    {
                        byte[] bWarning = UI.CR.CR.ChinatoAscII(dtPlate.Rows[0]["Voice"].ToString());
                        string ledSdVoice = string.Empty;
                        if (bWarning != null)
                        {
                            for (int ilen = 0; ilen < bWarning.Length; ilen++) { ledSdVoice += bWarning[ilen].ToString("X2"); }
                        }
                        string[] strLedst = new string[100];

                        int iCtrlID = Model.PubVal.Channels[modulus].iCtrlID;
                        string CtrlIP = Model.PubVal.Channels[modulus].sIP;
                        int iXieYi = System.Convert.ToInt32(Model.PubVal.Channels[modulus].iXieYi);
                        if (iXieYi == (int)Model.PubVal.tnXieYi.UDP || iXieYi == (int)Model.PubVal.tnXieYi.TCP_IP)
                        {
                            SedBll obll = new SedBll(CtrlIP, 1007, 1005);
                            //扇形控制板先关闭通讯口
                            if (iXieYi == (int)Model.PubVal.tnXieYi.TCP_IP) axznykt_1.CloseCom_();
                            strLedst[i] = obll.CtrlLedShow(System.Convert.ToByte(iCtrlID), 0x3d, 0x9f, ledSdVoice, iXieYi);
                            //广播完后要重新打开通讯口
                            if (iXieYi == (int)Model.PubVal.tnXieYi.TCP_IP)
                            {
                                axznykt_1.CommNo = System.Convert.ToByte(Model.PubVal.iParkCom);
                                axznykt_1.PropertyX = System.Convert.ToInt32(Model.PubVal.lType);
                                axznykt_1.PropertyY = 3;
                            }
                            // As above, a successful send here ends the method before the
                            // card-category section.
                            return;
                        }
                    }
                    #endregion
                    #region 判断是否启用节假日规则，启用则取节假日设置，广播会员生日信息
                    // The birthday region needs bRemainPosLedShowInfo and a type that is not Tmp,
                    // so Mth, Fre, Str, Cnt and Mtp cards all qualify.
                    if ((UI.CR.CR.GetCardType(lblcardModel.Text, 0).Substring(0, 3) != "Tmp" || UI.CR.CR.GetCardType(lblcardModel.Text, 0).Substring(0, 3) == "Fre") && Model.PubVal.bRemainPosLedShowInfo)
                    {
                        // A birthday row for the card sends the fixed greeting; no row falls back
                        // to the first HolidaysContent row returned by SelectVioce.
                        System.Data.DataTable dtBirthDy = bll.SelectPersonBirthDate(CardNoNo[modulus]);
                        if (dtBirthDy.Rows.Count > 0)
                        {
                            // The greeting is encoded in GB2312 (myEncoding), not
                            // UTF-8, before it is hex-encoded for the controller.
                            byte[] bnth = myEncoding.GetBytes("生日快乐");
                            // With ilen fixed at 0, the 200-byte trimming branch is not taken, so
                            // bnth1 becomes the whole encoded greeting.
                            int ilen = 0;
                            byte[] bnth1 = new byte[ilen];
                            if (ilen > 200)
                            {
                                ilen = 200;
                                Array.Copy(bnth, 0, bnth1, 0, 200);
                                CutedStr = myEncoding.GetString(bnth1);
                                CutedStr = CutedStr.Substring(0, CutedStr.Length);
                            }
                            else
                                bnth1 = bnth;
                            string ledSdVoice = string.Empty;
                            if (bnth1 != null)
                            {
                                // Same hex form as above: one two-digit uppercase pair per byte.
                                for (int ib = 0; ib < bnth1.Length; ib++) { ledSdVoice += bnth1[ib].ToString("X2"); }
                            }
                            string[] strLedst = new string[100];

                            int iCtrlID = Model.PubVal.Channels[modulus].iCtrlID;
                            string CtrlIP = Model.PubVal.Channels[modulus].sIP;
                            int iXieYi = System.Convert.ToInt32(Model.PubVal.Channels[modulus].iXieYi);
                            if (iXieYi == (int)Model.PubVal.tnXieYi.UDP || iXieYi == (int)Model.PubVal.tnXieYi.TCP_IP)
                            {
                                SedBll obll = new SedBll(CtrlIP, 1007, 1005);
                                //扇形控制板先关闭通讯口
                                if (iXieYi == (int)Model.PubVal.tnXieYi.TCP_IP) axznykt_1.CloseCom_();
                                strLedst[i] = obll.CtrlLedShow(System.Convert.ToByte(iCtrlID), 0x3d, 0x9f, ledSdVoice, iXieYi);
                                //广播完后要重新打开通讯口
                                if (iXieYi == (int)Model.PubVal.tnXieYi.TCP_IP)
                                {
                                    axznykt_1.CommNo = System.Convert.ToByte(Model.PubVal.iParkCom);
                                    axznykt_1.PropertyX = System.Convert.ToInt32(Model.PubVal.lType);
                                    axznykt_1.PropertyY = 3;
                                }
                                return;
                            }

                        }
                        else
                        {
                            // Holiday fallback; an empty table sends nothing, and execution
                            // continues to the card-category section.
                            System.Data.DataTable dtBirthDyInfo = bll.SelectVioce();
                            if (dtBirthDyInfo.Rows.Count > 0)
                            {
                                byte[] bWarning = UI.CR.CR.ChinatoAscII(dtBirthDyInfo.Rows[0]["HolidaysContent"].ToString());
                                string ledSdVoice = string.Empty;
                                if (bWarning != null)
                                {
                                    for (int ilen = 0; ilen < bWarning.Length; ilen++) { ledSdVoice += bWarning[ilen].ToString("X2"); }
                                }
                                string[] strLedst = new string[100];

                                int iCtrlID = Model.PubVal.Channels[modulus].iCtrlID;
                                string CtrlIP = Model.PubVal.Channels[modulus].sIP;
                                int iXieYi = System.Convert.ToInt32(Model.PubVal.Channels[modulus].iXieYi);
                                if (iXieYi == (int)Model.PubVal.tnXieYi.UDP || iXieYi == (int)Model.PubVal.tnXieYi.TCP_IP)
                                {
                                    SedBll obll = new SedBll(CtrlIP, 1007, 1005);
                                    //扇形控制板先关闭通讯口
                                    if (iXieYi == (int)Model.PubVal.tnXieYi.TCP_IP) axznykt_1.CloseCom_();
                                    strLedst[i] = obll.CtrlLedShow(System.Convert.ToByte(iCtrlID), 0x3d, 0x9f, ledSdVoice, iXieYi);
                                    //广播完后要重新打开通讯口
                                    if (iXieYi == (int)Model.PubVal.tnXieYi.TCP_IP)
                                    {
                                        axznykt_1.CommNo = System.Convert.ToByte(Model.PubVal.iParkCom);
                                        axznykt_1.PropertyX = System.Convert.ToInt32(Model.PubVal.lType);
                                        axznykt_1.PropertyY = 3;
                                    }
                                    return;
                                }
                            }
                        }
                    }
                    #endregion
                }

                //无底图控车位时
                //临时车
                if (UI.CR.CR.GetCardType(lblcardModel.Text, 0).Substring(0, 3) == "Tmp" || UI.CR.CR.GetCardType(lblcardModel.Text, 0).Substring(0, 3) == "Mtp")
                {
                    //启用免费车离场开闸
                    if (UI.CR.PubVal.iAutoKZ && System.Convert.ToDecimal(lblbuckleMoney.Text.ToString()) == 0 && UI.CR.PubVal.iOutAutoOpenModel == 1)
                    {
                        // A zero-fee Tmp/Mtp exit with iAutoKZ on and iOutAutoOpenModel 1 is
                        // reported as already in the record, charged 0 and needing no charge. This
                        // path returns after its notices, without the voice packet used for paid
                        // exits.
                        UI.TCPInterface.S_C_CarOutModel model = new TCPInterface.S_C_CarOutModel();
                        //小车通道机流水号
                        model.FlowNumber = FlowNumber[modulus];

                        //临时读卡代码和出场是同一条线程处理，不会出现卡片已识别收费金额为0提示查卡（已修改）
                        model.ChargeMoney = 0;
                        model.IsEnableCloud = Model.PubVal.bCloudPark;
                        model.IsExistInRecord = true;
                        model.IsNeedCharge = false;
                        // IsInternetConnect is filled by a PingIpOrDomainName call made on every
                        // such exit.
                        model.IsInternetConnect = UI.CR.CR.PingIpOrDomainName("14.215.177.39");

                        #region 读卡器和中央支付机对接，通道机LED显示信息
                        if (bShow0Open)
                        {
                            // An empty payment type becomes "线下现金". A type with "支付" after its
                            // first character is cut at the last occurrence, so "扫码支付" becomes
                            // "扫码" and the word is not doubled in the phrase below.
                            if (strShow0Type == "") strShow0Type = "线下现金";
                            if (!string.IsNullOrEmpty(strShow0Type))
                            {
                                int index = strShow0Type.LastIndexOf("支付");
                                if (index > 0) strShow0Type = strShow0Type.Remove(index);
                            }
                            //广播  一路顺风已现金支付
                            string strled = "";
                            strled = string.Format("一路顺风已{0}支付", strShow0Type);
                            // PadRight adds two spaces for every character short of 12.
                            // "一路顺风已线下现金支付" has 11 characters, so the width becomes 13 and two
                            // spaces are added; at exactly 12 nothing is added. The amount then
                            // follows with two decimals, for example 3.5 gives "3.50元".
                            strled = strled.PadRight(strled.Length + (12 - strled.Length) * 2, ' ');
                            strled += string.Format("{0}元", dShow0SFJE.ToString("0.00"));
                            // strled goes to the lane display. The shorter ledSdCPH goes to the
                            // screen through LoadImageGoCome as strInPic, with iFlag 1 and an
                            // empty strOutPic.
                            CtrlLedShowCPH(strled, modulus);
                            //前台显示
                            //出口小车显示“临时车已缴费，一路顺风”;
                            string ledSdCPH = string.Format("已{0}支付{1}元", strShow0Type, dShow0SFJE.ToString("0.00")); //1  入口小车
                            WinFormAsyncModel async = new WinFormAsyncModel();
                            async.iFlag = 1;/*0表示入口小车、大车 1表示出口大车*/ async.strInPic = ledSdCPH; async.strOutPic = "";
                            WinFormAsync asynobj = new WinFormAsync(async);
                            asynobj.OpenHeater(new Action<string, string, string>(LoadImageGoCome));       //异步执行显示

                            // IsHaveCenterCharge and ChargeInfo carry the payment text to the
                            // channel machine. Here ShowLed55 is sent only when bIsLCD is set,
                            // while the branch without a payment display calls it unconditionally.
                            model.IsHaveCenterCharge = true;
                            model.ChargeInfo = strled;
                            //线圈手动开闸且启用55屏
                            if (Model.PubVal.bIsLCD) UI.CR.SendVoice.ShowLed55(axznykt_1, Model.PubVal.Channels[modulus].iCtrlID, Model.PubVal.Channels[modulus].sIP, m_nSerialHandle[modulus], Model.PubVal.Channels[modulus].iXieYi);
                        }
                        else
                        {
                            model.IsHaveCenterCharge = false;
                            UI.CR.SendVoice.ShowLed55(axznykt_1, Model.PubVal.Channels[modulus].iCtrlID, Model.PubVal.Channels[modulus].sIP, m_nSerialHandle[modulus], Model.PubVal.Channels[modulus].iXieYi);
                        }
                        #endregion

                        //发送到通道机数据
                        if (UI.CR.PubVal.ChannelMachineTcpServer != null && UI.CR.PubVal.ChannelMachineClients.Count > 0&&UI.CR.PubVal.ChannelMachineClients.ContainsKey(Model.PubVal.Channels[modulus].AndroidIP))
                        {
                            // The notice is sent only to a channel machine connected under this
                            // lane's AndroidIP. The model is serialized to JSON, UTF-8 encoded,
                            // wrapped in a TCPPackage with fixed command and direction codes, and
                            // sent; each send logs both the raw hex and a summary with flow number
                            // and charge text.
                            byte[] keysForCloud = Encoding.UTF8.GetBytes(Newtonsoft.Json.JsonConvert.SerializeObject(model));
                            UI.TCPInterface.TCPPackage package = new TCPInterface.TCPPackage((TCPInterface.TCPCommandType)0xCF, (TCPInterface.DirectionType)0x1F, keysForCloud);
                            byte[] sendByteData = TCPInterface.TCPPackage.GetBytes(package);
                            UI.CR.PubVal.ChannelMachineTcpServer.Send(UI.CR.PubVal.ChannelMachineClients[Model.PubVal.Channels[modulus].AndroidIP], sendByteData, null);
                            string rawDataForCloud = UI.CR.CR.ByteArrayToString(sendByteData);
                            UI.CR.CR.SendReviceLog("发送到【" + UI.CR.PubVal.ChannelMachineClients[Model.PubVal.Channels[modulus].AndroidIP].TcpClient.Client.RemoteEndPoint.ToString() + "】出场数据 Data:" + rawDataForCloud, "RawData_");
                            UI.CR.CR.SendReviceLog("发送到【" + UI.CR.PubVal.ChannelMachineClients[Model.PubVal.Channels[modulus].AndroidIP].TcpClient.Client.RemoteEndPoint.ToString() + "】出场数据：流水编号:" + model.FlowNumber + "\t收费信息：" + model.ChargeInfo, "ChannelMachine_");
                        }

                        //对接瑞博特进出场数据发送（自主出场车辆）
                        if (Model.PubVal.IsEnableRobot)
                        {
                            // The robot message uses the full entry-to-exit difference, formatted
                            // like "1天3小时7分", and passes the fee label text as the charge.
                            TimeSpan ts1 = Convert.ToDateTime(lbloutDateTime.Text) - Convert.ToDateTime(lblinDateTime.Text);
                            string strParkTime = ts1.Days + "天" + ts1.Hours + "小时" + ts1.Minutes + "分";      //停车时长
                            SendRobotData sendRobotData = new SendRobotData() { type = RobotType.rbt_out.ToString(), voiceType = 0, data = new { CarType = CardType[modulus], FCBID = "", VIPName = "", IsYkRule = false, CarNO = lblCarNo.Text, ParkTime = strParkTime, ChargeMoney = lblbuckleMoney.Text.ToString() } };
                            ReciveRobotData robotData = UI.CR.CR.SendMsgToRobot(iRobotHandle[modulus], sendRobotData);
                        }
                        // Returning here skips the voice packet below, so a free exit on this path
                        // gets only the display and notices above.
                        return;
                    }

                    // LskMoney is the fee as a four-digit uppercase hex integer, scaled according
                    // to iXsd, iChargeType and iXsdNum. For a fee of 12.5, ×10 gives 125 = "007D",
                    // and ×100 (charge type 3, iXsdNum not 1) gives 1250 = "04E2". Unscaled it
                    // gives 12, because Convert.ToInt32 rounds half to even, so "000C".
                    if (Model.PubVal.iXsd == 1 || (Model.PubVal.iXsd == 0 && Model.PubVal.iChargeType == 3))
                    {
                        if (Model.PubVal.iChargeType == 3)
                        {
                            if (Model.PubVal.iXsdNum == 1)
                            {
                                LskMoney = (System.Convert.ToInt32(System.Convert.ToDecimal(lblbuckleMoney.Text.ToString()) * 10)).ToString("X4");
                            }
                            else
                            {
                                LskMoney = (System.Convert.ToInt32(System.Convert.ToDecimal(lblbuckleMoney.Text.ToString()) * 100)).ToString("X4");
                            }
                        }
                        else
                        {
                            LskMoney = (System.Convert.ToInt32(System.Convert.ToDecimal(lblbuckleMoney.Text.ToString()) * 10)).ToString("X4");
                        }
                    }
                    else
                    {
                        LskMoney = (System.Convert.ToInt32(System.Convert.ToDecimal(lblbuckleMoney.Text.ToString()))).ToString("X4");
                    }
                    // The paid-exit voice packet needs iOutAutoOpenModel 0 or iAutoKZ on, plus
                    // bAutoPlateEn and bReadAuto; otherwise nothing further is sent for a paid
                    // Tmp/Mtp exit.
                    if ((UI.CR.PubVal.iOutAutoOpenModel == 0 || UI.CR.PubVal.iAutoKZ) && UI.CR.PubVal.bAutoPlateEn && bReadAuto)
                    {
                        strPlateTalk = lblCarNo.Text;
                        // A 7-character plate other than "0000000", "6666666", "8888888" or
                        // "京000000" is kept. An 8-character plate starting "WJ" or ending "应急" is
                        // also kept. Anything else is kept only if bIsXNCPH accepts it, and is
                        // cleared to "" otherwise.
                        if (!(strPlateTalk.Length == 7 && strPlateTalk != "0000000" && strPlateTalk != "6666666" && strPlateTalk != "8888888") || strPlateTalk == "京000000")
                            if (strPlateTalk.Length == 8 && (strPlateTalk.Substring(0, 2) == "WJ" || strPlateTalk.Substring(strPlateTalk.Length - 2, 2) == "应急")) { }
                            else
                            {
                                if (!UI.CR.CR.bIsXNCPH(strPlateTalk)) strPlateTalk = "";
                            }
                        // "FFFF" in a packet field is what this method writes when an item is
                        // switched off or not shown. Here the plate is hidden when plate display
                        // is off, CYkDay is zeroed and strCardCW is hidden.
                        if (!Model.PubVal.bCtrlShowPlate) strPlateTalk = "FFFF";
                        CYkDay = ("0000");
                        strCardCW = "FFFF";
                        TimeSpan ts1;
                        // Both times have their last two characters replaced with "00" before
                        // subtracting, so 10:00:59 to 10:02:01 counts as 2 minutes. strParkTime is
                        // days as four hex digits, hours as two hex digits and minutes as two
                        // decimal digits: 1 day 11 hours 45 minutes gives "0001"+"0B"+"45" =
                        // "00010B45".
                        string sOutTime = lblinDateTime.Text.Substring(0, lblinDateTime.Text.Length - 2) + "00";
                        string sInTime = lbloutDateTime.Text.Substring(0, lbloutDateTime.Text.Length - 2) + "00";
                        ts1 = Convert.ToDateTime(sInTime) - Convert.ToDateTime(sOutTime);
                        string strParkTime = ts1.Days.ToString("X4") + ts1.Hours.ToString("X2") + ts1.Minutes.ToString("00");



                        SedBll sslcl = new SedBll(Model.PubVal.Channels[modulus].sIP, 1007, 1005);
                        // The byteLSXY column selects the message for each category: 1 for this
                        // paid temporary exit, 3 for fixed and monthly cards, 5 for stored-value
                        // cards, each in the row chosen by iLSIndex. The same byte goes into the
                        // packet and into LoadLsNoX2010znykt, with the fixed 61.
                        string strSend1 = UI.CR.CR.LedSound_New(Model.PubVal.byteLSXY[Model.PubVal.iLSIndex, 1], LskMoney, "FFFF", strParkTime, strPlateTalk);

                        UI.CR.SendVoice.LoadLsNoX2010znykt(axznykt_1, Model.PubVal.Channels[modulus].iCtrlID, Model.PubVal.Channels[modulus].sIP, 61, Model.PubVal.byteLSXY[Model.PubVal.iLSIndex, 1], strSend1, m_nSerialHandle[modulus], Model.PubVal.Channels[modulus].iXieYi);

                        #region 对接瑞博特进出场数据发送
                        if (Model.PubVal.IsEnableRobot)
                        {
                            // The robot gets the unrounded duration in days, hours and minutes,
                            // unlike the hex field in the packet above.
                            TimeSpan ts2 = Convert.ToDateTime(lbloutDateTime.Text) - Convert.ToDateTime(lblinDateTime.Text);
                            string strParkTime2 = ts2.Days + "天" + ts2.Hours + "小时" + ts2.Minutes + "分";      //停车时长
                            SendRobotData sendRobotData = new SendRobotData() { type = RobotType.rbt_out.ToString(), voiceType = 0, data = new { CarType = CardType[modulus], FCBID = "", VIPName = "", IsYkRule = false, CarNO = lblCarNo.Text, ParkTime = strParkTime2, ChargeMoney = lblbuckleMoney.Text.ToString() } };
                            ReciveRobotData robotData = UI.CR.CR.SendMsgToRobot(iRobotHandle[modulus], sendRobotData);
                        }
                        #endregion
                    }
                }//固定卡显示 
                else if (UI.CR.CR.GetCardType(lblcardModel.Text, 0).Substring(0, 3) == "Fre" || UI.CR.CR.GetCardType(lblcardModel.Text, 0).Substring(0, 3) == "Mth")
                {
                    //启用月卡离场抬杆
                    if (UI.CR.PubVal.iAutoKZ && System.Convert.ToDecimal(lblbuckleMoney.Text.ToString()) == 0 && UI.CR.PubVal.iOutAutoOpenModel == 1)
                    {
                        // Fre/Mth cards with zero fee, iAutoKZ and iOutAutoOpenModel 1 build the
                        // same out model. Only the bShow0Open case sends it and returns; without
                        // bShow0Open the card falls through to the voice packet below.
                        UI.TCPInterface.S_C_CarOutModel model = new TCPInterface.S_C_CarOutModel();
                        //小车通道机流水号
                        model.FlowNumber = FlowNumber[modulus];

                        //临时读卡代码和出场是同一条线程处理，不会出现卡片已识别收费金额为0提示查卡（已修改）
                        model.ChargeMoney = 0;
                        model.IsEnableCloud = Model.PubVal.bCloudPark;
                        model.IsExistInRecord = true;
                        model.IsNeedCharge = false;
                        model.IsInternetConnect = UI.CR.CR.PingIpOrDomainName("14.215.177.39");
                        #region 读卡器和中央支付机对接，通道机LED显示信息
                        if (bShow0Open)
                        {
                            if (strShow0Type == "") strShow0Type = "线下现金";
                            if (!string.IsNullOrEmpty(strShow0Type))
                            {
                                int index = strShow0Type.LastIndexOf("支付");
                                if (index > 0) strShow0Type = strShow0Type.Remove(index);
                            }
                            //广播  一路顺风已现金支付
                            string strled = "";
                            strled = string.Format("一路顺风已{0}支付", strShow0Type);
                            strled = strled.PadRight(strled.Length + (12 - strled.Length) * 2, ' ');
                            strled += string.Format("{0}元", dShow0SFJE.ToString("0.00"));
                            CtrlLedShowCPH(strled, modulus);
                            //前台显示
                            //出口小车显示“临时车已缴费，一路顺风”;
                            string ledSdCPH = string.Format("已{0}支付{1}元", strShow0Type, dShow0SFJE.ToString("0.00")); //1  入口小车
                            WinFormAsyncModel async = new WinFormAsyncModel();
                            async.iFlag = 1;/*0表示入口小车、大车 1表示出口大车*/ async.strInPic = ledSdCPH; async.strOutPic = "";
                            WinFormAsync asynobj = new WinFormAsync(async);
                            asynobj.OpenHeater(new Action<string, string, string>(LoadImageGoCome));       //异步执行显示

                            model.IsHaveCenterCharge = true;
                            model.ChargeInfo = strled;

                            // Unlike the temporary path, this send sits inside the payment branch,
                            // and its log line carries the whole JSON instead of the flow number
                            // and charge text.
                            if (UI.CR.PubVal.ChannelMachineTcpServer != null && UI.CR.PubVal.ChannelMachineClients.Count > 0&&UI.CR.PubVal.ChannelMachineClients.ContainsKey(Model.PubVal.Channels[modulus].AndroidIP))
                            {
                                string str_json = JsonConvert.SerializeObject(model);
                                byte[] keysForCloud = Encoding.UTF8.GetBytes(str_json);
                                UI.TCPInterface.TCPPackage package = new TCPInterface.TCPPackage((TCPInterface.TCPCommandType)0xCF, (TCPInterface.DirectionType)0x1F, keysForCloud);
                                byte[] sendByteData = TCPInterface.TCPPackage.GetBytes(package);
                                UI.CR.PubVal.ChannelMachineTcpServer.Send(UI.CR.PubVal.ChannelMachineClients[Model.PubVal.Channels[modulus].AndroidIP], sendByteData, null);
                                string rawDataForCloud = UI.CR.CR.ByteArrayToString(sendByteData);
                                UI.CR.CR.SendReviceLog("发送到【" + UI.CR.PubVal.ChannelMachineClients[Model.PubVal.Channels[modulus].AndroidIP].TcpClient.Client.RemoteEndPoint.ToString() + "】出场数据 Data:" + rawDataForCloud, "RawData_");
                                UI.CR.CR.SendReviceLog("发送到【" + UI.CR.PubVal.ChannelMachineClients[Model.PubVal.Channels[modulus].AndroidIP].TcpClient.Client.RemoteEndPoint.ToString() + "】出场数据：流水编号 "+str_json, "ChannelMachine_");
                            }

                            //对接瑞博特进出场数据发送（月卡）
                            if (Model.PubVal.IsEnableRobot)
                            {
                                TimeSpan ts1 = Convert.ToDateTime(lbloutDateTime.Text) - Convert.ToDateTime(lblinDateTime.Text);
                                string strParkTime = ts1.Days + "天" + ts1.Hours + "小时" + ts1.Minutes + "分";      //停车时长
                                // The robot gets a charge of 0 and RemainDays as the raw YkDay
                                // value; the voice-path robot message further down sends the same
                                // value with "天" appended.
                                SendRobotData sendRobotData = new SendRobotData() { type = RobotType.rbt_out.ToString(), voiceType = 0, data = new { CarType = CardType[modulus], FCBID = "", VIPName = "", IsYkRule = false, CarNO = lblCarNo.Text, ParkTime = strParkTime, ChargeMoney = 0d, RemainDays = YkDay[modulus] } };
                                ReciveRobotData robotData = UI.CR.CR.SendMsgToRobot(iRobotHandle[modulus], sendRobotData);
                            }
                            return;
                        }
                        #endregion

                    }
                    // Same plate-keeping rule as the temporary exit above.
                    strPlateTalk = lblCarNo.Text;
                    if (!(strPlateTalk.Length == 7 && strPlateTalk != "0000000" && strPlateTalk != "6666666" && strPlateTalk != "8888888") || strPlateTalk == "京000000")
                        if (strPlateTalk.Length == 8 && (strPlateTalk.Substring(0, 2) == "WJ" || strPlateTalk.Substring(strPlateTalk.Length - 2, 2) == "应急")) { }
                        else
                        {
                            if (!UI.CR.CR.bIsXNCPH(strPlateTalk)) strPlateTalk = "";
                        }

                    // Sent only when plate or parking-space display is on. CYkDay becomes "FFFF"
                    // when it exceeds a positive iIDNoticeDay: with 7, "30" is hidden and "5" is
                    // shown. CYkDay must hold decimal digits here, or Convert.ToInt32 throws into
                    // the catch.
                    if (Model.PubVal.bCtrlShowPlate || Model.PubVal.bCtrlShowCW)
                    {
                        if (!Model.PubVal.bCtrlShowPlate) strPlateTalk = "FFFF";
                        if (System.Convert.ToInt32(CYkDay) > Model.PubVal.iIDNoticeDay && Model.PubVal.iIDNoticeDay > 0) CYkDay = "FFFF";
                        if (!Model.PubVal.bCtrlShowCW) strCardCW = "FFFF";

                        SedBll sslcl = new SedBll(Model.PubVal.Channels[modulus].sIP, 1007, 1005);
                        // The fields are remaining days, strCardCW and a fixed "FFFF", then the
                        // plate; in the temporary call the third field held the stay time.
                        string strSend1 = UI.CR.CR.LedSound_New(Model.PubVal.byteLSXY[Model.PubVal.iLSIndex, 3], CYkDay, strCardCW, "FFFF", strPlateTalk);

                        UI.CR.SendVoice.LoadLsNoX2010znykt(axznykt_1, Model.PubVal.Channels[modulus].iCtrlID, Model.PubVal.Channels[modulus].sIP, 61, Model.PubVal.byteLSXY[Model.PubVal.iLSIndex, 3], strSend1, m_nSerialHandle[modulus], Model.PubVal.Channels[modulus].iXieYi);

                        #region 对接瑞博特进出场数据发送
                        if (Model.PubVal.IsEnableRobot)
                        {
                            TimeSpan ts1 = Convert.ToDateTime(lbloutDateTime.Text) - Convert.ToDateTime(lblinDateTime.Text);
                            string strParkTime = ts1.Days + "天" + ts1.Hours + "小时" + ts1.Minutes + "分";      //停车时长
                            SendRobotData sendRobotData = new SendRobotData() { type = RobotType.rbt_out.ToString(), voiceType = 0, data = new { CarType = CardType[modulus], FCBID = "", VIPName = "", IsYkRule = false, CarNO = lblCarNo.Text, ParkTime = strParkTime, ChargeMoney = 0d, RemainDays = string.Format("{0}天", YkDay[modulus]) } };
                            ReciveRobotData robotData = UI.CR.CR.SendMsgToRobot(iRobotHandle[modulus], sendRobotData);
                        }
                        #endregion
                    }
                }//非现金卡处理
                else if (UI.CR.CR.GetCardType(lblcardModel.Text, 0).Substring(0, 3) == "Cnt")
                {
                }
                else if (UI.CR.CR.GetCardType(lblcardModel.Text, 0).Substring(0, 3) == "Str")
                {
                    // The same plate rule written as one condition: the plate is cleared only when
                    // it is not a plain 7-character plate, not an 8-character WJ/应急 plate and not
                    // accepted by bIsXNCPH.
                    strPlateTalk = lblCarNo.Text;
                    if ((strPlateTalk.Length != 7 || strPlateTalk == "0000000" || strPlateTalk == "6666666" || strPlateTalk == "8888888" || strPlateTalk == "京000000") && !(strPlateTalk.Length == 8 && (strPlateTalk.Substring(0, 2) == "WJ" || strPlateTalk.Substring(strPlateTalk.Length - 2, 2) == "应急")) && !UI.CR.CR.bIsXNCPH(strPlateTalk))
                        strPlateTalk = "";
                    // Runs only with plate or stay-time display on. CCzkMoney is the lblMoney
                    // balance scaled exactly like the fee, for example 100.0 ×10 = 1000 = "03E8".
                    if (Model.PubVal.bCtrlShowPlate || Model.PubVal.bCtrlShowStayTime)
                    {
                        if (Model.PubVal.iXsd == 1 || (Model.PubVal.iXsd == 0 && Model.PubVal.iChargeType == 3))
                        {
                            if (Model.PubVal.iChargeType == 3)
                            {
                                if (Model.PubVal.iXsdNum == 1)
                                {
                                    LskMoney = (System.Convert.ToInt32(System.Convert.ToDecimal(lblbuckleMoney.Text.ToString()) * 10)).ToString("X4");
                                    CCzkMoney = (System.Convert.ToInt32(System.Convert.ToDecimal(lblMoney.Text.ToString()) * 10)).ToString("X4");
                                }
                                else
                                {
                                    LskMoney = (System.Convert.ToInt32(System.Convert.ToDecimal(lblbuckleMoney.Text.ToString()) * 100)).ToString("X4");
                                    CCzkMoney = (System.Convert.ToInt32(System.Convert.ToDecimal(lblMoney.Text.ToString()) * 100)).ToString("X4");
                                }
                            }
                            else
                            {
                                LskMoney = (System.Convert.ToInt32(System.Convert.ToDecimal(lblbuckleMoney.Text.ToString()) * 10)).ToString("X4");
                                CCzkMoney = (System.Convert.ToInt32(System.Convert.ToDecimal(lblMoney.Text.ToString()) * 10)).ToString("X4");
                            }
                        }
                        else
                        {
                            LskMoney = (System.Convert.ToInt32(System.Convert.ToDecimal(lblbuckleMoney.Text.ToString()))).ToString("X4");
                            CCzkMoney = (System.Convert.ToInt32(System.Convert.ToDecimal(lblMoney.Text.ToString()))).ToString("X4");
                        }
                        TimeSpan ts1;
                        string sOutTime = lblinDateTime.Text.Substring(0, lblinDateTime.Text.Length - 2) + "00";
                        string sInTime = lbloutDateTime.Text.Substring(0, lbloutDateTime.Text.Length - 2) + "00";
                        ts1 = Convert.ToDateTime(sInTime) - Convert.ToDateTime(sOutTime);
                        // CYkDay is reused here for the stay time, in the same days/hours/minutes
                        // layout as strParkTime above, replacing any remaining-days value left in
                        // the field.
                        CYkDay = (ts1.Days).ToString("X4") + ts1.Hours.ToString("X2") + ts1.Minutes.ToString("00");
                        // The stay time is hidden when stay-time display is off, and the plate
                        // when plate display is off.
                        if (!Model.PubVal.bCtrlShowStayTime) CYkDay = "FFFF";
                        if (!Model.PubVal.bCtrlShowPlate) strPlateTalk = "FFFF";
                        SedBll sslcl = new SedBll(Model.PubVal.Channels[modulus].sIP, 1007, 1005);
                        // For stored-value cards the field order is balance, fee, stay time,
                        // plate.
                        string strSend1 = UI.CR.CR.LedSound_New(Model.PubVal.byteLSXY[Model.PubVal.iLSIndex, 5], CCzkMoney, LskMoney, CYkDay, strPlateTalk);
                        UI.CR.SendVoice.LoadLsNoX2010znykt(axznykt_1, Model.PubVal.Channels[modulus].iCtrlID, Model.PubVal.Channels[modulus].sIP, 61, Model.PubVal.byteLSXY[Model.PubVal.iLSIndex, 5], strSend1, m_nSerialHandle[modulus], Model.PubVal.Channels[modulus].iXieYi);

                        #region 对接瑞博特进出场数据发送
                        if (Model.PubVal.IsEnableRobot)
                        {
                            TimeSpan ts2 = Convert.ToDateTime(lbloutDateTime.Text) - Convert.ToDateTime(lblinDateTime.Text);
                            string strParkTime = ts2.Days + "天" + ts2.Hours + "小时" + ts2.Minutes + "分";      //停车时长
                            // This robot message sends a charge of 0 and no RemainDays.
                            SendRobotData sendRobotData = new SendRobotData() { type = RobotType.rbt_out.ToString(), voiceType = 0, data = new { CarType = CardType[modulus], FCBID = "", VIPName = "", IsYkRule = false, CarNO = lblCarNo.Text, ParkTime = strParkTime, ChargeMoney = 0d } };
                            ReciveRobotData robotData = UI.CR.CR.SendMsgToRobot(iRobotHandle[modulus], sendRobotData);
                        }
                        #endregion
                    }
                }
            }
            catch (Exception e)
            {
                // Only the message and stack trace are logged, under the "在线监控:Flag1hereopen" tag.
                // Nothing is rethrown, and commands already sent, including the barrier open,
                // stand.
                log.Add("在线监控:Flag1hereopen", e.Message + "\r\n" + e.StackTrace);
            }
        }
    }

}
