/*
 * Configures parking LED screens and their lamps from a WinForms form. Radio buttons for each
 * screen type rearrange a set of sample labels and refill the display-mode combo boxes. Button
 * handlers walk the ticked rows of a grid, where each row gives a controller number, IP and
 * protocol, and send a hex string to that controller. Protocol 1 goes over the network through
 * SYBEVAN.SedBll, and protocol 0 goes through the serial control axznykt_1. Model.PubVal flags
 * gate or vary these sends, and closing the form releases the USB and serial links.
 */
using System;
using System.Drawing;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Windows.Forms;
using System.Management;
using System.Security.Cryptography;
using UI.Language;

namespace UI.Parking
{
    public partial class ParKingControl : FormBase
    {
        #region 修改固定板参数
        /// <summary>
        /// Fills cmbDefault0 and cmbRP0 for the checked screen type, then shows groupBox7. The
        /// checks run in a fixed order: two- or four-row transverse, then the two wide types, then
        /// standard full colour, and finally every other case. Only that last branch makes item 1
        /// "入出口" instead of "默认广告".
        /// </summary>
        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (rdbTwoTransverse.Checked || rdbFourTransverse.Checked)
            {
                label45.Visible = false;
                cmbRP0.Visible = false;
                // Items are cleared before they are added, so repeated clicks do not pile up
                // duplicate entries. Index 2 selects the third entry, "空车位".
                cmbDefault0.Items.Clear();
                cmbDefault0.Items.Add("0 - 时间");
                cmbDefault0.Items.Add("1 - 默认广告");
                cmbDefault0.Items.Add("2 - 空车位");
                cmbDefault0.SelectedIndex = 2;
                // This branch does not rebuild cmbRP0, so it must already hold at least two items.
                // Setting SelectedIndex past the item count throws ArgumentOutOfRangeException. A
                // two-row screen gets index 1 and a four-row screen gets index 0.
                if (rdbTwoTransverse.Checked)
                {
                    cmbRP0.SelectedIndex = 1;
                }
                else
                {
                    cmbRP0.SelectedIndex = 0;
                }
                label55.Visible = false;
                comboBox3.Visible = false;
            }
            else if (rdbWideColor.Checked || rdbWideFullColor.Checked)
            {
                // Both wide types rebuild cmbRP0 with two entries and show comboBox3 with its
                // label55. comboBox3 is set to index 0 only after cmbDefault0 has been rebuilt.
                cmbRP0.Items.Clear();
                cmbRP0.Visible = true;
                cmbRP0.Items.Add("01 - 动画");
                cmbRP0.Items.Add("02 - 动画");
                cmbRP0.SelectedIndex = 0;
                label55.Visible = true;
                comboBox3.Visible = true;

                cmbDefault0.Items.Clear();
                cmbDefault0.Items.Add("0 - 时间");
                cmbDefault0.Items.Add("1 - 默认广告");
                cmbDefault0.Items.Add("2 - 空车位");
                cmbDefault0.SelectedIndex = 0;

                comboBox3.SelectedIndex = 0;
            }
            else if (rdbStandardFullColor.Checked)
            {
                // Same combo contents as the wide types, but comboBox3 and label55 stay hidden,
                // because this type has no selectable third field.
                cmbRP0.Items.Clear();
                cmbRP0.Visible = true;
                cmbRP0.Items.Add("01 - 动画");
                cmbRP0.Items.Add("02 - 动画");
                cmbRP0.SelectedIndex = 0;

                cmbDefault0.Items.Clear();
                cmbDefault0.Items.Add("0 - 时间");
                cmbDefault0.Items.Add("1 - 默认广告");
                cmbDefault0.Items.Add("2 - 空车位");
                cmbDefault0.SelectedIndex = 0;
                label55.Visible = false;
                comboBox3.Visible = false;
            }
            else
            {
                // Reached when the two-column type is checked or when none of the listed radios
                // is. Here cmbRP0 is shown again but its items are left as they are.
                label45.Visible = true;
                cmbRP0.Visible = true;

                cmbDefault0.Items.Clear();
                cmbDefault0.Items.Add("0 - 时间");
                cmbDefault0.Items.Add("1 - 入出口");
                cmbDefault0.Items.Add("2 - 空车位");
                cmbDefault0.SelectedIndex = 2;
                label55.Visible = false;
                comboBox3.Visible = false;
            }

            // The panel always opens at the same client point, whichever branch ran.
            // button11_Click is the only handler here that hides it.
            groupBox7.Visible = true;
            groupBox7.Location = new System.Drawing.Point(189, 95);
        }

        private void button11_Click(object sender, EventArgs e)
        {
            // Closing the panel re-enables both transverse radios.
            groupBox7.Visible = false;
            rdbTwoTransverse.Enabled = true;
            rdbFourTransverse.Enabled = true;
        }

        private void rdbTwoTransverse_CheckedChanged(object sender, EventArgs e)
        {
            // The two-row layout reuses lblFourTransverse1 and lblFourTransverse2 at the first two
            // row positions, y 228 and 271, and gives them new text. It also disables ckbLower.
            // When the four-row handler runs, it writes its own text and positions back.
            if (rdbTwoTransverse.Checked)
            {
                TwoColumn0.Visible = false;
                TwoColumn1.Visible = false;
                TwoColumn2.Visible = false;


                //自动识别
                lblFourTransverse0.Visible = false;
                //智慧停车
                lblFourTransverse1.Visible = true;
                //无需取卡
                lblFourTransverse2.Visible = true;
                //2016年8
                lblFourTransverse3.Visible = false;
                lblFourTransverse1.Location = new System.Drawing.Point(291, 228);
                lblFourTransverse2.Location = new System.Drawing.Point(291, 271);
                lblFourTransverse1.Text = "自动识别";
                lblFourTransverse2.Text = "减速慢行";
                ckbLower.Enabled = false;
            }
            else
            {
                //自动识别
                lblFourTransverse0.Visible = false;
                //智慧停车
                lblFourTransverse1.Visible = false;
                //无需取卡
                lblFourTransverse2.Visible = false;
                //2016年8
                lblFourTransverse3.Visible = false;
            }
        }

