/*
 * Handles the parking charge window's button and selection events. MonthIfBilling reads the
 * current record and sets the month-card flags that decide whether a month car is charged;
 * BtnBack_Click and CancelCharge write the record back into the park and reset that state. The
 * other handlers switch card type or discount, release the car free or by force, read the fee
 * aloud, detect the fee manually and close the window on a timer. Slow work runs on background
 * threads or delegate BeginInvoke, and UI changes are sent back through Context.Send. Tmodel holds
 * the working record and OriginalTmodel a copy of the record as it was loaded.
 */
using AopSdk;
using BLL;
using IrisSkin4;
using log4net.Plugin;
using Model;
using Newtonsoft.Json;
using System;
using System.Collections.Concurrent;
using System.Data;
using System.Drawing;
using System.IO.Ports;
using System.Linq;
using System.Text;
using System.Threading;
using System.Web;
using System.Windows.Forms;
using UI.CR;
using UI.Personnel;
using UI.TCPInterface;
using UI.TempModel;

namespace UI.Parking
{
    public partial class ParkingChargeForm : Form
    {
        /// <summary>
        /// 计算月租车是否超时收费或累加计费
        /// </summary>
        /// <param name="dataTableRecord"></param>
        /// <param name="strCardTypeId"></param>
        private void MonthIfBilling(DataTable dataTableRecord, ref string strCardTypeId)
        {
            //取记录集中的月卡开始时间和结束时间
            Tmodel.sUserNo = Convert.ToString(dataTableRecord.Rows[0]["UserNO"]);
            // The start date is cut to 00:00 of its own day. The end date moves to 00:00 of the
            // next day, so an end date of day D stays valid through all of D.
            DateTime StartTime = Convert.ToDateTime(Convert.ToDateTime(dataTableRecord.Rows[0]["CarValidStartDate"].ToString()).ToShortDateString() + " 00:00:00");
            DateTime EndTime = Convert.ToDateTime(Convert.ToDateTime(dataTableRecord.Rows[0]["CarValidEndDate"].ToString()).AddDays(1).ToShortDateString() + " 00:00:00");
            //取卡类ID
            strCardTypeId = Convert.ToString(dataTableRecord.Rows[0]["CarCardType"]);
            // Only card type ids containing "Mth" count as month cards, and the validity-window
            // check further down applies only to them.
            bool isMonth = strCardTypeId.Contains("Mth");

            #region 验证是否授权通道
            // Each character of CarValidMachine goes through CR.CR.ConvertToBin and the results
            // are joined into one digit string. The digit at position iCtrlID-1 belongs to the
            // current channel.
            StringBuilder strbuilder = new StringBuilder();
            string iCtrlid = dataTableRecord.Rows[0]["CarValidMachine"].ToString();
            for (int i = 0; i < iCtrlid.Length; i++)
            {
                char c = iCtrlid[i];
                strbuilder.Append(CR.CR.ConvertToBin(c));
            }
            //已控制设备添加黑色车辆 加入未授权黑名单
            if (strbuilder.ToString().Substring(Model.PubVal.Channels[Tmodel.modulus].iCtrlID - 1, 1) == "1" && Model.PubVal.IsUnauthorizedChannel)
            {
                // Set only when this channel's digit is "1" and the unauthorized-channel option is
                // on. This method never sets it back to false.
                IsUnauthorizedChannelByCar = true;
            }
            #endregion

            // Defaults to the record's exit time. It is replaced below only in the multi-slot case
            // with the non-main-team option on.
            MonthMultiCWSFTime = Convert.ToDateTime(Tmodel.outDateTime);
            if (UI.CR.PubVal.bMorePaingCar && UI.CR.PubVal.bMorePaingType == 1)
            {
                // Any row returned for this card number marks the car as a multi-slot month car,
                // whatever the SFTime handling below does.
                DataTable dtMonthInCar = bll.GetInMoth(Tmodel.CardNo);
                if (dtMonthInCar.Rows.Count > 0)
                {
                    if (UI.CR.PubVal.bFZDCW)
                    {
                        //非主队全额计费更新缴费时间
                        if (dtMonthInCar.Rows[0]["SFTime"].ToString() != "") //非主队不算收费情况下的不同车位进入次数，重新取原进入的场内最后一个缴费时间
                        {
                            // Uses the last payment time of the car already in the park. If the
                            // text does not parse, TryParse leaves DateTime.MinValue.
                            DateTime.TryParse(Convert.ToString(dtMonthInCar.Rows[0]["SFTime"]), out MonthMultiCWSFTime);
                        }
                    }
                    isMonthMultiCW = true;
                }
            }
            // IndexOf is a plain substring test on the configured string, so a card type id found
            // anywhere in sMonthOutChargeType forces charging.
            if (!(Model.PubVal.sMonthOutChargeType.IndexOf(strCardTypeId) < 0))//检测是否要强制计费
                isMonthOutChargeType = true;

            if (UI.CR.PubVal.bMonthBigStayCharge)
            {
                // Checked only when the big-stay option is on. A listed card type keeps
                // temporary-car billing.
                if (!(Model.PubVal.strMothRetentionTemp.IndexOf(strCardTypeId) < 0)) //检测是否是月租车保留临时车计费
                    isMonthRetentionTemp = true;
            }

            // The car counts as overtime when it is a month card and now is before the start or on
            // or after the end boundary. In that case the money is left for the caller to work
            // out.
            if ((StartTime > DateTime.Now || EndTime < DateTime.Now) & isMonth)
            {
                isMonthOverTime = true;
            }
            else
            {
                // The else branch also runs for non-month card types. Unless one of the three
                // charging flags is set, the fee is cleared to "0.00".
                if (!(isMonthMultiCW || isMonthOutChargeType || isMonthRetentionTemp))
                {
                    Tmodel.Money = "0.00";
                }
            }
        }

