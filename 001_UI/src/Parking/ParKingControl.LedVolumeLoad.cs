/*
 * Event handlers for the parking control form. Most of them send display text, segmented volume
 * settings or LED screen commands to the controllers ticked in the dgvLoadShow or dgvSurplus
 * grids, and one fills the charge-rule editor for the chosen card type. For each ticked row, the
 * row's XieYi cell picks the route. Value 1 goes over the network through a new SedBll built on
 * the row's IP with ports 1007 and 1005. Value 0 (and, for volume, any value other than 1) goes
 * through the axznykt_1 control, whose COM settings the LED handlers change before sending and
 * restore afterwards. The three LED handlers build their display-parameter segment with CRStrZL or
 * CRStrZLB and wrap the payload in the same frame shape with a modulo-256 checksum. A result of
 * "2" from either route is shown as a communication failure, and every handler except the close
 * button catches exceptions, logs them and shows them in a message box.
 */
using System;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using UI.Language;
using UI.CR;
using SYBEVAN;
using System.Xml.XPath;
using BLL;
using DevComponents.DotNetBar;

namespace UI.Parking
{
    public partial class ParKingControl : FormBase
    {
        //车道加载LED默认信息
        private void btnLoadG_Click(object sender, EventArgs e)
        {
            // Sends the text in textBox1, with a validity period taken from the two date pickers,
            // to every ticked lane in dgvLoadShow. It stops with a warning if the text is blank,
            // the start date is after the end date, or no lane is ticked.
            try
            {
                if (textBox1.Text.Trim() == "")
                {
                    MessageBox.Show("加载信息不能为空", "提示");
                    return;
                }
                // The start/end order is checked only when both picker texts parse. If either
                // fails to parse, the check is skipped and the later Substring step works on the
                // raw picker text.
                DateTime s1 = DateTime.Now;
                DateTime e2 = DateTime.Now;
                bool A = DateTime.TryParse(dateTimePicker1.Text.ToString(), out s1);
                bool B = DateTime.TryParse(dateTimePicker2.Text.ToString(), out e2);

                if (A && B && (s1 > e2))
                {
                    MessageBox.Show("有效开始时间不得大于有效结束时间！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                bool isCheck = false;
                // EditedFormattedValue reads the checkbox as currently shown, so a tick the user
                // has not yet committed still counts. This loop uses column index 0, while the
                // sending loop below uses the "LoadShow" column by name.
                for (int j = 0; j < dgvLoadShow.Rows.Count; j++)
                {
                    string Load = dgvLoadShow.Rows[j].Cells[0].EditedFormattedValue.ToString();
                    if (Load == "True")
                    {
                        isCheck = true;
                    }
                }
                if (isCheck == false)
                {
                    MessageBox.Show("请先勾选车道！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                int sendBytesLength = 0;
                // The full trimmed text is saved to the "fbxx" config key before any truncation,
                // so the stored value can be longer than what is actually sent.
                byte[] sendBytesSource = myEncoding.GetBytes(textBox1.Text.Trim());
                CR.CR.UpdateAppConfig("fbxx", textBox1.Text.Trim());

                sendBytesLength = sendBytesSource.Length;
                // At most 80 encoded bytes are sent. For example, 100 bytes are cut to the first
                // 80, and textBox1 is rewritten with the decoded cut so the box shows what was
                // sent and logged.
                byte[] sendBytes = new byte[Math.Min(sendBytesLength, 80)];
                if (sendBytesLength > 80)
                {
                    sendBytesLength = 80;
                    Array.Copy(sendBytesSource, 0, sendBytes, 0, 80);
                    CutedStr = myEncoding.GetString(sendBytes);
                    CutedStr = CutedStr.Substring(0, CutedStr.Length);
                    textBox1.Text = CutedStr;
                }
                else
                {
                    sendBytes = sendBytesSource;
                }

                // Hex form of the data with the dashes removed, two upper-case characters per
                // byte. For example, bytes 0x41 0x42 become "4142".
                string send = System.BitConverter.ToString(sendBytes).Replace("-", "").ToUpper();

                string sss = "";
                // With picker text shaped like yyyy-MM-dd, removing the dashes and skipping the
                // first two characters leaves yyMMdd. Start and end together give 12 characters,
                // or 6 bytes.
                sss = dateTimePicker1.Text.ToString().Replace("-", "").Substring(2, 6);
                sss += dateTimePicker2.Text.ToString().Replace("-", "").Substring(2, 6);

                string r = "";
                // Round-trips the length through a hex string, so byCardLen equals
                // sendBytesLength. For example, 80 becomes "50" and back to 80. The 80-byte cap
                // keeps it within a byte.
                byte byCardLen = Convert.ToByte(Convert.ToString(sendBytesLength, 16), 16); // 卡号长度 16进制
                if (dgvLoadShow.Rows.Count > 0)
                {
                    // r is overwritten by each ticked row. A row whose XieYi is neither 0 nor 1
                    // sends nothing and leaves r as the previous row set it.
                    for (int j = 0; j < dgvLoadShow.Rows.Count; j++)
                    {
                        string Load = dgvLoadShow.Rows[j].Cells["LoadShow"].EditedFormattedValue.ToString();
                        if (Load == "True")
                        {
                            if (sendBytes.Length != 0)
                            {
                                int CtrlNumber = Convert.ToInt32(dgvLoadShow.Rows[j].Cells["LoadShowCtrlNumber"].Value.ToString());
                                string IP = dgvLoadShow.Rows[j].Cells["LoadShowIP"].Value.ToString();
                                int XieYi = Convert.ToInt32(dgvLoadShow.Rows[j].Cells["LoadXieYi"].Value.ToString());

                                // Protocol 1 hands the raw bytes, length, date string and protocol
                                // to SedBll.LoadShow for this row's IP and controller number.
                                if (XieYi == 1)
                                {
                                    SedBll sendBll = new SedBll(IP, 1007, 1005);
                                    r = sendBll.LoadShow(IP, Convert.ToInt32(CtrlNumber), byCardLen, sendBytes, sss, (XieYi));
                                }
                                else if (XieYi == 0)
                                {
                                    // Protocol 0 builds a hex string for axznykt_1. wLen counts
                                    // its bytes: 1 length byte, the data, 1 check value, 6 date
                                    // bytes and 1 more check value, hence length + 9. For example,
                                    // 10 data bytes give 19.
                                    short wIP = Convert.ToInt16(CtrlNumber);
                                    short wCmd = 65;
                                    short wCommand = 97;
                                    short wLen = Convert.ToInt16(byCardLen + 9);
                                    // Layout: length byte, data hex, CR.CR.YHXY of the data hex,
                                    // the yyMMdd pair, then CR.CR.YHXY of the date string. Each
                                    // YHXY value is written as two hex digits.
                                    string sXinx = byCardLen.ToString("X2") + send + CR.CR.YHXY(send).ToString("X2") + sss + CR.CR.YHXY(sss).ToString("X2");
                                    r = axznykt_1.LoadByteNoX2010znykt_(ref wIP, ref wCmd, wLen, ref sXinx);//加载卡号
                                }
                                // A failure message is shown per failing row, and the loop carries
                                // on to the remaining rows.
                                if (r == "2")
                                {
                                    MessageBox.Show("与控制机通讯不通", "提示", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                                }
                            }
                        }
                    }
                }
                // Success is logged and shown only if the last row that set r returned "0".
                // Earlier rows' results do not affect this.
                if (r == "0")
                {
                    log.Add(this.Text, "加载显示屏信息：" + textBox1.Text);
                    MessageBox.Show("加载成功", "提示");
                }
            }
            catch (Exception ex)
            {
                // Any exception, including a non-numeric controller or protocol cell, ends the
                // whole send and is logged with its stack trace.
                log.Add(this.Text + ":" + "btnLoadG_Click", ex.Message + "\r\n" + ex.StackTrace);
                MessageBox.Show(ex.Message + "\r\n" + "btnLoadG_Click", "错误", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }

        //分段音量加载
        private void btnVolumLoad_Click(object sender, EventArgs e)
        {
            // Sends a two-period volume schedule (two hours and two volume levels) to every ticked
            // lane in dgvLoadShow.
            try
            {
                // Both volume choices are saved to config first, so they are stored even when the
                // send below is skipped or fails.
                CR.CR.UpdateAppConfig("VolumM", cboVolum1.Text); //音量 m
                CR.CR.UpdateAppConfig("VolumN", cboVolum0.Text); //音量 n
                // When Model.PubVal.bIsKZB is false, the handler returns right after saving the
                // config and nothing is sent.
                if (Model.PubVal.bIsKZB)
                {
                    //勾选了车道后再点加载才生效
                    bool isCheck = false;
                    for (int j = 0; j < dgvLoadShow.Rows.Count; j++)
                    {
                        string Load = dgvLoadShow.Rows[j].Cells["LoadShow"].EditedFormattedValue.ToString();
                        if (Load == "True")
                        {
                            isCheck = true;
                        }
                    }
                    if (isCheck == false)
                    {
                        MessageBox.Show("请先勾选车道！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                }
                else
                {
                    return;
                }

                if (dgvLoadShow.Rows.Count > 0)
                {
                    string r = "";
                    // As in the text load, r keeps only the result of the last ticked row.
                    for (int j = 0; j < dgvLoadShow.Rows.Count; j++)
                    {
                        string Load = dgvLoadShow.Rows[j].Cells["LoadShow"].EditedFormattedValue.ToString();
                        if (Load == "True")
                        {
                            string sss = "";
                            int CtrlNumber = Convert.ToInt32(dgvLoadShow.Rows[j].Cells["LoadShowCtrlNumber"].Value.ToString());
                            string IP = dgvLoadShow.Rows[j].Cells["LoadShowIP"].Value.ToString();
                            int XieYi = Convert.ToInt32(dgvLoadShow.Rows[j].Cells["LoadXieYi"].Value.ToString());

                            // Hours are written as two decimal digits. For example, 7 becomes
                            // "07".
                            string H0 = Convert.ToInt32(cboHour0.Text).ToString("00");
                            string H1 = Convert.ToInt32(cboHour1.Text).ToString("00");

                            int M = Convert.ToInt32(cboVolum1.Text);
                            int N = Convert.ToInt32(cboVolum0.Text);

                            // Levels are halved below, so a chosen 1 is first raised to 2 to give
                            // 1 instead of 0. Without this, 1 would send level 0, the same as a
                            // chosen 0.
                            if (M == 1)
                            {
                                M = 2; //音量1
                            }
                            if (N == 1)
                            {
                                N = 2; //音量1
                            }
                            // Integer halving, for example 7 → 3 → "03" and 8 → 4 → "04". With
                            // hours 7 and 22 and volumes 8 and 1, the payload is "07220401".
                            string V1 = (M / 2).ToString("00");
                            string V0 = (N / 2).ToString("00");
                            // The SedBll is created for each ticked row, even when the row then
                            // takes the axznykt_1 path.
                            SedBll sendBll = new SedBll(IP, 1007, 1005);
                            if (XieYi == 1)
                            {
                                // Protocol 1 sends the eight-character schedule through
                                // SedBll.LoadSound.
                                r = sendBll.LoadSound(Convert.ToInt32(CtrlNumber), H0 + H1 + V1 + V0, 1);
                            }
                            else
                            {
                                // Any protocol value other than 1 takes this path. wLen is 4
                                // because the schedule is eight hex characters, which is four
                                // bytes.
                                short wIP = Convert.ToInt16(CtrlNumber);
                                short wCmd = 0x88;
                                short wCommand = 0xa0;
                                short wLen = 4;
                                byte sendMode = 2;
                                string str = H0 + H1 + V1 + V0;
                                r = axznykt_1.LoadByte2010znykt_(ref wIP, ref wCmd, wLen, ref str);//分段音量
                            }
                            // Every result other than "2", including unknown codes, is logged as a
                            // success for that controller number.
                            if (r == "2")
                            {
                                MessageBox.Show("与控制机通讯不通", Language.LanguageXML.GetName("CR/Prompt"));
                            }
                            else
                            {
                                log.Add(this.Text, "分段音量加载成功 " + CtrlNumber + " 号机");
                            }
                        }
                    }
                    // The summary message depends only on the last ticked row returning "0".
                    if (r == "0")
                    {
                        MessageBox.Show("分段音量加载成功！");
                    }
                }
            }
            catch (Exception ex)
            {
                // The log and message name btnVolumLoad_Click_1 as the source.
                log.Add(this.Text + ":" + "btnVolumLoad_Click_1", ex.Message + "\r\n" + ex.StackTrace);
                MessageBox.Show(ex.Message + "\r\n" + "btnVolumLoad_Click_1", Language.LanguageXML.GetName("CR/D6"), MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }

        #region 缴费规则设置
        private void cmdType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Fills the charge-rule editor with the rows stored for the selected card type. Each
            // row's Hours value is a code that says where its JE amount goes.
            try
            {
                // Nothing happens until bLoadOK is set, so selection changes made before then
                // leave the editor untouched.
                if (!bLoadOK)
                {
                    return;
                }
                // An empty code from CR.CR.GetCardType ends the handler silently, with no message.
                string s = CR.CR.GetCardType(cmdType.Text, 0);
                if (s != "")
                {
                    DataTable dt = bll.GetSFStant(s);
                    if (dt.Rows.Count > 0)
                    {
                        // An empty TopSF is treated as 0. Charge type 3 shows two decimals, other
                        // types none. For example, 12.5 shows as "12.50" or "13".
                        if (Model.PubVal.iChargeType == 3)
                        {
                            txtMaxMoney.Text = Convert.ToDecimal((dt.Rows[0]["TopSF"].ToString() == "" ? "0" : dt.Rows[0]["TopSF"].ToString())).ToString("0.00");
                        }
                        else
                        {
                            txtMaxMoney.Text = Convert.ToDecimal((dt.Rows[0]["TopSF"].ToString() == "" ? "0" : dt.Rows[0]["TopSF"].ToString())).ToString("0");
                        }
                        txtFreeMin.Text = dt.Rows[0]["FreeMinute"].ToString();
                        // The strict-segment box starts unchecked and hidden. Only a Hours 40 row
                        // can show it again, and only a Hours 131 row can check it.
                        chkStrictSegment.Checked = false;
                        chkStrictSegment.Visible = false;
                        // Rows are applied in table order, and later rows can overwrite controls
                        // set by earlier ones.
                        foreach (DataRow dw in dt.Rows)
                        {
                            if (Model.PubVal.iChargeType == 3)
                            {
                                // For charge type 3, codes below 9 fill dgvBJSF row Hours - 1. For
                                // example, Hours 3 goes to row index 2, column 1.
                                if (Convert.ToInt32(dw["Hours"].ToString()) < 9)
                                {
                                    // Codes 5 and 6 keep decimals: one when iXsdNum is 1,
                                    // otherwise two. All other codes below 9 are shown as whole
                                    // numbers.
                                    if (Convert.ToInt32(dw["Hours"].ToString()) == 5 || Convert.ToInt32(dw["Hours"].ToString()) == 6)
                                    {
                                        if (Model.PubVal.iXsdNum == 1)
                                        {
                                            dgvBJSF.Rows[Convert.ToInt32(dw["Hours"].ToString()) - 1].Cells[1].Value = Convert.ToDecimal(dw["JE"].ToString()).ToString("0.0");
                                        }
                                        else
                                        {
                                            dgvBJSF.Rows[Convert.ToInt32(dw["Hours"].ToString()) - 1].Cells[1].Value = Convert.ToDecimal(dw["JE"].ToString()).ToString("0.00");
                                        }
                                    }
                                    else
                                    {
                                        dgvBJSF.Rows[Convert.ToInt32(dw["Hours"].ToString()) - 1].Cells[1].Value = Convert.ToDecimal(dw["JE"].ToString()).ToString("0");
                                    }
                                }
                                else
                                {
                                    // Among charge-type-3 codes of 9 or more, only 30 is used. A
                                    // non-zero JE checks chkFreeTimeNoFee.
                                    if (Convert.ToInt32(dw["Hours"].ToString()) == 30 && Convert.ToInt32(Convert.ToDecimal(dw["JE"].ToString())) != 0)
                                    {
                                        chkFreeTimeNoFee.Checked = true;
                                    }
                                }
                            }
                            else
                            {
                                // Each row below 25 resets all three mode checkboxes to enabled
                                // and unchecked and shows dgvStandard. A mode set by a 40, 60 or
                                // 70 row therefore survives only if that row comes after every row
                                // below 25.
                                if (Convert.ToInt32(dw["Hours"].ToString()) < 25)
                                {
                                    ckbDayNight.Enabled = true;
                                    ckbTime.Enabled = true;
                                    ckbOrder.Enabled = true;
                                    dgvDayNight.Visible = false;
                                    dgvStandard.Visible = true;
                                    gbTime.Visible = false;
                                    ckbDayNight.Checked = false;
                                    ckbTime.Checked = false;
                                    ckbOrder.Checked = false;
                                    // Convert.ToInt32 on a decimal rounds to the nearest whole
                                    // number, with halves going to even. For example, 2.5 becomes
                                    // 2 and 3.5 becomes 4.
                                    dgvStandard.Rows[Convert.ToInt32(dw["Hours"].ToString()) - 1].Cells[1].Value = Convert.ToInt32(Convert.ToDecimal(dw["JE"].ToString())).ToString();
                                }
                                else
                                {
                                    // Two-digit-plus codes map to dgvDayNight: the code divided by
                                    // 10, minus 3, gives the row, and the last digit gives the
                                    // column. For example, 31 goes to row 0, column 1, and 122
                                    // goes to row 9, column 2.
                                    if (Convert.ToInt32(dw["Hours"].ToString()) == 31)
                                    {
                                        dgvDayNight.Rows[0].Cells[1].Value = Convert.ToInt32(Convert.ToDecimal(dw["JE"].ToString())).ToString();
                                    }
                                    else if (Convert.ToInt32(dw["Hours"].ToString()) == 32)
                                    {
                                        dgvDayNight.Rows[0].Cells[2].Value = Convert.ToInt32(Convert.ToDecimal(dw["JE"].ToString())).ToString();
                                    }
                                    else if (Convert.ToInt32(dw["Hours"].ToString()) == 41)
                                    {
                                        dgvDayNight.Rows[1].Cells[1].Value = Convert.ToInt32(Convert.ToDecimal(dw["JE"].ToString())).ToString();
                                    }
                                    else if (Convert.ToInt32(dw["Hours"].ToString()) == 42)
                                    {
                                        dgvDayNight.Rows[1].Cells[2].Value = Convert.ToInt32(Convert.ToDecimal(dw["JE"].ToString())).ToString();
                                    }
                                    else if (Convert.ToInt32(dw["Hours"].ToString()) == 51)
                                    {
                                        dgvDayNight.Rows[2].Cells[1].Value = Convert.ToInt32(Convert.ToDecimal(dw["JE"].ToString())).ToString();
                                    }
                                    else if (Convert.ToInt32(dw["Hours"].ToString()) == 52)
                                    {
                                        dgvDayNight.Rows[2].Cells[2].Value = Convert.ToInt32(Convert.ToDecimal(dw["JE"].ToString())).ToString();
                                    }
                                    else if (Convert.ToInt32(dw["Hours"].ToString()) == 61)
                                    {
                                        // Code 61 also sets cmbDWMin. Codes 71, 101 and 121
                                        // likewise copy their amount into cmbDWMoney,
                                        // cmbMoneyFirst and cmbDWFirst.
                                        cmbDWMin.Text = Convert.ToInt32(Convert.ToDecimal(dw["JE"].ToString())).ToString();
                                        dgvDayNight.Rows[3].Cells[1].Value = Convert.ToInt32(Convert.ToDecimal(dw["JE"].ToString())).ToString();
                                    }
                                    else if (Convert.ToInt32(dw["Hours"].ToString()) == 62)
                                    {
                                        dgvDayNight.Rows[3].Cells[2].Value = Convert.ToInt32(Convert.ToDecimal(dw["JE"].ToString())).ToString();
                                    }
                                    else if (Convert.ToInt32(dw["Hours"].ToString()) == 71)
                                    {
                                        cmbDWMoney.Text = Convert.ToInt32(Convert.ToDecimal(dw["JE"].ToString())).ToString();
                                        dgvDayNight.Rows[4].Cells[1].Value = Convert.ToInt32(Convert.ToDecimal(dw["JE"].ToString())).ToString();
                                    }
                                    else if (Convert.ToInt32(dw["Hours"].ToString()) == 72)
                                    {
                                        dgvDayNight.Rows[4].Cells[2].Value = Convert.ToInt32(Convert.ToDecimal(dw["JE"].ToString())).ToString();
                                    }
                                    else if (Convert.ToInt32(dw["Hours"].ToString()) == 81)
                                    {
                                        dgvDayNight.Rows[5].Cells[1].Value = Convert.ToInt32(Convert.ToDecimal(dw["JE"].ToString())).ToString();
                                    }
                                    else if (Convert.ToInt32(dw["Hours"].ToString()) == 82)
                                    {
                                        dgvDayNight.Rows[5].Cells[2].Value = Convert.ToInt32(Convert.ToDecimal(dw["JE"].ToString())).ToString();
                                    }
                                    else if (Convert.ToInt32(dw["Hours"].ToString()) == 91)
                                    {
                                        dgvDayNight.Rows[6].Cells[1].Value = Convert.ToInt32(Convert.ToDecimal(dw["JE"].ToString())).ToString();
                                    }
                                    else if (Convert.ToInt32(dw["Hours"].ToString()) == 92)
                                    {
                                        dgvDayNight.Rows[6].Cells[2].Value = Convert.ToInt32(Convert.ToDecimal(dw["JE"].ToString())).ToString();
                                    }
                                    else if (Convert.ToInt32(dw["Hours"].ToString()) == 101)
                                    {
                                        cmbMoneyFirst.Text = Convert.ToInt32(Convert.ToDecimal(dw["JE"].ToString())).ToString();
                                        dgvDayNight.Rows[7].Cells[1].Value = Convert.ToInt32(Convert.ToDecimal(dw["JE"].ToString())).ToString();
                                    }
                                    else if (Convert.ToInt32(dw["Hours"].ToString()) == 102)
                                    {
                                        dgvDayNight.Rows[7].Cells[2].Value = Convert.ToInt32(Convert.ToDecimal(dw["JE"].ToString())).ToString();
                                    }
                                    else if (Convert.ToInt32(dw["Hours"].ToString()) == 111)
                                    {
                                        dgvDayNight.Rows[8].Cells[1].Value = Convert.ToInt32(Convert.ToDecimal(dw["JE"].ToString())).ToString();
                                    }
                                    else if (Convert.ToInt32(dw["Hours"].ToString()) == 112)
                                    {
                                        dgvDayNight.Rows[8].Cells[2].Value = Convert.ToInt32(Convert.ToDecimal(dw["JE"].ToString())).ToString();
                                    }
                                    else if (Convert.ToInt32(dw["Hours"].ToString()) == 121)
                                    {
                                        cmbDWFirst.Text = Convert.ToInt32(Convert.ToDecimal(dw["JE"].ToString())).ToString();
                                        dgvDayNight.Rows[9].Cells[1].Value = Convert.ToInt32(Convert.ToDecimal(dw["JE"].ToString())).ToString();
                                    }
                                    else if (Convert.ToInt32(dw["Hours"].ToString()) == 122)
                                    {
                                        dgvDayNight.Rows[9].Cells[2].Value = Convert.ToInt32(Convert.ToDecimal(dw["JE"].ToString())).ToString();
                                    }
                                    else if (Convert.ToInt32(dw["Hours"].ToString()) == 131)
                                    {
                                        // A non-zero amount on code 131 checks strict segmenting.
                                        // A zero amount leaves it unchecked.
                                        if (Convert.ToInt32(Convert.ToDecimal(dw["JE"].ToString())) != 0)
                                        {
                                            chkStrictSegment.Checked = true;
                                        }
                                    }
                                    else if (Convert.ToInt32(dw["Hours"].ToString()) == 30)
                                    {
                                        if (Convert.ToInt32(Convert.ToDecimal(dw["JE"].ToString())) != 0)
                                        {
                                            chkFreeTimeNoFee.Checked = true;
                                        }
                                    }
                                    else if (Convert.ToInt32(dw["Hours"].ToString()) == 40)
                                    {
                                        // A non-zero code 40 selects day/night mode. It shows
                                        // dgvDayNight, hides the other editors, disables the order
                                        // and time modes and the extra-money box, and reveals the
                                        // strict-segment option.
                                        if (Convert.ToInt32(Convert.ToDecimal(dw["JE"].ToString())) != 0)
                                        {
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
                                            chkStrictSegment.Visible = true;
                                            chkStrictSegment.Enabled = true;
                                        }
                                    }
                                    else if (Convert.ToInt32(dw["Hours"].ToString()) == 60)
                                    {
                                        // A non-zero code 60 selects order mode. It uses
                                        // dgvStandard and disables the day/night and time modes
                                        // and the extra-money box.
                                        if (Convert.ToInt32(Convert.ToDecimal(dw["JE"].ToString())) != 0)
                                        {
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
                                        }
                                    }
                                    else if (Convert.ToInt32(dw["Hours"].ToString()) == 70)
                                    {
                                        // A non-zero code 70 selects time mode. It shows gbTime
                                        // and disables the day/night and order modes. txtAddMoney
                                        // is left enabled.
                                        if (Convert.ToInt32(Convert.ToDecimal(dw["JE"].ToString())) != 0)
                                        {
                                            ckbTime.Checked = true;
                                            dgvDayNight.Visible = false;
                                            dgvStandard.Visible = false;
                                            gbTime.Visible = true;
                                            ckbDayNight.Enabled = false;
                                            ckbDayNight.Checked = false;
                                            ckbOrder.Enabled = false;
                                            ckbOrder.Checked = false;

                                            ckbTime.Enabled = true;
                                        }
                                    }
                                    // This is a separate if rather than part of the chain above,
                                    // so code 80 always fills txtAddMoney with its rounded amount,
                                    // whatever mode is set.
                                    if (Convert.ToInt32(dw["Hours"].ToString()) == 80)
                                    {
                                        txtAddMoney.Text = Convert.ToInt32(Convert.ToDecimal(dw["JE"].ToString())).ToString();
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        // An empty result means this card type has no stored charge rows. The user
                        // is warned, and the editor keeps its previous values.
                        MessageBox.Show(cmdType.Text + " 没有加载过收费！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
            }
            catch (Exception ex)
            {
                // An unparsable Hours or JE value stops the fill partway, so the controls set
                // before it keep their new values.
                log.Add(this.Text + ":" + "cmdType_SelectedIndexChanged", ex.Message + "\r\n" + ex.StackTrace);
                MessageBox.Show(ex.Message + "\r\n" + "cmdType_SelectedIndexChanged", "错误", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }
        private void btnExit5_Click(object sender, EventArgs e)
        {
            // Closes the whole form.
            Close();
        }

        #endregion

        #region LED加载

        private string CRStrZL()
        {
            // Builds the five-byte display-parameter segment as ten hex characters: move type,
            // speed, stop time, colour and show time. When chkUpShow is ticked, the move type is
            // placed in the high half of its byte.
            string r = "";
            if (chkUpShow.Checked)
            {
                //B0：移入， B1：打散移进，  B2：左卷移， B3： 上移，
                //B4：下移，  B5：飘雪，   B6：静止， B7： 闪烁， B8：快闪，   B9：扫雪（与飘雪配合使用）
                if (cboMoveType.SelectedIndex == 5)
                {
                    // Index 5 is sent as "B0" rather than "50".
                    r += "B0";
                }
                else
                {
                    // The index in hex followed by "0", for example index 3 → "30". An index of 10
                    // or more gives a lower-case letter, such as "a0".
                    r = r + Convert.ToString((cboMoveType.SelectedIndex), 16) + "0";
                }
            }
            else
            {
                if (cboMoveType.SelectedIndex == 5)
                {
                    // Index 5 is sent as "0B" rather than "05".
                    r += "0B";
                }
                else
                {
                    // Two decimal digits, which match two hex digits only for indexes 0 to 9.
                    r += (cboMoveType.SelectedIndex).ToString("00");
                }
            }
            // The speed index, written as two decimal digits.
            r += (cboSpeed.SelectedIndex).ToString("00");
            // The stop-time number as two hex digits, for example 12 → "0C". A value above 255
            // gives three digits and shifts every later field.
            r += Convert.ToInt32(cboStopTime.Text).ToString("X2");
            // The colour index, as two decimal digits, followed by the show-time number in two hex
            // digits with the same 255 limit as the stop time.
            r += cboColor.SelectedIndex.ToString("00");
            r += Convert.ToInt32(cboShowTime.Text).ToString("X2");
            return r;
        }

        private string CRStrZLB()
        {
            // Gives the same string as CRStrZL does when chkUpShow is ticked, whatever the box's
            // actual state.
            string r = "";
            //B0：移入， B1：打散移进，  B2：左卷移， B3： 上移，
            //B4：下移，  B5：飘雪，   B6：静止， B7： 闪烁， B8：快闪，   B9：扫雪（与飘雪配合使用）
            if (cboMoveType.SelectedIndex == 5)
            {
                r += "B0";
            }
            else
            {
                r = r + Convert.ToString((cboMoveType.SelectedIndex), 16) + "0";
            }
            r += (cboSpeed.SelectedIndex).ToString("00");
            r += Convert.ToInt32(cboStopTime.Text).ToString("X2");
            r += cboColor.SelectedIndex.ToString("00");
            r += Convert.ToInt32(cboShowTime.Text).ToString("X2");
            return r;
        }

        private void btnFactory_Click(object sender, EventArgs e)//原出厂
        {

            // For each ticked row in dgvSurplus, sends command "05" with the display parameters
            // and five further settings from comboBox5 to comboBox9.
            try
            {
                if (dgvSurplus.Rows.Count > 0)
                {
                    for (int i = 0; i < dgvSurplus.Rows.Count; i++)
                    {
                        // A tick not yet committed still counts, because the edited value is read.
                        string Load = dgvSurplus.Rows[i].Cells["ckb"].EditedFormattedValue.ToString();
                        if (Load == "True")
                        {
                            int CtrlNumber = Convert.ToInt32(dgvSurplus.Rows[i].Cells["SCtrlNumberID"].Value.ToString());
                            string IP = dgvSurplus.Rows[i].Cells["SIP"].Value.ToString();
                            int XieYi = Convert.ToInt32(dgvSurplus.Rows[i].Cells["SXieYi"].Value.ToString());

                            string s1 = "";
                            string s = "";
                            int sendCheckSum = 0;

                            // The frame starts with "AA", the screen address from txtPJiHao as two
                            // decimal digits, and the header "BB4144". The address comes from the
                            // text box, not from the grid row.
                            s1 += "AA" + Convert.ToInt32(txtPJiHao.Text).ToString("00") + "BB4144";
                            // The payload is "05", the CRStrZL segment, comboBox5 as two hex
                            // digits, comboBox6's index plus 1, then the indexes of comboBox7 to
                            // comboBox9, each as two decimal digits.
                            s += "05" + CRStrZL()
                                 + Convert.ToInt32(comboBox5.Text).ToString("X2")
                                 + (comboBox6.SelectedIndex + 1).ToString("00")
                                 + (comboBox7.SelectedIndex).ToString("00")
                                 + (comboBox8.SelectedIndex).ToString("00")
                                 + (comboBox9.SelectedIndex).ToString("00");

                            // The checksum is the sum of the bytes CR.CR.GetByteArray returns for
                            // the payload only, not for the header, taken modulo 256. For example,
                            // a sum of 300 gives 44, written as "2C".
                            byte[] b = CR.CR.GetByteArray(s);
                            foreach (byte c in b)
                            {
                                sendCheckSum = sendCheckSum + c;
                            }
                            //算出校验和
                            sendCheckSum = sendCheckSum % 256;
                            // Full frame: AA, address, BB4144, checksum, payload, then "FF".
                            s1 += sendCheckSum.ToString("X2") + s + "FF";

                            // The serial path sends only the part from the header to the payload,
                            // without AA, the address or FF. The address goes separately as
                            // CtrlNmber, and WriteCmd 170 equals 0xAA.
                            if (XieYi == 0)
                            {
                                // The port is closed before CommNo, PropertyX and PropertyY are
                                // changed.
                                axznykt_1.CloseCom_();
                                axznykt_1.CommNo = Convert.ToByte(Model.PubVal.iParkCom);
                                axznykt_1.PropertyX = Convert.ToInt32(Model.PubVal.lType);
                                axznykt_1.PropertyY = 40701;  //*1,000  +  x    单位是ms (x的值为10-1000) 
                                short CtrlNmber = Convert.ToInt16(txtPJiHao.Text);    // 显示屏地址;
                                short WriteCmd = 170;
                                string s2 = "BB4144" + sendCheckSum.ToString("X2") + s;
                                // Leng is the number of bytes in the hex string s2. For example, a
                                // 38-character s2 gives 19.
                                short Leng = Convert.ToInt16(s2.Length / 2);
                                byte DelErrData = 1;
                                string WriteResult = axznykt_1.LoadLed2010znykt_(ref CtrlNmber, ref WriteCmd, Leng, ref s2, ref DelErrData);
                                // After the write, the port is closed again and PropertyY is set
                                // back to 3, so later axznykt_1 calls run with that value instead
                                // of 40701.
                                axznykt_1.CloseCom_();
                                axznykt_1.CommNo = Convert.ToByte(Model.PubVal.iParkCom);
                                axznykt_1.PropertyX = Convert.ToInt32(Model.PubVal.lType);
                                axznykt_1.PropertyY = 3;
                            }
                            else if (XieYi == 1)
                            {
                                // The network path sends the whole frame, including AA, the
                                // address and FF. It addresses the controller by the row's own
                                // number.
                                SedBll sendBll = new SedBll(IP, 1007, 1005);
                                string r1 = sendBll.SurplusCtrlLedShow(Convert.ToByte(CtrlNumber), s1, XieYi, 100);
                                if (r1 == "2")
                                {
                                    MessageBox.Show("与控制机通讯不通", "提示", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                log.Add(this.Text + ":" + "btnFactory_Click", ex.Message + "\r\n" + ex.StackTrace);
                MessageBox.Show(ex.Message + "\r\n" + "btnFactory_Click", "错误", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }

        }

        private void button3_Click(object sender, EventArgs e) //原条屏时间
        {

            // Sends command "01" with the display parameters and the PC's current time to every
            // ticked row in dgvSurplus, using the same framing and routing as the factory reset.
            try
            {
                if (dgvSurplus.Rows.Count > 0)
                {
                    for (int i = 0; i < dgvSurplus.Rows.Count; i++)
                    {
                        string Load = dgvSurplus.Rows[i].Cells["ckb"].EditedFormattedValue.ToString();
                        if (Load == "True")
                        {
                            int CtrlNumber = Convert.ToInt32(dgvSurplus.Rows[i].Cells["SCtrlNumberID"].Value.ToString());
                            string IP = dgvSurplus.Rows[i].Cells["SIP"].Value.ToString();
                            int XieYi = Convert.ToInt32(dgvSurplus.Rows[i].Cells["SXieYi"].Value.ToString());

                            string s1 = "";
                            string s = "";
                            int sendCheckSum = 0;

                            s1 += "AA" + Convert.ToInt32(txtPJiHao.Text).ToString("00") + "BB4144";
                            // Command "01" is followed by the CRStrZL segment, which follows
                            // chkUpShow.
                            s += "01" + CRStrZL();
                            string yymmddhhmmss = System.DateTime.Now.ToString("yyMMddHHmmss");
                            // Each digit of yyMMddHHmmss becomes "3" plus that digit, which is its
                            // ASCII code in hex. For example, 7 → "37". The 12 digits give 12
                            // bytes.
                            for (int a = 0; a < yymmddhhmmss.Length; a++)
                            {
                                s += "3" + yymmddhhmmss.Substring(a, 1);
                            }
                            byte[] b1 = CR.CR.GetByteArray(s);
                            foreach (byte c in b1)
                            {
                                sendCheckSum = sendCheckSum + c;
                            }
                            //算出校验和
                            sendCheckSum = sendCheckSum % 256;
                            // The checksum covers "01", the parameters and the time bytes. The
                            // frame is closed with "FF".
                            s1 += sendCheckSum.ToString("X2") + s + "FF";

                            // Same port reconfigure, send and restore sequence as the factory
                            // reset, with header "BB4144" and WriteCmd 170.
                            if (XieYi == 0)
                            {
                                axznykt_1.CloseCom_();
                                axznykt_1.CommNo = Convert.ToByte(Model.PubVal.iParkCom);
                                axznykt_1.PropertyX = Convert.ToInt32(Model.PubVal.lType);
                                axznykt_1.PropertyY = 40701;  //*1,000  +  x    单位是ms (x的值为10-1000) 
                                short CtrlNmber = Convert.ToInt16(txtPJiHao.Text);    // 显示屏地址;
                                short WriteCmd = 170;
                                string s2 = "BB4144" + sendCheckSum.ToString("X2") + s;
                                short Leng = Convert.ToInt16(s2.Length / 2);
                                byte DelErrData = 1;
                                string WriteResult = axznykt_1.LoadLed2010znykt_(ref CtrlNmber, ref WriteCmd, Leng, ref s2, ref DelErrData);
                                axznykt_1.CloseCom_();
                                axznykt_1.CommNo = Convert.ToByte(Model.PubVal.iParkCom);
                                axznykt_1.PropertyX = Convert.ToInt32(Model.PubVal.lType);
                                axznykt_1.PropertyY = 3;
                            }
                            else if (XieYi == 1)
                            {
                                // The network path sends the full frame using the row's controller
                                // number.
                                SedBll sendBll = new SedBll(IP, 1007, 1005);
                                string r1 = sendBll.SurplusCtrlLedShow(Convert.ToByte(CtrlNumber), s1, XieYi, 100);
                                if (r1 == "2")
                                {
                                    MessageBox.Show("与控制机通讯不通", "提示", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                log.Add(this.Text + ":" + "button3_Click", ex.Message + "\r\n" + ex.StackTrace);
                MessageBox.Show(ex.Message + "\r\n" + "button3_Click", "错误", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }

        private void button2_Click(object sender, EventArgs e)
        {

            // Sends the text in txtLEDInfo1 and the car number from txtCarNum to every ticked row
            // in dgvSurplus. It uses header "BB5154" and has no command byte before the display
            // parameters.
            try
            {
                if (dgvSurplus.Rows.Count > 0)
                {
                    for (int i = 0; i < dgvSurplus.Rows.Count; i++)
                    {
                        string Load = dgvSurplus.Rows[i].Cells["ckb"].EditedFormattedValue.ToString();
                        if (Load == "True")
                        {
                            int CtrlNumber = Convert.ToInt32(dgvSurplus.Rows[i].Cells["SCtrlNumberID"].Value.ToString());
                            string IP = dgvSurplus.Rows[i].Cells["SIP"].Value.ToString();
                            int XieYi = Convert.ToInt32(dgvSurplus.Rows[i].Cells["SXieYi"].Value.ToString());
                            string s1 = "";
                            string s = "";
                            int sendCheckSum = 0;

                            // The header "BB5154" distinguishes this text frame from the "BB4144"
                            // command frames above.
                            s1 += "AA" + Convert.ToInt32(txtPJiHao.Text).ToString("00") + "BB5154";
                            // Both branches produce the same segment CRStrZL would give for the
                            // current chkUpShow state. The converted LED text is appended after
                            // it.
                            if (chkUpShow.Checked)
                            {
                                s += CRStrZLB() + (CR.CR.GetStrTo16(txtLEDInfo1.Text));
                            }
                            else
                            {
                                s += CRStrZL() + (CR.CR.GetStrTo16(txtLEDInfo1.Text));
                            }
                            //ToSBC函数用于数字转换为全角，若转换失败则返回原格式，比如带小数点、字母等
                            if (ckbNum.Checked)
                            {
                                // With ckbNum ticked, the car number first goes through
                                // CR.CR.ToSBC before conversion.
                                s += CR.CR.GetStrTo16(CR.CR.ToSBC(txtCarNum.Text));
                            }
                            else
                            {
                                s += CR.CR.GetStrTo16(txtCarNum.Text);
                            }
                            // Checksum over the parameters and both texts, modulo 256, computed
                            // the same way as in the other LED handlers.
                            byte[] b = CR.CR.GetByteArray(s);
                            foreach (byte c in b)
                            {
                                sendCheckSum = sendCheckSum + c;
                            }
                            //算出校验和
                            sendCheckSum = sendCheckSum % 256;
                            s1 += sendCheckSum.ToString("X2") + s + "FF";

                            if (XieYi == 0)
                            {
                                axznykt_1.CloseCom_();
                                axznykt_1.CommNo = Convert.ToByte(Model.PubVal.iParkCom);
                                axznykt_1.PropertyX = Convert.ToInt32(Model.PubVal.lType);
                                axznykt_1.PropertyY = 40701;  //*1,000  +  x    单位是ms (x的值为10-1000) 
                                short CtrlNmber = Convert.ToInt16(txtPJiHao.Text);    // 显示屏地址;
                                short WriteCmd = 170;
                                // The serial payload keeps the "BB5154" header but drops AA, the
                                // address and FF, which travel as the separate CtrlNmber and the
                                // 170 write command.
                                string s2 = "BB5154" + sendCheckSum.ToString("X2") + s;
                                short Leng = Convert.ToInt16(s2.Length / 2);
                                byte DelErrData = 1;
                                string WriteResult = axznykt_1.LoadLed2010znykt_(ref CtrlNmber, ref WriteCmd, Leng, ref s2, ref DelErrData);
                                axznykt_1.CloseCom_();
                                axznykt_1.CommNo = Convert.ToByte(Model.PubVal.iParkCom);
                                axznykt_1.PropertyX = Convert.ToInt32(Model.PubVal.lType);
                                axznykt_1.PropertyY = 3;
                            }
                            else if (XieYi == 1)
                            {
                                // The network path sends the complete frame for the row's
                                // controller number and reports "2" as a communication failure.
                                SedBll sendBll = new SedBll(IP, 1007, 1005);
                                string r1 = sendBll.SurplusCtrlLedShow(Convert.ToByte(CtrlNumber), s1, XieYi, 100);
                                if (r1 == "2")
                                {
                                    MessageBox.Show("与控制机通讯不通", "提示", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                log.Add(this.Text + ":" + "button2_Click", ex.Message + "\r\n" + ex.StackTrace);
                MessageBox.Show(ex.Message + "\r\n" + "button2_Click", "错误", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }

        #endregion
    }
}