        private void rdbFourTransverse_CheckedChanged(object sender, EventArgs e)
        {
            // The four sample rows sit at x 291 and y 228, 271, 314 and 357, which is 43 pixels
            // apart. This layout re-enables ckbLower, which the two-row layout disabled.
            if (rdbFourTransverse.Checked)
            {
                //自动识别
                lblFourTransverse0.Visible = true;
                //智慧停车
                lblFourTransverse1.Visible = true;
                //无需取卡
                lblFourTransverse2.Visible = true;
                //2016年8
                lblFourTransverse3.Visible = true;
                TwoColumn0.Visible = false;
                TwoColumn1.Visible = false;
                TwoColumn2.Visible = false;


                lblFourTransverse0.Location = new System.Drawing.Point(291, 228);
                lblFourTransverse1.Location = new System.Drawing.Point(291, 271);
                lblFourTransverse2.Location = new System.Drawing.Point(291, 314);
                lblFourTransverse3.Location = new System.Drawing.Point(291, 357);
                lblFourTransverse0.Text = "自动识别";
                lblFourTransverse1.Text = "智慧停车";
                lblFourTransverse2.Text = "无需取卡";
                lblFourTransverse3.Text = "2016年8";
                ckbLower.Enabled = true;
            }
            else
            {
                lblFourTransverse0.Visible = false;
                lblFourTransverse1.Visible = false;
                lblFourTransverse2.Visible = false;
                lblFourTransverse3.Visible = false;
            }
        }

        /// <summary>
        /// 选择双色屏
        /// </summary>
        private void rdbTwoColumn_CheckedChanged(object sender, EventArgs e)
        {
            // The two-column layout hides all four row labels and shows TwoColumn0 to TwoColumn2
            // instead. In the unchecked branch only the column labels are hidden, because the row
            // labels belong to the transverse handlers.
            if (rdbTwoColumn.Checked)
            {
                //自动识别
                lblFourTransverse0.Visible = false;
                //智慧停车
                lblFourTransverse1.Visible = false;
                //无需取卡
                lblFourTransverse2.Visible = false;
                //2016年8
                lblFourTransverse3.Visible = false;
                TwoColumn0.Visible = true;
                TwoColumn1.Visible = true;
                TwoColumn2.Visible = true;
                ckbLower.Enabled = true;
            }
            else
            {
                TwoColumn0.Visible = false;
                TwoColumn1.Visible = false;
                TwoColumn2.Visible = false;
            }
        }

        private void ckbLower_CheckedChanged(object sender, EventArgs e)
        {
            // With the lower line enabled, a longer hint is shown and moved left to x 295. Without
            // it, the shorter hint sits at x 427.
            if (ckbLower.Checked)
            {
                label50.Text = "（提示：最下层可加载汉字、数字、字母，一般用于加载售后电话）";
                label50.Location = new System.Drawing.Point(295, 156);
            }
            else
            {
                label50.Text = "（提示：所有使用汉字，字数8,16,24,32）";
                label50.Location = new System.Drawing.Point(427, 156);
            }
        }
        #endregion

        #region 补光灯控制
        private void ckbPlace_Click(object sender, EventArgs e)
        {
            // The same textbox caption switches between the parking-screen prefix and the
            // greeting, depending on ckbPlace.
            if (ckbPlace.Checked)
            {
                label26.Text = "车位屏前缀:";
            }
            else
            {
                label26.Text = "问候语:";
            }
        }