        #region 出入控制
        /// <summary>
        /// 返回上一步，记录重写回入场
        /// </summary>
        /// <param name="sender">对象</param>
        /// <param name="e">事件</param>
        private void BtnBack_Click(object sender, EventArgs e)
        {
            // Nothing is written back unless the operator confirms with Yes.
            if (MessageBox.Show("请确认是否返回上一步？\t\r若点击【是】，该记录将重写回入场！并保存日志！", "提示"
                                        , MessageBoxButtons.YesNo) == DialogResult.No) return;
            // Retry loop: i runs 5,4,…,0 with no delay between attempts, so there are at most six
            // write-back attempts. The message appears only after the sixth one fails.
            for (int i = 5; ; --i)
            {
                // Passes the isWriteBack field, whereas CancelCharge always passes true.
                int iRet = bll.RstInGateRetrography(Tmodel.CardNo, Tmodel.CPH,
                                                                 Convert.ToDateTime(Tmodel.inDateTime),
                                                                 Tmodel.modulus, isWriteBack);
                if (iRet > 0)
                {
                    // Restores the record from the copy taken at load. It then clears every flag
                    // MonthIfBilling can set, so the next fee calculation does not inherit this
                    // one's month-card decisions.
                    Tmodel = CR.CR.Clone(OriginalTmodel);
                    isMonthOverTime = false;
                    isMonthMultiCW = false;
                    // Resets to the restored record's exit time, dropping any earlier payment time
                    // taken from a car already in the park.
                    DateTime.TryParse(Tmodel.outDateTime, out MonthMultiCWSFTime);        // 写回的时候清空这个变量
                    isMonthOutChargeType = false;
                    isMonthRetentionTemp = false;
                    isOverTimeSF = false;
                    //重新加载入场信息
                    this.GetControlDetails.LblCPH.Text = Tmodel.CPH;

                    this.GetControlDetails.StrCardType = Tmodel.CardType;
                    // Stops timerBar before LoadNoInParkRecord reloads the entry details, and
                    // updates the title to the plate.
                    timerBar.Enabled = false;
                    LoadNoInParkRecord();
                    this.Text = Tmodel.CPH;

                    isNoInRecordOK = false;
                }
                else if (i <= 0)
                {
                    MessageBox.Show("记录写回场内失败，请重新再试...", "操作提示");
                }
                else
                    continue;
                break;
            }
        }

        /// <summary>
        /// Asks for confirmation and logs any exception thrown before the asynchronous work starts.
        /// </summary>
        private void BtnCancelCharge_Click(object sender, EventArgs e)
        {
            try
            {
                if (MessageBox.Show("请确认是否取消收费？\t\r若点击【是】，该记录将重写回入场！", "提示"
                                         , MessageBoxButtons.YesNo) == DialogResult.No) return;
                CancelCharge();
            }
            catch (Exception ex)
            {
                LogManagement.WriteToFile("[" + Tmodel.CPH + "]取消收费执行过程异常", LogLevel.Error,ex);
            }
        }

