      /*
       * Handles the operator's remaining-space correction panel and several device inputs for the
       * parking monitoring form, and passes their results on to shared queues and per-channel
       * charge windows. Robot callbacks unpack a length-prefixed JSON frame and match the device
       * handle to a position in iRobotHandle. That position is the channel index used for
       * Model.PubVal.Channels, strQrCodeArray, isAllowEntry and CR.PubVal.GetCacheChargeHandle.
       * Entry codes from robots and QR scanners are enqueued as ModelNode items on
       * CR.PubVal.LQueue, and payment data is handed to the charge window by window message. A
       * background worker keeps third-party TCP links alive with heartbeats that PackageRecieved
       * refreshes through lastHBPTime, and UDP and TCP handlers drop repeated packets and track
       * channel clients by IP.
       */
      using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using UI.CR;
using Model;
using BLL;
using System.Media;
using System.Runtime.InteropServices;
using Newtonsoft.Json;
using System.Threading;
using UI.Quene;
using System.Management;
using System.Diagnostics;
using LitJson;
using System.Net.Sockets;
using AopSdk;
using System.Dynamic;
using System.Drawing.Imaging;
using Newtonsoft.Json.Linq;
using SYBEVAN;
using UI.TCPInterface;
using System.Runtime.InteropServices.ComTypes;

namespace UI.Parking
{
    public partial class ParkingMonitoring : FormBase
    {
        #region 余位矫正

        /// <summary>
        /// Builds a fresh tooltip every time the pointer enters the correction panel and shows it
        /// at once, telling the operator that Ctrl plus right click saves the value.
        /// </summary>
        private void grpZBCarPlaceNum_MouseEnter(object sender, EventArgs e)
        {
            SuperTooltipInfo superTooltipInfo = new SuperTooltipInfo();
            superTooltipInfo.CustomSize = new Size(220, 90);
            superTooltipInfo.HeaderText = "温馨提示：";
            superTooltipInfo.Color = CR.PubVal.DotNetBarColor;
            superTooltipInfo.BodyText = "    同时按住键盘Ctrl键+鼠标右键即可保存";
            superTooltipInfo.FooterText = "    ";

            superTooltip1.SetSuperTooltip(grpZBCarPlaceNum, superTooltipInfo);

            superTooltip1.ShowTooltip(sender);
        }
        /// <summary>
        /// Saves the correction only on Ctrl plus right click. The typed number is the remaining
        /// count the operator wants to see. The value stored is its difference from lblRemainCar,
        /// and the total is rebuilt as iParkTotalSpacesCopy plus that difference. Example: copy
        /// total 100, label shows 20, operator types 25; the delta is 5, iParkTotalSpaces becomes
        /// 105 and iZBParkingSpace becomes 5.
        /// </summary>
        private void grpZBCarPlaceNum_MouseDown(object sender, MouseEventArgs e)
        {
            if ((Control.ModifierKeys & Keys.Control) == Keys.Control && e.Button == MouseButtons.Right)
            {
                // Text that is not an integer is ignored without any message. The same text is
                // converted again below, so it must not change in between.
                if (!int.TryParse(txtZengBuCarPalceNum.Text.Trim(), out int iL))
                    return;
                // The accepted range is 0 up to iParkTotalSpacesCopy inclusive. Values outside it
                // only show a message and change nothing.
                if (Convert.ToInt32(txtZengBuCarPalceNum.Text.Trim()) < 0)
                {
                    MessageBox.Show("车位不能为负数", "提示");
                }
                else if (Convert.ToInt32(txtZengBuCarPalceNum.Text.Trim()) > Model.PubVal.iParkTotalSpacesCopy)
                {
                    MessageBox.Show("不能大于总车位", "提示");
                }
                else
                {
                    // Clears any earlier correction and reloads before the delta is taken from
                    // lblRemainCar, so the new delta is not stacked on a previous one.
                    Model.PubVal.iParkTotalSpaces = Model.PubVal.iParkTotalSpacesCopy;
                    Model.PubVal.iZBParkingSpace = 0;
                    loadCar();

                    // The panel is hidden before the save is attempted, so it closes even when
                    // SetSystemParameter fails.
                    grpZBCarPlaceNum.Visible = false;

                    Dictionary<string, string> dictionary = new Dictionary<string, string>()
                        {
                            { "ParkingSpaceIncreaseOrDecrease", (Convert.ToInt32(txtZengBuCarPalceNum.Text.Trim())-Convert.ToInt32(lblRemainCar.Text)).ToString()}
                        };

                    // Only a positive result counts as success. On failure the globals keep the
                    // uncorrected values set above and no message is shown.
                    int iResult = bll.SetSystemParameter(dictionary);
                    if (iResult > 0)
                    {
                        log.Add("grpZBCarPlaceNum_MouseDown", Model.PubVal.sUserName + "矫正余位为：" + txtZengBuCarPalceNum.Text.Trim());

                        // Reapplies the stored delta, for example copy total 100 plus 5 gives 105.
                        Model.PubVal.iParkTotalSpaces = Model.PubVal.iParkTotalSpacesCopy + Convert.ToInt32(dictionary["ParkingSpaceIncreaseOrDecrease"]);
                        Model.PubVal.iZBParkingSpace = Convert.ToInt32(dictionary["ParkingSpaceIncreaseOrDecrease"]);
                        // The textbox now holds the delta rather than the typed remaining count
                        // (typing 25 over 20 leaves 5). This matches what
                        // groupBox1_MouseDoubleClick loads into it.
                        txtZengBuCarPalceNum.Text = Convert.ToInt32(dictionary["ParkingSpaceIncreaseOrDecrease"]).ToString();

                        loadCar();
                    }
                }
            }
        }
        /// <summary>
        /// Status callback for robot devices. It finds the grid row whose handle cell matches and
        /// stops at the first match; handles with no row are ignored. msgType 0 records "open" and
        /// 2 records "close" in dicDeviceStatus, keyed by the handle's string. msgType 4 stops the
        /// robot connection and clears the slot. The grid row index doubles as the iRobotHandle
        /// index, so grid rows and handle slots must stay in the same order. The callback returns 0
        /// in every case.
        /// </summary>
        private int getDeviceStatus(int handle, int msgType, byte[] lpStruct, int len, IntPtr lpContext)
        {
            for (int i = 0; i < dgRobotDeviceInfo.Rows.Count; i++)
            {
                if (dgRobotDeviceInfo.Rows[i].Cells["handle"].Value.ToString() == handle.ToString())
                {
                    if (msgType == 0)
                    {
                        if (dicDeviceStatus.ContainsKey(handle.ToString()))
                            dicDeviceStatus[handle.ToString()] = "open";
                        else
                            dicDeviceStatus.Add(handle.ToString(), "open");
                    }
                    else if (msgType == 2)
                    {
                        if (dicDeviceStatus.ContainsKey(handle.ToString()))
                            dicDeviceStatus[handle.ToString()] = "close";
                        else
                            dicDeviceStatus.Add(handle.ToString(), "close");
                    }
                    else if (msgType == 4)
                    {
                        CR.Robot.VZClientSDK.SzLPRClient_ConnectRobotStop(handle);
                        // Zeroing the slot means RobotDataRecieved no longer maps frames from this
                        // handle to a channel.
                        iRobotHandle[i] = 0;
                    }
                    // The state cell is refreshed for every msgType, including ones that change
                    // nothing else.
                    dgRobotDeviceInfo.Rows[i].Cells["RobotConnState"].Value = CR.CR.ConvertMsgType(msgType);
                    break;
                }
            }
            return 0;
        }
        /// <summary>
        /// Double-clicking the panel closes it without saving.
        /// </summary>
        private void grpZBCarPlaceNum_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            grpZBCarPlaceNum.Visible = false;
        }
        /// <summary>
        /// Opens the correction panel over groupBox1, prefilled with the current correction
        /// iZBParkingSpace rather than the remaining count.
        /// </summary>
        private void groupBox1_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            grpZBCarPlaceNum.Location = groupBox1.Location;
            grpZBCarPlaceNum.Visible = true;

