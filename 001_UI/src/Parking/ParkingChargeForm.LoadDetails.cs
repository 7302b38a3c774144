/*
 * Fills the parking charge window for the vehicle held in Tmodel and decides what happens next for
 * it. LoadDetails builds the two-column detail grid only on its first call: a label column plus
 * the shared value controls from GetControlDetails. On that call it also wires events, binds
 * lookup lists and sets button availability from configuration. Every call then refreshes plate,
 * times, amounts, discounts and the card type list, docks the form, may push a scan prompt to the
 * lane display, and either starts the voice charge or hands off to the next vehicle.
 * SetRobotBanknotetMoney subtracts cash already taken by the banknote machine.
 * SetRobotControlStatus shows the prepaid row and locks editing once such cash exists.
 */
using System;
using System.Data;
using System.Drawing;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using System.Management;
using UI.TempModel;
using Newtonsoft.Json.Linq;
namespace UI.Parking
{
    public partial class ParkingChargeForm : Form
    {
        #region 加载收费页面

        /// <summary>
        /// 加载数据并显示页面
        /// </summary>
        /// <param name="deciMoney">实收费用</param>
        private void LoadDetails(decimal deciMoney = 0)
        {
            try
            {
                // Set for the whole load and cleared in the finally block, so it stays true only
                // while the grid is being filled, even if an exception is thrown.
                isLoadDetails = true;

                // The grid and its one-time setup are built only on the first call; later calls
                // reuse the same controls and only refresh their data.
                if (pnlDetails == null)
                {
                    this.SuspendLayout();
                    pnlDetails = new TableLayoutPanel()
                    {
                        Size = new Size(485, 440),
                        Location = new Point(10, 10),
                        Name = "pnlDetails",
                        ColumnCount = 2,
                        RowCount = 14
                    };
                    pnlDetails.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 130F));
                    pnlDetails.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
                    // Rows 0–12 get a fixed 35px height, except row 7 (prepaid amount), which
                    // starts at 0px and stays hidden until SetRobotControlStatus replaces its
                    // style; row 13 is auto-sized and left empty.
                    for (int i = 0; i < 13; i++)
                        pnlDetails.RowStyles.Add(new RowStyle(SizeType.Absolute, i == 7 ? 0F : 35F));
                    pnlDetails.RowStyles.Add(new RowStyle(SizeType.AutoSize));

                    string[] texts = { "车牌号码:", "车牌颜色:", "车辆类型:", "入场时间:", "出场时间:", "停车时间:", "停车费用:",
                        "已提前付:", "实收费用:", "优惠选择:", "免费原因:", "电子支付:","二 维 码:"};
                    // The 13 captions fill rows 0–12 of column 0, and the value controls below
                    // fill the same rows of column 1, so caption order must match the row indexes
                    // used there.
                    for (int i = 0; i < texts.Length; i++)
                        if (i < pnlDetails.RowCount)
                            pnlDetails.Controls.Add(GetDetailsLabel(texts[i]), 0, i);

                    pnlDetails.Controls.Add(GetControlDetails.LblCPH, 1, 0);
                    pnlDetails.Controls.Add(GetControlDetails.LblCPHColor, 1, 1);
                    pnlDetails.Controls.Add(GetControlDetails.ComboxCardType, 1, 2);
                    pnlDetails.Controls.Add(GetControlDetails.LblInTime, 1, 3);
                    pnlDetails.Controls.Add(GetControlDetails.LblOutTime, 1, 4);
                    pnlDetails.Controls.Add(GetControlDetails.LblStayTime, 1, 5);
                    pnlDetails.Controls.Add(GetControlDetails.LblYSJE, 1, 6);
                    pnlDetails.Controls.Add(GetControlDetails.LblCacheMoney, 1, 7);
                    pnlDetails.Controls.Add(GetControlDetails.TextBoxSFJE, 1, 8);
                    pnlDetails.Controls.Add(GetControlDetails.ComboxDiscount, 1, 9);
                    pnlDetails.Controls.Add(GetControlDetails.ComboxFreeReason, 1, 10);
                    pnlDetails.Controls.Add(GetControlDetails.ComboxPaymentTypes, 1, 11);
                    pnlDetails.Controls.Add(GetControlDetails.TextBoxQR, 1, 12);
                    pnlContent.Controls.Add(pnlDetails);

                    this.PerformLayout();

                    // Handlers are attached once, inside the first-build branch, so repeated loads
                    // do not subscribe them again.
                    GetControlDetails.ComboxCardType.SelectedIndexChanged += ComboxCardType_SelectedIndexChanged;
                    GetControlDetails.ComboxDiscount.SelectedIndexChanged += ComboxDiscount_SelectedIndexChanged;
                    GetControlDetails.ComboxPaymentTypes.SelectedIndexChanged += ComboxPaymentTypes_SelectedIndexChanged;
                    GetControlDetails.TextBoxQR.KeyDown += TextBoxQR_KeyDown;

                    // Free reasons come from the data layer; the combo shows ItemDetail, uses
                    // ItemID as value, and is cleared to no visible choice.
                    DataTable dtFreeReason = bll.GetFreeReasonDefine();
                    GetControlDetails.ComboxFreeReason.DataSource = dtFreeReason;
                    GetControlDetails.ComboxFreeReason.DisplayMember = "ItemDetail";
                    GetControlDetails.ComboxFreeReason.ValueMember = "ItemID";
                    GetControlDetails.ComboxFreeReason.Text = "";
                    //当前收费方式列
                    GetControlDetails.ComboxPaymentTypes.DataSource = new object[] { "微信支付", "支付宝支付", "微信支付宝混合支付", "招行支付", "建行支付", "工行支付" };
                    // With scan payment on, the stored order flag is used as the initial payment
                    // type index; otherwise both the payment type choice and the QR input are
                    // disabled.
                    if (CR.PubVal.bSMPayment)
                        GetControlDetails.ComboxPaymentTypes.SelectedIndex = CR.PubVal.bSMPaymentOrderFlag;
                    else
                    {
                        GetControlDetails.ComboxPaymentTypes.Enabled = false;
                        GetControlDetails.TextBoxQR.Enabled = false;
                    }

                    // Button availability comes from configuration and is set only on the first
                    // build; btnBack depends on isNoInRecord.
                    btnDiscoverSF.Enabled = Model.PubVal.bCloudPark;
                    btnPrint.Enabled = Model.PubVal.iBillPrint == 1;
                    btnPapers.Enabled = Model.PubVal.iIDCapture == 1;
                    btnCancelCharge.Enabled = CR.PubVal.bSFCancel;
                    bool _Free = Model.PubVal.iTempFree == 1;
                    btnFree.Enabled = _Free;
                    GetControlDetails.ComboxFreeReason.Enabled = _Free;

                    btnBack.Enabled = isNoInRecord;
                    PaymentPollingResult();
                }