        /// <summary>
        /// isPeoson decides whether a failure message box is shown to the operator. isOnlyWrite
        /// skips the terminal and robot notices but keeps the rest of the steps.
        /// </summary>
        private void CancelCharge(bool isPeoson = true, bool isOnlyWrite = false)
        {
            LoadingAnimation("正在执行取消收费中...", false);
            // Disabling the button stops a second cancel from starting. Only the failure path
            // turns it back on.
            btnCancelCharge.Enabled = false;

            // Returns true once the record is back in the park, even if a later notice throws.
            // Those errors are caught and logged inside. It returns false after six failed
            // write-backs or on an exception outside the inner try.
            Func<bool> func = () =>
            {
                try
                {
                    // Same six-attempt countdown as BtnBack_Click, but the last failure returns
                    // false instead of showing a message.
                    for (int i = 5; ; --i)
                    {
                        int iRet = bll.RstInGateRetrography(Tmodel.CardNo, Tmodel.CPH, Convert.ToDateTime(Tmodel.inDateTime), Tmodel.modulus, true);
                        if (iRet > 0)
                        {
                            try
                            {
                                // The notice steps run only after a successful write-back, so none
                                // of them runs for a car that is still out of the park.
                                QRWithdrawal(); //开闸信息撤回
                                // Runs only for an automatic plate discount of type 2, passing its
                                // discount id.
                                if (UI.CR.PubVal.bAutoCPHDZ && UseNDiscountInfo != null && UseNDiscountInfo.iType == 2)
                                {
                                    bll.UpdateAutoCPHDZ(Tmodel.CPH, UseNDiscountInfo.DiscountID);
                                }

                                //情况点阵屏数据-
                                //通知显示对列设备中的电子缴费屏
                                if (Model.PubVal.bIsDianZiJiaoFei)
                                {
                                    if (UDPSL.QRCodeBUdp != null)
                                    {
                                        // Sends an empty payload to this channel's electronic
                                        // payment screen when the QR UDP object exists.
                                        UDPSL.SendData(Model.PubVal.Channels[Tmodel.modulus].DianZiJiaoFeiIP, 0, "", true);
                                    }
                                }
                                //微信取消临时车出场
                                if (Model.PubVal.bCloudPark && Model.PubVal.bCouldWxScan)
                                {
                                    // If the operator changed the card type in the window, the
                                    // cloud entry record gets the converted type of the new
                                    // selection.
                                    if (OriginalTmodel.CardType != GetControlDetails.StrCardType)
                                    {
                                        string cardtype1 = CR.CR.GetCardType(GetControlDetails.StrCardType, 0);
                                        string IsTempCard1 = CR.CR.CardTypeConvert(cardtype1);
                                        bll.UpdateEnterCar(Tmodel.orderNo, IsTempCard1);
                                    }
                                    // A positive iEstoutId means an estimated exit was recorded
                                    // for this car, and it is cancelled here. iRet is overwritten
                                    // but the method has already chosen to return true.
                                    if (Model.PubVal.bCouldWxScan && iEstoutId > 0)
                                    {
                                        iRet = bll.CancelEstCarOut(iEstoutId);
                                    }
                                }
                                // 取消收费 扣减纸币机缴费金额
                                if (DicRobotCashPaymentCacheMoney.Values.Sum() > 0)
                                {
                                    string CacheId = this.Handle.ToString() + Tmodel.CardNo;
                                    int res = bll.UpdateBanknotePaymenCache(1, CacheId, Tmodel.orderNo);
                                    if (res > 0)
                                    {
                                        LogManagement.WriteToFile("[" + Tmodel.CPH + "] 车辆因取消收费或收费超时写回场内，执行纸币缴费金额缓存操作成功!", LogLevel.Info, null);
                                    }
                                    else
                                    {
                                        LogManagement.WriteToFile("[" + Tmodel.CPH + "] 车辆因取消收费或收费超时写回场内，执行纸币缴费金额缓存操作失败!", LogLevel.Info, null);
                                    }
                                }

                                #region 交互信息
                                if (!isOnlyWrite)
                                {
                                    #region 子机终端发送微信取消数据
                                    // This branch needs WeChat scan and paper enabled, with the
                                    // show screen off. The notice is sent only if the channel's
                                    // terminal address has a client and its TCP connection is
                                    // open.
                                    if (Model.PubVal.bCouldWxScan && Model.PubVal.bIsEnablePaper && !Model.PubVal.bIsShowScreen)
                                    {
                                        if (UI.CR.PubVal.ChannelMachineClients.ContainsKey(Model.PubVal.Channels[Tmodel.modulus].AndroidIP) &&
                                                UI.CR.PubVal.ChannelMachineClients[Model.PubVal.Channels[Tmodel.modulus].AndroidIP].TcpClient.Connected)
                                        {
                                            C_S_CarOutModel c_S_CarOutModel = new C_S_CarOutModel();
                                            c_S_CarOutModel.FlowNumber = Tmodel.FlowNumber;
                                            c_S_CarOutModel.QrCode = Tmodel.Temp4;

                                            string JsonStr = JsonConvert.SerializeObject(c_S_CarOutModel);
                                            byte[] Buffer = System.Text.Encoding.UTF8.GetBytes(JsonStr);
                                            // The flow number and QR text go out as UTF-8 JSON
                                            // wrapped in a TCPPackage marked as a server reply.
                                            TCPPackage tCPPackage = new TCPPackage(TCPCommandType.订单信息查询结果接收, DirectionType.服务器返回, Buffer);
                                            byte[] data = TCPPackage.GetBytes(tCPPackage);
                                            //TCP发送终端数据
                                            UI.CR.PubVal.ChannelMachineTcpServer.Send(UI.CR.PubVal.ChannelMachineClients[Model.PubVal.Channels[Tmodel.modulus].AndroidIP], data);
                                            LogManagement.WriteToFile(LoggerEnum.ChannelMachineLog, "发送取消收费数据：" + JsonStr, LogLevel.Info, null);
                                        }
                                    }
                                    #endregion
                                    #region 机器人发送取消收费数据
                                    // A robot notice is sent only when robots are enabled and this
                                    // record carries a robot handle above zero.
                                    if (Model.PubVal.IsEnableRobot && Tmodel.iRobotHandle > 0)
                                    {
                                        SendRobotData _SendRobotData = new SendRobotData()
                                        {
                                            type = RobotType.CancelPay.ToString()
                                        };
                                        CR.CR.SendMsgToRobot(Tmodel.iRobotHandle, _SendRobotData);
                                    }
                                    #endregion
                                }
                                #endregion
                                #region 二维码
                                // Needs the scan-payment option, the show screen and a non-empty
                                // terminal address for the channel. A failure here is only logged
                                // and does not stop the later steps.
                                if (UI.CR.PubVal.bSMPaymentOrder && Model.PubVal.bIsShowScreen && !string.IsNullOrEmpty(Model.PubVal.Channels[Tmodel.modulus].AndroidIP))
                                {
                                    try
                                    {
                                        // 取消二维码交互
                                        string result = HttpHelper.md5_Encode("znykt");
                                        // The key sent is the MD5 text that HttpHelper.md5_Encode
                                        // produces for the fixed word.
                                        HttpHelper.HttpGet($"AdPlayback?Key={result}", Model.PubVal.Channels[Tmodel.modulus].AndroidIP);
                                    }
                                    catch (Exception ex)
                                    {
                                        LogManagement.WriteToFile("特定一体机取消二维码失败！", LogLevel.Error, ex);
                                    }
                                }
                                #endregion
                                #region 云监测
                                if (Model.PubVal.IsMonitoringCenterEnable)
                                {
                                    // The in and out times come from the window labels, or from
                                    // the record when a label is empty.
                                    EventRecordModel model = new EventRecordModel()
                                    {
                                        eventContent = string.Format("{0}正常出场计费", Tmodel.CPH),

                                        eventLaneNo = Model.PubVal.Channels[Tmodel.modulus].iCtrlID,
                                        eventLaneName = Model.PubVal.Channels[Tmodel.modulus].sInOutName,
                                        eventSource = Model.PubVal.sLocalPC,
                                        eventType = Model.EventType.Event_CarOut.ToString(),
                                        carNo = Tmodel.CPH,
                                        cardNo = Tmodel.CPH,
                                        chargeMoney = GetControlDetails.DecimalSFJE,
                                        recvMoney = GetControlDetails.DecimalYSJE,

                                        stayTime = GetControlDetails.LblStayTime.Text,
                                        inTime = Convert.ToDateTime(string.IsNullOrEmpty(GetControlDetails.LblInTime.Text) ? Tmodel.inDateTime : GetControlDetails.LblInTime.Text),
                                        outTime = Convert.ToDateTime(string.IsNullOrEmpty(GetControlDetails.LblOutTime.Text) ? Tmodel.outDateTime : GetControlDetails.LblOutTime.Text),
                                        realInTime = Convert.ToDateTime(string.IsNullOrEmpty(GetControlDetails.LblInTime.Text) ? Tmodel.inDateTime : GetControlDetails.LblInTime.Text),
                                        orderNo = Tmodel.orderNo,
                                        carType = GetControlDetails.StrCardType,
                                    };

                                    eventBLL.AddEventRecord(model);
                                }
                                #endregion

                                #region LED声音指示
                                // Builds the LED/voice packet, using the current payment type
                                // index as a two-digit hex string in the URL.
                                String PreSend1 = CR.CR.LedSound_New(Model.PubVal.byteLSXY[Model.PubVal.iLSIndex,1], "FFFF", "FFFF", "FFFF", "FFFF");
                                string SMUrl = "";
                                String sURL = CR.CR.SMUrlConvertX2(SMUrl, GetControlDetails.ComboxPaymentTypes.SelectedIndex.ToString("X2"));
                                SendVoice.LoadLsNoX2010znyktSM(null, Model.PubVal.Channels[Tmodel.modulus].iCtrlID, Model.PubVal.Channels[Tmodel.modulus].sIP, (int)LinkType.云平台服务, (int)SubBusinessType.屏显推送语音, PreSend1, sURL, m_nSerialHandle, Model.PubVal.Channels[Tmodel.modulus].iXieYi);
                                #endregion
                            }
                            catch (Exception ex)
                            {
                                LogManagement.WriteToFile("取消收费写回场内成功！但执行交互流程失败...", LogLevel.Error, ex);
                            }
                            // The operation log entry is written after the inner try, so it is
                            // recorded whether or not the notices succeeded.
                            BLL.OptLogBLL.Instance.Add("取消收费", $"{Tmodel.CardNo}-{Tmodel.CPH} 取消收费：{GetControlDetails.DecimalSFJE} 元");
                            return true;
                        }
                        else if (i <= 0)
                        {
                            return false;
                        }
                    }
                }
                catch (Exception ex)
                {
                    LogManagement.WriteToFile("[" + Tmodel.CPH + "]取消收费执行过程异常", LogLevel.Error,ex);
                    return false;
                }
            };

            // The callback runs on a worker thread, so every form change is sent to the UI thread
            // through Context.Send.
            func.BeginInvoke((ar) =>
            {
                if (func.EndInvoke(ar))
                {
                    // Both flags are set before the window closes so the closing code can tell
                    // this was a successful cancel.
                    isManualClose = true;
                    isCancelSuccess = true;
                    Context.Send(o => this.Close(), null);
                }
                else
                {
                    Context.Send(o =>
                    {
                        btnCancelCharge.Enabled = true;
                        pnlLoading.Visible = false;
                        // Clearing this flag lets the auto-close timer try the cancel again.
                        isAutoCancelCharging = false;

                        if (isPeoson)
                        {
                            MessageBox.Show("取消收费执行失败，请重试...", "操作提示");
                        }
                    }, null);
                }
            }, null);
        }