            txtZengBuCarPalceNum.Text = Convert.ToInt32(Model.PubVal.iZBParkingSpace).ToString();

            grpZBCarPlaceNum.BringToFront();
        }
        #endregion

        #region 机器人
        /// <summary>
        /// Ignores the buffer and acknowledges the callback by returning 0.
        /// </summary>
        private int RobotData0(int handle, IntPtr RetBuf, int RetBufLen, IntPtr lpContext)
        {
            return 0;
        }

        /// <summary>
        /// 处理机器人发送来的命令
        /// </summary>
        /// <param name="handle"></param>
        /// <param name="RetBuf"></param>
        /// <param name="RetBufLen"></param>
        /// <param name="lpContext"></param>
        /// <returns></returns>
        private int RobotDataRecieved(int handle, IntPtr RetBuf, int RetBufLen, IntPtr lpContext)
        {
            // Any exception, including bad JSON or a short buffer, is logged and the callback
            // still returns 0.
            try
            {
                // Copies the unmanaged buffer into managed memory before it is read.
                byte[] robotData = new byte[RetBufLen];
                Marshal.Copy(RetBuf, robotData, 0, RetBufLen);

                // The frame starts with a 4-byte length decoded by GetByteLenth, followed by that
                // many bytes of UTF-8 JSON. If the prefix decodes to 30, bytes 4 to 33 are parsed.
                // A length larger than the buffer makes GetString throw, and the catch block
                // handles it.
                byte[] lenBytes = robotData.Skip(0).Take(4).ToArray();
                int byteLen = CR.CR.GetByteLenth(lenBytes);

                byte[] reciveData = robotData.Skip(4).Take(byteLen).ToArray();
                string inData = Encoding.UTF8.GetString(reciveData, 0, byteLen);
                CR.CR.SendReviceLog("接收数据：" + inData, "RobotSendReice_");

                // Only replies with resultCode 1 are acted on. A handle not found in iRobotHandle
                // is ignored.
                ReciveRobotData message = JsonConvert.DeserializeObject<ReciveRobotData>(inData);
                SendRobotData message_s = new SendRobotData();
                if (message != null && message.resultCode == 1)
                {
                    for (int iIndex = 0; iIndex < iRobotHandle.Length; iIndex++)
                    {
                        if (handle == iRobotHandle[iIndex])
                        {
                            switch (message.type)
                            {
                                #region 付费码  播放固定语音 出固定二维码
                                // iUnlicensedWay 0 replies with the channel's fixed QR code and 1
                                // replies with a freshly built quick-pay code. Any other value
                                // sends no reply.
                                case nameof(RobotType.query_payCode):
                                    #region MyRegion
                                    if (Model.PubVal.iUnlicensedWay == 0)
                                    {
                                        message_s.type = RobotType.query_fixedQRCode.ToString();
                                        message_s.data = new
                                        {
                                            fixedQRCode = Model.PubVal.Channels[iIndex].FixedQrCode
                                        };
                                        message = CR.CR.SendMsgToRobot(handle, message_s);
                                    }
                                    else if (Model.PubVal.iUnlicensedWay == 1)
                                    {
                                        #region 车位已满判断
                                        // The full-car-park refusal applies only when iFullLight
                                        // is 5 or 2, the remaining label is below 1 and
                                        // bFullComfirmOpen is false. The refusal goes out as a
                                        // query_quickPay reply with resultCode 2.
                                        if ((Model.PubVal.iFullLight == 5 || Model.PubVal.iFullLight == 2) && Convert.ToInt32(lblRemainCar.Text) < 1
                                            && !Model.PubVal.bFullComfirmOpen)
                                        {
                                            SendRobotData message_error = new SendRobotData()
                                            {
                                                type = nameof(RobotType.query_quickPay),
                                                resultCode = 2,
                                                msg = "车位已满",
                                                data = new { }
                                            };
                                            message = CR.CR.SendMsgToRobot(handle, message_error);
                                            // Returns from the whole callback, so no quick-pay
                                            // code is generated or stored for a full car park.
                                            return 0;
                                        }
                                        #endregion
                                        string strCPH = CR.CR.GetAutoCPHCardNO(Model.PubVal.Channels[iIndex].iCtrlID);
                                        // The code is a 17-digit timestamp down to milliseconds, a
                                        // hyphen and the value from GetAutoCPHCardNO. The URL is
                                        // WxSiteDomain plus "/dwz?pro=" plus that code, which is
                                        // the prefix query_checkTicket later requires.
                                        string strQrCode = DateTime.Now.ToString("yyyyMMddHHmmssfff") + "-" + strCPH;
                                        string strUrl = Model.PubVal.WxSiteDomain + "/dwz?pro=" + strQrCode;

                                        message_s.type = RobotType.query_quickPay.ToString();
                                        message_s.data = new
                                        {
                                            quickQrcode = strUrl, //快捷码
                                            ticketQrcode = strCPH, //入场券二维码
                                            timeStamp = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") //时间戳
                                        };
                                        // Remembered per channel so that a later
                                        // query_autoOpenGate without a ticketQrcode can still
                                        // enqueue this code.
                                        strQrCodeArray[iIndex] = strUrl;
                                        message = CR.CR.SendMsgToRobot(handle, message_s);
                                    }
                                    #endregion
                                    break;
                                #endregion
                                #region 开闸打印
                                // Uses the robot's ticketQrcode when it is present and otherwise
                                // falls back to the last quick-pay URL stored for the channel.
                                // Either way the code is enqueued on LQueue and entry is marked
                                // allowed for that channel. The type is echoed back to the robot
                                // even when data is null or nothing was enqueued.
                                case nameof(RobotType.query_autoOpenGate):
                                    #region MyRegion
                                    if (message.data != null)
                                    {
                                        JObject jObject = JObject.Parse(message.data.ToString());
                                        if (jObject != null && !string.IsNullOrEmpty(Convert.ToString(jObject["ticketQrcode"])))
                                        {
                                            ModelNode modelNode = new ModelNode()
                                            {
                                                iDzIndex = iIndex,
                                                strFile = "",
                                                strFileJpg = "",
                                                strCPH = "66666666",
                                                strQRCode = jObject["ticketQrcode"].ToString()
                                            };
                                            CR.PubVal.LQueue.Enqueue(modelNode);

                                            isAllowEntry[iIndex] = true;
                                        }
                                        else
                                        {
                                            // strQrCodeArray is not cleared here, so a repeated
                                            // request without a ticket enqueues the same stored
                                            // code again.
                                            if (!string.IsNullOrEmpty(strQrCodeArray[iIndex]))
                                            {
                                                ModelNode md = new ModelNode()
                                                {
                                                    iDzIndex = iIndex,
                                                    strFile = "",
                                                    strFileJpg = "",
                                                    strCPH = "66666666",
                                                    strQRCode = strQrCodeArray[iIndex]
                                                };

                                                CR.PubVal.LQueue.Enqueue(md);

                                                isAllowEntry[iIndex] = true;
                                            }
                                        }
                                    }
                                    message_s.type = message.type;
                                    message = CR.CR.SendMsgToRobot(handle, message_s);
                                    #endregion
                                    break;
                                #endregion
                                #region 扫码缴费 出场半开 扫码缴费并出场
                                // Both types forward payQrcode to the channel's charge window. The
                                // string is allocated a GCHandle, and that pointer travels as
                                // wParam with lParam 1. A receiver must turn it back with
                                // GCHandle.FromIntPtr. A missing or empty payQrcode sends nothing,
                                // and the robot gets no reply.
                                case nameof(RobotType.query_reflesh1):
                                case nameof(RobotType.notify_paySucc2):
                                    #region MyRegion
                                    if (message.data != null)
                                    {
                                        JObject jObject = JObject.Parse(message.data.ToString());
                                        if (jObject != null && !string.IsNullOrEmpty(Convert.ToString(jObject["payQrcode"])))
                                        {
                                            GCHandle hForm = GCHandle.Alloc(Convert.ToString(jObject["payQrcode"]));
                                            IntPtr pForm = GCHandle.ToIntPtr(hForm);
                                            SendMessage(CR.PubVal.GetCacheChargeHandle[iIndex], (int)CustomMsg.Receive_Fee, (int)pForm, 1);
                                        }
                                    }
                                    #endregion
                                    break;
                                #endregion
                                #region 机器人现金缴费 出场半开  现金缴费并出场
                                // payMoney must parse as a decimal. The window then receives a
                                // Tuple of timeStamp and amount through a GCHandle, with
                                // Receive_RobotLeaveAllow. A missing payMoney becomes an empty
                                // string, fails TryParse and is only logged.
                                case nameof(RobotType.notify_paySucc5)://出场半开
                                case nameof(RobotType.notify_paySucc4): //扫码缴费并出场
                                    #region MyRegion
                                    if (message.data != null)
                                    {
                                        JObject jObject = JObject.Parse(message.data.ToString());
                                        if (jObject != null && decimal.TryParse(Convert.ToString(jObject["payMoney"]), out decimal dm))
                                        {
                                            Tuple<string, decimal> tuple = new Tuple<string, decimal>
                                                (Convert.ToString(jObject["timeStamp"]), dm);
                                            GCHandle hForm = GCHandle.Alloc(tuple);
                                            IntPtr pForm = GCHandle.ToIntPtr(hForm);
                                            SendMessage(CR.PubVal.GetCacheChargeHandle[iIndex], (int)CustomMsg.Receive_RobotLeaveAllow, (int)pForm, 1);
                                        }
                                        else
                                        {
                                            LogManagement.WriteToFile(LoggerEnum.RobotLog, "接收机器人现金缴费金额错误!", LogLevel.Error);
                                        }
                                    }
                                    #endregion
                                    break;
                                #endregion
                                #region 无牌车 付费码
                                // iUnlicensedWay 0 sends the fixed code. Every other value sends a
                                // noPlate quick-pay reply that carries no data.
                                case nameof(RobotType.query_noPlateCode):
                                    if (Model.PubVal.iUnlicensedWay == 0)
                                    {
                                        message_s.type = RobotType.query_noPlateFixedQRCode.ToString();
                                        message_s.data = new
                                        {
                                            fixedQRCode = Model.PubVal.Channels[iIndex].FixedQrCode
                                        };
                                        message = CR.CR.SendMsgToRobot(handle, message_s);
                                    }
                                    else
                                    {
                                        message_s.type = RobotType.query_noPlateQuickPay.ToString();
                                        message = CR.CR.SendMsgToRobot(handle, message_s);
                                    }
                                    break;
                                #endregion
                                #region 入场券校验
                                // A ticket counts as valid only if it starts exactly with
                                // WxSiteDomain plus "/dwz?pro=" (IndexOf equal to 0) and is longer
                                // than 8 characters. A valid ticket is enqueued with no reply.
                                // Anything else, including null data, gets a query_checkTicket
                                // reply with resultCode 4.
                                case nameof(RobotType.query_checkTicket):
                                    bool isValidTicket = false;
                                    if (message.data != null)
                                    {
                                        JObject jObject = JObject.Parse(message.data.ToString());
                                        if (jObject != null && !string.IsNullOrEmpty(Convert.ToString(jObject["ticketQrcode"]))
                                            && jObject["ticketQrcode"].ToString().IndexOf(Model.PubVal.WxSiteDomain + "/dwz?pro=") == 0)
                                        {
                                            ModelNode modelNode = new ModelNode()
                                            {
                                                iDzIndex = iIndex,
                                                strFile = "",
                                                strFileJpg = "",
                                                strCPH = "66666666",
                                                strQRCode = jObject["ticketQrcode"].ToString()
                                            };
                                            if (modelNode.strQRCode.Length > 8)
                                            {
                                                CR.PubVal.LQueue.Enqueue(modelNode);
                                                isValidTicket = true;
                                            }
                                        }
                                    }
                                    if (!isValidTicket)
                                    {
                                        message_s.type = RobotType.query_checkTicket.ToString();
                                        message_s.resultCode = 4;
                                        message = CR.CR.SendMsgToRobot(handle, message_s);
                                    }
                                    break;
                                #endregion
                                #region 扫码缴费
                                // Same forwarding as query_reflesh1: the payQrcode string goes to
                                // the charge window with Receive_Fee and lParam 1.
                                case nameof(RobotType.notify_scanPay):
                                    if (message.data != null)
                                    {
                                        JObject jObject = JObject.Parse(message.data.ToString());
                                        if (jObject != null && !string.IsNullOrEmpty(Convert.ToString(jObject["payQrcode"])))
                                        {
                                            GCHandle hForm = GCHandle.Alloc(Convert.ToString(jObject["payQrcode"]));
                                            IntPtr pForm = GCHandle.ToIntPtr(hForm);
                                            SendMessage(CR.PubVal.GetCacheChargeHandle[iIndex], (int)CustomMsg.Receive_Fee, (int)pForm, 1);
                                        }
                                    }
                                    break;
                                #endregion
                                #region 机器人现金缴费 出场半开 现金缴费并出场
                                // Both cash types pass the same timeStamp and amount tuple.
                                // notify_userCashPay20 uses Receive_RobotCashChargeAllow and
                                // notify_userCashPay7 uses Receive_RobotCashCharge, so the type
                                // decides whether the exit is also allowed.
                                case nameof(RobotType.notify_userCashPay7)://出场半开
                                case nameof(RobotType.notify_userCashPay20)://现金缴费并出场
                                    #region MyRegion
                                    if (message.data != null)
                                    {
                                        JObject jObject = JObject.Parse(message.data.ToString());
                                        if (jObject != null && decimal.TryParse(Convert.ToString(jObject["payMoney"]), out decimal dm))
                                        {
                                            Tuple<string, decimal> tuple = new Tuple<string, decimal>
                                                (Convert.ToString(jObject["timeStamp"]), dm);
                                            GCHandle hForm = GCHandle.Alloc(tuple);
                                            IntPtr pForm = GCHandle.ToIntPtr(hForm);
                                            if (RobotType.notify_userCashPay20.ToString() == message.type)
                                            {
                                                // 收费并且出场
                                                SendMessage(CR.PubVal.GetCacheChargeHandle[iIndex], (int)CustomMsg.Receive_RobotCashChargeAllow, (int)pForm, 1);
                                            }
                                            else
                                            {
                                                // 出场半开
                                                SendMessage(CR.PubVal.GetCacheChargeHandle[iIndex], (int)CustomMsg.Receive_RobotCashCharge, (int)pForm, 1);
                                            }
                                        }
                                        else
                                        {
                                            LogManagement.WriteToFile(LoggerEnum.RobotLog, "接收机器人现金缴费金额错误!", LogLevel.Error);
                                        }
                                    }
                                    #endregion
                                    break;
                                #endregion
                                #region 机器人 出场半开 打开档杆
                                // Tries the gate open at most five times (j from 0 to 4) and stops
                                // at the first SendOpen result of "0". Only a successful open
                                // takes a photo and records an exceptional pass through
                                // AddYiChang. The robot is told 1 or 0 in either case.
                                case nameof(RobotType.query_opGateResult32):
                                    #region 打开档杆
                                    bool isOpenFlag = false;
                                    for (int j = 0; j <= 4; j++)
                                    {
                                        string resultCode = SendVoice.SendOpen(null,
                                            Model.PubVal.Channels[iIndex].iCtrlID,
                                            Model.PubVal.Channels[iIndex].sIP, 12, 5,
                                            m_hLPRClient[iIndex], Model.PubVal.Channels[iIndex].iXieYi);
                                        if (resultCode == "0")
                                        {
                                            isOpenFlag = true;
                                            break;
                                        }
                                    }
                                    if (isOpenFlag) //开闸后拍照进去 拍照出来
                                    {
                                        // The base64 photo goes into InPic on an entry lane
                                        // (iInOut 0) and into OutPic otherwise. The lane's own
                                        // name fills the matching gate name, and the robot label
                                        // fills the other.
                                        string strBase64 = EnterPat_Photo(iIndex);
                                        AdmissionModel aml = new AdmissionModel()
                                        {
                                            CardNO = "khdopen",
                                            CardType = "Person",
                                            InTime = DateTime.Now,
                                            CPH = "khdopen",
                                            OutTime = DateTime.Now,
                                            SFJE = new decimal?(0M)
                                        };
                                        if (Model.PubVal.Channels[iIndex].iInOut == 0)//入
                                        {
                                            aml.InGateName = Model.PubVal.Channels[iIndex].sInOutName;
                                            aml.OutGateName = "机器人开闸";
                                            aml.OutPic = "";
                                            aml.InPic = strBase64;
                                        }
                                        else
                                        {
                                            aml.InGateName = "机器人开闸";
                                            aml.OutGateName = Model.PubVal.Channels[iIndex].sInOutName;
                                            aml.InPic = "";
                                            aml.OutPic = strBase64;
                                        }

                                        aml.InOperatorCard = "";
                                        aml.InOperator = "";
                                        aml.OutOperatorCard = Model.PubVal.sUserCard;//操作员出场Code
                                        aml.OutOperator = Model.PubVal.sUserName;//操作员出场名称
                                        aml.InUser = Model.PubVal.sUserName;

                                        // The pass is recorded with zero charge, zero due and zero
                                        // balance; the lane's iBigSmall is kept.
                                        aml.YSJE = new decimal?(0M);
                                        aml.Balance = new decimal?(0M);

                                        aml.BigSmall = new int?(Model.PubVal.Channels[iIndex].iBigSmall);

                                        // Only a positive AddYiChang result is logged. A failed
                                        // insert is silent and does not change the reply.
                                        int iResult = bll.AddYiChang(aml);
                                        if (iResult > 0)
                                        {
                                            LogManagement.WriteToFile("机器人-车道【" + Model.PubVal.Channels[iIndex].sInOutName + "】-开闸！", LogLevel.Info);
                                        }
                                    }
                                    SendRobotData message_s_1 = new SendRobotData
                                    {
                                        resultCode = isOpenFlag ? 1 : 0,
                                        msg = "开闸指令应答",
                                        type = RobotType.query_opGateResult32.ToString()
                                    };
                                    // The reply always carries type query_opGateResult32, with
                                    // resultCode set from the open attempt.
                                    ReciveRobotData message_r_1 = CR.CR.SendMsgToRobot(handle, message_s_1);
                                    #endregion
                                    break;
                                #endregion
                                default:
                                    break;
                            }
                            // Leaves the handle search after the first matching slot, so a handle
                            // stored twice is served only for its first channel.
                            break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                CR.CR.ErrorLog("RobotDataRecieved:" + ex.Message + "\r\n" + ex.StackTrace, "Log_");
            }
            return 0;
        }
        #endregion
        #region 电子吧
        /// <summary>
        /// Runs on a BackgroundWorker until cancellation is requested. A countdown makes one
        /// maintenance pass roughly every 30 seconds. Each pass reconnects any link that is down
        /// and closes a link whose last heartbeat is older than HBTimeOutSec. It then sends a
        /// heartbeat on every link that is still connected. Any exception logs and ends the loop
        /// for good, because it returns instead of continuing.
        /// </summary>
        private void UpdateTcpStateBW_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            while (!UpdateTcpStateBW.CancellationPending)
            {
                try
                {
                    // After a pass the counter is reset to 30. The next 29 iterations each sleep
                    // one second (29 down to 1), and the 30th runs the pass with no sleep.
                    iThreePartyHeartRate--;
                    if (iThreePartyHeartRate > 0)
                    {
                        System.Threading.Thread.Sleep(1000);
                        continue;
                    }
                    iThreePartyHeartRate = 30;
                    for (int i = 0; i < CR.PubVal.AlipayBlueBoxTCPInterface.Length; i++)
                    {
                        if (CR.PubVal.AlipayBlueBoxTCPInterface[i] == null)
                            continue;
                        //检查并维持和服务端的连接
                        if (!CR.PubVal.AlipayBlueBoxTCPInterface[i].Connected)
                        {
                            // A link that has just been reconnected gets a heartbeat in the same
                            // pass, because Connected is checked again below.
                            CR.PubVal.AlipayBlueBoxTCPInterface[i].Connect(CR.PubVal.AlipayBlueBoxRemoteEP[i]);
                            if (CR.PubVal.AlipayBlueBoxTCPInterface[i].Connected)
                            {
                                //连接成功后更新最后收发心跳时间为当前时间
                                lastHBPTime[i] = DateTime.Now;

                                CR.CR.WorkLog("连接服务端成功!", "Work_");
                            }
                            else
                                CR.CR.WorkLog("连接服务端失败!", "Work_");
                        }
                        //连接维持中检查心跳
                        else
                        {
                            //此处检查如果超过一定时间没有收到服务端来的心跳包则关闭连接，以免因网络中断造成连接永不消失继续CPU占用
                            if ((DateTime.Now - lastHBPTime[i]).TotalSeconds > HBTimeOutSec)
                            {
                                // After Close, Connected is expected to be false, so no heartbeat
                                // is sent, and the next pass tries to reconnect.
                                CR.PubVal.AlipayBlueBoxTCPInterface[i].Close();
                                CR.CR.WorkLog("关闭客户端连接!", "Work_");
                            }
                        }
                        if (CR.PubVal.AlipayBlueBoxTCPInterface[i].Connected)
                        {
                            // Heartbeat fields: packageType "1", a new 32-hex-digit GUID without
                            // hyphens, the send time to milliseconds, and md5 computed by
                            // HttpHelper.MD5Encrypt32 over that send-time string.
                            RequestHeartbeat rh = new RequestHeartbeat()
                            {
                                packageType = "1",
                                netId = Guid.NewGuid().ToString("N"),
                                sendTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff")
                            };
                            rh.md5 = HttpHelper.MD5Encrypt32(rh.sendTime);
                            string sText = JsonConvert.SerializeObject(rh);
                            byte[] hsb = Encoding.UTF8.GetBytes(sText);
                            // Only a successful Send is logged; a failed send does nothing until
                            // the next pass.
                            bool b = CR.PubVal.AlipayBlueBoxTCPInterface[i].Send(hsb);
                            if (b)
                            {
                                CR.CR.SendReviceLog("发送【" + CR.PubVal.AlipayBlueBoxRemoteEP[i].ToString() + "】心跳数据:\r\n" + sText, "ThreePartyHeartBeat_");
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    CR.CR.ErrorLog("UpdateTcpStateBW_DoWork:" + ex.Message + "\r\n" + ex.StackTrace, "Log_");
                    return;
                }
            }
        }

        /// <summary>
        /// Decodes a third-party packet with Encoding.Default and trims trailing NULs, then
        /// trailing spaces. It parses only the text up to the first "}", so only the first flat
        /// JSON object is read. cmdType 5 refreshes lastHBPTime for the link whose endpoint string
        /// matches the sender. cmdType 3 and other values are accepted and ignored.
        /// </summary>
        private void AlipayBlueBoxTCPInterface_PackageRecieved(object sender, EventArgs e)
        {
            try
            {
                TCPInterface.BPackage p = e as TCPInterface.BPackage;

                string inData = System.Text.Encoding.Default.GetString(p.Data);
                inData = inData.TrimEnd('\0').TrimEnd(' ');
                CR.CR.SendReviceLog("接收三方设备【" + p.Ep.ToString() + "】数据：\r\n" + inData, "ThreePartyRawData_");
                // Text with no closing brace is logged above and then dropped.
                if (!inData.Contains("}"))
                    return;
                // Example: {"cmdType":5}{"x":1} becomes {"cmdType":5}. A nested object would be
                // cut at its inner brace and fail to parse, and the catch block would log it.
                string jsonData = inData.Substring(0, inData.IndexOf("}") + 1);
                JObject jo = (JObject)JsonConvert.DeserializeObject(jsonData);
                if (jo["cmdType"] != null)
                {
                    // The comparison is on text, so the value must render exactly as "5".
                    if (jo["cmdType"].ToString() == 5.ToString())
                    {
                        //收到客户端回过来的心跳后更新最后收发心跳时间为当前时间
                        for (int i = 0; i < CR.PubVal.AlipayBlueBoxRemoteEP.Length; i++)
                        {
                            if (CR.PubVal.AlipayBlueBoxRemoteEP[i] != null && CR.PubVal.AlipayBlueBoxRemoteEP[i].ToString() == p.Ep.ToString())
                            {
                                lastHBPTime[i] = DateTime.Now;
                                break;
                            }
                        }
                        CR.CR.SendReviceLog("接收三方设备【" + p.Ep.ToString() + "】心跳数据：\r\n" + inData, "ThreePartyHeartBeat_");
                    }
                    else if (jo["cmdType"].ToString() == 3.ToString())
                    {
                    }
                }
            }
            catch (Exception ex)
            {
                CR.CR.ErrorLog("在线监控：remoteTCPInterface_PackageRecieved:" + ex.Message + "\r\n" + ex.StackTrace, "Log_");
            }
        }

        /// <summary>
        /// Turns bytes into upper-case hex pairs, each followed by a space, so {0x0A, 0xFF} gives
        /// "0A FF " with a trailing space. An empty array gives "".
        /// </summary>
        private string ByteArrayToString(byte[] byteData)
        {
            string hex = "";
            for (int i = 0; i < byteData.Length; ++i)
            {
                hex += byteData[i].ToString("X2") + " ";
            }

            return hex;
        }
        #endregion
        #region 对接二维码
        /// <summary>
        /// Handles QR scanner datagrams. Only the last accepted packet is remembered. A packet with
        /// the same address, port and bytes arriving within 30 seconds of it is dropped. The
        /// channel is the one whose sSubJH equals the sender address, and Flag takes that channel's
        /// iInOut. Entry codes go to LQueue, and cash-pay codes go to the charge window with lParam
        /// 1.
        /// </summary>
        private void QRCodeBUdp_DGramRecieved(object sender, EventArgs e)
        {
            SYBEVAN.BPackage p = e as SYBEVAN.BPackage;
            // 有效期是相对时间
            if ((DateTime.Now - lastBPDT).TotalSeconds < 30)
            {
                if (lastBP != null)
                {
                    if (lastBP.Ep.Address.ToString() == p.Ep.Address.ToString() && lastBP.Ep.Port == p.Ep.Port)
                    {
                        byte[] b_last = lastBP.Data;
                        byte[] b_now = p.Data;
                        if (b_last.Length == b_now.Length)
                        {
                            bool isSameBuffer = true;
                            // Every byte is compared even after a mismatch; any single difference
                            // lets the packet through.
                            for (int i = 0; i < b_last.Length; i++)
                            {
                                if (b_last[i] != b_now[i])
                                {
                                    isSameBuffer = false;
                                }
                            }
                            if (isSameBuffer == true)
                                return;
                        }
                    }
                }
            }

            // The packet is remembered even when it is too short or matches no channel, so it
            // still suppresses identical repeats.
            lastBP = p;
            lastBPDT = DateTime.Now;
            // Payloads of 3 bytes or fewer are ignored after being recorded as the last packet.
            if (p.Data.Length > 3)
            {
                int iIndex = -1;

                for (int i = 0; i < Model.PubVal.Channels.Length; i++)
                {
                    if (Model.PubVal.Channels[i].sSubJH == p.Ep.Address.ToString())
                    {
                        iIndex = i;
                        break;
                    }
                }
                if (iIndex < 0)
                    return;
                Flag = Model.PubVal.Channels[iIndex].iInOut;

                // GetQRCode fills qrcType and qrCode from the raw bytes. Types other than the two
                // below do nothing.
                QRCodeRecvPackage a = new QRCodeRecvPackage();
                a.GetQRCode(p.Data);
                if (a.qrcType == QRCodeType.QRCodeIntoPark)
                {
                    ModelNode modelNode = new ModelNode()
                    {
                        iDzIndex = iIndex,
                        strFile = "",
                        strFileJpg = "",
                        strCPH = "66666666",
                        strQRCode = a.qrCode
                    };
                    CR.PubVal.LQueue.Enqueue(modelNode);
                }
                if (a.qrcType == QRCodeType.QRCodeCashPay)
                {
                    GCHandle hForm = GCHandle.Alloc(a.qrCode);
                    IntPtr pForm = GCHandle.ToIntPtr(hForm);
                    SendMessage(CR.PubVal.GetCacheChargeHandle[iIndex], (int)CustomMsg.Receive_Fee, (int)pForm, 1);
                }
            }
        }
        /// <summary>
        /// Handles payment-machine datagrams. Repeats are filtered by a key built from the
        /// payload's hex up to the first zero byte plus the sender address. The packet is then
        /// matched to every channel whose DianZiJiaoFeiIP equals the sender.
        /// </summary>
        private void QRCodeBUdpArray_DGramRecieved(object sender, EventArgs e)
        {
            SYBEVAN.BPackage p = e as SYBEVAN.BPackage;
            if (p != null && p.Data != null)
            {
                StringBuilder strHex = new StringBuilder();
                foreach (var b in p.Data)
                {
                    if (b == 0x00)
                        break;
                    strHex.Append(b.ToString("X2"));
                }
                string key = strHex.ToString() + p.Ep.Address;
                // Only NULs at either end are removed, and then a carriage return at either end.
                // Other whitespace is kept and counts toward the length test below.
                string strData = Encoding.UTF8.GetString(p.Data).Trim((char)0x00).Trim('\r');

                #region 过滤数据
                // A repeat within 5 seconds is logged and not processed. Unless it is the hex
                // value the code treats as OK, the sender gets a UDPSL.SendData reply. Entries
                // stay in dicRepeatData; later packets overwrite the time for their key.
                if (dicRepeatData != null && dicRepeatData.Keys.Contains(key))
                {
                    var timeSpan = DateTime.Now - dicRepeatData[key];
                    if (timeSpan.TotalSeconds <= 5)
                    {
                        CR.CR.SendReviceLog("缴费机接收重复数据不处理 Data：" + strHex.ToString(), "PaymentMachine_");
                        #region MyRegion
                        //电子缴费机: OK
                        if (strHex.ToString().Trim() == "B53030")
                        {
                            Console.WriteLine("电子缴费机- OK");
                        }
                        else
                        {
                            UDPSL.SendData(p.Ep.Address.ToString(), 1, "", false);
                        }
                        #endregion
                        return;
                    }
                }
                // The time is stamped only for packets that pass the filter. Repeats are therefore
                // suppressed for 5 seconds after the last processed copy, not the last received
                // one.
                dicRepeatData[key] = DateTime.Now;
                #endregion
                // The loop runs to iChannelCount and does not stop at the first match, so several
                // channels sharing one payment-machine IP each handle the packet.
                for (int i = 0; i < Model.PubVal.iChannelCount; i++)
                {
                    if (!string.IsNullOrEmpty(Model.PubVal.Channels[i].DianZiJiaoFeiIP)
                        && Model.PubVal.Channels[i].DianZiJiaoFeiIP == p.Ep.Address.ToString())
                    {
                        #region MyRegion
                        //电子缴费机: OK
                        if (strHex.ToString() == "B53030")
                        {
                            Console.WriteLine("电子缴费机- OK");
                        }
                        else
                        {
                            // Text longer than 12 characters is echoed back to the machine with
                            // SendReturnData and passed to the charge window. Shorter text,
                            // including an empty payload, only gets the SendData reply.
                            if (!string.IsNullOrEmpty(strData) && strData.Length > 12)
                            {
                                UDPSL.SendReturnData(p.Ep.Address.ToString(), p.Data);
                                GCHandle hForm = GCHandle.Alloc(strData);
                                IntPtr pForm = GCHandle.ToIntPtr(hForm);

                                // This path uses lParam 2, where the robot and QR scanner paths
                                // pass 1.
                                SendMessage(CR.PubVal.GetCacheChargeHandle[i], (int)CustomMsg.Receive_Fee, (int)pForm, 2);
                            }
                            else
                            {
                                UDPSL.SendData(p.Ep.Address.ToString(), 1, "", false);
                            }
                        }
                        #endregion
                    }
                }

            }
        }
        /// <summary>
        /// Tracks channel clients by IP only, ignoring the port. A new connection from an IP
        /// already in ChannelMachineClients first closes and removes the old state, so one IP never
        /// holds two entries. The grid status is set through BeginInvoke so the cells are updated
        /// on the form's UI thread. A grid with no row for the IP is left unchanged.
        /// </summary>
        private void tcpServer_ClientConnected(object sender, AsyncEventArgs e)
        {
            TCPClientState state = e._state;
            if (state != null)
            {
                //1.先关闭已有连接，确保前一连接已经退出，防止出现线程阻塞
                string ClientIP = state.TcpClient.Client.RemoteEndPoint.ToString().Split(':')[0];
                string ClientPort = state.TcpClient.Client.RemoteEndPoint.ToString().Split(':')[1];
                // The old state is closed before the new one is stored at the end of this method,
                // so the old connection ends before its replacement is registered.
                if (CR.PubVal.ChannelMachineClients.ContainsKey(ClientIP))
                {
                    CR.PubVal.ChannelMachineClients[ClientIP].Close();
                    CR.PubVal.ChannelMachineClients.Remove(ClientIP);
                    CR.CR.WorkLog("DelConn:" + state.TcpClient.Client.RemoteEndPoint + "关闭连接", "Work_");
                    CR.CR.WorkLog("Conn:" + state.TcpClient.Client.RemoteEndPoint + "已重新连接", "Work_");
                    this.BeginInvoke(new MethodInvoker(() =>
                    {
                        for (int i = 0; i < dgClientsConnInfo.Rows.Count; i++)
                        {
                            if (dgClientsConnInfo.Rows[i].Cells["AndroidIP"].Value.ToString() == ClientIP)
                            {
                                dgClientsConnInfo.Rows[i].Cells["ConnState"].Value = "已重新连接";
                                break;
                            }
                        }
                    }));
                }
                else
                {
                    CR.CR.WorkLog("Conn:" + state.TcpClient.Client.RemoteEndPoint + "连接成功", "Work_");
                    this.BeginInvoke(new MethodInvoker(() =>
                    {
                        for (int i = 0; i < dgClientsConnInfo.Rows.Count; i++)
                        {
                            if (dgClientsConnInfo.Rows[i].Cells["AndroidIP"].Value.ToString() == ClientIP)
                            {
                                dgClientsConnInfo.Rows[i].Cells["ConnState"].Value = "连接成功";
                                break;
                            }
                        }
                    }));
                }
                //2.添加到列表
                CR.PubVal.ChannelMachineClients[ClientIP] = state;
            }
        }
        #endregion
    }
}