                // The card type list is rebound on every load, based on the type code returned by
                // CR.CR.GetCardType for the current card type.
                DataTable cardTypeTable = Cbll.GetTypeTo(CR.CR.GetCardType(Tmodel.CardType, 0));
                GetControlDetails.ComboxCardType.DataSource = cardTypeTable;
                GetControlDetails.ComboxCardType.DisplayMember = "CardType";
                GetControlDetails.ComboxCardType.ValueMember = "Identifying";

                // The multi-space query button is enabled only when the monthly charge memo
                // contains the multi-vehicle charge marker text.
                btnDCWquery.Enabled = Tmodel.strMonthChargeMemo.Contains("多车位多车收费");
                #region 非泊班卡
                pnlNoInParkRecord.Visible = false;
                pnlNoInParkRecord.SendToBack();
                this.Size = new Size(570, 515);
                tlpnlMain.Size = new Size(570, 515);
                // Docks the form in the bottom-right corner of the working area; for a 1920x1040
                // area and a 570x515 form, Location becomes (1350, 525).
                var area = SystemInformation.WorkingArea;
                this.Location = new System.Drawing.Point(area.Width - this.Width, area.Height - this.Height);
                #endregion

                pnlButtons.Visible = true;
                pnlButtons.Enabled = true;
                pnlLoading.Visible = false;
                pnlButtons.Location = new Point(396, 3);
                GetControlDetails.LblCPH.Text = Tmodel.CPH;
                GetControlDetails.LblCPHColor.Text = GetCPHColor();
                GetControlDetails.StrCardType = Tmodel.CardType;
                GetControlDetails.LblInTime.Text = Tmodel.inDateTime;
                GetControlDetails.LblOutTime.Text = Tmodel.outDateTime;
                // When isNoInRecord is set, the receivable amount already in the control is kept
                // instead of being replaced by Tmodel.Money.
                GetControlDetails.DecimalYSJE = isNoInRecord ? GetControlDetails.DecimalYSJE : Convert.ToDecimal(Tmodel.Money);
                GetControlDetails.DecimalSFJE = deciMoney;
                #region 优惠信息
                // Rebinding goes through null first so the combo picks up the current list
                // contents.
                if (DiscountInfoList != null)
                {
                    GetControlDetails.ComboxDiscount.DataSource = null;
                    GetControlDetails.ComboxDiscount.DataSource = DiscountInfoList;
                    GetControlDetails.ComboxDiscount.DisplayMember = "DiscountDesc";
                    GetControlDetails.ComboxDiscount.ValueMember = "DiscountID";

                    // A category 1 discount in use stays selected; otherwise the default-category
                    // entry is selected. FindIndex gives -1 when nothing matches, which leaves the
                    // combo with no selection.
                    if (UseDiscountInfo != null && UseDiscountInfo.Category == 1 /*会员优惠使用完才可以使用会员等优惠*/)
                    {
                        GetControlDetails.ComboxDiscount.SelectedIndex = DiscountInfoList.FindIndex(m => UseDiscountInfo.DiscountID == m.DiscountID);
                    }
                    else
                    {
                        //默认选中无优惠
                        GetControlDetails.ComboxDiscount.SelectedIndex = DiscountInfoList.FindIndex(m => m.Category == (int)DiscountType.默认类型);
                    }
                }
                #endregion
                // Seconds are dropped from both times before subtracting, so stay time counts
                // whole minutes. Example: in 08:15:40 and out 10:20:05 become 08:15:00 and
                // 10:20:00, shown as 0天2小时5分钟.
                string datetime_out = Convert.ToDateTime(Tmodel.outDateTime).ToString("yyyy-MM-dd HH:mm:00");
                string datetime_in = Convert.ToDateTime(Tmodel.inDateTime).ToString("yyyy-MM-dd HH:mm:00");
                TimeSpan ts_time = Convert.ToDateTime(datetime_out).Subtract(Convert.ToDateTime(datetime_in));
                GetControlDetails.LblStayTime.Text = string.Format("{0}天{1}小时{2}分钟", ts_time.Days, ts_time.Hours, ts_time.Minutes);
                // Runs after the paid amount is set, because cash already held by the banknote
                // machine is subtracted from that amount.
                SetRobotBanknotetMoney((int)CashPaymentType.开单支付中等待支付);