        /// <summary>
        /// 切换卡类型
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ComboxCardType_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // The combo is disabled during the switch and the finally block turns it back on,
                // including on early returns.
                GetControlDetails.ComboxCardType.Enabled = false;

                if (GetControlDetails.ComboxCardType.SelectedIndex > -1)
                {
                    //此处不能简写为string strCardTypeId = GetControlDetails.ComboxCardType.SelectedValue as string; 谨防空异常
                    DataRowView m_DataRowView;
                    // While the combo still reports a DataRowView instead of an id, the handler
                    // leaves without any change.
                    if ((m_DataRowView = GetControlDetails.ComboxCardType.SelectedValue as DataRowView) != null) return;
                    string strCardTypeId = Convert.ToString(GetControlDetails.ComboxCardType.SelectedValue);

                    // Recalculates only when the id differs from the last one handled, so
                    // selecting the same type again does nothing.
                    if (strCardTypeId != strOldCardTypeId)
                    {
                        strOldCardTypeId = strCardTypeId;         //把新的类型赋给旧的参数

                        // Type ids that CR.CR.GetCardType maps to the invalid-card text are
                        // skipped, and no fee is recalculated.
                        if (CR.CR.GetCardType(strCardTypeId, 1) != "无效卡")
                        {
                            this.GetCardCharge(strCardTypeId);
                            // Re-selects the discount in use after GetCardCharge. FindIndex gives
                            // -1 if the id is no longer in the list, which clears the selection.
                            if (UseDiscountInfo != null)
                                GetControlDetails.ComboxDiscount.SelectedIndex = DiscountInfoList.FindIndex(m => UseDiscountInfo.DiscountID == m.DiscountID);
                            AsyBtnVoice();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogManagement.WriteToFile("收费窗口更换卡类异常", LogLevel.Error,ex);
            }
            finally
            {
                GetControlDetails.ComboxCardType.Enabled = true;
            }

        }

        #endregion

        /// <summary>
        /// 手动断电 强制放行
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnCutOff_Click(object sender, EventArgs e)
        {
            // The window is hidden and marked paid before the forced pass starts, so the
            // auto-close timer's first check sees isPaySuccessful set.
            this.Visible = false;
            isPaySuccessful = true;

            Action passAct = new Action(() =>
            {
                // Mode 4 pass. It runs on a pool thread through BeginInvoke, and EndInvoke in the
                // callback completes the call.
                PassProcessing(4, true, true, 0);
            });
            passAct.BeginInvoke(o =>
            {
                passAct.EndInvoke(o);
            }, null);
        }

        /// <summary>
        /// Shared handler: an enabled button takes SetColor and a disabled one turns light gray.
        /// </summary>
        private void Button_EnabledChanged(object sender, EventArgs e)
        {
            Button btn = sender as Button;
            if (btn != null)
            {
                if (btn.Enabled)
                {
                    btn.BackColor = SetColor;
                }
                else
                {
                    btn.BackColor = Color.LightGray;
                }
            }
        }

        /// <summary>
        /// 免费放行
        /// </summary>
        /// <param name="sender">对象</param>
        /// <param name="e">事件</param>
        private void BtnFree_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("请确认是否免费放行？\t\r若点击【是】，该车辆将被免费放行！", "提示"
                                      , MessageBoxButtons.YesNo) == DialogResult.No) return;
            // A free release requires a reason. The check comes after the confirmation, and an
            // empty reason sends focus back to the reason box.
            if (String.IsNullOrEmpty(GetControlDetails.ComboxFreeReason.Text))
            {
                MessageBox.Show("请填写免费放行原因", "操作提示");
                GetControlDetails.ComboxFreeReason.Focus();
                return;
            }
            PassProcessing(5, true, true, 0);
        }

