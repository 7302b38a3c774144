/*
 * Finishes a vehicle's paid exit. It recalculates the fee when the card type changes, posts the
 * pending exit to the cloud platform, and on release writes the exit record, uploads payment
 * orders, opens the barrier and closes the window. GetCardCharge chooses the fee, applies plate
 * and coupon discounts and a daily cap, and leaves its results in GetControlDetails, Tmodel,
 * UseNDiscountInfo and UseDiscountInfo. AddEstOutRecords and PassProcessing then read those shared
 * fields, together with the cash cache DicRobotCashPaymentCacheMoney, so they use whatever
 * GetCardCharge last stored. PassProcessing serialises releases through a lock and runs UI work on
 * the form's thread through Context, and LoadingAnimation shows a full-window busy or warning
 * panel.
 */
using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Linq;
using System.Windows.Forms;
using BLL;
using Model;
using UI.CR;
using System.Media;
using UI.TempModel;
using Newtonsoft.Json;

using PubVal = Model.PubVal;

namespace UI.Parking
{
    public partial class ParkingChargeForm : Form
    {
        #region 方法...

        /// <summary>
        /// Shows the loading panel across the whole form with a message. In warning mode the
        /// spinner is hidden and only the red text is centred. In normal mode the spinner sits 20
        /// pixels above centre and the text 20 pixels below. For example, with a form 800 wide and
        /// a label 200 wide, the label's x is (800 - 200) / 2 = 300.
        /// </summary>
        private void LoadingAnimation(string strLoadMsg, bool isWarning = false)
        {
            // A call from another thread re-enters this method through Context.Send, which blocks
            // until the UI thread has run it, so the controls are only touched on the thread that
            // owns them.
            if (this.InvokeRequired)
            {
                // 使用SynchronizationContext异步更新父控件   
                Context.Send(o => LoadingAnimation(strLoadMsg, isWarning), null);
            }
            else
            {
                // Docking to Fill makes the panel cover the form, which is why the centring below
                // uses the form's Width and Height rather than the panel's.
                pnlLoading.Dock = System.Windows.Forms.DockStyle.Fill;
                lblLoadingTip.Text = strLoadMsg;
                if (isWarning)
                {
                    picLoading.Visible = false;
                    lblLoadingTip.ForeColor = Color.Red;
                    //计算让Label显示在Panel中间
                    lblLoadingTip.Location = new Point((this.Width - lblLoadingTip.Width) / 2, (this.Height - lblLoadingTip.Height) / 2);
                }
                else
                {
                    picLoading.Visible = true;
                    // The normal colour is set back here because an earlier warning call leaves
                    // the label red.
                    lblLoadingTip.ForeColor = SetColor;
                    //计算让picLoading显示在Panel中间
                    picLoading.Location = new Point(((this.Width - picLoading.Width) / 2), ((this.Height - picLoading.Height) / 2) - 20);
                    // With a form height of 600 and a label height of 20, the label's y is (600 -
                    // 20) / 2 + 20 = 310, placing it just under the spinner.
                    lblLoadingTip.Location = new Point((this.Width - lblLoadingTip.Width) / 2, ((this.Height - lblLoadingTip.Height) / 2) + 20);
                }
                // The panel is brought to the front before it is shown, so it appears above every
                // other control on the form.
                pnlLoading.BringToFront();
                pnlLoading.Visible = true;
            }
        }



