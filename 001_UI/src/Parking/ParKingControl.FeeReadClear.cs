/*
 * Reads fee settings back from the checked parking-lane controllers and unpacks the hex reply into
 * the fee grids and fields. It also clears the checked controllers and reloads the card list onto
 * them on a worker thread. Each lane row carries a controller number, an IP and a protocol value.
 * Protocols 1, 2 and 3 go through SedBll, with SetUsbType handing over the shared usbHid first on
 * most paths, and protocol 0 goes through axznykt_1. A reply of "2" from any of these calls is
 * treated as a failed link. The reload runs in SleepT, started by btnClearLoad_Click, and reports
 * through SetTextMessage, which marshals onto the UI thread and drives progressBar1 against the
 * Count field that SleepT sets before its first send.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Model;
using System.Threading;
using BLL;
using SYBEVAN;


namespace UI.Parking
{
    public partial class ParKingControl : FormBase
    {
        /// <summary>
        /// Reads the fee rules from each checked lane in dgvChargeCheDao, and optionally from a
        /// handheld unit, then shows them. The reply is a hex string with two characters per byte,
        /// and the fee mode is the byte eight characters from the end. Only the last reply read is
        /// parsed, because SendCard is overwritten for every lane.
        /// </summary>
        private void btnSFRead_Click(object sender, EventArgs e)
        {
            try
            {
                string sCardType = "";
                // SendCard holds the latest reply. If nothing is read it stays empty, and then
                // nothing is parsed or shown.
                string SendCard = "";
                // When PubVal.bIsKZB is false the handler returns at once, with no message.
                if (PubVal.bIsKZB == true)
                {
                    bool bIsChangged = false;
                    // EditedFormattedValue is checked so that a tick the user has just made, not
                    // yet committed to the cell, still counts as a selection.
                    for (int j = 0; j < dgvChargeCheDao.Rows.Count; j++)
                    {
                        string changge = dgvChargeCheDao.Rows[j].Cells["ChanggeName"].EditedFormattedValue.ToString();
                        if (changge == "True")
                        {
                            bIsChangged = true;
                        }
                    }
                    if (bIsChangged == false)
                    {
                        MessageBox.Show("请先勾选车道！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                }
                else
                {
                    return;
                }

                // The type chosen in cmdType is converted twice through CR.CR to the code the
                // controller expects. The same code is passed to every read below.
                sCardType = CR.CR.GetSendCardType(CR.CR.GetCardType(cmdType.Text, 0));
                // With checkBox3 ticked, the handheld numbered in cmbHandJH2 is read first over
                // protocol 2 with an empty address. Any lane read below replaces its result.
                if (checkBox3.Checked == true)
                {
                    SedBll send = new SedBll("", 1007, 1005);
                    SendCard = send.ReadCharge(System.Convert.ToInt32(cmbHandJH2.Text), sCardType, 2);
                }
                // The lane loop runs only when dgvOutName has rows, even though it walks
                // dgvChargeCheDao.
                if (dgvOutName.Rows.Count > 0)
                {
                    for (int i = 0; i < dgvChargeCheDao.Rows.Count; i++)
                    {
                        string changge = dgvChargeCheDao.Rows[i].Cells["ChanggeName"].EditedFormattedValue.ToString();
                        if (changge == "True")
                        {
                            // Cells are converted with Convert.ToInt32, so an empty or non-numeric
                            // cell throws and the catch below reports it.
                            int iCtrlNumber = Convert.ToInt32(dgvChargeCheDao.Rows[i].Cells["SFCtrlNumber"].Value.ToString());
                            string IP = dgvChargeCheDao.Rows[i].Cells["SFIP"].Value.ToString();
                            int iXieyi = Convert.ToInt32(dgvChargeCheDao.Rows[i].Cells["SFXieyi"].Value.ToString());

                            // A fresh SedBll is built for each lane from that row's IP.
                            SedBll com = new SedBll(IP, 1007, 1005);
                            // Protocols 2 and 3 call SetUsbType with the shared usbHid before
                            // reading, while protocol 1 reads without it. A protocol value outside
                            // 0 to 3 sends nothing and leaves the previous SendCard in place.
                            if (iXieyi == 2)
                            {
                                com.SetUsbType(ref usbHid, iXieyi);
                                SendCard = com.ReadCharge(iCtrlNumber, sCardType, iXieyi);
                            }
                            else if (iXieyi == 3)
                            {
                                com.SetUsbType(ref usbHid, iXieyi);
                                SendCard = com.ReadCharge(iCtrlNumber, sCardType, iXieyi);
                            }
                            else if (iXieyi == 1)
                            {
                                SendCard = com.ReadCharge(iCtrlNumber, sCardType, iXieyi);
                            }
                            else if (iXieyi == 0)
                            {
                                Int16 ictl = Convert.ToInt16(iCtrlNumber);
                                // For protocol 0 the card-type code is parsed as hex and passed as
                                // a single byte. A code above FF overflows Convert.ToByte and
                                // throws.
                                Byte weekday = Convert.ToByte(Convert.ToInt32(sCardType, 16));
                                SendCard = axznykt_1.ReadDinnerPrice2010znykt_(ref ictl, ref weekday);

                            }

                            // A reply of "2" means the link failed, and the loop still goes on to
                            // the next lane. Because "2" is one character it also fails the length
                            // check below, so a failed last lane means nothing is shown.
                            if (SendCard == "2")
                            {
                                MessageBox.Show("与控制机通讯不通", "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                        }
                    }
                }
                // Replies two to seven characters long pass this check, but they make the mode
                // Substring start below zero, which throws into the catch.
                if (SendCard.Length > 1)
                {
                    // Offsets from the end address the trailer: Length-12 is the low byte of the
                    // maximum fee, Length-10 the free-time flag, Length-8 the mode, Length-6 the
                    // added amount and Length-4 the high byte of the maximum fee. From the start,
                    // chars 2-3 hold the free minutes and data begins at char 4.
                    switch (SendCard.Substring(SendCard.Length - 8, 2))
                    {
                        // Mode 05 fills dgvBJSF. Each value there is one hex byte, except rows 4
                        // and 5, which are 16-bit little-endian values split across bytes that are
                        // not adjacent.
                        case "05":
                            txtFreeMin.Text = Convert.ToInt32(SendCard.Substring(2, 2), 16).ToString();
                            // PubVal.iXsdNum picks the decimal scale: 1 divides by 10, anything
                            // else divides by 100. With low byte E8 and high byte 03 the raw value
                            // is 232 + 3*256 = 1000, shown as 100 or as 10.
                            if (PubVal.iXsdNum == 1)
                            {
                                txtMaxMoney.Text = (Convert.ToDecimal((Convert.ToInt32(SendCard.Substring(SendCard.Length - 12, 2), 16)) + (Convert.ToInt32(SendCard.Substring(SendCard.Length - 4, 2), 16) * 256)) / 10).ToString();
                            }
                            else
                            {
                                txtMaxMoney.Text = (Convert.ToDecimal((Convert.ToInt32(SendCard.Substring(SendCard.Length - 12, 2), 16)) + (Convert.ToInt32(SendCard.Substring(SendCard.Length - 4, 2), 16) * 256)) / 100).ToString();
                            }
                            txtAddMoney.Text = Convert.ToInt32(SendCard.Substring(SendCard.Length - 6, 2), 16).ToString();
                            // Any flag byte other than 00 ticks chkFreeTimeNoFee.
                            string sTextChk = SendCard.Substring(SendCard.Length - 10, 2);
                            if (sTextChk == "00")
                                chkFreeTimeNoFee.Checked = false;
                            else
                                chkFreeTimeNoFee.Checked = true;
                            // The bytes at chars 4 to 15 go to rows 0, 1, 2, 3, 7 and 6 in that
                            // order, so rows 6 and 7 are swapped relative to the byte order.
                            dgvBJSF.Rows[0].Cells[1].Value = Convert.ToInt32(SendCard.Substring(4, 2), 16).ToString();
                            dgvBJSF.Rows[1].Cells[1].Value = Convert.ToInt32(SendCard.Substring(6, 2), 16).ToString();
                            dgvBJSF.Rows[2].Cells[1].Value = Convert.ToInt32(SendCard.Substring(8, 2), 16).ToString();
                            dgvBJSF.Rows[3].Cells[1].Value = Convert.ToInt32(SendCard.Substring(10, 2), 16).ToString();
                            dgvBJSF.Rows[7].Cells[1].Value = Convert.ToInt32(SendCard.Substring(12, 2), 16).ToString();
                            dgvBJSF.Rows[6].Cells[1].Value = Convert.ToInt32(SendCard.Substring(14, 2), 16).ToString();

                            if (PubVal.iXsdNum == 1)
                            {
                                // Row 4 takes its low byte from char 16 and its high byte from
                                // char 20, and row 5 takes chars 18 and 22. dgvBJSF must have at
                                // least eight rows, or the indexer throws.
                                dgvBJSF.Rows[4].Cells[1].Value = (Convert.ToDecimal(Convert.ToInt32(SendCard.Substring(16, 2), 16) + Convert.ToInt32(SendCard.Substring(20, 2), 16) * 256) / 10).ToString();
                                dgvBJSF.Rows[5].Cells[1].Value = (Convert.ToDecimal(Convert.ToInt32(SendCard.Substring(18, 2), 16) + Convert.ToInt32(SendCard.Substring(22, 2), 16) * 256) / 10).ToString();
                            }
                            else
                            {
                                dgvBJSF.Rows[4].Cells[1].Value = (Convert.ToDecimal(Convert.ToInt32(SendCard.Substring(16, 2), 16) + Convert.ToInt32(SendCard.Substring(20, 2), 16) * 256) / 100).ToString();
                                dgvBJSF.Rows[5].Cells[1].Value = (Convert.ToDecimal(Convert.ToInt32(SendCard.Substring(18, 2), 16) + Convert.ToInt32(SendCard.Substring(22, 2), 16) * 256) / 100).ToString();
                            }
                            break;
                        // Mode 0A switches to the ordered layout and disables the day/night and
                        // time boxes. Its maximum fee is shown as the raw integer, without the
                        // scaling used in mode 05.
                        case "0A":
                            ckbOrder.Checked = true;
                            dgvDayNight.Visible = false;
                            dgvStandard.Visible = true;
                            gbTime.Visible = false;
                            ckbDayNight.Enabled = false;
                            ckbDayNight.Checked = false;
                            ckbTime.Enabled = false;
                            ckbTime.Checked = false;
                            txtAddMoney.Enabled = false;
                            ckbOrder.Enabled = true;
                            txtFreeMin.Text = Convert.ToInt32(SendCard.Substring(2, 2), 16).ToString();
                            txtMaxMoney.Text = ((Convert.ToInt32(SendCard.Substring(SendCard.Length - 12, 2), 16)) + (Convert.ToInt32(SendCard.Substring(SendCard.Length - 4, 2), 16) * 256)).ToString();
                            txtAddMoney.Text = Convert.ToInt32(SendCard.Substring(SendCard.Length - 6, 2), 16).ToString();
                            string sTextChk1 = SendCard.Substring(SendCard.Length - 10, 2);
                            if (sTextChk1 == "00")
                                chkFreeTimeNoFee.Checked = false;
                            else
                                chkFreeTimeNoFee.Checked = true;
                            break
                                ;
                        // Mode 00 is the standard layout. Here it unticks the day/night and time
                        // boxes, but it ticks, enables or disables nothing.
                        case "00":
                            dgvDayNight.Visible = false;
                            dgvStandard.Visible = true;
                            gbTime.Visible = false;
                            ckbDayNight.Checked = false;
                            ckbTime.Checked = false;;
                            txtFreeMin.Text = Convert.ToInt32(SendCard.Substring(2, 2), 16).ToString();
                            txtMaxMoney.Text = ((Convert.ToInt32(SendCard.Substring(SendCard.Length - 12, 2), 16)) + (Convert.ToInt32(SendCard.Substring(SendCard.Length - 4, 2), 16) * 256)).ToString();
                            txtAddMoney.Text = Convert.ToInt32(SendCard.Substring(SendCard.Length - 6, 2), 16).ToString();
                            string sTextChk2 = SendCard.Substring(SendCard.Length - 10, 2);
                            if (sTextChk2 == "00")
                                chkFreeTimeNoFee.Checked = false;
                            else
                                chkFreeTimeNoFee.Checked = true;
                            // The 48 characters give 24 bytes, one for each dgvStandard row from 0
                            // to 23. The grid therefore needs 24 rows, and the reply needs at
                            // least 52 characters or Substring throws.
                            string sText = SendCard.Substring(4, 48);
                            for (int i = 0; i < sText.Length / 2; i++)
                            {
                                dgvStandard.Rows[i].Cells[1].Value = Convert.ToInt32(sText.Substring(i * 2, 2), 16).ToString();
                            }
                            break;
                        // Mode 02 is the day/night layout. Columns 1 and 2 of dgvDayNight hold the
                        // two periods, read from neighbouring bytes.
                        case "02":
                            ckbDayNight.Checked = true;
                            dgvDayNight.Visible = true;
                            dgvStandard.Visible = false;
                            gbTime.Visible = false;
                            ckbTime.Enabled = false;
                            ckbTime.Checked = false;
                            ckbOrder.Enabled = false;
                            ckbOrder.Checked = false;
                            txtAddMoney.Enabled = false;
                            ckbDayNight.Enabled = true;
                            txtFreeMin.Text = Convert.ToInt32(SendCard.Substring(2, 2), 16).ToString();
                            txtMaxMoney.Text = ((Convert.ToInt32(SendCard.Substring(SendCard.Length - 12, 2), 16)) + (Convert.ToInt32(SendCard.Substring(SendCard.Length - 4, 2), 16) * 256)).ToString();
                            txtAddMoney.Text = Convert.ToInt32(SendCard.Substring(SendCard.Length - 6, 2), 16).ToString();
                            string sTextChk4 = SendCard.Substring(SendCard.Length - 10, 2);
                            if (sTextChk4 == "00")
                                chkFreeTimeNoFee.Checked = false;
                            else
                                chkFreeTimeNoFee.Checked = true;
                            string sTime2 = SendCard.Substring(4, 48);
                            dgvDayNight.Rows[0].Cells[1].Value = Convert.ToInt32(sTime2.Substring(0, 2), 16).ToString();
                            dgvDayNight.Rows[1].Cells[1].Value = Convert.ToInt32(sTime2.Substring(2, 2), 16).ToString();
                            dgvDayNight.Rows[0].Cells[2].Value = Convert.ToInt32(sTime2.Substring(4, 2), 16).ToString();
                            dgvDayNight.Rows[1].Cells[2].Value = Convert.ToInt32(sTime2.Substring(6, 2), 16).ToString();
                            // Four hex characters form a big-endian count of minutes, split into
                            // hours in row 2 and minutes in row 3. For example, 01E0 is 480, shown
                            // as 8 and 0.
                            dgvDayNight.Rows[3].Cells[1].Value = (Convert.ToInt32(sTime2.Substring(8, 4), 16) % 60).ToString();
                            dgvDayNight.Rows[2].Cells[1].Value = (Convert.ToInt32(sTime2.Substring(8, 4), 16) / 60).ToString();
                            dgvDayNight.Rows[4].Cells[1].Value = Convert.ToInt32(sTime2.Substring(12, 2), 16).ToString();
                            dgvDayNight.Rows[3].Cells[2].Value = (Convert.ToInt32(sTime2.Substring(14, 4), 16) % 60).ToString();
                            dgvDayNight.Rows[2].Cells[2].Value = (Convert.ToInt32(sTime2.Substring(14, 4), 16) / 60).ToString();
                            dgvDayNight.Rows[4].Cells[2].Value = Convert.ToInt32(sTime2.Substring(18, 2), 16).ToString();
                            // Rows 5 and 7 are 16-bit values whose high bytes sit later in the
                            // block, at chars 32 to 39. For row 5 column 1, the value is the byte
                            // at char 20 plus the byte at char 32 times 256.
                            dgvDayNight.Rows[5].Cells[1].Value = (Convert.ToInt32(sTime2.Substring(20, 2), 16) + Convert.ToInt32(sTime2.Substring(32, 2), 16) * 256).ToString();
                            dgvDayNight.Rows[5].Cells[2].Value = (Convert.ToInt32(sTime2.Substring(22, 2), 16) + Convert.ToInt32(sTime2.Substring(34, 2), 16) * 256).ToString();
                            dgvDayNight.Rows[6].Cells[1].Value = Convert.ToInt32(sTime2.Substring(24, 2), 16).ToString();
                            dgvDayNight.Rows[6].Cells[2].Value = Convert.ToInt32(sTime2.Substring(26, 2), 16).ToString();
                            dgvDayNight.Rows[7].Cells[1].Value = (Convert.ToInt32(sTime2.Substring(28, 2), 16) + Convert.ToInt32(sTime2.Substring(36, 2), 16) * 256).ToString();
                            dgvDayNight.Rows[7].Cells[2].Value = (Convert.ToInt32(sTime2.Substring(30, 2), 16) + Convert.ToInt32(sTime2.Substring(38, 2), 16) * 256).ToString();
                            // The last two four-character fields, at chars 40 and 44, split the
                            // same way into hours in row 8 and minutes in row 9.
                            dgvDayNight.Rows[9].Cells[1].Value = (Convert.ToInt32(sTime2.Substring(40, 4), 16) % 60).ToString();
                            dgvDayNight.Rows[8].Cells[1].Value = (Convert.ToInt32(sTime2.Substring(40, 4), 16) / 60).ToString();
                            dgvDayNight.Rows[9].Cells[2].Value = (Convert.ToInt32(sTime2.Substring(44, 4), 16) % 60).ToString();
                            dgvDayNight.Rows[8].Cells[2].Value = (Convert.ToInt32(sTime2.Substring(44, 4), 16) / 60).ToString();
                            break;
                        // Mode 01 is the timed layout shown in gbTime. Its values go to the combo
                        // boxes rather than to a grid.
                        case "01":
                            ckbTime.Checked = true;
                            dgvDayNight.Visible = false;
                            dgvStandard.Visible = false;
                            gbTime.Visible = true;
                            ckbDayNight.Enabled = false;
                            ckbDayNight.Checked = false;
                            ckbOrder.Enabled = false;
                            ckbOrder.Checked = false;
                            ckbTime.Enabled = true;
                            txtFreeMin.Text = Convert.ToInt32(SendCard.Substring(2, 2), 16).ToString();
                            txtMaxMoney.Text = ((Convert.ToInt32(SendCard.Substring(SendCard.Length - 12, 2), 16)) + (Convert.ToInt32(SendCard.Substring(SendCard.Length - 4, 2), 16) * 256)).ToString();
                            txtAddMoney.Text = Convert.ToInt32(SendCard.Substring(SendCard.Length - 6, 2), 16).ToString();
                            string sTextChk5 = SendCard.Substring(SendCard.Length - 10, 2);
                            if (sTextChk5 == "00")
                                chkFreeTimeNoFee.Checked = false;
                            else
                                chkFreeTimeNoFee.Checked = true;
                            string sText1 = SendCard.Substring(4, 48);
                            // The unit-minutes and first-period values are 16-bit. Their low bytes
                            // are at chars 0 and 4, and their high bytes are the last two bytes of
                            // the block, at chars 44 and 46.
                            cmbDWMin.Text = (Convert.ToInt32(sText1.Substring(0, 2), 16) + Convert.ToInt32(sText1.Substring(sText1.Length - 4, 2), 16) * 256).ToString();
                            cmbDWFirst.Text = (Convert.ToInt32(sText1.Substring(4, 2), 16) + Convert.ToInt32(sText1.Substring(sText1.Length - 2, 2), 16) * 256).ToString();
                            cmbDWMoney.Text = Convert.ToInt32(sText1.Substring(2, 2), 16).ToString();
                            cmbMoneyFirst.Text = Convert.ToInt32(sText1.Substring(6, 2), 16).ToString();
                            break;
                        // Mode FF only resets the screen to the standard grid and clears the mode
                        // boxes; it reads no values.
                        case "FF":
                            dgvDayNight.Visible = false;
                            dgvStandard.Visible = true;
                            gbTime.Visible = false;
                            ckbDayNight.Checked = false;
                            ckbTime.Checked = false;
                            ckbOrder.Checked = false;
                            break;
                    }
                    // This message appears for any mode, including codes the switch does not list,
                    // which change nothing on screen.
                    MessageBox.Show("读取成功", "提示", MessageBoxButtons.OK);
                }
            }
            catch (Exception ex)
            {
                // Any failure is logged with its stack trace and shown, including bad hex, short
                // replies and grid rows out of range. Controls already filled before the failure
                // keep their new values.
                log.Add(this.Text + ":btnSFRead_Click", ex.Message + "\r\n" + ex.StackTrace);
                MessageBox.Show(ex.Message + "\r\nbtnSFRead_Click", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btnExit1_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Clears the checked controllers after the user confirms. The selection guard reads the
        /// first cell of each row, while the send loop reads the ClearChange column.
        /// </summary>
        private void brnOK_Click(object sender, EventArgs e)
        {
            try
            {
                bool bIsChanged = false;
                for (int i = 0; i < dgvClear.Rows.Count; i++)
                {
                    string changge = dgvClear.Rows[i].Cells[0].EditedFormattedValue.ToString();
                    if (changge == "True")
                    {
                        bIsChanged = true;
                    }
                }
                if (bIsChanged == false)
                {
                    MessageBox.Show("请先勾选车道！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // Nothing is sent unless the user answers OK.
                if (MessageBox.Show("确认清空控制机?", "提示", MessageBoxButtons.OKCancel) == DialogResult.OK)
                {
                    // With checkBox6 ticked, the handheld numbered in cmbHandJH3 is cleared first
                    // over protocol 2. Its log line is written whether or not the link failed.
                    if (checkBox6.Checked == true)
                    {
                        SedBll send = new SedBll("", 1007, 1005);
                        string SendCardD = send.InitControl("", Convert.ToInt32(cmbHandJH3.Text), 2);
                        if (SendCardD == "2")
                        {
                            MessageBox.Show("与控制机通讯不通", "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                        log.Add(this.Text, "控制机清空" + cmbHandJH3.Text.ToString() + "号机");
                    }
                    if (dgvClear.Rows.Count > 0)
                    {
                        for (int i = 0; i < dgvClear.Rows.Count; i++)
                        {
                            string changge = dgvClear.Rows[i].Cells["ClearChange"].EditedFormattedValue.ToString();
                            if (changge == "True")
                            {
                                int iCtrlNumber = Convert.ToInt32(dgvClear.Rows[i].Cells["ClearCtrlNumber"].Value.ToString());
                                string IP = dgvClear.Rows[i].Cells["ClearIP"].Value.ToString();
                                int iXieyi = Convert.ToInt32(dgvClear.Rows[i].Cells["ClearXieYi"].Value.ToString());
                                // InitC stays empty for protocol 0 and for unknown protocols, so
                                // no link-failure message can appear for them. The log line below
                                // is written for every checked row, whatever the result.
                                string InitC = "";
                                if (iXieyi == 1)
                                {
                                    SedBll com = new SedBll(IP, 1007, 1005);
                                    InitC = com.InitControl(IP, iCtrlNumber, iXieyi);
                                }
                                else if (iXieyi == 2)
                                {
                                    SedBll com = new SedBll(IP, 1007, 1005);
                                    com.SetUsbType(ref usbHid, iXieyi);
                                    InitC = com.InitControl(IP, iCtrlNumber, iXieyi);
                                }
                                else if (iXieyi == 3)
                                {
                                    SedBll com = new SedBll(IP, 1007, 1005);
                                    com.SetUsbType(ref usbHid, iXieyi);
                                    InitC = com.InitControl(IP, iCtrlNumber, iXieyi);
                                }
                                else if (iXieyi == 0)
                                {
                                    Int16 ictl = Convert.ToInt16(iCtrlNumber);
                                    // For protocol 0 the return value of the axznykt_1 call is not
                                    // checked.
                                    axznykt_1.InitControl2010znykt_(ref ictl);

                                }
                                if (InitC == "2")
                                {
                                    MessageBox.Show("与控制机通讯不通", "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                }
                                log.Add(this.Text, "控制机清空" + iCtrlNumber.ToString() + "号机");
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                log.Add(this.Text + ":brnOK_Click", ex.Message + "\r\n" + ex.StackTrace);
                MessageBox.Show(ex.Message + "\r\nbrnOK_Click", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// SetPos has the same signature as SetTextMessage, so the worker thread can pass it to
        /// Invoke.
        /// </summary>
        private delegate void SetPos(int ipos, string messge);
        /// <summary>
        /// Reloads the card list onto every channel whose controller ID and protocol match a
        /// checked dgvClear row; it runs on the thread started by btnClearLoad_Click. For each card
        /// and each matching lane, it sends the card through either the loss download call or the
        /// normal download call, then advances the progress bar. The first "2" reply reports that
        /// lane's IP and ends the whole reload, while cards already sent stay where they were sent.
        /// </summary>
        private void SleepT()
        {
            try
            {
            IssueCardBLL bBll = new IssueCardBLL();
            // Only the first table of the result is used. Each row needs a CardNO and, for the
            // type split below, a CardType.
            DataSet dsZao = bBll.GetLoadH();
            // Count is the number of card rows times the number of matching lanes, since IPos
            // grows once per card per matching lane.
            int iLanes = 0;
            // A lane is counted once per matching pair of channel and row. A channel matched by
            // two checked rows is therefore counted twice and also sent to twice.
            for (int i = 0; i < PubVal.iChannelCount; i++)
                for (int j = 0; j < dgvClear.Rows.Count; j++)
                    if (dgvClear.Rows[j].Cells["ClearChange"].EditedFormattedValue.ToString() == "True" && PubVal.Channels[i].iCtrlID == Convert.ToInt32(dgvClear.Rows[j].Cells["ClearCtrlNumber"].Value.ToString()) && PubVal.Channels[i].iXieYi == Convert.ToInt32(dgvClear.Rows[j].Cells["ClearXieYi"].Value.ToString()))
                        iLanes++;
            // Count must be set before the first progress update, because SetTextMessage divides
            // by it. With no cards or no matching lanes, no progress update is ever made.
            Count = dsZao.Tables[0].Rows.Count * iLanes;
            int IPos = 0;
            // Each card is matched against every channel for each checked row, and the grid cells
            // are read again on every pass from this worker thread.
            foreach (DataRow dr in dsZao.Tables[0].Rows)
            {
                string lsCardNo = dr["CardNO"].ToString();
                for (int i = 0; i < PubVal.iChannelCount; i++)
                {
                    if (dgvClear.Rows.Count > 0)
                    {
                        for (int j = 0; j < dgvClear.Rows.Count; j++)
                        {
                            string changge = dgvClear.Rows[j].Cells["ClearChange"].EditedFormattedValue.ToString();
                            if (changge == "True")
                            {
                                if (PubVal.Channels[i].iCtrlID == Convert.ToInt32(dgvClear.Rows[j].Cells["ClearCtrlNumber"].Value.ToString()) && PubVal.Channels[i].iXieYi == Convert.ToInt32(dgvClear.Rows[j].Cells["ClearXieYi"].Value.ToString()))
                                {
                                    // IPos is incremented before sending, so a failure message
                                    // carries the position of the card that failed.
                                    IPos = IPos + 1;
                                    SedBll com = new SedBll(PubVal.Channels[i].sIP, 1007, 1005);
                                    // Card numbers of eight or more characters always take the
                                    // loss download path. Shorter numbers depend on
                                    // PubVal.iICCardDownLoad.
                                    if (lsCardNo.Length >= 8)
                                    {
                                        string sLoss = "";
                                        if (PubVal.Channels[i].iXieYi == 1)
                                        {
                                            com.SetUsbType(ref usbHid, PubVal.Channels[i].iXieYi);
                                            // CR.CR.GetDownLoad builds the payload from the whole
                                            // data row, and it is rebuilt for every lane.
                                            sLoss = com.DownLossloadCard(PubVal.Channels[i].sIP, PubVal.Channels[i].iCtrlID, CR.CR.GetDownLoad(dr), PubVal.Channels[i].iXieYi);
                                        }
                                        else if (PubVal.Channels[i].iXieYi == 2)
                                        {
                                            com.SetUsbType(ref usbHid, PubVal.Channels[i].iXieYi);
                                            sLoss = com.DownLossloadCard(PubVal.Channels[i].sIP, PubVal.Channels[i].iCtrlID, CR.CR.GetDownLoad(dr), PubVal.Channels[i].iXieYi);
                                        }
                                        else if (PubVal.Channels[i].iXieYi == 3)
                                        {
                                            com.SetUsbType(ref usbHid, PubVal.Channels[i].iXieYi);
                                            sLoss = com.DownLossloadCard(PubVal.Channels[i].sIP, PubVal.Channels[i].iCtrlID, CR.CR.GetDownLoad(dr), PubVal.Channels[i].iXieYi);
                                        }
                                        else if (PubVal.Channels[i].iXieYi == 0)
                                        {
                                            Int16 ictl = Convert.ToInt16(PubVal.Channels[i].iCtrlID);
                                            string lskey = CR.CR.GetDownLoad(dr);
                                            // For protocol 0, the controller ID is narrowed to
                                            // Int16 before the axznykt_1 call. An ID above 32767
                                            // throws and ends the reload through the catch.
                                            sLoss = axznykt_1.DeleteDinnerTime2010znykt_(ref ictl, ref lskey);
                                        }
                                        // sLoss stays empty for protocols outside 0 to 3, so those
                                        // lanes count as done even though nothing was sent.
                                        if (sLoss == "2")
                                        {
                                            SetTextMessage(IPos, "控制机" + PubVal.Channels[i].sIP + "的通讯不通！");
                                            return;
                                        }
                                    }
                                    else
                                    {
                                        // When PubVal.iICCardDownLoad is 0, every short card
                                        // number takes the normal download path whatever its type.
                                        if (PubVal.iICCardDownLoad == 0)
                                        {
                                            string sLoss = "";
                                            if (PubVal.Channels[i].iXieYi == 1)
                                            {
                                                com.SetUsbType(ref usbHid, PubVal.Channels[i].iXieYi);
                                                sLoss = com.DownloadCard(PubVal.Channels[i].sIP, PubVal.Channels[i].iCtrlID, CR.CR.GetDownLoad(dr), PubVal.Channels[i].iXieYi);
                                            }
                                            else if (PubVal.Channels[i].iXieYi == 2)
                                            {
                                                com.SetUsbType(ref usbHid, PubVal.Channels[i].iXieYi);
                                                sLoss = com.DownloadCard(PubVal.Channels[i].sIP, PubVal.Channels[i].iCtrlID, CR.CR.GetDownLoad(dr), PubVal.Channels[i].iXieYi);
                                            }
                                            else if (PubVal.Channels[i].iXieYi == 3)
                                            {
                                                com.SetUsbType(ref usbHid, PubVal.Channels[i].iXieYi);
                                                sLoss = com.DownloadCard(PubVal.Channels[i].sIP, PubVal.Channels[i].iCtrlID, CR.CR.GetDownLoad(dr), PubVal.Channels[i].iXieYi);
                                            }
                                            else if (PubVal.Channels[i].iXieYi == 0)
                                            {
                                                Int16 ictl = Convert.ToInt16(PubVal.Channels[i].iCtrlID);
                                                string lsKey = CR.CR.GetDownLoad(dr);
                                                sLoss = axznykt_1.LoadDinnerTime2010znykt_(ref ictl, ref lsKey);
                                            }
                                            if (sLoss == "2")
                                            {
                                                SetTextMessage(IPos, "控制机" + PubVal.Channels[i].sIP + "的通讯不通！");
                                                return;
                                            }
                                        }
                                        else
                                        {
                                            // Monthly and free cards go through the loss download;
                                            // the rest go through the load path below. CardType
                                            // values shorter than 3 chars throw and end the reload.
                                            if (dr["CardType"].ToString().Substring(0, 3) == "Mth" || dr["CardType"].ToString().Substring(0, 3) == "Fre")
                                            {
                                                string sLoss = "";
                                                if (PubVal.Channels[i].iXieYi == 1)
                                                {
                                                    // On this path and on the matching normal download
                                                    // path below, protocol 1 sends without a SetUsbType
                                                    // call.
                                                    sLoss = com.DownLossloadCard(PubVal.Channels[i].sIP, PubVal.Channels[i].iCtrlID, CR.CR.GetDownLoad(dr), PubVal.Channels[i].iXieYi);
                                                }
                                                else if (PubVal.Channels[i].iXieYi == 2)
                                                {
                                                    com.SetUsbType(ref usbHid, PubVal.Channels[i].iXieYi);
                                                    sLoss = com.DownLossloadCard(PubVal.Channels[i].sIP, PubVal.Channels[i].iCtrlID, CR.CR.GetDownLoad(dr), PubVal.Channels[i].iXieYi);
                                                }
                                                else if (PubVal.Channels[i].iXieYi == 3)
                                                {
                                                    com.SetUsbType(ref usbHid, PubVal.Channels[i].iXieYi);
                                                    sLoss = com.DownLossloadCard(PubVal.Channels[i].sIP, PubVal.Channels[i].iCtrlID, CR.CR.GetDownLoad(dr), PubVal.Channels[i].iXieYi);
                                                }
                                                else if (PubVal.Channels[i].iXieYi == 0)
                                                {
                                                    Int16 ictl = Convert.ToInt16(PubVal.Channels[i].iCtrlID);
                                                    string lsKey = CR.CR.GetDownLoad(dr);
                                                    sLoss = axznykt_1.DeleteDinnerTime2010znykt_(ref ictl, ref lsKey);
                                                }
                                                if (sLoss == "2")
                                                {
                                                    SetTextMessage(IPos, "控制机" + PubVal.Channels[i].sIP + "的通讯不通！");
                                                    return;
                                                }
                                            }
                                            else
                                            {
                                                string sLoss = "";
                                                if (PubVal.Channels[i].iXieYi == 1)
                                                {
                                                    sLoss = com.DownloadCard(PubVal.Channels[i].sIP, PubVal.Channels[i].iCtrlID, CR.CR.GetDownLoad(dr), PubVal.Channels[i].iXieYi);
                                                }
                                                else if (PubVal.Channels[i].iXieYi == 2)
                                                {
                                                    com.SetUsbType(ref usbHid, PubVal.Channels[i].iXieYi);
                                                    sLoss = com.DownloadCard(PubVal.Channels[i].sIP, PubVal.Channels[i].iCtrlID, CR.CR.GetDownLoad(dr), PubVal.Channels[i].iXieYi);
                                                }
                                                else if (PubVal.Channels[i].iXieYi == 3)
                                                {
                                                    com.SetUsbType(ref usbHid, PubVal.Channels[i].iXieYi);
                                                    sLoss = com.DownloadCard(PubVal.Channels[i].sIP, PubVal.Channels[i].iCtrlID, CR.CR.GetDownLoad(dr), PubVal.Channels[i].iXieYi);
                                                }
                                                else if (PubVal.Channels[i].iXieYi == 0)
                                                {
                                                    Int16 ictl = Convert.ToInt16(PubVal.Channels[i].iCtrlID);
                                                    string lsKey = CR.CR.GetDownLoad(dr);
                                                    sLoss = axznykt_1.LoadDinnerTime2010znykt_(ref ictl, ref lsKey);
                                                }
                                                if (sLoss == "2")
                                                {
                                                    SetTextMessage(IPos, "控制机" + PubVal.Channels[i].sIP + "的通讯不通！");
                                                    return;
                                                }
                                            }
                                        }
                                    }
                                    // An empty message tells SetTextMessage to advance the
                                    // progress bar instead of showing a box.
                                    SetTextMessage(IPos, "");
                                }
                            }
                        }
                    }
                }
            }
            }
            catch (Exception ex)
            {
                // Errors on the thread are logged and then shown through SetTextMessage with
                // position 0, which leaves the progress bar where it was.
                log.Add("ParKingControl:SleepT", ex.Message + "\r\n" + ex.StackTrace);
                SetTextMessage(0, ex.Message + "\r\nSleepT");
            }
        }

        /// <summary>
        /// When called from the worker, this marshals to the UI thread with Invoke. Invoke is
        /// synchronous, so the worker waits until the box is closed or the bar is set. A non-empty
        /// message is shown in a box, while an empty one updates progressBar1.
        /// </summary>
        private void SetTextMessage(int ipos, string messge)
        {
            if (this.InvokeRequired)
            {
                SetPos setpos = new SetPos(SetTextMessage);
                Invoke(setpos, new object[] { ipos, messge });
            }
            else
            {
                if (messge != "")
                {
                    MessageBox.Show(messge, "提示");
                }
                else
                {
                    // Positions past Count are ignored, which keeps the computed bar value at or
                    // below 100.
                    if (ipos > Count)
                    {
                        return;
                    }
                    else
                    {
                        // With Count 200 and ipos 50 the bar shows 25. The "done" message only
                        // fires when ipos hits Count exactly, after the last card on the last lane.
                        progressBar1.Value = Convert.ToInt32((ipos * 100) / Count);//刷新进度条
                        if (Count == ipos)
                        {
                            MessageBox.Show("成功重写黑名单！", "提示");
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Starts the card reload. It requires a ticked first cell in dgvClear, runs SleepT on a
        /// new thread and returns at once; progress and errors come back through SetTextMessage.
        /// </summary>
        private void btnClearLoad_Click(object sender, EventArgs e)
        {
            try
            {
                bool bIsChanged = false;
                for (int i = 0; i < dgvClear.Rows.Count; i++)
                {
                    string changge = dgvClear.Rows[i].Cells[0].EditedFormattedValue.ToString();
                    if (changge == "True")
                    {
                        bIsChanged = true;
                    }
                }
                if (bIsChanged == false)
                {
                    MessageBox.Show("请先勾选车道！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // Each click creates a new thread and stores it in fThread.
                fThread = new System.Threading.Thread(SleepT);
                fThread.Start();
            }
            catch (Exception ex)
            {
                log.Add(this.Text + ":btnClearLoad_Click", ex.Message + "\r\n" + ex.StackTrace);
                MessageBox.Show(ex.Message + "\r\nbtnClearLoad_Click", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