        /// <summary>
        /// 拍摄证件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnPapers_Click(object sender, EventArgs e)
        {
            // Uses the same free-release confirmation as BtnFree_Click, but needs no reason: after
            // the modal camera dialog closes, a fixed reason is filled in before the mode 5 pass.
            if (MessageBox.Show("请确认是否免费放行？\t\r若点击【是】，该车辆将被免费放行！", "提示"
                     , MessageBoxButtons.YesNo) == DialogResult.No) return;

            PhotoDataHandler();
            PersCam frm = new PersCam();
            frm.ShowDialog();
            GetControlDetails.ComboxFreeReason.Text = "证件抓拍免费放行";
            PassProcessing(5, true, true, 0);
        }

        private void BtnVoice_Click(object sender, EventArgs e)
        {
            AsyBtnVoice();
        }

        /// <summary>
        /// btnVoice.Enabled works as the busy mark. While it is false, further calls start no new
        /// quote thread.
        /// </summary>
        private void AsyBtnVoice()
        {
            if (btnVoice.Enabled)
            {
                btnVoice.Enabled = false;
                Thread thrVoice = new Thread(() => VoiceQuote())
                {
                    IsBackground = true,
                    Priority = ThreadPriority.Highest,
                    Name = "VoiceQuote"
                };
                thrVoice.Start();
            }
        }

