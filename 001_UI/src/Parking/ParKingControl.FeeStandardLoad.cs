/*
 * Saves the fee standard for the card type chosen in cmdType as rows through bll, then sends the
 * same standard as one hex command string to the ticked lane controllers and, optionally, to a
 * handheld unit. The click handler first validates the inputs for the active mode: the hourly
 * table, day/night, timed periods, or the iChargeType 3 segmented table. It then deletes the
 * type's stored rows, writes new ones, and builds the command in the variable type. Validation in
 * each branch returns before that branch deletes anything, and five option rows are added after
 * every delete. ToHiLow splits a number into the low and high bytes that the command carries.
 */
using System;
using System.Linq;
using System.Windows.Forms;
namespace UI.Parking
{
    public partial class ParKingControl : FormBase
    {
        /// <summary>
        /// 加载收费标准
        /// </summary>
        private void btnSFLoad_Click(object sender, EventArgs e)
        {
            // Value written as JE into option rows whose feature is switched on; switched-off
            // options get 0 instead.
            int doubtValue = 1;
            try
            {
                // type first holds the card type code and is later overwritten with the finished
                // command string; rows built before that keep the code because their CardType
                // captured the earlier string.
                string type = "";
                string type2 = "";
                string strPayMoney = "";

                #region 赋值
                // The lane check runs only in controller mode and requires at least one ticked row
                // in dgvChargeCheDao, so the send loop further down never sees an empty grid.
                if (Model.PubVal.bIsKZB)
                {
                    bool ischeck = false;
                    for (int k = 0; k < dgvChargeCheDao.Rows.Count; k++)
                    {
                        // EditedFormattedValue reflects a checkbox the user has ticked but not yet
                        // committed, so a lane ticked right before the click still counts.
                        string changGeNa = dgvChargeCheDao.Rows[k].Cells["ChanggeName"].EditedFormattedValue.ToString();
                        if (changGeNa == "True") { ischeck = true; break; }
                    }
                    if (!ischeck) { MessageBox.Show("请先勾选车道！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning); return; }
                }


                type = UI.CR.CR.GetCardType(cmdType.Text, 0);
                // type2 is the card type code sent alongside the command; the ip 0 path below
                // parses it as hex into a single byte.
                type2 = UI.CR.CR.GetSendCardType(type);

                if (type.ToLower() == "tmpj")
                {
                    int freeMinutes;
                    // TryParse leaves freeMinutes at 0 on bad text, so empty input also warns. This is
                    // only a warning and saving continues.
                    int.TryParse(txtFreeMin.Text, out freeMinutes);
                    if (freeMinutes <= 0)
                    {
                        MessageBox.Show(this, "超时收费请勿设置免费分钟为0，否则可能会导致车主扫平台二维码支付后不开闸现象。", "超时收费免费分钟为0");
                    }
                }

                #endregion

                // Free minutes become two hex digits for the command, for example 15 gives 0F.
                // Unlike the TryParse above, Convert throws on empty or non-numeric text, which
                // lands in the catch at the end.
                string strTime = (System.Convert.ToInt32(txtFreeMin.Text.Trim())).ToString("X2");
                #region 入库

                #region 按次的首计时单位(分钟)收费(类别为 1)

                Model.SFStand modTime = new Model.SFStand();
                // Without braces both conditions apply: the hourly table is saved only when
                // iChargeType is not 3 and neither day/night nor timed mode is ticked, and only
                // then is strPayMoney filled for the command.
                if (Model.PubVal.iChargeType != 3)
                    if (!ckbDayNight.Checked && !ckbTime.Checked)
                    {
                        bool zuigao;
                        // The cap is compared with the amount in row 23, the 24-hour entry of the
                        // hourly table. Cancelling either prompt leaves zuigao false and stops the
                        // save before anything is stored or sent.
                        if (System.Convert.ToInt32(txtMaxMoney.Text.Trim()) > System.Convert.ToInt32(dgvStandard.Rows[23].Cells[1].Value.ToString()))
                        {
                            if (MessageBox.Show("每日最高收费限额高于24小时收费金额，整日收费金额将按24小时收费金额计算！请确认后继续！", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                            {
                                zuigao = true;
                            }
                            else
                            {
                                zuigao = false;
                            }
                        }
                        else
                        {
                            zuigao = true;
                        }

                        // When the cap is 0, the answer to this second prompt replaces the answer
                        // to the first one.
                        if (System.Convert.ToInt32(txtMaxMoney.Text.Trim()) == 0)
                        {
                            if (MessageBox.Show("每日最高收费限额设置为'0'！该类卡将不收费,请确认是否要继续设置？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                            {
                                zuigao = true;
                            }
                            else
                            {
                                zuigao = false;
                            }
                        }
                        if (!zuigao)
                        {
                            return;
                        }
                        if (zuigao)
                        {
                            // Old rows for the card type are removed before the table is
                            // rewritten, one row per grid row.
                            bll.DeleteStant(type);
                            // One object is reused for every row, with only Hours and JE changed
                            // between AddStant calls.
                            Model.SFStand model = new Model.SFStand();
                            model.CardType = type;
                            model.FreeMinute = System.Convert.ToInt32(txtFreeMin.Text.Trim());
                            // Convert.ToInt32 on a decimal rounds to the nearest integer with ties
                            // to even, so 12.5 is stored as 12, while modTime keeps the full
                            // decimal in TopSF.
                            model.TopSF = System.Convert.ToInt32(System.Convert.ToDecimal(txtMaxMoney.Text.Trim()));
                            for (int i = 0; i < dgvStandard.Rows.Count; i++)
                            {
                                // Cell 0 holds the hour count and cell 1 the amount for it.
                                model.Hours = System.Convert.ToInt32(dgvStandard.Rows[i].Cells[0].Value.ToString());
                                model.JE = System.Convert.ToInt32(dgvStandard.Rows[i].Cells[1].Value.ToString());
                                bll.AddStant(model);
                                // Each amount is appended as two hex digits, for example 5 gives
                                // 05; the block keeps two digits per row only while amounts stay
                                // between 0 and 255.
                                strPayMoney += (System.Convert.ToInt32(dgvStandard.Rows[i].Cells[1].Value.ToString())).ToString("X2");
                            }
                        }
                    }
                // modTime is filled in every mode and stored near the end; its JE records whether
                // day/night mode is on.
                modTime.CardType = type;
                modTime.FreeMinute = System.Convert.ToInt32(txtFreeMin.Text.Trim());
                modTime.TopSF = System.Convert.ToDecimal(txtMaxMoney.Text.Trim());
                modTime.Hours = 40;
                if (ckbDayNight.Checked)
                {
                    // Column 1 holds daytime values and column 2 night values. Every check here
                    // runs before DeleteStant, so a rejected grid leaves the stored rows
                    // untouched.
                    if (System.Convert.ToInt32(dgvDayNight.Rows[0].Cells[1].Value.ToString()) == 0 && System.Convert.ToInt32(dgvDayNight.Rows[0].Cells[2].Value.ToString()) == 0)
                    {
                        MessageBox.Show("白天【开始小时】和夜间【开始小时】不能都为【0】！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    if (System.Convert.ToInt32(dgvDayNight.Rows[0].Cells[1].Value.ToString()) == System.Convert.ToInt32(dgvDayNight.Rows[0].Cells[2].Value.ToString()))
                    {
                        MessageBox.Show("白天【开始小时】和夜间【开始小时】不能相同！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    // Rows 2 and 3 give the unit in hours and minutes, and rows 8 and 9 give the
                    // first unit; neither pair may be zero in both cells.
                    if (System.Convert.ToInt32(dgvDayNight.Rows[2].Cells[1].Value.ToString()) == 0 && System.Convert.ToInt32(dgvDayNight.Rows[3].Cells[1].Value.ToString()) == 0)
                    {
                        MessageBox.Show("白天【计时单位(小时)】和【计时单位(分钟)】不能都为【0】！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    if (System.Convert.ToInt32(dgvDayNight.Rows[8].Cells[1].Value.ToString()) == 0 && System.Convert.ToInt32(dgvDayNight.Rows[9].Cells[1].Value.ToString()) == 0)
                    {
                        MessageBox.Show("白天【首计时单位(小时)】和【首计时单位(分钟)】不能都为【0】！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    if (System.Convert.ToInt32(dgvDayNight.Rows[2].Cells[2].Value.ToString()) == 0 && System.Convert.ToInt32(dgvDayNight.Rows[3].Cells[2].Value.ToString()) == 0)
                    {
                        MessageBox.Show("夜间【计时单位(小时)】和【计时单位(分钟)】不能都为【0】！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    if (System.Convert.ToInt32(dgvDayNight.Rows[8].Cells[2].Value.ToString()) == 0 && System.Convert.ToInt32(dgvDayNight.Rows[9].Cells[2].Value.ToString()) == 0)
                    {
                        MessageBox.Show("夜间【首计时单位(小时)】和【首计时单位(分钟)】不能都为【0】！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }

                    bll.DeleteStant(type);
                    Model.SFStand modTime2 = new Model.SFStand();
                    modTime2.CardType = type;
                    modTime2.FreeMinute = System.Convert.ToInt32(txtFreeMin.Text.Trim());
                    modTime2.TopSF = System.Convert.ToDecimal(txtMaxMoney.Text.Trim());
                    for (int i = 0; i < dgvDayNight.Rows.Count; i++)
                    {
                        for (int j = 1; j < 3; j++)
                        {
                            // Hours is built from the row and column digits plus 30, so row 0
                            // column 1 gives 1 + 30 = 31 and row 5 column 2 gives 52 + 30 = 82.
                            modTime2.Hours = System.Convert.ToInt32(i.ToString() + j.ToString()) + 30;
                            modTime2.JE = System.Convert.ToInt32(dgvDayNight.Rows[i].Cells[j].Value.ToString());
                            bll.AddStant(modTime2);
                        }
                    }

                    // 分段严格计算额外的标记
                    if (chkStrictSegment.Checked)
                    {
                        // Strict segment calculation is stored as one extra row keyed 131 with JE
                        // 1.
                        modTime2.Hours = 131;
                        modTime2.JE = doubtValue;
                        bll.AddStant(modTime2);
                    }

                    modTime.JE = doubtValue;
                }
                else
                {
                    modTime.JE = 0;
                }

                #endregion 
                #region 按次的时间段基础收费(类别为 7)

                if (Model.PubVal.iChargeType == 3)
                {
                    // Rows 6 and 7 of dgvBJSF must be positive, so zero is rejected along with
                    // negative values. This check runs before any delete in this path.
                    if (System.Convert.ToInt32(dgvBJSF.Rows[6].Cells[1].Value.ToString()) <= 0 || System.Convert.ToInt32(dgvBJSF.Rows[7].Cells[1].Value.ToString()) <= 0)
                    {
                        MessageBox.Show("【晚间计时单位(分钟)】和【白天单位(分钟)】不能小于【0】！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                }
                
                Model.SFStand modTS = new Model.SFStand();
                modTS.CardType = type;
                modTS.FreeMinute = System.Convert.ToInt32(txtFreeMin.Text.Trim());
                modTS.TopSF = System.Convert.ToInt32(System.Convert.ToDecimal(txtMaxMoney.Text.Trim()));
                modTS.Hours = 70;
                // The timed mode first requires both minute fields to be nonzero; the Focus call
                // puts the cursor back on the rejected field.
                if (ckbTime.Checked)
                {
                    if (System.Convert.ToInt32(cmbDWMin.Text.Trim()) == 0)
                    {
                        MessageBox.Show("时间不能为0！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        cmbDWMin.Focus();
                        return;
                    }
                    if (System.Convert.ToInt32(cmbDWFirst.Text.Trim()) == 0)
                    {
                        MessageBox.Show("时间不能为0！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        cmbDWFirst.Focus();
                        return;
                    }

                    // modTS records that the timed mode is on; it is stored near the end together
                    // with the other option rows.
                    modTS.JE = doubtValue;
                    // Old rows are cleared only after both checks pass. modTS2 is then reused for
                    // four rows keyed 61, 71, 121 and 101, taken from the four combo boxes.
                    bll.DeleteStant(type);
                    Model.SFStand modTS2 = new Model.SFStand();
                    modTS2.CardType = type;
                    modTS2.FreeMinute = System.Convert.ToInt32(txtFreeMin.Text.Trim());
                    modTS2.TopSF = System.Convert.ToInt32(System.Convert.ToDecimal(txtMaxMoney.Text.Trim()));
                    modTS2.Hours = 61;
                    modTS2.JE = System.Convert.ToInt32(cmbDWMin.Text.Trim());
                    bll.AddStant(modTS2);

                    modTS2.CardType = type;
                    modTS2.FreeMinute = System.Convert.ToInt32(txtFreeMin.Text.Trim());
                    modTS2.TopSF = System.Convert.ToInt32(System.Convert.ToDecimal(txtMaxMoney.Text.Trim()));
                    modTS2.Hours = 71;
                    modTS2.JE = System.Convert.ToInt32(cmbDWMoney.Text.Trim());
                    bll.AddStant(modTS2);

                    modTS2.CardType = type;
                    modTS2.FreeMinute = System.Convert.ToInt32(txtFreeMin.Text.Trim());
                    modTS2.TopSF = System.Convert.ToInt32(System.Convert.ToDecimal(txtMaxMoney.Text.Trim()));
                    modTS2.Hours = 121;
                    modTS2.JE = System.Convert.ToInt32(cmbDWFirst.Text.Trim());
                    bll.AddStant(modTS2);
                    modTS2.CardType = type;
                    modTS2.FreeMinute = System.Convert.ToInt32(txtFreeMin.Text.Trim());
                    modTS2.TopSF = System.Convert.ToInt32(System.Convert.ToDecimal(txtMaxMoney.Text.Trim()));
                    modTS2.Hours = 101;
                    modTS2.JE = System.Convert.ToInt32(cmbMoneyFirst.Text.Trim());
                    bll.AddStant(modTS2);
                }
                else
                {
                    modTS.JE = 0;
                }
                #endregion 
                #region 按次的宽限时间收费
                // chkFreeTimeNoFee drives both this option row and the state byte added to the
                // command.
                Model.SFStand modkXian = new Model.SFStand();
                modkXian.CardType = type;
                modkXian.FreeMinute = System.Convert.ToInt32(txtFreeMin.Text.Trim());
                modkXian.TopSF = System.Convert.ToInt32(System.Convert.ToDecimal(txtMaxMoney.Text.Trim()));
                modkXian.Hours = 30;
                if (chkFreeTimeNoFee.Checked)
                {
                    modkXian.JE = doubtValue;
                }
                else
                {
                    modkXian.JE = 0;
                }
                #endregion
                #region 按次的每次限制收费
                // ckbOrder drives this row and, when the hourly table is used, also selects the 0A
                // mode literal in the command.
                Model.SFStand modCiXian = new Model.SFStand();
                modCiXian.CardType = type;
                modCiXian.FreeMinute = System.Convert.ToInt32(txtFreeMin.Text.Trim());
                modCiXian.TopSF = System.Convert.ToInt32(System.Convert.ToDecimal(txtMaxMoney.Text.Trim()));
                modCiXian.Hours = 60;
                if (ckbOrder.Checked)
                {
                    modCiXian.JE = doubtValue;
                }
                else
                {
                    modCiXian.JE = 0;
                }
                #endregion
                #region 乱收费的每次收费金额
                // Unlike the other option rows, JE here is the txtAddMoney amount itself, which
                // also appears in the command right after the mode literal.
                Model.SFStand modLuan = new Model.SFStand();
                modLuan.CardType = type;
                modLuan.FreeMinute = System.Convert.ToInt32(txtFreeMin.Text.Trim());
                modLuan.TopSF =System.Convert.ToInt32(System.Convert.ToDecimal(txtMaxMoney.Text.Trim()));
                modLuan.Hours = 80;
                modLuan.JE = System.Convert.ToInt32(txtAddMoney.Text.Trim());
                #endregion


                // The daily cap is split into low and high bytes. For iChargeType 3 it is first
                // scaled by 10 or 100 according to iXsdNum: with iXsdNum 1, 12.5 gives 125, so low
                // 7D and high 00. Otherwise 1250 gives 1250 / 256 = 4 and 1250 - 1024 = 226, so
                // low E2 and high 04. The other path parses the text as a whole number.
                long[] decArray = new long[3];
                if (Model.PubVal.iChargeType == 3)
                {
                    if (Model.PubVal.iXsdNum == 1)
                    {
                        decArray[2] = System.Convert.ToInt32(System.Convert.ToDouble(txtMaxMoney.Text.Trim()) * 10);
                    }
                    else
                    {
                        decArray[2] = System.Convert.ToInt32(System.Convert.ToDouble(txtMaxMoney.Text.Trim()) * 100);
                    }
                    decArray = ToHiLow(decArray);
                }
                else
                {
                    decArray[2] = System.Convert.ToInt32(txtMaxMoney.Text.Trim());
                    decArray = ToHiLow(decArray);
                }
                // The state byte is 01 when chkFreeTimeNoFee is ticked and 00 when it is not.
                string strState = "";
                if (chkFreeTimeNoFee.Checked)
                {
                    strState = "01";
                }
                else
                {
                    strState = "00";
                }

                //新规则
                if (Model.PubVal.iChargeType == 3)
                {
                    // This delete runs after the branches above may have written rows for the same
                    // type, so in this path only the eight dgvBJSF rows and the five option rows
                    // added at the end remain.
                    bll.DeleteStant(type);
                    string time1 = dgvBJSF.Rows[0].Cells[1].Value.ToString();
                    string time2 = dgvBJSF.Rows[1].Cells[1].Value.ToString();
                    string time3 = dgvBJSF.Rows[2].Cells[1].Value.ToString();
                    string time4 = dgvBJSF.Rows[3].Cells[1].Value.ToString();
                    string time5 = dgvBJSF.Rows[4].Cells[1].Value.ToString();
                    string price1 = dgvBJSF.Rows[5].Cells[1].Value.ToString();
                    string time6 = dgvBJSF.Rows[6].Cells[1].Value.ToString();
                    string time7 = dgvBJSF.Rows[7].Cells[1].Value.ToString();

                    Model.SFStand model = new Model.SFStand();
                    model.CardType = type;
                    model.FreeMinute = System.Convert.ToInt32(txtFreeMin.Text.Trim());
                    model.TopSF = System.Convert.ToDecimal(txtMaxMoney.Text.Trim());
                    // Rows 0 to 7 of dgvBJSF are stored under Hours 1 to 8, with JE parsed as
                    // decimals so fractional prices are kept.
                    model.Hours = 1;
                    model.JE = System.Convert.ToDecimal(time1);
                    bll.AddStant(model);
                    model.Hours = 2;
                    model.JE = System.Convert.ToDecimal(time2);
                    bll.AddStant(model);
                    model.Hours = 3;
                    model.JE = System.Convert.ToDecimal(time3);
                    bll.AddStant(model);
                    model.Hours = 4;
                    model.JE = System.Convert.ToDecimal(time4);
                    bll.AddStant(model);
                    model.Hours = 5;
                    model.JE = System.Convert.ToDecimal(time5);
                    bll.AddStant(model);
                    model.Hours = 6;
                    model.JE = System.Convert.ToDecimal(price1);
                    bll.AddStant(model);
                    //白天计时单位(分钟)和夜间计时单位(分钟)
                    model.Hours = 7;
                    model.JE = System.Convert.ToDecimal(time6);
                    bll.AddStant(model);
                    model.Hours = 8;
                    model.JE = System.Convert.ToDecimal(time7);
                    bll.AddStant(model);

                    // For the command only, unit minutes outside this list fall back to 30, for
                    // example 45 becomes 30; the rows stored above keep the entered value.
                    string[] arr = new string[5] { "15", "30", "60", "90", "120" };
                    if (!arr.Contains(time7))
                    { time7 = "30"; }
                    if (!arr.Contains(time6))
                    { time6 = "30"; }

                    int time5Num = 0;
                    int price1Num = 0;
                    // Both values are scaled to whole units the same way as the cap, by 10 when
                    // iXsdNum is 1 and by 100 otherwise, before being split into bytes.
                    if (Model.PubVal.iXsdNum == 1)
                    {
                        time5Num = System.Convert.ToInt32(System.Convert.ToDouble(time5) * 10);
                    }
                    else
                    {
                        time5Num = System.Convert.ToInt32(System.Convert.ToDouble(time5) * 100);
                    }
                    if (Model.PubVal.iXsdNum == 1)
                    {
                        price1Num = System.Convert.ToInt32(System.Convert.ToDouble(price1) * 10);
                    }
                    else
                    {
                        price1Num = System.Convert.ToInt32(System.Convert.ToDouble(price1) * 100);
                    }
                    long[] decArray2 = new long[3];
                    decArray2[2] = time5Num;
                    decArray2 = ToHiLow(decArray2);
                    long[] decArray3 = new long[3];
                    decArray3[2] = price1Num;
                    decArray3 = ToHiLow(decArray3);
                    // The pay block is time1 to time4, then time7 before time6, then the low bytes
                    // of time5 and price1, then their high bytes, padded with zero digits.
                    strPayMoney = System.Convert.ToInt32(time1).ToString("X2") + System.Convert.ToInt32(time2).ToString("X2") + System.Convert.ToInt32(time3).ToString("X2") + System.Convert.ToInt32(time4).ToString("X2") + System.Convert.ToInt32(time7).ToString("X2") + System.Convert.ToInt32(time6).ToString("X2") + decArray2[0].ToString("X2") + decArray3[0].ToString("X2") + decArray2[1].ToString("X2") + decArray3[1].ToString("X2") + "0000000000000000000000000000";

                    // Every mode builds the same shape: 01, free minutes, the mode's pay block,
                    // cap low byte, state byte, a mode literal (05 here, 02 for day/night, 01 for
                    // timed, 0A or 00 for the hourly table), the txtAddMoney amount, cap high
                    // byte, then 00.
                    type = "01" + strTime + strPayMoney + decArray[0].ToString("X2") + strState + "05" + System.Convert.ToInt32(txtAddMoney.Text.Trim()).ToString("X2") + decArray[1].ToString("X2") + "00";
                }
                else
                {
                    if (ckbDayNight.Checked)
                    {
                        // Rows 5 and 7 of both columns are split into low and high bytes; their
                        // low bytes and high bytes go into separate parts of the block below.
                        long[] decArray1 = new long[3];
                        decArray1[2] = System.Convert.ToInt32(dgvDayNight.Rows[5].Cells[1].Value.ToString());
                        decArray1 = ToHiLow(decArray1);

                        long[] decArray2 = new long[3];
                        decArray2[2] = System.Convert.ToInt32(dgvDayNight.Rows[5].Cells[2].Value.ToString());
                        decArray2 = ToHiLow(decArray2);

                        long[] decArray3 = new long[3];
                        decArray3[2] = System.Convert.ToInt32(dgvDayNight.Rows[7].Cells[1].Value.ToString());
                        decArray3 = ToHiLow(decArray3);

                        long[] decArray4 = new long[3];
                        decArray4[2] = System.Convert.ToInt32(dgvDayNight.Rows[7].Cells[2].Value.ToString());
                        decArray4 = ToHiLow(decArray4);

                        string strPay = "";
                        strPay += (System.Convert.ToInt32(dgvDayNight.Rows[0].Cells[1].Value.ToString())).ToString("X2") + (System.Convert.ToInt32(dgvDayNight.Rows[1].Cells[1].Value.ToString())).ToString("X2");
                        strPay += (System.Convert.ToInt32(dgvDayNight.Rows[0].Cells[2].Value.ToString())).ToString("X2") + (System.Convert.ToInt32(dgvDayNight.Rows[1].Cells[2].Value.ToString())).ToString("X2");
                        // The unit is turned into minutes and written as four hex digits, for
                        // example 1 hour and 30 minutes gives 90, which is 005A; row 4 follows as
                        // two digits.
                        strPay += ((System.Convert.ToInt32(dgvDayNight.Rows[2].Cells[1].Value.ToString()) * 60) + (System.Convert.ToInt32(dgvDayNight.Rows[3].Cells[1].Value.ToString()))).ToString("X4") + (System.Convert.ToInt32(dgvDayNight.Rows[4].Cells[1].Value.ToString())).ToString("X2");
                        strPay += ((System.Convert.ToInt32(dgvDayNight.Rows[2].Cells[2].Value.ToString()) * 60) + (System.Convert.ToInt32(dgvDayNight.Rows[3].Cells[2].Value.ToString()))).ToString("X4") + (System.Convert.ToInt32(dgvDayNight.Rows[4].Cells[2].Value.ToString())).ToString("X2");
                        strPay += decArray1[0].ToString("X2") + decArray2[0].ToString("X2");
                        strPay += (System.Convert.ToInt32(dgvDayNight.Rows[6].Cells[1].Value.ToString())).ToString("X2") + (System.Convert.ToInt32(dgvDayNight.Rows[6].Cells[2].Value.ToString())).ToString("X2");
                        strPay += decArray3[0].ToString("X2") + decArray4[0].ToString("X2");
                        strPay += decArray1[1].ToString("X2") + decArray2[1].ToString("X2");
                        strPay += decArray3[1].ToString("X2") + decArray4[1].ToString("X2");
                       
                        // The first unit is converted the same way, with the day column first and
                        // the night column second.
                        strPay += ((System.Convert.ToInt32(dgvDayNight.Rows[8].Cells[1].Value.ToString()) * 60) + (System.Convert.ToInt32(dgvDayNight.Rows[9].Cells[1].Value.ToString()))).ToString("X4");
                        strPay += ((System.Convert.ToInt32(dgvDayNight.Rows[8].Cells[2].Value.ToString()) * 60) + (System.Convert.ToInt32(dgvDayNight.Rows[9].Cells[2].Value.ToString()))).ToString("X4");

                        type = "01" + strTime + strPay + decArray[0].ToString("X2") + strState + "02" + System.Convert.ToInt32(txtAddMoney.Text.Trim()).ToString("X2") + decArray[1].ToString("X2") + "00";
                    }
                    else if (ckbTime.Checked)
                    {
                        // Both minute fields are split into low and high bytes; the low bytes open
                        // their pairs and the high bytes close the block.
                        long[] decArrayminite = new long[3];
                        decArrayminite[2] = System.Convert.ToInt32(cmbDWMin.Text.Trim());
                        decArrayminite = ToHiLow(decArrayminite);

                        long[] decArrayminite1 = new long[3];
                        decArrayminite1[2] = System.Convert.ToInt32(cmbDWFirst.Text.Trim());
                        decArrayminite1 = ToHiLow(decArrayminite1);

                        string strPayTs = "";
                        strPayTs += decArrayminite[0].ToString("X2") + (System.Convert.ToInt32(cmbDWMoney.Text)).ToString("X2");
                        strPayTs += decArrayminite1[0].ToString("X2") + (System.Convert.ToInt32(cmbMoneyFirst.Text)).ToString("X2");
                        // cmbDWMin is written again here as four hex digits, followed by
                        // cmbDWMoney and zero padding.
                        strPayTs += (System.Convert.ToInt32(cmbDWMin.Text)).ToString("X4") + (System.Convert.ToInt32(cmbDWMoney.Text)).ToString("X2") + "00000000000000";
                        strPayTs += (System.Convert.ToInt32(cmbMoneyFirst.Text)).ToString("X2") + "00";
                        strPayTs += "000000000000" + decArrayminite[1].ToString("X2") + decArrayminite1[1].ToString("X2");

                        type = "01" + strTime + strPayTs + decArray[0].ToString("X2") + strState + "01" + System.Convert.ToInt32(txtAddMoney.Text.Trim()).ToString("X2") + decArray[1].ToString("X2") + "00";
                    }
                    else
                    {
                        // The hourly-table command differs only by its mode literal: 0A when
                        // ckbOrder is ticked, 00 when it is not.
                        if (ckbOrder.Checked)
                        {
                            type = "01" + strTime + strPayMoney + decArray[0].ToString("X2") + strState + "0A" + System.Convert.ToInt32(txtAddMoney.Text.Trim()).ToString("X2") + decArray[1].ToString("X2") + "00";
                        }
                        else
                        {
                            type = "01" + strTime + strPayMoney + decArray[0].ToString("X2") + strState + "00" + System.Convert.ToInt32(txtAddMoney.Text.Trim()).ToString("X2") + decArray[1].ToString("X2") + "00";
                        }
                    }
                }

                // These five option rows are added after every DeleteStant call in the handler, so
                // none of the deletes removes them.
                bll.AddStant(modkXian);
                bll.AddStant(modTime);
                bll.AddStant(modCiXian);
                bll.AddStant(modTS);
                bll.AddStant(modLuan);
                #endregion

                #region 更改控制机
                // Each result slot is indexed by grid row, and the handheld unit uses the slot
                // after the last row. A returned "0" means the device answered. A null, or any
                // other value, is reported as not reachable.
                String[] sRes = new String[dgvChargeCheDao.Rows.Count + 1];
                // When checkBox3 is not ticked, the last slot of sRes stays null and is never
                // read.
                if (checkBox3.Checked)
                {
                    // The handheld unit gets the command through SedBll with an empty address and
                    // mode 2, identified by the number in cmbHandJH2.
                    SYBEVAN.SedBll sedbll = new SYBEVAN.SedBll("", 1007, 1005);
                    sRes[dgvChargeCheDao.Rows.Count] = sedbll.LoadCharge(System.Convert.ToInt32(cmbHandJH2.Text), type2, type, 2);
                }
                // Without controller mode nothing is sent to lanes and success is shown at once,
                // without reading a handheld result.
                if (Model.PubVal.bIsKZB)
                {
                    if (dgvChargeCheDao.Rows.Count > 0)
                    {
                        #region 循环更改控制机
                        for (int i = 0; i < dgvChargeCheDao.Rows.Count; i++)
                        {
                            string changGeNa = dgvChargeCheDao.Rows[i].Cells["ChanggeName"].EditedFormattedValue.ToString();
                            if (changGeNa == "True")
                            {

                                int controlNum = System.Convert.ToInt32(dgvChargeCheDao.Rows[i].Cells["SFCtrlNumber"].Value.ToString());
                                string ipControl = dgvChargeCheDao.Rows[i].Cells["SFIP"].Value.ToString();
                                // ip holds the SFXieyi cell, which selects how the command is
                                // sent. Values 2 and 3 set up the USB device through usbHid before
                                // LoadCharge, 1 calls LoadCharge directly, and 0 goes through
                                // axznykt_1. Any other value sends nothing and leaves its slot
                                // null.
                                int ip = System.Convert.ToInt32(dgvChargeCheDao.Rows[i].Cells["SFXieyi"].Value.ToString());

                                SYBEVAN.SedBll sedbll = new SYBEVAN.SedBll(ipControl, 1007, 1005);
                                if (ip == 2)
                                {
                                    sedbll.SetUsbType(ref usbHid, ip);
                                    sRes[i] = sedbll.LoadCharge(controlNum, type2, type, ip);
                                }
                                else if (ip == 3)
                                {
                                    sedbll.SetUsbType(ref usbHid, ip);
                                    sRes[i] = sedbll.LoadCharge(controlNum, type2, type, ip);
                                }
                                else if (ip == 1)
                                {
                                    sRes[i] = sedbll.LoadCharge(controlNum, type2, type, ip);
                                }
                                else if (ip == 0)
                                {
                                    // The controller number must fit a short, and type2, read as
                                    // hex, must fit a byte; for example 1A gives 26. Larger values
                                    // throw and go to the catch.
                                    short controlNumIP = System.Convert.ToInt16(controlNum);
                                    byte cardType = System.Convert.ToByte(System.Convert.ToInt32(type2, 16));
                                    sRes[i] = axznykt_1.LoadDinnerPrice2010znykt_(ref controlNumIP, ref cardType, ref type);
                                }
                            }
                        }
                        #endregion
                        #region 返回结果
                        // str collects the bracketed numbers of every unit whose slot is not "0";
                        // an empty str means every ticked lane, and the handheld unit if used,
                        // answered.
                        string str = "";
                        if (checkBox3.Checked)
                        {
                            if (sRes[dgvChargeCheDao.Rows.Count] != "0")
                            {
                                str += "【" + cmbHandJH2.Text + "】";
                            }
                        }
                        for (int i = 0; i < dgvChargeCheDao.Rows.Count; i++)
                        {
                            string changGeNa = dgvChargeCheDao.Rows[i].Cells["ChanggeName"].EditedFormattedValue.ToString();
                            if (changGeNa == "True")
                            {
                                if (sRes[i] != "0")
                                {
                                    str += "【" + dgvChargeCheDao.Rows[i].Cells["SFCtrlNumber"].Value.ToString() + "】";
                                }
                            }
                        }
                        if (str == "")
                        {
                            // Success is logged only when no unit failed; failures are listed in
                            // the message without a log entry.
                            log.Add(this.Text, "成功加载收费标准");
                            MessageBox.Show("加载成功！", "提示");
                        }
                        else
                        {
                            MessageBox.Show("与控制机" + str + "通讯不通", "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                        #endregion
                    }
                }
                #endregion
                else
                {
                    log.Add(this.Text, "成功加载收费标准");
                    MessageBox.Show("加载成功！", "提示");
                }
            }
            catch (Exception ex)
            {
                // The error is logged with its stack trace and shown to the user; rows stored
                // before the exception remain in place.
                log.Add(this.Text + ":btnSFLoad_Click", ex.Message + "\r\n" + ex.StackTrace);
                MessageBox.Show(ex.Message + "\r\nbtnSFLoad_Click", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        //高地位
        private long[] ToHiLow(long[] decArray)
        {
            // Splits decArray[2] into its low byte in slot 0 and the rest in slot 1, changing and
            // returning the same array; for example 300 gives 300 - 256 = 44 (2C) and 1. Both
            // parts fit one byte only for values from 0 to 65535.
            decArray[0] = decArray[2] - (decArray[2] / 256) * 256;
            decArray[1] = (decArray[2] / 256);
            return decArray;
        }
    }
}