        /// <summary>
        /// 收费放行操作
        /// </summary>
        /// <param name="iPassType">-1：上传0元出场支付记录；0：收费上传支付记录;1：手动修改车牌号上抬闸;2：免费上抬闸;3：关闭预览上传支付记录;4：启动自动识别缴费;5：特殊放行;6：检测中央收费;7：建行聚合通知补单功能调用;8:放弃开闸直接放行；9:中央一卡通支付后补单操作；10:中央改计费支付后补单操作；11:收费窗口空白处关闭确认调用</param>
        /// <param name="isOpenBrake">手动放行时是否开闸</param>
        /// <param name="isPlayCtrlVoice">是否播报开闸声音</param>
        /// <param name="deciRedEnvelopeChangeAmount">红包找零金额</param>
        private void PassProcessing(int iPassType, bool isOpenBrake = true, bool isPlayCtrlVoice = true, decimal deciRedEnvelopeChangeAmount = 0)
        {

            // Everything, including opening the barrier and closing the window, sits inside this
            // try. An exception from any database call or date conversion is only logged, so the
            // steps after it are skipped: no barrier command is sent and the form stays open.
            try
            {
                // The lock stops two release requests on this form from writing records and
                // uploading orders at the same time; a second caller waits until the first has
                // finished, including the Context.Send at the end.
                lock (objPassProcessingLock)
                {
                    //车牌识别入场，中央收费出场逻辑调整为确认缴费后立马发送抬闸指令
                    //将出场时间写入数据库，操作状态为正在通知支付，查询中央缴费结果成功并自行缴费后再操作确认是否放行
                    string cardType = UI.CR.CR.GetCardType(GetControlDetails.StrCardType, 0);
                    // The memo starts from the month-charge and daily-cap notes left by
                    // GetCardCharge plus the change-charge text. Pass types 5, 8 and 11 replace
                    // it, and the others append to it.
                    string strMsg = Tmodel.strMonthChargeMemo + Tmodel.strMaximumCharge + GetControlDetails.strChangeCharge;
                    bool isDiscount = false;
                    string strDiscount = string.Empty;
                    string Gate = PubVal.Channels[Tmodel.modulus].sInOutName;
                    // These are local copies of the form's DecimalYSJE and DecimalSFJE. Several
                    // cases zero them without touching the form values, so the exit record can
                    // show 0 while the cloud uploads below still read GetControlDetails.
                    decimal decimalYSJE = GetControlDetails.DecimalYSJE;
                    decimal decimalSFJE = GetControlDetails.DecimalSFJE;
                    bool isCheckCentral = false;
                    string discountID = "";
                    string discountMoney = "";
                    // Times shown on the labels take priority over the model's. Both strings are
                    // later parsed with Convert.ToDateTime, which throws on text it cannot read
                    // and sends control to the catch.
                    string intime = string.IsNullOrEmpty(GetControlDetails.LblInTime.Text) ? Tmodel.inDateTime : GetControlDetails.LblInTime.Text;
                    string outTime = string.IsNullOrEmpty(GetControlDetails.LblOutTime.Text) ? Tmodel.outDateTime : GetControlDetails.LblOutTime.Text;
                    // The switch only adjusts amounts, memo, card type, the discount fields and
                    // iUploadPayRecord. Cases 4, 9, 10 and 12, and any value not listed, keep the
                    // values read above.
                    switch (iPassType)
                    {
                        case 1://手动修改车牌号上抬闸                              
                            // No money is recorded for a manual plate change; the memo is tagged
                            // only when the plate discount's iType is 1 or 3.
                            decimalSFJE = 0;
                            if (UseNDiscountInfo != null)
                            {
                                if (UseNDiscountInfo.iType == 1)
                                {
                                    strMsg = strMsg + "[免费车]";
                                }
                                else if (UseNDiscountInfo.iType == 3)
                                {
                                    strMsg = strMsg + "[访客车]";
                                }
                            }
                            break;
                        case 2://免费上抬闸
                            decimalSFJE = 0;
                            break;
                        case 3://关闭预览上传支付记录
                            // Only a NoFeelingWX payment zeroes both amounts here; other pay types
                            // close the preview with the amounts unchanged.
                            if (GetPayType == EnumPayType.NoFeelingWX)
                            {
                                //判断是否为无感微信支付操作，将应收金额和实收金额设置为0，同时备注免费信息
                                decimalYSJE = 0;
                                decimalSFJE = 0;
                            }
                            break;

                        case 4://启动自动缴费
                            break;
                        case 5://特殊放行
                            // Special release replaces the memo with the chosen free reason and
                            // forces the card type to "Tfr". It clears both discounts, so nothing
                            // below marks a discount or consumes a coupon, and it sets
                            // iUploadPayRecord to 2, which selects the zero-amount upload. The
                            // receivable keeps the form's value.
                            strMsg = "[免费放行原因：" + GetControlDetails.ComboxFreeReason.Text;
                            cardType = "Tfr";
                            GetControlDetails.DecimalSFJE = 0;
                            decimalSFJE = 0;
                            decimalYSJE = GetControlDetails.DecimalYSJE;
                            UseNDiscountInfo = null;
                            UseDiscountInfo = null;
                            iUploadPayRecord = 2;
                            break;
                        case 6://检测中央支付状态
                            // The exit is written with zero amounts and isCheckCentral set. When a
                            // coupon is in use and iUploadPayRecord is not -2, the upload switches
                            // to case 3, which posts the form's difference DecimalYSJE -
                            // DecimalSFJE.
                            decimalYSJE = 0;
                            decimalSFJE = 0;
                            strMsg = strMsg + "[检测中央收费]";
                            isCheckCentral = true;
                            if (UseDiscountInfo != null && iUploadPayRecord != -2)
                            {
                                iUploadPayRecord = 3;
                            }
                            break;
                        case 7://启动建行聚合查单功能
                            if (GetPayType == EnumPayType.CCBPay)
                            {
                                strMsg = strMsg + "[建行聚合主动查单]";
                            }
                            break;
                        case 8://放弃开闸出场处理
                            strMsg = "放弃开闸写记录";
                            break;
                        case 9://中央一卡通支付后补单操作
                            break;
                        case 10://中央计费支付后补单操作
                            break;
                        case 11://收费窗口异常关闭确认调用
                            // The memo records the amount shown before it is zeroed. The
                            // receivable becomes the total of cached cash, which is 0 for an empty
                            // cache; cached notes of 5 and 10 give DecimalYSJE 15 and DecimalSFJE
                            // 0. iUploadPayRecord -1 matches no case in the upload switch below,
                            // so only the cash order can still be posted.
                            strMsg = string.Format("[收费窗口异常关闭，备注：实际收费金额为{0}元]", GetControlDetails.DecimalSFJE);
                            GetControlDetails.DecimalSFJE = 0;
                            GetControlDetails.DecimalYSJE = 0;
                            decimalSFJE = 0;
                            decimalYSJE = DicRobotCashPaymentCacheMoney.Count > 0 ? DicRobotCashPaymentCacheMoney.Values.Sum() : 0;
                            UseNDiscountInfo = null;
                            UseDiscountInfo = null;
                            iUploadPayRecord = -1;
                            break;
                        case 12://收费窗口特殊控制
                            break;
                    }


                    // A plate discount marks the record as discounted. For iType 2 the plate is
                    // passed to UpdateAutoCPHDZ with false once it has been used.
                    if (UseNDiscountInfo != null)
                    {
                        isDiscount = true;
                        strDiscount = "[" + UseNDiscountInfo.strDiscountDesc + "]";
                        if (UseNDiscountInfo.iType == 2)
                        {
                            //将使用完的临时免进表有关该车牌信息删除
                            bll.UpdateAutoCPHDZ(false, Tmodel.CPH);
                        }
                    }


                    // Coupons with Category -1 are ignored. Category 1 coupons supply discountID
                    // and discountMoney and are marked used before the exit record is written.
                    // When cash was inserted and listSFJERecords has entries, the discount is
                    // measured against its first entry (DecimalYSJE 20, first entry 12 gives
                    // "8.00"); otherwise it is measured against the current amount (20 and 5 give
                    // "15.00").
                    if (UseDiscountInfo != null && UseDiscountInfo.Category != -1)
                    {
                        isDiscount = true;
                        strDiscount = strDiscount + "[" + UseDiscountInfo.DiscountDesc + "]";
                        if (UseDiscountInfo.Category == 1)
                        {
                            discountID = UseDiscountInfo.DiscountID;
                            if (DicRobotCashPaymentCacheMoney.Values.Sum() > 0 && listSFJERecords.Count > 0)
                            {
                                discountMoney = (GetControlDetails.DecimalYSJE - listSFJERecords[0]).ToString("0.00");
                            }
                            else
                            {
                                discountMoney = (GetControlDetails.DecimalYSJE - GetControlDetails.DecimalSFJE).ToString("0.00");
                            }
                            bll.UpdateCouponStatus(UseDiscountInfo.DiscountID);
                        }

                    }


                    //将收费信息写入出场记录表
                    for (int i = 0; i < 4; ++i)
                    {
                        // Makes up to four attempts, stopping at the first that reports a positive
                        // row count. If all four return 0, the method still carries on with the
                        // uploads and the barrier.
                        int iPar = bll.UpdateOutRecords(Tmodel.CardNo, cardType, Convert.ToDateTime(intime), decimalSFJE, Convert.ToDateTime(outTime), Gate, 2, ParkingMonitoring.File, decimalYSJE, Gate, strMsg, PayTypeUtil.GetEnumDescription(GetPayType), isDiscount, strDiscount, isCheckCentral, DicRobotCashPaymentCacheMoney.Values.Sum(), deciRedEnvelopeChangeAmount, "");
                        // This serialised copy of the same arguments exists only for the log line
                        // that follows.
                        string strParam = JsonConvert.SerializeObject(new { Tmodel.CardNo, cardType, InDateTime = Convert.ToDateTime(intime), MONEY = decimalSFJE, OutDateTime = Convert.ToDateTime(outTime), Gate, MONEYYS = decimalYSJE, MEMORY = strMsg, PaymentMethod = PayTypeUtil.GetEnumDescription(GetPayType), isDiscount, strDiscount, isCheckCentral, RobotCashPaymentCache = DicRobotCashPaymentCacheMoney.Values.Sum(), deciRedEnvelopeChangeAmount });
                        LogManagement.WriteToFile(string.Format("执行更新出场记录操作影响数据库行数：{0}，更新参数：{1}", iPar, strParam));
                        if (iPar > 0)
                        {
                            break;
                        }
                    }
                    ParkingMonitoring.File = "";   // the ID picture (证件抓拍) belongs to this exit only
                    BinDataHandler(new List<string> { cardType, Tmodel.CPH, decimalSFJE.ToString("0.00"), Tmodel.modulus.ToString() });   // the monitoring window re-reads its grids with the exit as written

                    //开启云平台功能，将本地后台记录上传云平台
                    if (PubVal.bCloudPark && PubVal.Channels[Tmodel.modulus].iBigSmall == 0)
                    {
                        //保存无进场记录标记（0，为正常进、出场记录，1，进场记录为车辆出场时间，2：出场记录为车辆入场时间）
                        string strIsHaveInOrder = "0";
                        // Marker "1" is used only when there was no entry record and the in and
                        // out texts are identical. It also skips the real-in-time lookup further
                        // down.
                        if (isNoInRecord && intime == outTime)
                        {
                            strIsHaveInOrder = "1";
                        }

                        // The plate on the label wins over the model's; the cloud car ID falls
                        // back to the card number when no plate is known.
                        string strCPH = string.IsNullOrEmpty(GetControlDetails.LblCPH.Text) ? Tmodel.CPH : GetControlDetails.LblCPH.Text;

                        string strCarID = !string.IsNullOrEmpty(strCPH) ? strCPH : Tmodel.CardNo;

                        // A coupon ID is set here only for a Category 1 coupon, so this runs only
                        // when a plate discount and a Category 1 coupon are both in use. The
                        // discount is then measured from the plate discount's deciMoney (10 minus
                        // a paid 4 gives "6.00"), and the memo is replaced by the plate discount's
                        // description alone.
                        if (UseNDiscountInfo != null && !string.IsNullOrEmpty(discountID))
                        {
                            if (DicRobotCashPaymentCacheMoney.Values.Sum() > 0 && listSFJERecords.Count > 0)
                            {
                                discountMoney = (UseNDiscountInfo.deciMoney - listSFJERecords[0]).ToString("0.00");
                            }
                            else
                            {
                                discountMoney = (UseNDiscountInfo.deciMoney - GetControlDetails.DecimalSFJE).ToString("0.00");
                            }
                            strMsg = "[" + UseNDiscountInfo.strDiscountDesc + "]";
                        }

                        string strCarType = UI.CR.CR.CardTypeConvert(cardType);

                        // One timestamp is shared by every order posted in this release.
                        DateTime dtPayTime = DateTime.Now;

                        // Any order number already held by the form is reused; a new OfflineCash
                        // number is generated only when none is set.
                        if (string.IsNullOrEmpty(strPaymentOrder))
                        {
                            strPaymentOrder = UI.CR.CR.GenerateOutTradeNo(EnumPayType.OfflineCash);
                        }


                        // iUploadPayRecord selects the pay order. Value 0 posts the form's
                        // DecimalSFJE as the total, 2 posts "0.00" with the full receivable, and 3
                        // posts "0.00" with the receivable minus the received amount. Any other
                        // value posts no pay order.
                        switch (iUploadPayRecord)
                        {
                            case 0://上传收费出场记录
                                // This reads the form value, not the local decimalSFJE, so zeroing
                                // done in the switch above does not change what case 0 uploads.
                                string strtotalFee = GetControlDetails.DecimalSFJE.ToString("0.00");
                                bll.addzh_PayOrder(strPaymentOrder, Tmodel.orderNo, strCarID, strCarType, dtPayTime.ToString("yyyy-MM-dd HH:mm:ss"), strtotalFee, intime, ((int)GetPayType).ToString(), discountID, discountMoney, 0, GetControlDetails.DecimalYSJE, 0);
                                break;
                            case 2://上传0元出场支付记录
                                   //上传支付记录，添加优惠信息
                                bll.addzh_PayOrder(strPaymentOrder, Tmodel.orderNo, strCarID, strCarType, dtPayTime.ToString("yyyy-MM-dd HH:mm:ss"), "0.00", intime, ((int)GetPayType).ToString(), discountID, discountMoney, 0, GetControlDetails.DecimalYSJE, 0);
                                break;
                            case 3://自主支付待收
                                   //上传支付记录，添加优惠信息
                                bll.addzh_PayOrder(strPaymentOrder, Tmodel.orderNo, strCarID, strCarType, dtPayTime.ToString("yyyy-MM-dd HH:mm:ss"), "0.00", intime, ((int)GetPayType).ToString(), discountID, discountMoney, 0, GetControlDetails.DecimalYSJE - GetControlDetails.DecimalSFJE, 0);
                                break;
                        }

                        //上传现金收费记录
                        if (DicRobotCashPaymentCacheMoney.Values.Sum() > 0 && !isUploadRedPacketNo)
                        {
                            //延时100ms，上传订单号加100容易冲突，本次分布式优化，极小概率会出现冲突，特此增加
                            Thread.Sleep(100);

                            // Cash gets its own order number, separate from the payment order.
                            // Red-envelope change is subtracted first, so 20 inserted with 3
                            // returned posts "17.00" under the fixed code 79001 with no discount.
                            // This is skipped when isUploadRedPacketNo is set.
                            string strCASHPaymentOrder = UI.CR.CR.GenerateOutTradeNo(EnumPayType.OfflineCash);

                            //去除红包找零金额
                            decimal deciTotalCash = DicRobotCashPaymentCacheMoney.Values.Sum() - deciRedEnvelopeChangeAmount;

                            //现金支付方式编码
                            bll.addzh_PayOrder(strCASHPaymentOrder, Tmodel.orderNo, strCarID, strCarType, dtPayTime.ToString("yyyy-MM-dd HH:mm:ss"), deciTotalCash.ToString("0.00"), intime, 79001.ToString(), "", "", 0, deciTotalCash, 0);

                        }



                        //获取实际入场时间
                        decimal dTotalAmount = 0;
                        // The real entry time and the earlier order total are looked up only when
                        // an entry record exists. A returned time overwrites
                        // Tmodel.inDateTimeReal, and for month cards a returned key replaces the
                        // car type sent below.
                        if (strIsHaveInOrder != "1")
                        {
                            string strInTime = bll.GetRealInTime(Tmodel.orderNo);
                            if (!string.IsNullOrEmpty(strInTime))
                            {
                                Tmodel.inDateTimeReal = strInTime;
                            }

                            //获取入场订单总金额
                            KeyValuePair<string, decimal> keyValuePair = bll.getTotalAmount(strCarID, Tmodel.inDateTimeReal == "" ? Tmodel.inDateTime : Tmodel.inDateTimeReal, Tmodel.orderNo);
                            dTotalAmount = keyValuePair.Value;
                            if (cardType.Contains("Mth") && !string.IsNullOrEmpty(keyValuePair.Key))
                            {
                                strCarType = UI.CR.CR.CardTypeConvert(keyValuePair.Key);
                            }
                        }

                        // The total sums the earlier orders, the local received amount and the net
                        // cash; 10 + 5 + (20 - 3) gives "32.00". The local amount is 0 for pass
                        // types 1, 2, 5, 6 and 11.
                        string iAmount = (dTotalAmount + decimalSFJE + (DicRobotCashPaymentCacheMoney.Values.Sum() - deciRedEnvelopeChangeAmount)).ToString("0.00");
                        // Posts the cloud exit record under the signed-in operator, with the exit
                        // picture and the same memo and discount values used for the pay orders.
                        bll.addzh_outCar(Tmodel.orderNo, strCarID, strCarType, outTime, PubVal.Channels[Tmodel.modulus].sInOutName, PubVal.sUserName, Tmodel.OutPic, iAmount, discountID, discountMoney, 0, strIsHaveInOrder, strMsg, intime);

                        //更新云平台扫码出场端状态为0，不再进行缴费处理
                        if (PubVal.bCouldWxScan && iEstoutId > 0)
                        {
                            // iEstoutId is set by AddEstOutRecords. It stays at -1 when that
                            // method never posted or all of its attempts failed, and then no
                            // update is made.
                            bll.UpdateEstCarOut(iEstoutId);
                        }
                    }

                    //如果存在投币收费金额则将支付结果存入数据库投币缓存表中并设置为已付款
                    if (DicRobotCashPaymentCacheMoney.Values.Sum() > 0)
                    {
                        // The cash cache row is keyed by this window's handle plus the card number
                        // and is set to status 2 with the order number. This runs whether or not
                        // the cloud platform is enabled.
                        string inOutRecordsInOrder = this.Handle + Tmodel.CardNo;
                        bll.UpdateBanknotePaymenCache(2, inOutRecordsInOrder, Tmodel.orderNo);
                    }

                    //是否开闸
                    // 发送开闸指令
                    SendOpenBrake(isOpenBrake, isPlayCtrlVoice);

                    // Pass type 8 reports its own result. Other types show a success message
                    // unless the payment was one of the five NoFeeling types, which show none.
                    if (iPassType == 8)
                    {
                        DisplayInformation(string.Format("[{0}]放弃开闸处理成功！", Tmodel.CPH));
                        LogManagement.WriteToFile(string.Format("[{0}]放弃开闸处理成功！", Tmodel.CPH), LogLevel.Warn);
                    }
                    else
                    {
                        if (GetPayType != EnumPayType.NoFeelingCCB && GetPayType != EnumPayType.NoFeelingWX && GetPayType != EnumPayType.NoFeelingAllipay && GetPayType != EnumPayType.NoFeelingICBC && GetPayType != EnumPayType.NoFeelingUnionPay)
                        {
                            DisplayInformation(string.Format("[{0}]已[{1}]缴费成功！", Tmodel.CPH, PayTypeUtil.GetEnumDescription(GetPayType)));
                        }
                    }

                    // isCloseForm is set before the UI work below, so it is already true while
                    // printing and closing run.
                    isCloseForm = true;

                    LogManagement.WriteToFile(LoggerEnum.ChargeFormLog, string.Format("{0} 车辆放行，通行类型:{1},支付方式:{2},支付订单:{3}", Tmodel.CPH, iPassType, PayTypeUtil.GetEnumDescription(GetPayType), strPaymentOrder));

                    // Context.Send blocks this thread, still holding the lock, until the UI thread
                    // has printed and closed the form. Because LoadingAnimation is called from the
                    // UI thread here, it takes its direct branch.
                    Context.Send(o =>
                    {
                        //小票打印功能
                        if (PubVal.bBillPrintAuto)
                        {
                            LoadingAnimation("正在执行打印小票中,请稍候...");
                            BtnPrint_Click(btnPrint, EventArgs.Empty);
                        }
                        // isManualClose is set first so that it is already true while Close raises
                        // the form's closing events.
                        isManualClose = true;
                        Close();

                    }, null);

                }
            }
            catch (Exception ex)
            {
                // The exception is logged against the plate and not rethrown, so the caller cannot
                // tell that the release failed.
                LogManagement.WriteToFile(string.Format("车辆{0}出场通行异常", Tmodel.CPH), LogLevel.Error, ex);
            }

        }

