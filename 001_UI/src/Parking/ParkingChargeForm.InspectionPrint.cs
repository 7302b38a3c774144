/*
 * Detects whether the vehicle shown in the parking charge form has been paid for, and outputs the
 * exit receipt. InspectionFee checks three sources in turn: the QR orders the form has issued, the
 * central-charge records, and an active query for the CCB aggregated-QR payment. On success it
 * sets isPaySuccessful, GetPayType and strPaymentOrder, then hands control to NoInRecordOpenBrake
 * or PassProcessing. BtnPrint_Click sends the receipt to the channel machine over TCP, to the
 * robot, or to the local printer. The local path fills richBoxSmallTicketPrintContent before
 * calling printDocument.Print, whose PrintPage handler reads those lines back.
 */
using BLL;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using IrisSkin4;
using Model;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using UI.CR;
using PubVal = Model.PubVal;
using UI.TCPInterface;
using UI.TempModel;
using System;
using System.Collections.Concurrent;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Runtime.Serialization.Json;
using System.Resources;
using System.Xml.Linq;
using System.Dynamic;

namespace UI.Parking
{
    public partial class ParkingChargeForm : Form
    {
        /// <summary>
        /// One polling pass over payment state; iType 0 reports success through NoInRecordOpenBrake
        /// and iType 1 through PassProcessing. Each of the three checks has its own try block, so
        /// an exception in one check still lets the later checks run in the same pass.
        /// </summary>
        private void InspectionFee(int iType)
        {
            // Skips all querying once isPaySuccessful is true. For iType 0 it also needs
            // isNoInRecordOK to be false. For iType 1 it is blocked while isNoInRecord is true and
            // isNoInRecordOK is false. For any other iType value only the isPaySuccessful test
            // applies. A skipped pass still sleeps 200 ms.
            if ((iType != 0 || !isNoInRecordOK) && (iType != 1 || !isNoInRecord || isNoInRecordOK) && !isPaySuccessful)
            {
                // Concurrent callers share the success flags and counters below, so the lock runs
                // their passes one at a time. The 100 ms sleep at the end is held inside the lock.
                lock (objInspectionFeeLock)
                {
                    try
                    {
                        //遍历订单集合进行缴费查询
                        foreach (var v in OrderCollections)
                        {
                            if (v.IsCheck)
                            {
                                // Only orders marked IsCheck are asked about, matched on pay type,
                                // payment order and plate. The first order that reports paid sets
                                // the shared payment fields.
                                if (CR.CR.SelectOrder(v.PayType, v.PaymentOrder, Tmodel.CPH))
                                {
                                    GetPayType = v.PayType;
                                    strPaymentOrder = v.PaymentOrder;
                                    isPaySuccessful = true;
                                    LogManagement.WriteToFile(LoggerEnum.ChargeFormLog, "[" + Tmodel.CPH + "]" + "查询[" + CR.PayTypeUtil.GetEnumDescription(v.PayType) + "]支付订单[" + v.PaymentOrder + "]缴费成功！详细订单数据" + JsonConvert.SerializeObject(v));
                                    // The iType 0 branch does not return, so the loop and the
                                    // later checks continue. The later checks all test
                                    // isPaySuccessful, which is now true, so they do nothing
                                    // further.
                                    if (iType == 0)
                                    {
                                        NoInRecordOpenBrake(true, true);
                                    }
                                    else
                                    {
                                        LoadingAnimation("查询二维码支付成功,正在执行出场中...");
                                        PassProcessing(7, true, true);
                                        return;
                                    }
                                };
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // Both catch blocks share this post-decremented counter, which limits how
                        // many errors get logged. For example, starting at 2, errors are logged
                        // while it reads 2, 1 and 0, giving three entries. The logged values are
                        // 1, 0 and -1, after which logging stops.
                        if (InspectionFeeErrorMaxCount-- >= 0)
                        {
                            LogManagement.WriteToFile(string.Format("执行查询订单过程异常-{0}-", InspectionFeeErrorMaxCount), LogLevel.Error, ex);
                        }
                    }
                    try
                    {
                        if (PubVal.bDetailLog)
                        {
                            LogManagement.WriteToFile(string.Format("检测中央收费判断参数:[isPaySuccessful&{0}][isCloseForm&{1}]", isPaySuccessful, isCloseForm), LogLevel.Info);
                        }
                        // The central-charge lookup runs only when the central-charge option is
                        // on, no payment has been found yet, and the form is not closing.
                        if (CR.PubVal.bCentralCharge && !isPaySuccessful && !isCloseForm)
                        {
                            var status = string.Empty;
                            var payType = string.Empty;
                            var payoverTime = string.Empty;
                            string strPayOrderNo = string.Empty;
                            // The lookup is keyed on order number, entry time, card number and
                            // parking lot number. Pay type, pay-over time, status and the paying
                            // order number come back through ref parameters. A return value above
                            // -1 means a record was found.
                            int returnInfo = bll.GetInspectionFeeInfor(Tmodel.orderNo, Tmodel.inDateTime, Tmodel.CardNo, PubVal.iParkingNo, ref payType, ref payoverTime, ref status, ref strPayOrderNo);
                            if (PubVal.bDetailLog)
                            {
                                LogManagement.WriteToFile(string.Format("检测中央收费判断参数:[Tmodel.orderNo&{0}][Tmodel.inDateTime&{1}][ Model.PubVal.iParkingNo&{2}]", Tmodel.orderNo, Tmodel.inDateTime, PubVal.iParkingNo), LogLevel.Info);
                            }
                            if (returnInfo > -1)
                            {
                                LoadingAnimation("当前已检测到中央缴费记录,正在执行出场中...");
                                //检测到中央缴费
                                isPaySuccessful = true;
                                GetPayType = PayTypeUtil.ConverToEnumPayType(payType);
                                // Sets iUploadPayRecord from the reported pay type: -1 for the
                                // listed platform and terminal types, and -2 for CCBPay. Any other
                                // pay type leaves iUploadPayRecord as it was.
                                switch (GetPayType)
                                {
                                    case EnumPayType.PlatformCash:
                                    case EnumPayType.PlatformAllipay:
                                    case EnumPayType.PlatformWX:
                                    case EnumPayType.ThirdPartyPay:
                                    case EnumPayType.AndroidTerminal:
                                    case EnumPayType.IOSTerminal:
                                    case EnumPayType.DeviceTerminal:
                                    case EnumPayType.WalletPay:
                                    case EnumPayType.SwiftPass:
                                    case EnumPayType.ICBCPay:
                                    case EnumPayType.ABCPay:
                                        iUploadPayRecord = -1;
                                        break;
                                    case EnumPayType.CCBPay:
                                        // The -2 marker and strPaymentOrder are set only when the
                                        // CCB order number returned by the central lookup is one
                                        // of this form's own orders.
                                        if (OrderCollections.FirstOrDefault(m => m.PayType == EnumPayType.CCBPay && m.PaymentOrder == strPayOrderNo) != null)
                                        {
                                            strPaymentOrder = strPayOrderNo;
                                            iUploadPayRecord = -2;
                                        }
                                        break;
                                }
                                // Status "2" means the form waits for the gate state in
                                // GetEstCarOut. This branch resets iUploadPayRecord to -1,
                                // overriding whatever the switch above set.
                                if (status == "2")
                                {
                                    // The post-decrement allows four retries after the first
                                    // failed read. That makes at most five queries, each preceded
                                    // by a 500 ms sleep, so the wait is roughly 2.5 s plus query
                                    // time.
                                    int iRest = 4;
                                    iUploadPayRecord = -1;
                                    while (true)
                                    {
                                        Thread.Sleep(500);
                                        DataTable dt = bll.GetEstCarOut(Tmodel.orderNo);
                                        // An OpenGateState of 1 in the first row means the gate
                                        // has already been opened. The form then finishes with
                                        // NoInRecordOpenBrake(true), or with PassProcessing using
                                        // false flags.
                                        if (dt.Rows.Count > 0 && int.TryParse(Convert.ToString(dt.Rows[0]["OpenGateState"]), out int state) && state == 1)
                                        {
                                            //开闸成功
                                            if (iType == 0)
                                            {
                                                GetControlDetails.DecimalSFJE = 0;
                                                GetControlDetails.DecimalYSJE = 0;
                                                NoInRecordOpenBrake(true);
                                                break;
                                            }
                                            else
                                            {
                                                PassProcessing(6, false, false);
                                                return;
                                            }
                                        }
                                        else
                                        {
                                            //等待开闸
                                            if (iRest-- > 0)
                                            {
                                                continue;
                                            }
                                            // Reached after the fifth failed read. The form stops
                                            // waiting and finishes with both flags set to true,
                                            // exactly as the non-"2" branch does.
                                            if (iType == 0)
                                            {
                                                GetControlDetails.DecimalSFJE = 0;
                                                GetControlDetails.DecimalYSJE = 0;
                                                NoInRecordOpenBrake(true, true);
                                                break;
                                            }
                                            else
                                            {
                                                PassProcessing(6, true, true);
                                                return;
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    //直接开闸
                                    if (iType == 0)
                                    {
                                        // Any status other than "2" finishes at once: iType 0
                                        // zeroes the charged and due amounts before opening, and
                                        // iType 1 passes code 6.
                                        GetControlDetails.DecimalSFJE = 0;
                                        GetControlDetails.DecimalYSJE = 0;
                                        NoInRecordOpenBrake(true, true);
                                    }
                                    else
                                    {
                                        PassProcessing(6, true, true);
                                        return;
                                    }
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        if (InspectionFeeErrorMaxCount-- >= 0)
                        {
                            LogManagement.WriteToFile(string.Format("执行中央缴费订单查询过程异常-{0}-", InspectionFeeErrorMaxCount), LogLevel.Error, ex);
                        }
                    }
                    try
                    {
                        // The active CCB query runs only when a "CCBPay" QR entry exists and a
                        // checked order matches that entry's Key. The last matching order is used.
                        if (OrderCollections.Count > 0 && dicQRcode != null && dicQRcode.Keys.Contains("CCBPay"))
                        {
                            var sModel = OrderCollections.LastOrDefault(m => m.PaymentOrder == dicQRcode["CCBPay"].Key && m.IsCheck);
                            // The counter increments only while a matching unpaid order exists.
                            // Because the test compares the pre-increment value, the query starts
                            // only after more than 600 such passes.
                            if (sModel != null && !isPaySuccessful && iInspectionFeeCount++ > 600)
                            {
                                // InspectionFeeTime is updated before the request, so the query
                                // runs at most once every 20 s, whether or not the previous
                                // request succeeded.
                                if (DateTime.Now.Subtract(InspectionFeeTime).TotalSeconds > 20)
                                {
                                    InspectionFeeTime = DateTime.Now;
                                    dynamic dy = new ExpandoObject();
                                    dy.key = Model.PubVal.ParkKey;
                                    dy.PayOrder_No = sModel.PaymentOrder;
                                    // Posts the park key and order number as JSON to
                                    // QueryCCBPayResult under the PayOrder/ path. An empty reply
                                    // is ignored.
                                    string sReturn = CR.HttpHelper.HttpPost("QueryCCBPayResult", JsonConvert.SerializeObject(dy), false, "PayOrder/");
                                    if (!string.IsNullOrEmpty(sReturn))
                                    {
                                        LogManagement.WriteToFile(LoggerEnum.CCBLog, Tmodel.CPH + "建行聚合扫码主动查询支付结果返回信息：" + sReturn);
                                        // The reply is JSON whose data field holds an XML
                                        // document. Both tags must be present and must not sit at
                                        // position 0 before any parsing is tried.
                                        if (sReturn.IndexOf("<DOCUMENT>") > 0 && sReturn.IndexOf("</QUERYORDER>") > 0)
                                        {
                                            JObject jObject = JObject.Parse(sReturn);
                                            var data = Convert.ToString(jObject["data"]);
                                            // Newlines and tabs are stripped from the XML text
                                            // before XDocument parses it.
                                            data = data.Replace("\n", "").Replace("\t", "");
                                            var xDocument = XDocument.Parse(data);
                                            // If DOCUMENT, QUERYORDER or STATUSCODE is missing,
                                            // the chained Element calls throw. The catch below
                                            // logs that error without a count limit.
                                            var statusCode = xDocument.Element("DOCUMENT").Element("QUERYORDER").Element("STATUSCODE").Value;
                                            //支付
                                            if (statusCode == "1")
                                            {
                                                LoadingAnimation("建行聚合扫码支付成功,正在执行出场中...");
                                                GetPayType = EnumPayType.CCBPay;
                                                isPaySuccessful = true;
                                                strPaymentOrder = sModel.PaymentOrder;
                                                // This path does not check iType, so it always exits
                                                // through PassProcessing. It uses code 7, the same
                                                // code as the scanned-order success for iType 1.
                                                PassProcessing(7, true, true);
                                                return;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        LogManagement.WriteToFile("执行建行支付查询缴费过程异常！", LogLevel.Error, ex);
                    }
                    // The pause between passes is held inside the lock, so concurrent callers are
                    // spaced out as well.
                    Thread.Sleep(100);
                }
            }
            else
            {
                // This sleep stops a caller that loops on InspectionFee from spinning while
                // querying is not needed.
                Thread.Sleep(200);
            }
        }

        /// <summary>
        /// On each tick the discount caption is rebuilt while automatic deduction is not running.
        /// When the label is wider than its panel it scrolls; otherwise it is pinned at (5,4).
        /// </summary>
        private void TimerBar_Tick(object sender, EventArgs e)
        {
            if (!isAutomaticDeductionRunning)
            {
                lblBarTip.Text = "";
                int index = 1;
                if (UseNDiscountInfo != null)
                {
                    // Numbering depends on which discounts exist. With both present they read
                    // "[1]… [2]…". With only UseDiscountInfo (Category not -1) it is labelled [1],
                    // because index was never incremented.
                    lblBarTip.Text = $"[{index++}]{UseNDiscountInfo.strDiscountDesc}  ";
                }
                if (UseDiscountInfo != null && UseDiscountInfo.Category != -1)
                {
                    lblBarTip.Text += $"[{index}]{UseDiscountInfo.DiscountDesc}";
                }
                if (!string.IsNullOrEmpty(lblBarTip.Text))
                {
                    lblBarTip.Text = $"优惠详情:{lblBarTip.Text}";
                }
                if (lblBarTip.Width > pnlBar.Width)
                {
                    ScrollShow();
                }
                else
                {
                    //正常显示
                    lblBarTip.Location = new Point(5, 4);
                }
            }
        }

        #region 滚动方法
        //滚动显示方法
        private void ScrollShow()
        {
            // Each call moves the label 20 px left. For example, with a 300 px label it wraps once
            // x reaches -300.
            mPostionX = mPostionX - 20;
            lblBarTip.Location = new Point(mPostionX, lblBarTip.Location.Y);
            // Once the label is fully off the left edge, it restarts at the panel's right edge so
            // the text scrolls in again.
            if (mPostionX <= -lblBarTip.Size.Width)
            {
                mPostionX = pnlBar.Width;
            }
            lblBarTip.Visible = true;
        }
        #endregion
        #region 打印小票
        /// <summary>
        /// Chooses where the receipt goes. The channel machine is used if reachable, then the robot
        /// if it has a handle, and otherwise the local printer. Any exception is logged and shown
        /// to the user, and the loading panel is always hidden.
        /// </summary>
        private void BtnPrint_Click(object sender, EventArgs e)
        {
            try
            {
                if (PubVal.bCouldWxScan)
                {
                    // The channel-machine route needs paper enabled, the screen disabled, and a
                    // connected TCP client for this channel's AndroidIP. If any of these fails,
                    // the robot and then the local printer are tried.
                    if (PubVal.bIsEnablePaper && !PubVal.bIsShowScreen && CR.PubVal.ChannelMachineClients.ContainsKey(PubVal.Channels[Tmodel.modulus].AndroidIP) && CR.PubVal.ChannelMachineClients[PubVal.Channels[Tmodel.modulus].AndroidIP].TcpClient.Connected)
                    {
                        //向通道机端发送打印车辆费用信息
                        S_C_ChargeNoticeModel sC_ChargeNotice = new S_C_ChargeNoticeModel()
                        {
                            FlowNumber = Tmodel.FlowNumber,
                            ChargeMoney = GetControlDetails.DecimalSFJE,
                            DiscountMoney = GetControlDetails.DecimalYSJE - GetControlDetails.DecimalSFJE,
                            InTime = Convert.ToDateTime(GetControlDetails.LblInTime.Text).ToString("yyyy-MM-dd HH:mm:ss"),
                            OutTime = Convert.ToDateTime(GetControlDetails.LblOutTime.Text).ToString("yyyy-MM-dd HH:mm:ss"),
                            RecvMoney = Convert.ToDecimal(GetControlDetails.DecimalYSJE),
                            VehicleNumber = GetControlDetails.LblCPH.Text,
                            OperatorName = PubVal.sUserName,
                            VehicleType = GetControlDetails.StrCardType,
                            PrintTitle = $"[{GetControlDetails.LblCPH.Text}]出场收费小票"
                        };
                        // Each discount is wrapped in brackets. When only UseDiscountInfo exists,
                        // += on the still-null property produces just that one bracketed text.
                        if (UseNDiscountInfo != null)
                        {
                            sC_ChargeNotice.DiscountDescribe = $"[{UseNDiscountInfo.strDiscountDesc}]";
                        }
                        if (UseDiscountInfo != null)
                        {
                            sC_ChargeNotice.DiscountDescribe += $"[{UseDiscountInfo.DiscountDesc}]";
                        }
                        // ChargeMoney is the charged amount SFJE, while RecvMoney is the due
                        // amount YSJE. DiscountMoney is their difference: for example, due 10 and
                        // charged 6 gives 4. The in and out times are parsed from label text, so
                        // unparsable text throws into the catch.
                        var sJson = JsonConvert.SerializeObject(sC_ChargeNotice);
                        var databyte = Encoding.UTF8.GetBytes(sJson);
                        // The JSON goes out as UTF-8 bytes inside a TCPPackage, sent to the client
                        // looked up by the same AndroidIP key.
                        TCPPackage tCPPackage = new TCPPackage(TCPCommandType.C_S_ChargeNoticeCmd, DirectionType.ChannelMachine, databyte);
                        var sendData = TCPPackage.GetBytes(tCPPackage);
                        CR.PubVal.ChannelMachineTcpServer.Send(CR.PubVal.ChannelMachineClients[PubVal.Channels[Tmodel.modulus].AndroidIP], sendData, null);
                        LogManagement.WriteToFile(LoggerEnum.ChannelMachineLog, "向通道机发送打印小票信息：" + sJson, LogLevel.Info);
                    }
                    else if (PubVal.IsEnableRobot && Tmodel.iRobotHandle > 0)
                    {
                        var currenttime = string.IsNullOrEmpty(GetControlDetails.LblStayTime.Text) ? "0天0小时0分钟" : GetControlDetails.LblStayTime.Text;
                        decimal currentprice = GetControlDetails.DecimalSFJE;
                        // When the robot cash cache holds a positive total and SFJE records exist,
                        // the first recorded amount is printed instead of the current charged
                        // amount.
                        if (DicRobotCashPaymentCacheMoney.Values.Sum() > 0 && listSFJERecords.Count > 0)
                        {
                            currentprice = listSFJERecords[0];
                        }
                        //发送机器人字符串
                        var sVehicleNumber = GetControlDetails.LblCPH.Text;
                        var sVehicleType = GetControlDetails.StrCardType;
                        var sStaytime = currenttime;
                        var sEnteringTime = GetControlDetails.LblInTime.Text;
                        var sExitTime = GetControlDetails.LblOutTime.Text;
                        var sFee = currentprice;
                        var sInvoiceQRCode = string.Empty;
                        if (PubVal.isInvoiceQRCode)
                        {
                            // The invoice link, built from the site domain, park key and order
                            // number, is included only when the invoice QR option is on. Otherwise
                            // the field stays empty.
                            sInvoiceQRCode = $"{PubVal.WxSiteDomain}/TcisByUrl/Openfp?parkingKey={PubVal.ParkKey}&orderNo={Tmodel.orderNo}";
                        }
                        var data = new { vehicleNumber = sVehicleNumber, vehicleType = sVehicleType, staytime = sStaytime, enteringTime = sEnteringTime, exitTime = sExitTime, fee = sFee, invoiceQRCode = sInvoiceQRCode };
                        var date = new SendRobotData()
                        {
                            type = RobotType.PrintTicket.ToString(),
                            msg = "主动打印小票",
                            data = data
                        };
                        // The robot receives a PrintTicket message whose data is the anonymous
                        // object above.
                        CR.CR.SendMsgToRobot(Tmodel.iRobotHandle, date);
                    }
                    else
                    {
                        // Local printing is the fallback when neither the channel machine nor the
                        // robot can take the receipt.
                        PrintByComputer();
                    }
                }
                else
                {
                    // When WeChat scanning is off, the local printer is the only route.
                    PrintByComputer();
                }
            }
            catch (Exception ex)
            {
                // The error goes to the operation log with the form title and stack trace, and is
                // also shown in a message box.
                OptLogBLL.Instance.Add($"{this.Text}:btnPrint_Click", ex.Message + "\r\n" + ex.StackTrace);
                MessageBox.Show(ex.Message + ":btnPrint_Click", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                // This runs in finally, so the loading panel is hidden even after an exception.
                pnlLoading.Visible = false;
            }
        }

        /// <summary>
        /// Fills the hidden rich text box with the receipt, then starts printing.
        /// PrintDocument_PrintPage draws the box's lines, so the text must be complete before Print
        /// is called.
        /// </summary>
        private void PrintByComputer()
        {
            richBoxSmallTicketPrintContent.Clear();
            bool istrue = false;
            string Discount1 = string.Empty;
            string Discount2 = string.Empty;
            CardTypeSetBLL bllCar = new CardTypeSetBLL();
            DataTable dt = bllCar.GetPrint();
            richBoxSmallTicketPrintContent.AppendText("         临时车收费票据\n");
            // Header text comes from the first row of the print settings. A blank Title or FTitle
            // adds no line.
            if (dt.Rows.Count > 0)
            {
                if (dt.Rows[0]["Title"].ToString() != "")
                {
                    richBoxSmallTicketPrintContent.AppendText(dt.Rows[0]["Title"].ToString() + "\n");
                }
                if (dt.Rows[0]["FTitle"].ToString() != "")
                {
                    richBoxSmallTicketPrintContent.AppendText(dt.Rows[0]["FTitle"].ToString() + "\n");
                }
            }

            richBoxSmallTicketPrintContent.AppendText("-----------------------------------\n");
            richBoxSmallTicketPrintContent.AppendText("  车牌号码：" + GetControlDetails.LblCPH.Text + "\n");
            richBoxSmallTicketPrintContent.AppendText("  \n");
            richBoxSmallTicketPrintContent.AppendText("  车辆编号：" + Tmodel.CardNo + "\n");
            richBoxSmallTicketPrintContent.AppendText("  \n");
            richBoxSmallTicketPrintContent.AppendText("  车辆类型：" + GetControlDetails.StrCardType + "\n");
            richBoxSmallTicketPrintContent.AppendText("  \n");
            richBoxSmallTicketPrintContent.AppendText("  入场时间：" + GetControlDetails.LblInTime.Text + "\n");
            richBoxSmallTicketPrintContent.AppendText("  \n");
            richBoxSmallTicketPrintContent.AppendText("  出场时间：" + GetControlDetails.LblOutTime.Text + "\n");
            // The due amount and discount lines appear only when at least one discount exists.
            // Without discounts the receipt shows only the charged amount.
            if (UseNDiscountInfo != null)
            {
                istrue = true;
                Discount1 = $"[{UseNDiscountInfo.strDiscountDesc}]";
            }
            if (UseDiscountInfo != null)
            {
                istrue = true;
                Discount2 += $"[{UseDiscountInfo.DiscountDesc}]";
            }
            if (istrue)
            {
                richBoxSmallTicketPrintContent.AppendText("  \n");
                richBoxSmallTicketPrintContent.AppendText("  应收金额：" + GetControlDetails.DecimalYSJE + "\n");
            }
            richBoxSmallTicketPrintContent.AppendText("  \n");
            richBoxSmallTicketPrintContent.AppendText("  收费金额：" + GetControlDetails.DecimalSFJE + "\n");
            richBoxSmallTicketPrintContent.AppendText("  \n");
            richBoxSmallTicketPrintContent.AppendText("  操作员名：" + PubVal.sUserName + "\n");
            if (istrue)
            {
                richBoxSmallTicketPrintContent.AppendText("  \n");
                // If only UseDiscountInfo exists, Discount1 stays empty, so the discount-method
                // line is blank and the discount text appears on the next line.
                richBoxSmallTicketPrintContent.AppendText("  打折方式：" + Discount1 + "\n");
                richBoxSmallTicketPrintContent.AppendText("  \n");
                richBoxSmallTicketPrintContent.AppendText("  " + Discount2 + "\n");
                istrue = false;
            }
            richBoxSmallTicketPrintContent.AppendText("  \n");
            richBoxSmallTicketPrintContent.AppendText("-----------------------------------\n");
            if (dt.Rows.Count > 0)
            {
                if (dt.Rows[0]["Footer"].ToString() != "")
                {
                    // The footer is appended without a trailing newline, so it becomes the last
                    // line of the box.
                    richBoxSmallTicketPrintContent.AppendText(dt.Rows[0]["Footer"].ToString());
                }
            }
            // Print raises PrintPage for the drawing. Setting TopMost afterwards brings this form
            // back to the front.
            printDocument.Print();
            TopMost = true;
        }
        //构建打印内容 
        private void PrintDocument_PrintPage(object sender, PrintPageEventArgs e)
        {
            //当前打印行
            int currentPage = 0;
            //获取当前控件用于打印的绘图面板，Graphics可以处理关于屏幕显示的所有绘图 
            Graphics g = e.Graphics;
            // linesPerPage is the margin height divided by the font height. For example, a margin
            // 30 font heights tall gives 30 lines. Drawing starts at left and top 0, which is the
            // page origin, not the margin.
            float linesPerPage = 0; //每页可打印的行数
            float yPosition = 0;  //打印位置的Y坐标 
            int count = 0;
            float left = 0;  //左边距 
            float top = 0;  //上边距  
            string line = null; //存储一行打印的内容 
            //初始化字体设置 
            Font printFont = new Font("宋体", 9);
            //linesPerPage是页面长度除以每行的长度，得到每页打印的行数 
            linesPerPage = e.MarginBounds.Height / printFont.GetHeight(g);
            // currentPage is a line index that starts at 0 on every call. A box with zero or one
            // line prints nothing.
            if (currentPage >= richBoxSmallTicketPrintContent.Lines.Length - 1)
            {
                e.HasMorePages = false;
                return;
            }
            // Lines are drawn one font height apart until linesPerPage is reached or the last line
            // is drawn. HasMorePages is only ever set to false, so output is a single page.
            while (count < linesPerPage &&
              ((line = richBoxSmallTicketPrintContent.Lines[currentPage++]) != null))
            {
                //Y坐标是每次开始绘图的高度，这个高度加上打印字体的高度，再加下要打印的字体的Y坐标，  
                //就可以使每打印的一行都比上一行在下一行打印，且不重叠 
                yPosition = top + (count * printFont.GetHeight(g));
                //绘图 
                g.DrawString(line, printFont, Brushes.Black, left, yPosition, new StringFormat());
                count++;
                // Returns right after the box's last line has been drawn.
                if (currentPage > richBoxSmallTicketPrintContent.Lines.Length - 1)
                {
                    return;
                }
            }
        }
        #endregion

        /// <summary>
        /// A barcode scanner typing into the QR box ends with Enter, which starts a payment using
        /// the scanned customer code.
        /// </summary>
        private void TextBoxQR_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // Both scan-payment options must be on. Otherwise the operator is told to enable
                // the feature in the lot settings.
                if (CR.PubVal.bSMPaymentSM && CR.PubVal.bSMPayment)
                {
                    LoadingAnimation("正在进行扫用户付款码支付过程，请稍候...");
                    // The payment runs on a background, highest-priority thread, so the UI stays
                    // responsive while the loading animation shows. The thread does not block
                    // closing the application.
                    new Thread(() => { AuthorizationCodePayment(GetControlDetails.StrQR); })
                    { IsBackground = true, Name = "AuthorizationCodePayment", Priority = ThreadPriority.Highest }.Start();
                }
                else
                {
                    MessageBox.Show("未启用扫描枪扫码支付功能，请在车场设置中启用功能再试！", "操作提示");
                }
            }
        }
    }
}
