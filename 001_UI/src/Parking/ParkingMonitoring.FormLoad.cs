/*
 * Runs the one-time start-up of the online monitoring screen when it loads. It first resets the
 * per-lane state arrays and checks the start-up licence flag, closing the form at once if that
 * flag is off. It then fills the control lists for lanes 0 to 3, binds the combo boxes, applies
 * one of three skins and starts two background reader threads. Depending on configuration flags it
 * opens UDP and TCP listeners, per-lane third-party TCP endpoints and robot connections, then sets
 * button rights and the talkback tab. Later steps rely on the arrays, lists and flags set in
 * earlier steps.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Drawing;
using System.IO.Ports;
using System.Net;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using SYBEVAN;
using System.Net.Sockets;
using System.Net.NetworkInformation;
using Newtonsoft.Json;
using System.IO;
using UI.Language;
using UI.CR;

namespace UI.Parking
{
    /// <summary>
    /// 在线监控
    /// </summary>
    public partial class ParkingMonitoring : FormBase
    {
        /// <summary>
        /// Everything runs inside one try block. Any exception logs and shows the message and stack
        /// trace, and every step after the failing one is skipped. A failure early on therefore
        /// leaves threads unstarted, listeners unopened and tabs not pruned.
        /// </summary>
        private unsafe void ParkingMonitoring_Load(object sender, EventArgs e)
        {
            try
            {
                // These mouse handlers are attached in code, once for each time Load runs on this
                // form instance. The double-click handler goes on groupBox1, and the double-click,
                // down and enter handlers go on the parking-space group.
                this.groupBox1.MouseDoubleClick += new MouseEventHandler(groupBox1_MouseDoubleClick);
                this.grpZBCarPlaceNum.MouseDoubleClick += new MouseEventHandler(grpZBCarPlaceNum_MouseDoubleClick);
                this.grpZBCarPlaceNum.MouseDown += new MouseEventHandler(grpZBCarPlaceNum_MouseDown);
                this.grpZBCarPlaceNum.MouseEnter += new EventHandler(grpZBCarPlaceNum_MouseEnter);
                // Runs only when this configuration value is exactly 1. It deletes the stored
                // pre-appearance rows that belong to this PC's name (sLocalPC).
                if (Model.PubVal.iNoOutSameCarNoInDiffStaion == 1)
                {
                    bll.DeletePreAppearanceInfoByPCName(Model.PubVal.sLocalPC);
                }

                // Gets a memory block from the talk DLL and keeps the returned pointer in
                // pTalkParam.
                pTalkParam = LCTalkDll.LCTalkThrDll.Lc_Talk_GetMem();
                wave1 = new MediaLib.Wave();
                // Creates the wave output stream with a buffer size argument of 32768.
                this.OutDataStream = new MediaLib.WaveOutStream(32768);
                CR.CR.ShowDataGrid(this.dgvInCarRecords);
                CR.CR.ShowDataGrid(this.dgvOurCarRecords);
                // Resets 11 per-lane slots, indices 0 to 10, so every array used here needs at
                // least 11 elements. nCamId is set to 11, a value no slot index has. The last in
                // and out plate times start one minute in the past rather than at DateTime's
                // default.
                for (int i = 0; i < 11; i++)
                {
                    strReadPicFile[i] = "";
                    strReadPicFileJpg[i] = "";
                    strCardTmp[i] = "";
                    strCPHColor[i] = "";
                    AutoCPH[i] = "";
                    bOffLine[i] = false;
                    bLoadFullCW[i] = true;
                    bStopIn[i] = false;
                    bStopInInit[i] = false;
                    nCamId[i] = 11;
                    bIsMoth[i] = false;
                    m_hLPRClient[i] = 0;
                    strOutContinuityCPH[i] = "";
                    pUid[i] = IntPtr.Zero;
                    dtInOnPlate[i] = System.DateTime.Now.AddMinutes(-1);
                    dtoutOnPlate[i] = System.DateTime.Now.AddMinutes(-1);
                }
                // bExit is cleared before either reader thread is created further down.
                bExit = false;
                // Configures the serial control from settings. Convert.ToByte throws an
                // OverflowException for a port number above 255, and that exception lands in the
                // catch block at the end.
                this.axznykt_1.CommNo = Convert.ToByte(Model.PubVal.iParkCom);
                this.axznykt_1.PropertyX = Convert.ToInt32(Model.PubVal.lType);
                this.axznykt_1.PropertyY = 3;
                // Licence gate: when bStart is false a warning is shown and the form closes. Both
                // reader-thread exit flags are marked done because neither thread has been started
                // at this point. Nothing below this check runs in that case.
                if (Model.PubVal.bStart == false)
                {
                    MessageBox.Show("请插入加密狗", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    bThreadReadExitOK = true;
                    bThreadReadTimer3ExitOK = true;
                    this.Close();
                    return;
                }
                // timer1 ticks every 1000 ms, once a second.
                this.timer1.Enabled = true;
                this.timer1.Interval = 1000;
                this.TmrSEC.Enabled = true;
                this.LblTempNum.Visible = false;
                // Shows the current local time as the first value of the system-time label.
                this.lblSystemTime.Text = System.Convert.ToString(System.DateTime.Now.ToLocalTime());
                this.dgvInCarRecords.AutoGenerateColumns = false;
                this.dgvOurCarRecords.AutoGenerateColumns = false;
                this.richTextBox1.Hide();
                this.richTextBox2.Hide();
                // panel1 is placed at a fixed point here and hidden further down, after the reader
                // threads start.
                this.panel1.Location = new Point(837, 520);
                // Loads every card type, since "1=1" is an always-true filter, and passes the
                // first table to CR.BinDic.
                CR.CR.BinDic(Cbll.GetCardType("1=1").Tables[0]);
                // Keeps the reader-name DataSet for this computer name in ds.
                this.ds = this.bll.GetReadName(CR.CR.GetComputerName());
                this.Getline(false);
                // The system clock is synchronised only when the database is not local.
                if (!PubVal.bIsLocalDB)
                {
                    CR.CR.SetSysTime();
                }
                Model.PubVal.iLoadTimeType = 0;
                // Load_Time starts one day in the past.
                Load_Time = System.DateTime.Now.AddDays(-1);
                // The control lists are filled in lane order 0, 1, 2, 3, so index i in every list
                // refers to the same lane. Add appends, so each list holds exactly four entries
                // only if it was empty before Load. The skin code below indexes VideoLiset[0..3],
                // which is why these lists must be filled first.
                picListDZ.Add(picDZ0);
                picListDZ.Add(picDZ1);
                picListDZ.Add(picDZ2);
                picListDZ.Add(picDZ3);
                picListDG.Add(ImgDG0);
                picListDG.Add(ImgDG1);
                picListDG.Add(ImgDG2);
                picListDG.Add(ImgDG3);
                picListCard.Add(picCard0);
                picListCard.Add(picCard1);
                picListCard.Add(picCard2);
                picListCard.Add(picCard3);
                Lbl_NoList.Add(Lbl_No0);
                Lbl_NoList.Add(Lbl_No1);
                Lbl_NoList.Add(Lbl_No2);
                Lbl_NoList.Add(Lbl_No3);
                Lbl_TypeList.Add(Lbl_Type0);
                Lbl_TypeList.Add(Lbl_Type1);
                Lbl_TypeList.Add(Lbl_Type2);
                Lbl_TypeList.Add(Lbl_Type3);
                Lbl_TimeList.Add(Lbl_Time0);
                Lbl_TimeList.Add(Lbl_Time1);
                Lbl_TimeList.Add(Lbl_Time2);
                Lbl_TimeList.Add(Lbl_Time3);
                txtCPHList.Add(TxtCarNo0);
                txtCPHList.Add(TxtCarNo1);
                txtCPHList.Add(TxtCarNo2);
                txtCPHList.Add(TxtCarNo3);
                Lbl_ChannelList.Add(Lbl_Channel0);
                Lbl_ChannelList.Add(Lbl_Channel1);
                Lbl_ChannelList.Add(Lbl_Channel2);
                Lbl_ChannelList.Add(Lbl_Channel3);

                // Main video boxes, deputy camera boxes, manual and gate-open buttons, plate
                // pictures and overhaul check boxes for lanes 0 to 3, in that order.
                VideoLiset.Add(NetWorkVideo0);
                VideoLiset.Add(NetWorkVideo1);
                VideoLiset.Add(NetWorkVideo2);
                VideoLiset.Add(NetWorkVideo3);
                SubVideoList.Add(pic_DeputyCamera1);
                SubVideoList.Add(pic_DeputyCamera2);
                SubVideoList.Add(pic_DeputyCamera3);
                SubVideoList.Add(pic_DeputyCamera4);
                ManualList.Add(btnManual0);
                ManualList.Add(btnManual1);
                ManualList.Add(btnManual2);
                ManualList.Add(btnManual3);
                GateOpenList.Add(btnGateOpen0);
                GateOpenList.Add(btnGateOpen1);
                GateOpenList.Add(btnGateOpen2);
                GateOpenList.Add(btnGateOpen3);
                CPHPicLiset.Add(PicCPH0);
                CPHPicLiset.Add(PicCPH1);
                CPHPicLiset.Add(PicCPH2);
                CPHPicLiset.Add(PicCPH3);
                ckbOverhaulLiset.Add(ckbOverhaul0);
                ckbOverhaulLiset.Add(ckbOverhaul1);
                ckbOverhaulLiset.Add(ckbOverhaul2);
                ckbOverhaulLiset.Add(ckbOverhaul3);
                //无牌车出场

                if (UI.CR.PubVal.bOutConfirm)
                {
                    this.btnOutFree.Text = "无牌车出场";
                }
                // Both user combos bind to the same sUserDT table. Giving cmbOutUser its own
                // BindingContext stops a selection in one combo from moving the current row of the
                // other. Setting Text to an empty string leaves both showing no user at start-up.
                cmbInUser.DataSource = Model.PubVal.sUserDT;
                cmbInUser.DisplayMember = "UserName";
                cmbInUser.ValueMember = "UserNO";
                cmbInUser.Text = "";
                cmbOutUser.BindingContext = new BindingContext();
                cmbOutUser.DataSource = Model.PubVal.sUserDT;
                cmbOutUser.DisplayMember = "UserName";
                cmbOutUser.ValueMember = "UserNO";
                cmbOutUser.Text = "";
                // Gate combos come from GetChannelSet for this computer, with 0 for entry lanes
                // and 1 for exit lanes. This matches the iInOut convention used in the QR setup
                // below, where 0 means entry.
                cmbInGateName.DataSource = bll.GetChannelSet(CR.CR.GetComputerName(), 0).Tables[0];
                cmbInGateName.DisplayMember = "InOutName";
                cmbInGateName.ValueMember = "InOut";
                cmbInGateName.Text = "";
                cmbOutGateName.DataSource = bll.GetChannelSet(CR.CR.GetComputerName(), 1).Tables[0];
                cmbOutGateName.DisplayMember = "InOutName";
                cmbOutGateName.ValueMember = "InOut";
                cmbOutGateName.Text = "";
                // Skin selection: 0 is the white skin and 2 is the black skin. Every other value,
                // for example 1, falls to the final else and gets the deep-blue skin. Image files
                // under the application path take priority; for the main background, a missing
                // file falls back to a built-in resource.
                if (UI.CR.PubVal.iSkin == 0)
                {
                    //白色皮肤
                    if (System.IO.File.Exists(UI.CR.PubVal.sAppPath + "\\UIcar\\images\\Video.jpg"))
                    {
                        // The same Video.jpg is loaded into all four main video boxes and both
                        // assisted-capture boxes, but only when that file exists.
                        for (int i = 0; i <= 3; i++)
                        {
                            VideoLiset[i].Image = System.Drawing.Image.FromFile(UI.CR.PubVal.sAppPath + "\\UIcar\\images\\Video.jpg");
                        }
                        pic_AssistedCapture1.Image = System.Drawing.Image.FromFile(UI.CR.PubVal.sAppPath + "\\UIcar\\images\\Video.jpg");
                        pic_AssistedCapture2.Image = System.Drawing.Image.FromFile(UI.CR.PubVal.sAppPath + "\\UIcar\\images\\Video.jpg");                  
                    }

                    // For the background image only, a missing file falls back to the embedded
                    // OnlineTwo resource.
                    if (System.IO.File.Exists(UI.CR.PubVal.sAppPath + "\\UIcar\\images\\OnlineTwo.jpg"))
                    {
                        this.BackgroundImage = System.Drawing.Image.FromFile(UI.CR.PubVal.sAppPath + "\\UIcar\\images\\OnlineTwo.jpg");
                    }
                    else
                    {
                        this.BackgroundImage = UI.Properties.Resources.OnlineTwo;
                    }
                    // Channel labels and plate pictures get the light background colour (234, 241,
                    // 249) that matches the white skin.
                    this.Lbl_Channel0.BackColor = System.Drawing.Color.FromArgb(234, 241, 249);
                    this.Lbl_Channel1.BackColor = System.Drawing.Color.FromArgb(234, 241, 249);
                    this.Lbl_Channel2.BackColor = System.Drawing.Color.FromArgb(234, 241, 249);
                    this.Lbl_Channel3.BackColor = System.Drawing.Color.FromArgb(234, 241, 249);
                    this.PicCPH0.BackColor = System.Drawing.Color.FromArgb(234, 241, 249);
                    this.PicCPH1.BackColor = System.Drawing.Color.FromArgb(234, 241, 249);
                    this.PicCPH2.BackColor = System.Drawing.Color.FromArgb(234, 241, 249);
                    this.PicCPH3.BackColor = System.Drawing.Color.FromArgb(234, 241, 249);
                    // Each of these button images is replaced only when its own file exists.
                    // Otherwise the control keeps its designer image.
                    if (System.IO.File.Exists(UI.CR.PubVal.sAppPath + "\\UIcar\\images\\ReLogin.jpg"))
                    {
                        this.panel1.BackgroundImage = System.Drawing.Image.FromFile(UI.CR.PubVal.sAppPath + "\\UIcar\\images\\ReLogin.jpg");
                    }

                    if (System.IO.File.Exists(UI.CR.PubVal.sAppPath + "\\UIcar\\images\\Close_up.jpg"))
                    {
                        this.pictureBox6.Image = System.Drawing.Image.FromFile(UI.CR.PubVal.sAppPath + "\\UIcar\\images\\Close_up.jpg");
                    }

                    if (System.IO.File.Exists(UI.CR.PubVal.sAppPath + "\\UIcar\\images\\ReLogin_up.jpg"))
                    {
                        this.pictureBox7.Image = System.Drawing.Image.FromFile(UI.CR.PubVal.sAppPath + "\\UIcar\\images\\ReLogin_up.jpg");
                    }

                    if (System.IO.File.Exists(UI.CR.PubVal.sAppPath + "\\UIcar\\images\\SmallClose_up.jpg"))
                    {
                        this.pictureBox8.Image = System.Drawing.Image.FromFile(UI.CR.PubVal.sAppPath + "\\UIcar\\images\\SmallClose_up.jpg");
                    }
                    if (System.IO.File.Exists(UI.CR.PubVal.sAppPath + "\\UIcar\\images\\Minimize_up.jpg"))
                    {
                        // Loads the minimise button image when its file exists.
                        this.picSmall.Image = System.Drawing.Image.FromFile(UI.CR.PubVal.sAppPath + "\\UIcar\\images\\\\Minimize_up.jpg");
                    }
                }
                else if (UI.CR.PubVal.iSkin == 2)
                {
                    // Black skin: the background file comes from the UIcarhei folder, with the
                    // OnlineTwoBlack resource as fallback.
                    if (System.IO.File.Exists(UI.CR.PubVal.sAppPath + "\\UIcar\\UIcarhei\\images\\OnlineTwo.jpg"))
                    {
                        this.BackgroundImage = System.Drawing.Image.FromFile(UI.CR.PubVal.sAppPath + "\\UIcar\\UIcarhei\\images\\OnlineTwo.jpg");
                    }
                    else
                    {
                        this.BackgroundImage = UI.Properties.Resources.OnlineTwoBlack;
                    }
                    // In this skin the change-shift and close images come straight from resources,
                    // with no file check.
                    this.pictureBox7.Image = UI.Properties.Resources.换班upBlack;
                    this.pictureBox6.Image = UI.Properties.Resources.关闭upBlack;
                    //VideoLiset
                    if (System.IO.File.Exists(UI.CR.PubVal.sAppPath + "\\UIcar\\UIcarhei\\images\\Video.jpg"))
                    {
                        // When the black-skin Video.jpg is missing, all six video boxes fall back
                        // to the same embedded image instead.
                        for (int i = 0; i <= 3; i++)
                        {
                            VideoLiset[i].Image = System.Drawing.Image.FromFile(UI.CR.PubVal.sAppPath + "\\UIcar\\UIcarhei\\images\\Video.jpg");
                        }

                        pic_AssistedCapture1.Image = System.Drawing.Image.FromFile(UI.CR.PubVal.sAppPath + "\\UIcar\\UIcarhei\\images\\Video.jpg");
                        pic_AssistedCapture2.Image = System.Drawing.Image.FromFile(UI.CR.PubVal.sAppPath + "\\UIcar\\UIcarhei\\images\\Video.jpg");
                    }
                    else
                    {
                        NetWorkVideo0.Image = UI.Properties.Resources.黑色car;
                        NetWorkVideo1.Image = UI.Properties.Resources.黑色car;
                        NetWorkVideo2.Image = UI.Properties.Resources.黑色car;
                        NetWorkVideo3.Image = UI.Properties.Resources.黑色car;
                        pic_AssistedCapture1.Image = UI.Properties.Resources.黑色car;
                        pic_AssistedCapture2.Image = UI.Properties.Resources.黑色car;
                    }
                    this.pictureBox8.Image = UI.Properties.Resources.换班对话框_03_03black;
                    this.picSmall.Image = UI.Properties.Resources.Small黑up;
                    // The dark grey (71, 74, 79) matches the black background.
                    this.Lbl_Channel0.BackColor = System.Drawing.Color.FromArgb(71, 74, 79);
                    this.Lbl_Channel1.BackColor = System.Drawing.Color.FromArgb(71, 74, 79);
                    this.Lbl_Channel2.BackColor = System.Drawing.Color.FromArgb(71, 74, 79);
                    this.Lbl_Channel3.BackColor = System.Drawing.Color.FromArgb(71, 74, 79);
                    this.PicCPH0.BackColor = System.Drawing.Color.FromArgb(71, 74, 79);
                    this.PicCPH1.BackColor = System.Drawing.Color.FromArgb(71, 74, 79);
                    this.PicCPH2.BackColor = System.Drawing.Color.FromArgb(71, 74, 79);
                    this.PicCPH3.BackColor = System.Drawing.Color.FromArgb(71, 74, 79);
                    // Each status label gets Tag 9999 and white text so it reads on the dark
                    // background.
                    toolStripStatusLabel1.Tag = 9999;
                    toolStripStatusLabel1.ForeColor = System.Drawing.Color.White;
                    lblName.Tag = 9999;
                    lblName.ForeColor = System.Drawing.Color.White;
                    toolStripStatusLabel2.Tag = 9999;
                    toolStripStatusLabel2.ForeColor = System.Drawing.Color.White;
                    lblWorkCard.Tag = 9999;
                    lblWorkCard.ForeColor = System.Drawing.Color.White;
                    toolStripStatusLabel3.Tag = 9999;
                    toolStripStatusLabel3.ForeColor = System.Drawing.Color.White;
                    lblWorkDateTime0.Tag = 9999;
                    lblWorkDateTime0.ForeColor = System.Drawing.Color.White;
                    lblWorkDateTime1.Tag = 9999;
                    lblWorkDateTime1.ForeColor = System.Drawing.Color.White;
                    toolStripStatusLabel6.Tag = 9999;
                    toolStripStatusLabel6.ForeColor = System.Drawing.Color.White;
                    lblSystemTime.Tag = 9999;
                    lblSystemTime.ForeColor = System.Drawing.Color.White;
                    toolStripStatusLabel5.Tag = 9999;
                    toolStripStatusLabel5.ForeColor = System.Drawing.Color.White;
                    LblDisplay.Tag = 9999;
                    LblDisplay.ForeColor = System.Drawing.Color.White;
                    // The lamp-on and lamp-off pictures for lanes 0 to 3 switch to their
                    // black-skin variants.
                    picLampOpen0.Image = UI.Properties.Resources.LampBrightHei;
                    picLampOpen1.Image = UI.Properties.Resources.LampBrightHei;
                    picLampOpen2.Image = UI.Properties.Resources.LampBrightHei;
                    picLampOpen3.Image = UI.Properties.Resources.LampBrightHei;
                    picLampClose0.Image = UI.Properties.Resources.LampDestroyHei;
                    picLampClose1.Image = UI.Properties.Resources.LampDestroyHei;
                    picLampClose2.Image = UI.Properties.Resources.LampDestroyHei;
                    picLampClose3.Image = UI.Properties.Resources.LampDestroyHei;
                    // The notice bar background changes only when the black-skin NoticeBar.jpg
                    // exists.
                    if (System.IO.File.Exists(UI.CR.PubVal.sAppPath + "\\UIcar\\UIcarhei\\images\\NoticeBar.jpg"))
                    {
                        this.elementHost1.BackgroundImage = System.Drawing.Image.FromFile(UI.CR.PubVal.sAppPath + "\\UIcar\\UIcarhei\\images\\NoticeBar.jpg");
                        // For one specific sKHName value, the notice host is also moved to left
                        // 448 with width 794.
                        if (Model.PubVal.sKHName == "PRIRIRO")
                        {
                            this.elementHost1.Left = 448;
                            this.elementHost1.Width = 794;
                        }
                    }
                }
                else
                {
                    //白深蓝
                    if (System.IO.File.Exists(UI.CR.PubVal.sAppPath + "\\UIcar\\UIcar_shenlan\\images\\OnlineTwo.jpg"))
                    {
                        // Deep-blue skin: the background file comes from the UIcar_shenlan folder,
                        // with the deep-blue resource as fallback.
                        this.BackgroundImage = System.Drawing.Image.FromFile(UI.CR.PubVal.sAppPath + "\\UIcar\\UIcar_shenlan\\images\\OnlineTwo.jpg");
                    }
                    else
                    {
                        this.BackgroundImage = UI.Properties.Resources.OnlineTwoBlackDeepBlue;
                    }
                    // Unlike the black skin, a missing deep-blue Video.jpg leaves the video boxes
                    // with their designer images.
                    if (System.IO.File.Exists(UI.CR.PubVal.sAppPath + "\\UIcar\\UIcar_shenlan\\images\\Video.jpg"))
                    {
                        for (int i = 0; i <= 3; i++)
                        {
                            VideoLiset[i].Image = System.Drawing.Image.FromFile(UI.CR.PubVal.sAppPath + "\\UIcar\\UIcar_shenlan\\images\\Video.jpg");
                        }

                        pic_AssistedCapture1.Image = System.Drawing.Image.FromFile(UI.CR.PubVal.sAppPath + "\\UIcar\\UIcar_shenlan\\images\\Video.jpg");
                        pic_AssistedCapture2.Image = System.Drawing.Image.FromFile(UI.CR.PubVal.sAppPath + "\\UIcar\\UIcar_shenlan\\images\\Video.jpg");
                    }

                    if (System.IO.File.Exists(UI.CR.PubVal.sAppPath + "\\UIcar\\UIcar_shenlan\\images\\NoticeBar.jpg"))
                    {
                        this.elementHost1.BackgroundImage = System.Drawing.Image.FromFile(UI.CR.PubVal.sAppPath + "\\UIcar\\UIcar_shenlan\\images\\NoticeBar.jpg");
                    }
                    // Button images, the (24, 94, 134) label colour and the lamp images are always
                    // taken from deep-blue resources.
                    this.pictureBox7.Image = UI.Properties.Resources.换班upDeepBlue;
                    this.pictureBox6.Image = UI.Properties.Resources.关闭upDeepBlue;
                    this.Lbl_Channel0.BackColor = System.Drawing.Color.FromArgb(24, 94, 134);
                    this.Lbl_Channel1.BackColor = System.Drawing.Color.FromArgb(24, 94, 134);
                    this.Lbl_Channel2.BackColor = System.Drawing.Color.FromArgb(24, 94, 134);
                    this.Lbl_Channel3.BackColor = System.Drawing.Color.FromArgb(24, 94, 134);
                    this.PicCPH0.BackColor = System.Drawing.Color.FromArgb(24, 94, 134);
                    this.PicCPH1.BackColor = System.Drawing.Color.FromArgb(24, 94, 134);
                    this.PicCPH2.BackColor = System.Drawing.Color.FromArgb(24, 94, 134);
                    this.PicCPH3.BackColor = System.Drawing.Color.FromArgb(24, 94, 134);
                    this.pictureBox8.Image = UI.Properties.Resources.换班对话框_03_03DeepBlue;
                    this.picSmall.Image = UI.Properties.Resources.Small深蓝up;
                    this.picLampOpen0.Image = UI.Properties.Resources.LampBrightLan;
                    this.picLampOpen1.Image = UI.Properties.Resources.LampBrightLan;
                    this.picLampOpen2.Image = UI.Properties.Resources.LampBrightLan;
                    this.picLampOpen3.Image = UI.Properties.Resources.LampBrightLan;
                    this.picLampClose0.Image = UI.Properties.Resources.LampDestroyLan;
                    this.picLampClose1.Image = UI.Properties.Resources.LampDestroyLan;
                    this.picLampClose2.Image = UI.Properties.Resources.LampDestroyLan;
                    this.picLampClose3.Image = UI.Properties.Resources.LampDestroyLan;
                }
                // buttonX1 is enabled exactly when bRemainPosLedShowPlate is set.
                if (Model.PubVal.bRemainPosLedShowPlate == true)
                {
                    this.buttonX1.Enabled = true;
                }
                else
                {
                    this.buttonX1.Enabled = false;
                }
                // buttonX3 is enabled exactly when bCPHDJ is set.
                if (Model.PubVal.bCPHDJ == true)
                {
                    this.buttonX3.Enabled = true;
                }
                else
                {
                    this.buttonX3.Enabled = false;
                }
                // With reservations on, the remaining-space group copies the reservation group's
                // size, and its label takes the reservation label's font and position. With
                // reservations off, the group is fixed at 174 by 100 and the label uses a 36 pt
                // bold font at (33, 24).
                if (Model.PubVal.bStartReservation == true)
                {
                    this.groupBox1.Size = grpReservationCar.Size;

                    lblRemainCar.Font = lblReservationCar.Font;
                    lblRemainCar.Location = new Point(lblReservationCar.Location.X, lblReservationCar.Location.Y);

                    this.grpReservationCar.Visible = true;
                }
                else
                {
                    this.groupBox1.Size = new Size(174, 100);
                    lblRemainCar.Font = new Font("宋体", 36, FontStyle.Bold);
                    lblRemainCar.Location = new Point(33, 24);
                    this.grpReservationCar.Visible = false;
                }
                //解决防重复显示
                GetBinInOut();

                Form4Init();
                this.ComeGoFlagSumCar();
                // Both assisted-capture boxes show only when bVideo4 is on and there are more than
                // two channels. For example, 3 or 4 channels show them, while 2 channels hide
                // them.
                if (Model.PubVal.bVideo4 && Model.PubVal.iChannelCount > 2)
                {
                    this.pic_AssistedCapture2.Visible = true;
                    this.pic_AssistedCapture1.Visible = true;
                }
                else
                {
                    this.pic_AssistedCapture1.Visible = false;
                    this.pic_AssistedCapture2.Visible = false;
                }
                // With lane maintenance off, the four overhaul check boxes are hidden. Otherwise
                // they keep their designer visibility.
                if (Model.PubVal.isLaneMaintenance == false)
                {
                    this.ckbOverhaul0.Visible = false;
                    this.ckbOverhaul1.Visible = false;
                    this.ckbOverhaul2.Visible = false;
                    this.ckbOverhaul3.Visible = false;
                }

                // Capture is initialised when either local video or network video is enabled.
                if (Model.PubVal.iEnableVideo == 1 || Model.PubVal.iEnableNetVideo == 1)
                {
                    Myinitcaptrure();

                }
                
                // AutoModiPingJH runs only when both the app flag and the automatic-update flag
                // are set.
                if (Model.PubVal.bAppEnable && UI.CR.PubVal.bAutoUpdateJiHao)
                {
                    AutoModiPingJH();
                }


                #region 读串口
                // Both reader threads start only after the lane arrays, lists and flags above are
                // set, because they run alongside the rest of this method. IsBackground lets the
                // process end without waiting for them.
                fThread = new Thread(new ThreadStart(TimerGet));
                fThread.IsBackground = true;
                fThread.Start();

                fThreadtimer3 = new Thread(new ThreadStart(Timer3Get));
                fThreadtimer3.IsBackground = true;
                fThreadtimer3.Start();

                #endregion
                // panel1 was positioned earlier and is hidden once the threads are running.
                panel1.Hide();
                //预配车
                if (UI.CR.PubVal.bAutoPlateEn)
                {
                    // In automatic-plate mode the pre-configure buttons are relabelled as vehicle
                    // entry and exit. Each is enabled by its own gate flag, bCarInGate or
                    // bCarOutGate.
                    btnPreCPH.Text = "车辆入场";
                    btnUnPreCPH.Text = "车辆出场";
                    btnPreCPH.Enabled = Model.PubVal.bCarInGate;
                    btnUnPreCPH.Enabled = Model.PubVal.bCarOutGate;
                }
                // Reading Handle here creates the window handle if it does not exist yet, and
                // keeps it in hwndMain.
                hwndMain = this.Handle;
                textBox1.Text = "";

                // With the delay flag on, iMin[1] is one more than the in/out limit; for example,
                // a limit of 10 seconds gives 11.
                if (Model.PubVal.bPhotoDGDelay)
                {
                    iMin[1] = Model.PubVal.iInOutLimitSeconds+1;
                }
                // When the card saved in app config matches the logged-in card, the saved
                // LoginDate is restored, so the shift start survives a restart. An unparsable
                // saved date throws and goes to the catch block. For a different card, both keys
                // are overwritten and the login time becomes now.
                if (UI.CR.CR.GetAppConfig("UserCode") == Model.PubVal.sUserCard)
                {
                    Model.PubVal.dLoginTime = Convert.ToDateTime(UI.CR.CR.GetAppConfig("LoginDate"));
                }
                else
                {
                    UI.CR.CR.UpdateAppConfig("UserCode", Model.PubVal.sUserCard);
                    UI.CR.CR.UpdateAppConfig("LoginDate", System.DateTime.Now.ToString());
                    Model.PubVal.dLoginTime = System.DateTime.Now;
                }
                // One UDP listener on recvQRCodePort is opened for all lanes. Only lanes whose
                // sSubJH parses as an IP address are then told where to send QR data.
                if (Model.PubVal.bAutoPrePlate)
                {
                    //监听二维码端口
                    QRCodeBUdp = new BUdp(Model.PubVal.recvQRCodePort);

                    for (int i = 0; i < Model.PubVal.iChannelCount; i++)
                    {
                        IPAddress ip;
                        if (System.Net.IPAddress.TryParse(Model.PubVal.Channels[i].sSubJH, out ip))
                        {                  
                            QRCodeSendPackage qRCodeSendPackage = new QRCodeSendPackage();
                            // The custom code sent is 165 when iType is 0; otherwise it is iType
                            // converted to a byte.
                            if (Model.PubVal.iType == 0)
                            {
                                qRCodeSendPackage.CustomCode = 165;
                            }
                            else
                            {
                                qRCodeSendPackage.CustomCode = Convert.ToByte(Model.PubVal.iType);
                            }
                            IPAddress[] arrIP = Dns.GetHostAddresses(Dns.GetHostName());
                            IPAddress sendIP = IPAddress.Parse("127.0.0.1");
                            foreach (IPAddress ldp in arrIP)
                            {
                                if (ldp.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork)
                                {
                                    sendIP = ldp;
                                    string[] arrTmp = ldp.ToString().Split('.');
                                    string[] arrChn = Model.PubVal.Channels[i].sSubJH.ToString().Split('.');
                                    // The four-part check guards the arrChn indexing, since
                                    // TryParse also accepts shorter address forms.
                                    if (arrChn.Length > 3)
                                    {
                                        if (arrTmp[0] == arrChn[0] && arrTmp[1] == arrChn[1] && arrTmp[2] == arrChn[2])
                                        {
                                            sendIP = ldp;
                                            break;
                                        }
                                    }
                                }
                            }
                            // iIsIn inverts the lane direction: iInOut 0 gives 1, and any other
                            // value gives 0.
                            int iIsIn = 0;
                            if (Model.PubVal.Channels[i].iInOut == 0)
                            {
                                iIsIn = 1;
                            }
                            else
                            {
                                iIsIn = 0;
                            }
                            // Sends the QR settings (local IP, listening port, direction and
                            // controller ID) to the lane device, using port arguments 1007 and
                            // 1005.
                            SedBll sedBll = new SedBll(Model.PubVal.Channels[i].sSubJH, 1007, 1005);
                            string resp = sedBll.LoadQRcodeSet(0, sendIP.ToString(), Model.PubVal.recvQRCodePort, iIsIn, Model.PubVal.Channels[i].iCtrlID, Model.PubVal.Channels[i].sSubJH);
                        }
                        else
                        {
                        }
                    }
                    // The datagram handler is attached once, after every lane has been configured.
                    QRCodeBUdp.DGramRecieved += new EventHandler(QRCodeBUdp_DGramRecieved);
                }


                // The shared listener on port 9007 is created only if at least one exit lane
                // (iInOut 1) has a payment IP. The null check keeps it to a single listener and a
                // single handler subscription even when several exit lanes qualify.
                if (Model.PubVal.bIsDianZiJiaoFei)
                {
                    //监听二维码端口
                    for (int i = 0; i < Model.PubVal.iChannelCount; i++)
                    {
                        if (Model.PubVal.Channels[i].iInOut == 1)
                        {
                            if (!string.IsNullOrEmpty(Model.PubVal.Channels[i].DianZiJiaoFeiIP))
                            {
                                if (UDPSL.QRCodeBUdp == null)
                                {
                                    UDPSL.QRCodeBUdp = new BUdp(9007);
                                    UDPSL.QRCodeBUdp.DGramRecieved += new EventHandler(QRCodeBUdpArray_DGramRecieved);
                                }
                            }
                        }
                    }

                }

                // The channel-machine TCP server starts only when WeChat scan and paper are
                // enabled and the screen is not shown. Otherwise the tab that would list its
                // clients is removed.
                if (Model.PubVal.bCouldWxScan && Model.PubVal.bIsEnablePaper && !Model.PubVal.bIsShowScreen)
                {
                    PubVal.ChannelMachineTcpServer = new AsyncTCPServer(Model.PubVal.tcpServerPort);//端口号
                    // The argument 100 passed to Start is the listening count named in the
                    // comment.
                    PubVal.ChannelMachineTcpServer.Start(100);//监听数目
                    PubVal.ChannelMachineTcpServer.ClientConnected += new EventHandler<AsyncEventArgs>(tcpServer_ClientConnected);
                    // Removing DataReceived before adding it keeps exactly one subscription of
                    // this handler. The other events are simply added.
                    PubVal.ChannelMachineTcpServer.DataReceived -= new EventHandler<AsyncEventArgs>(tcpServer_DataReceived);
                    PubVal.ChannelMachineTcpServer.DataReceived += new EventHandler<AsyncEventArgs>(tcpServer_DataReceived);
                    PubVal.ChannelMachineTcpServer.ClientDisconnected += new EventHandler<AsyncEventArgs>(tcpServer_ClientDisconnected);
                    PubVal.ChannelMachineTcpServer.CompletedSend += new EventHandler<AsyncEventArgs>(tcpServer_CompletedSend);
                    CR.CR.WorkLog("启动服务端成功!", "Work_");

                    // HeartBeatCount starts at 10 before the cancellable heartbeat worker is
                    // started.
                    HeartBeatCount = 10;
                    //后台作业线程（Server端发送心跳包线程）
                    bwHeartBeat = new BackgroundWorker();
                    bwHeartBeat.DoWork += new DoWorkEventHandler(bwHeartBeat_DoWork);
                    bwHeartBeat.WorkerSupportsCancellation = true;
                    bwHeartBeat.RunWorkerAsync();

                    dtClientsConnInfo = new DataTable();
                    dtClientsConnInfo.Columns.Add("InOutName", System.Type.GetType("System.String"));
                    dtClientsConnInfo.Columns.Add("AndroidIP", System.Type.GetType("System.String"));
                    dtClientsConnInfo.Columns.Add("ConnState", System.Type.GetType("System.String"));
                    dtClientsConnInfo.Columns.Add("PrinterInfo", System.Type.GetType("System.String"));
                    for (int i = 0; i < Model.PubVal.iChannelCount; i++)
                    {
                        DataRow row = dtClientsConnInfo.NewRow();
                        row["InOutName"] = Model.PubVal.Channels[i].sInOutName;
                        row["AndroidIP"] = Model.PubVal.Channels[i].AndroidIP;
                        row["ConnState"] = "未连接";
                        row["PrinterInfo"] = "未知";
                        dtClientsConnInfo.Rows.Add(row);
                    }
                    dgClientsConnInfo.AutoGenerateColumns = false;
                    dgClientsConnInfo.DataSource = dtClientsConnInfo;
                }
                else
                {
                    tabControl1.TabPages.Remove(tabPage6);
                }
                // The cloud tab stays only for a non-private cloud park. In that case each label
                // shows its parameter value, or an empty string when the dictionary is null or
                // lacks the key.
                if (!Model.PubVal.bCloudPark)
                {
                    tabControl1.TabPages.Remove(tabPage5);
                }
                else
                {
                    if (!Model.PubVal.bPrivateCloudPark)
                    {
                        Dictionary<string, string> dic = bll.GetSystemParameter();
                        lblTcpConn.Text = dic == null ? "" : (dic.ContainsKey("TcpConn") ? dic["TcpConn"] : "");
                        lblMQConn.Text = dic == null ? "" : (dic.ContainsKey("MQConn") ? dic["MQConn"] : "");
                        lblHttpConn.Text = dic == null ? "" : (dic.ContainsKey("HttpConn") ? dic["HttpConn"] : "");
                        lblMiddlewareVersion.Text = dic == null ? "" : (dic.ContainsKey("MiddlewareVersion") ? dic["MiddlewareVersion"] : "");
                        lblUpdateTime.Text = dic == null ? "" : (dic.ContainsKey("UpdateTime") ? dic["UpdateTime"] : "");
                    }
                    else
                    {
                        tabControl1.TabPages.Remove(tabPage5);
                    }
                }
                // The robot tab is removed when the robot feature is off.
                if (!Model.PubVal.IsEnableRobot)
                {
                    tabControl1.TabPages.Remove(tabPage8);
                }
                //三方支付

                if (Model.PubVal.iStartThreePartyPay == 1)
                {
                    PubVal.AlipayBlueBoxRemoteEP = new IPEndPoint[Model.PubVal.iChannelCount];
                    PubVal.AlipayBlueBoxTCPInterface = new UI.CR.RemoteTCPInterface[Model.PubVal.iChannelCount];
                    lastHBPTime = new DateTime[Model.PubVal.iChannelCount];
                    for (int i = 0; i < Model.PubVal.iChannelCount; i++)
                    {
                        lastHBPTime[i] = System.DateTime.Now;
                        if (!string.IsNullOrEmpty(Model.PubVal.Channels[i].ThreePartyServerIP))
                        {
                            PubVal.AlipayBlueBoxRemoteEP[i] = new IPEndPoint(IPAddress.Parse(Model.PubVal.Channels[i].ThreePartyServerIP), Convert.ToInt32(Model.PubVal.iThreePartyServerPort));
                            PubVal.AlipayBlueBoxTCPInterface[i] = new CR.RemoteTCPInterface();
                            PubVal.AlipayBlueBoxTCPInterface[i].PackageRecieved += new EventHandler(AlipayBlueBoxTCPInterface_PackageRecieved);//支付宝Paycode ，SMPayCode
                        }
                    }

                    // A cancellable background worker runs UpdateTcpStateBW_DoWork once the
                    // per-lane interfaces exist.
                    UpdateTcpStateBW = new BackgroundWorker();
                    UpdateTcpStateBW.DoWork += new DoWorkEventHandler(UpdateTcpStateBW_DoWork);
                    UpdateTcpStateBW.WorkerSupportsCancellation = true;
                    UpdateTcpStateBW.RunWorkerAsync();
                }


                //机器人

                if (Model.PubVal.IsEnableRobot)
                {
                    // The robot SDK is initialised once and its API log is switched on before any
                    // device is connected.
                    UI.CR.Robot.VZClientSDK.SzLPRClient_SDKInit();
                    LogManagement.WriteToFile("机器人SDK全局初始化方法已经调用！", LogLevel.Debug, null);
                    //开启日志api日志
                    UI.CR.Robot.VZClientSDK.SzLPRClient_OpenLog(true);

                    // The device table is created only when none exists yet. Rows are added to it
                    // once for each lane that has a robot IP.
                    if (dtRobotDeviceInfo == null)
                    {
                        dtRobotDeviceInfo = new DataTable();
                        dtRobotDeviceInfo.Columns.Add("InOutName", System.Type.GetType("System.String"));
                        dtRobotDeviceInfo.Columns.Add("RobotIP", System.Type.GetType("System.String"));
                        dtRobotDeviceInfo.Columns.Add("ConnState", System.Type.GetType("System.String"));
                        dtRobotDeviceInfo.Columns.Add("RobotPrinterInfo", System.Type.GetType("System.String"));
                        dtRobotDeviceInfo.Columns.Add("handle", System.Type.GetType("System.String"));
                        dtRobotDeviceInfo.Columns.Add("RmbMachineState", System.Type.GetType("System.String"));
                        dtRobotDeviceInfo.Columns.Add("InOut", System.Type.GetType("System.String"));
                    }
                    int connResult = 0;
                    for (int i = 0; i < Model.PubVal.iChannelCount; i++)
                    {
                        //登录设备
                        if (!string.IsNullOrEmpty(Model.PubVal.Channels[i].RobotIP))
                        {
                            DataRow row = dtRobotDeviceInfo.NewRow();
                            row["InOutName"] = Model.PubVal.Channels[i].sInOutName;
                            row["RobotIP"] = Model.PubVal.Channels[i].RobotIP;
                            row["ConnState"] = "未连接";
                            row["RobotPrinterInfo"] = "未知";
                            row["RmbMachineState"] = "未知";
                            row["InOut"] = Model.PubVal.Channels[i].iInOut;
                            // Connects on port 8557, using the RobotUserName and RobotUserPassWord
                            // settings, each replaced by "admin" when the config returns null. A
                            // positive result is a device handle, and anything else is an error
                            // code.
                            connResult = UI.CR.Robot.VZClientSDK.SzLPRClient_ConnectRobot(Encoding.UTF8.GetBytes(Model.PubVal.Channels[i].RobotIP), 8557, UI.CR.CR.GetAppConfig("RobotUserName") ?? "admin", UI.CR.CR.GetAppConfig("RobotUserPassWord") ?? "admin");
                            LogManagement.WriteToFile(string.Format("开始连接机器人设备,句柄：[{0}],IP地址：[{1}]", connResult, Model.PubVal.Channels[i].RobotIP), LogLevel.Debug, null);
                            // The row is added before ConnState is updated below. Later changes to
                            // a DataRow that is already in the table still show in the bound grid.
                            row["handle"] = connResult;
                            dtRobotDeviceInfo.Rows.Add(row);
                            if (connResult > 0)
                            {
                                // Keeps the handle for lane i. The status and handle dictionaries
                                // are keyed by the DeviceMac field, and removing before adding has
                                // the same effect as overwriting.
                                iRobotHandle[i] = connResult;
                                row["ConnState"] = "连接成功";
                                //mac存储
                                if (dicDeviceStatus.ContainsKey(DeviceMac))
                                {
                                    dicDeviceStatus.Remove(DeviceMac);
                                    dicDeviceStatus.Add(DeviceMac, "open");
                                }
                                else
                                {
                                    dicDeviceStatus.Add(DeviceMac, "open");
                                }
                                //句柄
                                if (dicDeviceConnHandle.ContainsKey(DeviceMac))
                                {
                                    dicDeviceConnHandle[DeviceMac] = connResult;
                                }
                                else
                                {
                                    dicDeviceConnHandle.Add(DeviceMac, connResult);
                                }
                                //设置回调方法
                                if (deceiveMsgCallback == null)
                                {
                                    deceiveMsgCallback = new UI.CR.Robot.VZClientSDK.MessageCallBack(getDeviceStatus);
                                }

                                //收到机器人的数据通过此回调返回给上位机
                                if (deceiveSendMsgCallback == null)
                                {
                                    deceiveSendMsgCallback = new UI.CR.Robot.VZClientSDK.DeviceSendMsgToPc(RobotDataRecieved);
                                }
                                if (recognitionCallBack == null)
                                {
                                    recognitionCallBack = new UI.CR.Robot.VZClientSDK.RecognitionCallBack(RobotData0);
                                }

                                // Registers the state, recognition and device-to-PC message
                                // callbacks for this handle.
                                int setResult = UI.CR.Robot.VZClientSDK.SzLPRClient_SetRobotStateCallBack(connResult, deceiveMsgCallback, IntPtr.Zero);
                                int setCardReaderResult = UI.CR.Robot.VZClientSDK.SzLPRClient_SetRecognitionCallBack(connResult, recognitionCallBack, IntPtr.Zero);
                                int setResult1 = UI.CR.Robot.VZClientSDK.SzLPRClient_SetDeviceSendMsgToPcCallBack(connResult, deceiveSendMsgCallback, IntPtr.Zero);
                            }
                            else
                            {
                                //返回失败信息
                                row["ConnState"] = CR.CR.ConvertHandle(connResult);
                            }
                        }
                    }
                    //机器人数据
                    dgRobotDeviceInfo.AutoGenerateColumns = false;
                    dgRobotDeviceInfo.DataSource = dtRobotDeviceInfo;
                }
                // Lane state, the operator's name and card, and the login time are shown. The date
                // is shown as year-MM-dd and the time as HH:mm:ss, so 9:05:07 becomes "09:05:07".
                iCardMemrySecLimit = Model.PubVal.iInOutLimitSeconds;
                lblName.Text = Model.PubVal.sUserName;
                lblWorkCard.Text = Model.PubVal.sUserCard;
                lblWorkDateTime0.Text = Model.PubVal.dLoginTime.Year.ToString() + "-" + Model.PubVal.dLoginTime.Month.ToString("00") + "-" + Model.PubVal.dLoginTime.Day.ToString("00");
                lblWorkDateTime1.Text = Model.PubVal.dLoginTime.Hour.ToString("00") + ":" + Model.PubVal.dLoginTime.Minute.ToString("00") + ":" + Model.PubVal.dLoginTime.Second.ToString("00");
                this.txtState.Alignment = ToolStripItemAlignment.Right;
                // iLoadCarFlag is set to 20.
                iLoadCarFlag = 20;
                BLL.LeveGroupBLL leveGroupBLL = new BLL.LeveGroupBLL();
                DataSet data = leveGroupBLL.GetQLevel();

                // Four menu names map to four buttons, and each is enabled according to BLevel for
                // the operator's right ID. A button whose menu row is missing keeps its designer
                // state. Rows with other menu names are ignored.
                foreach (DataRow row in data.Tables[0].Rows)
                {
                    if ("btnReportCarCharge" == row["MenuName"].ToString())
                    {
                        btnCarCharge.Enabled = SYBEVAN.CR.BLevel(row["ValidMark"].ToString(), Model.PubVal.iOperatorRightId.ToString());
                    }
                    else if ("btnBlacklist" == row["MenuName"].ToString())
                    {
                        btnInFree.Enabled = SYBEVAN.CR.BLevel(row["ValidMark"].ToString(), Model.PubVal.iOperatorRightId.ToString());
                    }
                    else if ("btnDeadline" == row["MenuName"].ToString())
                    {
                        btnMonthTime.Enabled = SYBEVAN.CR.BLevel(row["ValidMark"].ToString(), Model.PubVal.iOperatorRightId.ToString());
                    }
                    else if ("btnReportVenue" == row["MenuName"].ToString())
                    {
                        btnInPark.Enabled = SYBEVAN.CR.BLevel(row["ValidMark"].ToString(), Model.PubVal.iOperatorRightId.ToString());
                    }
                }
                // Starts talk listening with this window's handle. A return of 0 is logged as
                // success; any other value is followed by a fetch and log of the DLL's last error
                // code.
                int ret = LCTalkDll.LCTalkThrDll.Lc_Listen_Start((uint)this.Handle);
                if (ret == 0)
                {
                    CR.CR.WriteToTxtFile("Lc_Listen_Start(): Success.");
                }
                else
                {
                    int errcode = LCTalkDll.LCTalkThrDll.Lc_Listen_GetLastError();
                    CR.CR.WriteToTxtFile("Lc_Listen_Start(): Failure, errcode = " + errcode.ToString());
                }

                // With talkback disabled, its tab is removed. Otherwise intercom data for type 1
                // is loaded.
                if (!PubVal.isTalkBackNo1Enable1)
                {
                    tabControl1.TabPages.Remove(tabPageTalkBack);
                }
                else
                {
                    DataTable dt = bll.GetIntercom(1);
                    // When the data is null, the channel list, grid and isTalkInint are left as
                    // they were.
                    if (dt != null)
                    {
                        // The shared channel list is cleared, replaced by a list built from the
                        // table and shown through a BindingList.
                        CR.Talkback.TalkUtils.GetTalkChannels.Clear();
                        CR.Talkback.TalkUtils.GetTalkChannels = CR.Talkback.TalkUtils.DataTableToList<CR.Talkback.TalkChannel>(dt);
                        dgvTalkback.DataSource = new BindingList<CR.Talkback.TalkChannel>(CR.Talkback.TalkUtils.GetTalkChannels);
                        LogManagement.WriteToFile(LoggerEnum.NO1TalkLog, "对讲数据初始化成功", LogLevel.Info, null);
                        isTalkInint = true;
                    }
                }
                // The auto-reload flag is consumed here: it is reset and logged once, so a later
                // load does not log it again.
                if (UI.CR.PubVal.bAutoReLoading)
                {
                    PubVal.bAutoReLoading = false;
                    log.Add("在线监控", "自动优化完成");
                }
            }
            catch (Exception ex)
            {
                // Logs and shows the message and stack trace together. Nothing is retried, and the
                // form stays open in whatever state the failing step left it.
                log.Add("在线监控:ParkingMonitoring_Load", ex.Message + "\r\n" + ex.StackTrace);
                MessageBox.Show(ex.Message + "\r\n" + ex.StackTrace, UI.Language.LanguageXML.GetName("CR/D6"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

    }
}