                // The card type combo stays editable only when temporary type changes are allowed
                // and the current type code contains "Tmp".
                if (!(Model.PubVal.bSetTempCardType && CR.CR.GetCardType(GetControlDetails.StrCardType, 0).Contains("Tmp")))
                {
                    GetControlDetails.ComboxCardType.Enabled = false;
                }

                // With auto prompt and scan payment both on, the scan prompt text is converted to
                // bytes and then to uppercase hex, two characters per byte (byte 0x4A gives "4A").
                if (Model.PubVal.bAutoPrePlate && CR.PubVal.bSMPayment)
                {
                    byte[] array = CR.CR.ChinatoAscII("请扫描支付二维码");

                    string asciiString = string.Empty;
                    if (array != null)
                    {
                        for (int i = 0; i < array.Length; i++)
                        {
                            asciiString += array[i].ToString("X2");
                        }
                    }

                    int ctrlId = Model.PubVal.Channels[Tmodel.modulus].iCtrlID;
                    string strIP = Model.PubVal.Channels[Tmodel.modulus].sSubJH;
                    IPAddress ip;
                    // The prompt is sent only when the lane's sSubJH value parses as an IP address
                    // and the lane protocol value is 0 or 1.
                    if (IPAddress.TryParse(strIP, out ip))
                    {
                        int xy = Convert.ToInt32(Model.PubVal.Channels[Tmodel.modulus].iXieYi);
                        if (xy == 1 || xy == 0)//语音屏协议
                        {
                            SYBEVAN.SedBll SB = new SYBEVAN.SedBll(strIP, 1007, Model.PubVal.sendQRCodePort);
                            SB.CtrlLedShow(Convert.ToByte(ctrlId), 0x3D, 0x67, asciiString, xy);
                        }
                    }
                }

                // When payment test mode is on, both the receivable and paid amounts are forced to
                // 0.01.
                if (CR.PubVal.bSMPayment &&
                    CR.PubVal.bPayTest)
                {
                    GetControlDetails.DecimalSFJE = Convert.ToDecimal(0.01);
                    GetControlDetails.DecimalYSJE = Convert.ToDecimal(0.01);
                }
                // The auto-close timer is switched on when either auto-close setting applies;
                // timerBar is started on every load.
                if (CR.PubVal.bAutoMinutes || (Model.PubVal.bAutoCloseChargeFormTime && !timerAutoClsoeWindows.Enabled))
                {
                    timerAutoClsoeWindows.Enabled = true;
                }
                timerBar.Enabled = true;

