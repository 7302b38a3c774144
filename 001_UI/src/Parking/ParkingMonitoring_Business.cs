/*
 * Takes one plate read for one lane of the parking monitor form and decides what happens to it. It
 * drops repeated reads and handles maintenance mode, plateless vehicles, rejected and blacklisted
 * plates, and military or police plates. It then matches the plate against fixed-vehicle records
 * and in-park records. State for each lane lives in form arrays indexed by idzIint. The results go
 * into shared fields such as strRemberCPH, sDzScan, MyChepaiHao, AutoCPH and bReadAuto. The method
 * returns true only for lanes with open type 7, or type 8 with a pending card; every other path
 * returns false.
 */
using CCBRSA;
using DevComponents.DotNetBar.Controls;
using SYBEVAN;
using IrisSkin4;
using Model;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Drawing.Imaging;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using UI.TCPInterface;
using UI.CR;
using UI.Quene;
using WxPayAPI;
using PubVal = Model.PubVal;

namespace UI.Parking
{
    public partial class ParkingMonitoring : FormBase
    {
        /// <summary>
        /// idzIint indexes both PubVal.Channels and every per-lane array on the form, so it must be
        /// a valid channel index. strFile and strFileJpg are the picture paths for this read, and
        /// cph is the raw plate text from the camera. Any exception thrown inside, including from
        /// Substring on a short plate or Convert on bad data, is caught at the end, logged, shown
        /// on LblDisplay, and turned into a false return.
        /// </summary>
        private bool DZChePaiShiBieQ(int idzIint, string strFile, string strFileJpg, string cph)
        {
            try
            {
                // Only lanes 0 to 3 have a maintenance checkbox, so higher lanes skip this test. A
                // checked box logs the read, shows it, and returns before any
                // duplicate-suppression state is touched. Reads taken during maintenance therefore
                // never become the remembered plate used to filter later reads.
                if (idzIint < 4 && ckbOverhaulLiset[idzIint].Checked)
                {
                    log.Add("在线监控:DZChePaiShiBieQ（检修模式）", "车牌号:" + cph + "----检修模式--" + PubVal.Channels[idzIint].sInOutName);
                    LblDisplay.Text = "车道：" + PubVal.Channels[idzIint].sInOutName + "--检修模式:" + cph;
                    WinFormAsyncModel winFormAsyncModel = new WinFormAsyncModel();
                    winFormAsyncModel.iFlag = 1;
                    winFormAsyncModel.strInPic = "车道：" + PubVal.Channels[idzIint].sInOutName + "--检修模式:" + cph;
                    winFormAsyncModel.strOutPic = "";
                    WinFormAsync winFormAsync = new WinFormAsync(winFormAsyncModel);
                    winFormAsync.OpenHeater(LoadImageGoCome);
                    return false;
                }
                // These per-lane flags and the shared restart delay are reset before any duplicate
                // check. A read that is later dropped as a repeat still clears the visitor state,
                // the offline flag and ZdtStart.
                IsVisitorCar[idzIint] = false;
                sVisitorBusinessName[idzIint] = "";
                VisitorReson[idzIint] = "";
                iAutoRestartDelay = 0;
                bOffLine[idzIint] = false;
                ZdtStart = DateTime.Now;
                int iSame = 0;
                // With no remembered plate yet, the first read is stored as the reference (plate,
                // time, controller ID) and passes through without any filtering.
                if (strRemberCPH.Length == 0)
                {
                    strRemberCPH = cph;
                    timeCPH = DateTime.Now;
                    iRemberInOut = PubVal.Channels[idzIint].iCtrlID;
                }
                else
                {
                    // A read tagged with "Retry" has the tag stripped and skips every duplicate
                    // check. It also does not replace the remembered plate or time, so the next
                    // read is still compared against the read before the retry.
                    if (cph.Contains("Retry"))
                    {
                        cph = cph.Replace("Retry", "");
                    }
                    else
                    {
                        // Similarity is the count of positions 0 to 6 where both plates hold the
                        // same character. It is only computed when both plates have at least seven
                        // characters; otherwise iSame stays 0 and the read is treated as a
                        // different plate. Example: remembered "粤B12345" and new "粤B12346" match
                        // at six positions, and 6 > 3, so they count as the same vehicle.
                        if (cph != "" && cph.Length > 6 && strRemberCPH.Length > 6)
                        {
                            for (int i = 0; i < 7; i++)
                            {
                                if (cph.Substring(i, 1) == strRemberCPH.Substring(i, 1))
                                {
                                    iSame++;
                                }
                            }
                        }
                        if (iSame > 3)
                        {
                            // The same vehicle read by a different controller ID is dropped while
                            // the current time is within iSameCphDelay seconds of the remembered
                            // read. Example: with a delay of 10 and the last read 4 seconds ago,
                            // the read is dropped. Once the window has passed, this read becomes
                            // the new reference.
                            if (iRemberInOut != PubVal.Channels[idzIint].iCtrlID)
                            {
                                if (DateTime.Now < timeCPH.AddSeconds(Convert.ToDouble(UI.CR.PubVal.iSameCphDelay)))
                                {
                                    log.Add("在线监控:DZChePaiShiBieQ", "车牌号:" + cph + "在" + UI.CR.PubVal.iSameCphDelay.ToString() + "之内不处理4位以上相同车牌");
                                    return false;
                                }
                                strRemberCPH = cph;
                                timeCPH = DateTime.Now;
                                iRemberInOut = PubVal.Channels[idzIint].iCtrlID;
                            }
                            else
                            {
                                // The same vehicle on the same controller uses a fixed 3-second
                                // window instead of the configured delay. Setting
                                // IsNoDealSameLaneVehicle for the lane disables that window, so
                                // every same-lane repeat is accepted and becomes the new
                                // reference.
                                if (!IsNoDealSameLaneVehicle[idzIint] && DateTime.Now < timeCPH.AddSeconds(3))
                                {
                                    log.Add("在线监控:DZChePaiShiBieQ", "车牌号:" + cph + "在3秒之内不处理4位以上相同车牌(同车道)");
                                    return false;
                                }
                                strRemberCPH = cph;
                                timeCPH = DateTime.Now;
                                iRemberInOut = PubVal.Channels[idzIint].iCtrlID;
                            }
                        }
                        else
                        {
                            // A different plate on the same controller is dropped only when
                            // iPersonVideo is not 1, iNoSameCphDelay is positive, and the read
                            // falls inside that many seconds. A delay of 0 turns this filter off.
                            // Every read that passes overwrites the reference, so each window
                            // restarts from the latest accepted read.
                            if (PubVal.iPersonVideo != 1
                                && UI.CR.PubVal.iNoSameCphDelay > 0 && iRemberInOut == PubVal.Channels[idzIint].iCtrlID
                                && DateTime.Now < timeCPH.AddSeconds(UI.CR.PubVal.iNoSameCphDelay))
                            {
                                log.Add("在线监控:DZChePaiShiBieQ", "车牌号:" + cph + "在" + UI.CR.PubVal.iSameCphDelay.ToString() + "秒内,同一车道，不同车牌不处理");
                                return false;
                            }
                            else
                            {
                                strRemberCPH = cph;
                                timeCPH = DateTime.Now;
                                iRemberInOut = PubVal.Channels[idzIint].iCtrlID;
                            }
                        }
                    }
                }
                // The lane's picture paths are replaced only when a jpg path arrives. With an
                // empty strFileJpg, the paths from the lane's previous read stay in strReadPicFile
                // and strReadPicFileJpg. Later steps use those arrays for watermarks, admission
                // records and QR records.
                Files = "";
                if (strFileJpg != "")
                {
                    bReadPicAuto[idzIint] = true;
                    strReadPicFile[idzIint] = strFile;
                    strReadPicFileJpg[idzIint] = strFileJpg;
                }
                if (PubVal.bDetailLog)
                {
                    CR.CR.WriteToTxtFile(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss fff") + "****车牌号码：" + cph + "接收车牌---车道：" + idzIint.ToString());
                }
                // The reset is sent to the lane's TCP device for any non-empty text except
                // "66666666" on an entry lane. This runs before the plateless keywords are
                // cleared, so "无车牌" and similar reads also trigger it. It requires the server and
                // the client map to exist, the lane's AndroidIP to be a key in the map, and that
                // client to be connected.
                if (cph.Length > 0 && cph != "66666666")
                {
                    if (PubVal.Channels[idzIint].iInOut == (int)Model.InOut.Enter)
                    {
                        //向车道机发送复位指令
                        if (CR.PubVal.ChannelMachineTcpServer != null
                            && CR.PubVal.ChannelMachineClients != null
                            && CR.PubVal.ChannelMachineClients.ContainsKey(PubVal.Channels[idzIint].AndroidIP)
                            && CR.PubVal.ChannelMachineClients[PubVal.Channels[idzIint].AndroidIP].TcpClient.Connected)
                        {
                            // The flow number concatenates a millisecond timestamp (17 digits), a
                            // GUID in "N" format (32 hex characters with no hyphens), the parking
                            // number and the workstation number. This gives a distinct reset ID
                            // for each read.
                            CarInReset carInRestModel = new CarInReset
                            {
                                FlowNumber = DateTime.Now.ToString("yyyyMMddHHmmssfff") + Guid.NewGuid().ToString("N") + PubVal.iParkingNo + PubVal.iWorkstationNo,
                            };
                            // The model is serialized to JSON, encoded as UTF-8, wrapped in a
                            // CarInReset package with Enter_Event direction, and then flattened to
                            // bytes. The same bytes that are sent are rendered by
                            // ByteArrayToString for the raw log, while a second log records only
                            // the flow number with the device's remote endpoint.
                            var strJson = JsonConvert.SerializeObject(carInRestModel);
                            byte[] CarInData = Encoding.UTF8.GetBytes(strJson);
                            TCPPackage package = new TCPPackage(TCPCommandType.CarInReset, DirectionType.Enter_Event, CarInData);
                            byte[] packageBytes = TCPPackage.GetBytes(package);
                            CR.PubVal.ChannelMachineTcpServer.Send(CR.PubVal.ChannelMachineClients[PubVal.Channels[idzIint].AndroidIP], packageBytes, null);
                            string sData = CR.CR.ByteArrayToString(packageBytes);
                            CR.CR.SendReviceLog("发送到【" + CR.PubVal.ChannelMachineClients[PubVal.Channels[idzIint].AndroidIP].TcpClient.Client.RemoteEndPoint.ToString() + "】复位数据 Data:" + sData, "RawData_");
                            CR.CR.SendReviceLog("发送到【" + CR.PubVal.ChannelMachineClients[PubVal.Channels[idzIint].AndroidIP].TcpClient.Client.RemoteEndPoint.ToString() + "】复位数据:  流水单号:" + carInRestModel.FlowNumber, "ChannelMachine_");
                        }
                    }
                }
                // Plateless keywords clear cph. Every branch below that does not return falls
                // through to the "无车牌" display at the end.
                if (cph.Contains("_无_") || cph == "无车牌" || cph == "未知" || cph == "无牌车")
                {
                    // Clearing cph here is what sends every plateless branch that does not return
                    // down to the final "无车牌" display. The four branches below are chosen by lane
                    // direction (iInOut 0 or 1) and by bNoCPHAutoKZ. Lanes with any other iInOut
                    // value fall straight through.
                    cph = "";
                    //自动抬杆
                    if (PubVal.Channels[idzIint].iInOut == 0 && CR.PubVal.bNoCPHAutoKZ)
                    {
                        // For an entry lane with automatic handling, an admission record is
                        // written straight away. The card number comes from GetAutoCPHCardNO for
                        // the lane's controller, the card type is the temporary "TmpA", and the
                        // fee is zero. InTime is cut to the minute through a string round trip, so
                        // a read at 10:42:37 is stored as 10:42:00.
                        AdmissionModel wC = new AdmissionModel
                        {
                            CardNO = CR.CR.GetAutoCPHCardNO(PubVal.Channels[idzIint].iCtrlID),
                            CPH = "",
                            CardType = "TmpA",
                            InTime = Convert.ToDateTime(DateTime.Now.ToString("yyyy-MM-dd HH:mm:00")),
                            OutTime = DateTime.Now,
                            InGateName = PubVal.Channels[idzIint].sInOutName,
                            InOperator = PubVal.sUserName,
                            InOperatorCard = PubVal.sUserCard,
                            OutOperatorCard = "",
                            OutOperator = "",
                        };
                        wC.SFJE = 0;
                        wC.SFTime = DateTime.Now;
                        wC.OvertimeSFTime = DateTime.Now;
                        wC.InOut = PubVal.Channels[idzIint].iInOut;
                        wC.BigSmall = PubVal.Channels[idzIint].iBigSmall;
                        wC.InUser = "";
                        wC.OutUser = "";
                        // The watermark is added only when iCarPosLed is 0 and the file named by
                        // the shared FilesJpg field does not exist. The plate text for the stamp
                        // is taken from the lane's text box, where lanes 4 and above map back onto
                        // boxes 0 to 3.
                        if (PubVal.iCarPosLed == 0)
                        {
                            if (!System.IO.File.Exists(FilesJpg))
                            {
                                CR.CR.AddShuiYin(strReadPicFile[idzIint], strReadPicFileJpg[idzIint], PubVal.Channels[idzIint].sInOutName, txtCPHList[idzIint >= 4 ? idzIint - 4 : idzIint].Text, CardNoNo[idzIint], modulus);
                            }
                        }
                        wC.InPic = strReadPicFileJpg[idzIint];

                        // A failure inside AddAdmission_New is discarded on purpose, so the voice
                        // prompt and the gate opening below still happen even when the record is
                        // not stored.
                        try
                        {
                            wC.SFOperatorCard = "无牌车";
                            bll.AddAdmission_New(wC, 20);
                        }
                        catch (Exception)
                        {

                        }
                        // The voice prompt is loaded first, and then the open command is sent with
                        // the lane's controller ID, IP, protocol and handle. The label is set
                        // through Invoke so that the form's own thread performs the update.
                        SendVoice.VoiceLoad(axznykt_1, PubVal.Channels[idzIint].iCtrlID, PubVal.Channels[idzIint].sIP, "42", m_nSerialHandle[idzIint], PubVal.Channels[idzIint].iXieYi);
                        SendVoice.SendOpen(axznykt_1, PubVal.Channels[idzIint].iCtrlID, PubVal.Channels[idzIint].sIP, 12, 5, m_hLPRClient[idzIint], PubVal.Channels[idzIint].iXieYi);
                        this.Invoke(new EventHandler(delegate
                        {
                            LblDisplay.Text = "无牌车自动入场";
                        }));
                        return false;
                    }
                    else if (PubVal.Channels[idzIint].iInOut == 0 && !CR.PubVal.bNoCPHAutoKZ)
                    {
                        //入口
                        if (PubVal.bCouldWxScan)
                        {
                            // Only full-lot light modes 2 and 5 block plateless entry. The lot
                            // counts as full when the remaining-count label parses to less than 1
                            // and bFullComfirmOpen is off. The label text goes through
                            // Convert.ToInt32, so non-numeric text throws into the outer handler
                            // instead of being treated as full.
                            if ((PubVal.iFullLight == 5 || PubVal.iFullLight == 2) && Convert.ToInt32(lblRemainCar.Text) < 1 && !PubVal.bFullComfirmOpen)
                            {
                                WinFormAsyncModel winFormAsyncModel = new WinFormAsyncModel();
                                winFormAsyncModel.iFlag = 1;
                                winFormAsyncModel.strInPic = "车位已满！";
                                winFormAsyncModel.strOutPic = "";
                                WinFormAsync winFormAsync = new WinFormAsync(winFormAsyncModel);
                                winFormAsync.OpenHeater(LoadImageGoCome);
                                SendVoice.SendCommand(axznykt_1, PubVal.Channels[idzIint].iCtrlID, PubVal.Channels[idzIint].sIP, 0x82, PubVal.iFullLight, m_nSerialHandle[idzIint], PubVal.Channels[idzIint].iXieYi);
                                return false;
                            }
                            // The order number has the form "yyyyMMddHHmmssfff-<auto card
                            // number>". The same value is stored through addzh_Estenter and
                            // embedded in the scan URL, which ties the scanned page to the stored
                            // pending entry. The entry time is recorded to the minute, like the
                            // automatic-entry path.
                            string orderNo = DateTime.Now.ToString("yyyyMMddHHmmssfff") + "-" + CR.CR.GetAutoCPHCardNO(PubVal.Channels[idzIint].iCtrlID);
                            bll.addzh_Estenter(orderNo, CR.CR.GetAutoCPHCardNO(PubVal.Channels[idzIint].iCtrlID), "3651", DateTime.Now.ToString("yyyy-MM-dd HH:mm:00"), PubVal.Channels[idzIint].sInOutName, strReadPicFileJpg[idzIint]);
                            // LCD lanes receive a code built from the lane's LcdAddress together
                            // with an LED sound string, instead of the order URL. Because of this,
                            // the order number reaches the LCD display only through the stored
                            // record.
                            if (PubVal.bIsLCD)
                            {
                                string s = PubVal.Channels[idzIint].LcdAddress;
                                string sm = CR.CR.SMUrl_New(s, CR.PubVal.bSMPaymentOrderFlag.ToString("X2"));
                                string sz = CR.CR.LedSound_New(PubVal.byteLSXY[PubVal.iLSIndex, 1], "FFFF", "FFFF", "FFFF", "FFFF");
                                SendVoice.LoadLsNoX2010znyktSM(null, PubVal.Channels[idzIint].iCtrlID, PubVal.Channels[idzIint].sIP, 0x3D, 36, sz, sm, m_nSerialHandle[idzIint], PubVal.Channels[idzIint].iXieYi);
                                log.Add("无牌车出场", "LED发送车道码");
                            }
                            else
                            {
                                string url = PubVal.WxSiteDomain + "/dwz?est=ent";
                                url = url + "&orderno=" + orderNo;
                                url += "&ctlno=" + PubVal.Channels[idzIint].iOpenID;
                                string sv = "无牌车请微信扫描二维码入场";
                                //获取Key
                                string Key = HttpHelper.md5_Encode(url + "znykt");

                                // The key is computed over the raw URL before any escaping. When
                                // the lane has a device address and bIsShowScreen is off, "&" and
                                // "?" are escaped so that the whole scan URL stays inside one
                                // UrlStr value. For example, "…/dwz?est=ent&orderno=…" becomes
                                // "…/dwz%3Fest=ent%26orderno=…". Without the escaping, orderno and
                                // ctlno would split off as separate parameters of the device
                                // request.
                                if (!PubVal.bIsShowScreen && PubVal.Channels[idzIint].AndroidIP != null && PubVal.Channels[idzIint].AndroidIP.Length > 0)
                                {
                                    url = url.Replace("&", "%26").Replace("?", "%3F");
                                    HttpHelper.HttpGet("UnlicensedCarEnter?UrlStr=" + url + "&VoiceStr=" + sv + "&Key=" + Key, PubVal.Channels[idzIint].AndroidIP);
                                }
                                else
                                {
                                    string ss = CR.CR.WxSMUrl(url, CR.PubVal.bSMPaymentOrderFlag.ToString("X2"));
                                    SendVoice.LoadLsNoX2010znyktInOutSM(null, PubVal.Channels[idzIint].iCtrlID, PubVal.Channels[idzIint].sIP, 0x3D, 32, ss, m_nSerialHandle[idzIint], PubVal.Channels[idzIint].iXieYi);
                                }
                            }

                            // This flag and its timestamp let the plate branch below clear the
                            // displayed QR code when a real plate arrives within 5 seconds. Only
                            // the entry scan path sets them; the exit scan path does not.
                            IsExistNoPlateQRCode = true;
                            dtClearQRCodeTime = DateTime.Now;

                            SendCustomVoice("无牌车请微信扫描二维码入场", idzIint);

                            // When bCouldWxScan is off, neither plateless scan branch returns. The
                            // read then falls through to the "无车牌" label at the end, and the gate
                            // is not opened.
                            return false;
                        }
                    }
                    else if (PubVal.Channels[idzIint].iInOut == 1 && !CR.PubVal.bNoCPHAutoKZ)
                    {
                        //出口
                        if (PubVal.bCouldWxScan)
                        {
                            // The exit scan path works like the entry one, with these differences:
                            // it stores through addzh_Estout, which also takes the lane's iOpenID;
                            // it has no full-lot check; it names the URL parameters CtlNo and
                            // OrderNo instead of ctlno and orderno; and its LCD variant sends only
                            // the address code, with no sound string.
                            string orderNo = DateTime.Now.ToString("yyyyMMddHHmmssfff") + "-" + CR.CR.GetAutoCPHCardNO(PubVal.Channels[idzIint].iCtrlID);
                            bll.addzh_Estout(orderNo, CR.CR.GetAutoCPHCardNO(PubVal.Channels[idzIint].iCtrlID), "3651", DateTime.Now.ToString("yyyy-MM-dd HH:mm:00"), PubVal.Channels[idzIint].iOpenID, PubVal.Channels[idzIint].sInOutName, strReadPicFileJpg[idzIint]);
                            if (PubVal.bIsLCD)
                            {
                                string s = PubVal.Channels[idzIint].LcdAddress;
                                string sm = CR.CR.SMUrl_New(s, CR.PubVal.bSMPaymentOrderFlag.ToString("X2"));
                                SendVoice.LoadLsNoX2010znyktInOutSM(null, PubVal.Channels[idzIint].iCtrlID, PubVal.Channels[idzIint].sIP, 0x3D, 36, sm, m_nSerialHandle[idzIint], PubVal.Channels[idzIint].iXieYi);
                                log.Add("无牌车出场", "LED发送车道码");
                            }
                            else
                            {
                                string url1 = PubVal.WxSiteDomain + "/dwz?est=out";
                                url1 = url1 + "&CtlNo=" + PubVal.Channels[idzIint].iOpenID + "&OrderNo=" + orderNo;
                                string sv = "无牌车请微信扫描二维码出场";
                                //获取Key
                                string Key = HttpHelper.md5_Encode(url1 + "znykt");

                                // The same escaping as on entry keeps the exit URL in a single
                                // UrlStr value. The key is again computed over the unescaped URL,
                                // and the request is sent to the UnlicensedCarOut endpoint on the
                                // lane's device.
                                if (!PubVal.bIsShowScreen && PubVal.Channels[idzIint].AndroidIP != null && PubVal.Channels[idzIint].AndroidIP.Length > 0)
                                {
                                    url1 = url1.Replace("&", "%26").Replace("?", "%3F");
                                    HttpHelper.HttpGet("UnlicensedCarOut?UrlStr=" + url1 + "&VoiceStr=" + sv + "&Key=" + Key, PubVal.Channels[idzIint].AndroidIP);
                                }
                                else
                                {
                                    string s1 = CR.CR.WxSMUrl(url1, CR.PubVal.bSMPaymentOrderFlag.ToString("X2"));
                                    SendVoice.LoadLsNoX2010znyktInOutSM(null, PubVal.Channels[idzIint].iCtrlID, PubVal.Channels[idzIint].sIP, 0x3D, 32, s1, m_nSerialHandle[idzIint], PubVal.Channels[idzIint].iXieYi);
                                }
                            }

                            SendCustomVoice("无牌车请微信扫描二维码出场", idzIint);

                            return false;
                        }
                    }
                    else if (PubVal.Channels[idzIint].iInOut == 1 && CR.PubVal.bNoCPHAutoKZ)
                    {
                        // For an exit lane with automatic handling, a ParkingOutNoCPH window is
                        // opened on the form's thread. It receives the lane picture, the lane
                        // index, the RefreshInOut callback, the TCP server, the client map and the
                        // lane's robot handle. That window continues the exit, and this method
                        // returns false.
                        this.Invoke(new EventHandler(delegate
                        {
                            ParkingOutNoCPH m_ParkingDisplay2 = new ParkingOutNoCPH(strReadPicFileJpg[idzIint], idzIint, RefreshInOut, CR.PubVal.ChannelMachineTcpServer, CR.PubVal.ChannelMachineClients, iRobotHandle[idzIint]);
                            m_ParkingDisplay2.Show();
                        }));
                        cph = "";
                        return false;
                    }
                }
                if (cph != "")
                {
                    // The letter O is replaced by the digit zero everywhere before any lookup, so
                    // "粤BO1234" is matched as "粤B01234". Every database query below sees the
                    // corrected text.
                    cph = cph.Replace("O", "0");
                    DataSet ds1;
                    // If a plateless QR code was shown less than 5 seconds ago, a real plate
                    // clears it. The lane device gets an AdPlayback request whose key is built
                    // over the fixed string only, and LED lanes get an empty URL code. Older QR
                    // codes are left on screen, but the flag is cleared in both cases.
                    if (IsExistNoPlateQRCode && (DateTime.Now - dtClearQRCodeTime).TotalSeconds <= 5)
                    {
                        if (!PubVal.bIsShowScreen && PubVal.Channels[idzIint].AndroidIP != null && PubVal.Channels[idzIint].AndroidIP.Length > 0)
                        {
                            //获取Key
                            string Key = HttpHelper.md5_Encode("znykt");
                            HttpHelper.HttpGet("AdPlayback?Key=" + Key, PubVal.Channels[idzIint].AndroidIP);
                        }
                        else
                        {
                            string sl = CR.CR.LedSound_New(PubVal.byteLSXY[PubVal.iLSIndex, 1], "FFFF", "FFFF", "FFFF", "FFFF");
                            string wxUrl = "";
                            string sm = CR.CR.SMUrlConvertX2(wxUrl, CR.PubVal.bSMPaymentOrderFlag.ToString("X2"));
                            SendVoice.LoadLsNoX2010znyktSM(null, PubVal.Channels[idzIint].iCtrlID, PubVal.Channels[idzIint].sIP, 0x3D, 34, sl, sm, m_nSerialHandle[idzIint], PubVal.Channels[idzIint].iXieYi);
                        }
                        IsExistNoPlateQRCode = false;
                    }
                    else
                    {
                        IsExistNoPlateQRCode = false;
                    }

                    // Rejection and remapping apply only when bSpecilCPH is set. Both rejection
                    // tests depend on the single bCphAllEn switch. Each rejection logs the plate,
                    // optionally records a monitoring-center event typed by lane direction,
                    // optionally tells the robot, and returns false.
                    if (PubVal.bSpecilCPH && cph != "66666666")
                    {
                        if (PubVal.bCphAllEn)
                        {
                            if (CR.CR.IsCphAllEn(cph))
                            {
                                log.Add("在线监控", "非法车牌：车牌【" + cph + "】不处理");

                                //向监控中心发送事件
                                if (PubVal.IsMonitoringCenterEnable)
                                {
                                    EventRecordModel record = new EventRecordModel
                                    {
                                        eventContent = string.Format("非法车牌{0}：全字母车牌不处理", cph),
                                        eventLaneNo = PubVal.Channels[idzIint].iCtrlID,
                                        eventLaneName = PubVal.Channels[idzIint].sInOutName,
                                        eventSource = PubVal.sLocalPC,
                                        eventType = PubVal.Channels[idzIint].iInOut == (int)Model.InOut.Enter ? EventType.StartAgain.ToString() : EventType.ExitAgain.ToString()
                                    };
                                    eventBLL.AddEventRecord(record);
                                }
                                //机器人
                                if (PubVal.IsEnableRobot)
                                {
                                    var RobotData = new SendRobotData
                                    {
                                        type = PubVal.Channels[idzIint].iInOut == (int)Model.InOut.Enter ? RobotType.Enter.ToString() : RobotType.ExitEnd.ToString(),
                                        voiceType = (int)VoiceType.NoRemmber,
                                        msg = "非法车牌：车牌【" + cph + "】不处理",
                                        data = new { },
                                    };
                                    var receData = CR.CR.SendMsgToRobot(iRobotHandle[idzIint], RobotData);
                                }
                                return false;
                            }
                        }
                        if (PubVal.bCphAllEn)
                        {
                            // The second rejection, for plates whose characters CR.CR.IsCphAllSame
                            // reports as all identical, is also gated by bCphAllEn. Turning that
                            // switch off therefore disables both the all-letters test and the
                            // all-same test together.
                            if (CR.CR.IsCphAllSame(cph))
                            {
                                log.Add("在线监控", "非法车牌：车牌【" + cph + "】不处理");
                                //向监控中心发送事件
                                if (PubVal.IsMonitoringCenterEnable)
                                {
                                    EventRecordModel record = new EventRecordModel
                                    {
                                        eventContent = string.Format("非法车牌{0}：字符全一样车牌不处理", cph),
                                        eventLaneNo = PubVal.Channels[idzIint].iCtrlID,
                                        eventLaneName = PubVal.Channels[idzIint].sInOutName,
                                        eventSource = PubVal.sLocalPC,
                                        eventType = PubVal.Channels[idzIint].iInOut == (int)Model.InOut.Enter ? EventType.StartAgain.ToString() : EventType.ExitAgain.ToString()
                                    };
                                    eventBLL.AddEventRecord(record);
                                }
                                //机器人
                                if (PubVal.IsEnableRobot)
                                {
                                    var RobotData = new SendRobotData
                                    {
                                        type = PubVal.Channels[idzIint].iInOut == (int)Model.InOut.Enter ? RobotType.Enter.ToString() : RobotType.ExitEnd.ToString(),
                                        voiceType = (int)VoiceType.NoRemmber,
                                        msg = "非法车牌：车牌【" + cph + "】不处理",
                                        data = new { },
                                    };
                                    var receData = CR.CR.SendMsgToRobot(iRobotHandle[idzIint], RobotData);
                                }
                                return false;
                            }
                        }
                        //检查车牌是否是特殊车牌
                        string strRealcph = bll.SearchSpecialCPH(cph);
                        // An empty result from SearchSpecialCPH means no remapping. A non-empty
                        // result replaces cph, so the blacklist check, the fixed-vehicle lookups
                        // and the in-park lookups all use the mapped plate instead of the camera
                        // text.
                        if (strRealcph != "")
                        {
                            log.Add("在线监控", "特殊车牌处理：" + cph + " 处理为 " + strRealcph);
                            //向监控中心发送事件
                            if (PubVal.IsMonitoringCenterEnable)
                            {
                                EventRecordModel record = new EventRecordModel
                                {
                                    eventContent = string.Format("特殊车牌{0}处理为{1}", cph, strRealcph),
                                    eventLaneNo = PubVal.Channels[idzIint].iCtrlID,
                                    eventLaneName = PubVal.Channels[idzIint].sInOutName,
                                    eventSource = PubVal.sLocalPC,
                                    eventType = EventType.SpecialCarHandle.ToString()
                                };
                                eventBLL.AddEventRecord(record);
                            }
                            cph = strRealcph;
                        }
                    }
                    //黑名单
                    DataTable dtBlack = bll.SelectBlacklist(cph);
                    // Any blacklist row stops processing. The reason comes from the first row
                    // only. The popup, the voice prompt, the event record and the robot notice are
                    // all sent before the method returns false, and the gate is never opened.
                    if (dtBlack.Rows.Count > 0)
                    {
                        this.Invoke(new EventHandler(delegate
                        {
                            LblDisplay.Text = "黑名单车辆";
                            WinFormAsyncModel winFormAsyncModel = new WinFormAsyncModel();
                            winFormAsyncModel.iFlag = 1;
                            winFormAsyncModel.strInPic = cph + "：" + dtBlack.Rows[0]["Reason"].ToString();
                            winFormAsyncModel.strOutPic = "";
                            WinFormAsync winFormAsync = new WinFormAsync(winFormAsyncModel);
                            winFormAsync.OpenHeater(LoadImageGoCome);
                        }));
                        string sound = "";
                        // The voice string is the plate in the controller's character encoding
                        // from GetChineseCPH, followed by one of two fixed suffixes picked by lane
                        // direction. Entry lanes are those with iInOut 0; every other value takes
                        // the second suffix.
                        if (PubVal.Channels[idzIint].iInOut == 0)
                        {
                            sound = CR.CR.GetChineseCPH(cph) + "D2AF";
                        }
                        else
                        {
                            sound = CR.CR.GetChineseCPH(cph) + "D4AF";
                        }
                        SendVioce(sound, idzIint);
                        //向监控中心发送事件
                        if (PubVal.IsMonitoringCenterEnable)
                        {
                            EventRecordModel record = new EventRecordModel
                            {
                                eventContent = string.Format("黑名单车辆{0}：{1}", cph, dtBlack.Rows[0]["Reason"].ToString()),
                                eventLaneNo = PubVal.Channels[idzIint].iCtrlID,
                                eventLaneName = PubVal.Channels[idzIint].sInOutName,
                                eventSource = PubVal.sLocalPC,
                                eventType = PubVal.Channels[idzIint].iInOut == (int)Model.InOut.Enter ? EventType.StartAgain.ToString() : EventType.ExitAgain.ToString()
                            };
                            eventBLL.AddEventRecord(record);
                        }
                        //机器人
                        if (PubVal.IsEnableRobot)
                        {
                            var RobotData = new SendRobotData
                            {
                                type = PubVal.Channels[idzIint].iInOut == (int)Model.InOut.Enter ? RobotType.Enter.ToString() : RobotType.ExitEnd.ToString(),
                                voiceType = (int)VoiceType.NoRemmber,
                                data = new { },
                                msg = "",
                            };
                            var receData = CR.CR.SendMsgToRobot(iRobotHandle[idzIint], RobotData);
                        }
                        return false;
                    }
                    if (PubVal.Channels[idzIint].iInOut == 1)
                    {
                        //出口检查二维码对应车辆是否弹出窗口
                        bool isFind = false;
                        // strCph is the key used for the charge-window checks. It is the plate
                        // itself unless the read is "66666666" with a QR code pending. In that
                        // case the last 8 characters of cQRCode are used, provided the code
                        // contains "-" and is longer than 8 characters. Example: "X-ABCDEFGH"
                        // gives "ABCDEFGH".
                        string strCph = cph;
                        //logic:如果车牌是66666666且队列缓存中存在二维码车牌，则收费员点账会触发走这里   判读队列。当在其他岗亭收费后。同二维码的车辆全部在出口队列移除
                        if (!string.IsNullOrEmpty(cQRCode) && cph == "66666666")
                        {
                            if (cQRCode.Contains("-") && cQRCode.Length > 8)
                            {
                                strCph = cQRCode.Substring(cQRCode.Length - 8);
                            }
                        }
                        // The check against other stations runs only when
                        // iNoOutSameCarNoInDiffStaion is 1. A hit from SelectPreAppearanceInfo
                        // means another booth already has this vehicle's exit pending. The lane is
                        // then told of a repeated exit and processing stops.
                        if (PubVal.iNoOutSameCarNoInDiffStaion == 1 && bll.SelectPreAppearanceInfo(strCph))
                        {
                            isFind = true;
                        }
                        if (isFind)
                        {
                            this.Invoke(new EventHandler(delegate
                            {
                                SendVioce("D4", idzIint);
                                WinFormAsyncModel winFormAsyncModel = new WinFormAsyncModel();
                                winFormAsyncModel.iFlag = 1;
                                if (cph != "66666666")
                                {
                                    winFormAsyncModel.strInPic = cph + "：已在其他岗亭弹出收费窗口！";
                                }
                                else
                                {
                                    winFormAsyncModel.strInPic = "小票二维码无效！";
                                }
                                winFormAsyncModel.strOutPic = "";
                                WinFormAsync winFormAsync = new WinFormAsync(winFormAsyncModel);
                                winFormAsync.OpenHeater(LoadImageGoCome);
                                log.Add("在线监控:DZChePaiShiBieQ", "车牌号:" + cph + "：已弹出收费窗口,请确认!");
                            }));
                            // The lane device is notified with a CarOut package that carries the
                            // lane's current FlowNumber and the value 1. This happens only if the
                            // client map has a live, connected entry for the lane's AndroidIP.
                            if (CR.PubVal.ChannelMachineClients != null && PubVal.Channels[idzIint].AndroidIP.Length > 0
                  && CR.PubVal.ChannelMachineClients.ContainsKey(PubVal.Channels[idzIint].AndroidIP)
                  && CR.PubVal.ChannelMachineClients[PubVal.Channels[idzIint].AndroidIP] != null
                  && CR.PubVal.ChannelMachineClients[PubVal.Channels[idzIint].AndroidIP].TcpClient.Connected)
                            {
                                var str = JsonConvert.SerializeObject(new YingShi_uIn<string, int>(FlowNumber[idzIint], 1));
                                byte[] outData = Encoding.UTF8.GetBytes(str);
                                TCPPackage package = new TCPPackage(TCPCommandType.CarOut, DirectionType.Enter_Event, outData);
                                byte[] packageBytes = TCPPackage.GetBytes(package);
                                CR.PubVal.ChannelMachineTcpServer.Send(CR.PubVal.ChannelMachineClients[PubVal.Channels[idzIint].AndroidIP], packageBytes, null);
                                CR.CR.SendReviceLog("发送到【" + CR.PubVal.ChannelMachineClients[PubVal.Channels[idzIint].AndroidIP].TcpClient.Client.RemoteEndPoint.ToString() + "】重复出场：" + str, "SendReice_");
                            }
                            if (PubVal.IsEnableRobot && iRobotHandle[idzIint] > 0)
                            {
                                SendRobotData SendData = new SendRobotData();
                                // The robot result depends on how the read arrived. A "66666666"
                                // read reports QRCodeNotFind under the QR-scan type, and any other
                                // plate reports Refind under the exit type. Nothing is sent unless
                                // the lane has a positive robot handle.
                                if (cph == "66666666")
                                {
                                    SendData.type = RobotType.QRCodeScan.ToString();
                                    SendData.resultCode = (int)UIMResultCode.QRCodeNotFind;
                                }
                                else
                                {
                                    SendData.type = RobotType.ExitEnd.ToString();
                                    SendData.resultCode = (int)UIMResultCode.Refind;
                                }
                                var receData = CR.CR.SendMsgToRobot(iRobotHandle[idzIint], SendData);
                            }

                            return false;
                        }
                        else
                        {
                            //从本地缓存检查车牌是否已经
                            if (CR.PubVal.DicChargeFormCache.TryGetValue(strCph, out IntPtr WindowHandle))
                            {
                                // If this booth already has a charge window for strCph, and that
                                // window is still open, not disposed and has a created handle, the
                                // read is forwarded to it and not processed again here. A cached
                                // handle with no matching live form is ignored, and the normal
                                // lookup continues.
                                foreach (Form openForm in Application.OpenForms)
                                {
                                    if (openForm.Handle == WindowHandle && !openForm.IsDisposed && openForm.IsHandleCreated)
                                    {
                                        ModelNode modelNode = new ModelNode
                                        {
                                            iDzIndex = idzIint,
                                            strCPH = cph,
                                            strFile = strFile,
                                            strFileJpg = strFileJpg,
                                            FlowNumber = FlowNumber[idzIint],
                                            strQRCode = cQRCode,
                                        };
                                        // The ModelNode is kept alive by a GCHandle and sent as
                                        // the message's wParam, with 1 as lParam. This method does
                                        // not free the handle, so the receiving form's handler
                                        // must recover the object with GCHandle.FromIntPtr and
                                        // free it. Otherwise the node is never collected.
                                        GCHandle dataHandle = GCHandle.Alloc(modelNode);
                                        IntPtr ptr = GCHandle.ToIntPtr(dataHandle);

                                        SendMessage(WindowHandle, (int)CGuid.CarOutRepet, (int)ptr, 1);
                                        return false;
                                    }
                                }
                            }
                            //查询数据库是否已经存在该车辆
                            DataTable dt = bll.SelectCarIn(strCph, 0);
                            // For a QR read, an empty in-park result for the key taken from the
                            // code ends processing with a QRCodeNotFind robot message. This
                            // happens only when the robot is enabled with a positive handle;
                            // otherwise the read continues to the lookups below.
                            if (!string.IsNullOrEmpty(cQRCode) && cph == "66666666")
                            {
                                if (dt.Rows.Count <= 0 && PubVal.IsEnableRobot && iRobotHandle[idzIint] > 0)
                                {
                                    SendRobotData SendData = new SendRobotData();
                                    SendData.type = RobotType.QRCodeScan.ToString();
                                    SendData.resultCode = (int)UIMResultCode.QRCodeNotFind;
                                    CR.CR.SendMsgToRobot(iRobotHandle[idzIint], SendData);
                                    return false;
                                }
                            }
                        }
                    }
                    //检查是否特殊车辆,白名单不做模糊查询
                    if (PubVal.bFullWordMatch && bll.SelectSpecialCPH(5, cph).Rows.Count > 0)
                    {
                        // A plate that appears in the type-5 special list while bFullWordMatch is
                        // on is looked up by exact match only. Fuzzy matching could otherwise
                        // attach a listed vehicle to a similar plate.
                        ds1 = bll.SelectFaXingDS(cph);
                    }
                    else
                    {
                        // The fuzzy lookup starts with the argument 6 and widens to 5, then 4,
                        // only while nothing is found and iAutoPlateDBJD allows it. With
                        // iAutoPlateDBJD 0, all three are tried. With 1, only 6 and 5 are tried.
                        // With 2 or more, only 6 is tried.
                        ds1 = bll.SelectFxCPH(cph, 6, "Mth", "Fre", "Str");

                        if (ds1.Tables[0].Rows.Count == 0 && CR.PubVal.iAutoPlateDBJD < 2)
                        {
                            ds1 = bll.SelectFxCPH(cph, 5, "Mth", "Fre", "Str");
                            if (ds1.Tables[0].Rows.Count == 0 && CR.PubVal.iAutoPlateDBJD < 1)
                                ds1 = bll.SelectFxCPH(cph, 4, "Mth", "Fre", "Str");
                        }
                    }
                    if (ds1.Tables[0].Rows.Count > 0)
                    {
                        if (PubVal.bDetailLog)
                        {
                            CR.CR.WriteToTxtFile(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss fff") + "****车牌号码：" + cph + "接收车牌车牌为月租车---车道：" + idzIint.ToString());
                        }
                        bIsMoth[idzIint] = true;
                        string strCardNO = ds1.Tables[0].Rows[0]["CardNO"].ToString();
                        // A five-character card number is parsed as decimal and written as eight
                        // hex digits after the "C0000000" prefix. For example, "12345" becomes
                        // "00003039". Other card numbers are inserted unchanged after "D0000000".
                        // Both forms end with the same fixed trailer in sDzScan.
                        if (strCardNO.Length == 5)
                        {
                            string hex = Convert.ToInt32(strCardNO).ToString("X8");
                            sDzScan = "C0000000" + hex + "3F3524174100352417410000000000388888880000DFFF013F";
                        }
                        else
                        {
                            sDzScan = "D0000000" + strCardNO + "3F3524174100352417410000000000388888880000DFFF013F";
                        }
                        // A fixed-vehicle match leaves AutoCPH empty and stores the database
                        // plate, not the camera text, in ReadAutoCPH and MyChepaiHao. It then
                        // continues to the lane-type checks at the end instead of returning.
                        AutoCPH[idzIint] = "";
                        ReadAutoCPH = ds1.Tables[0].Rows[0]["CPH"].ToString();
                        MyChepaiHao[idzIint] = ReadAutoCPH;
                        bReadAuto = true;
                        ds1.Dispose();
                    }
                    else
                    {
                        if (PubVal.bDetailLog)
                        {
                            CR.CR.WriteToTxtFile(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss fff") + "****车牌号码：" + cph + "接收车牌车牌为临时车---车道：" + idzIint.ToString());
                        }
                        ds1.Dispose();
                        //判断是否军车/警车/武警车
                        if (UI.CR.PubVal.iAutoColor == 3 && CR.PlateNumberHelper.IsPolicePlate(cph) && UI.CR.PubVal.iAutoColorSet == 1 || cph.Substring(1, 1) == "0" && UI.CR.PubVal.iAuto0Set == 1)
                        {
                            // Because && binds tighter than ||, this branch runs in either of two
                            // cases. The first is iAutoColor 3 with a plate that IsPolicePlate
                            // accepts and iAutoColorSet 1. The second is a second character of "0"
                            // with iAuto0Set 1. In both cases the gate opens before any prompt or
                            // record is written.
                            SendVoice.SendOpen(axznykt_1, PubVal.Channels[idzIint].iCtrlID, PubVal.Channels[idzIint].sIP, 12, 5, m_hLPRClient[idzIint], PubVal.Channels[idzIint].iXieYi);

                            strPlateTalk = cph;

                            // strPlateTalk keeps the plate for the display only in two cases: a
                            // 7-character plate that is not one of the listed filler values, or an
                            // 8-character plate that starts with "WJ" or ends with "应急". Anything
                            // else is cleared, so the prompt carries no plate text.
                            if (strPlateTalk.Length == 7 && strPlateTalk != "0000000" && strPlateTalk != "6666666" && strPlateTalk != "8888888" && strPlateTalk != "京000000")
                            {
                            }
                            else if (strPlateTalk.Length == 8 && (strPlateTalk.Substring(0, 2) == "WJ" || strPlateTalk.Substring(strPlateTalk.Length - 2, 2) == "应急"))
                            {
                                //为了广告显示车辆信息
                            }
                            else
                            {
                                strPlateTalk = "";
                            }
                            CYkDay = "FFFF";
                            strCardCW = "FFFF";
                            // Entry lanes take the LED and sound code from column 2 of the
                            // selected byteLSXY row, and exit lanes take it from column 3. The
                            // robot then gets a MilitaryPolice voice message on entry, or only an
                            // ExitSVIP type on exit.
                            if (PubVal.Channels[idzIint].iInOut == 0)
                            {
                                string strls = CR.CR.LedSound_New(PubVal.byteLSXY[PubVal.iLSIndex, 2], CYkDay, strCardCW, "FFFF", strPlateTalk);
                                SendVoice.LoadLsNoX2010znykt(axznykt_1, PubVal.Channels[idzIint].iCtrlID, PubVal.Channels[idzIint].sIP, 0x3D, PubVal.byteLSXY[PubVal.iLSIndex, 2], strls, m_nSerialHandle[idzIint], PubVal.Channels[idzIint].iXieYi);

                                //机器人
                                if (PubVal.IsEnableRobot && iRobotHandle[idzIint] > 0)
                                {
                                    var RobotData = new SendRobotData
                                    {
                                        type = RobotType.Enter.ToString(),
                                        voiceType = (int)VoiceType.MilitaryPolice,
                                        data = new { strPlateNumber = strPlateTalk, InCardType = "TmpA", BackMonthDay = 0, MonthTime = "0天" },
                                    };
                                    var receData = CR.CR.SendMsgToRobot(iRobotHandle[idzIint], RobotData);
                                }
                            }
                            else
                            {
                                string strls = CR.CR.LedSound_New(PubVal.byteLSXY[PubVal.iLSIndex, 3], CYkDay, strCardCW, "FFFF", strPlateTalk);
                                SendVoice.LoadLsNoX2010znykt(axznykt_1, PubVal.Channels[idzIint].iCtrlID, PubVal.Channels[idzIint].sIP, 0x3D, PubVal.byteLSXY[PubVal.iLSIndex, 3], strls, m_nSerialHandle[idzIint], PubVal.Channels[idzIint].iXieYi);

                                //机器人
                                if (PubVal.IsEnableRobot && iRobotHandle[idzIint] > 0)
                                {
                                    var RobotData = new SendRobotData
                                    {
                                        type = RobotType.ExitSVIP.ToString(),
                                    };
                                    var receData = CR.CR.SendMsgToRobot(iRobotHandle[idzIint], RobotData);
                                }
                            }
                            string str;
                            // When iCarPosLed is 1, the picture is used as it is. Otherwise it is
                            // watermarked first. Either way, the exception record written by
                            // AddYiChang points at strFileJpg. The lane's stored picture path and
                            // the shared Files and FilesJpg fields are then cleared.
                            if (PubVal.iCarPosLed == 1)
                            {
                                str = strFileJpg;
                            }
                            else
                            {
                                CR.CR.AddShuiYin(strReadPicFile[idzIint], strFileJpg, PubVal.Channels[idzIint].sInOutName, CR.CR.GetAutoCPHCardNO(PubVal.Channels[idzIint].iCtrlID), cph, idzIint);
                                str = strFileJpg;
                            }

                            bll.AddYiChang(GetModel(idzIint, cph, str));
                            strReadPicFile[idzIint] = "";
                            Files = "";
                            FilesJpg = "";
                            if (PubVal.IsMonitoringCenterEnable)
                            {
                                //向监控中心发送事件
                                EventRecordModel record = new EventRecordModel
                                {
                                    eventContent = string.Format("军警车{0}自动放行", cph),
                                    eventLaneNo = PubVal.Channels[idzIint].iCtrlID,
                                    eventLaneName = PubVal.Channels[idzIint].sInOutName,
                                    eventSource = PubVal.sLocalPC,
                                    eventType = ""
                                };
                                eventBLL.AddEventRecord(record);
                            }
                            return false;
                        }
                        // Plates are cut to their recognised length, and the extra characters are
                        // dropped. The plate keeps 8 characters when it starts with "W" and its
                        // third character is in word1, or when bIsXNCPH accepts it, or when it is
                        // "66666666", or when "应急" starts at index 6. Everything else keeps 7. For
                        // example, "粤B12345X" becomes "粤B12345".
                        bIsMoth[idzIint] = false;
                        string word1 = "京津冀晋蒙辽吉黑沪苏浙皖闽赣鲁豫鄂湘粤桂琼渝川贵云藏陕甘青宁新港澳台警使武领学";
                        if (cph.Substring(0, 1) == "W" && word1.Contains(cph.Substring(2, 1)))
                        {
                            cph = cph.Substring(0, 8);
                        }
                        else
                        {
                            if (CR.CR.bIsXNCPH(cph) || cph == "66666666" || cph.LastIndexOf("应急") == 6)
                            {
                                cph = cph.Substring(0, 8);
                            }
                            else
                            {
                                cph = cph.Substring(0, 7);
                            }
                        }
                        // When bTmpShowHZ is off, the region character of a temporary plate is
                        // shown as "临". A 7-character or bIsXNCPH plate loses its first character,
                        // so "粤B12345" becomes "临B12345". An 8-character "WJ" plate loses its
                        // first two characters. The lookups below use this rewritten text.
                        if (!PubVal.bTmpShowHZ)
                        {
                            if (cph.Length == 7 || CR.CR.bIsXNCPH(cph))
                            {
                                cph = "临" + cph.Substring(1);
                            }
                            else if (cph.Length == 8 && cph.Substring(0, 2) == "WJ")
                            {
                                cph = "临" + cph.Substring(2);
                            }
                        }

                        // Only the first visitor row is used. The vehicle counts as a visitor when
                        // the current minute lies between beginTime and endTime, inclusive.
                        // Example: begin 09:00, end 18:00, now 12:30 gives a visitor. A negative
                        // difference on either side, meaning before the start or after the end,
                        // leaves the flag false.
                        if (PubVal.bCloudPark)
                        {
                            DataTable Visitor_Record = bll.GetVisitorVehicle(cph);
                            if (Visitor_Record != null && Visitor_Record.Rows.Count > 0)
                            {
                                DateTime beginTime = Convert.ToDateTime(Visitor_Record.Rows[0]["beginTime"].ToString());
                                DateTime endTime = Convert.ToDateTime(Visitor_Record.Rows[0]["endTime"].ToString());
                                if (CR.CR.DateDiff(CR.CR.DateInterval.Minute, beginTime, DateTime.Now) < 0 || CR.CR.DateDiff(CR.CR.DateInterval.Minute, DateTime.Now, endTime) < 0)
                                {
                                }
                                else
                                {
                                    //车辆抬杆
                                    IsVisitorCar[idzIint] = true;
                                    sVisitorBusinessName[idzIint] = Visitor_Record.Rows[0]["BusinessName"].ToString();
                                }
                            }
                        }

                        //针对出口线上线下无感操作
                        if (!IsVisitorCar[idzIint] &&
                            (
                            (PubVal.Channels[idzIint].iInOut == 0 && CR.PubVal.iInAutoOpenModel == 2)
                            ||
                            (PubVal.Channels[idzIint].iInOut == 1 && CR.PubVal.iOutAutoOpenModel == 2)
                            ))
                        {
                            // In auto-open model 2, a non-visitor temporary vehicle is only
                            // announced and shown; the gate stays closed. Entry lanes pick one of
                            // two prompts depending on bAutoTemp, and exit lanes use a third. The
                            // method then returns false before any in-park lookup.
                            string strCmd = "";
                            if (PubVal.Channels[idzIint].iInOut == 0)
                            {
                                if (CR.PubVal.bAutoTemp)
                                {
                                    strCmd = "ADB6";
                                }
                                else
                                {
                                    //确认
                                    strCmd = "ADD2";
                                }
                            }
                            else
                            {
                                //确认
                                strCmd = "ADD4";
                            }
                            SendVioce(strCmd, idzIint);

                            //机器人
                            if (PubVal.IsEnableRobot)
                            {
                                var RobotData = new SendRobotData
                                {
                                    type = PubVal.Channels[idzIint].iInOut == (int)Model.InOut.Enter ? RobotType.Enter.ToString() : RobotType.ExitEnd.ToString(),
                                    voiceType = (int)VoiceType.NoRemmber,
                                    data = new { },
                                    msg = "临时车确认不开闸",
                                };
                                var receData = CR.CR.SendMsgToRobot(iRobotHandle[idzIint], RobotData);
                            }
                            this.Invoke(new EventHandler(delegate
                            {
                                txtCPHList[idzIint >= 4 ? idzIint - 4 : idzIint].Text = cph;
                            }));
                            return false;
                        }

                        string strKey = CR.CR.GetAutoCPHCardNO(PubVal.Channels[idzIint].iCtrlID);
                        string sBuilding = "";
                        // The offline record is read only on exit lanes that use protocol 1, and
                        // only when central charging and bTempFirstRecord are both off. Otherwise
                        // sBuilding stays empty, and every offline comparison below is skipped
                        // because of its length test.
                        if (!CR.PubVal.bCentralCharge && !PubVal.bTempFirstRecord)
                        {
                            //读取脱机记录
                            if (PubVal.Channels[idzIint].iXieYi == 1 && PubVal.Channels[idzIint].iInOut == 1)
                            {
                                SedBll sed = new SedBll(PubVal.Channels[idzIint].sIP, 1007, 1005);
                                sBuilding = sed.ReadRecordOffLine(PubVal.Channels[idzIint].sIP, PubVal.Channels[idzIint].iCtrlID, PubVal.Channels[idzIint].iXieYi);
                                if (PubVal.bDetailLog)
                                {
                                    CR.CR.WriteToTxtFile(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss fff") + "****车牌号码：" + cph + "在线提取脱机记录：" + sBuilding);
                                }
                                sed = null;
                            }
                        }
                        DataTable ds2 = null;
                        // The in-park lookup depends on two switches. Smart matching (bCouldWxScan
                        // with bIsStartIntelligentMatch) uses the CarIn queries; otherwise the
                        // Come queries restricted to "Tmp" are used. Each search widens from 6 to
                        // 5 to 4 under the same iAutoPlateDBJD rule as the fixed-vehicle search,
                        // and whitelisted plates always use an exact match.
                        if (cph != "66666666")
                        {
                            //判断是否智能匹配
                            if (PubVal.bCouldWxScan && PubVal.bIsStartIntelligentMatch)
                            {
                                //白名单不做模糊匹配
                                if (PubVal.bFullWordMatch && bll.SelectSpecialCPH(5, cph).Rows.Count > 0)
                                {
                                    ds2 = bll.SelectCarIn(cph, PubVal.Channels[idzIint].iBigSmall);
                                }
                                else
                                {
                                    if (PubVal.Channels[idzIint].iInOut == 1)
                                    {
                                        ds2 = bll.SelectCarInCPHLike(cph, 6, PubVal.Channels[idzIint].iBigSmall);
                                        if ((ds2 == null || ds2.Rows.Count == 0) && CR.PubVal.iAutoPlateDBJD < 2)
                                        {
                                            ds2 = bll.SelectCarInCPHLike(cph, 5, PubVal.Channels[idzIint].iBigSmall);
                                            if ((ds2 == null || ds2.Rows.Count == 0) && CR.PubVal.iAutoPlateDBJD < 1)
                                                ds2 = bll.SelectCarInCPHLike(cph, 4, PubVal.Channels[idzIint].iBigSmall);
                                        }

                                        // On exit lanes with smart matching, more than one fuzzy
                                        // hit is treated as no match. Example: if "粤B12345"
                                        // fuzzily matches two in-park records, ds2 becomes an
                                        // empty table, and the no-record path below runs.
                                        if (ds2.Rows.Count > 1)
                                        {
                                            //如果查找出来的数据超过2条则认为匹配不成功，这样可以避免有人在门口拍到的牌照 和数据库的车辆记录不是当前车辆
                                            ds2 = new DataTable();
                                        }
                                    }
                                    else
                                    {
                                        ds2 = bll.SelectCarInCPHLike(cph, 6);
                                        if ((ds2 == null || ds2.Rows.Count == 0) && CR.PubVal.iAutoPlateDBJD < 2)
                                        {
                                            ds2 = bll.SelectCarInCPHLike(cph, 5);
                                            if ((ds2 == null || ds2.Rows.Count == 0) && CR.PubVal.iAutoPlateDBJD < 1)
                                                ds2 = bll.SelectCarInCPHLike(cph, 4);
                                        }
                                    }
                                }
                            }
                            else
                            {
                                //白名单不做模糊匹配
                                if (PubVal.bFullWordMatch && bll.SelectSpecialCPH(5, cph).Rows.Count > 0)
                                {
                                    ds2 = bll.SelectCarIn(cph, PubVal.Channels[idzIint].iBigSmall);
                                }
                                else
                                {
                                    if (PubVal.Channels[idzIint].iInOut == 1)
                                    {
                                        ds2 = bll.SelectComeCPHLike(cph, 6, "Tmp", "Tmp", PubVal.Channels[idzIint].iBigSmall).Tables[0];
                                        if (ds2.Rows.Count == 0 && CR.PubVal.iAutoPlateDBJD < 2)
                                        {
                                            ds2 = bll.SelectComeCPHLike(cph, 5, "Tmp", "Tmp", PubVal.Channels[idzIint].iBigSmall).Tables[0];
                                            if (ds2.Rows.Count == 0 && CR.PubVal.iAutoPlateDBJD < 1)
                                                ds2 = bll.SelectComeCPHLike(cph, 4, "Tmp", "Tmp", PubVal.Channels[idzIint].iBigSmall).Tables[0];
                                        }
                                    }
                                    else
                                    {
                                        ds2 = bll.SelectComeCPH(cph, 6, "Tmp", "Tmp").Tables[0];
                                        if (ds2.Rows.Count == 0 && CR.PubVal.iAutoPlateDBJD < 2)
                                        {
                                            ds2 = bll.SelectComeCPH(cph, 5, "Tmp", "Tmp").Tables[0];
                                            if (ds2.Rows.Count == 0 && CR.PubVal.iAutoPlateDBJD < 1)
                                                ds2 = bll.SelectComeCPH(cph, 4, "Tmp", "Tmp").Tables[0];
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            // A "66666666" read is resolved by its QR code through
                            // SelectComeQRCode. The size class comes from the channel at the
                            // shared modulus index, not from idzIint.
                            ds2 = bll.SelectComeQRCode(PubVal.iParkingNo, PubVal.Channels[modulus].iBigSmall, cQRCode).Tables[0];
                        }
                        if (ds2.Rows.Count > 0)
                        {
                            CR.PubVal.iAutoCZJL = true;
                            // The offline record is used only when it is longer than 8 characters
                            // and its characters 48 to 53 equal characters 1 to 6 of the plate,
                            // which are the six characters after the region character.
                            if (sBuilding.Length > 8 && sBuilding.Substring(48, 6) == cph.Substring(1, 6))
                            {
                                // Only the last digit of each year is stored, at position 18 for
                                // entry and 28 for exit. The year is rebuilt from the current
                                // decade, and 10 is subtracted if the result would lie in the
                                // future. The month is one hex digit, so "B" gives 11. Day, hour,
                                // minute and second follow as two-digit pairs.
                                string EnterTime = DateTime.Now.Year.ToString().Substring(0, 3) + sBuilding.Substring(18, 1);
                                if (Convert.ToInt32(EnterTime) > DateTime.Now.Year)
                                {
                                    EnterTime = (Convert.ToInt32(EnterTime) - 10).ToString();
                                }
                                string strM1 = Convert.ToInt32(sBuilding.Substring(19, 1), 16).ToString();
                                EnterTime = EnterTime + "-" + strM1 + "-" + sBuilding.Substring(20, 2) + " " + sBuilding.Substring(22, 2) + ":" + sBuilding.Substring(24, 2) + ":" + sBuilding.Substring(26, 2);
                                string OutTime = DateTime.Now.Year.ToString().Substring(0, 3) + sBuilding.Substring(28, 1);
                                if (Convert.ToInt32(OutTime) > DateTime.Now.Year)
                                {
                                    OutTime = (Convert.ToInt32(OutTime) - 10).ToString();
                                }
                                string strM2 = Convert.ToInt32(sBuilding.Substring(29, 1), 16).ToString();
                                OutTime = OutTime + "-" + strM2 + "-" + sBuilding.Substring(30, 2) + " " + sBuilding.Substring(32, 2) + ":" + sBuilding.Substring(34, 2) + ":" + sBuilding.Substring(36, 2);
                                //验证数据有效性
                                if (CR.CR.IsTime(EnterTime) && CR.CR.IsTime(OutTime))
                                {
                                    DateTime dtEnterTime = Convert.ToDateTime(EnterTime);
                                    DateTime dtInTime = Convert.ToDateTime(ds2.Rows[0]["InTime"].ToString());
                                    // The offline data is preferred only when its entry time
                                    // differs by more than one minute both from the database
                                    // InTime and from its own exit time, and when it is also later
                                    // than InTime. In every other case, including unparseable
                                    // times, the database record's card number and plate are used
                                    // and bOffLine is cleared.
                                    if (Math.Abs(CR.CR.DateDiff(CR.CR.DateInterval.Minute, dtEnterTime, dtInTime)) > 1 && Math.Abs(CR.CR.DateDiff(CR.CR.DateInterval.Minute, dtEnterTime, Convert.ToDateTime(OutTime))) > 1)
                                    {
                                        if (dtEnterTime > dtInTime)
                                        {
                                            string strCPHChange = sBuilding.Substring(46, 8);
                                            int mianfei5 = Convert.ToInt32(strCPHChange.Substring(0, 2), 16);
                                            if (strCPHChange != "38888888")
                                            {
                                                bool bIsNY = false;
                                                strCPHChange = CR.CR.GetHexToCPH(strCPHChange.Substring(0, 2), ref bIsNY) + strCPHChange.Substring(2, 6);
                                                if (bIsNY)
                                                {
                                                    strCPHChange = CR.CR.GetXNYCPH(strCPHChange, sBuilding.Substring(sBuilding.Length - 2, 2));
                                                }
                                            }
                                            string strInTime = dtInTime.Year.ToString().Substring(3, 1) + dtInTime.Month.ToString("X") + dtInTime.Day.ToString("00") + dtInTime.ToString("HHmmss");
                                            bOffLine[idzIint] = true;
                                            sDzScan = "D1" + sBuilding.Substring(2);
                                            string strKa = ds2.Rows[0]["CardNO"].ToString();
                                            // In the offline form, sDzScan is the offline record
                                            // with its first two characters replaced by "D1", and
                                            // with the database card number plus "3F" spliced in
                                            // after character 8. Everything from character 18
                                            // onward is kept from the record.
                                            sDzScan = sDzScan.Substring(0, 8) + strKa + "3F" + sDzScan.Substring(18);
                                        }
                                        else
                                        {
                                            JiLuCoun = true;
                                            string strKa = ds2.Rows[0]["CardNO"].ToString();
                                            sDzScan = "D1000000" + strKa + "3F3524174100352417410000000000388888880000DFFF013F";
                                            cph = ds2.Rows[0]["CPH"].ToString();
                                            bOffLine[idzIint] = false;
                                        }
                                    }
                                    else
                                    {
                                        JiLuCoun = true;
                                        string strKa = ds2.Rows[0]["CardNO"].ToString();
                                        sDzScan = "D1000000" + strKa + "3F3524174100352417410000000000388888880000DFFF013F";
                                        cph = ds2.Rows[0]["CPH"].ToString();
                                        bOffLine[idzIint] = false;
                                    }
                                }
                                else
                                {
                                    JiLuCoun = true;
                                    string strKa = ds2.Rows[0]["CardNO"].ToString();
                                    sDzScan = "D1000000" + strKa + "3F3524174100352417410000000000388888880000DFFF013F";
                                    cph = ds2.Rows[0]["CPH"].ToString();
                                    bOffLine[idzIint] = false;
                                }
                            }
                            else
                            {
                                JiLuCoun = true;
                                string strKa = ds2.Rows[0]["CardNO"].ToString();
                                sDzScan = "D1000000" + strKa + "3F3524174100352417410000000000388888880000DFFF013F";
                                cph = ds2.Rows[0]["CPH"].ToString();
                                bOffLine[idzIint] = false;
                            }
                        }
                        else
                        {
                            // With no database match, a matching offline record still identifies
                            // the vehicle. Its hex-coded plate, unless it is "38888888", is
                            // converted back into plate text and becomes cph, and sDzScan is built
                            // from the record. Otherwise the read is marked as not found, and the
                            // lane's auto card number is used as the key.
                            if (sBuilding.Length > 8 && sBuilding.Substring(48, 6) == cph.Substring(1, 6))
                            {
                                CR.PubVal.iAutoCZJL = true;
                                string strCPHChange = sBuilding.Substring(46, 8);
                                int mianfei6 = Convert.ToInt32(strCPHChange.Substring(0, 2), 16);
                                if (strCPHChange != "38888888")
                                {
                                    bool bIsNY = false;
                                    strCPHChange = CR.CR.GetHexToCPH(strCPHChange.Substring(0, 2), ref bIsNY) + strCPHChange.Substring(2, 6);
                                    if (bIsNY)
                                    {
                                        strCPHChange = CR.CR.GetXNYCPH(strCPHChange, sBuilding.Substring(sBuilding.Length - 2, 2));
                                    }
                                }
                                bOffLine[idzIint] = true;
                                cph = strCPHChange;
                                sDzScan = "D1" + sBuilding.Substring(2);
                            }
                            else
                            {
                                //没识别到月租车修改为未找到当前车辆
                                CR.PubVal.iAutoCZJL = false;
                                bOffLine[idzIint] = false;
                                JiLuCoun = false;
                                sDzScan = "D1000000" + strKey + "3F3524174100352417410000000000388888880000DFFF013F";

                            }
                        }
                        ds2.Dispose();
                        // After either the temporary or the fixed path, the resolved plate is
                        // published in MyChepaiHao and AutoCPH, and bReadAuto is raised. On the
                        // fixed path, AutoCPH is never reassigned, so the empty value set earlier
                        // stays.
                        MyChepaiHao[idzIint] = cph;
                        AutoCPH[idzIint] = MyChepaiHao[idzIint];
                        bReadAuto = true;
                    }
                    iDzIndex = idzIint;
                    // Lanes with open type 7 flag bDzBill and return true right away. They skip
                    // the text box update and the card-pairing check below.
                    if (PubVal.Channels[idzIint].iOpenType == 7)
                    {
                        bDzBill[idzIint] = true;
                        return true;
                    }
                    this.Invoke(new EventHandler(delegate
                    {
                        // There are only four plate boxes, so lanes 4 and above reuse them: lane 5
                        // writes to box 1, and lane 2 writes to box 2.
                        txtCPHList[idzIint >= 4 ? idzIint - 4 : idzIint].Text = MyChepaiHao[idzIint];
                    }));

                    bDzBill[idzIint] = false;
                    // Open type 8 returns true only when the lane is waiting on a card and a card
                    // number is stored. It clears CardNoNo and records the lane in bScondmodus,
                    // with bScondCard set, so the second step can pick it up.
                    if (PubVal.Channels[idzIint].iOpenType == 8 && bCardStop[idzIint] && strCardNos[idzIint] != "")
                    {
                        CardNoNo[idzIint] = "";
                        bScondmodus = idzIint;
                        bScondCard[idzIint] = true;
                        return true;
                    }
                    return false;
                }
                // This is reached only when cph is empty, meaning a plateless read whose branches
                // above did not return.
                this.Invoke(new EventHandler(delegate
                {
                    LblDisplay.Text = "无车牌";

                    // MyChepaiHao is cleared here, on the form's thread, so a plateless read does
                    // not leave the previous vehicle's plate as the lane's current plate.
                    MyChepaiHao[idzIint] = "";
                }));
                return false;
            }
            catch (Exception ex)
            {
                // The exception's message and stack trace are logged under the method's tag, and
                // the message alone is shown on LblDisplay. Any shared fields already changed
                // before the failure, such as the remembered plate or the picture paths, are not
                // rolled back.
                log.Add("在线监控:DZChePaiShiBieQ", ex.Message + "\r\n" + ex.StackTrace);
                this.Invoke(new EventHandler(delegate
                {
                    LblDisplay.Text = ex.Message;
                }));
                return false;
            }
        }

    }
}