        private void btnDiscoverSF_Click(object sender, EventArgs e)
        {
            // InspectionFee(1) runs on a background thread while the loading panel shows. The
            // button stays disabled until the finally block.
            LoadingAnimation("执行手动检测收费中...", false);

            btnDiscoverSF.Enabled = false;
            Thread thread = new Thread(() =>
            {
                try
                {
                    InspectionFee(1);
                }
                catch (Exception ex)
                {
                    LogManagement.WriteToFile("手动检测收费过程执行异常", LogLevel.Error,ex);
                }
                finally
                {
                    // The UI is restored only while the form has not been closed.
                    if (!isCloseForm)
                    {
                        Context.Send(o =>
                        {
                            pnlLoading.Visible = false;
                            btnDiscoverSF.Enabled = true;
                        }, null);
                    }
                }
            })
            {
                IsBackground = true,
                Priority = ThreadPriority.Highest,
                Name = "DiscoverSF"
            };
            thread.Start();
        }

        /// <summary>
        /// 收费项选择事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ComboxDiscount_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Ignored while the details are being loaded, so filling the combo does not trigger a
            // recalculation.
            if (isLoadDetails) return;

            // Compares by reference. The else branch runs both when nothing is selected and when
            // the selection is already the discount in use, and both cases clear UseDiscountInfo.
            if (GetControlDetails.ComboxDiscount.SelectedIndex > -1 && (DiscountInfo)GetControlDetails.ComboxDiscount.SelectedItem != UseDiscountInfo)
            {
                UseDiscountInfo = (DiscountInfo)GetControlDetails.ComboxDiscount.SelectedItem;
                //推荐折扣售价
                GetControlDetails.DecimalSFJE = GetDiscountMoney(UseDiscountInfo, UseNDiscountInfo);
                AsyBtnVoice();
            }
            else
            {
                UseDiscountInfo = null;
            }
        }

        /// <summary>
        /// Set when the timer starts an automatic cancel. Cleared only when that cancel fails, so a
        /// pending or successful cancel is never started twice.
        /// </summary>
        private bool isAutoCancelCharging;

        private void TimerAutoClsoeWindows_Tick(object sender, EventArgs e)
        {
            try
            {
                // After a successful payment with the form closed, no tick does anything.
                if (isPaySuccessful && isCloseForm) return;//付款成功且窗口已关闭时不执行

                // Re-entry guard for overlapping ticks. The finally block releases it, including
                // after the early returns.
                if (isTimerAutoClsoeWindows) return;
                isTimerAutoClsoeWindows = true;
                
                //超过自动关闭时长则取消收费
                if (Model.PubVal.bAutoCloseChargeFormTime && DateTime.Now.Subtract(dateTimeStartShow).TotalSeconds>Model.PubVal.iAutoCloseChargeFormTime)
                {
                    if (isAutoCancelCharging) return;
                    isAutoCancelCharging = true;
                    // isPeoson is false, so a failed automatic cancel shows no message box.
                    CancelCharge(false, false);
                    return;
                }

                #region 自主缴费时长处理
                if (UI.CR.PubVal.bAutoMinutes && DateTime.Now.Subtract(dateTimeStartShow).TotalSeconds > UI.CR.PubVal.iAutoSetMinutes)
                {
                    LoadingAnimation("正在执行放弃开闸操作，请稍候...", false);
                    // When the self-pay time limit has passed, the car goes through pass mode 8
                    // with false for both flags.
                    PassProcessing(8, false, false, 0);
                }
                #endregion

            }
            catch (Exception ex)
            {
                LogManagement.WriteToFile("检测关闭收费窗口过程异常", LogLevel.Error,ex);
            }
            finally
            {
                isTimerAutoClsoeWindows = false;
            }
        }

        private void BtnDCWquery_Click(object sender, EventArgs e)
        {
            // A new info window is opened without blocking, filled from the record's user number
            // and the window's in time, out time and plate labels.
            frmDCWinfo = new frmDCW_ChargeInfo();
            frmDCWinfo.sUserNO = Tmodel.sUserNo;
            frmDCWinfo.sInTime = this.GetControlDetails.LblInTime.Text;
            frmDCWinfo.sOutTime = this.GetControlDetails.LblOutTime.Text;
            frmDCWinfo.sCPH = this.GetControlDetails.LblCPH.Text;
            frmDCWinfo.Show();
        }
    }
}
