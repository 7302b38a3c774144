/*
 * Runs a setup wizard in which each click of the Next button handles the first visible panel in a
 * fixed chain. It saves what the user entered on that panel into the shared Model.PubVal and
 * CR.PubVal settings and through the bll and pbll data objects, then hides the panel and prepares
 * the next one. The pages go panel1, then panel2_0 or panel2_1 depending on rdbP0Auto, then panel3
 * for camera IPs, panel4 for lanes and panel6 for plate recognition options. After panel6 comes
 * either panel5, which sets up offline control boards, or panel7 directly when rdbP1VidieoKZ is
 * checked. On panel7 the button reads "加载收费", and each further click builds a hex charge-standard
 * frame from the grids and sends it to the checked lane controllers. A step that fails validation
 * returns early and leaves its panel showing.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Net;

namespace UI.MngCenter
{
    public partial class GuideSet : FormBase
    {
        #region -----------选项卡按钮----------------
        /// <summary>
        /// The branch that runs is chosen by the first visible panel in the chain, so the order of
        /// the else-ifs decides which page handles a click. Every branch except the panel7 one
        /// hides its own panel and shows the next, so one click advances one page. If no listed
        /// panel is visible, only the two discovery-stop calls run.
        /// </summary>
        private void btnNext_Click(object sender, EventArgs e)
        {
            // brd is the value written into the JE of the on/off flag records built on panel7 (si,
            // si2, si4, si5) when their checkbox is ticked; unticked ones get 0.
            int brd = 1;
            // Discovery on both camera SDKs is stopped at the start of every click, before any
            // page logic, so a search left running from an earlier page does not continue. iSS is
            // reset to 0 after stopping, so the second SDK is told to stop only once per handle.
            CR.VzClientSDK.VZLPRClient_StopFindDevice();
            if (iSS > 0) { CR.ZNYKTY6.SzLPRClient_StopFindDevice(iSS); iSS = 0; }
            // Page 1 to page 2: rdbP0Auto chooses which second page opens. On the panel2_0 path,
            // its two radio buttons are preset from the stored bAppEnable so the page shows the
            // current mode.
            if (panel1.Visible)
            {
                // btnExit stays hidden on the middle pages. It reappears only on panel5, labelled
                // as a skip button, and on panel7, labelled as the finish button.
                btnExit.Visible = false;
                btnExit.Text = "取  消";
                picGuide.Image = Properties.Resources.Guide02;
                panel1.Visible = false;
                btnLast.Enabled = true;
                if (rdbP0Auto.Checked)
                {
                    panel2_0.Visible = true;
                    rdbP1Vidieo.Checked = Model.PubVal.bAppEnable;
                    rdbP1TCP.Checked = !Model.PubVal.bAppEnable;
                }
                else
                {
                    panel2_1.Visible = true;
                }
                // btnNext goes back to its standard position and btnChargeTesting is hidden. Only
                // the step into panel7 moves the button left to 560 and shows the testing button,
                // so every other branch resets both.
                btnNext.Location = new System.Drawing.Point(616, 414);
                btnChargeTesting.Visible = false;
            }
            else if (panel2_0.Visible)
            {
                btnExit.Visible = false;
                btnExit.Text = "取  消";
                picGuide.Image = Properties.Resources.Guide03;
                // The guide picture follows the skin: iSkin 2 picks the Black image set and any
                // other value picks the Blue set. The later pages use the same rule.
                if (CR.PubVal.iSkin == 2)
                {
                    picGuide.Image = Properties.Resources.Black02;
                }
                else
                {
                    picGuide.Image = Properties.Resources.Blue02;
                }
                // The three radio choices map to settings. TCP keeps the protocol from iXieYiBak
                // with bAppEnable false; video forces protocol 0 with bAppEnable true; the third
                // choice clears bIsKZB. bOut485 and bVideoCamera are set to the opposite of bIsKZB
                // in all three cases. strKZJ and the KZJ config key follow bIsKZB as "1" or "0",
                // so the in-memory value and the stored config agree. HeadIndex is kept equal to
                // iXieYi.
                if (rdbP1TCP.Checked)
                {
                    Model.PubVal.bAppEnable = false;
                    Model.PubVal.iXieYi = Model.PubVal.iXieYiBak;
                    SYBEVAN.Config.HeadIndex = Model.PubVal.iXieYi;
                    Model.PubVal.bIsKZB = true;
                    Model.PubVal.bOut485 = !Model.PubVal.bIsKZB;
                    Model.PubVal.bVideoCamera = !Model.PubVal.bIsKZB;
                    Model.PubVal.strKZJ = "1";
                    CR.CR.UpdateAppConfig("KZJ", "1");
                }
                else if (rdbP1Vidieo.Checked)
                {
                    Model.PubVal.bAppEnable = true;
                    Model.PubVal.iXieYi = 0;
                    SYBEVAN.Config.HeadIndex = Model.PubVal.iXieYi;
                    Model.PubVal.bIsKZB = true;
                    Model.PubVal.bOut485 = !Model.PubVal.bIsKZB;
                    Model.PubVal.bVideoCamera = !Model.PubVal.bIsKZB;
                    Model.PubVal.strKZJ = "1";
                    CR.CR.UpdateAppConfig("KZJ", "1");
                }
                else
                {
                    Model.PubVal.bIsKZB = false;
                    Model.PubVal.bOut485 = !Model.PubVal.bIsKZB;
                    Model.PubVal.bVideoCamera = !Model.PubVal.bIsKZB;
                    Model.PubVal.bAppEnable = false;
                    Model.PubVal.iXieYi = 0;
                    SYBEVAN.Config.HeadIndex = Model.PubVal.iXieYi;
                    Model.PubVal.strKZJ = "0";
                    CR.CR.UpdateAppConfig("KZJ", "0");
                }
                // The mode chosen above is saved for this PC before the camera page is loaded. The
                // camera grid is then bound to dtVideo from SelectVideoAllIP, so it shows the
                // stored camera IPs.
                bll.Update(Model.PubVal.sLocalPC);
                btnLast.Enabled = true;
                BinVideoData();
                dtVideo = pbll.SelectVideoAllIP();
                dgvVideo.DataSource = dtVideo;
                panel2_0.Visible = false;
                panel3.Visible = true;

                //搜巡按扭开启
                btnTranslate.Text = "搜  索";
                // tblVideoType is emptied and refilled each time this page is entered, so it never
                // keeps names from an earlier pass. The names offered and the btnUpdateIP label
                // depend on the bAppEnable value set just above: three names when it is true, six
                // when it is false.
                tblVideoType.Clear();
                if (Model.PubVal.bAppEnable)
                {
                    tblVideoType.Rows.Add(new object[] {"ZNYKTY6"});
                    tblVideoType.Rows.Add(new object[] { "ZNYKTY11" });
                    tblVideoType.Rows.Add(new object[] { "ZNYKTY15" });
                    btnUpdateIP.Text = "ZNYKTY15修改IP";
                }
                else
                {
                    tblVideoType.Rows.Add(new object[] { "ZNYKTY5" });
                    tblVideoType.Rows.Add(new object[] { "ZNYKTY6" });
                    tblVideoType.Rows.Add(new object[] { "ZNYKTY11" });
                    tblVideoType.Rows.Add(new object[] { "ZNYKTY12" });
                    tblVideoType.Rows.Add(new object[] { "ZNYKTY14" });
                    tblVideoType.Rows.Add(new object[] { "ZNYKTY15" });
                    btnUpdateIP.Text = "ZNYKTY5修改IP";
                }
                btnNext.Location = new System.Drawing.Point(616, 414);
                btnChargeTesting.Visible = false;
            }
            else if (panel2_1.Visible)
            {
                // Manual-controller page. It stores the controller IP and the port, where
                // SelectedIndex is shifted by one: the first list entry gives iParkCom 1, and no
                // selection (-1) gives 0.
                btnLast.Enabled = true;

                Model.PubVal.CtrIP = txtIP.Text;
                Model.PubVal.iParkCom = CboCom.SelectedIndex + 1;
                // The machine-type radios decide ComClass and iFXMachineType. Each branch reads
                // its own 485 radio (rbFXQ485, rbJFQ485 or rbKZJ485): the 485 choice gives
                // ComClass 0, and the other choice gives 2, or 1 in the last branch. The last two
                // branches also read a numeric id from their text box; Convert.ToInt32 throws
                // FormatException on non-numeric text, and this branch has no try block.
                if (rbFX1.Checked)
                {
                    if (rbFXQ485.Checked)
                    {
                        Model.PubVal.ComClass = 0;
                    }
                    else
                    {
                        Model.PubVal.ComClass = 2;
                    }
                    Model.PubVal.iFXMachineType = 1;
                }
                else if (rbFX2.Checked)
                {
                    if (rbJFQ485.Checked)
                    {
                        Model.PubVal.ComClass = 0;
                    }
                    else
                    {
                        Model.PubVal.ComClass = 2;
                    }
                    Model.PubVal.iFxID = Convert.ToInt32(txtFXJH0.Text);
                    Model.PubVal.iFXMachineType = 2;
                    CR.CR.UpdateAppConfig("FJFQ", "0");
                }
                else
                {
                    if (rbKZJ485.Checked)
                    {
                        Model.PubVal.ComClass = 0;
                    }
                    else
                    {
                        Model.PubVal.ComClass = 1;
                    }
                    Model.PubVal.iFxID = Convert.ToInt32(txtFXJH1.Text);
                    Model.PubVal.iFXMachineType = 2;
                    CR.CR.UpdateAppConfig("FJFQ", "1");
                }
                // Independently of the machine type, each of the three 485 radios is copied to its
                // own PubVal string and config key, "0" for 485 and "1" otherwise. All three keys
                // are rewritten on every pass through this page.
                if (rbFXQ485.Checked)
                {
                    Model.PubVal.strFXQ = "0";
                    CR.CR.UpdateAppConfig("FXQ", "0");
                }
                else
                {
                    Model.PubVal.strFXQ = "1";
                    CR.CR.UpdateAppConfig("FXQ", "1");
                }
                if (rbJFQ485.Checked )
                {
                    Model.PubVal.strJFQ = "0";
                    CR.CR.UpdateAppConfig("LJFQ", "0");
                }
                else 
                {
                    Model.PubVal.strJFQ = "1";
                    CR.CR.UpdateAppConfig("LJFQ", "1");
                }
                if (rbKZJ485.Checked )
                {
                    Model.PubVal.strKZJ = "0";
                    CR.CR.UpdateAppConfig("KZJ", "0");
                }
                else
                {
                    Model.PubVal.strKZJ = "1";
                    CR.CR.UpdateAppConfig("KZJ", "1");
                }
                // This path always ends with bAppEnable false and the protocol restored from
                // iXieYiBak, the same state as the TCP choice on panel2_0. That state is saved for
                // this PC before the camera page opens.
                Model.PubVal.bAppEnable = false;
                Model.PubVal.iXieYi = Model.PubVal.iXieYiBak;
                SYBEVAN.Config.HeadIndex = Model.PubVal.iXieYi;
                bll.Update(Model.PubVal.sLocalPC);
                BinVideoData();
                dtVideo = pbll.SelectVideoAllIP();
                panel3.Visible = true;
                panel2_1.Visible = false;

                // tblVideoType is rebuilt from scratch for the camera page, with the list of names
                // chosen by bAppEnable.
                tblVideoType.Clear();
                if (Model.PubVal.bAppEnable)
                {
                    tblVideoType.Rows.Add(new object[] { "ZNYKTY6" });
                    tblVideoType.Rows.Add(new object[] { "ZNYKTY11" });
                    tblVideoType.Rows.Add(new object[] { "ZNYKTY13" });
                    tblVideoType.Rows.Add(new object[] { "ZNYKTY15" });
                }
                else
                {
                    tblVideoType.Rows.Add(new object[] { "ZNYKTY5" });
                    tblVideoType.Rows.Add(new object[] { "ZNYKTY6" });
                    tblVideoType.Rows.Add(new object[] { "ZNYKTY11" });
                    tblVideoType.Rows.Add(new object[] { "ZNYKTY12" });
                    tblVideoType.Rows.Add(new object[] { "ZNYKTY14" });
                    tblVideoType.Rows.Add(new object[] { "ZNYKTY15" });
                }
                btnNext.Location = new System.Drawing.Point(616, 414);
                btnChargeTesting.Visible = false;
            }
            else if (panel3.Visible)
            {
                // Camera page to lane page. The grid's bound table is saved through VideoAdd and
                // then read back, so tblVideo holds the stored rows, with ID and VideoIP as
                // strings, rather than the grid's copy.
                if (CR.PubVal.iSkin == 2)
                {
                    picGuide.Image = Properties.Resources.Black03;
                }
                else
                {
                    picGuide.Image = Properties.Resources.Blue03;
                }
                // If the grid's DataSource is not a DataTable, the as cast yields null, and null
                // is what VideoAdd receives.
                DataTable dt = dgvVideo.DataSource as DataTable;
                pbll.VideoAdd(dt);
                DataTable dtSaved = pbll.SelectVideoAllIP();
                tblVideo.Rows.Clear();

                foreach (DataRow drd in dtSaved.Rows)
                {
                    tblVideo.Rows.Add(new object[] { drd["ID"].ToString(), drd["VideoIP"].ToString() });
                }
                // The change is logged with the current user name, and iEnableNetVideo is set to 1
                // once the camera IPs have been saved.
                log.Add("更改摄像头IP设置", Model.PubVal.sUserName + "修改或者删除参数！");
                Model.PubVal.iEnableNetVideo = 1;
                panel3.Visible = false;
                panel4.Visible = true;
                btnNext.Location = new System.Drawing.Point(616, 414);
                btnChargeTesting.Visible = false;
            }
            else if (panel4.Visible)
            {
                if (CR.PubVal.iSkin == 2)
                {
                    picGuide.Image = Properties.Resources.Black04;
                }
                else
                {
                    picGuide.Image = Properties.Resources.Blue04;
                }
                // Only rows whose XieYi column is "1" are checked. An empty IP and one that
                // IPAddress.TryParse rejects show the same message and return, which leaves panel4
                // visible with nothing saved so the user can correct the grid and click again.
                IPAddress ip;
                foreach (DataRow row in dsChannel.Tables[0].Rows)
                {
                    if (row["XieYi"].ToString() == "1")
                    {
                        if (row["IP"].ToString() == "")
                        {
                            MessageBox.Show("请输入正确的IP地址！", Language.LanguageXML.GetName("CR/Prompt"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            return;
                        }
                        if (!IPAddress.TryParse(row["IP"].ToString(), out ip))
                        {
                            MessageBox.Show("请输入正确的IP地址！", Language.LanguageXML.GetName("CR/Prompt"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            return;
                        }
                    }
                }
                // The lane table must be saved before GetChannelToVar reads this PC's lane
                // settings back into the system variables; in this order, the later pages see the
                // values just entered.
                pbll.SaveChannelSet(dsChannel.Tables[0], Model.PubVal.sLocalPC);

                //根据车道参数，给系统变量赋值
                pbll.GetChannelToVar(Model.PubVal.sLocalPC);

                panel4.Visible = false;
                panel6.Visible = true;

                // The panel6 controls are loaded from CR.PubVal. Each mode value picks its radio
                // button through separate ifs, so a value outside 0 to 2 leaves that group as it
                // was. chbOutCard is shown only when the entry auto-open mode is 2, but its
                // checked state is taken from bAutoTemp in every case.
                txtLocalProvince.Text = CR.PubVal.LocalProvince;
                if (CR.PubVal.iAutoPlateDBJD == 0) db0.Checked = true;
                if (CR.PubVal.iAutoPlateDBJD == 1) db1.Checked = true;
                if (CR.PubVal.iAutoPlateDBJD == 2) db2.Checked = true;
                if (CR.PubVal.iInAutoOpenModel == 0)
                {
                    optInAutoOpenModel0.Checked = true;
                    chbOutCard.Visible = false;
                }
                if (CR.PubVal.iInAutoOpenModel == 1)
                {
                    optInAutoOpenModel1.Checked = true;
                    chbOutCard.Visible = false;
                }
                if (CR.PubVal.iInAutoOpenModel == 2)
                {
                    optInAutoOpenModel2.Checked = true;
                    chbOutCard.Visible = true;
                }
                chbOutCard.Checked = CR.PubVal.bAutoTemp;
                if (CR.PubVal.iOutAutoOpenModel == 0) optOutAutoOpenModel0.Checked = true;
                if (CR.PubVal.iOutAutoOpenModel == 1) optOutAutoOpenModel1.Checked = true;
                if (CR.PubVal.iOutAutoOpenModel == 2) optOutAutoOpenModel2.Checked = true;
                // The two monthly-card modes are binary: 0 checks the first radio, and any other
                // value checks the second.
                if (CR.PubVal.iInMothOpenModel == 0) optInAutoOpenMoth0.Checked = true; else optInAutoOpenMoth1.Checked = true;
                if (CR.PubVal.iOutMothOpenModel ==0) optOutAutoOpenMoth0.Checked = true; else optOutAutoOpenMoth1.Checked = true;
                btnNext.Location = new System.Drawing.Point(616, 414);
                btnChargeTesting.Visible = false;
            }
            else if (panel5.Visible)
            {
                // Offline setup page. dt holds the lanes returned when the extra argument 1 is
                // passed, and dtb holds the full list for this computer. Nothing is sent unless
                // both tables have rows, and the wizard moves on to panel7 either way.
                DataTable dt = pbll.GetChannelOffLineSet(CR.CR.GetComputerName(), 1).Tables[0];
                DataTable dtb = pbll.GetChannelOffLineSet(CR.CR.GetComputerName()).Tables[0];
                int iCount = 0;
                string strCheckIP = "";
                if ((dtb.Rows.Count > 0) && (dt.Rows.Count > 0))
                {
                    // sResc gets a "1" on each pass of the peer and filling loops, and sResb gets
                    // one for each write answered with "0". The final message reports success only
                    // when the two strings match. sFail collects, in brackets, the control numbers
                    // of boards whose writes failed.
                    string sRes = "";
                    string sResb = "";
                    string sResc = "";
                    string sFail = "";
                    SYBEVAN.SedBll sed = null;
                    for (int i = 0; i < dtb.Rows.Count; i++)
                    {
                        int shCn = Convert.ToInt32(dtb.Rows[i]["CtrlNumber"].ToString());
                        string strIP = dtb.Rows[i]["IP"].ToString();
                        int iXy = Convert.ToInt32(dtb.Rows[i]["XieYi"].ToString());
                        int type = Convert.ToInt32(dtb.Rows[i]["BigSmall"].ToString());
                        // A new SedBll is created for each board from its IP and the fixed numbers
                        // 1007 and 1005. The board's current offline settings are read first, and
                        // a reply longer than one character is edited and written back.
                        sed = new SYBEVAN.SedBll(strIP, 1007, 1005);
                        sRes = sed.LoadOffLineSet(Convert.ToByte(shCn), iXy, strIP);
                        if (sRes.Length > 1)
                        {
                            // The hex digit at index 17 of the reply becomes four binary digits,
                            // and the third is set from ckbOffLine before the digit is put back.
                            // For example, "3" becomes "0011": with ckbOffLine checked it turns
                            // into "0001", written as "1"; unchecked it stays "0011", written as
                            // "3". The rest of the reply is unchanged. A reply shorter than 18
                            // characters makes Substring throw.
                            string bits = Convert.ToInt32(Convert.ToString(Convert.ToInt32(sRes.Substring(17, 1), 16), 2)).ToString("0000");
                            if (ckbOffLine.Checked)
                                bits = bits.Substring(0, 2) + "0" + bits.Substring(3);
                            else
                                bits = bits.Substring(0, 2) + "1" + bits.Substring(3);
                            string strCon = Convert.ToString(Convert.ToInt32(bits, 2), 16).ToUpper();
                            strCon = sRes.Substring(0, 17) + strCon + sRes.Substring(18);
                            string sResd = sed.LoadDinnerPriceSet(Convert.ToByte(shCn), strCon, iXy, strIP);
                        }
                        // iCard is the next peer slot to write on this board; it restarts at 0 for
                        // each board.
                        int iCard = 0;
                        if (iXy == 1)
                        {
                            if (iCount == 0) strCheckIP = strIP;
                            else
                            {
                                if (strCheckIP.Substring(0, strCheckIP.LastIndexOf(".")) != strIP.Substring(0, strIP.LastIndexOf(".")))
                                {
                                    if (MessageBox.Show("控制板IP不在同一网段，有可能影响脱机功能的使用，\r\n如果现场不在同一网段的设备能正常通讯，请点击【确定】继续设置；\r\n如果不能通讯请点击【取消】，并重新设置控制板IP。", Language.LanguageXML.GetName("CR/Prompt"), MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation) == DialogResult.Cancel)
                                        return;
                                }
                            }
                            iCount++;
                            bool peerFailed = false;
                            if (ckbOffLine.Checked && type == 0)
                            {
                                for (int k = 0; k < dt.Rows.Count; k++)
                                {
                                    sResc += "1";
                                    string strIP2 = dt.Rows[k]["IP"].ToString();
                                    int iXy2 = Convert.ToInt32(dt.Rows[k]["XieYi"].ToString());
                                    string ipone = "";
                                    if (iXy2 == 1)
                                    {
                                        string[] one = strIP2.Split('.');
                                        foreach (string a in one)
                                        {
                                            ipone += Convert.ToInt32(a).ToString("X2");
                                        }
                                        string strSet = "54" + iCard.ToString("X2") + ipone + "FFFFFFFF";
                                        sRes = sed.SetOffLineIP(shCn, strSet, iXy);
                                        if (sRes == "0") sResb += "1";
                                        else
                                        {
                                            sFail += "【" + shCn + "】"; peerFailed = true; break;
                                        }

                                        iCard++;
                                    }
                                }
                            }
                            // The remaining slots up to 16 are written as "54", the slot number
                            // and "FFFFFFFFFFFFFFFF". k and iCard rise together, so the slot
                            // written is iCard: after three peers, slots 3 to 15 are filled. With
                            // ckbOffLine off, all 16 slots are filled this way. A failure records
                            // the board and stops filling for that board only.
                            for (int k = iCard; k < 16; k++)
                            {
                                if (peerFailed) break;
                                sResc += "1";
                                string strSet = "54" + iCard.ToString("X2") + "FFFFFFFFFFFFFFFF";
                                sRes = sed.SetOffLineIP(shCn, strSet, iXy);
                                if (sRes == "0") sResb += "1";
                                else
                                {
                                    sFail += "【" + shCn + "】"; break;
                                }
                                iCard++;
                            }
                        }
                    }
                    // The result is reported once for all boards, listing the failed boards'
                    // control numbers from sFail.
                    if (sResc == sResb)
                        MessageBox.Show("设置成功！", "提示");
                    else
                        MessageBox.Show(sFail + "通讯不通", "提示");
                }
                // Panel7 setup: the four charge editors dgvStandard, gbTime, dgvDayNight and
                // gbBJSF are placed at the same position, one over another.
                btnExit.Visible = false;
                panel5.Visible = false;
                panel7.Visible = true;
                panel5.Visible = false;
                panel7.Visible = true;
                dgvStandard.Location = new Point(355, 16);
                gbTime.Location = new Point(355, 16);
                dgvDayNight.Location = new Point(355, 16);
                gbBJSF.Location = new Point(355, 16);

                // The day/night grid's columns are made unsortable, so a header click cannot
                // change the row order that the load step reads by fixed index.
                for (int i = 0; i < this.dgvDayNight.Columns.Count; i++)
                {
                    dgvDayNight.Columns[i].SortMode = DataGridViewColumnSortMode.NotSortable;
                }
                dgvDayNight.RowTemplate.Height = 21;
                // Charge type 3 shows the gbBJSF grid and disables the day/night, time, order and
                // add-money inputs; any other type hides the grid and enables those inputs.
                if (Model.PubVal.iChargeType == 3)
                {
                    gbBJSF.Visible = true;
                    ckbDayNight.Enabled = false;
                    ckbTime.Enabled = false;
                    ckbOrder.Enabled = false;
                    txtAddMoney.Enabled = false;
                }
                else
                {
                    gbBJSF.Visible = false;
                    ckbDayNight.Enabled = true;
                    ckbTime.Enabled = true;
                    ckbOrder.Enabled = true;
                    txtAddMoney.Enabled = true;
                }
                dgvBJSF.Columns[1].DefaultCellStyle.BackColor = Color.AliceBlue;
                dgvChargeCheDao.AutoGenerateColumns = false;
                // Only the lanes returned by GetChannelSet with 1 are listed for loading. Default
                // park charge settings are created for this computer only when GetParkSysSet
                // returns no rows.
                dgvChargeCheDao.DataSource = pbll.GetChannelSet(CR.CR.GetComputerName(), 1).Tables[0];
                //没有自定义费率标准是加载
                if (pbll.GetParkSysSet(CR.CR.GetComputerName()).Rows.Count == 0)
                {
                    //名称由车道参数设置
                    pbll.SaveParkSysSet(CR.CR.GetComputerName());
                }
                // The combo first moves to index 1 while bLoadOK is false, then back to 0 with
                // bLoadOK true. The move back to 0 therefore always happens, and raises
                // SelectedIndexChanged, with bLoadOK true, even when index 0 was already selected.
                bLoadOK = false;
                cmdType.SelectedIndex = 1;
                bLoadOK = true;
                cmdType.SelectedIndex = 0;
                // From here on, btnNext reads "加载收费" and clicks run the panel7 branch, while
                // btnExit becomes the finish button. Only on this page does btnNext move to 560
                // and btnChargeTesting appear.
                btnNext.Text = "加载收费";
                btnExit.Text = "完  成";
                btnExit.Visible = true;
                if (CR.PubVal.iSkin == 2)
                {
                    picGuide.Image = Properties.Resources.Black06;
                }
                else
                {
                    picGuide.Image = Properties.Resources.Blue06;
                }
                btnNext.Location = new System.Drawing.Point(560, 414);
                btnChargeTesting.Visible = true;
            }
            else if (panel6.Visible)
            {
                // Starting from the current number, iWorkstationNo rises by one until IsStation
                // returns 0 for this PC, so it ends on the first number IsStation does not report.
                // If the current number already returns 0, it is kept.
                while (pbll.IsStation(Model.PubVal.sLocalPC, Model.PubVal.iWorkstationNo) > 0)
                {
                    Model.PubVal.iWorkstationNo++;
                }
                if (CR.PubVal.iSkin == 2)
                {
                    picGuide.Image = Properties.Resources.Black05;
                }
                else
                {
                    picGuide.Image = Properties.Resources.Blue05;
                }
                // The panel6 radios are copied back into CR.PubVal, the reverse of what the panel4
                // branch loaded. Because the ifs are separate, a group with no radio checked
                // leaves its value unchanged, while the two monthly modes fall back to 1.
                if (db0.Checked) CR.PubVal.iAutoPlateDBJD = 0;
                if (db1.Checked) CR.PubVal.iAutoPlateDBJD = 1;
                if (db2.Checked) CR.PubVal.iAutoPlateDBJD = 2;

                CR.PubVal.LocalProvince = txtLocalProvince.Text;
                if (optInAutoOpenModel0.Checked) CR.PubVal.iInAutoOpenModel = 0;
                if (optInAutoOpenModel1.Checked) CR.PubVal.iInAutoOpenModel = 1;
                if (optInAutoOpenModel2.Checked) CR.PubVal.iInAutoOpenModel = 2;
                if (optOutAutoOpenModel0.Checked) CR.PubVal.iOutAutoOpenModel = 0;
                if (optOutAutoOpenModel1.Checked) CR.PubVal.iOutAutoOpenModel = 1;
                if (optOutAutoOpenModel2.Checked) CR.PubVal.iOutAutoOpenModel = 2;
                if (optInAutoOpenMoth0.Checked) CR.PubVal.iInMothOpenModel = 0; else CR.PubVal.iInMothOpenModel = 1;
                if (optOutAutoOpenMoth0.Checked) CR.PubVal.iOutMothOpenModel = 0; else CR.PubVal.iOutMothOpenModel = 1;

                // bAutoTemp is also written to the registry under the CPHAutoSet name, before the
                // full plate-recognition settings object is built.
                CR.PubVal.bAutoTemp = chbOutCard.Checked;
                CR.CR.SaveRegistry("bAutoTemp", CR.PubVal.bAutoTemp.ToString(), "CPHAutoSet");
                // The model gathers the values edited on this page together with the current
                // values of the other recognition settings from CR.PubVal and Model.PubVal. It is
                // tagged with this PC's name and stored in one AddAutoCPHSet call.
                Model.MyAutoCPHSetModel set = new Model.MyAutoCPHSetModel();
                set.AutoPlateEn = CR.PubVal.bAutoPlateEn;
                set.AutoPlateDBJD = CR.PubVal.iAutoPlateDBJD;
                set.InAutoOpenModel = CR.PubVal.iInAutoOpenModel;
                set.OutAutoOpenModel = CR.PubVal.iOutAutoOpenModel;
                set.Yellow2 = CR.PubVal.bYellow2;
                set.Indivi = CR.PubVal.bIndivi;
                set.ArmPol = CR.PubVal.bArmPol;
                set.Army2 = CR.PubVal.bArmy2;
                set.Tractor = CR.PubVal.bTractor;
                set.OnlyDyellow = CR.PubVal.bOnlyDyellow;
                set.Embassy = CR.PubVal.bEmbassy;
                set.Darmpolice = CR.PubVal.bDarmpolice;
                set.OnlyLocation = CR.PubVal.bChangeWorkAutoPrint;
                set.Night = CR.PubVal.bNight;
                set.MinPlateWidth = CR.PubVal.nMinPlateWidth;
                set.MaxPlateWidth = CR.PubVal.nMaxPlateWidth;
                set.LocalProvince = CR.PubVal.LocalProvince;
                set.ReadCardTime = CR.PubVal.iReadCardTime;
                set.AutoYTime = CR.PubVal.iAutoYTime;
                set.AutoDeleteImg = CR.PubVal.iAutoDeleteImg;
                set.AutoPattern = CR.PubVal.iAutoPattern;
                set.AutoKZ = CR.PubVal.iAutoKZ;
                set.AutoMinutes = CR.PubVal.bAutoMinutes;
                set.AutoSetMinutes = CR.PubVal.iAutoSetMinutes;
                set.AutoColorSet = CR.PubVal.iAutoColorSet;
                set.PCName = Model.PubVal.sLocalPC;
                set.CphDelay = CR.PubVal.iCphDelay;
                set.SameCphDelay = CR.PubVal.iSameCphDelay;
                set.YImageSave = CR.PubVal.sImageSavePathBD;
                set.InOutConfirm = CR.PubVal.bInOutConfirm;
                set.OutConfirm = CR.PubVal.bOutConfirm;
                set.InMothOpenModel = CR.PubVal.iInMothOpenModel;
                set.OutMothOpenModel = CR.PubVal.iOutMothOpenModel;
                set.bCarInGate = Model.PubVal.bCarInGate;
                set.bCarOutGate = Model.PubVal.bCarOutGate;
                set.bCarYellowTmp = Model.PubVal.bCarYellowTmp;
                set.strCarYellowTmpType = Model.PubVal.strCarYellowTmpType;
                pbll.AddAutoCPHSet(set);

                // With rdbP1VidieoKZ checked, the offline page is skipped and panel7 is set up
                // here as at the end of the panel5 branch, except that SaveParkSysSet is called
                // without first checking GetParkSysSet. Otherwise panel5 opens with btnExit
                // labelled as a skip button.
                if (rdbP1VidieoKZ.Checked)
                {
                    if (CR.PubVal.iSkin == 2)
                    {
                        picGuide.Image = Properties.Resources.Black06;
                    }
                    else
                    {
                        picGuide.Image = Properties.Resources.Blue06;
                    }
                    panel6.Visible = false;
                    panel7.Visible = true;
                    dgvStandard.Location = new Point(355, 16);
                    gbTime.Location = new Point(355, 16);
                    dgvDayNight.Location = new Point(355, 16);
                    gbBJSF.Location = new Point(355, 16);

                    for (int i = 0; i < this.dgvDayNight.Columns.Count; i++)
                    {
                        dgvDayNight.Columns[i].SortMode = DataGridViewColumnSortMode.NotSortable;
                    }
                    dgvDayNight.RowTemplate.Height = 21;
                    if (Model.PubVal.iChargeType == 3)
                    {
                        gbBJSF.Visible = true;
                        ckbDayNight.Enabled = false;
                        ckbTime.Enabled = false;
                        ckbOrder.Enabled = false;
                        txtAddMoney.Enabled = false;
                    }
                    else
                    {
                        gbBJSF.Visible = false;
                        ckbDayNight.Enabled = true;
                        ckbTime.Enabled = true;
                        ckbOrder.Enabled = true;
                        txtAddMoney.Enabled = true;
                    }
                    dgvBJSF.Columns[1].DefaultCellStyle.BackColor = Color.AliceBlue;
                    dgvChargeCheDao.AutoGenerateColumns = false;
                    dgvChargeCheDao.DataSource = pbll.GetChannelSet(CR.CR.GetComputerName(), 1).Tables[0];
                    //名称由车道参数设置
                    pbll.SaveParkSysSet(CR.CR.GetComputerName());
                    bLoadOK = false;
                    cmdType.SelectedIndex = 1;
                    bLoadOK = true;
                    cmdType.SelectedIndex = 0;
                    btnNext.Text = "加载收费";
                    btnExit.Text = "完  成";
                    btnExit.Visible = true;
                }
                else
                {
                    panel6.Visible = false;
                    panel5.Visible = true;
                    btnExit.Text = "跳  过";
                    btnExit.Visible = true;
                }
                btnNext.Location = new System.Drawing.Point(616, 414);
                btnChargeTesting.Visible = false;
            }
            else if (panel7.Visible)
            {
                // The whole charge-loading branch runs inside one try block. A parse failure in
                // any grid cell or text box, or any call that throws, is logged with the stack
                // trace and shown, and nothing after the failing line runs.
                try
                {
                    string strStanState = "";
                    string strTime1 = "";
                    bool bStan = false;
                    // EditedFormattedValue is read so that a ticked but uncommitted checkbox still
                    // counts; a ticked checkbox cell formats as the text "True". At least one
                    // ticked lane, or checkBox3, is required.
                    for (int i = 0; i < dgvChargeCheDao.Rows.Count; i++)
                    {
                        string strChecked = dgvChargeCheDao.Rows[i].Cells["ChanggeName"].EditedFormattedValue.ToString();
                        if (strChecked == "True")
                        {
                            bStan = true;
                        }
                    }
                    if (!bStan && !checkBox3.Checked)
                    {
                        MessageBox.Show("请先勾选车道！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return;
                    }
                    // strStanState is the card-type code for the chosen cmdType text, and every
                    // record written below is filed under it. strCardSendType is derived from it
                    // and sent with the frame. For "tmpj" in any letter case, a free-minute value
                    // that is not a positive number only triggers a warning; the load continues.
                    strStanState = CR.CR.GetCardType(cmdType.Text, 0);
                    string strCardSendType = CR.CR.GetSendCardType(strStanState);
                    int freeMin;
                    if (strStanState.ToLower() == "tmpj")
                    {
                        int.TryParse(txtFreeMin.Text, out freeMin);
                        if (!(freeMin > 0))
                            MessageBox.Show(this, "超时收费请勿设置免费分钟为0，否则可能会导致车主扫平台二维码支付后不开闸现象。", "超时收费免费分钟为0");
                    }
                    // msg is the free-minute count in hex with at least two digits; for example,
                    // 15 gives "0F". It is the second field of every frame. Unlike the TryParse in
                    // the warning above, Convert.ToInt32 here throws on non-numeric text.
                    string msg = Convert.ToInt32(txtFreeMin.Text.Trim()).ToString("X2");
                    Model.SFStand si = new Model.SFStand();
                    // The plain hourly standard is used only when the charge type is not 3 and
                    // neither day/night nor time charging is ticked. Amounts pass through decimal
                    // into Convert.ToInt32, which rounds half to even: "12.5" gives 12 and "13.5"
                    // gives 14. Row 23 of dgvStandard is taken as the 24-hour amount.
                    if (!(Model.PubVal.iChargeType == 3))
                    {
                        if (!ckbDayNight.Checked && !ckbTime.Checked)
                        {
                            bool bSave = false;
                            if (Convert.ToInt32(Convert.ToDecimal(txtMaxMoney.Text.Trim())) > Convert.ToInt32(dgvStandard.Rows[23].Cells[1].Value.ToString()))
                            {
                                // On either confirmation prompt, answering No returns before
                                // anything is deleted or written.
                                if (MessageBox.Show("每日最高收费限额高于24小时收费金额，整日收费金额将按24小时收费金额计算！请确认后继续！", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                                {
                                    bSave = true;
                                }
                                else
                                {
                                    return;
                                }
                            }
                            else
                            {
                                bSave = true;
                            }
                            if (Convert.ToInt32(Convert.ToDecimal(txtMaxMoney.Text.Trim())) ==0)
                            {
                                if (MessageBox.Show("每日最高收费限额设置为'0'！该类卡将不收费,请确认是否要继续设置？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                                {
                                    bSave = true;
                                }
                                else
                                {
                                    return;
                                }
                            }
                            if (bSave)
                            {
                                // The old records for this card type are deleted first. Then one
                                // record is added per dgvStandard row, with Hours and JE taken
                                // from the row, and each amount is appended to strTime1 as two hex
                                // digits. That strTime1 is the body later used by the order and
                                // plain frames. The same sib object is reused for every AddStant
                                // call.
                                pbll.DeleteStant(strStanState);
                                Model.SFStand sib = new Model.SFStand();
                                sib.CardType = strStanState;
                                sib.FreeMinute = Convert.ToInt32(txtFreeMin.Text.Trim());
                                sib.TopSF = Convert.ToInt32(Convert.ToDecimal(txtMaxMoney.Text.Trim()));
                                for (int i = 0; i < dgvStandard.Rows.Count; i++)
                                {
                                    sib.Hours = Convert.ToInt32(dgvStandard.Rows[i].Cells[0].Value.ToString());
                                    sib.JE = Convert.ToInt32(dgvStandard.Rows[i].Cells[1].Value.ToString());
                                    pbll.AddStant(sib);
                                    strTime1 += Convert.ToInt32(dgvStandard.Rows[i].Cells[1].Value.ToString()).ToString("X2");
                                }
                            }
                        }
                    }
                    // si carries the day/night on/off flag under Hours 40. It is saved only near
                    // the end, after all the record deletions.
                    si.CardType = strStanState;
                    si.FreeMinute = Convert.ToInt32(txtFreeMin.Text.Trim());
                    si.TopSF = Convert.ToInt32(Convert.ToDecimal(txtMaxMoney.Text.Trim()));
                    si.Hours = 40;

                    // The day/night checks read fixed rows, with column 1 for day and column 2 for
                    // night. Row 0 is the start hour, rows 2 and 3 the time unit in hours and
                    // minutes, and rows 8 and 9 the first time unit in hours and minutes. Each
                    // failing check shows a message and returns before anything is deleted.
                    if (ckbDayNight.Checked)
                    {
                        if (Convert.ToInt32(dgvDayNight.Rows[0].Cells[1].Value.ToString()) == 0 && Convert.ToInt32(dgvDayNight.Rows[0].Cells[2].Value.ToString()) == 0)
                        {
                            MessageBox.Show("白天【开始小时】和夜间【开始小时】不能都为【0】！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            return;
                        }
                        if (Convert.ToInt32(dgvDayNight.Rows[0].Cells[1].Value.ToString()) == Convert.ToInt32(dgvDayNight.Rows[0].Cells[2].Value.ToString()))
                        {
                            MessageBox.Show("白天【开始小时】和夜间【开始小时】不能相同！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            return;
                        }
                        if (Convert.ToInt32(dgvDayNight.Rows[2].Cells[1].Value.ToString()) == 0 && Convert.ToInt32(dgvDayNight.Rows[3].Cells[1].Value.ToString()) == 0)
                        {
                            MessageBox.Show("白天【计时单位(小时)】和【计时单位(分钟)】不能都为【0】！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            return;
                        }
                        if (Convert.ToInt32(dgvDayNight.Rows[8].Cells[1].Value.ToString()) == 0 && Convert.ToInt32(dgvDayNight.Rows[9].Cells[1].Value.ToString()) == 0)
                        {
                            MessageBox.Show("白天【首计时单位(小时)】和【首计时单位(分钟)】不能都为【0】！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            return;
                        }
                        if (Convert.ToInt32(dgvDayNight.Rows[2].Cells[2].Value.ToString()) == 0 && Convert.ToInt32(dgvDayNight.Rows[3].Cells[2].Value.ToString()) == 0)
                        {
                            MessageBox.Show("夜间【计时单位(小时)】和【计时单位(分钟)】不能都为【0】！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            return;
                        }
                        if (Convert.ToInt32(dgvDayNight.Rows[8].Cells[2].Value.ToString()) == 0 && Convert.ToInt32(dgvDayNight.Rows[9].Cells[2].Value.ToString()) == 0)
                        {
                            MessageBox.Show("夜间【首计时单位(小时)】和【首计时单位(分钟)】不能都为【0】！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            return;
                        }
                        // Each day/night cell is stored under an Hours value made by joining the
                        // row and column digits as text and adding 30. For example, row 0, column
                        // 1 gives "01", which is 1, so 31; row 5, column 2 gives "52", so 82.
                        pbll.DeleteStant(strStanState);
                        Model.SFStand sif = new Model.SFStand();
                        sif.CardType = strStanState;
                        sif.FreeMinute = Convert.ToInt32(txtFreeMin.Text.Trim());
                        sif.TopSF = Convert.ToInt32(Convert.ToDecimal(txtMaxMoney.Text.Trim()));
                        for (int i = 0; i < dgvDayNight.Rows.Count; i++)
                        {
                            for (int j = 1; j < 3; j++)
                            {
                                sif.Hours = Convert.ToInt32(i.ToString() + j.ToString()) + 30;
                                sif.JE = Convert.ToInt32(dgvDayNight.Rows[i].Cells[j].Value.ToString());
                                pbll.AddStant(sif);
                            }
                        }
                        si.JE = brd;
                    }
                    else
                    {
                        si.JE = 0;
                    }
                    // For charge type 3, rows 6 and 7 of dgvBJSF must both be above zero. The
                    // check runs before the type-3 records are deleted and rewritten.
                    if (Model.PubVal.iChargeType == 3)
                    {
                        if (Convert.ToInt32(dgvBJSF.Rows[6].Cells[1].Value.ToString()) <= 0 || Convert.ToInt32(dgvBJSF.Rows[7].Cells[1].Value.ToString()) <= 0)
                        {
                            MessageBox.Show("【晚间计时单位(分钟)】和【白天单位(分钟)】不能小于【0】！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            return;
                        }
                    }
                    // si2 is the time-charging on/off flag under Hours 70 and, like si, is saved
                    // at the end. When ckbTime is ticked, both the unit minutes and the first-unit
                    // minutes must be non-zero before four value records are added.
                    Model.SFStand si2 = new Model.SFStand();
                    si2.CardType = strStanState;
                    si2.FreeMinute = Convert.ToInt32(txtFreeMin.Text.Trim());
                    si2.TopSF = Convert.ToInt32(Convert.ToDecimal(txtMaxMoney.Text.Trim()));
                    si2.Hours = 70;
                    if (ckbTime.Checked)
                    {
                        if (Convert.ToInt32(cmbDWMin.Text.Trim()) == 0)
                        {
                            MessageBox.Show("时间不能为0！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation); cmbDWMin.Focus();
                            return;
                        }
                        if (Convert.ToInt32(cmbDWFirst.Text.Trim()) == 0)
                        {
                            MessageBox.Show("时间不能为0！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation); cmbDWFirst.Focus();
                            return;
                        }
                        si2.JE = brd;

                        // si3 is a single object reused for four AddStant calls, with its fields
                        // reset and Hours and JE changed between calls.
                        Model.SFStand si3 = new Model.SFStand();
                        si3.CardType = strStanState;
                        si3.FreeMinute = Convert.ToInt32(txtFreeMin.Text.Trim());
                        si3.TopSF = Convert.ToInt32(Convert.ToDecimal(txtMaxMoney.Text.Trim()));
                        si3.Hours = 61; si3.JE = Convert.ToInt32(cmbDWMin.Text.Trim()); //计时(分钟)
                        pbll.AddStant(si3);

                        si3.CardType = strStanState;
                        si3.FreeMinute = Convert.ToInt32(txtFreeMin.Text.Trim());
                        si3.TopSF = Convert.ToInt32(Convert.ToDecimal(txtMaxMoney.Text.Trim()));
                        si3.Hours = 71; si3.JE = Convert.ToInt32(cmbDWMoney.Text.Trim());//计时金额
                        pbll.AddStant(si3);

                        si3.CardType = strStanState;
                        si3.FreeMinute = Convert.ToInt32(txtFreeMin.Text.Trim());
                        si3.TopSF = Convert.ToInt32(Convert.ToDecimal(txtMaxMoney.Text.Trim()));
                        si3.Hours = 121; si3.JE = Convert.ToInt32(cmbDWFirst.Text.Trim());//首计时(分钟)
                        pbll.AddStant(si3);

                        si3.CardType = strStanState;
                        si3.FreeMinute = Convert.ToInt32(txtFreeMin.Text.Trim());
                        si3.TopSF = Convert.ToInt32(Convert.ToDecimal(txtMaxMoney.Text.Trim()));
                        si3.Hours = 101; si3.JE = Convert.ToInt32(cmbMoneyFirst.Text.Trim());//首计时金额
                        pbll.AddStant(si3);
                    }
                    else
                    {
                        si2.JE = 0;
                    }
                    // si4, si5 and si6 hold, under Hours 30, 60 and 80 respectively, the
                    // free-time-no-fee flag, the order flag and the add-money amount from
                    // txtAddMoney.
                    Model.SFStand si4 = new Model.SFStand();
                    si4.CardType = strStanState;
                    si4.FreeMinute = Convert.ToInt32(txtFreeMin.Text.Trim());
                    si4.TopSF = Convert.ToInt32(Convert.ToDecimal(txtMaxMoney.Text.Trim()));
                    si4.Hours = 30;
                    if (chkFreeTimeNoFee.Checked)
                        si4.JE = brd;
                    else
                        si4.JE = 0;
                    Model.SFStand si5 = new Model.SFStand();
                    si5.CardType = strStanState;
                    si5.FreeMinute = Convert.ToInt32(txtFreeMin.Text.Trim());
                    si5.TopSF = Convert.ToInt32(Convert.ToDecimal(txtMaxMoney.Text.Trim()));
                    si5.Hours = 60;
                    if (ckbOrder.Checked)
                        si5.JE = brd;
                    else
                        si5.JE = 0;
                    Model.SFStand si6 = new Model.SFStand();
                    si6.CardType = strStanState;
                    si6.FreeMinute = Convert.ToInt32(txtFreeMin.Text.Trim());
                    si6.TopSF = Convert.ToInt32(Convert.ToDecimal(txtMaxMoney.Text.Trim()));
                    si6.Hours = 80;
                    si6.JE = Convert.ToInt32(txtAddMoney.Text.Trim());

                    // maxMoneyBytes[2] takes the daily maximum, and ToHiLow's results at indexes 0
                    // and 1 are placed at two separate positions in the frame. For type 3 the
                    // amount is scaled by 10 when iXsdNum is 1 and by 100 otherwise, so "12.5"
                    // gives 125 or 1250. Other types use the rounded whole amount.
                    long[] maxMoneyBytes = new long[3];
                    if (Model.PubVal.iChargeType == 3)
                    {
                        if (Model.PubVal.iXsdNum == 1)
                            maxMoneyBytes[2] = Convert.ToInt32(Convert.ToDouble(txtMaxMoney.Text.Trim()) * 10);
                        else
                            maxMoneyBytes[2] = Convert.ToInt32(Convert.ToDouble(txtMaxMoney.Text.Trim()) * 100);
                        maxMoneyBytes = ToHiLow(maxMoneyBytes);
                    }
                    else
                    {
                        maxMoneyBytes[2] = Convert.ToInt32(Convert.ToDecimal(txtMaxMoney.Text.Trim()));
                        maxMoneyBytes = ToHiLow(maxMoneyBytes);
                    }
                    // strljxz is "01" when chkFreeTimeNoFee is ticked and "00" otherwise. It sits
                    // right after maxMoneyBytes[0] in every frame.
                    string strljxz = "";
                    if (chkFreeTimeNoFee.Checked)
                    {
                        strljxz = "01";
                    }
                    else
                    {
                        strljxz = "00";
                    }
                    // Every frame has the form "01", msg, a body, maxMoneyBytes[0], strljxz, a
                    // mode byte, the add-money amount in hex, maxMoneyBytes[1] and "00". The mode
                    // byte is "05" here, "02" for day/night, "01" for time, "0A" for order and
                    // "00" otherwise.
                    if (Model.PubVal.iChargeType == 3)//白夜周期计费
                    {
                        // Type 3 deletes this card type's records and stores the eight dgvBJSF
                        // values from rows 0 to 7 under Hours 1 to 8 as decimals, before the frame
                        // is built.
                        pbll.DeleteStant(strStanState);
                        string t1 = dgvBJSF.Rows[0].Cells[1].Value.ToString();
                        string t2 = dgvBJSF.Rows[1].Cells[1].Value.ToString();
                        string t3 = dgvBJSF.Rows[2].Cells[1].Value.ToString();
                        string t4 = dgvBJSF.Rows[3].Cells[1].Value.ToString();
                        string t5 = dgvBJSF.Rows[4].Cells[1].Value.ToString();
                        string t6 = dgvBJSF.Rows[5].Cells[1].Value.ToString();
                        string t7 = dgvBJSF.Rows[6].Cells[1].Value.ToString();
                        string t8 = dgvBJSF.Rows[7].Cells[1].Value.ToString();
                        Model.SFStand sif2 = new Model.SFStand();
                        sif2.CardType = strStanState;
                        sif2.FreeMinute = Convert.ToInt32(txtFreeMin.Text.Trim());
                        sif2.TopSF = Convert.ToDecimal(txtMaxMoney.Text.Trim());
                        sif2.Hours = 1; 
                        sif2.JE = Convert.ToDecimal(t1);
                        pbll.AddStant(sif2);
                        sif2.Hours = 2; 
                        sif2.JE = Convert.ToDecimal(t2);
                        pbll.AddStant(sif2);
                        sif2.Hours = 3; 
                        sif2.JE = Convert.ToDecimal(t3);
                        pbll.AddStant(sif2);
                        sif2.Hours = 4; 
                        sif2.JE = Convert.ToDecimal(t4);
                        pbll.AddStant(sif2);
                        sif2.Hours = 5; 
                        sif2.JE = Convert.ToDecimal(t5);
                        pbll.AddStant(sif2);
                        sif2.Hours = 6; 
                        sif2.JE = Convert.ToDecimal(t6);
                        pbll.AddStant(sif2);
                        sif2.Hours = 7; 
                        sif2.JE = Convert.ToDecimal(t7);
                        pbll.AddStant(sif2);
                        sif2.Hours = 8; 
                        sif2.JE = Convert.ToDecimal(t8);
                        pbll.AddStant(sif2);
                        // For the frame only, t7 and t8 fall back to "30" when they are not one of
                        // the listed values; the stored records keep the cell values. t5 and t6
                        // are money amounts scaled like the daily maximum, so 2.5 gives 25 or 250,
                        // and are then split by ToHiLow.
                        string[] strSet = new string[] { "15", "30", "60", "90", "120" };
                        if (!strSet.Contains(t8)) t8 = "30";
                        if (!strSet.Contains(t7)) t7 = "30";
                        int t6s = 0;
                        int t7s = 0;
                        if (Model.PubVal.iXsdNum == 1)
                            t6s = Convert.ToInt32(Convert.ToDouble(t5) * 10);
                        else
                            t6s = Convert.ToInt32(Convert.ToDouble(t5) * 100);
                        if (Model.PubVal.iXsdNum == 1)
                            t7s = Convert.ToInt32(Convert.ToDouble(t6) * 10);
                        else
                            t7s = Convert.ToInt32(Convert.ToDouble(t6) * 100);
                        long[] ddst = new long[3];
                        ddst[2] = t6s;
                        ddst = ToHiLow(ddst);
                        long[] ddsd = new long[3];
                        ddsd[2] = t7s;
                        ddsd = ToHiLow(ddsd);
                        strTime1 = "";
                        // The type-3 body is t1 to t4 as one byte each, then t8 followed by t7,
                        // then ToHiLow's index 0 for both money values and index 1 for both,
                        // followed by 28 zero digits.
                        strTime1 = Convert.ToInt32(t1).ToString("X2") + Convert.ToInt32(t2).ToString("X2") + Convert.ToInt32(t3).ToString("X2") + Convert.ToInt32(t4).ToString("X2") + Convert.ToInt32(t8).ToString("X2") +
                            Convert.ToInt32(t7).ToString("X2") + ddst[0].ToString("X2") + ddsd[0].ToString("X2") + ddst[1].ToString("X2") + ddsd[1].ToString("X2") +
                            "0000000000000000000000000000";
                        strTime1 = "01" + msg + strTime1 + maxMoneyBytes[0].ToString("X2") + strljxz + "05" + Convert.ToInt32(txtAddMoney.Text.Trim()).ToString("X2") + maxMoneyBytes[1].ToString("X2") + "00";
                    }
                    else
                    {
                        // The day/night body takes day (column 1) before night (column 2) in each
                        // pair: rows 0 and 1; the time unit in minutes as four hex digits with row
                        // 4; index 0 of the row 5 values, row 6 and index 0 of the row 7 values;
                        // index 1 of rows 5 and 7; then the first-unit minutes. Minutes are hours
                        // times 60 plus minutes, so 1 hour 30 minutes gives 90, written "005A".
                        if (ckbDayNight.Checked)
                        {
                            long[] danxian = new long[3];
                            danxian[2] = Convert.ToInt32(dgvDayNight.Rows[5].Cells[1].Value.ToString());
                            danxian = ToHiLow(danxian);
                            long[] danxian1 = new long[3];
                            danxian1[2] = Convert.ToInt32(dgvDayNight.Rows[5].Cells[2].Value.ToString());
                            danxian1 = ToHiLow(danxian1);
                            long[] danxian2 = new long[3];
                            danxian2[2] = Convert.ToInt32(dgvDayNight.Rows[7].Cells[1].Value.ToString());
                            danxian2 = ToHiLow(danxian2);
                            long[] danxian3 = new long[3];
                            danxian3[2] = Convert.ToInt32(dgvDayNight.Rows[7].Cells[2].Value.ToString());
                            danxian3 = ToHiLow(danxian3);

                            string tt = "";
                            tt += Convert.ToInt32(dgvDayNight.Rows[0].Cells[1].Value.ToString()).ToString("X2") + Convert.ToInt32(dgvDayNight.Rows[1].Cells[1].Value.ToString()).ToString("X2");
                            tt += Convert.ToInt32(dgvDayNight.Rows[0].Cells[2].Value.ToString()).ToString("X2") + Convert.ToInt32(dgvDayNight.Rows[1].Cells[2].Value.ToString()).ToString("X2");
                            tt += (Convert.ToInt32(dgvDayNight.Rows[2].Cells[1].Value.ToString()) * 60 + Convert.ToInt32(dgvDayNight.Rows[3].Cells[1].Value.ToString())).ToString("X4") + Convert.ToInt32(dgvDayNight.Rows[4].Cells[1].Value.ToString()).ToString("X2");
                            tt += (Convert.ToInt32(dgvDayNight.Rows[2].Cells[2].Value.ToString()) * 60 + Convert.ToInt32(dgvDayNight.Rows[3].Cells[2].Value.ToString())).ToString("X4") + Convert.ToInt32(dgvDayNight.Rows[4].Cells[2].Value.ToString()).ToString("X2");
                            tt += danxian[0].ToString("X2") + danxian1[0].ToString("X2");
                            tt += Convert.ToInt32(dgvDayNight.Rows[6].Cells[1].Value.ToString()).ToString("X2") + Convert.ToInt32(dgvDayNight.Rows[6].Cells[2].Value.ToString()).ToString("X2");
                            tt += danxian2[0].ToString("X2") + danxian3[0].ToString("X2");
                            tt += danxian[1].ToString("X2") + danxian1[1].ToString("X2");
                            tt += danxian2[1].ToString("X2") + danxian3[1].ToString("X2");
                            //首计时单位(分)·
                            tt += (Convert.ToInt32(dgvDayNight.Rows[8].Cells[1].Value.ToString()) * 60 + Convert.ToInt32(dgvDayNight.Rows[9].Cells[1].Value.ToString())).ToString("X4");
                            tt += (Convert.ToInt32(dgvDayNight.Rows[8].Cells[2].Value.ToString()) * 60 + Convert.ToInt32(dgvDayNight.Rows[9].Cells[2].Value.ToString())).ToString("X4");
                            strTime1 = "01" + msg + tt + maxMoneyBytes[0].ToString("X2") + strljxz + "02" + Convert.ToInt32(txtAddMoney.Text.Trim()).ToString("X2") + maxMoneyBytes[1].ToString("X2") + "00";
                        }
                        else if (ckbTime.Checked)
                        {
                            // The time body holds the index 0 results for the unit minutes and
                            // first-unit minutes, each followed by its money byte. Then come the
                            // unit minutes again as four hex digits with the unit money, zero
                            // padding, the first-unit money, more zeros, and finally the index 1
                            // results for both.
                            long[] qsjhz = new long[3];
                            qsjhz[2] = Convert.ToInt32(cmbDWMin.Text.Trim());
                            qsjhz = ToHiLow(qsjhz);

                            long[] qsjhz1 = new long[3];
                            qsjhz1[2] = Convert.ToInt32(cmbDWFirst.Text.Trim());
                            qsjhz1 = ToHiLow(qsjhz1);

                            string tt = "";
                            tt += qsjhz[0].ToString("X2") + Convert.ToInt32(cmbDWMoney.Text).ToString("X2");
                            tt += qsjhz1[0].ToString("X2") + Convert.ToInt32(cmbMoneyFirst.Text).ToString("X2");
                            tt += (Convert.ToInt32(cmbDWMin.Text)).ToString("X4") + (Convert.ToInt32(cmbDWMoney.Text)).ToString("X2") + "00000000000000";
                            tt += Convert.ToInt32(cmbMoneyFirst.Text).ToString("X2") + "00";
                            tt += "000000000000" + qsjhz[1].ToString("X2") + qsjhz1[1].ToString("X2");
                            strTime1 = "01" + msg + tt + maxMoneyBytes[0].ToString("X2") + strljxz + "01" + Convert.ToInt32(txtAddMoney.Text.Trim()).ToString("X2") + maxMoneyBytes[1].ToString("X2") + "00";
                        }
                        else
                        {
                            // The order and plain frames both reuse the hourly body built in the
                            // dgvStandard loop and differ only in their mode byte.
                            if (ckbOrder.Checked)
                            {
                                strTime1 = "01" + msg + strTime1 + maxMoneyBytes[0].ToString("X2") + strljxz + "0A" + Convert.ToInt32(txtAddMoney.Text.Trim()).ToString("X2") + maxMoneyBytes[1].ToString("X2") + "00";
                            }
                            else
                            {
                                strTime1 = "01" + msg + strTime1 + maxMoneyBytes[0].ToString("X2") + strljxz + "00" + Convert.ToInt32(txtAddMoney.Text.Trim()).ToString("X2") + maxMoneyBytes[1].ToString("X2") + "00";
                            }
                        }
                    }

                    // The five flag and value records are added only after every DeleteStant call
                    // above, so no delete removes them.
                    pbll.AddStant(si4);
                    pbll.AddStant(si);
                    pbll.AddStant(si5);
                    pbll.AddStant(si2);
                    pbll.AddStant(si6);
                    // strState has one entry per grid row at the same index; unchecked rows stay
                    // null.
                    string[] strState = new string[dgvChargeCheDao.Rows.Count];
                    if (dgvChargeCheDao.Rows.Count > 0)
                    {
                        for (int i = 0; i < dgvChargeCheDao.Rows.Count; i++)
                        {
                            string strChecked = dgvChargeCheDao.Rows[i].Cells["ChanggeName"].EditedFormattedValue.ToString();
                            if (strChecked == "True")
                            {
                                // Each checked lane gets its own SedBll built from the row's IP.
                                // XieYi 1 sends the frame through LoadCharge with the card send
                                // type. XieYi 0 sends it through axznykt_1, with the control
                                // number as a short and the send type parsed from hex into a byte
                                // ("0A" would give 10). Any other XieYi sends nothing and leaves
                                // the entry null.
                                int ShortCtrlNumber = Convert.ToInt32(dgvChargeCheDao.Rows[i].Cells["SFCtrlNumber"].Value.ToString());
                                string strIP = dgvChargeCheDao.Rows[i].Cells["SFIP"].Value.ToString();
                                int iXieYi = Convert.ToInt32(dgvChargeCheDao.Rows[i].Cells["SFXieyi"].Value.ToString());
                                SYBEVAN.SedBll sb = new SYBEVAN.SedBll(strIP, 1007, 1005);
                                if (iXieYi == 1)
                                {
                                    strState[i] = sb.LoadCharge(ShortCtrlNumber, strCardSendType, strTime1, iXieYi);
                                }
                                else if (iXieYi == 0)
                                {
                                    short ctr = Convert.ToInt16(ShortCtrlNumber);
                                    byte strCardFalg = Convert.ToByte(Convert.ToInt32(strCardSendType, 16));
                                    strState[i] = axznykt_1.LoadDinnerPrice2010znykt_(ref ctr, ref strCardFalg, ref strTime1);
                                }
                            }
                        }
                        // A result other than "0" counts as a failure, so a checked lane whose
                        // entry is null is also listed by control number. When checkBox3 is
                        // ticked, the first strState entry decides whether cmbHandJH2's text is
                        // listed.
                        string sFail = "";
                        if (checkBox3.Checked)  //判断手动车道是否修改
                        {
                            if (strState[0] != "0")
                            {
                                sFail += "【" + cmbHandJH2.Text + "】";
                            }
                        }
                        for (int i = 0; i < dgvChargeCheDao.Rows.Count; i++)
                        {
                            string strChecked = dgvChargeCheDao.Rows[i].Cells["ChanggeName"].EditedFormattedValue.ToString();
                            if (strChecked == "True")
                            {
                                if (strState[i] != "0")
                                {
                                    sFail += "【" + dgvChargeCheDao.Rows[i].Cells["SFCtrlNumber"].Value.ToString() + "】";
                                }
                            }
                        }
                        // Success is logged and shown only when no lane failed. If the lane grid
                        // has no rows, no message is shown at all.
                        if (sFail == "")
                        {
                            log.Add(this.Text, "成功加载收费标准");
                            MessageBox.Show("加载成功！", "提示");
                        }
                        else
                        {
                            MessageBox.Show("与控制机" + sFail + "通讯不通", "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // The log entry and the error message are tagged btnSFLoad_Click rather than
                    // with this method's name.
                    log.Add(this.Text + ":btnSFLoad_Click", ex.Message + "\r\n" + ex.StackTrace);
                    MessageBox.Show(ex.Message + "\r\nbtnSFLoad_Click", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }
        #endregion
    }
}