                //提前收费并开闸
                if ((Model.PubVal.TbBaoJia && (!Model.PubVal.bSetTempCardType
                    || (Model.PubVal.bSetTempCardType && CR.PubVal.bModiTempType_VoiceSF)))
                    ||
                    ((CR.PubVal.bOutConfirm && CR.CR.GetCardType(Tmodel.CardType, 0).Substring(0, 3) == "Tmp"))
                    )
                {
                    // The voice charge is skipped when big-amount editing is enabled and the paid
                    // amount exceeds the dblBigMoney threshold, so the operator can change it
                    // first.
                    if (!(CR.PubVal.bBigMoneyModify && ((double)GetControlDetails.DecimalSFJE > CR.PubVal.dblBigMoney)))
                        AsyBtnVoice();
                }
                else
                {
                    // Codes starting with "Mth" or "Mtp", or TmpE when bCzkNoMoneyPayCash is on,
                    // lock the card type and start the voice charge; any other type goes to
                    // SurplusCPH.
                    if (((CR.CR.GetCardType(Tmodel.CardType, 0).Substring(0, 3) == "Mth") ||

                        (CR.CR.GetCardType(Tmodel.CardType, 0).Substring(0, 3) == "Mtp")) ||

                        ((CR.PubVal.bCzkNoMoneyPayCash) && (CR.CR.GetCardType(Tmodel.CardType, 0) == CardTypeCode.TmpE.ToString()))

                        )
                    {
                        GetControlDetails.ComboxCardType.Enabled = false;
                        AsyBtnVoice();
                    }
                    else
                    {
                        SurplusCPH();//第二辆车
                    }
                }

