/*
 * Partial code-behind for the parking control settings form. It unlocks a hidden LED settings
 * panel, fills in a weekday label, and limits what can be typed into several text boxes and grid
 * cells. Its main work is building text command frames for the signs controlled by each ticked row
 * of dgvS1618Set, then sending them. A row with protocol 0 goes through the axznykt_1 serial
 * control, and a row with protocol 1 goes over the network through SedBll. Each send reads the
 * shared mode radio buttons, ckbLower and txtS1618Jihao, and each serial send resets axznykt_1 to
 * PropertyY 3 when it finishes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using SYBEVAN;
using System.Text.RegularExpressions;
using Model;
using UI.CR;
using PubVal = Model.PubVal;
using BLL;
using System.Threading;

namespace UI.Parking
{
    public partial class ParKingControl : FormBase
    {
        #region 12、隐藏车场管理菜单

        /// <summary>
        /// Opens the hidden LED and remaining-space settings when the user double-clicks while
        /// txtLEDInfo2 holds the word LEDSET. It then lays out the preview labels in the default
        /// two-row style.
        /// </summary>
        private void textBox3_DoubleClick(object sender, EventArgs e)
        {
            // The match is exact and case-sensitive. With any other text the double-click does
            // nothing at all.
            if (this.txtLEDInfo2.Text == "LEDSET")
            {
                // Clearing the keyword means the panel cannot be unlocked again by a stray
                // double-click until the word is retyped.
                txtLEDInfo2.Text = "";
                // The remaining-space grid is shrunk and moved so it fits beside the groupBox4
                // panel that becomes visible below.
                dgvSurplusSet.Height = 108;
                dgvSurplusSet.Location = new Point(183, 348);
                // The tab insert happens only while groupBox4 is still hidden. groupBox4 is made
                // visible right after, so later unlocks do not insert tpS1618 a second time.
                if (!groupBox4.Visible)
                {
                    // The S1618 tab is added only when PubVal.bIsKZB is set. Without it, only the
                    // panel and the preview labels change.
                    if (PubVal.bIsKZB)
                    {
                        tabControl1.TabPages.Insert(5, tpS1618);
                        tabControl1.SelectedIndex = 5;
                    }
                }
                groupBox4.Visible = true;
                // Checking the two-row radio button here keeps the mode selection in step with the
                // two-label preview set up below.
                rdbTwoTransverse.Checked = true;

                //刷卡显示
                lblFourTransverse0.Visible = false;
                // The two-row preview uses labels 1 and 2 at the top two positions. Labels 0 and 3
                // are used only by the four-row layout in btnSET2_Click.
                lblFourTransverse1.Visible = true;
                lblFourTransverse2.Visible = true;
                lblFourTransverse3.Visible = false;
                lblFourTransverse1.Location = new Point(291, 228);
                lblFourTransverse2.Location = new Point(291, 271);

                //双列显示
                TwoColumn0.Visible = false;
                TwoColumn1.Visible = false;
                TwoColumn2.Visible = false;

                //宽屏显示
                groupBox7.Visible = false;

                // ckbLower is disabled on unlock, so btnSET1_Click and btnSET2_Click take their
                // non-ckbLower branches unless something else enables the box again.
                ckbLower.Enabled = false;

                // These preview texts match the default text that btnSET2_Click restores for the
                // two-row mode.
                lblFourTransverse1.Text = "自动识别";
                lblFourTransverse2.Text = "减速慢行";

            }
        }
        #endregion

        #region 13、选择时自动显示星期

        /// <summary>
        /// Shows the Chinese weekday name for the picked date in label1.
        /// </summary>
        private void dtpDate_ValueChanged(object sender, EventArgs e)
        {
            // The array starts with Sunday because DayOfWeek numbers Sunday as 0. For example, a
            // Wednesday gives 3, which picks 星期三.
            string[] WeekDayStr = new string[] { "星期日", "星期一", "星期二", "星期三", "星期四", "星期五", "星期六" };
            // The date is parsed from the picker's displayed text with the current culture, not
            // read from dtpDate.Value. The display format must therefore be one Convert.ToDateTime
            // can read.
            DateTime _date = Convert.ToDateTime(dtpDate.Text);
            label1.Text = WeekDayStr[Convert.ToInt32(_date.DayOfWeek)];
        }


        /// <summary>
        /// Handles the form's title-bar help button by opening the control machine settings help
        /// text through HelpClass.
        /// </summary>
        private void ParKingControl_HelpButtonClicked(object sender, CancelEventArgs e)
        {
            HelpClass hc = new HelpClass();
            hc.OpenShowHelpy(this, "/车场管理/控制机设置.txt");
        }

        #endregion

        #region 19、车位最小数限制值
        /// <summary>
        /// 剩余车位最小数
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmbDWMin_KeyUp(object sender, KeyEventArgs e)
        {
            // Runs after every key release in the combo box. It passes the strings 30 and 1440 to
            // CR.CR.InputCheck, which decides what to do with the current text.
            CR.CR.InputCheck(cmbDWMin, "30", "1440");
        }
        private void cmbDWFirst_KeyUp(object sender, KeyEventArgs e)
        {
            // Same check as cmbDWMin, but with 60 and 1440 as the two arguments.
            CR.CR.InputCheck(cmbDWFirst, "60", "1440");
        }
        private void cmbDWMoney_KeyUp(object sender, KeyEventArgs e)
        {
            // Same check with 0 and 255 as the arguments, the range of one byte.
            CR.CR.InputCheck(cmbDWMoney, "0", "255");
        }

        private void cmbMoneyFirst_KeyUp(object sender, KeyEventArgs e)
        {
            // Same 0 to 255 check as cmbDWMoney, applied to cmbMoneyFirst.
            CR.CR.InputCheck(cmbMoneyFirst, "0", "255");
        }
        #endregion
        /// <summary>
        /// 卡类型 添加时变化
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tabControl1_Click(object sender, EventArgs e)
        {
            // Only tab index 1 triggers anything. Clicks on other tabs leave the card type alone.
            int i = tabControl1.SelectedIndex;
            if (i == 1)
            {
                // Resets the card type box to the value CR.CR.GetCardType returns for "TmpA" and 1
                // each time tab 1 is clicked.
                cmdType.Text = CR.CR.GetCardType("TmpA", 1);
                // The change handler is called directly with null sender and arguments, so its
                // dependent controls refresh even if setting the text did not raise the event.
                // That handler must not use either argument.
                cmdType_SelectedIndexChanged(null, null);
            }
        }

        #region 16、余位管理控制设置、加载广告语文本框输入汉字判断
        //余位管理控制设置
        #region S1618、X10设置、备案信号发送
        /// <summary>
        /// 单、双行 显示
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSET1_Click(object sender, EventArgs e)
        {
            // Sends the advertisement text in txtAdvertisement1 to every ticked row of dgvS1618Set
            // and updates the on-form preview to match. Any exception stops the whole loop, so
            // rows after the failing one are not sent.
            try
            {
                // Empty input is rejected before any row is sent.
                if (this.txtAdvertisement1.Text == "")
                {
                    MessageBox.Show("输入不能为空！");
                    return;
                }
                // The Chinese-only and multiple-of-8 rules apply only when ckbLower is unchecked.
                // With ckbLower checked, any non-empty text is accepted.
                if (!ckbLower.Checked)
                {
                    // IsChineseCh requires every character to fall in the CJK range. Digits,
                    // spaces or Latin letters make the check fail.
                    if (!IsChineseCh(txtAdvertisement1.Text) && txtAdvertisement1.Text != "")//判断是否存在汉字
                    {
                        MessageBox.Show("输入的不是汉字！");
                        return;
                    }
                    // The two-row path splits the text into 4-character blocks and puts alternate
                    // blocks on each row. A multiple of 8 gives both rows the same number of
                    // characters, and 8 characters fill one 4-character block per row.
                    if (txtAdvertisement1.Text.Length % 8 > 0 && txtAdvertisement1.Text != "")
                    {
                        MessageBox.Show("广告请加载字数为8的倍数！", "提示");
                        return;
                    }
                }
                if (dgvS1618Set.Rows.Count > 0)
                {
                    for (int i = 0; i < dgvS1618Set.Rows.Count; i++)
                    {
                        // EditedFormattedValue is read instead of Value, so a checkbox the user
                        // has just ticked but not yet committed still counts.
                        string ckbS1618 = dgvS1618Set.Rows[i].Cells["ckbS1618"].EditedFormattedValue.ToString();
                        if (ckbS1618 == "True")
                        {
                            // Each ticked row supplies its machine number, IP and protocol. A
                            // missing cell value throws and ends the loop through the catch below.
                            int jiHao = Convert.ToInt32(dgvS1618Set.Rows[i].Cells["S1618JiHao"].Value.ToString());
                            string IP = dgvS1618Set.Rows[i].Cells["S1618IP"].Value.ToString();
                            int XieYi = Convert.ToInt32(dgvS1618Set.Rows[i].Cells["S1618XieYi"].Value.ToString());
                            string szJg1 = "";
                            string strzs1 = "";
                            int iXey = 0;
                            if (ckbLower.Checked)
                            {
                                // The frame starts with "AA" and the number from txtS1618Jihao as
                                // decimal digits. The payload below writes the same number as two
                                // hex digits, so 12 becomes "12" here but "0C" there. Numbers of
                                // 100 and above give three decimal digits.
                                szJg1 = szJg1 + "AA" + Convert.ToInt32(txtS1618Jihao.Text).ToString("00") + "BB4144";
                                // The payload is the fixed prefix, then the hex number, then the
                                // text as converted by CR.CR.GetStrTo16.
                                strzs1 = "031005960064" + Convert.ToInt32(txtS1618Jihao.Text).ToString("X2") + CR.CR.GetStrTo16(this.txtAdvertisement1.Text);
                                // The preview label shows only as many characters as the chosen
                                // layout holds: 4 for four-row, 2 for two-column, and 6 for the
                                // colour layouts.
                                if (this.rdbFourTransverse.Checked)
                                {
                                    if (this.txtAdvertisement1.Text.Length > 4)
                                    {
                                        this.lblFourTransverse3.Text = this.txtAdvertisement1.Text.Substring(0, 4);
                                    }
                                    else
                                    {
                                        this.lblFourTransverse3.Text = this.txtAdvertisement1.Text;
                                    }
                                }
                                else if (this.rdbTwoColumn.Checked)
                                {
                                    //双列显示
                                    if (this.txtAdvertisement1.Text.Length > 2)
                                    {
                                        this.TwoColumn2.Text = this.txtAdvertisement1.Text.Substring(0, 2);
                                    }
                                    else
                                    {
                                        this.TwoColumn2.Text = this.txtAdvertisement1.Text;
                                    }
                                }
                                else if (this.rdbStandardFullColor.Checked || this.rdbWideColor.Checked || this.rdbWideFullColor.Checked)
                                {
                                    if (this.txtAdvertisement1.Text.Length > 6)
                                    {
                                        this.label40.Text = this.txtAdvertisement1.Text.Substring(0, 6);
                                    }
                                    else
                                    {
                                        this.label40.Text = this.txtAdvertisement1.Text;
                                    }
                                }
                                // The checksum is the sum of the payload bytes modulo 256. For
                                // example, bytes summing to 300 give 44, written as "2C".
                                byte[] byteArray = CR.CR.GetByteArray(strzs1);
                                foreach (byte b in byteArray)
                                {
                                    iXey += b;
                                }
                                iXey = iXey % 256;
                                // The finished network frame is "AA" + number + "BB4144" +
                                // checksum + payload + "FF". The checksum goes before the payload,
                                // not after it.
                                szJg1 = szJg1 + iXey.ToString("X2") + strzs1 + "FF";
                                // Protocol 0 sends over the serial control and protocol 1 over the
                                // network. Any other protocol value sends nothing and shows no
                                // message.
                                if (XieYi == 0)
                                {
                                    //判断打开方式

                                    axznykt_1.CloseCom_();

                                    axznykt_1.CommNo = Convert.ToByte(PubVal.iParkCom);
                                    axznykt_1.PropertyX = Convert.ToInt32(PubVal.lType);
                                    axznykt_1.PropertyY = 40701;
                                    // On this serial path the machine number comes from txtPJiHao,
                                    // not from the grid row.
                                    short jihao3 = Convert.ToInt16(txtPJiHao.Text);
                                    short _Zonghe = 170;
                                    // The serial content leaves off the "AA" + number head and the
                                    // "FF" tail and keeps "BB4144", the checksum and the payload.
                                    string _Neirong = "BB4144" + iXey.ToString("X2") + strzs1;
                                    // The send length counts character pairs. For example, 22
                                    // characters of content give 11.
                                    short _SendLen = Convert.ToInt16(_Neirong.Length / 2);
                                    byte _AdSwitch = 1;
                                    string _State = axznykt_1.LoadLed2010znykt_(ref jihao3, ref _Zonghe, _SendLen, ref _Neirong, ref _AdSwitch);
                                    axznykt_1.CloseCom_();

                                    // After the send, CommNo and PropertyX are set again and
                                    // PropertyY goes back to 3. This leaves the control in the
                                    // state other code on the form expects.
                                    axznykt_1.CommNo = Convert.ToByte(PubVal.iParkCom);
                                    axznykt_1.PropertyX = Convert.ToInt32(PubVal.lType);
                                    axznykt_1.PropertyY = 3;
                                }
                                else if (XieYi == 1)
                                {
                                    // SedBll is built with the row's IP and the fixed numbers 1007
                                    // and 1005, and a new instance is made for each row.
                                    SedBll line0 = new SedBll(IP, 1007, 1005);
                                    string _state = "";
                                    // The last argument is 100 normally and 148 when
                                    // PubVal.bAppEnable is set. Nothing else in the call changes.
                                    if (!PubVal.bAppEnable)
                                    {
                                        _state = line0.SurplusCtrlLedShow(Convert.ToByte(jiHao), szJg1, XieYi, 100);
                                    }
                                    else
                                    {
                                        _state = line0.SurplusCtrlLedShow(Convert.ToByte(jiHao), szJg1, XieYi, 148);
                                    }
                                    // A result of "2" is reported as a failure. Any other result,
                                    // including an empty string, is reported as success.
                                    if (_state == "2")
                                    {
                                        MessageBox.Show("与控制机通讯不通", "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    }
                                    else
                                    {
                                        MessageBox.Show("【" + IP + "】指令发送成功", "提示", MessageBoxButtons.OK, MessageBoxIcon.None);
                                    }
                                }
                            }
                            else
                            {
                                //字符串分成两行显示
                                string[] _Str = Getstr(this.txtAdvertisement1.Text);
                                //分屏器显示
                                if (this.rdbTwoTransverse.Checked || this.rdbFourTransverse.Checked)
                                {
                                    // The preview shows only the first 4-character block of each
                                    // half. Longer text is sent in full but not fully previewed.
                                    this.lblFourTransverse1.Text = _Str[0].Substring(0, 4);
                                    this.lblFourTransverse2.Text = _Str[1].Substring(0, 4);
                                }
                                else
                                {
                                    //双列显示
                                    this.TwoColumn0.Text = _Str[0].Substring(0, 4);
                                    this.TwoColumn1.Text = _Str[1].Substring(0, 4);
                                }
                                szJg1 = szJg1 + "AA" + Convert.ToInt32(txtS1618Jihao.Text).ToString("00") + "BB4144";

                                // The first row uses the "070105960064" prefix and the second row
                                // the "071005960064" prefix. Only the first half of the text goes
                                // in this frame.
                                strzs1 = "070105960064" + CR.CR.GetStrTo16(_Str[0]);

                                byte[] byteArray = CR.CR.GetByteArray(strzs1);
                                string szJg2 = "", strzs2 = "";
                                // Each row frame gets its own checksum. iXey1 starts from zero so
                                // the second sum does not include the first row's bytes.
                                int iXey1 = 0;
                                foreach (byte b in byteArray)
                                {
                                    iXey += b;
                                }
                                iXey = iXey % 256;
                                szJg1 = szJg1 + iXey.ToString("X2") + strzs1 + "FF";
                                szJg2 = "";
                                strzs2 = "";
                                iXey1 = 0;
                                szJg2 = szJg2 + "AA" + Convert.ToInt32(txtS1618Jihao.Text).ToString("00") + "BB4144";
                                // The second-row frame carries _Str[1], the odd-numbered
                                // 4-character blocks.
                                strzs2 = "071005960064" + CR.CR.GetStrTo16(_Str[1]);
                                byte[] byteArray1 = CR.CR.GetByteArray(strzs2);
                                foreach (byte b in byteArray1)
                                {
                                    iXey1 += b;
                                }
                                iXey1 = iXey1 % 256;
                                szJg2 = szJg2 + iXey1.ToString("X2") + strzs2 + "FF";
                                if (XieYi == 0)
                                {
                                    //判断打开方式

                                    axznykt_1.CloseCom_();

                                    axznykt_1.CommNo = Convert.ToByte(PubVal.iParkCom);
                                    axznykt_1.PropertyX = Convert.ToInt32(PubVal.lType);
                                    axznykt_1.PropertyY = 40701;

                                    // Unlike the single-frame serial path, this one uses the grid
                                    // row's number, not txtPJiHao.
                                    short jihao3 = Convert.ToInt16(jiHao);
                                    short _Zonghe = 170;
                                    // The serial path sends the first-row frame, then the
                                    // second-row frame.
                                    string _Neirong = "BB4144" + iXey.ToString("X2") + strzs1;
                                    short _SendLen = Convert.ToInt16(_Neirong.Length / 2);
                                    byte _AdSwitch = 1;
                                    string _State = axznykt_1.LoadLed2010znykt_(ref jihao3, ref _Zonghe, _SendLen, ref _Neirong, ref _AdSwitch);
                                    // The 200 ms pause between the two row frames holds up the UI
                                    // thread while it waits.
                                    System.Threading.Thread.Sleep(200);
                                    axznykt_1.CloseCom_();
                                    axznykt_1.CommNo = Convert.ToByte(PubVal.iParkCom);
                                    axznykt_1.PropertyX = Convert.ToInt32(PubVal.lType);
                                    // PropertyY is set back to 40701 before the second frame
                                    // because the port was closed and reconfigured between sends.
                                    axznykt_1.PropertyY = 40701;
                                    jihao3 = Convert.ToInt16(jiHao);
                                    _Zonghe = 170;
                                    _AdSwitch = 1;
                                    string _Neirong2 = "BB4144" + iXey1.ToString("X2") + strzs2;
                                    short _SendLen2 = Convert.ToInt16(_Neirong2.Length / 2);
                                    string _State2 = axznykt_1.LoadLed2010znykt_(ref jihao3, ref _Zonghe, _SendLen2, ref _Neirong2, ref _AdSwitch);
                                    axznykt_1.CloseCom_();

                                    // Both row frames are sent before the control goes back to
                                    // PropertyY 3.
                                    axznykt_1.CommNo = Convert.ToByte(PubVal.iParkCom);
                                    axznykt_1.PropertyX = Convert.ToInt32(PubVal.lType);
                                    axznykt_1.PropertyY = 3;
                                }
                                else if (XieYi == 1)
                                {
                                    SedBll line0 = new SedBll(IP, 1007, 1005);
                                    string _state = "";
                                    if (!PubVal.bAppEnable)
                                    {
                                        // The two frames go out in order with a 200 ms gap. The
                                        // first row must be sent before the second.
                                        _state = line0.SurplusCtrlLedShow(Convert.ToByte(jiHao), szJg1, XieYi, 100);
                                        System.Threading.Thread.Sleep(200);
                                        string _state1 = line0.SurplusCtrlLedShow(Convert.ToByte(jiHao), szJg2, XieYi, 100);
                                    }
                                    else
                                    {
                                        _state = line0.SurplusCtrlLedShow(Convert.ToByte(jiHao), szJg1, XieYi, 148);
                                        System.Threading.Thread.Sleep(200);
                                        string _state1 = line0.SurplusCtrlLedShow(Convert.ToByte(jiHao), szJg2, XieYi, 148);
                                    }
                                    // Only the first frame's result decides the message. The
                                    // second send's result in _state1 is not checked.
                                    if (_state == "2")
                                    {
                                        MessageBox.Show("与控制机通讯不通", "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    }
                                    else
                                    {
                                        MessageBox.Show("【" + IP + "】指令发送成功", "提示", MessageBoxButtons.OK, MessageBoxIcon.None);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The log key and message use the name button7_Click, so search for that string
                // when tracing errors from this button.
                log.Add(this.Text + ":button7_Click", ex.Message + "\r\n" + ex.StackTrace);
                MessageBox.Show(ex.Message + "\r\nbutton7_Click", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// 将字符串按每4个字符交替分成两个子串
        /// </summary>
        /// <param name="str"></param>
        private string[] Getstr(string str)
        {
            // Splits the text into 4-character blocks and gives even-numbered blocks to element 0
            // and odd-numbered blocks to element 1. For example, "ABCDEFGHIJKLMNOP" gives
            // "ABCDIJKL" and "EFGHMNOP". Characters after the last full block are dropped, and an
            // empty string gives two empty strings.
            string[] strFen = new string[2];
            strFen[0] = "";
            strFen[1] = "";
            // Integer division means a length of 10 gives 2 blocks, so the last 2 characters are
            // ignored.
            for (int i = 0; i < (str.Length / 4); i++)
            {
                if (IsOdd(i))
                {
                    strFen[1] += str.Substring(i * 4, 4);
                }
                else
                {
                    strFen[0] += str.Substring(i * 4, 4);
                }
            }
            return strFen;
        }
        /// <summary>
        /// 判断一个数字是否为奇数
        /// </summary>
        /// <param name="n"></param>
        /// <returns></returns>
        public static bool IsOdd(int n)
        {
            // n % 2 is 0 for even numbers and 1 or -1 for odd ones, and Convert.ToBoolean treats
            // any non-zero value as true. For example, 3 gives true and -3 gives true too.
            return Convert.ToBoolean(n % 2);
        }
        /// <summary>
        /// 余位管理控制设置、加载广告语
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSET2_Click(object sender, EventArgs e)
        {
            // Sends the default display back to every ticked row, either clearing the ckbLower
            // text or restoring the standard two-row frames. It updates the preview to the default
            // wording. Unlike btnSET1_Click, it shows no success message, only the failure
            // message.
            try
            {
                if (dgvS1618Set.Rows.Count > 0)
                {
                    for (int i = 0; i < dgvS1618Set.Rows.Count; i++)
                    {
                        string ckbS1618 = dgvS1618Set.Rows[i].Cells["ckbS1618"].EditedFormattedValue.ToString();
                        if (ckbS1618 == "True")
                        {
                            int jiHao = Convert.ToInt32(dgvS1618Set.Rows[i].Cells["S1618JiHao"].Value.ToString());
                            string IP = dgvS1618Set.Rows[i].Cells["S1618IP"].Value.ToString();
                            int XieYi = Convert.ToInt32(dgvS1618Set.Rows[i].Cells["S1618XieYi"].Value.ToString());
                            string szJg1 = "";
                            string strzs1 = "";
                            int iXey = 0;
                            if (ckbLower.Checked)
                            {
                                //判断是否下位机广告
                                if (this.rdbFourTransverse.Checked)
                                {
                                    // In ckbLower mode only the preview label changes to a fixed
                                    // string. The text sent below has no advertisement characters.
                                    this.lblFourTransverse3.Text = "2016年8";
                                }
                                else if (this.rdbTwoColumn.Checked)
                                {
                                    //双列显示
                                    this.TwoColumn2.Text = "2016";
                                }
                                szJg1 = szJg1 + "AA" + Convert.ToInt32(txtS1618Jihao.Text).ToString("00") + "BB4144";

                                // The payload is just the prefix and the hex number with no text.
                                // For example, 14 payload characters plus "BB4144" and a
                                // 2-character checksum give 22 characters, so the serial length is
                                // 11.
                                strzs1 = "031005960064" + Convert.ToInt32(txtS1618Jihao.Text).ToString("X2");
                                byte[] byteArray = CR.CR.GetByteArray(strzs1);
                                foreach (byte b in byteArray)
                                {
                                    iXey += b;
                                }
                                iXey = iXey % 256;
                                szJg1 = szJg1 + iXey.ToString("X2") + strzs1 + "FF";
                                if (XieYi == 0)
                                {
                                    //判断打开方式

                                    axznykt_1.CloseCom_();

                                    axznykt_1.CommNo = Convert.ToByte(PubVal.iParkCom);
                                    axznykt_1.PropertyX = Convert.ToInt32(PubVal.lType);
                                    axznykt_1.PropertyY = 40701;

                                    short jihao3 = Convert.ToInt16(txtPJiHao.Text);
                                    short _Zonghe = 170;
                                    string _Neirong = "BB4144" + iXey.ToString("X2") + strzs1;
                                    short _SendLen = Convert.ToInt16(_Neirong.Length / 2);
                                    byte _AdSwitch = 1;
                                    string _State = axznykt_1.LoadLed2010znykt_(ref jihao3, ref _Zonghe, _SendLen, ref _Neirong, ref _AdSwitch);
                                    axznykt_1.CloseCom_();

                                    axznykt_1.CommNo = Convert.ToByte(PubVal.iParkCom);
                                    axznykt_1.PropertyX = Convert.ToInt32(PubVal.lType);
                                    axznykt_1.PropertyY = 3;
                                }
                                else if (XieYi == 1)
                                {
                                    SedBll line0 = new SedBll(IP, 1007, 1005);
                                    string _state = "";
                                    if (!PubVal.bAppEnable)
                                    {
                                        _state = line0.SurplusCtrlLedShow(Convert.ToByte(jiHao), szJg1, XieYi, 100);
                                    }
                                    else
                                    {
                                        _state = line0.SurplusCtrlLedShow(Convert.ToByte(jiHao), szJg1, XieYi, 148);
                                    }
                                    if (_state == "2")
                                    {
                                        MessageBox.Show("与控制机通讯不通", "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    }
                                }
                            }
                            else
                            {
                                //显示模式修改为默认时
                                //分屏器广告
                                if (this.rdbFourTransverse.Checked)
                                {
                                    //刷卡显示
                                    this.lblFourTransverse0.Visible = true;
                                    this.lblFourTransverse1.Visible = true;
                                    this.lblFourTransverse2.Visible = true;
                                    this.lblFourTransverse3.Visible = true;
                                    this.lblFourTransverse0.Location = new Point(291, 228);
                                    this.lblFourTransverse1.Location = new Point(291, 271);
                                    this.lblFourTransverse2.Location = new Point(291, 314);
                                    this.lblFourTransverse3.Location = new Point(291, 357);
                                    this.lblFourTransverse0.Text = "自动识别";
                                    this.lblFourTransverse1.Text = "智慧停车";
                                    this.lblFourTransverse2.Text = "无需取卡";
                                }
                                else if (this.rdbTwoTransverse.Checked)
                                {
                                    //刷卡显示
                                    this.lblFourTransverse0.Visible = false;
                                    this.lblFourTransverse1.Visible = true;
                                    this.lblFourTransverse2.Visible = true;
                                    this.lblFourTransverse3.Visible = false;
                                    this.lblFourTransverse1.Location = new Point(291, 228);
                                    this.lblFourTransverse2.Location = new Point(291, 271);

                                    this.lblFourTransverse1.Text = "自动识别";
                                    this.lblFourTransverse2.Text = "减速慢行";
                                }
                                else
                                {
                                    //刷卡显示
                                    this.lblFourTransverse0.Visible = false;
                                    this.lblFourTransverse1.Visible = false;
                                    this.lblFourTransverse2.Visible = false;
                                    this.lblFourTransverse3.Visible = false;

                                    //双列显示
                                    this.TwoColumn0.Visible = true;
                                    this.TwoColumn1.Visible = true;
                                    this.TwoColumn2.Visible = true;
                                    this.TwoColumn0.Text = "自动识别";
                                    this.TwoColumn1.Text = "减速慢行";
                                }
                                szJg1 = szJg1 + "AA" + Convert.ToInt32(txtS1618Jihao.Text).ToString("00") + "BB4144";

                                // The same row prefixes as btnSET1_Click are sent with no text
                                // after them, so both rows go back to their default content.
                                strzs1 = "070105960064";
                                byte[] byteArray = CR.CR.GetByteArray(strzs1);
                                string szJg2 = "", strzs2 = "";
                                // As in btnSET1_Click, each of the two frames gets its own
                                // modulo-256 checksum. iXey1 starts at zero for the second frame.
                                int iXey1 = 0;
                                foreach (byte b in byteArray)
                                {
                                    iXey += b;
                                }
                                iXey = iXey % 256;
                                szJg1 = szJg1 + iXey.ToString("X2") + strzs1 + "FF";
                                szJg2 = "";
                                strzs2 = "";
                                iXey1 = 0;
                                szJg2 = szJg2 + "AA" + Convert.ToInt32(txtS1618Jihao.Text).ToString("00") + "BB4144";
                                strzs2 = "071005960064";
                                byte[] byteArray1 = CR.CR.GetByteArray(strzs2);
                                foreach (byte b in byteArray1)
                                {
                                    iXey1 += b;
                                }
                                iXey1 = iXey1 % 256;
                                szJg2 = szJg2 + iXey1.ToString("X2") + strzs2 + "FF";
                                if (XieYi == 0)
                                {
                                    //判断打开方式

                                    axznykt_1.CloseCom_();

                                    axznykt_1.CommNo = Convert.ToByte(PubVal.iParkCom);
                                    axznykt_1.PropertyX = Convert.ToInt32(PubVal.lType);
                                    axznykt_1.PropertyY = 40701;

                                    short jihao3 = Convert.ToInt16(jiHao);
                                    short _Zonghe = 170;
                                    string _Neirong = "BB4144" + iXey.ToString("X2") + strzs1;
                                    short _SendLen = Convert.ToInt16(_Neirong.Length / 2);
                                    byte _AdSwitch = 1;
                                    string _State = axznykt_1.LoadLed2010znykt_(ref jihao3, ref _Zonghe, _SendLen, ref _Neirong, ref _AdSwitch);
                                    // The 200 ms pause keeps the two serial frames apart and holds
                                    // up the UI thread while it waits.
                                    System.Threading.Thread.Sleep(200);
                                    axznykt_1.CloseCom_();
                                    axznykt_1.CommNo = Convert.ToByte(PubVal.iParkCom);
                                    axznykt_1.PropertyX = Convert.ToInt32(PubVal.lType);
                                    axznykt_1.PropertyY = 40701;
                                    jihao3 = Convert.ToInt16(jiHao);
                                    _Zonghe = 170;
                                    _AdSwitch = 1;
                                    string _Neirong2 = "BB4144" + iXey1.ToString("X2") + strzs2;
                                    short _SendLen2 = Convert.ToInt16(_Neirong2.Length / 2);
                                    string _State2 = axznykt_1.LoadLed2010znykt_(ref jihao3, ref _Zonghe, _SendLen2, ref _Neirong2, ref _AdSwitch);
                                    axznykt_1.CloseCom_();

                                    axznykt_1.CommNo = Convert.ToByte(PubVal.iParkCom);
                                    axznykt_1.PropertyX = Convert.ToInt32(PubVal.lType);
                                    axznykt_1.PropertyY = 3;
                                }
                                else if (XieYi == 1)
                                {
                                    SedBll line0 = new SedBll(IP, 1007, 1005);
                                    string _state = "";
                                    if (!PubVal.bAppEnable)
                                    {
                                        _state = line0.SurplusCtrlLedShow(Convert.ToByte(jiHao), szJg1, XieYi, 100);
                                        System.Threading.Thread.Sleep(200);
                                        string _state1 = line0.SurplusCtrlLedShow(Convert.ToByte(jiHao), szJg2, XieYi, 100);
                                    }
                                    else
                                    {
                                        _state = line0.SurplusCtrlLedShow(Convert.ToByte(jiHao), szJg1, XieYi, 148);
                                        System.Threading.Thread.Sleep(200);
                                        string _state1 = line0.SurplusCtrlLedShow(Convert.ToByte(jiHao), szJg2, XieYi, 148);
                                    }
                                    // Only the first frame's result is checked. A failure on the
                                    // second frame alone gives no message.
                                    if (_state == "2")
                                    {
                                        MessageBox.Show("与控制机通讯不通", "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                log.Add(this.Text + ":button7_Click", ex.Message + "\r\n" + ex.StackTrace);
                MessageBox.Show(ex.Message + "\r\nbutton7_Click", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// 广告设置及全彩屏设置发送（加载广告语、发送显示模式）
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void button2_Click_1(object sender, EventArgs e)
        {
            // Sends the display-mode settings chosen in the combo boxes to every ticked row. The
            // frame layout depends on which display type radio button is checked.
            try
            {
                if (dgvS1618Set.Rows.Count > 0)
                {
                    for (int i = 0; i < dgvS1618Set.Rows.Count; i++)
                    {
                        string ckbS1618 = dgvS1618Set.Rows[i].Cells["ckbS1618"].EditedFormattedValue.ToString();
                        if (ckbS1618 == "True")
                        {
                            int jiHao = Convert.ToInt32(dgvS1618Set.Rows[i].Cells["S1618JiHao"].Value.ToString());
                            string IP = dgvS1618Set.Rows[i].Cells["S1618IP"].Value.ToString();
                            int XieYi = Convert.ToInt32(dgvS1618Set.Rows[i].Cells["S1618XieYi"].Value.ToString());
                            string szJg1 = "";
                            string strzs1 = "";
                            int iXey = 0;
                            // Wide colour layouts send "BB7174" followed by three two-digit combo
                            // indexes and "00". The checksum comes from CR.CR.YHXY and goes after
                            // the payload, the reverse of the "BB4144" frames.
                            if (this.rdbWideColor.Checked || this.rdbWideFullColor.Checked)
                            {
                                szJg1 = szJg1 + "AA" + Convert.ToInt32(txtS1618Jihao.Text).ToString("00") + "BB7174";
                                // If a combo has no selection, SelectedIndex is -1 and formats as
                                // "-01". That adds a character and changes the frame length.
                                strzs1 = cmbDefault0.SelectedIndex.ToString("00")
                                    + cmbRP0.SelectedIndex.ToString("00")
                                    + comboBox3.SelectedIndex.ToString("00") + "00";
                                szJg1 = szJg1 + strzs1 + Convert.ToInt32(CR.CR.YHXY(strzs1)).ToString("X2") + "FF";
                            }
                            else if (this.rdbStandardFullColor.Checked)
                            {
                                // Standard full colour sends only the default and RP indexes and
                                // pads with "0000", so the payload keeps the same 8-character
                                // length as the wide layout.
                                szJg1 = szJg1 + "AA" + Convert.ToInt32(txtS1618Jihao.Text).ToString("00") + "BB7174";
                                strzs1 = cmbDefault0.SelectedIndex.ToString("00")
                                    + cmbRP0.SelectedIndex.ToString("00")
                                    + "0000";
                                szJg1 = szJg1 + strzs1 + Convert.ToInt32(CR.CR.YHXY(strzs1)).ToString("X2") + "FF";
                            }
                            else
                            {
                                szJg1 = szJg1 + "AA" + Convert.ToInt32(txtS1618Jihao.Text).ToString("00") + "BB4144";
                                // The remaining layouts use a "BB4144" frame with a different
                                // field order. It holds "05", the CRStrZL text, the hex number,
                                // comboBox6's index plus 1, then the RP index before the default
                                // index, then comboBox9's index.
                                strzs1 = "05"
                                    + CRStrZL()
                                    + Convert.ToInt32(txtS1618Jihao.Text).ToString("X2")
                                    + (comboBox6.SelectedIndex + 1).ToString("00")
                                    + cmbRP0.SelectedIndex.ToString("00")
                                    + cmbDefault0.SelectedIndex.ToString("00")
                                    + comboBox9.SelectedIndex.ToString("00");

                                // Only this branch uses the modulo-256 byte-sum checksum. The
                                // colour branches rely on YHXY instead.
                                byte[] byteArray = CR.CR.GetByteArray(strzs1);
                                foreach (byte b in byteArray)
                                {
                                    iXey += b;
                                }
                                iXey = iXey % 256;
                                szJg1 = szJg1 + iXey.ToString("X2") + strzs1 + "FF";
                            }
                            if (XieYi == 0)
                            {
                                //判断打开方式

                                axznykt_1.CloseCom_();

                                axznykt_1.CommNo = Convert.ToByte(PubVal.iParkCom);
                                axznykt_1.PropertyX = Convert.ToInt32(PubVal.lType);
                                axznykt_1.PropertyY = 40701;

                                short jihao3 = Convert.ToInt16(jiHao);
                                short _Zonghe = 170;
                                // Serial sends the "BB7174" frame for the colour layouts and a
                                // "BB4144" frame otherwise.
                                string _Neirong = (this.rdbWideColor.Checked || this.rdbWideFullColor.Checked || this.rdbStandardFullColor.Checked)
                                    ? "BB7174" + strzs1 + Convert.ToInt32(CR.CR.YHXY(strzs1)).ToString("X2")
                                    : "BB4144" + iXey.ToString("X2") + strzs1;
                                // For example, a standard full colour payload of 8 characters
                                // gives 6 + 8 + 2 = 16 characters of content, so the send length
                                // is 8.
                                short _SendLen = Convert.ToInt16(_Neirong.Length / 2);
                                byte _AdSwitch = 1;
                                string _State = axznykt_1.LoadLed2010znykt_(ref jihao3, ref _Zonghe, _SendLen, ref _Neirong, ref _AdSwitch);
                                axznykt_1.CloseCom_();

                                axznykt_1.CommNo = Convert.ToByte(PubVal.iParkCom);
                                axznykt_1.PropertyX = Convert.ToInt32(PubVal.lType);
                                axznykt_1.PropertyY = 3;
                            }
                            else if (XieYi == 1)
                            {
                                // The network path sends the full szJg1 frame, including the "AA"
                                // + number head and the "FF" tail, which the serial path leaves
                                // off.
                                SedBll line0 = new SedBll(IP, 1007, 1005);
                                string _state = "";
                                if (!PubVal.bAppEnable)
                                {
                                    _state = line0.SurplusCtrlLedShow(Convert.ToByte(jiHao), szJg1, XieYi, 100);
                                }
                                else
                                {
                                    _state = line0.SurplusCtrlLedShow(Convert.ToByte(jiHao), szJg1, XieYi, 148);
                                }
                                // As in btnSET1_Click, "2" means no connection with the
                                // controller, and any other result counts as success for that IP.
                                if (_state == "2")
                                {
                                    MessageBox.Show("与控制机通讯不通", "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                }
                                else
                                {
                                    MessageBox.Show("【" + IP + "】指令发送成功", "提示", MessageBoxButtons.OK, MessageBoxIcon.None);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                log.Add(this.Text + ":button7_Click", ex.Message + "\r\n" + ex.StackTrace);
                MessageBox.Show(ex.Message + "\r\nbutton7_Click", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// 判断是否全中文
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        public static bool IsChineseCh(string input)
        {
            // The pattern matches one or more characters from U+4E00 to U+9FA5 with nothing else.
            // An empty string fails because of the +, and full-width punctuation or CJK extension
            // characters also fail.
            Regex rx = new Regex("^[\u4e00-\u9fa5]+$");
            return rx.IsMatch(input);	// 是否汉字
        }
        #endregion
        #endregion

        #region LED背景色字色设置
        /// <summary>
        /// 鼠标在某个状态发生变化时
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvBJSF_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            // Column 0 is locked on every cell entry and all other columns are unlocked. The first
            // column stays read-only even if it was made editable elsewhere.
            if (this.dgvBJSF.CurrentCell.ColumnIndex == 0)
            {
                this.dgvBJSF.CurrentCell.ReadOnly = true;
            }
            else
            {
                this.dgvBJSF.CurrentCell.ReadOnly = false;
            }
        }

        /// <summary>
        /// 字符色和背景色颜色值范围
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvStandard_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            // Handlers are attached each time a cell starts editing. The cast returns null for
            // editing controls that are not text boxes, and then the next line throws.
            DataGridViewTextBoxEditingControl textBox = e.Control as DataGridViewTextBoxEditingControl;
            textBox.KeyPress += new KeyPressEventHandler(dgvStandardCell_KeyPress);
            textBox.KeyUp += new KeyEventHandler(dgvStandardCell_KeyUp);
        }
        private void dgvStandardCell_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Blocks any key not in the digit list, so decimal points and minus signs cannot be
            // typed into the colour value cells.
            if (!CR.CR.ValidText(e.KeyChar, "0123456789", false))
            {
                e.Handled = true;
            }
        }
        private void dgvStandardCell_KeyUp(object sender, KeyEventArgs e)
        {
            // The cell text is clamped to at most 255 after each key release, and an empty cell
            // becomes "0". For example, typing 300 turns into 255.
            DataGridViewTextBoxEditingControl text = (DataGridViewTextBoxEditingControl)sender;
            if (text.Text.Trim() != "")
            {
                if (Convert.ToDouble(text.Text.Trim()) > Convert.ToDouble("255"))
                {
                    text.Text = "255";
                }
            }
            else
            {
                text.Text = "0";
            }
        }
        private void txtMaxMoney_KeyUp(object sender, KeyEventArgs e)
        {
            // The pair 0 and 65535 is passed to the same CR.CR.InputCheck helper used by the combo
            // boxes above.
            CR.CR.InputCheck(txtMaxMoney, "0", "65535");
        }

        /// <summary>
        /// LED灯色设置值范围
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvBJSF_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            // Like the standard grid, this attaches row-aware key filters to the text editing
            // control each time a cell starts editing.
            DataGridViewTextBoxEditingControl textBox = e.Control as DataGridViewTextBoxEditingControl;
            textBox.KeyPress += new KeyPressEventHandler(dgvBJSFCell_KeyPress);
            textBox.KeyUp += new KeyEventHandler(dgvBJSFCell_KeyUp);
        }
        private void dgvBJSFCell_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Rows 0 to 3, 6 and 7 accept digits only, and rows 4 and 5 also accept a decimal
            // point. Rows outside these numbers get no filtering at all.
            switch (this.dgvBJSF.CurrentCell.RowIndex)
            {
                case 0:
                case 1:
                case 2:
                case 3:
                case 6:
                case 7:
                    if (!CR.CR.ValidText(e.KeyChar, "0123456789", false))
                    {
                        e.Handled = true;
                    }
                    break;
                case 4:
                case 5:
                    if (!CR.CR.ValidText(e.KeyChar, "0123456789.", false))
                    {
                        e.Handled = true;
                    }
                    break;
            }
        }
        private void dgvBJSFCell_KeyUp(object sender, KeyEventArgs e)
        {
            DataGridViewTextBoxEditingControl text = (DataGridViewTextBoxEditingControl)sender;
            if (text.Text.Trim() != "")
            {
                // The limit depends on the row. Rows 0 and 2 are capped at 23, rows 1 and 3 at 59,
                // and rows 6 and 7 at 255, which fit hours, minutes and byte values. Other rows
                // are not clamped.
                switch (this.dgvBJSF.CurrentCell.RowIndex)
                {
                    case 0:
                    case 2:
                        if (Convert.ToDouble(text.Text.Trim()) > Convert.ToDouble("23"))
                        {
                            text.Text = "23";
                        }
                        break;
                    case 1:
                    case 3:
                        if (Convert.ToDouble(text.Text.Trim()) > Convert.ToDouble("59"))
                        {
                            text.Text = "59";
                        }
                        break;
                    case 6:
                    case 7:
                        if (Convert.ToDouble(text.Text.Trim()) > Convert.ToDouble("255"))
                        {
                            text.Text = "255";
                        }
                        break;
                    case 4:
                    case 5:
                        double dTemp;
                        if (double.TryParse(text.Text.Trim(), out dTemp) && Convert.ToDouble(text.Text.Trim()) * (PubVal.iXsdNum == 1 ? 10 : 100) > Convert.ToDouble("65535"))
                        {
                            // The cap is 65535 divided by the scale. With PubVal.iXsdNum equal to
                            // 1 it is 6553.5, and otherwise 655.35.
                            text.Text = (Convert.ToDouble("65535") / (PubVal.iXsdNum == 1 ? 10 : 100)).ToString();
                        }
                        break;
                }
            }
            else
            {
                // Clearing the cell resets it to "0" right away, so the cell never stays empty.
                text.Text = "0";
            }
        }
        #endregion

        private void button10_Click(object sender, EventArgs e)
        {
            // Closes the form.
            Close();
        }
    }
}
