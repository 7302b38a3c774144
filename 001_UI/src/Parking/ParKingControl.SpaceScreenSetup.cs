/*
 * Builds hex-string command frames for the controllers listed in the form's grids and sends them.
 * Each row goes one of two ways: through the axznykt_1 component on the configured serial port
 * when the row's protocol column is 0, or through a SedBll object aimed at the row's IP when it is
 * 1. Most frames are a header, a one-byte checksum (the sum of the payload bytes mod 256), the
 * payload and a trailing "FF". Before each serial send the component is reopened with PropertyY
 * 40701, and afterwards it is put back to PropertyY 3, so any new serial send must keep that
 * bracket. Other handlers save and list screen display settings through bll, restrict keyboard
 * input, leave the form with a PubVal.MenuJD code, and compare a locally computed fee with the fee
 * each controller reports.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Net.Sockets;
using Model;
using SYBEVAN;
using BLL;
using UI.CR;
using PubVal = Model.PubVal;
using System.Drawing;
using System.IO.Ports;
using System.Data;
using log4net;
using Newtonsoft.Json;
using System.IO;
using Newtonsoft.Json.Linq;
using System.ServiceProcess;
using System.Management;
using System.Data.SqlClient;
using System.Diagnostics;
using Microsoft.Win32;

namespace UI.Parking
{
    public partial class ParKingControl : FormBase
    {
        #region 余位屏
        //按设置字符串加载广告
        private void button7_Click(object sender, EventArgs e)
        {
            // Any exception stops the loop, so ticked rows after a failing row are not sent.
            try
            {
                // Walks every grid row but acts only on rows whose "ckb" checkbox is ticked. With
                // no rows, nothing is sent and no message is shown.
                if (dgvSurplus.Rows.Count>0)
                {
                    for (int i = 0; i < dgvSurplus.Rows.Count; i++)
                    {
                        // EditedFormattedValue gives the checkbox state as the user currently sees
                        // it, including a tick that has not yet been committed to the cell. Its
                        // string form is compared with "True".
                        string rzbz = dgvSurplus.Rows[i].Cells["ckb"].EditedFormattedValue.ToString();

                        if (rzbz == "True")
                        {
                            int SCtrlNumberID = Convert.ToInt32(dgvSurplus.Rows[i].Cells["SCtrlNumberID"].Value.ToString());
                            string SIP = dgvSurplus.Rows[i].Cells["SIP"].Value.ToString();
                            int SXieYi = Convert.ToInt32(dgvSurplus.Rows[i].Cells["SXieYi"].Value.ToString());
                            // The text is saved under config key "GGxx" again for each ticked row,
                            // before that row's frame is built.
                            UI.CR.CR.UpdateAppConfig("GGxx", txtLEDInfo2.Text.Trim());

                            string SNum = "";
                            string SLoad = "";
                            int sSum = 0;
                            // The header takes the number in txtPJiHao as at least two decimal
                            // digits, so 5 gives "AA05BB4144". A non-numeric entry throws, and the
                            // catch below reports it.
                            SNum = SNum + "AA" + Convert.ToInt32(txtPJiHao.Text).ToString("00") + "BB4144";

                            // The payload is "03", then CRStrZL(), then the comboBox5 number as
                            // two hex digits (12 gives "0C"), then the hex form of txtLEDInfo2's
                            // text.
                            SLoad = "03" + CRStrZL() + Convert.ToInt32(comboBox5.Text).ToString("X2") + UI.CR.CR.GetStrTo16(txtLEDInfo2.Text);

                            // The checksum adds the payload bytes, not the header. For payload
                            // bytes 0x03, 0x0C and 0xFF the sum is 270, and 270 % 256 = 14, which
                            // is sent as "0E".
                            byte[] bData = UI.CR.CR.GetByteArray(SLoad);
                            foreach (byte bdata in bData)
                            {
                                sSum += bdata;
                            }
                            sSum = sSum % 256;

                            // The network path uses this complete frame. The serial path below
                            // rebuilds it without the leading "AA", the station number and the
                            // trailing "FF".
                            SNum = SNum + sSum.ToString("X2") + SLoad + "FF";
                            if (SXieYi == 0)
                            {
                                // The port is closed and reconfigured with PropertyY 40701 before
                                // the send. After the send it is closed again and returned to
                                // PropertyY 3, the setting other serial code in the form runs
                                // with.
                                axznykt_1.CloseCom_();
                                axznykt_1.CommNo = Convert.ToByte(PubVal.iParkCom);			//设置串口号
                                axznykt_1.PropertyX = Convert.ToInt32(PubVal.lType);
                                axznykt_1.PropertyY = 40701;

                                // The station number and the 0xAA header byte go as separate
                                // arguments, so they are left out of Sendpara.
                                short SX = Convert.ToInt16(txtPJiHao.Text);
                                short HZ = 170;//AA
                                string Sendpara = "BB4144" + sSum.ToString("X2") + SLoad;

                                // The length counts bytes, not hex characters. "BB4144" plus a
                                // 2-character checksum plus a 6-character payload is 14
                                // characters, which gives 7.
                                short lenpara = Convert.ToInt16(Sendpara.Length / 2);
                                byte ret = 1;

                                string receiStr = axznykt_1.LoadLed2010znykt_(ref SX, ref HZ, lenpara, ref Sendpara, ref ret);
                                axznykt_1.CloseCom_();
                                axznykt_1.CommNo = Convert.ToByte(PubVal.iParkCom);	//设置串口号
                                axznykt_1.PropertyX = Convert.ToInt32(PubVal.lType);
                                axznykt_1.PropertyY = 3;
                            }
                            else if (SXieYi == 1)
                            {
                                // A new SedBll is made for each ticked row, using that row's SIP
                                // value.
                                SedBll sed = new SedBll(SIP, 1007, 1005);

                                // The whole SNum frame is sent with the controller ID from the
                                // grid. A return of "2" is reported as no communication with the
                                // controller, and other returns are not checked.
                                string LoadStr = sed.SurplusCtrlLedShow(Convert.ToByte(SCtrlNumberID), SNum, SXieYi, 100);
                                if (LoadStr == "2")
                                {
                                    MessageBox.Show("与控制机通讯不通", "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                }
                            }
                        }
                    }

                }

            }
            catch (Exception ex)
            {
                // The log entry and the message box both carry the handler name, so the failing
                // button can be identified.
                log.Add(this.Text + ":button7_Click", ex.Message + "\r\n" + ex.StackTrace);
                MessageBox.Show(ex.Message + "\r\nbutton7_Click", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

        }

        //加载广告
        private void button6_Click(object sender, EventArgs e)
        {
            // Sends to every ticked dgvSurplus row in the same way as button7_Click. The
            // differences are that it saves nothing to config and that its payload has no
            // comboBox5 byte.
            try
            {
                if (dgvSurplus.Rows.Count > 0)
                {
                    for (int i = 0; i < dgvSurplus.Rows.Count; i++)
                    {
                        string rzbz = dgvSurplus.Rows[i].Cells["ckb"].EditedFormattedValue.ToString();

                        if (rzbz == "True")
                        {
                            int SCtrlNumberID = Convert.ToInt32(dgvSurplus.Rows[i].Cells["SCtrlNumberID"].Value.ToString());
                            string SIP = dgvSurplus.Rows[i].Cells["SIP"].Value.ToString();
                            int SXieYi = Convert.ToInt32(dgvSurplus.Rows[i].Cells["SXieYi"].Value.ToString());

                            string SNum = "";
                            string SLoad = "";
                            int sSum = 0;
                            SNum = SNum + "AA" + Convert.ToInt32(txtPJiHao.Text).ToString("00") + "BB4144";

                            // The payload starts with "07" and carries txtLEDInfo1's text, not
                            // txtLEDInfo2's.
                            SLoad = "07" + CRStrZL() + UI.CR.CR.GetStrTo16(txtLEDInfo1.Text);

                            byte[] bData = UI.CR.CR.GetByteArray(SLoad);
                            foreach (byte bdata in bData)
                            {
                                sSum += bdata;
                            }
                            // The checksum is reduced mod 256 so that it always fits in the two
                            // hex digits written next.
                            sSum = sSum % 256;

                            SNum = SNum + sSum.ToString("X2") + SLoad + "FF";
                            if (SXieYi == 0)
                            {
                                // Same serial bracket as elsewhere: PropertyY 40701 for the send,
                                // then back to 3.
                                axznykt_1.CloseCom_();
                                axznykt_1.CommNo = Convert.ToByte(PubVal.iParkCom);			//设置串口号
                                axznykt_1.PropertyX = Convert.ToInt32(PubVal.lType);
                                axznykt_1.PropertyY = 40701;

                                short SX = Convert.ToInt16(txtPJiHao.Text);
                                short HZ = 170;//AA
                                string Sendpara = "BB4144" + sSum.ToString("X2") + SLoad;

                                short lenpara = Convert.ToInt16(Sendpara.Length / 2);
                                byte ret = 1;

                                // The serial result is not examined. Only the network path reports
                                // a failure.
                                string receiStr = axznykt_1.LoadLed2010znykt_(ref SX, ref HZ, lenpara, ref Sendpara, ref ret);
                                axznykt_1.CloseCom_();
                                axznykt_1.CommNo = Convert.ToByte(PubVal.iParkCom);	//设置串口号
                                axznykt_1.PropertyX = Convert.ToInt32(PubVal.lType);
                                axznykt_1.PropertyY = 3;
                            }
                            else if (SXieYi == 1)
                            {
                                SedBll sed = new SedBll(SIP, 1007, 1005);

                                // Failures show the message but do not stop the loop, so the
                                // remaining ticked rows are still sent.
                                string LoadStr = sed.SurplusCtrlLedShow(Convert.ToByte(SCtrlNumberID), SNum, SXieYi, 100);
                                if (LoadStr == "2")
                                {
                                    MessageBox.Show("与控制机通讯不通", "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                }
                            }
                        }
                    }

                }

            }
            catch (Exception ex)
            {
                log.Add(this.Text + ":button6_Click", ex.Message + "\r\n" + ex.StackTrace);
                MessageBox.Show(ex.Message + "\r\nbutton6_Click", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

        }

        //保存彩色屏设置修改
        private void button5_Click(object sender, EventArgs e)
        {
            // Sends a fixed-form settings frame to each ticked dgvSurplus row. Unlike the other
            // senders, its header always uses station "00".
            try
            {
                if (dgvSurplus.Rows.Count > 0)
                {
                    for (int i = 0; i < dgvSurplus.Rows.Count; i++)
                    {
                        string rzbz = dgvSurplus.Rows[i].Cells["ckb"].EditedFormattedValue.ToString();

                        if (rzbz == "True")
                        {
                            int SCtrlNumberID = Convert.ToInt32(dgvSurplus.Rows[i].Cells["SCtrlNumberID"].Value.ToString());
                            string SIP = dgvSurplus.Rows[i].Cells["SIP"].Value.ToString();
                            int SXieYi = Convert.ToInt32(dgvSurplus.Rows[i].Cells["SXieYi"].Value.ToString());

                            string SNum = "";
                            string SLoad = "";
                            int sSum = 0;
                            // The station part of the header is hard-coded to "00". The txtPJiHao
                            // number goes into the payload instead.
                            SNum = SNum + "AA00BB4144";

                            // The payload ends with two decimal digits: the txtPJiHao number, then
                            // cmbBTL's selected index. For example, 3 and index 1 give "...0301".
                            // With no selection the index is -1, which formats as "-01".
                            SLoad = "060103200003" + Convert.ToInt32(txtPJiHao.Text).ToString("00") + cmbBTL.SelectedIndex.ToString("00");

                            byte[] bData = UI.CR.CR.GetByteArray(SLoad);
                            foreach (byte bdata in bData)
                            {
                                sSum += bdata;
                            }
                            sSum = sSum % 256;

                            SNum = SNum + sSum.ToString("X2") + SLoad + "FF";
                            if (SXieYi == 0)
                            {
                                axznykt_1.CloseCom_();
                                axznykt_1.CommNo = Convert.ToByte(PubVal.iParkCom);			//设置串口号
                                axznykt_1.PropertyX = Convert.ToInt32(PubVal.lType);
                                axznykt_1.PropertyY = 40701;

                                // SX is 0 here, matching the "00" header, not the txtPJiHao value.
                                short SX = 0;
                                short HZ = 170;//AA
                                string Sendpara = "BB4144" + sSum.ToString("X2") + SLoad;

                                short lenpara = Convert.ToInt16(Sendpara.Length / 2);
                                byte ret = 1;

                                string receiStr = axznykt_1.LoadLed2010znykt_(ref SX, ref HZ, lenpara, ref Sendpara, ref ret);
                                axznykt_1.CloseCom_();
                                axznykt_1.CommNo = Convert.ToByte(PubVal.iParkCom);	//设置串口号
                                axznykt_1.PropertyX = Convert.ToInt32(PubVal.lType);
                                axznykt_1.PropertyY = 3;
                            }
                            else if (SXieYi == 1)
                            {
                                SedBll sed = new SedBll(SIP, 1007, 1005);
                                string LoadStr = "";
                                // PubVal.bAppEnable selects the last argument passed to
                                // SurplusCtrlLedShow: 100 when it is false and 148 when it is
                                // true.
                                if (!PubVal.bAppEnable)
                                {
                                    LoadStr = sed.SurplusCtrlLedShow(Convert.ToByte(SCtrlNumberID), SNum, SXieYi,100);
                                }
                                else
                                {
                                    LoadStr = sed.SurplusCtrlLedShow(Convert.ToByte(SCtrlNumberID), SNum, SXieYi, 148);
                                }

                                // Only a return of "2" is treated as a failure.
                                if (LoadStr == "2")
                                {
                                    MessageBox.Show("与控制机通讯不通", "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                }
                            }


                        }
                    }

                }

            }
            catch (Exception ex)
            {
                log.Add(this.Text + ":button5_Click", ex.Message + "\r\n" + ex.StackTrace);
                MessageBox.Show(ex.Message + "\r\nbutton5_Click", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
        }

        //添加
        private void button4_Click(object sender, EventArgs e)
        {
            // Stores one display-setting record for each ticked dgvSurplus row, then reloads the
            // settings grid after each record that saves.
            try
            {
                bool bChk = false;
                // The first pass reads the checkbox by column index 0, and the second pass reads
                // it by name "ckb". Both assume these are the same column.
                for (int i = 0; i < dgvSurplus.Rows.Count; i++)
                {
                    string rzbz = dgvSurplus.Rows[i].Cells[0].EditedFormattedValue.ToString();

                    if (rzbz == "True")
                    {
                        bChk = true;
                    }
                }

                // Stops with a warning if no row is ticked, so the work below always has at least
                // one row to save.
                if (!bChk)
                {
                    MessageBox.Show("请先勾选车道！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                if (dgvSurplus.Rows.Count > 0)
                {
                    for (int i = 0; i < dgvSurplus.Rows.Count; i++)
                    {
                        string rzbz = dgvSurplus.Rows[i].Cells["ckb"].EditedFormattedValue.ToString();

                        if (rzbz == "True")
                        {
                            int SCtrlNumberID = Convert.ToInt32(dgvSurplus.Rows[i].Cells["SCtrlNumberID"].Value.ToString());

                            // The record takes its controller ID from the row and every other
                            // field from the form's shared controls, so all ticked rows get the
                            // same settings.
                            MYSurplusCarScreen bean = new MYSurplusCarScreen();
                            bean.CtrID = SCtrlNumberID;
                            bean.SurplusID = Convert.ToInt32(txtPJiHao.Text).ToString("00");
                            // This value is always replaced by one of the branches below.
                            bean.Move = cboMoveType.SelectedIndex.ToString("00");
                            // When chkUpShow is ticked, the move index goes in the high hex digit:
                            // index 2 gives "20". Index 5 is mapped to "B0". Convert.ToString with
                            // base 16 writes lowercase, so index 10 would give "a0".
                            if (chkUpShow.Checked) //连续
                            {
                                if (cboMoveType.SelectedIndex == 5)
                                {
                                    bean.Move = "B0";
                                }
                                else
                                {
                                    bean.Move = Convert.ToString(cboMoveType.SelectedIndex, 16) + "0";
                                }
                            }
                            else
                            {
                                // When chkUpShow is not ticked, index 5 gives "0B". Other choices
                                // take the leading digit of the combo's text, so text starting
                                // with "3" gives "03". BinSurplusCar maps these codes back to
                                // labels.
                                if (cboMoveType.SelectedIndex == 5)//闪动
                                {
                                    bean.Move = "0B";
                                }
                                else
                                {
                                    bean.Move = Convert.ToInt32(cboMoveType.Text.Substring(0, 1)).ToString("00");
                                }
                            }

                            // Speed is stored as two decimal digits, while StopTime and SumTime
                            // are stored as two hex digits, so 20 is saved as "14". BinSurplusCar
                            // parses those two back from hex.
                            bean.Speed = Convert.ToInt32(cboSpeed.Text).ToString("00");
                            bean.StopTime = Convert.ToInt32(cboStopTime.Text).ToString("X2");
                            bean.Color = cboColor.SelectedIndex.ToString("00");
                            bean.SumTime = Convert.ToInt32(cboShowTime.Text).ToString("X2");
                            bean.CPHEndStr = txtGreeting.Text.Trim();
                            bean.PCName = CR.CR.GetComputerName();

                            // Builds a comma list of display codes 3 to 6 in a fixed order.
                            // Ticking the place and money boxes gives ",3,6", which becomes "3,6".
                            // With nothing ticked, the list stays empty.
                            string ShowWay = "";
                            if (ckbPlace.Checked)//显示空车位
                            {
                                ShowWay += ",3";
                            }
                            if (ckbCPH.Checked)//显示车牌
                            {
                                ShowWay += ",4";
                            }
                            if (chkGreeting.Checked)//显示欢迎后缀
                            {
                                ShowWay += ",5";
                            }
                            if (chkShowMoney.Checked)//显示收费金额
                            {
                                ShowWay += ",6";
                            }

                            // Every non-empty list starts with a comma and has at least two
                            // characters, so this always strips the comma when any box is ticked.
                            if (ShowWay.Length > 1)
                            {
                                if (ShowWay.Substring(0, 1) == ",")
                                {
                                    ShowWay = ShowWay.Substring(1);
                                }
                            }

                            bean.ShowWay = ShowWay;
                            bean.Pattern = comboBox2.Text;

                            // A positive result counts as saved. The grid is then rebound, once
                            // for each saved row.
                            int Addret = bll.AddSurplusCar(bean);
                            if (Addret > 0)
                            {
                                MessageBox.Show("添加成功！", "提示");
                                BinSurplusCar();
                            }
                        }
                    }

                }

            }
            catch (Exception ex)
            {
                log.Add(this.Text + ":button4_Click", ex.Message + "\r\n" + ex.StackTrace);
                MessageBox.Show(ex.Message + "\r\nbutton4_Click", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
        }

        //加载余位屏设置
        private void BinSurplusCar()
        {
            // Fills dgvSurplusSet from bll.GetSurplusCar() and rewrites the stored codes as
            // readable labels. The columns are addressed by index, so the code depends on the
            // column order of the returned data.
            try
            {
                dgvSurplusSet.DataSource = bll.GetSurplusCar();
                if (dgvSurplusSet.RowCount > 0)
                {
                    for (int i = 0; i < dgvSurplusSet.RowCount; i++)
                    {
                        // The digits 3, 4, 5 and 6 in the display list are replaced one by one.
                        // This is safe because none of the labels contains a digit. For example,
                        // "3,6" becomes the empty-place and charge labels, separated by a comma.
                        dgvSurplusSet.Rows[i].Cells[2].Value = dgvSurplusSet.Rows[i].Cells[2].Value.ToString().Replace("3", "空车位");
                        dgvSurplusSet.Rows[i].Cells[2].Value = dgvSurplusSet.Rows[i].Cells[2].Value.ToString().Replace("4", "车牌");
                        dgvSurplusSet.Rows[i].Cells[2].Value = dgvSurplusSet.Rows[i].Cells[2].Value.ToString().Replace("5", "车牌后缀");
                        dgvSurplusSet.Rows[i].Cells[2].Value = dgvSurplusSet.Rows[i].Cells[2].Value.ToString().Replace("6", "收费金额");

                        // Both the decimal form ("01"–"04") and the high-digit form ("10"–"40") of
                        // a move code map to the same label. Codes with no case, such as "B0" or
                        // "0B", are left as stored.
                        switch (dgvSurplusSet.Rows[i].Cells[3].Value.ToString())
                        {
                            case "00":
                                dgvSurplusSet.Rows[i].Cells[3].Value = "0-无";
                                break;
                            case "01":
                                dgvSurplusSet.Rows[i].Cells[3].Value = "1-连续左移";
                                break;
                            case "02":
                                dgvSurplusSet.Rows[i].Cells[3].Value = "2-连续右移";
                                break;
                            case "03":
                                dgvSurplusSet.Rows[i].Cells[3].Value = "3-连续上移";
                                break;
                            case "04":
                                dgvSurplusSet.Rows[i].Cells[3].Value = "4-连续下移";
                                break;
                            case "10":
                                dgvSurplusSet.Rows[i].Cells[3].Value = "1-连续左移";
                                break;
                            case "20":
                                dgvSurplusSet.Rows[i].Cells[3].Value = "2-连续右移";
                                break;
                            case "30":
                                dgvSurplusSet.Rows[i].Cells[3].Value = "3-连续上移";
                                break;
                            case "40":
                                dgvSurplusSet.Rows[i].Cells[3].Value = "4-连续下移";
                                break;
                        }

                        // Only colour codes "00" to "02" get labels. Other values are shown
                        // unchanged.
                        switch (dgvSurplusSet.Rows[i].Cells[6].Value.ToString())
                        {
                            case "00":
                                dgvSurplusSet.Rows[i].Cells[6].Value = "0 - 红色";
                                break;
                            case "01":
                                dgvSurplusSet.Rows[i].Cells[6].Value = "1 - 绿色";
                                break;
                            case "02":
                                dgvSurplusSet.Rows[i].Cells[6].Value = "2 - 黄色";
                                break;
                        }

                        // Column 4 is shown as a plain integer. Columns 5 and 7 were saved as hex,
                        // so "14" is shown as 20. A cell that is not valid hex throws, and the
                        // rest of the grid is then left unformatted.
                        dgvSurplusSet.Rows[i].Cells[4].Value = Convert.ToInt32(dgvSurplusSet.Rows[i].Cells[4].Value);
                        dgvSurplusSet.Rows[i].Cells[5].Value = Convert.ToInt32(dgvSurplusSet.Rows[i].Cells[5].Value.ToString(), 16);
                        dgvSurplusSet.Rows[i].Cells[7].Value = Convert.ToInt32(dgvSurplusSet.Rows[i].Cells[7].Value.ToString(), 16);
                    }
                }

            }
            catch (Exception ex)
            {
                log.Add(this.Text + ":BinSurplusCar", ex.Message + "\r\n" + ex.StackTrace);
                MessageBox.Show(ex.Message + "\r\nBinSurplusCar", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
        }

        //删除
        private void btnDelete_Click(object sender, EventArgs e)
        {
            try
            {
                // With no rows there is no current row to read, so the handler returns at once.
                if (dgvSurplusSet.RowCount == 0)
                    return;

                // Deletes the record under the grid's current row, not the ticked rows, and only
                // after the user confirms with OK.
                string ID = dgvSurplusSet.CurrentRow.Cells["ID"].Value.ToString();
                if (ID != "")
                {
                    DialogResult dr = MessageBox.Show("确定删除这条吗？", "删除确认 ", MessageBoxButtons.OKCancel);
                    if (dr == DialogResult.OK)
                    {
                        // A result of zero or less is reported as a failed delete, and the grid is
                        // left as it was.
                        int Delret = bll.DeleteSurplusCar(Convert.ToInt32(ID));
                        if (Delret > 0)
                        {
                            MessageBox.Show("删除成功！", "提示");
                            BinSurplusCar();
                        }
                        else
                        {
                            MessageBox.Show("删除失败！", "提示");
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                log.Add(this.Text + ":btnDelete_Click", ex.Message + "\r\n" + ex.StackTrace);
                MessageBox.Show(ex.Message + "\r\nbtnDelete_Click", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

        }
        #endregion

        private void ParKingControl_FormClosed(object sender, FormClosedEventArgs e)
        {

        }

        //金额限制
        private void txtMoney_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Money fields accept digits and '.'. When CR.CR.ValidText returns false, setting
            // Handled discards the key before it reaches the box.
            if (!CR.CR.ValidText(e.KeyChar, "0123456789.", false))
            {
                e.Handled = true;
            }
        }

        //免费时长
        private void txtFreeMin_KeyPress(object sender, KeyPressEventArgs e)
        {
            // This field accepts digits only, which excludes signs and decimal points.
            if (!CR.CR.ValidText(e.KeyChar, "0123456789", false))
            {
                e.Handled = true;
            }
        }

        private void txtFreeMin_KeyUp(object sender, KeyEventArgs e)
        {
            // After each key release, the box and the bounds "0" and "255" are passed to
            // CR.CR.InputCheck.
            CR.CR.InputCheck(txtFreeMin, "0", "255");
        }


        private void txtAddMoney_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Digits only, the same rule as the free-minutes box.
            if (!CR.CR.ValidText(e.KeyChar, "0123456789", false))
            {
                e.Handled = true;
            }
        }

        private void txtAddMoney_KeyUp(object sender, KeyEventArgs e)
        {
            // Uses the same 0 to 255 bounds check as txtFreeMin.
            CR.CR.InputCheck(txtAddMoney, "0", "255");
        }

        private void cmbDWMin_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Digits only for the time-unit combo.
            if (!CR.CR.ValidText(e.KeyChar, "0123456789", false))
            {
                e.Handled = true;
            }
        }

        private void cmbDWMoney_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Digits and '.' for the money-unit combo.
            if (!CR.CR.ValidText(e.KeyChar, "0123456789.", false))
            {
                e.Handled = true;
            }
        }

        private void cmbDWFirst_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Digits only for the first-period time combo.
            if (!CR.CR.ValidText(e.KeyChar, "0123456789", false))
            {
                e.Handled = true;
            }
        }

        private void cmbMoneyFirst_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Digits and '.' for the first-period money combo.
            if (!CR.CR.ValidText(e.KeyChar, "0123456789.", false))
            {
                e.Handled = true;
            }
        }


        //字符转换
        private void textBox1_KeyPress(object sender, KeyPressEventArgs e)
        {
            // The text fields use the apostrophe set with the flag true. When ValidText returns
            // false, the key is discarded.
            if (!CR.CR.ValidText(e.KeyChar, "'", true))
            {
                e.Handled = true;
            }
        }

        //字符转换
        private void txtPJiHao_KeyPress(object sender, KeyPressEventArgs e)
        {
            // txtPJiHao accepts digits only. The screen handlers convert it with Convert.ToInt32,
            // so this check limits that conversion to digit input.
            if (!CR.CR.ValidText(e.KeyChar, "0123456789", false))
            {
                e.Handled = true;
            }
        }

        //数字
        private void txtCarNum_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Digits only for the car count.
            if (!CR.CR.ValidText(e.KeyChar, "0123456789", false))
            {
                e.Handled = true;
            }
        }

        //字符转换
        private void textBox2_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Same apostrophe rule as textBox1.
            if (!CR.CR.ValidText(e.KeyChar, "'", true))
            {
                e.Handled = true;
            }
        }

        //字符转换
        private void textBox3_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Same apostrophe rule as textBox1.
            if (!CR.CR.ValidText(e.KeyChar, "'", true))
            {
                e.Handled = true;
            }
        }

        //字符转换
        private void txtCPH_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Same apostrophe rule as textBox1, applied to the plate text.
            if (!CR.CR.ValidText(e.KeyChar, "'", true))
            {
                e.Handled = true;
            }
        }

        //金额数字
        private void comboBox3_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Digits only, with no decimal point, for this money combo.
            if (!CR.CR.ValidText(e.KeyChar, "0123456789", false))
            {
                e.Handled = true;
            }
        }

        private void checkBox6_Click(object sender, EventArgs e)
        {
            // btnClearLoad is always the opposite of checkBox6: disabled while the box is ticked.
            if (checkBox6.Checked)
            {
                btnClearLoad.Enabled = false;
            }
            else
            {
                btnClearLoad.Enabled = true;
            }
        }

        private void button1_Click(object sender, EventArgs e)
        {
            // Sets PubVal.MenuJD to 4 before closing the form.
            PubVal.MenuJD = 4;
            this.Close();
        }

        private void button4_Click_1(object sender, EventArgs e)
        {
            // Sets PubVal.MenuJD to 2 before closing, so the two close buttons can be told apart.
            PubVal.MenuJD = 2;
            this.Close();
        }

        private void button8_Click(object sender, EventArgs e)
        {
            // Sends the chosen file to each ticked dgvSurplus row, split into 64-byte blocks, one
            // frame per block.
            try
            {
                if (dgvSurplus.Rows.Count > 0)
                {
                    for (int i = 0; i < dgvSurplus.Rows.Count; i++)
                    {
                        // The file dialog opens once for each ticked row in the grid. Cancelling
                        // a dialog skips only that row's controller.
                        OpenFileDialog openFileDialog1 = new OpenFileDialog();
                        openFileDialog1.Filter = "(*.DZK)|*.DZK|All files (*.*)|*.*";
                        // The checkbox test comes first, so the && stops early and unticked rows
                        // never open the dialog.
                        if (dgvSurplus.Rows[i].Cells["ckb"].EditedFormattedValue.ToString() == "True" && openFileDialog1.ShowDialog().Equals(DialogResult.OK))
                        {
                            int SCtrlNumberID = Convert.ToInt32(dgvSurplus.Rows[i].Cells["SCtrlNumberID"].Value.ToString());
                            string SIP = dgvSurplus.Rows[i].Cells["SIP"].Value.ToString();
                            int SXieYi = Convert.ToInt32(dgvSurplus.Rows[i].Cells["SXieYi"].Value.ToString());

                            string SNum = "";
                            string SLoad = "";

                            // SNum is only the header here. Its "BB3134" marks these frames as
                            // different from the text frames.
                            SNum = SNum + "AA" + Convert.ToInt32(txtPJiHao.Text).ToString("00") + "BB3134";



                            //打开文件
                            Byte[] fbyte = System.IO.File.ReadAllBytes(openFileDialog1.FileName);
                            // Each file byte becomes two hex characters, so all the lengths below
                            // are in hex characters, and 128 characters is 64 bytes.
                            String wjmsg = UI.CR.CR.ByteToHexString(fbyte);
                            int flen = 0;
                            // Rounds the hex length up to a multiple of 128, with at least 128. A
                            // 100-byte file gives 200 characters, and 200 % 128 = 72, so 56 are
                            // added to make 256, which is two blocks. An empty file gives one
                            // block.
                            if (wjmsg.Length < 128)
                                flen = 128;
                            else
                            {
                                if (wjmsg.Length % 128 > 0)
                                    flen = wjmsg.Length + (128 - wjmsg.Length % 128);
                                else
                                    flen = wjmsg.Length;
                            }
                            // The padding characters are 'F', so the unused tail of the last block
                            // is filled with 0xFF bytes.
                            wjmsg = wjmsg.PadRight(flen, 'F');

                            // One frame is sent for each 128-character block, in file order, and
                            // each block goes to the current row before the next row is handled.
                            for (int i2 = 0; i2 < flen / 128; i2++)
                            {
                                int isum2 = 0;
                                string qd;
                                // The offset is the block's byte position as six hex digits: block
                                // 3 gives 3 × 64 = 192, which is "0000C0". Block 0 gives "000000"
                                // either way.
                                if (i2 == 0)
                                {
                                    qd = "000000";
                                }
                                else
                                {
                                    qd = Convert.ToString((i2 * (64)), 16).PadLeft(6, '0').ToUpper();
                                }
                                string sl = wjmsg.Substring(i2 * 128, 128);

                                // This checksum covers the offset and the data but not the header,
                                // and is reduced mod 256 to two hex digits.
                                byte[] bData = UI.CR.CR.GetByteArray(qd + sl);
                                foreach (byte bdata in bData)
                                {
                                    isum2 += bdata;
                                }
                                isum2 = isum2 % 256;

                                // SNum holds only the header. Each network send carries the
                                // header plus the current block, just as the serial path builds
                                // Sendpara fresh for each block.
                                string SBlock = SNum + isum2.ToString("X2") + qd + sl + "FF";




                                // The route is chosen again for each block, so the serial port is
                                // reopened and reset once per block.
                                if (SXieYi == 0)
                                {
                                    axznykt_1.CloseCom_();
                                    axznykt_1.CommNo = Convert.ToByte(PubVal.iParkCom);			//设置串口号
                                    axznykt_1.PropertyX = Convert.ToInt32(PubVal.lType);
                                    axznykt_1.PropertyY = 40701;

                                    short SX = Convert.ToInt16(txtPJiHao.Text);
                                    short HZ = 170;//AA
                                    string Sendpara = "BB3134" + isum2.ToString("X2") + qd + sl;

                                    // Every block has the same length: 6 + 2 + 6 + 128 = 142
                                    // characters, which is 71 bytes.
                                    short lenpara = Convert.ToInt16(Sendpara.Length / 2);
                                    byte ret = 1;

                                    string receiStr = axznykt_1.LoadLed2010znykt_(ref SX, ref HZ, lenpara, ref Sendpara, ref ret);
                                    axznykt_1.CloseCom_();
                                    axznykt_1.CommNo = Convert.ToByte(PubVal.iParkCom);	//设置串口号
                                    axznykt_1.PropertyX = Convert.ToInt32(PubVal.lType);
                                    axznykt_1.PropertyY = 3;
                                }
                                else if (SXieYi == 1)
                                {
                                    // A new SedBll is made for each block. A "2" reply shows the
                                    // message but does not stop later blocks.
                                    SedBll sed = new SedBll(SIP, 1007, 1005);
                                    string LoadStr = sed.SurplusCtrlLedShow(Convert.ToByte(SCtrlNumberID), SBlock, SXieYi, 100);
                                    if (LoadStr == "2")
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
                // The log and message use the same handler name as button7_Click.
                log.Add(this.Text + ":button7_Click", ex.Message + "\r\n" + ex.StackTrace);
                MessageBox.Show(ex.Message + "\r\nbutton7_Click", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

        }

        /// <summary>
        /// 计费测试
        /// </summary>
        #region 计费测试

        private void label13_DoubleClick(object sender, EventArgs e)
        {
            // Double-clicking this label shows the charge-test group and brings it in front of the
            // other controls.
            grpChargeTest.Visible = true;
            grpChargeTest.BringToFront();
        }

        private void button9_Click(object sender, EventArgs e)
        {
            // Hides the charge-test group again.
            grpChargeTest.Visible = false;
        }

        /// <summary>
        /// Computes the fee locally for the chosen card type and in/out times, then asks each row
        /// of dgvChargeCheDao for its own fee. All rows are queried, with no tick needed.
        /// </summary>
        private void btnSFTest_Click(object sender, EventArgs e)
        {
            string CardType = UI.CR.CR.GetSendCardType(UI.CR.CR.GetCardType(cmdType.Text, 0));

            // The local fee is shown in label30 with two decimals, for comparison with the
            // controller's value in label33.
            decimal m2 = UI.CR.CR.GetMONEY(UI.CR.CR.GetCardType(cmdType.Text, 0), Convert.ToDateTime(dtpInTime.Text), Convert.ToDateTime(dtpOutTime.Text), 0);
            label30.Text = m2.ToString("0.00");

            if (dgvChargeCheDao.Rows.Count > 0)
            {
                for (int i = 0; i < dgvChargeCheDao.Rows.Count; i++)
                {
                    int SFCtrlNumber = Convert.ToInt32(dgvChargeCheDao.Rows[i].Cells["SFCtrlNumber"].Value.ToString());
                    string SFIP = dgvChargeCheDao.Rows[i].Cells["SFIP"].Value.ToString();
                    int SFXieyi = Convert.ToInt32(dgvChargeCheDao.Rows[i].Cells["SFXieyi"].Value.ToString());

                    var sBackStr = "";
                    string SFload = "";
                    // The times are formatted as yyMMddHHmmss, and only the first 10 characters
                    // (through the minutes) are sent, so seconds are dropped.
                    string dTime = Convert.ToDateTime(dtpInTime.Text).ToString("yyMMddHHmmss");
                    string cTime = Convert.ToDateTime(dtpOutTime.Text).ToString("yyMMddHHmmss");
                    SFload = SFload + CardType + dTime.Substring(0, 10) + cTime.Substring(0, 10);
                    if (SFXieyi == 0)
                    {
                        // Only the serial path appends the CR.CR.YHXY check byte to the request.
                        // The network request is passed to SedBll without it.
                        SFload = SFload + CR.CR.YHXY(SFload).ToString("X2");
                        short SX = Convert.ToInt16(SFCtrlNumber);
                        short HZ = 144;

                        sBackStr = axznykt_1.LoadReadByteNoX2010znykt_(ref SX, ref HZ, 12, 2, ref SFload);
                    }
                    else if (SFXieyi == 1)
                    {
                        SedBll sed = new SedBll(SFIP, 1007, 1005);
                        sBackStr = sed.LoadReadByteNoX2010znykt_(Convert.ToByte(SFCtrlNumber), 144, SFload, SFXieyi);
                    }
                    // The reply is read as a hex integer, so "01F4" gives 500. A reply that is not
                    // hex throws, and this handler has no catch.
                    decimal dBackstr = Convert.ToDecimal(Convert.ToInt32(sBackStr, 16).ToString());
                    // For charge type 3, iXsdNum decides the scale: 500 shows as 50.00 when it is
                    // 1, otherwise as 5.00. For other types, iXsd 1 divides by 10, and any other
                    // value shows the number unscaled.
                    if (PubVal.iChargeType == 3)
                    {
                        if (dBackstr == 0)
                        {
                            label33.Text = "0.00";
                        }
                        else
                        {
                            if (PubVal.iXsdNum == 1)
                            {
                                label33.Text = (dBackstr / 10).ToString("0.00");
                            }
                            else
                            {
                                label33.Text = (dBackstr / 100).ToString("0.00");
                            }
                        }
                    }
                    else
                    {
                        // label33 is overwritten on every pass, so after the loop it shows the
                        // value from the last row.
                        if (PubVal.iXsd == 1)
                        {
                            label33.Text = (dBackstr / 10).ToString("0.00");
                        }
                        else
                        {
                            label33.Text = dBackstr.ToString("0.00");
                        }
                    }
                }
            }

        }

        private void textBox1_DoubleClick(object sender, EventArgs e)
        {
            // btnTest is shown only while textBox1 holds exactly this text when double-clicked,
            // and is hidden otherwise.
            if (textBox1.Text == "加载出厂广告")
            {
                btnTest.Visible = true;
            }
            else
            {
                btnTest.Visible = false;
            }
        }

        private void btnTest_Click(object sender, EventArgs e)
        {
            try
            {
                #region  显示屏加载停车管理信息
                //屏上显示字符长度
                int si = 0;

                // The text is measured in bytes of GB2312 (myEncoding), and the limit is
                // 80 bytes. It is cut to 80 bytes and written back to the box, so the box shows
                // what was actually sent. A cut in the middle of a multi-byte character can change
                // the last character.
                byte[] myByte = myEncoding.GetBytes(textBox1.Text.Trim());
                // si is the byte count sent as the length byte, at most 80 after the cut below.
                si = myByte.Length;
                byte[] newAryB = new byte[si];
                if (si > 80)
                {
                    si = 80;
                    newAryB = new byte[80];
                    System.Array.Copy(myByte, 0, newAryB, 0, 80);
                    CutedStr = myEncoding.GetString(newAryB);
                    CutedStr = CutedStr.Substring(0, CutedStr.Length);
                    textBox1.Text = CutedStr;

                }
                else Array.Copy(myByte, newAryB, si);
                // da is the sent text as two hex characters per byte. An empty box gives an empty
                // da, and then no row is sent to.
                string da = string.Empty;
                if (newAryB != null)
                {
                    for (int i = 0; i < newAryB.Length; i++)
                    {
                        da += newAryB[i].ToString("X2");
                    }
                }
                string hz = "";
                // wz holds the same value as si, as one byte. It is sent as two hex digits ahead
                // of the data.
                byte wz = Convert.ToByte(Convert.ToString(si, 16), 16);
                if (dgvLoadShow.Rows.Count > 0)
                {
                    for (int i = 0; i < dgvLoadShow.Rows.Count; i++)
                    {
                        // Only rows of dgvLoadShow with the LoadShow box ticked are sent to.
                        string show = dgvLoadShow.Rows[i].Cells["LoadShow"].EditedFormattedValue.ToString();
                        if (show == "True")
                        {
                            if (da.Length != 0)
                            {
                                int LoadShowCtrlNumber = Convert.ToInt32(dgvLoadShow.Rows[i].Cells["LoadShowCtrlNumber"].Value.ToString());
                                string LoadShowIP = dgvLoadShow.Rows[i].Cells["LoadShowIP"].Value.ToString();
                                int LoadXieYi = Convert.ToInt32(dgvLoadShow.Rows[i].Cells["LoadXieYi"].Value.ToString());


                                if (LoadXieYi == 1)//新协议
                                {
                                    SedBll sed = new SedBll(LoadShowIP, 1007, 1005);
                                    // The network frame is the length byte, the data, then a
                                    // CR.CR.YHXY check byte computed over the data only.
                                    hz = sed.LoadLsNoX2010znyktXor(Convert.ToByte(LoadShowCtrlNumber), 61, 97, wz.ToString("X2") + da + CR.CR.YHXY(da).ToString("X2"), LoadXieYi);
                                }
                                else if (LoadXieYi == 0)//以前的协议
                                {
                                    short SX = Convert.ToInt16(LoadShowCtrlNumber);
                                    short HZ = 61;
                                    short LZC = 97;
                                    // The serial call is given a count of wz + 3, which is 3 more
                                    // than the text's byte count.
                                    short SLZ = Convert.ToInt16(wz + 3);
                                    string Sendpara = wz.ToString("X2") + da + CR.CR.YHXY(da).ToString("X2");

                                    hz = axznykt_1.LoadLsNoX2010znykt_(ref SX, ref HZ, ref LZC, SLZ, ref Sendpara);
                                }

                                // A "2" from any row shows the communication message, and the loop
                                // carries on.
                                if (hz == "2")
                                {
                                    MessageBox.Show("与控制机通讯不通", "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                }
                            }
                        }
                    }
                }
                // hz holds only the last ticked row's reply, so the success log and message depend
                // on that row alone. With no ticked rows, hz stays "" and nothing is shown.
                if (hz == "0")
                {
                    log.Add(this.Text, "加载显示屏信息：" + textBox1.Text);
                    MessageBox.Show("加载成功", "提示");
                }

                #endregion
            }
            catch (Exception ez)
            {
                // The log entry and the message box use the name btnLoadG_Click, not this
                // handler's name.
                log.Add(this.Text + ":btnLoadG_Click", ez.Message + "\r\n" + ez.StackTrace);
                MessageBox.Show(ez.Message + "\r\nbtnLoadG_Click", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
        }
        #endregion

    }
}