        /// <summary>
        /// Sends the lamp hour string to each ticked controller in dgvLoadShow. The hours come from
        /// cboHours0 and cboHoure0, and the level and low fields are fixed at "AA".
        /// btnLampSet_Click follows the same steps with registry-saved values.
        /// </summary>
        private void btnlampLoad_Click(object sender, EventArgs e)
        {
            try
            {
                // When Model.PubVal.bIsKZB is false, the handler returns without any message
                // before it reads a row. When it is true, at least one ticked row is needed, or a
                // warning is shown.
                if (Model.PubVal.bIsKZB)
                {
                    bool b = false;
                    for (int i = 0; i < dgvLoadShow.Rows.Count; i++)
                    {
                        // EditedFormattedValue reads the checkbox as currently shown, including a
                        // tick the grid has not committed yet. Its text is compared with "True".
                        string value = dgvLoadShow.Rows[i].Cells["LoadShow"].EditedFormattedValue.ToString();
                        if (value == "True")
                        {
                            b = true;
                        }
                    }

                    if (!b)
                    {
                        MessageBox.Show("请先勾选车道！", "提示",
                            MessageBoxButtons.OK,
                             MessageBoxIcon.Warning);
                        return;
                    }
                }
                else
                {
                    return;
                } 


                if (dgvLoadShow.Rows.Count > 0)
                {
                    string strReturn = "";
                    for (int i = 0; i < dgvLoadShow.Rows.Count; i++)
                    {
                        string value = dgvLoadShow.Rows[i].Cells["LoadShow"].EditedFormattedValue.ToString();
                        if (value == "True")
                        {
                            // The cells LoadShowCtrlNumber, LoadShowIP and LoadXieYi must be
                            // non-null and numeric where they are parsed. Otherwise an exception
                            // ends the loop in the catch below.
                            int ctrlNumber = Convert.ToInt32(dgvLoadShow.Rows[i].Cells["LoadShowCtrlNumber"].Value.ToString());
                            string ip = dgvLoadShow.Rows[i].Cells["LoadShowIP"].Value.ToString();
                            int xiyi = Convert.ToInt32(dgvLoadShow.Rows[i].Cells["LoadXieYi"].Value.ToString());
                            // Both hours are parsed as integers and padded to two digits. For
                            // example, "8" and "20" give "08" + "20" + "AA" + "AA" = "0820AAAA".
                            string hours0 = Convert.ToInt32(cboHours0.Text).ToString("00");
                            string houre0 = Convert.ToInt32(cboHoure0.Text).ToString("00");
                            string leve0 = "AA";
                            string hoursLow = "AA";
                            // A new SedBll is built for every ticked row, with that row's IP and
                            // ports 1007 and 1005.
                            SYBEVAN.SedBll sb = new SYBEVAN.SedBll(ip, 1007, 1005);
                            // Protocol 1 sends through LoadSound. Any other protocol value takes
                            // the serial path with class 136 and length 4, which is half the
                            // 8-character string. That is the same characters-to-length ratio that
                            // wlen2 uses in button2_1_Click.
                            if (xiyi == 1)
                            {
                                strReturn = sb.LoadSound(Convert.ToInt32(ctrlNumber), hours0 + houre0 + leve0 + hoursLow, 1);
                            }
                            else
                            {
                                short stmMinid1 = Convert.ToInt16(ctrlNumber);
                                short minclass1 = 136;
                                short wlen1 = 4;
                                string strcon1 = hours0 + houre0 + leve0 + hoursLow;
                                strReturn = axznykt_1.LoadByte2010znykt_(ref stmMinid1, ref minclass1, wlen1, ref strcon1);
                            }
                            // A return of "2" counts as a communication failure for that row.
                            // Every other value is logged as a success for that controller number.
                            if (strReturn == "2")
                            {
                                MessageBox.Show("与控制机通讯不通", LanguageXML.GetName("CR/Prompt"));
                            }
                            else
                            {
                                log.Add(this.Text, "补光灯控制加载成功 " + ctrlNumber + " 号机");
                            }
                        }
                    }
                    // strReturn is overwritten on each row, so it holds the reply of the last
                    // ticked row only. The summary box appears only if that last reply was "0",
                    // whatever the earlier rows returned.
                    if (strReturn == "0")
                    {
                        MessageBox.Show("补光灯控制加载成功！");
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception on any row stops the loop, so ticked rows after it are not sent.
                log.Add(this.Text + ":btnlampLoad_Click", ex.Message + "\r\n" + ex.StackTrace); MessageBox.Show(ex.Message + "\r\nbtnlampLoad_Click", LanguageXML.GetName("CR/D6"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion

        #region 其他
        private void rdbStandardFullColor_CheckedChanged(object sender, EventArgs e)
        {
            // Choosing standard full colour ticks ckbLower and locks it. It also shows pictureBox1
            // and label40. The else branch unticks and unlocks ckbLower again.
            if (rdbStandardFullColor.Checked)
            {
                ckbLower.Checked = true;
                ckbLower.Enabled = false;
                pictureBox1.Visible = true;
                label40.Visible = true;
                label40.Text = "服务电话075";
            }
            else
            {
                ckbLower.Checked = false;
                ckbLower.Enabled = true;
                pictureBox1.Visible = false;
                label40.Visible = false;
            }
        }

        private void rdbWideFullColor_CheckedChanged(object sender, EventArgs e)
        {
            // Same pattern as the standard type, but with pictureBox2. All three colour handlers
            // write ckbLower in both branches, so when switching between two of these types,
            // ckbLower ends in whatever state the last handler to run wrote.
            if (rdbWideFullColor.Checked)
            {
                ckbLower.Checked = true;
                ckbLower.Enabled = false;
                pictureBox2.Visible = true;
                label40.Visible = true;
                label40.Text = "服务电话0755";
            }
            else
            {
                ckbLower.Checked = false;
                ckbLower.Enabled = true;
                pictureBox2.Visible = false;
                label40.Visible = false;
            }
        }

        /// <summary>
        /// 在窗口关闭前释放资源
        /// </summary>
        private void ParKingControl_FormClosing(object sender, FormClosingEventArgs e)
        {
            // usbHid is set to null after closing, so this block closes the device at most once.
            if (usbHid != null)
            {
                usbHid.CloseDevice();
                usbHid = null;
            }

            // The serial control and SYBEVAN.CommSend are both closed on exit, whether or not they
            // were opened.
            axznykt_1.CloseCom_();
            //板控制灯状态 控制释放
            SYBEVAN.CommSend.ComClose();
        }

        /// <summary>
        /// 自助缴费界面扩展
        /// </summary>
        private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The width only changes when iChargeType is 1. Tab 1 widens the form to 1001 and
            // every other tab sets it to 720. For other charge types the width is never touched
            // here.
            if (Model.PubVal.iChargeType == 1)
            {
                if (tabControl1.SelectedIndex == 1)
                {
                    this.Width = 1001;
                }
                else
                {
                    this.Width = 720;
                }
            }
        }

        /// <summary>
        /// 选择宽屏单色屏
        /// </summary>
        private void rdbWideColor_CheckedChanged(object sender, EventArgs e)
        {
            // Wide single-colour screen: ckbLower is forced on and locked, and pictureBox3 and
            // label40 are shown. The else branch restores ckbLower and hides both.
            if (rdbWideColor.Checked)
            {
                ckbLower.Checked = true;
                ckbLower.Enabled = false;
                pictureBox3.Visible = true;
                label40.Visible = true;
                label40.Text = "服务电话0755";
            }
            else
            {
                ckbLower.Checked = false;
                ckbLower.Enabled = true;
                pictureBox3.Visible = false;
                label40.Visible = false;
            }
        }

        /// <summary>
        /// Marking the key press as handled stops typed characters from reaching the box. That
        /// keeps SelectedIndex tied to a list entry, which the frame builders format into the sent
        /// string.
        /// </summary>
        private void cmbDefault0_KeyPress(object sender, KeyPressEventArgs e)
        {
            //屏蔽键盘输入
            e.Handled = true;
        }

        private void cmbRP0_KeyPress(object sender, KeyPressEventArgs e)
        {
            e.Handled = true;
        }

        private void comboBox3_KeyPress_1(object sender, KeyPressEventArgs e)
        {
            e.Handled = true;
        }

        private void linkLabel1_MouseClick(object sender, MouseEventArgs e)
        {
            // The hidden btnFormat appears only for the three colour screen types, on a left click
            // while Shift is held. The check is an exact equality with Keys.Shift, so Ctrl+Shift
            // or Alt+Shift does not count.
            if (rdbStandardFullColor.Checked||rdbWideColor.Checked||rdbWideFullColor.Checked)
            {
                if (ModifierKeys == Keys.Shift && e.Button == MouseButtons.Left)
                {
                    btnFormat.Visible = true;
                }
            }
        }

        /// <summary>
        /// Sends the fixed string sffcx to every ticked row of dgvS1618Set. Only protocol 1 sends
        /// anything. The protocol 0 branch is empty, and other values are skipped. One message box
        /// appears per row that was sent.
        /// </summary>
        private void btnFormat_Click(object sender, EventArgs e)
        {
            try
            {
                if (dgvS1618Set.Rows.Count > 0)
                {
                    for (int i = 0; i < dgvS1618Set.Rows.Count; i++)
                    {
                        string value = dgvS1618Set.Rows[i].Cells["ckbS1618"].EditedFormattedValue.ToString();
                        if (value == "True")
                        {
                            int ctrlNumber = Convert.ToInt32(dgvS1618Set.Rows[i].Cells["S1618JiHao"].Value.ToString());
                            string ip = dgvS1618Set.Rows[i].Cells["S1618IP"].Value.ToString();
                            int xiyi = Convert.ToInt32(dgvS1618Set.Rows[i].Cells["S1618XieYi"].Value.ToString());

                            string sffcx =
"AB42423939AAAAAAAAAAAAAAAAAAAABBBBBBBBBBBBBBBBBBBB ";

                            if (xiyi == 0)
                            {
                            }
                            else if (xiyi == 1)
                            {
                                SYBEVAN.SedBll sb = new SYBEVAN.SedBll(ip, 1007, 1005);
                                string sff = "";
                                // Model.PubVal.bAppEnable chooses the last argument of
                                // SurplusCtrlLedShow, 148 when set and 100 when not.
                                // button2_1_Click makes the same choice.
                                if (!Model.PubVal.bAppEnable)
                                {
                                    sff = sb.SurplusCtrlLedShow(Convert.ToByte(ctrlNumber), sffcx, xiyi, 100);
                                }
                                else
                                {
                                    sff = sb.SurplusCtrlLedShow(Convert.ToByte(ctrlNumber), sffcx, xiyi, 148);
                                }
                                if (sff == "2")
                                {
                                    MessageBox.Show("与控制机通讯不通", "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                }
                                else
                                {
                                    MessageBox.Show("【" + ip + "】指令发送成功", "提示", MessageBoxButtons.OK, MessageBoxIcon.None);
                                }
                            }

                        }
                    }
                }
            }
            catch (Exception ex)
            {
                log.Add(this.Text + ":btnFormat_Click", ex.Message + "\r\n" + ex.StackTrace); MessageBox.Show(ex.Message + "\r\nbtnFormat_Click", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void cmbBTL_KeyPress(object sender, KeyPressEventArgs e)
        {
            e.Handled = true;
        }
        #endregion

        #region 全选全消
        private void mnuAllSelect_Click(object sender, EventArgs e)
        {
            // Tab index selects the grid: 0 is dgvOutName, 1 is dgvChargeCheDao, 2 is dgvClear, 3
            // is dgvLoadShow, 4 is dgvSurplus and 5 is dgvS1618Set. Any other tab does nothing.
            // The string "true" goes into column 0, the tick column.
            if (tabControl1.SelectedIndex == 0)
            {
                for (int i = 0; i < dgvOutName.RowCount; i++)
                {
                    dgvOutName.Rows[i].Cells[0].Value = "true";
                }
            }
            else if (tabControl1.SelectedIndex == 1)
            {
                for (int i = 0; i < dgvChargeCheDao.RowCount; i++)
                {
                    dgvChargeCheDao.Rows[i].Cells[0].Value = "true";
                }
            }
            else if (tabControl1.SelectedIndex == 2)
            {
                for (int i = 0; i < dgvClear.RowCount; i++)
                {
                    dgvClear.Rows[i].Cells[0].Value = "true";
                }
            }
            else if (tabControl1.SelectedIndex == 3)
            {
                for (int i = 0; i < dgvLoadShow.RowCount; i++)
                {
                    dgvLoadShow.Rows[i].Cells[0].Value = "true";
                }
            }
            else if (tabControl1.SelectedIndex == 4)
            {
                for (int i = 0; i < dgvSurplus.RowCount; i++)
                {
                    dgvSurplus.Rows[i].Cells[0].Value = "true";
                }
            }
            else if (tabControl1.SelectedIndex == 5)
            {
                for (int i = 0; i < dgvS1618Set.RowCount; i++)
                {
                    dgvS1618Set.Rows[i].Cells[0].Value = "true";
                }
            }
        }

        private void mnuNoSelect_Click(object sender, EventArgs e)
        {
            // Same tab-to-grid mapping as mnuAllSelect_Click, but it writes "false". If tabs are
            // added or reordered, both handlers need the same change.
            if (tabControl1.SelectedIndex == 0)
            {
                for (int i = 0; i < dgvOutName.RowCount; i++)
                {
                    dgvOutName.Rows[i].Cells[0].Value = "false";
                }
            }
            else if (tabControl1.SelectedIndex == 1)
            {
                for (int i = 0; i < dgvChargeCheDao.RowCount; i++)
                {
                    dgvChargeCheDao.Rows[i].Cells[0].Value = "false";
                }
            }
            else if (tabControl1.SelectedIndex == 2)
            {
                for (int i = 0; i < dgvClear.RowCount; i++)
                {
                    dgvClear.Rows[i].Cells[0].Value = "false";
                }
            }
            else if (tabControl1.SelectedIndex == 3)
            {
                for (int i = 0; i < dgvLoadShow.RowCount; i++)
                {
                    dgvLoadShow.Rows[i].Cells[0].Value = "false";
                }
            }
            else if (tabControl1.SelectedIndex == 4)
            {
                for (int i = 0; i < dgvSurplus.RowCount; i++)
                {
                    dgvSurplus.Rows[i].Cells[0].Value = "false";
                }
            }
            else if (tabControl1.SelectedIndex == 5)
            {
                for (int i = 0; i < dgvS1618Set.RowCount; i++)
                {
                    dgvS1618Set.Rows[i].Cells[0].Value = "false";
                }
            }
        }
        #endregion

        /// <summary>
        /// Same gate and send loop as btnlampLoad_Click, but the hours and level come from
        /// cboLampHour0, cboLampHour1 and cboLampLeve0. These are saved to the registry first.
        /// </summary>
        private void btnLampSet_Click(object sender, EventArgs e)
        {
            try
            {
                if (Model.PubVal.bIsKZB)
                {
                    bool b = false;
                    for (int i = 0; i < dgvLoadShow.Rows.Count; i++)
                    {
                        string value = dgvLoadShow.Rows[i].Cells["LoadShow"].EditedFormattedValue.ToString();
                        if (value == "True")
                        {
                            b = true;
                        }
                    }

                    if (!b)
                    {
                        MessageBox.Show("请先勾选车道！", "提示",
                            MessageBoxButtons.OK,
                             MessageBoxIcon.Warning);
                        return;
                    }
                }
                else
                {
                    return;
                }

                // The values are saved only after the bIsKZB check and the tick check pass, and
                // before any send. They stay saved even if every send fails.
                CR.CR.SaveRegistry("LampHour1", cboLampHour1.Text, "CPHAutoSet");
                CR.CR.SaveRegistry("LampHour0", cboLampHour0.Text, "CPHAutoSet");
                CR.CR.SaveRegistry("LampLeve0", cboLampLeve0.Text, "CPHAutoSet");

                if (dgvLoadShow.Rows.Count > 0)
                {
                    string strReturn = "";
                    for (int i = 0; i < dgvLoadShow.Rows.Count; i++)
                    {
                        string value = dgvLoadShow.Rows[i].Cells["LoadShow"].EditedFormattedValue.ToString();
                        if (value == "True")
                        {
                            int ctrlNumber = Convert.ToInt32(dgvLoadShow.Rows[i].Cells["LoadShowCtrlNumber"].Value.ToString());
                            string ip = dgvLoadShow.Rows[i].Cells["LoadShowIP"].Value.ToString();
                            int xiyi = Convert.ToInt32(dgvLoadShow.Rows[i].Cells["LoadXieYi"].Value.ToString());
                            // Example: "7", "19" and "3" give "07" + "19" + "A3" + "AA" =
                            // "0719A3AA". A single-character level keeps the string at 8
                            // characters, which matches wlen1 of 4 on the serial path.
                            string hours0 = Convert.ToInt32(cboLampHour0.Text).ToString("00");
                            string houre0 = Convert.ToInt32(cboLampHour1.Text).ToString("00");
                            string leve0 = "A"+cboLampLeve0.Text;
                            string hoursLow = "AA";
                            SYBEVAN.SedBll sb = new SYBEVAN.SedBll(ip, 1007, 1005);
                            if (xiyi == 1)
                            {
                                strReturn = sb.LoadSound(Convert.ToInt32(ctrlNumber), hours0 + houre0 + leve0 + hoursLow, 1);
                            }
                            else
                            {
                                short stmMinid1 = Convert.ToInt16(ctrlNumber);
                                short minclass1 = 136;
                                short wlen1 = 4;
                                string strcon1 = hours0 + houre0 + leve0 + hoursLow;
                                strReturn = axznykt_1.LoadByte2010znykt_(ref stmMinid1, ref minclass1, wlen1, ref strcon1);
                            }
                            if (strReturn == "2")
                            {
                                MessageBox.Show("与控制机通讯不通", LanguageXML.GetName("CR/Prompt"));
                            }
                            else
                            {
                                log.Add(this.Text, "补光灯控制加载成功 " + ctrlNumber + " 号机");
                            }
                        }
                    }
                    // As in btnlampLoad_Click, only the last ticked row's reply decides whether
                    // the summary success box appears.
                    if (strReturn == "0")
                    {
                        MessageBox.Show("补光灯控制加载成功！");
                    }
                }
            }
            catch (Exception ex)
            {
                log.Add(this.Text + ":btnlampLoad_Click", ex.Message + "\r\n" + ex.StackTrace);
                MessageBox.Show(ex.Message + "\r\nbtnlampLoad_Click", LanguageXML.GetName("CR/D6"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Builds a display-mode frame for the checked screen type and sends it to each ticked row
        /// of dgvshowmode. The screen number always comes from txtS1618Jihao, so every row gets the
        /// same screen number. Only the IP, controller number and protocol vary by row.
        /// </summary>
        private void button2_1_Click(object sender, EventArgs e)
        {
            try
            {
                if (dgvshowmode.Rows.Count > 0)
                {
                    for (int i = 0; i < dgvshowmode.Rows.Count; i++)
                    {
                        string value = dgvshowmode.Rows[i].Cells["ShowSKB"].EditedFormattedValue.ToString();
                        if (value == "True")
                        {
                            //入口节点
                            string Name = dgvshowmode.Rows[i].Cells["ShowGateName"].Value.ToString();
                            //控制机号
                            int ctrlNumber = Convert.ToInt32(dgvshowmode.Rows[i].Cells["ShowJiHao"].Value.ToString());
                            //控制机IP
                            string ip = dgvshowmode.Rows[i].Cells["ShowIP"].Value.ToString();
                            int xiyi = Convert.ToInt32(dgvshowmode.Rows[i].Cells["ShowXieYi"].Value.ToString());
                            string CJMH = "";
                            string NRSX = "";
                            int hhh1 = 0;
                            // Wide frame: "AA", then the screen number as two decimal digits,
                            // "BB7174", then four two-digit fields, the check value and "FF".
                            // Example: screen 3 with indexes 0, 1 and 0 gives NRSX "00010000" and
                            // CJMH "AA03BB7174" + "00010000" + check + "FF".
                            if (rdbWideColor_1.Checked || rdbWideFullColor_1.Checked)
                            {
                                //单色宽屏
                                CJMH = CJMH + "AA" + Convert.ToInt32(txtS1618Jihao.Text).ToString("00") + "BB7174";
                                //显示模式
                                NRSX = NRSX + (cmbDefault0_1.SelectedIndex).ToString("00");
                                //字幕循环
                                NRSX = NRSX + (cmbRP0_1.SelectedIndex).ToString("00");
                                //动画效果
                                NRSX = NRSX + (comboBox3_1.SelectedIndex).ToString("00");
                                NRSX = NRSX + "00";
                                // The check value is the result of CR.CR.YHXY over NRSX only. It
                                // is converted to int and written as at least two upper-case hex
                                // digits.
                                CJMH = CJMH + NRSX + Convert.ToInt32(CR.CR.YHXY(NRSX)).ToString("X2") + "FF";
                            }
                            else if (rdbStandardFullColor_1.Checked)
                            {
                                //彩色宽屏
                                CJMH = CJMH + "AA" + Convert.ToInt32(txtS1618Jihao.Text).ToString("00") + "BB7174";
                                // Standard full colour has no animation field. The last two fields
                                // are written as a fixed "0000", so NRSX stays 8 characters like
                                // the wide frame.
                                NRSX = NRSX + (cmbDefault0_1.SelectedIndex).ToString("00");
                                NRSX = NRSX + (cmbRP0_1.SelectedIndex).ToString("00") + "0000";

                                CJMH = CJMH + NRSX + Convert.ToInt32(CR.CR.YHXY(NRSX)).ToString("X2") + "FF";
                            }
                            else
                            {
                                //老款S1618屏
                                CJMH = CJMH + "AA" + Convert.ToInt32(txtS1618Jihao.Text).ToString("00") + "BB4144";
                                NRSX = "05" + CRStrZL();
                                NRSX = NRSX + (Convert.ToInt32(txtS1618Jihao.Text)).ToString("X2");
                                // comboBox6 is sent one above its index, so the first entry goes
                                // out as "01". The other combo fields are sent as their raw index.
                                NRSX = NRSX + (comboBox6.SelectedIndex + 1).ToString("00");
                                NRSX = NRSX + (cmbRP0_1.SelectedIndex).ToString("00");
                                NRSX = NRSX + (cmbDefault0_1.SelectedIndex).ToString("00");
                                NRSX = NRSX + (comboBox9.SelectedIndex).ToString("00");
                                // The checksum adds every byte that CR.CR.GetByteArray returns for
                                // NRSX and keeps the low byte. For example, bytes 0x05, 0xFF and
                                // 0x02 sum to 0x106, which gives "06".
                                byte[] b = CR.CR.GetByteArray(NRSX);
                                foreach (byte temp in b)
                                {
                                    hhh1 += temp;
                                }
                                hhh1 %= 0x100;
                                CJMH = CJMH + hhh1.ToString("X2") + NRSX + "FF";
                            }
                            if (xiyi == 0)
                            {
                                // The serial path closes the port and sets the port number and
                                // PropertyX from Model.PubVal. PropertyY is 40701 only for this
                                // send.
                                axznykt_1.CloseCom_();
                                axznykt_1.CommNo = Convert.ToByte(Model.PubVal.iParkCom);
                                axznykt_1.PropertyX = Convert.ToInt32(Model.PubVal.lType);
                                axznykt_1.PropertyY = 40701;
                                short stmMinid1 =
                                        Convert.ToInt16(ctrlNumber);
                                // Class 170 and confirm flag 1 are passed by reference to
                                // LoadLed2010znykt_. Its returned string is not checked, so the
                                // serial path shows no success or failure message.
                                short minclass2 = 170;
                                // The serial path does not send CJMH. It rebuilds the command from
                                // "BB4144", the same check value and NRSX, without the leading
                                // "AA" and screen-number prefix. For the wide and standard
                                // full-colour types it uses "BB7174", NRSX and the check value
                                // after it, in the same order as the wide frame.
                                string strcon2 = (rdbWideColor_1.Checked || rdbWideFullColor_1.Checked || rdbStandardFullColor_1.Checked)
                                    ? "BB7174" + NRSX + Convert.ToInt32(CR.CR.YHXY(NRSX)).ToString("X2")
                                    : "BB4144" + hhh1.ToString("X2") + NRSX;
                                // Length is the character count halved. A wide frame is "BB7174"
                                // (6) + NRSX (8) + check (2) = 16 characters, so the length is 8.
                                short wlen2 = Convert.ToInt16(strcon2.Length / 2);
                                byte confirm2 = 1;
                                string Led2 =
                                   axznykt_1.LoadLed2010znykt_(ref stmMinid1,
 ref minclass2,
 wlen2,
 ref strcon2,
 ref confirm2);

                                // After the send the port is closed and set up again with
                                // PropertyY 3, so later serial calls no longer use 40701.
                                axznykt_1.CloseCom_();
                                axznykt_1.CommNo = Convert.ToByte(Model.PubVal.iParkCom);
                                axznykt_1.PropertyX = Convert.ToInt32(Model.PubVal.lType);
                                axznykt_1.PropertyY = 3;
                            }
                            else if (xiyi == 1)
                            {
                                // Protocol 1 sends over the network through SYBEVAN.SedBll on ports
                                // 1007 and 1005. Protocol 0 sends through the serial control. Any
                                // other protocol value builds the frame but sends nothing.
                                SYBEVAN.SedBll sb = new SYBEVAN.SedBll(ip, 1007, 1005);
                                string sff = "";
                                // The same bAppEnable choice of 100 or 148 as in btnFormat_Click.
                                // Here the whole CJMH frame is sent, including its "AA" and
                                // screen-number prefix.
                                if (!Model.PubVal.bAppEnable)
                                {
                                    sff = sb.SurplusCtrlLedShow(Convert.ToByte(ctrlNumber), CJMH, xiyi, 100);
                                }
                                else
                                {
                                    sff = sb.SurplusCtrlLedShow(Convert.ToByte(ctrlNumber), CJMH, xiyi, 148);
                                }
                                // Failure and success are reported per row, using the entrance
                                // name from ShowGateName.
                                if (sff == "2")
                                {
                                    MessageBox.Show("【" + Name + "】通讯不通！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                }
                                else
                                {
                                    MessageBox.Show("【" + Name + "】加载成功！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                }
                            }

                        }
                    }
                }
            }
            catch (Exception ex)
            {
                log.Add(this.Text + ":button2_1_Click", ex.Message + "\r\n" + ex.StackTrace); 
                MessageBox.Show(ex.Message + "\r\nbutton2_1_Click", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void rdbTwoTransverse_1_CheckedChanged(object sender, EventArgs e)
        {
            // Same sample-label layout as rdbTwoTransverse_CheckedChanged. It also rebuilds
            // cmbDefault0_1 and hides cmbRP0_1, label66, label63 and comboBox3_1.
            if (rdbTwoTransverse_1.Checked)
            {
                TwoColumn0.Visible = false;
                TwoColumn1.Visible = false;
                TwoColumn2.Visible = false;


                //自动识别
                lblFourTransverse0.Visible = false;
                //智慧停车
                lblFourTransverse1.Visible = true;
                //无需取卡
                lblFourTransverse2.Visible = true;
                //2016年8
                lblFourTransverse3.Visible = false;
                lblFourTransverse1.Location = new System.Drawing.Point(291, 228);
                lblFourTransverse2.Location = new System.Drawing.Point(291, 271);
                lblFourTransverse1.Text = "自动识别";
                lblFourTransverse2.Text = "减速慢行";
                ckbLower.Enabled = false;
                label45.Visible = false;
                cmbRP0_1.Visible = false;
                cmbDefault0_1.Items.Clear();
                cmbDefault0_1.Items.Add("0 - 时间");
                cmbDefault0_1.Items.Add("1 - 默认广告");
                cmbDefault0_1.Items.Add("2 - 空车位");
                cmbDefault0_1.SelectedIndex = 2;
                // Inside this branch rdbTwoTransverse_1 is checked, so cmbRP0_1 gets index 1.
                // cmbRP0_1 must already hold at least two items, because it is not rebuilt here.
                if (rdbTwoTransverse_1.Checked)
                {
                    cmbRP0_1.SelectedIndex = 1;
                }
                else
                {
                    cmbRP0_1.SelectedIndex = 0;
                }
                label66.Visible = false;
                label63.Visible = false;
                comboBox3_1.Visible = false;
            }
            else
            {
                //自动识别
                lblFourTransverse0.Visible = false;
                //智慧停车
                lblFourTransverse1.Visible = false;
                //无需取卡
                lblFourTransverse2.Visible = false;
                //2016年8
                lblFourTransverse3.Visible = false;
            }
        }

        private void rdbFourTransverse_1_CheckedChanged(object sender, EventArgs e)
        {
            // Four-row layout for the second set of radios. It writes the same label positions and
            // text as rdbFourTransverse_CheckedChanged and hides label66, label63, cmbRP0_1 and
            // comboBox3_1.
            if (rdbFourTransverse_1.Checked)
            {
                //自动识别
                lblFourTransverse0.Visible = true;
                //智慧停车
                lblFourTransverse1.Visible = true;
                //无需取卡
                lblFourTransverse2.Visible = true;
                //2016年8
                lblFourTransverse3.Visible = true;
                TwoColumn0.Visible = false;
                TwoColumn1.Visible = false;
                TwoColumn2.Visible = false;


                lblFourTransverse0.Location = new System.Drawing.Point(291, 228);
                lblFourTransverse1.Location = new System.Drawing.Point(291, 271);
                lblFourTransverse2.Location = new System.Drawing.Point(291, 314);
                lblFourTransverse3.Location = new System.Drawing.Point(291, 357);
                lblFourTransverse0.Text = "自动识别";
                lblFourTransverse1.Text = "智慧停车";
                lblFourTransverse2.Text = "无需取卡";
                lblFourTransverse3.Text = "2016年8";
                ckbLower.Enabled = true;
                label66.Visible = false;
                cmbRP0_1.Visible = false;
                cmbDefault0_1.Items.Clear();
                cmbDefault0_1.Items.Add("0 - 时间");
                cmbDefault0_1.Items.Add("1 - 默认广告");
                cmbDefault0_1.Items.Add("2 - 空车位");
                cmbDefault0_1.SelectedIndex = 2;
                // cmbRP0_1 gets index 1 only if rdbTwoTransverse_1 is also checked, and index 0
                // otherwise.
                if (rdbTwoTransverse_1.Checked)
                {
                    cmbRP0_1.SelectedIndex = 1;
                }
                else
                {
                    cmbRP0_1.SelectedIndex = 0;
                }
                label63.Visible = false;
                comboBox3_1.Visible = false;
            }
            else
            {
                lblFourTransverse0.Visible = false;
                lblFourTransverse1.Visible = false;
                lblFourTransverse2.Visible = false;
                lblFourTransverse3.Visible = false;
            }
        }

        private void rdbTwoColumn_1_CheckedChanged(object sender, EventArgs e)
        {
            // Two-column layout for the second set of radios. It shows label66 and cmbRP0_1, and
            // like the first set it offers "入出口" as item 1, with "空车位" selected.
            if (rdbTwoColumn_1.Checked)
            {
                //自动识别
                lblFourTransverse0.Visible = false;
                //智慧停车
                lblFourTransverse1.Visible = false;
                //无需取卡
                lblFourTransverse2.Visible = false;
                //2016年8
                lblFourTransverse3.Visible = false;
                TwoColumn0.Visible = true;
                TwoColumn1.Visible = true;
                TwoColumn2.Visible = true;
                ckbLower.Enabled = true;

                label66.Visible = true;
                cmbRP0_1.Visible = true;
                cmbDefault0_1.Items.Clear();
                cmbDefault0_1.Items.Add("0 - 时间");
                cmbDefault0_1.Items.Add("1 - 入出口");
                cmbDefault0_1.Items.Add("2 - 空车位");
                cmbDefault0_1.SelectedIndex = 2;
                label63.Visible = false;
                comboBox3_1.Visible = false;
            }
            else
            {
                TwoColumn0.Visible = false;
                TwoColumn1.Visible = false;
                TwoColumn2.Visible = false;
            }
        }

        private void rdbStandardFullColor_1_CheckedChanged(object sender, EventArgs e)
        {
            // Standard full colour for the second set. It rebuilds cmbRP0_1 with two entries and
            // keeps comboBox3_1 hidden, which fits the frame builder writing "0000" in place of an
            // animation field.
            if (rdbStandardFullColor_1.Checked)
            {
                ckbLower.Checked = true;
                ckbLower.Enabled = false;
                pictureBox1.Visible = true;
                label40.Visible = true;
                label40.Text = "服务电话075";

                cmbRP0_1.Items.Clear();
                cmbRP0_1.Visible = true;
                cmbRP0_1.Items.Add("01 - 动画");
                cmbRP0_1.Items.Add("02 - 动画");
                cmbRP0_1.SelectedIndex = 0;

                cmbDefault0_1.Items.Clear();
                cmbDefault0_1.Items.Add("0 - 时间");
                cmbDefault0_1.Items.Add("1 - 默认广告");
                cmbDefault0_1.Items.Add("2 - 空车位");
                cmbDefault0_1.SelectedIndex = 0;
                label66.Visible = true;
                label63.Visible = false;
                comboBox3_1.Visible = false;
            }
            else
            {
                ckbLower.Checked = false;
                ckbLower.Enabled = true;
                pictureBox1.Visible = false;
                label40.Visible = false;
            }
        }

        private void rdbWideColor_1_CheckedChanged(object sender, EventArgs e)
        {
            // Wide colour for the second set. comboBox3_1 is shown and set to index 0 because the
            // wide frame reads its SelectedIndex. An unselected box returns -1, which
            // ToString("00") would write as "-01".
            if (rdbWideColor_1.Checked)
            {
                ckbLower.Checked = true;
                ckbLower.Enabled = false;
                pictureBox3.Visible = true;
                label40.Visible = true;
                label40.Text = "服务电话0755";
                cmbRP0_1.Items.Clear();
                cmbRP0_1.Visible = true;
                cmbRP0_1.Items.Add("01 - 动画");
                cmbRP0_1.Items.Add("02 - 动画");
                cmbRP0_1.SelectedIndex = 0;

                label66.Visible = true;
                label63.Visible = true;
                comboBox3_1.Visible = true;

                cmbDefault0_1.Items.Clear();
                cmbDefault0_1.Items.Add("0 - 时间");
                cmbDefault0_1.Items.Add("1 - 默认广告");
                cmbDefault0_1.Items.Add("2 - 空车位");
                cmbDefault0_1.SelectedIndex = 0;

                // Set after cmbDefault0_1 has been rebuilt. comboBox3_1's own items are not
                // rebuilt here, so it must already contain at least one entry.
                comboBox3_1.SelectedIndex = 0;
            }
            else
            {
                ckbLower.Checked = false;
                ckbLower.Enabled = true;
                pictureBox3.Visible = false;
                label40.Visible = false;
            }
        }
    }
}