        //加载卡类型
        private void GetCardCharge(string strCardTypeId)
        {
            //避免异步线程重复执行收费加载操作
            try
            {
                // A call that arrives while a calculation is in progress returns at once. The flag
                // is cleared in the finally block whether the calculation finished or threw.
                if (!isLoadCardType)
                {
                    isLoadCardType = true;
                    lblTitle.Text = "车辆出场缴费";
                    LogManagement.WriteToFile("更改卡类为：" + strCardTypeId + ",窗口数据：" + JsonConvert.SerializeObject(Tmodel));

                    #region 如果是大小车场出场管理则不计算收费金额

                    // Channels with iBigSmall 1 charge nothing. The model money and both form
                    // amounts are set to zero, and no discount or cap logic runs, but the card
                    // type is still stored at the end.
                    if (PubVal.Channels[Tmodel.modulus].iBigSmall == 1)
                    {
                        Tmodel.Money = "0.00";
                        GetControlDetails.DecimalSFJE = 0.00M;
                        GetControlDetails.DecimalYSJE = 0.00M;
                    }
                    else
                    {
                        decimal sfMoney = 0;

                        DateTime dtOut = DateTime.Now;
                        DateTime dtIn = DateTime.Now;

                        // TryParse sets its out value to DateTime.MinValue when parsing fails, so
                        // an unreadable time replaces the DateTime.Now start value rather than
                        // keeping it.
                        DateTime.TryParse(Tmodel.inDateTime, out dtIn);
                        DateTime.TryParse(Tmodel.outDateTime, out dtOut);

                        //四种月卡过期收费处理和检测中央收费是否超时且月卡未授权车道(其中固定车辆未授权按照普通车道收费在此处理)
                        if (isMonthOutChargeType || isMonthMultiCW || isMonthOverTime || isMonthRetentionTemp || (isOverTimeSF && UI.CR.PubVal.bCentralCharge) || IsUnauthorizedChannelByCar)
                        {
                            // Each rule that applies appends a charge, a memo and a card type at
                            // the same index. The highest charge later picks all three.
                            List<decimal> listCharge = new List<decimal>();
                            List<string> listMsg = new List<string>();
                            List<string> listCardType = new List<string>();

                            decimal deciCharge = 0;
                            int iMaxIndex = 0;


                            string strTempCardType = strCardTypeId;
                            //固定车辆未授权按照普通车道收费
                            if (IsUnauthorizedChannelByCar && PubVal.IsUnauthorizedChannel)
                            {
                                //按授权车道收费模式计费
                                strTempCardType = PubVal.StrUnauthorizedChannelCardType;
                                deciCharge = UI.CR.CR.GetMONEY(strTempCardType, dtIn, dtOut, 0);
                                listCharge.Add(deciCharge);
                                listMsg.Add("[月租车未授权车道通行收费]");
                                listCardType.Add(strTempCardType);
                            }


                            //月卡固定车辆出场按临时卡类收费
                            if (isMonthOutChargeType)
                            {
                                // Takes the four characters that start five positions after the
                                // current card type in the setting string. If the setting read
                                // "MthA:TmpB", IndexOf("MthA") is 0, so Substring(5, 4) yields
                                // "TmpB".
                                strTempCardType = PubVal.sMonthOutChargeType.Substring(PubVal.sMonthOutChargeType.IndexOf(strCardTypeId) + 5, 4);
                                //按授权车道收费模式计费
                                deciCharge = UI.CR.CR.GetMONEY(strTempCardType, dtIn, dtOut, 0);
                                listCharge.Add(deciCharge);
                                listMsg.Add("按临时卡类收费");
                                listCardType.Add(strTempCardType);
                            }

                            //月租卡固定时间后计费
                            if (isMonthRetentionTemp)
                            {
                                strTempCardType = PubVal.strMothRetentionTemp.Substring(PubVal.strMothRetentionTemp.IndexOf(strCardTypeId) + 5, 4);
                                //获取入场记录到期时间
                                int minutes = 0;
                                // GetBISIn returns a free period in minutes through the ref
                                // argument. With entry at 08:00 and 120 minutes, an exit at 09:30
                                // costs 0, while an exit at 11:00 is charged only for 10:00 to
                                // 11:00.
                                bll.GetBISIn(Tmodel.CPH, dtIn, ref minutes, strTempCardType);
                                if (dtIn.AddMinutes(minutes) >= dtOut)
                                {
                                    deciCharge = 0;
                                }
                                else
                                {
                                    deciCharge = UI.CR.CR.GetMONEY(strTempCardType, dtIn.AddMinutes(minutes), dtOut, 0);
                                }
                                listCharge.Add(deciCharge);
                                listMsg.Add("大车场停车收费");
                                listCardType.Add(strTempCardType);
                            }


                            //多月卡多车位用户超时时间收费
                            if (isMonthMultiCW)
                            {
                                //设置按照普通车道对应的卡类计算费用
                                if (PubVal.strMonthDCWCharge.IndexOf(strCardTypeId) >= 0)
                                {
                                    strTempCardType = PubVal.strMonthDCWCharge.Substring(PubVal.strMonthDCWCharge.IndexOf(strCardTypeId) + 5, 4);
                                }
                                else
                                {
                                    // "TmpA" is used when the card type does not appear in the
                                    // setting string.
                                    strTempCardType = "TmpA";
                                }

                                //如果查询的卡类小于上次保存卡类的多月卡计费则取上次保存的计费类型
                                if (!string.IsNullOrEmpty(UI.CR.CR.GetMONTH(strTempCardType)) && Convert.ToInt32(UI.CR.CR.GetMONTH(strTempCardType)) < (int)DateTimeDiff.Month)
                                {
                                    // This charge is added only when GetMONTH returns a non-empty
                                    // value below (int)DateTimeDiff.Month. It runs up to
                                    // MonthMultiCWSFTime instead of the exit time. A non-numeric
                                    // value makes Convert.ToInt32 throw, which ends in the catch.
                                    deciCharge = UI.CR.CR.GetMONEY(strTempCardType, dtIn, MonthMultiCWSFTime, 0);
                                    listCharge.Add(deciCharge);
                                    listMsg.Add("多车位多车收费");
                                    listCardType.Add(strTempCardType);
                                }
                            }

                            //月卡过期超时时间收费
                            if (isMonthOverTime)
                            {
                                //设置按照普通车道对应的卡类计算费用
                                if (PubVal.strMonthOverTimeCharge.IndexOf(strCardTypeId) >= 0)
                                {
                                    strTempCardType = PubVal.strMonthOverTimeCharge.Substring(PubVal.strMonthOverTimeCharge.IndexOf(strCardTypeId) + 5, 4);
                                }
                                else
                                {
                                    strTempCardType = "TmpA";
                                }

                                DateTime dtStartTime = dtIn;
                                DateTime dtEndTime = dtOut;

                                // The start and end are passed by ref and begin as the entry and
                                // exit times; Get_MonthCardChargeTime can replace either before
                                // the charge is computed.
                                UI.CR.CR.Get_MonthCardChargeTime(Tmodel.CardNo, Tmodel.inDateTime, Tmodel.outDateTime, ref dtStartTime, ref dtEndTime);

                                deciCharge = UI.CR.CR.GetMONEY(strTempCardType, dtStartTime, dtEndTime, 0);
                                listCharge.Add(deciCharge);
                                listMsg.Add("月卡过期收费");
                                listCardType.Add(strTempCardType);
                            }

                            if (isOverTimeSF && UI.CR.PubVal.bCentralCharge)
                            {
                                //按授权车道收费模式计费
                                strTempCardType = "TmpJ";
                                // The central overtime charge always uses card type "TmpJ" over
                                // the full stay.
                                deciCharge = UI.CR.CR.GetMONEY(strTempCardType, dtIn, dtOut, 0);
                                listCharge.Add(deciCharge);
                                listMsg.Add("中央超时收费");
                                listCardType.Add(strTempCardType);
                            }



                            if (listCharge.Count > 0)
                            {
                                // IndexOf returns the first match, so a tie goes to the rule added
                                // earliest. For charges [12, 30, 30] the result is 30 at index 1.
                                sfMoney = listCharge.Max();
                                iMaxIndex = listCharge.IndexOf(Convert.ToDecimal(sfMoney));

                                lblTitle.Text = "车辆出场缴费【" + listMsg[iMaxIndex] + "】";
                                Tmodel.strMonthChargeMemo = listMsg[iMaxIndex];

                                // When a month card loses to a positive charge from a rule other
                                // than "TmpJ", its type becomes "Mtp" plus everything after the
                                // first three characters of the winning type, so "TmpB" becomes
                                // "MtpB". The form's card type is updated to match.
                                if ((strCardTypeId.Contains("Mth") || strCardTypeId.Contains("Mtp")) && listCardType[iMaxIndex] != "TmpJ" && sfMoney > 0)
                                {
                                    strCardTypeId = "Mtp" + listCardType[iMaxIndex].Substring(3);
                                    GetControlDetails.StrCardType = UI.CR.CR.GetCardType(strCardTypeId, 1);
                                }
                            }
                        }
                        else
                        {
                            if (isOverTimeSF && UI.CR.PubVal.bCentralCharge)
                            {
                                strCardTypeId = "TmpJ";
                            }

                            // Without any special rule, the fee is the plain tariff for the card
                            // type over the stay.
                            sfMoney = UI.CR.CR.GetMONEY(strCardTypeId, dtIn, dtOut, 0);
                        }

                        // Both amounts start as the undiscounted fee. Only DecimalSFJE is reduced
                        // below, so DecimalYSJE keeps the fee before discounts.
                        GetControlDetails.DecimalSFJE = sfMoney;
                        GetControlDetails.DecimalYSJE = sfMoney;
                        string strSYDesc = "更改卡类计算收费:卡片类型:" + strCardTypeId + " 入场时间:" + Tmodel.inDateTime + " 出场时间:" + Tmodel.outDateTime;
                        // The fee is written to the in-out record's memo together with the parsed
                        // exit time, before any discount or cap is applied.
                        bll.UpdateCORDMEMORY(sfMoney, Tmodel.CardNo, PubVal.Channels[Tmodel.modulus].sInOutName, 2, strSYDesc, dtOut.ToString("yyyy-MM-dd HH:mm:ss"));


                        // With a zero fee, discounts and the cap are skipped, and UseNDiscountInfo
                        // and UseDiscountInfo are not reloaded.
                        if (sfMoney > 0)
                        {
                            #region 添加优惠信息相关

                            UseNDiscountInfo = LicensePlateRecognitionDiscount();

                            // A plate discount with deciMoney of zero or less makes the car free;
                            // coupons are not loaded at all in that case.
                            if (UseNDiscountInfo != null && UseNDiscountInfo.deciMoney <= 0)//说明是免费车辆
                            {
                                GetControlDetails.DecimalSFJE = 0;
                            }
                            else
                            {
                                LoadDiscountInfo();

                                // The amount starts as the plate-discounted value when a plate
                                // discount exists, otherwise as the fee. A loaded coupon then
                                // recomputes it from both through GetDiscountMoney.
                                decimal dc = UseNDiscountInfo != null ? UseNDiscountInfo.deciMoney : Convert.ToDecimal(GetControlDetails.DecimalSFJE);

                                if (UseDiscountInfo != null)
                                {
                                    dc = GetDiscountMoney(UseDiscountInfo, UseNDiscountInfo);
                                }

                                GetControlDetails.DecimalSFJE = dc;
                            }



                            #endregion

                            #region =======>>> 执行最高收费限额操作 <<<=======
                            // The daily cap applies only when it is enabled for the card type and
                            // something is still owed. An empty plate and the three fixed plate
                            // strings listed are excluded.
                            if (UI.CR.CR.IsEnableMaxChargeLimit(strCardTypeId) && GetControlDetails.DecimalSFJE > 0)
                            {
                                if (Tmodel.CPH != "" && Tmodel.CPH != "66666666" && Tmodel.CPH != "00000000" && Tmodel.CPH != "88888888")
                                {
                                    decimal dayLimitREYSJE = GetControlDetails.DecimalSFJE;
                                    GetControlDetails.DecimalSFJE = bll.GetDayMoneyLimit("", strCardTypeId, Tmodel.CPH, dtIn, dtOut, PubVal.iXsd, GetControlDetails.DecimalSFJE, PubVal.iZGXEType);

                                    // When the cap lowered the amount, the note is kept in
                                    // Tmodel.strMaximumCharge, which PassProcessing later adds to
                                    // the exit memo. An unchanged amount clears the note.
                                    if (dayLimitREYSJE != GetControlDetails.DecimalSFJE)
                                    {
                                        string strBillingDiscount = string.Format("[{0}原应收费金额：{1}元，执行最高收费限额后应收金额：{2}元]", GetControlDetails.LblCPH.Text, dayLimitREYSJE, GetControlDetails.DecimalYSJE);

                                        LogManagement.WriteToFile(LoggerEnum.ChargeFormLog, strBillingDiscount, LogLevel.Warn);

                                        Tmodel.strMaximumCharge = strBillingDiscount;
                                    }
                                    else
                                    {
                                        Tmodel.strMaximumCharge = "";
                                    }


                                    // PubVal.TbBaoJia is set true only when the cap query actually
                                    // ran.
                                    PubVal.TbBaoJia = true;
                                }
                                else
                                {
                                    Tmodel.strMaximumCharge = "";
                                }
                            }
                            else
                            {
                                Tmodel.strMaximumCharge = "";
                            }
                            #endregion

                            // The monitoring window is refreshed with the final card type, plate
                            // and amount owed after discounts and the cap.
                            BinDataHandler(new List<string> { strCardTypeId, Tmodel.CPH, GetControlDetails.DecimalSFJE.ToString("0.00"), Tmodel.modulus.ToString() });

                        }
                    }

                    #endregion

                    // The stored card type comes from strCardTypeId, which the month-card rules
                    // may have rewritten. This runs on both the charged and the zero-charge paths.
                    string carType = UI.CR.CR.GetCardType(strCardTypeId, 1);
                    Tmodel.CardType = carType;
                }
            }
            catch (Exception ex)
            {
                // Calculation errors are only logged; form values already set before the failure
                // are kept.
                LogManagement.WriteToFile("收费窗口计算卡类信息异常", LogLevel.Error, ex);
            }
            finally
            {
                isLoadCardType = false;
            }
        }

