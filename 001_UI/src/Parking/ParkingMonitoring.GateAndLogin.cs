/*
 * Drives the gates, loop sensors and operator shift change of the parking monitor, one handler
 * copy per lane index 0 to 3. Open and the CmdClose handlers send commands through SendVoice to
 * the lane's controller, picked by Model.PubVal.Channels[n]. Open also takes a photo, plays a
 * voice or display prompt and saves a manual-opening record. The ImgDG handlers use each picture's
 * Tag as a two-state switch and send one of two commands, by old or new protocol. The shift-change
 * code shows panel1 to pick an operator, checks the password, prints a handover slip, swaps the
 * global user in Model.PubVal and saves a handover record, optionally also to the cloud.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using SYBEVAN;
using UI.CR;
using UI.Parking;

namespace UI.Parking
{
    /// <summary>
    /// 在线监控界面
    /// </summary>
    public partial class ParkingMonitoring : FormBase
    {
        /// <summary>
        /// 开闸
        /// </summary>
        /// <param name="iIntIndex"></param>
        private void Open(int iIntIndex)
        {
            // Opens the gate of lane iIntIndex without a plate read. It sends the gate command,
            // takes a photo into the shared File member, sends a voice or display prompt and saves
            // a record. Every step runs in order; if any step throws, the rest are skipped and the
            // error is logged and shown.
            try
            {
                // dtOpen, dtOpenEnd, dtPhoto and dtLoad mark when each step finished; nothing
                // below reads them.
                DateTime dtOpen = DateTime.Now;
                //控制道闸            
                SendVoice.SendOpen(axznykt_1, Model.PubVal.Channels[iIntIndex].iCtrlID, Model.PubVal.Channels[iIntIndex].sIP, 12, 5,
                    m_hLPRClient[iIntIndex], Model.PubVal.Channels[iIntIndex].iXieYi);
                // The gate command runs before the photo, so the snapshot is taken while the
                // barrier is lifting.
                DateTime dtOpenEnd = DateTime.Now;
                //抓拍车辆图片
                File = EnterPat_Photo(iIntIndex);
                // File is a member of this form, not System.IO.File, so the path stays readable
                // until the record below is built.
                DateTime dtPhoto = DateTime.Now;

                //语音提示
                if (Model.PubVal.Channels[iIntIndex].iInOut == 0)
                {
                    // With bOut485 set, the gate command and the prompt command are sent 50 ms
                    // apart, not back to back.
                    if (Model.PubVal.bOut485) { Thread.Sleep(50); }
                    // iInOut 0 marks an entry lane, which gets the VoiceLoad prompt with argument
                    // "42"; any other value is treated as an exit lane, which gets ShowLed55
                    // instead.
                    SendVoice.VoiceLoad(axznykt_1, Model.PubVal.Channels[iIntIndex].iCtrlID, Model.PubVal.Channels[iIntIndex].sIP,
                        "42",
                        m_nSerialHandle[iIntIndex], Model.PubVal.Channels[iIntIndex].iXieYi);
                }
                else
                {
                    if (Model.PubVal.bOut485) { Thread.Sleep(50); }
                    // Exit lanes use the same 50 ms gap and then ShowLed55, which takes no text
                    // argument here.
                    SendVoice.ShowLed55(axznykt_1, Model.PubVal.Channels[iIntIndex].iCtrlID, Model.PubVal.Channels[iIntIndex].sIP,
                        m_nSerialHandle[iIntIndex], Model.PubVal.Channels[iIntIndex].iXieYi);
                }
                DateTime dtLoad = DateTime.Now;
                // The record uses fixed CardNO "111111" and CardType "Person", with zero amounts
                // and InTime and OutTime both set to now. The lane name and photo path go to the
                // In fields for an entry lane (iInOut 0) and to the Out fields for any other lane,
                // leaving the other side empty. The current operator from Model.PubVal goes in
                // OutOperator, OutOperatorCard and InUser.
                Model.AdmissionModel model = new Model.AdmissionModel
                {
                    CardNO = "111111",
                    CardType = "Person",
                    InTime = DateTime.Now,
                    CPH = "",
                    OutTime = DateTime.Now,
                    SFJE = 0,
                    InGateName = Model.PubVal.Channels[iIntIndex].iInOut == 0 ? Model.PubVal.Channels[iIntIndex].sInOutName : "" ,
                    OutGateName = Model.PubVal.Channels[iIntIndex].iInOut == 0 ? "" : Model.PubVal.Channels[iIntIndex].sInOutName,
                    InOperatorCard = "",
                    InOperator = "",
                    OutOperatorCard = Model.PubVal.sUserCard,
                    OutOperator = Model.PubVal.sUserName,
                    InPic = Model.PubVal.Channels[iIntIndex].iInOut == 0 ? File : "",
                    OutPic = Model.PubVal.Channels[iIntIndex].iInOut == 0 ? "" : File,
                    InUser = Model.PubVal.sUserName,
                    YSJE = 0,
                    Balance = 0,
                    BigSmall = Model.PubVal.Channels[iIntIndex].iBigSmall
                };
                // File is cleared before the save, so a later Open cannot reuse this photo, even
                // if the save below throws.
                File = "";
                // bll is the form's business-logic member; the record is saved only after gate,
                // photo and prompt have all run.
                bll.AddYiChang(model);
                label1.Focus();
            }
            catch (Exception ex)
            {
                // Focus goes back to label1 on the error path as well, the same as the success
                // path above.
                label1.Focus();
                log.Add(this.Text + ":Open", ex.Message + "\r\n" + ex.StackTrace);
                MessageBox.Show(ex.Message + "\r\nOpen", "提示",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
       
        /// <summary>
        /// 点击开闸
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CmdOpen0_Click(object sender, EventArgs e)
        {
            // bSoftOpenNoPlate chooses between opening lane 0 at once through Open(0) and asking
            // through the ParkingOpen dialog.
            if (Model.PubVal.bSoftOpenNoPlate)
            {
                Open(0);
            }
            else
            {
                // The dialog gets EnterPat_Photo as a callback, the lane index and this lane's
                // iRobotHandle entry, so it can take its own photo.
                ParkingOpen Open = new ParkingOpen(new ParkingMonitoringWHandler(EnterPat_Photo), 0, iRobotHandle[0]);
                Open.ShowDialog();
                // A form shown with ShowDialog is not disposed when it closes, so it is disposed
                // here by hand.
                Open.Dispose();
            }
            label1.Focus();
        }
        
        /// <summary>
        /// 点击开闸
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CmdOpen1_Click(object sender, EventArgs e)
        {
            // Same as CmdOpen0_Click, for lane 1.
            if (Model.PubVal.bSoftOpenNoPlate)
            {
                Open(1);
            }
            else
            {
                ParkingOpen Open = new ParkingOpen(new ParkingMonitoringWHandler(EnterPat_Photo), 1, iRobotHandle[1]);
                Open.ShowDialog();
                Open.Dispose();
            }
            label1.Focus();
        }
        
        /// <summary>
        /// 点击开闸
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CmdOpen2_Click(object sender, EventArgs e)
        {
            // Same as CmdOpen0_Click, for lane 2.
            if (Model.PubVal.bSoftOpenNoPlate)
            {
                Open(2);
            }
            else
            {
                ParkingOpen Open = new ParkingOpen(new ParkingMonitoringWHandler(EnterPat_Photo), 2, iRobotHandle[2]);
                Open.ShowDialog();
                Open.Dispose();
            }
            label1.Focus();
        }
        
        /// <summary>
        /// 点击开闸
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CmdOpen3_Click(object sender, EventArgs e)
        {
            // Same as CmdOpen0_Click, for lane 3.
            if (Model.PubVal.bSoftOpenNoPlate)
            {
                Open(3);
            }
            else
            {
                ParkingOpen Open = new ParkingOpen(new ParkingMonitoringWHandler(EnterPat_Photo), 3, iRobotHandle[3]);
                Open.ShowDialog();
                Open.Dispose();
            }
            label1.Focus();
        }

        /// <summary>
        /// 点击关闸
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CmdClose0_Click(object sender, EventArgs e)
        {
            // The close command is sent only after the operator confirms with OK; Cancel changes
            // nothing.
            if (MessageBox.Show("确定关闸吗？", "关闸 ", MessageBoxButtons.OKCancel) == DialogResult.OK)
            {             
                // Closing sends the same SendOpen call as Open, with 2 in place of 12 as the third
                // argument. It takes no photo, sends no prompt and saves no record.
                string sRetHex = "";
                //关闸
                sRetHex = SendVoice.SendOpen(axznykt_1, Model.PubVal.Channels[0].iCtrlID, Model.PubVal.Channels[0].sIP, 2, 5, m_hLPRClient[0], Model.PubVal.Channels[0].iXieYi);
            }
            label1.Focus();
        }
        
        /// <summary>
        /// 点击关闸
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CmdClose1_Click(object sender, EventArgs e)
        {
            // Same as CmdClose0_Click, for lane 1.
            if (MessageBox.Show("确定关闸吗？", "关闸 ", MessageBoxButtons.OKCancel) == DialogResult.OK)
            {
                string sRetHex = "";
                //关闸
                sRetHex = SendVoice.SendOpen(axznykt_1, Model.PubVal.Channels[1].iCtrlID, Model.PubVal.Channels[1].sIP, 2, 5, m_hLPRClient[1], Model.PubVal.Channels[1].iXieYi);
            }
            label1.Focus();
        }
        
        /// <summary>
        /// 点击关闸
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CmdClose2_Click(object sender, EventArgs e)
        {
            // Same as CmdClose0_Click, for lane 2.
            if (MessageBox.Show("确定关闸吗？", "关闸 ", MessageBoxButtons.OKCancel) == DialogResult.OK)
            {
                string sRetHex = "";
                //关闸             
                sRetHex = SendVoice.SendOpen(axznykt_1, Model.PubVal.Channels[2].iCtrlID, Model.PubVal.Channels[2].sIP, 2, 5, m_hLPRClient[2], Model.PubVal.Channels[2].iXieYi);
            }
            label1.Focus();
        }
        
        /// <summary>
        /// 点击关闸
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CmdClose3_Click(object sender, EventArgs e)
        {
            // Same as CmdClose0_Click, for lane 3.
            if (MessageBox.Show("确定关闸吗？", "关闸 ", MessageBoxButtons.OKCancel) == DialogResult.OK)
            {
                string sRetHex = "";
                //关闸            
                sRetHex = SendVoice.SendOpen(axznykt_1, Model.PubVal.Channels[3].iCtrlID, Model.PubVal.Channels[3].sIP, 2, 5, m_hLPRClient[3], Model.PubVal.Channels[3].iXieYi);
            }
            label1.Focus();
        }
        
        /// <summary>
        /// 地感
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ImgDG0_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // A right-click on lane 0's sensor picture toggles between two commands, but only when
            // bCheDui is on; other buttons do nothing. Any exception, including an
            // OverflowException from the Int16 conversion, is logged without a message box.
            try
            {
                if (Model.PubVal.bCheDui)
                {
                    Int16 i2006;
                    // sOpen and sClose are the two payloads; 139 is passed by ref as the second
                    // argument of the old-protocol call.
                    string sOpen = "AAAA", sClose = "5555";
                    Int16 i2010 = 139;
                    if (e.Button == MouseButtons.Right)
                    {
                        // Tag holds the switch state. A Tag of 1 sends sOpen, shows ImgDZ image 1
                        // and sets Tag to 2. Any other value sends sClose, shows image 0 and sets
                        // Tag to 1. An unset Tag converts to 0, so the first right-click takes the
                        // sClose branch.
                        if (Convert.ToInt32(ImgDG0.Tag) == 1)
                        {
                            // The picture changes before the command is sent, and Tag changes only
                            // after it. If the send throws, Tag keeps its old value and the next
                            // right-click sends the same command again.
                            picDZ0.Image = ImgDZ.Images[1];
                            SedBll clsSend = new SedBll(Model.PubVal.Channels[0].sIP, 1007, 1005);
                            // iXieYi 1 sends through SedBll to the lane IP with 1007 and 1005 as
                            // constructor arguments. Any other value uses the ActiveX control's
                            // LoadByteNoX2010znykt_ with the controller ID.
                            if (Model.PubVal.Channels[0].iXieYi == 1)
                            {
                                //新协议
                                clsSend.HeightCutoff(Model.PubVal.Channels[0].iCtrlID, sOpen, Model.PubVal.Channels[0].iXieYi);
                            }
                            else
                            {
                                //老协议
                                i2006 = Convert.ToInt16(Model.PubVal.Channels[0].iCtrlID);
                                // Convert.ToInt16 throws OverflowException for controller IDs
                                // above 32767, which ends in the catch block.
                                axznykt_1.LoadByteNoX2010znykt_(ref i2006, ref i2010, 2, ref sOpen);
                            }
                            // Stores the new state so the next right-click sends the opposite
                            // command.
                            ImgDG0.Tag = 2;
                        }
                        else
                        {
                            picDZ0.Image = ImgDZ.Images[0];
                            // Same protocol choice as above, this time with sClose.
                            SedBll clsSend = new SedBll(Model.PubVal.Channels[0].sIP, 1007, 1005);
                            if (Model.PubVal.Channels[0].iXieYi == 1)
                            {
                                //新协议
                                clsSend.HeightCutoff(Model.PubVal.Channels[0].iCtrlID, sClose, Model.PubVal.Channels[0].iXieYi);
                            }
                            else
                            {
                                //老协议
                                i2006 = Convert.ToInt16(Model.PubVal.Channels[0].iCtrlID);
                                axznykt_1.LoadByteNoX2010znykt_(ref i2006, ref i2010, 2, ref sClose);
                            }
                            // Resets the state so the next right-click sends sOpen again.
                            ImgDG0.Tag = 1;
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                log.Add("在线监控:ImgDG0_MouseDown", ex.Message + "\r\n" + ex.StackTrace);
            }
        }
        /// <summary>
        /// 地感
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ImgDG1_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // Same toggle as ImgDG0_MouseDown, for lane 1 with ImgDG1 and picDZ1.
            try
            {
                if (Model.PubVal.bCheDui)
                {
                    Int16 i2006;
                    string sOpen = "AAAA", sClose = "5555";
                    Int16 i2010 = 139;
                    if (e.Button == MouseButtons.Right)
                    {
                        if (Convert.ToInt32(ImgDG1.Tag) == 1)
                        {
                            picDZ1.Image = ImgDZ.Images[1];
                            SedBll clsSend = new SedBll(Model.PubVal.Channels[1].sIP, 1007, 1005);
                            if (Model.PubVal.Channels[1].iXieYi == 1)
                            {
                                //新协议
                                clsSend.HeightCutoff(Model.PubVal.Channels[1].iCtrlID, sOpen, Model.PubVal.Channels[1].iXieYi);
                            }
                            else
                            {
                                //老协议
                                i2006 = Convert.ToInt16(Model.PubVal.Channels[1].iCtrlID);
                                axznykt_1.LoadByteNoX2010znykt_(ref i2006, ref i2010, 2, ref sOpen);
                            }
                            ImgDG1.Tag = 2;
                        }
                        else
                        {
                            picDZ1.Image = ImgDZ.Images[0];
                            SedBll clsSend = new SedBll(Model.PubVal.Channels[1].sIP, 1007, 1005);
                            if (Model.PubVal.Channels[1].iXieYi == 1)
                            {
                                //新协议
                                clsSend.HeightCutoff(Model.PubVal.Channels[1].iCtrlID, sClose, Model.PubVal.Channels[1].iXieYi);
                            }
                            else
                            {
                                //老协议
                                i2006 = Convert.ToInt16(Model.PubVal.Channels[1].iCtrlID);
                                axznykt_1.LoadByteNoX2010znykt_(ref i2006, ref i2010, 2, ref sClose);
                            }
                            ImgDG1.Tag = 1;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                log.Add("在线监控:ImgDG1_MouseDown", ex.Message + "\r\n" + ex.StackTrace);
            }
        }
        /// <summary>
        /// 地感
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ImgDG2_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // Same toggle as ImgDG0_MouseDown, for lane 2 with ImgDG2 and picDZ2.
            try
            {
                if (Model.PubVal.bCheDui)
                {
                    Int16 i2006;
                    string sOpen = "AAAA", sClose = "5555";
                    Int16 i2010 = 139;
                    if (e.Button == MouseButtons.Right)
                    {
                        if (Convert.ToInt32(ImgDG2.Tag) == 1)
                        {
                            picDZ2.Image = ImgDZ.Images[1];
                            SedBll clsSend = new SedBll(Model.PubVal.Channels[2].sIP, 1007, 1005);
                            if (Model.PubVal.Channels[2].iXieYi == 1)
                            {
                                //新协议
                                clsSend.HeightCutoff(Model.PubVal.Channels[2].iCtrlID, sOpen, Model.PubVal.Channels[2].iXieYi);
                            }
                            else
                            {
                                //老协议
                                i2006 = Convert.ToInt16(Model.PubVal.Channels[2].iCtrlID);
                                axznykt_1.LoadByteNoX2010znykt_(ref i2006, ref i2010, 2, ref sOpen);
                            }
                            ImgDG2.Tag = 2;
                        }
                        else
                        {
                            picDZ2.Image = ImgDZ.Images[0];
                            SedBll clsSend = new SedBll(Model.PubVal.Channels[2].sIP, 1007, 1005);
                            if (Model.PubVal.Channels[2].iXieYi == 1)
                            {
                                //新协议
                                clsSend.HeightCutoff(Model.PubVal.Channels[2].iCtrlID, sClose, Model.PubVal.Channels[2].iXieYi);
                            }
                            else
                            {
                                //老协议
                                i2006 = Convert.ToInt16(Model.PubVal.Channels[2].iCtrlID);
                                axznykt_1.LoadByteNoX2010znykt_(ref i2006, ref i2010, 2, ref sClose);
                            }
                            ImgDG2.Tag = 1;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                log.Add("在线监控:ImgDG2_MouseDown", ex.Message + "\r\n" + ex.StackTrace);
            }
        }
        /// <summary>
        /// 地感
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ImgDG3_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // Same toggle as ImgDG0_MouseDown, for lane 3 with ImgDG3 and picDZ3.
            try
            {
                if (Model.PubVal.bCheDui)
                {
                    Int16 i2006;
                    string sOpen = "AAAA", sClose = "5555";
                    Int16 i2010 = 139;
                    if (e.Button == MouseButtons.Right)
                    {
                        if (Convert.ToInt32(ImgDG3.Tag) == 1)
                        {
                            picDZ3.Image = ImgDZ.Images[1];
                            SedBll clsSend = new SedBll(Model.PubVal.Channels[3].sIP, 1007, 1005);
                            if (Model.PubVal.Channels[3].iXieYi == 1)
                            {
                                //新协议
                                clsSend.HeightCutoff(Model.PubVal.Channels[3].iCtrlID, sOpen, Model.PubVal.Channels[3].iXieYi);
                            }
                            else
                            {
                                //老协议
                                i2006 = Convert.ToInt16(Model.PubVal.Channels[3].iCtrlID);
                                axznykt_1.LoadByteNoX2010znykt_(ref i2006, ref i2010, 2, ref sOpen);
                            }
                            ImgDG3.Tag = 2;
                        }
                        else
                        {
                            picDZ3.Image = ImgDZ.Images[0];
                            SedBll clsSend = new SedBll(Model.PubVal.Channels[3].sIP, 1007, 1005);
                            if (Model.PubVal.Channels[3].iXieYi == 1)
                            {
                                //新协议
                                clsSend.HeightCutoff(Model.PubVal.Channels[3].iCtrlID, sClose, Model.PubVal.Channels[3].iXieYi);
                            }
                            else
                            {
                                //老协议
                                i2006 = Convert.ToInt16(Model.PubVal.Channels[3].iCtrlID); ;
                                axznykt_1.LoadByteNoX2010znykt_(ref i2006, ref i2010, 2, ref sClose);
                            }
                            ImgDG3.Tag = 1;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                log.Add("在线监控:ImgDG3_MouseDown", ex.Message + "\r\n" + ex.StackTrace);
            }
        }

        #region 点击重新登录按钮事件
        /// <summary>
        /// 换班
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnChangeLogin_Click(object sender, EventArgs e)
        {
            // Opens the shift-change panel. It fills the operator combo with the users allowed
            // into this screen, picks a default name and sets the background for the current skin.
            // btnLogin_Click and btnGiveUp_Click handle what happens next.
            try
            {
                label1.Focus();
                label27.Text = "操作密码:";
                label13.Visible = true;
                cmbUserNO.Visible = true;
                btnLogin.Visible = true;
                label31.Visible = true;
                lblUserName.Visible = true;
                btnGiveUp.Visible = true;
                // The Show or Hide by bReLoginPrint further down overrides this Visible = true.
                btnPrint.Visible = true;
                DataTable dt = new DataTable();
                dt.Columns.Add("UserName");
                dt.Columns.Add("Pwd");
                // This local bll hides the form's bll member inside this method.
                BLL.LeveGroupBLL bll = new BLL.LeveGroupBLL();
                DataSet ds = bll.GetQLevel();
                // A user is listed when SYBEVAN.CR.BLevel accepts their UserLevel against the
                // ValidMark of a "btnParkingMonitoring" menu row. If several rows carry that
                // MenuName, a user can be listed more than once.
                foreach (DataRow drUser in Model.PubVal.sUserDT.Rows)
                {
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        if (dr["MenuName"].ToString() == "btnParkingMonitoring")
                        {
                            if (SYBEVAN.CR.BLevel(dr["ValidMark"].ToString(), drUser["UserLevel"].ToString()))
                            {
                                dt.Rows.Add(drUser["UserName"].ToString(), drUser["Pwd"].ToString());
                            }
                        }
                    }
                }
                // Binding DataSource before ValueMember can raise SelectedIndexChanged while
                // SelectedValue is still a DataRowView; cmbUserNO_SelectedIndexChanged skips that
                // case.
                cmbUserNO.DataSource = dt;
                cmbUserNO.DisplayMember = "UserName";
                cmbUserNO.ValueMember = "Pwd";
                // Preselects the last operator name saved to app config by a successful shift
                // change, if one is stored.
                if (CR.CR.GetAppConfig("LoginName") != null)
                {
                    cmbUserNO.Text = CR.CR.GetAppConfig("LoginName");
                }
                if (Model.PubVal.bReLoginPrint)
                {
                    btnPrint.Show();
                }
                else
                {
                    btnPrint.Hide();
                }
                // Skin 0 uses ReLogin.jpg from the application folder when that file exists, else
                // a built-in image. Skin 2 uses the black image, and every other value uses
                // DeepBlue.
                if (CR.PubVal.iSkin == 0)
                {
                    // System.IO.File is written out in full because the simple name File here
                    // means the form's File member.
                    if (System.IO.File.Exists(CR.PubVal.sAppPath + "\\UIcar\\images\\ReLogin.jpg"))
                    {
                        panel1.BackgroundImage = Image.FromFile(CR.PubVal.sAppPath + "\\UIcar\\images\\ReLogin.jpg");
                    }
                    else
                    {
                        panel1.BackgroundImage = UI.Properties.Resources.换班对话框_03;
                    }
                }
                else if (CR.PubVal.iSkin == 2)
                {
                    panel1.BackgroundImage = UI.Properties.Resources.换班登录black;

                }
                else
                {
                    panel1.BackgroundImage = UI.Properties.Resources.换班登录DeepBlue;
                }
                // BringToFront keeps the panel above the lane controls that share the form.
                panel1.Show();
                panel1.BringToFront();
                panel1.Visible = true;
            }
            catch (Exception ex)
            {
                log.Add("在线监控:btnChangeLogin_Click", ex.Message + "\r\n" + ex.StackTrace);
            }
        }
        #endregion

        #region 取消登录
        /// <summary>
        /// 取消
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnGiveUp_Click(object sender, EventArgs e)
        {
            // Its text decides its role: "确  认" exits the form through btnExit_Click, any other
            // text just hides the shift panel.
            if (btnGiveUp.Text=="确  认")
            {
                label1.Focus();
                btnExit_Click(null, null);
            }
            else
            {
                label1.Focus();
                panel1.Hide();
                panel1.Visible = false;
            }
        }
        #endregion

        #region 选择用户名切换卡号
        /// <summary>
        /// 选择用户名切换卡号
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmbUserNO_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Skips the case where SelectedValue is still the bound DataRowView, checked by its
            // type-name string, while the combo is being bound.
            string ss = cmbUserNO.SelectedValue.ToString();
            if (ss != "System.Data.DataRowView")
            {
                // Picking another operator clears any password typed for the one picked before.
                txtPassWord.Text = "";
                // Single quotes are doubled so a name containing one still works in the
                // DataTable.Select filter. The card number comes from the first matching row of
                // sUserDT.
                DataRow[] dr = Model.PubVal.sUserDT.Select("UserName='" + cmbUserNO.Text.Replace("'", "''") + "'");
                lblUserName.Text = dr[0]["CardNO"].ToString();
            }
        }
        #endregion

        #region 确认登录
        /// <summary>
        /// 登录按钮事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnLogin_Click(object sender, EventArgs e)
        {
            // Completes a shift change from the outgoing operator to the one picked in cmbUserNO.
            // Choosing the current card only shows a message. A wrong password leaves the panel
            // open with the password kept for another try. Any exception is shown in LblDisplay
            // and logged, with the panel left open.
            try
            {
                if (lblUserName.Text.Trim() != Model.PubVal.sUserCard)
                {
                    // Refused when either the current or the chosen card is "888888", or the
                    // current user name is "管理员".
                    if (Model.PubVal.sUserCard == "888888" || Model.PubVal.sUserName == "管理员" || lblUserName.Text.Trim() == "888888")
                    {
                        MessageBox.Show("【管理员】不能换班登录！", UI.Language.LanguageXML.GetName("CR/Prompt"));
                        return;
                    }
                    if (cmbUserNO.Text.Trim() == "")
                    {
                        MessageBox.Show("请选择换班操作员！", UI.Language.LanguageXML.GetName("CR/Prompt"));
                        return;
                    }
                    string sCode = lblUserName.Text;
                    // The trimmed password is hashed with SYBEVAN.CR.UserMd5 before the lookup, so
                    // GetLogin gets the hash and not the plain text.
                    string sUserPwd = SYBEVAN.CR.UserMd5(txtPassWord.Text.Trim().ToString());
                    if (sCode == "")
                    {
                        MessageBox.Show("卡号不能为空！", UI.Language.LanguageXML.GetName("CR/Prompt"));
                        label1.Focus();
                        return;
                    }
                    //换班信息
                    string sCardNO = lblWorkCard.Text.Trim();//交班操作员卡号
                    string sUserName = lblName.Text.Trim();//交班操作员姓名
                    string sJieBanName = lblUserName.Text.Trim();//接班卡号
                    string sPersonName = cmbUserNO.Text.Trim();//接班操作员姓名
                    BLL.LeveGroupBLL bllLogin = new BLL.LeveGroupBLL();
                    DataTable dt = bllLogin.GetLogin(sCode, sUserPwd);
                    // Login succeeds when GetLogin returns at least one row; only the first row is
                    // used.
                    if (dt.Rows.Count > 0)
                    {
                        if (CR.PubVal.bChangeWorkAutoPrint)
                        {
                            // The slip prints before Model.PubVal is switched, so it shows the
                            // outgoing operator and their shift.
                            AutoPrint();
                        }
                        // dt1 parses the outgoing shift's start from the two labels before they
                        // are rewritten below. It becomes the shift-start argument of GetHuanBan.
                        DateTime dt1 = Convert.ToDateTime(lblWorkDateTime0.Text + " " + lblWorkDateTime1.Text);
                        Model.PubVal.sUserName = dt.Rows[0]["UserName"].ToString();
                        Model.PubVal.sUserCard = dt.Rows[0]["CardNO"].ToString();
                        Model.PubVal.sUserPwd = dt.Rows[0]["Pwd"].ToString();
                        Model.PubVal.iOperatorRightId = Convert.ToInt32(dt.Rows[0]["UserLevel"].ToString());
                        lblName.Text = dt.Rows[0]["UserName"].ToString();
                        lblWorkCard.Text = dt.Rows[0]["CardNO"].ToString();
                        // When app config still holds this card under UserCode, the saved
                        // LoginDate is kept as the login time. Otherwise the registry and app
                        // config are updated and the login time resets to now.
                        if (CR.CR.GetAppConfig("UserCode") == Model.PubVal.sUserCard)
                        {
                            Model.PubVal.dLoginTime = Convert.ToDateTime(CR.CR.GetAppConfig("LoginDate"));
                        }
                        else
                        {
                            CR.CR.SaveRegistry("UserNO", Model.PubVal.sUserCard.ToString(), "Logion");
                            CR.CR.SaveRegistry("UserName", Model.PubVal.sUserName.ToString(), "Logion");
                            CR.CR.SaveRegistry("LogionTime", Model.PubVal.dLoginTime.ToString(), "Logion");
                            CR.CR.UpdateAppConfig("UserCode", Model.PubVal.sUserCard);
                            CR.CR.UpdateAppConfig("LoginDate", DateTime.Now.ToString());
                            Model.PubVal.dLoginTime = DateTime.Now;
                        }
                        // Stored LoginName becomes the default choice the next time
                        // btnChangeLogin_Click fills the combo.
                        CR.CR.UpdateAppConfig("LoginName", Model.PubVal.sUserName);
                        DateTime dtB = Model.PubVal.dLoginTime;
                        // Only Day and Second are padded with "00". Hour 9, minute 7 and second 5
                        // show as "9:7:05"; Convert.ToDateTime reads this back in dt1 and
                        // AutoPrint.
                        lblWorkDateTime0.Text = dtB.Year + "-" + dtB.Month + "-" + dtB.Day.ToString("00");
                        lblWorkDateTime1.Text = dtB.Hour + ":" + dtB.Minute + ":" + dtB.Second.ToString("00");
                        DataSet ds;
                        BLL.LeveGroupBLL bllLevel = new BLL.LeveGroupBLL();
                        ds = bllLevel.GetQLevel();
                        // Re-enables or disables four buttons for the new operator. Each follows
                        // BLevel on the ValidMark of its menu row, and buttons with no matching
                        // row keep their state.
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            if ("btnReportCarCharge" == dr["MenuName"].ToString())//临时车缴费
                            {
                                btnCarCharge.Enabled = SYBEVAN.CR.BLevel(dr["ValidMark"].ToString(), Model.PubVal.iOperatorRightId.ToString());
                            }
                            else if ("btnBlacklist" == dr["MenuName"].ToString())//免费车登记
                            {
                                btnInFree.Enabled = SYBEVAN.CR.BLevel(dr["ValidMark"].ToString(), Model.PubVal.iOperatorRightId.ToString());
                            }
                            else if ("btnDeadline" == dr["MenuName"].ToString())//月租车登记
                            {
                                btnMonthTime.Enabled = SYBEVAN.CR.BLevel(dr["ValidMark"].ToString(), Model.PubVal.iOperatorRightId.ToString());
                            }
                            else if ("btnReportVenue" == dr["MenuName"].ToString())//在场车辆
                            {
                                btnInPark.Enabled = SYBEVAN.CR.BLevel(dr["ValidMark"].ToString(), Model.PubVal.iOperatorRightId.ToString());
                            }
                        }
                        // When SendToParent is null, the parent is not told and no handover record
                        // is saved, locally or in the cloud.
                        if (SendToParent != null)
                        {
                            BLL.LeveGroupBLL bllLeve = new BLL.LeveGroupBLL();
                            // The group name comes from the first GetLevel row whose GroupNo
                            // equals the new operator's level.
                            SendToParent(Model.PubVal.sUserName, bllLeve.GetLevel().Tables[0].Select("GroupNo=" + Model.PubVal.iOperatorRightId)[0]["GroupName"].ToString(), dtB);
                            string sDateTime = DateTime.Now.ToString();
                            string sBandTime = dt1.ToString();
                            string sParkNO = Model.PubVal.iParkingNo.ToString();
                            BLL.CardTypeSetBLL bllSet = new BLL.CardTypeSetBLL();
                            // bll here is the form's member. It totals the shift from outgoing
                            // card, incoming card, shift start, now and the parking number;
                            // DataModel turns those totals into a one-row table.
                            List<decimal> listLab = bll.GetHuanBan(sCardNO, sJieBanName, sBandTime, sDateTime, sParkNO);
                            DataTable dtModel = DataModel(listLab, sUserName, sPersonName, sBandTime, sDateTime);
                            // InsertData's return value decides the status text: greater than 0
                            // means saved.
                            int id = bll.InsertData(dtModel);
                            if (id > 0)
                            {
                                LblDisplay.Text = "增加一条新换班纪录";
                            }
                            else
                            {
                                LblDisplay.Text = "新换班纪录添加失败";
                            }
                            //添加记录到云平台
                            if (Model.PubVal.bCloudPark)
                            {
                                // The cloud record copies the first row of dtModel column by
                                // column, converting each value from its string form.
                                Model.WorkHandover workModel = new Model.WorkHandover
                                {
                                    GoPersonName = sUserName,
                                    ToPersonName = sPersonName,
                                    ReceivedMoney = Convert.ToDecimal(dtModel.Rows[0]["StopShiSF"].ToString()),
                                    PayableMoney = Convert.ToDecimal(dtModel.Rows[0]["StopYingSF"].ToString()),
                                    PutDateTime = DateTime.Now,
                                    ACarReceiptMoney = Convert.ToDecimal(dtModel.Rows[0]["ATypeSF"].ToString()),
                                    BCarReceiptMoney = Convert.ToDecimal(dtModel.Rows[0]["BTypeSF"].ToString()),
                                    CCarReceiptMoney = Convert.ToDecimal(dtModel.Rows[0]["CTypeSF"].ToString()),
                                    DCarReceiptMoney = Convert.ToDecimal(dtModel.Rows[0]["DTypeSF"].ToString()),
                                    FreeCarCount = Convert.ToInt32(dtModel.Rows[0]["InFreeCarNum"].ToString()),
                                    IntoFreeCarCount = Convert.ToInt32(dtModel.Rows[0]["OutFreeCarNum"].ToString()),
                                    HandOpenGateCount = Convert.ToInt32(dtModel.Rows[0]["ShouGOpen"].ToString()),
                                    InAllCount = Convert.ToInt32(dtModel.Rows[0]["InCount"].ToString()),
                                    OutAllCount = Convert.ToInt32(dtModel.Rows[0]["OutCount"].ToString()),
                                    InTempCarCount = Convert.ToInt32(dtModel.Rows[0]["InTemp"].ToString()),
                                    OutTempCarCount = Convert.ToInt32(dtModel.Rows[0]["OutTemp"].ToString()),
                                    StoreCarDeductMoney = Convert.ToDecimal(dtModel.Rows[0]["ValueCardDeduct"].ToString()),
                                    WorkStartTime = Convert.ToDateTime(dtModel.Rows[0]["GoTime"].ToString()),
                                    WorkEndTime = Convert.ToDateTime(dtModel.Rows[0]["AfterTime"].ToString()),
                                    ChargeCarCount = Convert.ToInt32(dtModel.Rows[0]["SFCarNum"].ToString()),
                                    OutACarCount = Convert.ToInt32(dtModel.Rows[0]["ATypeCarNum"].ToString()),
                                    OutBCarCount = Convert.ToInt32(dtModel.Rows[0]["BTypeCarNum"].ToString()),
                                    OutCCarCount = Convert.ToInt32(dtModel.Rows[0]["CTypeCarNum"].ToString()),
                                    OutDCarCount = Convert.ToInt32(dtModel.Rows[0]["DTypeCarNum"].ToString()),
                                    SoftOpenGateCount = Convert.ToInt32(dtModel.Rows[0]["RenGOpen"].ToString()),
                                };                                                              
                                int iRes = bll.AddCloudWorkHandoverRecord(workModel);

                            }
                        }
                        //车牌对接
                        if (Model.PubVal.bCPHDJ)
                        {
                            // Enables buttonX3 only when plate docking (bCPHDJ) is on.
                            buttonX3.Enabled = true;
                        }
                        else
                        {
                            buttonX3.Enabled = false;
                        }
                        label1.Focus();
                    }
                    else
                    {
                        // The return skips the clearing below, so the panel stays open for a
                        // retry.
                        MessageBox.Show("操作员或者密码输入不正确！", UI.Language.LanguageXML.GetName("CR/Prompt"));
                        label1.Focus();
                        return;
                    }
                }
                else
                {
                    label1.Focus();
                    LblDisplay.Text = "同一个操作员不用换班！";
                }
                // Clears the password and card and hides the panel, after a completed change and
                // after the same-operator message alike.
                txtPassWord.Text = "";
                lblUserName.Text = "";
                panel1.Hide();
            }
            catch (Exception ex)
            {
                LblDisplay.Text = ex.Message + "(" + btnLogin.Text + ")";
                log.Add("在线监控:btnLogin_Click", ex.Message + "\r\n" + ex.StackTrace);
            }
        }
        /// <summary>
        /// 自动打印
        /// </summary>
        private void AutoPrint()
        {
            // Builds the handover slip as text in richTextBox1 and sends it to printDocument1.
            // Print raises PrintPage, which draws the box contents. It reads Model.PubVal's
            // current user, so it must run before the user is switched.
            try
            {
                richTextBox1.Clear();
                // The shift start comes from the work-time labels, in the format written by
                // btnLogin_Click.
                DateTime dtB = Convert.ToDateTime(lblWorkDateTime0.Text + " " + lblWorkDateTime1.Text);
                BLL.CardTypeSetBLL bllModel = new BLL.CardTypeSetBLL();
                DataTable dtModel = bllModel.GetPrint();
                // Title, subtitle and footer come from the first GetPrint row and are printed only
                // when not empty; with no rows, only the middle section prints.
                if (dtModel.Rows.Count > 0)
                {
                    if (dtModel.Rows[0]["Title"].ToString() != "")
                    {
                        richTextBox1.AppendText(dtModel.Rows[0]["Title"].ToString() + "\n");
                    }
                    if (dtModel.Rows[0]["FTitle"].ToString() != "")
                    {
                        richTextBox1.AppendText(dtModel.Rows[0]["FTitle"].ToString() + "\n");
                    }
                }

                // GetPrinCount's list is read at indexes 0 to 8, not in list order: 7 prints
                // before 5 and 6, and 8 prints last.
                List<int> listB = bll.GetPrinCount(dtB);
                richTextBox1.AppendText("-----------------------------------\n");
                richTextBox1.AppendText("操作员编号：" + Model.PubVal.sUserCard + "\n");
                richTextBox1.AppendText("姓    名：" + Model.PubVal.sUserName + "\n");
                richTextBox1.AppendText("接班时间：" + dtB.ToString() + "\n");
                richTextBox1.AppendText("交班时间：" + DateTime.Now.ToString() + "\n");
                richTextBox1.AppendText("场内月租车辆：" + listB[0].ToString() + "\n");
                richTextBox1.AppendText("场内临时车辆：" + listB[1].ToString() + "\n");
                richTextBox1.AppendText("月租车出场数：" + listB[2].ToString() + "\n");
                richTextBox1.AppendText("临时车出场数：" + listB[3].ToString() + "\n");
                richTextBox1.AppendText("免费车出场数：" + listB[4].ToString() + "\n");
                richTextBox1.AppendText("临免车出场数：" + listB[7].ToString() + "\n");
                richTextBox1.AppendText("手动开闸次数：" + listB[5].ToString() + "\n");
                // Indexes 6 and 8 print with two decimals.
                richTextBox1.AppendText("临时车辆收费：" + listB[6].ToString("0.00") + "\n");
                richTextBox1.AppendText("储值车辆收费：" + listB[8].ToString("0.00") + "\n");
                richTextBox1.AppendText("-----------------------------------\n");
                if (dtModel.Rows.Count > 0)
                {
                    if (dtModel.Rows[0]["Footer"].ToString() != "")
                    {
                        richTextBox1.AppendText(dtModel.Rows[0]["Footer"].ToString());
                    }
                }
                // Print raises printDocument1_PrintPage, which draws richTextBox1 through
                // GetPrint.
                printDocument1.Print();
            }
            catch (Exception ex)
            {
                LblDisplay.Text = ex.Message + "(" + btnPrint + ")";
                log.Add("在线监控:btnPrint", ex.Message + "\r\n" + ex.StackTrace);
            }
        }

        /// <summary>
        /// Page handler for printDocument1; the drawing of richTextBox1's text onto the page is
        /// left to GetPrint.
        /// </summary>
        private void printDocument1_PrintPage(object sender,System.Drawing.Printing.PrintPageEventArgs e)
        {
            GetPrint(richTextBox1, e);
        }
        #endregion
    }

}
