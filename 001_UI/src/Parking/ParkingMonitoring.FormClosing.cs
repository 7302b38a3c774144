/*
 * Handles operator actions on the parking monitoring form. It queues typed test plates for
 * recognition, forces camera captures, runs manual entry and exit for vehicles without a plate,
 * sends a plate to a lane LED and paints two group boxes. Lane data comes from
 * Model.PubVal.Channels, indexed by lane number. ImageSavePath fills the Files and FilesJpg
 * fields, which are read right after it and cleared once a dialog closes. The closing handler
 * checks for blocking windows and an optional password, then stops timers and waits for the reader
 * threads. It then stops each lane's camera, runs each camera SDK's global cleanup once,
 * disconnects robots, stops talk and sound, and empties PubVal.LQueue.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using UI.CR;
using System.Data;
using BLL;
using System.Media;
using System.Text;
using UI.Report;
using System.Linq;
namespace UI.Parking
{
    public partial class ParkingMonitoring : FormBase
    {
        //测试牌识
        private void cmdTestCPH1_Click(object sender, EventArgs e)
        {

            // Both test buttons share this handler. Only the button named cmdTestCPH1 maps to lane
            // 0 and its text box; any other sender maps to lane 1 and txtTestCPH2.
            Button btn = (Button)sender;
            string cph = "";
            int iSel = 0;
            if (btn.Name == "cmdTestCPH1")
            {
                iSel = 0;
                cph = txtTestCPH1.Text.ToString().Trim();
            }
            else
            {
                iSel = 1;
                cph = txtTestCPH2.Text.ToString().Trim();
            }

            // A blank or whitespace-only entry returns before any image path is set or anything is
            // queued.
            if (cph == "")
            {
                return;
            }

            // ImageSavePath must run first because the node below copies the Files and FilesJpg
            // fields that it sets.
            ImageSavePath(iSel, 0);

            //只写入队列，等待渲染
            UI.Quene.ModelNode Node = new UI.Quene.ModelNode
            {
                iDzIndex = iSel,
                strFile = Files,
                strFileJpg = FilesJpg,
                strCPH = cph
            };
            // The node is only enqueued here; whatever drains PubVal.LQueue does the recognition
            // work, and the same queue is emptied and logged when the form closes.
            PubVal.LQueue.Enqueue(Node);
        }

        private void label15_MouseDown(object sender, MouseEventArgs e)
        {

            // Ctrl plus right mouse button toggles the global test flag and shows the new state in
            // LblDisplay; any other click does nothing.
            if (Control.ModifierKeys == Keys.Control && e.Button == MouseButtons.Right)
            {
                if (!Model.PubVal.bTest)
                {
                    Model.PubVal.bTest = true;
                    LblDisplay.Text = "开启测试模式";
                }
                else
                {
                    Model.PubVal.bTest = false;
                    LblDisplay.Text = "关闭测试模式";
                }
            }
        }

        private void pictureBox5_DoubleClick(object sender, EventArgs e)
        {
            // The test plate panel can only be shown or hidden while test mode is on, so Ctrl plus
            // right-click on label15 has to come first.
            if (Model.PubVal.bTest)
            {
                pnlTestCPH.Visible = !pnlTestCPH.Visible;
            }

        }

        //手动拍照
        private void btnManual0_Click(object sender, EventArgs e)
        {
            // The call used depends on lane 0's camera type string. A handle above zero means the
            // camera was opened; a zero handle or any other camera type makes the click do
            // nothing.
            if (strArrVideoType[0] == "ZNYKTY5")
            {
                if (m_hLPRClient[0] > 0)
                {
                    CR.VzClientSDK.VzLPRClient_ForceTrigger(m_hLPRClient[0]);
                }
            }
            else if (strArrVideoType[0] == "ZNYKTY6")
            {
                if (m_ZNYKTY6[0] > 0)
                {
                    CR.ZNYKTY6.SzLPRClient_ForceTrigger(m_ZNYKTY6[0]);
                }
            }

            // Focus goes back to label1 whether or not a capture was triggered.
            label1.Focus();
        }

        /// <summary>
        /// Same logic as btnManual0_Click, for lane 1's type string and handles.
        /// </summary>
        private void btnManual1_Click(object sender, EventArgs e)
        {
            if (strArrVideoType[1] == "ZNYKTY5")
            {
                if (m_hLPRClient[1] > 0)
                {
                    CR.VzClientSDK.VzLPRClient_ForceTrigger(m_hLPRClient[1]);
                }
            }
            else if (strArrVideoType[1] == "ZNYKTY6")
            {
                if (m_ZNYKTY6[1] > 0)
                {
                    CR.ZNYKTY6.SzLPRClient_ForceTrigger(m_ZNYKTY6[1]);
                }
            }
            label1.Focus();
        }

        /// <summary>
        /// Same logic as btnManual0_Click, for lane 2's type string and handles.
        /// </summary>
        private void btnManual2_Click(object sender, EventArgs e)
        {

            if (strArrVideoType[2] == "ZNYKTY5")
            {
                if (m_hLPRClient[2] > 0)
                {
                    CR.VzClientSDK.VzLPRClient_ForceTrigger(m_hLPRClient[2]);
                }
            }
            else if (strArrVideoType[2] == "ZNYKTY6")
            {
                if (m_ZNYKTY6[2] > 0)
                {
                    CR.ZNYKTY6.SzLPRClient_ForceTrigger(m_ZNYKTY6[2]);
                }
            }
            label1.Focus();
        }

        /// <summary>
        /// Same logic as btnManual0_Click, for lane 3's type string and handles.
        /// </summary>
        private void btnManual3_Click(object sender, EventArgs e)
        {
            if (strArrVideoType[3] == "ZNYKTY5")
            {
                if (m_hLPRClient[3] > 0)
                {
                    CR.VzClientSDK.VzLPRClient_ForceTrigger(m_hLPRClient[3]);
                }
            }
            else if (strArrVideoType[3] == "ZNYKTY6")
            {
                if (m_ZNYKTY6[3] > 0)
                {
                    CR.ZNYKTY6.SzLPRClient_ForceTrigger(m_ZNYKTY6[3]);
                }
            }
            label1.Focus();
        }


        //无牌车入场
        private void btnNoInCPH_Click(object sender, EventArgs e)
        {

            // The combo is rebuilt on every click so lane names from an earlier click are not
            // listed twice.
            comboBox1.Items.Clear();
            comboBox1.Text = "";

            int iSel = 0;
            int iCount = 0;
            // Lanes with iInOut 0 are the entry lanes here. The loop counts them, lists their
            // names and keeps the index of the last one found in iSel.
            for (int i = 0; i < Model.PubVal.iChannelCount; i++)
            {
                if (Model.PubVal.Channels[i].iInOut == 0)
                {
                    iCount++;
                    iSel = i;
                    comboBox1.Items.Add(Model.PubVal.Channels[i].sInOutName);
                }
            }

            // With two or more entry lanes the combo is shown and comboBox1_SelectedIndexChanged
            // does the work. With exactly one, that lane is handled at once, and with none the
            // click does nothing. For example, entry lanes 0 and 2 give iCount 2, so the combo is
            // shown.
            if (iCount > 1)
            {
                comboBox1.Visible = true;
            }
            else if (iCount == 1)
            {
                #region 无牌车入场
                // 拍照
                ImageSavePath(iSel, 0);
                // ImageSavePath sets the Files and FilesJpg paths that the watermark call and the
                // dialog below read.
                Mycaptureconvert(iSel, 0);
                // The watermark is only added when iCarPosLed is 0.
                if (Model.PubVal.iCarPosLed == 0)
                {
                    CR.CR.AddShuiYin(Files, FilesJpg, Model.PubVal.Channels[iSel].sInOutName, CR.CR.GetAutoCPHCardNO(Model.PubVal.Channels[iSel].iCtrlID), "无牌车", i);
                }

                // The remaining space count is parsed from lblRemainCar's text, so a non-numeric
                // label makes Convert.ToInt32 throw FormatException.
                ParkingInNOCPH f = new ParkingInNOCPH(FilesJpg, iSel, Convert.ToInt32(lblRemainCar.Text), RefreshInOut, iRobotHandle[iSel]);
                // ShowDialog blocks until the entry dialog closes; the form is then disposed and
                // the shared image paths are cleared so the next capture starts empty.
                f.ShowDialog();
                f.Dispose();
                label1.Focus();
                Files = "";
                FilesJpg = "";
                #endregion
            }
        }
        //无牌车出场
        private void btnNoOutCPH_Click(object sender, EventArgs e)
        {
            // Mirrors btnNoInCPH_Click, but lists the exit lanes (iInOut 1) in comboBox3.
            comboBox3.Items.Clear();
            comboBox3.Text = "";

            int iSel = 0;
            int iCount = 0;
            for (int i = 0; i < Model.PubVal.iChannelCount; i++)
            {
                if (Model.PubVal.Channels[i].iInOut == 1)
                {
                    iCount++;
                    iSel = i;
                    comboBox3.Items.Add(Model.PubVal.Channels[i].sInOutName);
                }
            }

            // Two or more exit lanes defer to comboBox3_SelectedIndexChanged, one lane is
            // processed now, and none leaves the click without effect.
            if (iCount > 1)
            {
                comboBox3.Visible = true;
            }
            else if (iCount == 1)
            {
                #region  无牌车离场
                // 拍照
                ImageSavePath(iSel, 0);
                Mycaptureconvert(iSel, 0);
                if (Model.PubVal.iCarPosLed == 0)
                {
                    CR.CR.AddShuiYin(Files, FilesJpg, Model.PubVal.Channels[iSel].sInOutName, CR.CR.GetAutoCPHCardNO(Model.PubVal.Channels[iSel].iCtrlID), "无牌车", i);
                }

                // Unlike the entry dialog, the exit dialog takes no remaining count; it receives
                // the shared channel machine TCP server and client list from CR.PubVal instead.
                ParkingOutNoCPH f = new ParkingOutNoCPH(FilesJpg, iSel, RefreshInOut,CR.PubVal.ChannelMachineTcpServer,CR.PubVal.ChannelMachineClients, iRobotHandle[iSel]);
                f.ShowDialog();
                f.Dispose();
                label1.Focus();
                Files = "";
                FilesJpg = "";
                #endregion
            }
        }


        /// <summary>
        /// The lane is matched by its display name. If two lanes share a name, each of them gets
        /// its own capture and dialog in turn.
        /// </summary>
        private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {

            for (int i = 0; i < Model.PubVal.iChannelCount; i++)
            {
                if (Model.PubVal.Channels[i].sInOutName == comboBox1.Text)
                {
                    #region 无牌车入场
                    // 拍照
                    ImageSavePath(i, 0);
                    Mycaptureconvert(i, 0);
                    if (Model.PubVal.iCarPosLed == 0)
                    {
                        CR.CR.AddShuiYin(Files, FilesJpg, Model.PubVal.Channels[i].sInOutName, CR.CR.GetAutoCPHCardNO(Model.PubVal.Channels[i].iCtrlID), "无牌车", i);
                    }

                    ParkingInNOCPH f = new ParkingInNOCPH(FilesJpg, i, Convert.ToInt32(lblRemainCar.Text), RefreshInOut, iRobotHandle[i]);
                    f.ShowDialog();
                    f.Dispose();
                    label1.Focus();
                    Files = "";
                    FilesJpg = "";
                    // The combo is hidden only after the dialog closes, and a new click on the
                    // entry button lists it again.
                    comboBox1.Visible = false;
                    #endregion
                }
            }
        }

        /// <summary>
        /// Exit-side twin of comboBox1_SelectedIndexChanged: it matches the name chosen in
        /// comboBox3 and opens ParkingOutNoCPH for that lane.
        /// </summary>
        private void comboBox3_SelectedIndexChanged(object sender, EventArgs e)
        {
            for (int i = 0; i < Model.PubVal.iChannelCount; i++)
            {
                if (Model.PubVal.Channels[i].sInOutName == comboBox3.Text)
                {
                    #region  无牌车离场
                    // 拍照
                    ImageSavePath(i, 0);
                    Mycaptureconvert(i, 0);
                    if (Model.PubVal.iCarPosLed == 0)
                    {
                        CR.CR.AddShuiYin(Files, FilesJpg, Model.PubVal.Channels[i].sInOutName, CR.CR.GetAutoCPHCardNO(Model.PubVal.Channels[i].iCtrlID), "无牌车", i);
                    }


                    ParkingOutNoCPH f = new ParkingOutNoCPH(FilesJpg, i, RefreshInOut, CR.PubVal.ChannelMachineTcpServer, CR.PubVal.ChannelMachineClients, iRobotHandle[i]);
                    f.ShowDialog();
                    f.Dispose();
                    label1.Focus();
                    Files = "";
                    FilesJpg = "";
                    comboBox3.Visible = false;
                    #endregion
                }
            }
        }


        /// <summary>
        /// Every lane whose name equals the chosen text hides the combo and is passed to DZNOShiBie
        /// with its lane index.
        /// </summary>
        private void cmbCarIn_SelectedIndexChanged(object sender, EventArgs e)
        {
            //变更车道选择（临时车）
            for (int i = 0; i < Model.PubVal.iChannelCount; i++)
            {
                if (Model.PubVal.Channels[i].sInOutName == cmbCarIn.Text)
                {
                    cmbCarIn.Visible = false;
                    //无牌识别
                    DZNOShiBie(i);
                }
            }
        }

        /// <summary>
        /// Same as cmbCarIn_SelectedIndexChanged, driven by cmbCarOut's text.
        /// </summary>
        private void cmbCarOut_SelectedIndexChanged(object sender, EventArgs e)
        {
            //变更车道选择（临时车）
            for (int i = 0; i < Model.PubVal.iChannelCount; i++)
            {
                if (Model.PubVal.Channels[i].sInOutName == cmbCarOut.Text)
                {
                    cmbCarOut.Visible = false;
                    //无牌识别
                    DZNOShiBie(i);
                }
            }
        }



        #region control  车牌显示控制
        /// <summary>
        /// 发送车牌号到LED
        /// </summary>
        /// <param name="sCPH">车牌号字符串</param>
        /// <param name="iModulus">通道标号</param>
        private void CtrlLedShowCPH(string sCPH, int iModulus)
        {

            // The plate text is sent to the LED of lane iModulus. The lane's iXieYi value picks
            // the path: 1 goes through SedBll, 0 goes through the axznykt_1 control, and any other
            // value sends nothing.
            string c = sCPH.ToString();
            // The plate is encoded in GB2312 (myEncoding) and sent as hex with
            // two digits per byte, for example "A1" becomes "4131".
            byte[] byStr = myEncoding.GetBytes(c);

            // Built by string concatenation, so an empty plate gives an empty hex string and a
            // zero-length message.
            string strHex = string.Empty;
            if (byStr != null)
            {
                for (int i = 0; i < byStr.Length; i++)
                {
                    strHex += byStr[i].ToString("X2");
                }
            }

            #region 通道和控制器id赋值
            byte B_CONTROLID;
            int iCtrlID;

            // Controller IDs above 127 are shifted down by 127 and paired with control byte 0x45;
            // lower IDs keep their value and use 0x3D. For example, ID 130 becomes 3 with 0x45,
            // and ID 100 stays 100 with 0x3D.
            iCtrlID = Model.PubVal.Channels[iModulus].iCtrlID;
            // The SedBll instance is built from the lane IP and ports 1007 and 1005 before the
            // protocol check, so it exists on both paths.
            SYBEVAN.SedBll bll = new SYBEVAN.SedBll(Model.PubVal.Channels[iModulus].sIP, 1007, 1005);
            if (iCtrlID > 127)
            {
                iCtrlID = iCtrlID - 127;
                B_CONTROLID = 0x45;
            }
            else
            {
                B_CONTROLID = 0x3D;
            }

            #endregion
            // On protocol 1 the shifted ID and chosen control byte go to SedBll together with
            // command byte 0x9F and the hex payload.
            if (Model.PubVal.Channels[iModulus].iXieYi == 1)
            {


                string aa = bll.CtrlLedShow(Convert.ToByte(iCtrlID), B_CONTROLID, 0x9F, strHex, Model.PubVal.Channels[iModulus].iXieYi);



            }
            else if (Model.PubVal.Channels[iModulus].iXieYi == 0)
            {
                // Convert.ToInt16 takes the possibly shifted controller ID, and the by-ref values
                // are handed to the ActiveX control's send method.
                short intCtrlID = Convert.ToInt16(iCtrlID);
                short intLs = 0x9F;
                short intControlID = 0x3D;
                // The frame is the byte count as two hex digits, then the payload hex, then the
                // value CR.CR.YHXY computes over that hex. intMsgLength is the byte count plus 3.
                // For example, "A1" gives 2 bytes, a frame of "02" + "4131" + check, and a length
                // of 5.
                short intMsgLength = Convert.ToInt16(byStr.Length + 3);
                string strMsg = Convert.ToInt32(byStr.Length).ToString("X2") + strHex + CR.CR.YHXY(strHex).ToString("X2");
                string strResult = axznykt_1.LoadLsNoX2010znykt_(ref intCtrlID, ref intControlID, ref intLs, intMsgLength, ref strMsg);
            }
        }
        #endregion
        #region Form 关闭事件
        /// <summary>
        /// When IsExecuteComplete is false the handler returns at once without setting e.Cancel,
        /// and the finally block still sets the flag back to true.
        /// </summary>
        private unsafe void ParkingMonitoring_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                if (!IsExecuteComplete) return;
                #region 基础验证
                //提示  存在未关闭的确认窗口或收费窗口，请处理完后再执行退出在线监控操作！
                foreach (Form frm in Application.OpenForms)
                {
                    // Closing is cancelled while any form named ParKingTempCPH, ParkingChargeForm
                    // or ParkingMthCPH is open, and LblDisplay tells the operator why.
                    if (frm.Name == "ParKingTempCPH" || frm.Name == "ParkingChargeForm" || frm.Name == "ParkingMthCPH")
                    {
                        LblDisplay.Text = "存在未关闭的确认窗口或收费窗口，请处理完后再执行退出在线监控操作！";
                        e.Cancel = true;
                        return;

                    }
                }
                // A positive iExitOnlineByPwd makes closing a two-step process. The first attempt
                // turns panel1 into a password prompt and cancels. A later attempt, with panel1
                // already visible, checks the typed password.
                if (Model.PubVal.iExitOnlineByPwd > 0)
                {
                    if (!panel1.Visible)//第一次输入密码
                    {

                        panel1.Visible = true; panel1.Show();
                        label27.Text = "输入密码:";//比如：管理员密码
                        btnGiveUp.Text = "确  认";
                        label13.Visible = false;
                        cmbUserNO.Visible = false;
                        btnLogin.Visible = false;
                        label31.Visible = false;
                        lblUserName.Visible = false;
                        btnPrint.Visible = false;
                        btnChangeLogin.Enabled = false;
                        // The prompt background follows the skin: skin 0 prefers ConfirmExit.jpg
                        // under the app folder and falls back to the embedded resource, skin 2
                        // uses the black resource, and any other skin uses the DeepBlue one.
                        if (CR.PubVal.iSkin == 0)
                        {
                            if (System.IO.File.Exists(PubVal.sAppPath + "\\UIcar\\images\\ConfirmExit.jpg"))
                            {
                                panel1.BackgroundImage = Image.FromFile(PubVal.sAppPath + "\\UIcar\\images\\ConfirmExit.jpg");

                            }
                            else
                            {
                                panel1.BackgroundImage = UI.Properties.Resources.确认退出;

                            }

                        }
                        else if (CR.PubVal.iSkin == 2)
                        {
                            panel1.BackgroundImage = UI.Properties.Resources.确认退出black;

                        }
                        else
                        {
                            panel1.BackgroundImage = UI.Properties.Resources.确认退出DeepBlue;

                        }
                        // Cancelling here keeps the form open so the operator can type the
                        // password before closing is tried again.
                        e.Cancel = true;
                        return;
                    }
                    else
                    {

                        //比较密码是否一致  走内控
                        if (Model.PubVal.iExitOnlineByPwd == 1)
                        {
                            // Both branches compare the MD5 form produced by SYBEVAN.CR.UserMd5,
                            // because stored passwords are kept in that form and not as plain
                            // text.
                            string userNo = Model.PubVal.sUserCard;
                            // In mode 1 the current user's card number and the hashed input go to
                            // LeveGroupBLL.GetLogin, and any returned row counts as a match.
                            string pwd = SYBEVAN.CR.UserMd5(txtPassWord.Text.Trim().ToString());
                            LeveGroupBLL llg = new LeveGroupBLL();
                            DataTable dt1 = llg.GetLogin(userNo, pwd);
                            if (dt1.Rows.Count > 0)
                            {


                            }
                            else
                            {
                                //验证管理员密码失败
                                MessageBox.Show("输入密码错误！", "提示");
                                e.Cancel = true;
                                return;
                            }
                        }
                        else
                        {
                            // In other modes the stored value is the first column of the first row
                            // from SelectParingPassWord; with no rows spwd stays empty.
                            string spwd = "";
                            DataTable ddls = bll.SelectParingPassWord();
                            if (ddls.Rows.Count > 0)
                            {
                                spwd = ddls.Rows[0][0].ToString();
                            }
                            else
                            {
                                spwd = "";
                            }
                            string pwd = SYBEVAN.CR.UserMd5(txtPassWord.Text.Trim().ToString());
                            if (pwd == spwd)
                            {

                            }
                            else
                            {

                                MessageBox.Show("输入密码错误！", "提示");
                                e.Cancel = true;
                                return;
                            }
                        }

                    }
                }
                #endregion

                //执行退出前的操作

                isClosingForm = true;//程序关闭中！
                // From here on the form is committed to closing. bExit is set and both timers are
                // stopped before the wait for the reader threads.
                bExit = true;
                TmrSEC.Enabled = false;
                timer1.Enabled = false;
                //退耗资料问题，未关闭camera视频窗口，导致异常退出
                this.Cursor = Cursors.WaitCursor;
                // The loop waits until both reader threads have set their exit flags. DoEvents
                // keeps the message loop running, and with no timeout the close waits as long as
                // either flag stays false.
                while (!bThreadReadExitOK || !bThreadReadTimer3ExitOK)
                {
                    Application.DoEvents(); Thread.Sleep(100);
                }

                //允许（串口参数窗口）打开串口
                axznykt_1.CloseCom_();

                Model.PubVal.Quit_Flag = false;

                //退出时关闭语音控制器串口
                if (usbHid != null && usbHid.deviceOpened)
                {
                    usbHid.CloseDevice();
                }

                #region 停止视频
                // b_Flag is indexed by camera type number and records which SDKs had a device
                // stopped, so each global cleanup below runs at most once. Types 11 and 14 share
                // slot 14, and types 5 and 15 share slot 5.
                bool[] b_Flag = new bool[100];
                for (int i = 0; i < Model.PubVal.iChannelCount; i++)
                {
                    // Only lanes whose name appears in one of the four display labels are stopped.
                    // A lane's plate camera handles sit at index i, and its face camera handles at
                    // i + 4.
                    for (int j = 0; j < 4; j++)
                    {
                        if (Lbl_ChannelList[j].Text == Model.PubVal.Channels[i].sInOutName)
                        {

                            // The lane's sCarVideo text is parsed to an integer video ID; the
                            // first row's VideoType picks the stop calls, and an unmatched type
                            // stops nothing.
                            DataTable dt = bll.SelectVideo(Convert.ToInt32(Model.PubVal.Channels[i].sCarVideo));
                            if (dt.Rows.Count > 0)
                            {
                                #region 关闭车牌视频
                                if (dt.Rows[0]["VideoType"].ToString() == "ZNYKT2")
                                {

                                    DHClient.DHStopRealPlay(pRealPlayHandle[i]);

                                }
                                else if (dt.Rows[0]["VideoType"].ToString() == "ZNYKT3")
                                {

                                    CHCNetSDK.NET_DVR_StopRealPlay(m_lRealHandle[i]);
                                    b_Flag[3] = true;
                                }
                                else if (dt.Rows[0]["VideoType"].ToString() == "ZNYKTY4")
                                {

                                    CHCNetSDK.NET_DVR_StopRealPlay(m_lRealHandle[i]);
                                    b_Flag[4] = true;

                                }
                                else if (dt.Rows[0]["VideoType"].ToString() == "ZNYKTY5" || dt.Rows[0]["VideoType"].ToString() == "ZNYKTY15")
                                {

                                    // For these types the client handle is zeroed first, the play
                                    // handle is stopped, and CancelOfflineCheck is called only
                                    // when bOut485 is set.
                                    m_hLPRClient[i] = 0;
                                    CR.VzClientSDK.VzLPRClient_StopRealPlay(m_hLPRPlay[i]);
                                    if (Model.PubVal.bOut485)
                                        CR.VzClientSDK.VzLPRClient_CancelOfflineCheck(m_hLPRClient[i]);
                                    b_Flag[5] = true;

                                }
                                else if (dt.Rows[0]["VideoType"].ToString() == "ZNYKTY10")
                                {
                                    DHClient.DHStopLoadPic(pCallBack[i]);
                                    DHClient.DHStopRealPlay(pRealPlayHandle[i]);
                                    b_Flag[10] = true;
                                }
                                else if (dt.Rows[0]["VideoType"].ToString() == "ZNYKTY8")
                                {
                                    v_Talk[i].CloseDevice();
                                    b_Flag[8] = true;
                                }
                                else if (dt.Rows[0]["VideoType"].ToString() == "ZNYKTY14" || dt.Rows[0]["VideoType"].ToString() == "ZNYKTY11")
                                {
                                    m_hLPRClient[i] = 0;
                                    MyClass.Net_StopVideo(nCamId[i]);

                                    MyClass.Net_DisConnCamera(nCamId[i]);

                                    b_Flag[14] = true;
                                }
                                else if (dt.Rows[0]["VideoType"].ToString() == "ZNYKTY6")
                                {
                                    // The ZNYKTY6 client is stopped only if its handle is above
                                    // zero; the handle is then reset so it will not be stopped
                                    // twice.
                                    if (m_ZNYKTY6[i] > 0)
                                    {
                                        ZNYKTY6.SzLPRClient_Stop(m_ZNYKTY6[i]);
                                        m_ZNYKTY6[i] = 0;
                                    }
                                    b_Flag[6] = true;
                                }
                                else if (dt.Rows[0]["VideoType"].ToString() == "ZNYKTY13")
                                {
                                    // The ICE handle is closed and set to IntPtr.Zero, and the SDK
                                    // is shut down later through ICE_IPCSDK_Fini.
                                    ZNYKTY13.ICE_IPCSDK_Close(pUid[i]);
                                    pUid[i] = IntPtr.Zero;
                                    b_Flag[13] = true;
                                }
                                #endregion

                            }
                            //关闭人脸视频
                            if (Model.PubVal.iPersonVideo == 1)
                            {
                                // Face cameras are only handled when iPersonVideo is 1. For
                                // example, lane 1's face camera uses handle index 5.
                                DataTable dt1 = bll.SelectVideo(Convert.ToInt32(Model.PubVal.Channels[i].sPersonVideo));
                                if (dt1.Rows.Count > 0)
                                {
                                    #region 关闭车牌视频

                                    if (dt1.Rows[0]["VideoType"].ToString() == "ZNYKT2")
                                    {

                                        DHClient.DHStopRealPlay(pRealPlayHandle[i + 4]);

                                    }
                                    else if (dt1.Rows[0]["VideoType"].ToString() == "ZNYKT3")
                                    {

                                        CHCNetSDK.NET_DVR_StopRealPlay(m_lRealHandle[i + 4]);
                                        b_Flag[3] = true;
                                    }
                                    else if (dt1.Rows[0]["VideoType"].ToString() == "ZNYKTY4")
                                    {

                                        CHCNetSDK.NET_DVR_StopRealPlay(m_lRealHandle[i + 4]);
                                        b_Flag[4] = true;
                                    }
                                    else if (dt1.Rows[0]["VideoType"].ToString() == "ZNYKTY5" || dt1.Rows[0]["VideoType"].ToString() == "ZNYKTY15")
                                    {

                                        m_hLPRClient[i + 4] = 0;
                                        CR.VzClientSDK.VzLPRClient_StopRealPlay(m_hLPRPlay[i + 4]);
                                        if (Model.PubVal.bOut485)
                                            CR.VzClientSDK.VzLPRClient_CancelOfflineCheck(m_hLPRClient[i + 4]);
                                        b_Flag[5] = true;

                                    }
                                    else if (dt1.Rows[0]["VideoType"].ToString() == "ZNYKTY10")
                                    {
                                        DHClient.DHStopLoadPic(pCallBack[i + 4]);
                                        DHClient.DHStopRealPlay(pRealPlayHandle[i + 4]);
                                        b_Flag[10] = true;
                                    }
                                    else if (dt1.Rows[0]["VideoType"].ToString() == "ZNYKTY8")
                                    {
                                        v_Talk[i + 4].CloseDevice();
                                        b_Flag[8] = true;
                                    }
                                    else if (dt1.Rows[0]["VideoType"].ToString() == "ZNYKTY14" || dt1.Rows[0]["VideoType"].ToString() == "ZNYKTY11")
                                    {
                                        m_hLPRClient[i + 4] = 0;
                                        MyClass.Net_StopVideo(nCamId[i + 4]);

                                        MyClass.Net_DisConnCamera(nCamId[i + 4]);

                                        b_Flag[14] = true;
                                    }
                                    else if (dt1.Rows[0]["VideoType"].ToString() == "ZNYKTY6")
                                    {
                                        if (m_ZNYKTY6[i + 4] > 0)
                                        {
                                            ZNYKTY6.SzLPRClient_Stop(m_ZNYKTY6[i + 4]);
                                        }
                                        b_Flag[6] = true;

                                    }
                                    else if (dt1.Rows[0]["VideoType"].ToString() == "ZNYKTY13")
                                    {
                                        ZNYKTY13.ICE_IPCSDK_Close(pUid[i + 4]);
                                        pUid[i + 4] = IntPtr.Zero;
                                        b_Flag[13] = true;
                                    }

                                    #endregion

                                }
                            }
                        }
                    }

                }

                // The per-SDK cleanups run only after every device has been stopped. For example,
                // a ZNYKTY3 or ZNYKTY4 device triggers one NET_DVR_Cleanup call.
                if (b_Flag[14])
                {
                    MyClass.Net_UNinit();
                }
                if (b_Flag[3] || b_Flag[4])
                {
                    CHCNetSDK.NET_DVR_Cleanup();
                }
                if (b_Flag[5])
                {
                    CR.VzClientSDK.VzLPRClient_Cleanup();
                }
                if (b_Flag[6])
                {
                    ZNYKTY6.SzLPRClient_Cleanup();
                }
                if (b_Flag[10])
                    DHClient.DHCleanup();
                if (b_Flag[13])
                {
                    ZNYKTY13.ICE_IPCSDK_Fini();
                }
                // The alert form, if one was created, is closed along with the monitor.
                if (m_AlertOnLoad != null)
                    m_AlertOnLoad.Close();


                #region 关闭机器人
                // Robot grid rows with a handle above zero are mapped to a lane by RobotIP.
                // Disconnect is tried up to five times and stops early when it returns 1, the last
                // result is logged and the lane's robot handle is reset to 0.
                if (Model.PubVal.IsEnableRobot)
                {
                    var channel = Model.PubVal.Channels.ToList();
                    for (int i = 0; i < dgRobotDeviceInfo.Rows.Count; i++)
                    {

                        if (!string.IsNullOrEmpty(dgRobotDeviceInfo.Rows[i].Cells["handle"].Value.ToString()) && Convert.ToInt32(dgRobotDeviceInfo.Rows[i].Cells["handle"].Value.ToString()) > 0)//已连接
                        {
                            int index = channel.FindIndex(m1 => m1.RobotIP == Convert.ToString(dgRobotDeviceInfo.Rows[i].Cells["RobotIP"].Value));
                            if (iRobotHandle[index] > 0)
                            {
                                int res = 0;
                                //执行5次断开
                                for (int m = 0; m < 5; m++)
                                {
                                    //断开机器人连接，最后以返回值为：1时，跳出循环。
                                    res = UI.CR.Robot.VZClientSDK.SzLPRClient_ConnectRobotStop(Convert.ToInt32(dgRobotDeviceInfo.Rows[i].Cells["handle"].Value.ToString()));
                                    if (res == 1)
                                    {
                                        break;
                                    }
                                }

                                //记录断开结果
                                LogManagement.WriteToFile(string.Format("机器人设备断开连接执行返回信息[{0}]，机器人连接句柄：[{1}],IP地址：{2}", res, iRobotHandle[index], channel[index].RobotIP), LogLevel.Debug);
                                //断开后，将该通道的句柄重置为
                                iRobotHandle[index] = 0;
                            }
                        }
                    }
                    //关闭机器人端程序软件
                    UI.CR.Robot.VZClientSDK.SzLPRClient_SDKEnd();//窗口关闭前调用     无参数，无返回值
                    LogManagement.WriteToFile("机器人SDK全局资源释放方法已经调用！", LogLevel.Debug);

                }
                #endregion


                #region  关闭对讲资源

                // A return of 0 from Lc_Talk_Stop counts as success and clears fTalkID; any other
                // code is written to the text log.
                int nRetVal = LCTalkDll.LCTalkThrDll.Lc_Talk_Stop(pTalkParam);

                if (nRetVal == 0)
                {

                    CR.CR.WriteToTxtFile("Lc_Talk_Stop(): Success.");
                    fTalkID = 0;


                }
                else
                {
                    CR.CR.WriteToTxtFile("Lc_Talk_Stop(): Failure, errcode = " + nRetVal);

                }


                nRetVal = LCTalkDll.LCTalkThrDll.Lc_Listen_Stop();

                // The sound flag is cleared before PlaySoundFile is called with null, so playback
                // is stopped only once.
                if (fPlaySoundFlag == true)
                {
                    //发送关闭声音信号
                    fPlaySoundFlag = false;
                    PlaySoundFile(null, false, false);


                }

                // Recognition nodes still waiting in the shared queue are removed, and each one is
                // logged as JSON so nothing is processed after the form is gone.
                while (PubVal.LQueue.TryDequeue(out UI.Quene.ModelNode Node))
                {
                    LogManagement.WriteToFile("关闭在线监控窗口,移除缓存车牌识别数据：" + Newtonsoft.Json.JsonConvert.SerializeObject(Node), LogLevel.Info);
                }

                #endregion

                this.Cursor = Cursors.Default;
                #endregion

            }
            catch (Exception ex)
            {
                // An exception is logged through OptLogBLL and not rethrown, e.Cancel keeps its
                // current value, and the cursor is restored here because the normal reset is
                // skipped.
                this.Cursor = Cursors.Default;
                OptLogBLL.Instance.Add("在线监控:ParkingMonitoring_FormClosing", ex.Message + "\r\n" + ex.StackTrace);
            }
            finally
            {
                IsExecuteComplete = true;
            }
        }


        #endregion

        #region market方法
        /// <summary>
        /// The box is repainted by hand. The caption is drawn at (10, 1), then a border line at y 7
        /// leaves a gap from x 8 to the caption width plus 8, so the line does not cross the text.
        /// </summary>
        private void groupBox3_Paint(object sender, PaintEventArgs e)
        {
            try
            {
                e.Graphics.Clear(this.groupBox3.BackColor);
                e.Graphics.DrawString(this.groupBox3.Text, this.groupBox3.Font, Brushes.Black, 10, 1);

                Pen blackPen = new Pen(Color.FromArgb(200, 207, 215));
                e.Graphics.DrawLine(blackPen, 1, 7, 8, 7);
                e.Graphics.DrawLine(blackPen, e.Graphics.MeasureString(this.groupBox3.Text, this.groupBox3.Font).Width + 8, 7, this.groupBox3.Width - 2, 7);
                e.Graphics.DrawLine(blackPen, 1, 7, 1, this.groupBox3.Height - 2);
                e.Graphics.DrawLine(blackPen, 1, this.groupBox3.Height - 2, this.groupBox3.Width - 2, this.groupBox3.Height - 2);
                e.Graphics.DrawLine(blackPen, this.groupBox3.Width - 2, 7, this.groupBox3.Width - 2, this.groupBox3.Height - 2);
            }
            catch (Exception ex)
            {
                LogManagement.WriteToFile("groupBox3_Paint 方法执行错误", LogLevel.Error, ex);

            }
        }

        /// <summary>
        /// Same drawing as groupBox3_Paint, applied to groupBox1; a drawing error is logged instead
        /// of being thrown.
        /// </summary>
        private void groupBox1_Paint(object sender, PaintEventArgs e)
        {
            try
            {
                e.Graphics.Clear(this.groupBox1.BackColor);
                e.Graphics.DrawString(this.groupBox1.Text, this.groupBox1.Font, Brushes.Black, 10, 1);

                Pen blackPen = new Pen(Color.FromArgb(200, 207, 215));
                e.Graphics.DrawLine(blackPen, 1, 7, 8, 7);
                e.Graphics.DrawLine(blackPen, e.Graphics.MeasureString(this.groupBox1.Text, this.groupBox1.Font).Width + 8, 7, this.groupBox1.Width - 2, 7);
                e.Graphics.DrawLine(blackPen, 1, 7, 1, this.groupBox1.Height - 2);
                e.Graphics.DrawLine(blackPen, 1, this.groupBox1.Height - 2, this.groupBox1.Width - 2, this.groupBox1.Height - 2);
                e.Graphics.DrawLine(blackPen, this.groupBox1.Width - 2, 7, this.groupBox1.Width - 2, this.groupBox1.Height - 2);
            }
            catch (Exception ex)
            {
                LogManagement.WriteToFile("groupBox1_Paint 方法执行错误", LogLevel.Error, ex);

            }
        }

        private void btnNoCardOut_MouseMove(object sender, MouseEventArgs e)
        {
        }

        private void btnNoCardOut_MouseLeave(object sender, EventArgs e)
        {
        }

        private void btnNoCardOut_MouseDown(object sender, MouseEventArgs e)
        {
        }

        /// <summary>
        /// Ctrl plus right-click works only when bCheDui is set. ImgDG0.Tag holds a state: a Tag of
        /// 1 sends sSendMsg1 and switches to state 2, while any other value, including a null Tag
        /// that converts to 0, sends sSendMsg2 and goes back to 1. picDZ0 shows the matching ImgDZ
        /// image.
        /// </summary>
        private void CmdOpen0_MouseDown(object sender, MouseEventArgs e)
        {
            if (Control.ModifierKeys == Keys.Control && e.Button == MouseButtons.Right)
            {
                try
                {
                    if (Model.PubVal.bCheDui == true)
                    {
                        string sSendMsg1 = "AAAA";
                        string sSendMsg2 = "5555";

                        if (Convert.ToInt32(ImgDG0.Tag) == 1)
                        {
                            CR.SendVoice.HeightCutoff(axznykt_1, Model.PubVal.Channels[0].iCtrlID, Model.PubVal.Channels[0].sIP, sSendMsg1, m_nSerialHandle[0], Model.PubVal.Channels[0].iXieYi);
                            picDZ0.Image = ImgDZ.Images[1];
                            ImgDG0.Tag = 2;

                        }
                        else
                        {
                            picDZ0.Image = ImgDZ.Images[0];
                            CR.SendVoice.HeightCutoff(axznykt_1, Model.PubVal.Channels[0].iCtrlID, Model.PubVal.Channels[0].sIP, sSendMsg2, m_nSerialHandle[0], Model.PubVal.Channels[0].iXieYi);
                            ImgDG0.Tag = 1;

                        }

                    }
                }
                catch (Exception ex)
                {
                    log.Add("在线监控:ImgDG0_MouseDown", ex.Message + "\r\n" + ex.StackTrace);
                }




            }
        }

        /// <summary>
        /// Same toggle as CmdOpen0_MouseDown, using lane 1, ImgDG1.Tag, picDZ1 and serial handle 1.
        /// </summary>
        private void CmdOpen1_MouseDown(object sender, MouseEventArgs e)
        {
            if (Control.ModifierKeys == Keys.Control && e.Button == MouseButtons.Right)
            {
                try
                {
                    if (Model.PubVal.bCheDui == true)
                    {
                        string sSendMsg1 = "AAAA";
                        string sSendMsg2 = "5555";

                        if (Convert.ToInt32(ImgDG1.Tag) == 1)
                        {
                            CR.SendVoice.HeightCutoff(axznykt_1, Model.PubVal.Channels[1].iCtrlID, Model.PubVal.Channels[1].sIP, sSendMsg1, m_nSerialHandle[1], Model.PubVal.Channels[1].iXieYi);
                            picDZ1.Image = ImgDZ.Images[1];
                            ImgDG1.Tag = 2;

                        }
                        else
                        {
                            picDZ1.Image = ImgDZ.Images[0];
                            CR.SendVoice.HeightCutoff(axznykt_1, Model.PubVal.Channels[1].iCtrlID, Model.PubVal.Channels[1].sIP, sSendMsg2, m_nSerialHandle[1], Model.PubVal.Channels[1].iXieYi);
                            ImgDG1.Tag = 1;

                        }

                    }
                }
                catch (Exception ex)
                {
                    log.Add("在线监控:ImgDG0_MouseDown", ex.Message + "\r\n" + ex.StackTrace);
                }




            }
        }

        /// <summary>
        /// Same toggle as CmdOpen0_MouseDown, using lane 2, ImgDG2.Tag, picDZ2 and serial handle 2.
        /// </summary>
        private void CmdOpen2_MouseDown(object sender, MouseEventArgs e)
        {
            if (Control.ModifierKeys == Keys.Control && e.Button == MouseButtons.Right)
            {
                try
                {
                    if (Model.PubVal.bCheDui == true)
                    {
                        string sSendMsg1 = "AAAA";
                        string sSendMsg2 = "5555";

                        if (Convert.ToInt32(ImgDG2.Tag) == 1)
                        {

                            CR.SendVoice.HeightCutoff(axznykt_1, Model.PubVal.Channels[2].iCtrlID, Model.PubVal.Channels[2].sIP, sSendMsg1, m_nSerialHandle[2], Model.PubVal.Channels[2].iXieYi);
                            picDZ2.Image = ImgDZ.Images[1];
                            ImgDG2.Tag = 2;
                        }
                        else
                        {
                            picDZ2.Image = ImgDZ.Images[0];
                            CR.SendVoice.HeightCutoff(axznykt_1, Model.PubVal.Channels[2].iCtrlID, Model.PubVal.Channels[2].sIP, sSendMsg2, m_nSerialHandle[2], Model.PubVal.Channels[2].iXieYi);
                            ImgDG2.Tag = 1;

                        }

                    }
                }
                catch (Exception ex)
                {
                    log.Add("在线监控:ImgDG0_MouseDown", ex.Message + "\r\n" + ex.StackTrace);
                }




            }
        }
        #endregion
    }
}