        /// <summary>
        /// 新增出场记录到云平台
        /// </summary>
        private void AddEstOutRecords()
        {
            // Posting to the cloud needs both the cloud-park and scan-pay flags. The pending exit
            // is posted again only when the amount, card type or coupon ID differs from the values
            // cached at the last post. When strCacheSFJE does not parse as a number, the amount
            // test is skipped.
            if (PubVal.bCloudPark && PubVal.bCouldWxScan)
            {
                decimal dCacheSFJE = 0;
                //判断是否重复一场多车出场，也就是还没处理出场物理信息再进行收费处理
                if ((decimal.TryParse(strCacheSFJE, out dCacheSFJE) && dCacheSFJE != GetControlDetails.DecimalSFJE)
                             || strCacheCardType != GetControlDetails.StrCardType
                             || strCacheDiscountInfoId != UseDiscountInfo?.DiscountID)
                {
                    string cardType = UI.CR.CR.GetCardType(GetControlDetails.StrCardType, 0);
                    string carType = UI.CR.CR.CardTypeConvert(cardType);

                    string strDiscountID = "";
                    string strDiscountMony = "0.00";
                    string strDicountMemo = "";

                    // The discount amount defaults to "0.00". It is the plate discount's
                    // deciMoney, or otherwise DecimalYSJE, minus what is owed; when cash was
                    // inserted and listSFJERecords has entries, its first entry stands in for the
                    // amount owed.
                    if (UseNDiscountInfo != null)
                    {
                        strDicountMemo = "[" + UseNDiscountInfo.strDiscountDesc + "]";
                        if (DicRobotCashPaymentCacheMoney.Values.Sum() > 0 && listSFJERecords.Count > 0)
                        {
                            strDiscountMony = (UseNDiscountInfo.deciMoney - listSFJERecords[0]).ToString("0.00");
                        }
                        else
                        {
                            strDiscountMony = (UseNDiscountInfo.deciMoney - GetControlDetails.DecimalSFJE).ToString("0.00");
                        }
                    }
                    else
                    {
                        if (DicRobotCashPaymentCacheMoney.Values.Sum() > 0 && listSFJERecords.Count > 0)
                        {
                            strDiscountMony = (GetControlDetails.DecimalYSJE - listSFJERecords[0]).ToString("0.00");
                        }
                        else
                        {
                            strDiscountMony = (GetControlDetails.DecimalYSJE - GetControlDetails.DecimalSFJE).ToString("0.00");
                        }
                    }


                    // Category 1 coupons send their ID, other categories send "0", and Category -1
                    // coupons send nothing and add no memo.
                    if (UseDiscountInfo != null && UseDiscountInfo.Category != -1)
                    {
                        if (UseDiscountInfo.Category == 1)
                        {
                            strDiscountID = UseDiscountInfo.DiscountID;
                        }
                        else
                        {
                            strDiscountID = "0";
                        }
                        strDicountMemo = strDicountMemo + "[" + UseDiscountInfo.DiscountDesc + "]";
                    }

                    // The loop makes up to six attempts: one, then five more while the counter,
                    // tested before it is decremented, steps from 5 down to 1. iEstoutId is reset
                    // to -1 first so a stale ID from an earlier post is not kept.
                    int iDbRetryNumber = 5;
                    iEstoutId = -1;
                    string strOutTime = string.IsNullOrEmpty(GetControlDetails.LblOutTime.Text) ? Tmodel.outDateTime : GetControlDetails.LblOutTime.Text;
                    do
                    {
                        iEstoutId = bll.addzh_Estout(Tmodel.orderNo, GetControlDetails.LblCPH.Text, carType, strOutTime, PubVal.Channels[Tmodel.modulus].iCtrlID, PubVal.Channels[Tmodel.modulus].sInOutName, Tmodel.OutPic, 0, GetControlDetails.DecimalSFJE.ToString("0.00"), strDiscountID, strDiscountMony, strDicountMemo, Tmodel.strMonthChargeMemo);
                    }
                    while (iEstoutId < 0 && iDbRetryNumber-- > 0);

                    // The cache is updated whatever the post returned, so an exit whose posting
                    // failed is not posted again until one of the three values changes.
                    strCacheSFJE = GetControlDetails.DecimalSFJE.ToString("0.00");
                    strCacheCardType = GetControlDetails.StrCardType;
                    strCacheDiscountInfoId = UseDiscountInfo?.DiscountID;

                }
            }

            //添加事件记录
            if (PubVal.IsMonitoringCenterEnable)
            {
                // The event takes its times from the labels with the model as fallback. realInTime
                // uses the same value as inTime, and cardNo is the plate. This method has no try,
                // so a time that Convert.ToDateTime cannot read throws to the caller.
                EventRecordModel eventModel = new EventRecordModel()
                {
                    eventContent = string.Format("{0}正常出场计费", Tmodel.CPH),
                    eventLaneNo = PubVal.Channels[Tmodel.modulus].iCtrlID,
                    eventLaneName = PubVal.Channels[Tmodel.modulus].sInOutName,
                    eventSource = PubVal.sLocalPC,
                    eventType = EventType.正常出场.ToString(),
                    carNo = Tmodel.CPH,
                    cardNo = Tmodel.CPH,
                    chargeMoney = GetControlDetails.DecimalSFJE,
                    recvMoney = GetControlDetails.DecimalYSJE,
                    stayTime = GetControlDetails.LblStayTime.Text,
                    inTime = Convert.ToDateTime(string.IsNullOrEmpty(GetControlDetails.LblInTime.Text) ? Tmodel.inDateTime : GetControlDetails.LblInTime.Text),
                    outTime = Convert.ToDateTime(string.IsNullOrEmpty(GetControlDetails.LblOutTime.Text) ? Tmodel.outDateTime : GetControlDetails.LblOutTime.Text),
                    realInTime = Convert.ToDateTime(string.IsNullOrEmpty(GetControlDetails.LblInTime.Text) ? Tmodel.inDateTime : GetControlDetails.LblInTime.Text),
                    orderNo = Tmodel.orderNo,
                    carType = GetControlDetails.StrCardType
                };
                // An event is added on every call while the monitoring centre is enabled,
                // independent of the cloud flags and the cache check above.
                eventBLL.AddEventRecord(eventModel);
            }
        }
        #endregion


    }
}