                // 缓存界面车牌，防止启动小循环后原来第一台车在进入小循环之前已经收了
                if ((CR.PubVal.DicChargeFormCache.Keys).Contains(Tmodel.CPH))
                {
                    // LblCPH.Text was set from Tmodel.CPH above, so the lookup and the update use
                    // the same plate key. After this block the cache entry for the plate holds
                    // this form's handle.
                    IntPtr handle;
                    if (CR.PubVal.DicChargeFormCache.TryRemove(GetControlDetails.LblCPH.Text, out handle))
                    {
                        CR.PubVal.DicChargeFormCache.TryAdd(GetControlDetails.LblCPH.Text, this.Handle);
                    }
                    else
                    {
                        CR.PubVal.DicChargeFormCache.TryUpdate(GetControlDetails.LblCPH.Text, this.Handle, handle);
                    }
                }
                else
                {
                    CR.PubVal.DicChargeFormCache.TryAdd(GetControlDetails.LblCPH.Text, this.Handle);
                }
                this.Text = Tmodel.CPH;
            }
            catch (Exception ex)
            {
                // Any failure during loading is logged with the plate; the finally block still
                // shows and focuses the form.
                LogManagement.WriteToFile("[" + Tmodel.CPH + "]加载参数控件过程异常", LogLevel.Error, ex);
            }
            finally
            {
                // Makes the form visible by setting Opacity to 1 and clears the loading flag,
                // whether or not loading succeeded.
                this.Opacity = 1;
                isLoadDetails = false;
                this.Focus();
            }
        }

        /// <summary>
        /// 机器银行钞支付处理
        /// </summary>
        private void SetRobotBanknotetMoney(int iType, decimal deciOverMoney = 0, decimal deciCacheMoney = 0)
        {
            // iType selects the stage. The waiting stage loads cached machine cash for the order;
            // the completed stage applies the final amounts passed in by the caller.
            switch (iType)
            {
                case (int)CashPaymentType.开单支付中等待支付:

                    if (Model.PubVal.IsEnableRobot)
                    {
                        // Reads the cache row for the current order with the allowed-in-use
                        // status; nothing changes when there is no row or the robot is disabled.
                        DataTable dt = bll.GetBanknotePaymenCache(Tmodel.orderNo, (int)CashBankStatus.允许使用中);

                        if (dt.Rows.Count > 0)
                        {
                            // CacheMoneyList is comma-separated; each position becomes its own key
                            // ("0", "1", …), and an entry that is unparseable or not positive is
                            // stored as 0.
                            string strCacheMoneyList = Convert.ToString(dt.Rows[0]["CacheMoneyList"]);
                            string[] strArr = strCacheMoneyList.Split(',');

                            if (strArr.Length > 0)
                            {
                                for (int i = 0; i < strArr.Length; i++)
                                {
                                    decimal dec = 0;
                                    if (decimal.TryParse(strArr[i], out dec) && dec > 0)
                                    {
                                        // TryAdd leaves an existing key unchanged, so a position
                                        // already present keeps its earlier amount.
                                        DicRobotCashPaymentCacheMoney.TryAdd(i.ToString(), dec);
                                    }
                                    else
                                    {
                                        DicRobotCashPaymentCacheMoney.TryAdd(i.ToString(), 0);
                                    }
                                }
                                SetRobotControlStatus(iType);
                                // Example: "10,5,abc" stores 10, 5 and 0, giving cached money 15;
                                // a paid amount of 12 is recorded in listSFJERecords, reduced to
                                // -3, then raised to 0.
                                GetControlDetails.DecimalCacheMoney = DicRobotCashPaymentCacheMoney.Values.Sum();

                                // The amount before subtraction is recorded so the earlier value
                                // stays available.
                                listSFJERecords.Add(GetControlDetails.DecimalSFJE);
                                GetControlDetails.DecimalSFJE -= GetControlDetails.DecimalCacheMoney;

                                if (GetControlDetails.DecimalSFJE < 0)
                                {
                                    GetControlDetails.DecimalSFJE = 0;
                                }
                            }
                        }
                    }
                    break;
                case (int)CashPaymentType.机器收费完成等待出抽:
                    // Control updates go through Context.Send; AddEstOutRecords runs after that
                    // call returns.
                    Context.Send((o) =>
                    {
                        SetRobotControlStatus(iType);
                        GetControlDetails.DecimalCacheMoney = deciCacheMoney;
                        GetControlDetails.DecimalSFJE = deciOverMoney > 0 ? deciOverMoney : 0;

                    }, null);

                    AddEstOutRecords();
                    break;
            }
        }

        /// <summary>
        /// Called from both cash stages: the first call shows the prepaid row and locks editing,
        /// and the completed stage also disables payment type and voice.
        /// </summary>
        private void SetRobotControlStatus(int iType)
        {
            //已收金额
            if (!isCacheMoneyVisable)
            {
                // Replaces the zero-height style of row 7 with 35px so the prepaid amount becomes
                // visible.
                pnlDetails.RowStyles.RemoveAt(7);
                pnlDetails.RowStyles.Insert(7, new RowStyle(SizeType.Absolute, 35F));
                this.Height += 22;
                pnlDetails.Height += 22;
                tlpnlMain.Height += 22;

                // The form is moved up by the same 22px it grew, so its bottom edge stays where
                // LoadDetails placed it.
                Location = new Point(Location.X, Location.Y - 22);
                // The button panel moves down 35px, the height of the newly shown row.
                pnlButtons.Location = new Point(pnlButtons.Location.X, pnlButtons.Location.Y + 35);

                // Once machine cash is held, card type, discount, paid amount, back, free and
                // papers are locked so the amount owed cannot change.
                GetControlDetails.ComboxCardType.Enabled = false;
                GetControlDetails.ComboxDiscount.Enabled = false;
                isCacheMoneyVisable = true;
                btnBack.Enabled = false;
                btnFree.Enabled = false;
                btnPapers.Enabled = false;
                GetControlDetails.TextBoxSFJE.Enabled = false;
            }
            if (iType == (int)CashPaymentType.机器收费完成等待出抽)
            {
                GetControlDetails.ComboxPaymentTypes.Enabled = false;
                btnVoice.Enabled = false;
            }
        }

        /// <summary>
        /// Changing the payment type starts the voice charge again through AsyBtnVoice.
        /// </summary>
        private void ComboxPaymentTypes_SelectedIndexChanged(object sender, EventArgs e)
        {
            AsyBtnVoice();
        }

        /// <summary>
        /// 获取车辆详细标签
        /// </summary>
        private Label GetDetailsLabel(string strText)
        {
            // The caption fills its cell, is right-aligned, uses an 18pt font and has no right
            // margin, so it sits against the value column.
            Label linkLbLYSJE = new Label()
            {
                AutoSize = true,
                Dock = DockStyle.Fill,
                Font = new Font("宋体", 18F),
                Location = new System.Drawing.Point(3, 3),
                Margin = new System.Windows.Forms.Padding(3, 3, 0, 3),
                Text = strText,
                TextAlign = ContentAlignment.MiddleRight
            };
            return linkLbLYSJE;
        }
        #endregion
    }
}
