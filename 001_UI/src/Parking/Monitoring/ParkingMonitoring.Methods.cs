using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using Model;
using UI.CR;

namespace UI.Parking
{
    /// <summary>The monitoring window's own steps: lanes, counts, reads, messages, gate, voice.</summary>
    public partial class ParkingMonitoring
    {
        public ParkingMonitoring(Form main)
        {
            InitializeComponent();
            bll = new BLL.ParkingSetBLL(); log = new BLL.OptLogBLL(); eventBLL = new BLL.EventRecordBLL(); Ibll = new BLL.IssueCardBLL();
            iAutoColor = new int[L];
            RollingList = new List<CR.Rolling>();
            Load += ParkingMonitoring_Load;
            FormClosing += ParkingMonitoring_FormClosing;
        }

        /// <summary>Lanes of this workstation into the system variables (GetChannelToVar, as the login loads them), the lane labels and the run flag.</summary>
        private void Form4Init()
        {
            bll.GetChannelToVar(Model.PubVal.sLocalPC);
            for (int i = 0; i < Lbl_ChannelList.Count; i++)
                Lbl_ChannelList[i].Text = i < Model.PubVal.Channels.Length ? Model.PubVal.Channels[i].sInOutName : "";
            Model.PubVal.Quit_Flag = true;
        }

        /// <summary>Remaining spaces: total (with correction) less the cars in the park.</summary>
        private void loadCar()
        {
            int inPark = bll.GetMyCarComeRecord(" 1=1").Rows.Count;
            int remain = Model.PubVal.iParkTotalSpaces - inPark;
            if (InvokeRequired) Invoke(new Action(() => lblRemainCar.Text = remain.ToString())); else lblRemainCar.Text = remain.ToString();
        }

        /// <summary>Binds the latest entry records and the day's exit records, latest first, to their grids.</summary>
        private void GetBinInOut()
        {
            DataTable dt = bll.GetMyCarComeRecord(" 1=1 order by InTime desc");
            DataTable dtOut = Ibll.GetWhereCarCharge(" datediff(day,OutTime,getdate())=0", DateTime.Now).Tables[0];
            Action a = () => { dgvInCarRecords.DataSource = dt; dgvOurCarRecords.DataSource = dtOut; };
            if (InvokeRequired) Invoke(a); else a();
        }

        private void RefreshInOut() { GetBinInOut(); loadCar(); }

        /// <summary>Handles the read ReadCard took (cCardNO, lane in modulus, Flag 0 entry / 1 exit) on the window's thread:
        /// entry writes the record and opens, exit charges a paying car or lets a card car out.</summary>
        private void GetReadCard()
        {
            Model.PubVal.OverCharge_Flag = true;
            bDzBill[modulus] = false;   // the plate read is taken
            try
            {
                if (!FillOutData()) return;
                if (Flag == 0) { LoadCarGo(); JjcgetWriteStore(); DZNOShiBie(modulus); }
                else
                {
                    LoadCarGoOut();
                    string kind = CardType[modulus].Length < 3 ? "" : CardType[modulus].Substring(0, 3);
                    if (kind == "Tmp" || kind == "Mtp") TempCarGo();   // a car that pays: the charge window
                    else { JJcUpdateStore(); Flag1hereopen(); }        // month, free and stored-value cards leave by the card's own rules
                }
                RefreshInOut();
            }
            finally { Model.PubVal.OverCharge_Flag = false; }
        }

        /// <summary>Takes the picture of a lane's camera (抓拍), as a car's picture at a lane is taken, and returns its file.</summary>
        private string EnterPat_Photo(int lane)
        {
            ImageSavePath(lane, 0);
            Mycaptureconvert(lane, 0);
            if (Model.PubVal.iCarPosLed == 0)
            {
                CR.CR.AddShuiYin(Files, FilesJpg, Model.PubVal.Channels[lane].sInOutName, "", "抓拍", lane);
            }
            return FilesJpg;
        }

        /// <summary>Opens a lane's gate without a plate read (operator button).</summary>
        private void DZNOShiBie(int lane)
        {
            var ch = Model.PubVal.Channels[lane];
            SendVoice.SendOpen(axznykt_1, ch.iCtrlID, ch.sIP, 12, 5, m_hLPRClient[lane], ch.iXieYi);
            DisplayInformation("[" + ch.sInOutName + "]开闸");
        }

        /// <summary>A car let in by the operator after a confirm (full park …): record and open.</summary>
        private void updateCPH(List<string> d)
        {
            int lane = Convert.ToInt32(d[0]);
            bll.AddAdmission(new AdmissionModel { CardNO = d[1], CPH = d[2], InTime = Convert.ToDateTime(d[4]), InPic = d[5], CardType = d[6], Temp4 = d[7],
                InGateName = Model.PubVal.Channels[lane].sInOutName, InOperator = Model.PubVal.sUserName, InOperatorCard = Model.PubVal.sUserCard, BigSmall = Model.PubVal.Channels[lane].iBigSmall }, 1);
            DZNOShiBie(lane);
            RefreshInOut();
        }

        /// <summary>Result handed back by the charge window: [card type, plate, fee, lane].</summary>
        private void BinData(List<string> d)
        {
            Action a = () => { lblbuckleMoney.Text = d[2]; DisplayInformation("[" + d[1] + "]收费" + d[2] + "元"); RefreshInOut(); };
            if (InvokeRequired) Invoke(a); else a();
        }

        /// <summary>证件抓拍 of the charge window: the lane camera's picture, kept (File) as the exit's ID picture until the exit is written.</summary>
        private void CaptureIDCardPhoto() => File = EnterPat_Photo(modulus);

        /// <summary>Shows a line in the status bar and the operator log.</summary>
        private void DisplayInformation(string info)
        {
            Action a = () => { LblDisplay.Text = info; bDisplayDelay = true; iDisplayDelay = 0; };
            if (InvokeRequired) BeginInvoke(a); else a();
            CR.CR.WriteToTxtFile(info);
        }

        /// <summary>Shows a notice over the window; size 0 keeps the default font.</summary>
        private void ShowLoadAlert(string msg, float fontSize, int height)
        {
            Action a = () =>
            {
                LblDisplay.Text = msg;
                m_AlertOnLoad?.Close();
                m_AlertOnLoad = new Form { Text = "提示", TopMost = true, ShowInTaskbar = false, Width = 420, Height = height > 0 ? height + 60 : 160, StartPosition = FormStartPosition.CenterScreen };
                var l = new Label { Dock = DockStyle.Fill, Text = msg, TextAlign = ContentAlignment.MiddleCenter };
                if (fontSize > 0) l.Font = new Font(l.Font.FontFamily, fontSize);
                m_AlertOnLoad.Controls.Add(l);
                m_AlertOnLoad.Show(this);
            };
            if (InvokeRequired) BeginInvoke(a); else a();
        }

        private void PlayVoice(string voice, bool wait)
        {
            var ch = Model.PubVal.Channels[modulus];
            SendVoice.VoiceLoad(axznykt_1, ch.iCtrlID, ch.sIP, voice, m_nSerialHandle[modulus], ch.iXieYi);
        }

        /// <summary>Speaks a sentence on a lane's board (text in GB2312 hex).</summary>
        private void SendCustomVoice(string text, int lane) => SendVioce(CR.CR.GetStrTo16(text), lane);

        private static string ConvertToBin(char c) => CR.CR.ConvertToBin(c);
        private static string UserMd5(string s) => SYBEVAN.CR.UserMd5(s);
        private static void storePic(byte[] data, string file) => System.IO.File.WriteAllBytes(file, data);
        private void serialRECV(int nSerialHandle, IntPtr pRecvData, int uRecvSize, IntPtr pUserData) { }

        private void unlockcar(string cph, int lane)
        {
            unlockcarlt.Add(cph);
            DisplayInformation("[" + cph + "]已解锁");
        }

        /// <summary>True when a no-passing rule (card types, controllers, weekdays, hours) covers this card type here now.</summary>
        private bool IsForbidden(string ctrlId, string cardType, DateTime now)
        {
            return new BLL.InOutPermitionBLL().GetModel("").Any(p => (p.CardTypes ?? "").Split(',').Contains(cardType) && (p.CtrlNumbers ?? "").Split(',').Contains(ctrlId)
                && (p.WeekDays ?? "").Contains(((int)now.DayOfWeek).ToString()) && now.TimeOfDay >= p.TimeBegin.TimeOfDay && now.TimeOfDay <= p.TimeEnd.TimeOfDay);
        }

        /// <summary>True when the same card was read in the last seconds (no second voice).</summary>
        private bool IdCardMemory(string card)
        {
            string key = "ID" + card;
            bool seen = dicRepeatData.TryGetValue(key, out var t) && (DateTime.Now - t).TotalSeconds < 10;
            dicRepeatData[key] = DateTime.Now;
            return seen;
        }

        private void Get_MonthCardChargeTime(string card, string cardType, ref DateTime start, ref DateTime end)
            => CR.CR.Get_MonthCardChargeTime(card, start.ToString(), end.ToString(), ref start, ref end);

        private AdmissionModel GetModel(int lane, string cph, string reason) => new AdmissionModel
        {
            CPH = cph, CardNO = cph, InTime = DateTime.Now, InGateName = Model.PubVal.Channels[lane].sInOutName, FreeReason = reason,
            InOperator = Model.PubVal.sUserName, InOperatorCard = Model.PubVal.sUserCard, BigSmall = Model.PubVal.Channels[lane].iBigSmall
        };

        /// <summary>The shift hand-over (GetHuanBan's sums) as the one row of MYjiaojieWorkTable that InsertData writes, as the login builds it.</summary>
        private DataTable DataModel(List<decimal> Data, string JiaoWorkName, string JieWorkName, string GoWorkTime, string AfterWorkTime)
            => LoginHtmlBLL.DataModel(Data, JiaoWorkName, JieWorkName, GoWorkTime, AfterWorkTime);

        private void GetPrint(RichTextBox box, PrintPageEventArgs e) => e.Graphics.DrawString(box.Text, box.Font, Brushes.Black, e.MarginBounds);

        /// <summary>Opens the cameras of each lane shown in the four video panels, by the lane's camera settings (its CarChannel row of
        /// MYVideoSet, and with person video its PersonVideo row); person cameras take the slots from 4 on, as where they are closed.</summary>
        private void Myinitcaptrure()
        {
            for (int i = 0; i < Model.PubVal.iChannelCount; i++)
                for (int j = 0; j < 4; j++)
                {
                    if (Lbl_ChannelList[j].Text != Model.PubVal.Channels[i].sInOutName) continue;
                    string[] videos = { Model.PubVal.Channels[i].sCarVideo, Model.PubVal.iPersonVideo == 1 ? Model.PubVal.Channels[i].sPersonVideo : "" };
                    for (int p = 0; p < 2; p++)
                    {
                        DataTable dt = int.TryParse(videos[p], out int video) ? bll.SelectVideo(video) : null;
                        if (dt == null || dt.Rows.Count == 0) continue;
                        DataRow r = dt.Rows[0];
                        int k = i + 4 * p;
                        string type = r["VideoType"].ToString(), ip = r["VideoIP"].ToString(), user = r["VideoUserName"].ToString(), pwd = r["VideoPassWord"].ToString();
                        if (p == 0) strVideoType[j] = strArrVideoType[i] = type;
                        short.TryParse(r["VideoPort"].ToString(), out short port);
                        if (type == "ZNYKTY5" || type == "ZNYKTY15")
                            VzPreview(ip, port, user, pwd, p == 0 ? VideoLiset[j] : SubVideoList[j], k, type);
                        else if (type == "ZNYKTY6")
                        {
                            ZNYKTY6.SzLPRClient_Setup();
                            m_ZNYKTY6[k] = ZNYKTY6.SzLPRClient_OpenEx(ip, (ushort)port, user, pwd);
                            if (LprCallBack == null) LprCallBack = OnSzPlateResult;
                            ZNYKTY6.SzLPRClient_SetPlateInfoCallBack(m_ZNYKTY6[k], LprCallBack, IntPtr.Zero, 1);
                        }
                        else if (type == "ZNYKTY8")
                        {
                            v_Talk[k] = NORDEVEL.Core.SdkDLL.SDK.DeviceFactory.Creator(NORDEVEL.Core.SdkDLL.SDK.EnumDevictType.NewDevice);
                            v_Talk[k].SettingConectAddr(ip);
                            v_Talk[k].ConnectDevice();
                        }
                    }
                }
        }

        /// <summary>A ZNYKTY6 camera's plate (the license follows the detection flag, as in TNetPush_LprResult): handed to the
        /// window as that camera family's plate message, as OnPlateResult does for the Vz cameras.</summary>
        private int OnSzPlateResult(int handle, IntPtr pUserData, IntPtr pResult, IntPtr pImgFull, IntPtr pImgPlateClip, IntPtr pImgBmpPlateClip)
        {
            int lane = handle > 0 ? Array.IndexOf(m_ZNYKTY6, handle) : -1;
            if (lane < 0 || !UI.CR.PubVal.bAutoPlateEn) return 0;
            if (lane >= 4) lane -= 4;   // a lane's person camera
            var info = new ZNYKTY6.SZ_LPR_MSG_PLATE_INFO { plate = Marshal.PtrToStringAnsi(pResult + (int)Marshal.OffsetOf(typeof(ZNYKTY6.TNetPush_LprResult), "license")),
                Files = "", FilesJpg = "", CPHFilesJpg = "", img_path = "", startIndex = lane };
            IntPtr ptr = Marshal.AllocHGlobal(Marshal.SizeOf(info));
            Marshal.StructureToPtr(info, ptr, false);
            BeginInvoke(new Action(() => { Message m = Message.Create(hwndMain, MSG_PLATE_INFO16, ptr, IntPtr.Zero); DefWndProc(ref m); }));
            return 0;
        }
        private void AutoModiPingJH() { }
        /// <summary>Takes the next park record a lane's controller keeps (a card shown at its reader): the record, its lane and direction.
        /// A card read is no plate read: the lane has no plate of it and the charge asks no plate confirmation.</summary>
        private bool ReadCardsRecord()
        {
            for (int i = 0; i < Model.PubVal.Channels.Length; i++)
            {
                short mach = (short)Model.PubVal.Channels[i].iCtrlID;
                string rec = axznykt_1.ReadParkRec2010znykt_(ref mach);
                if (rec == null || rec.Length < 38) continue;
                cCardNO = rec; modulus = iIndex = i; Flag = Model.PubVal.Channels[i].iInOut;
                MyChepaiHao[i] = ""; bReadAuto = false;
                return true;
            }
            return false;
        }
        /// <summary>Temporary plates are synced by the card-controller link, which is not attached.</summary>
        private void TempDownLoad() { }

        /// <summary>
        /// 同步减去车牌: the withdrawn plates (CardState 5) this workstation has not yet taken off are taken off each lane's
        /// controller (the loss download, as DownCPHCard takes a plate off a controller it may not open); a plate taken off
        /// every lane is marked for this workstation, and when all are off the withdrawn issues are deleted.
        /// </summary>
        private void FindDeleCPHCard()
        {
            DataSet dsOutCPH = Ibll.GetOutCPHCard(Model.PubVal.iWorkstationNo);
            bool bAllOK = true;
            foreach (DataRow row in dsOutCPH.Tables[0].Rows)
            {
                if (bExit) return;
                if (CPHToLanes(row, true)) Ibll.UpdateTKDownLoad(row["CardNO"].ToString(), DownloadedHere(row));
                else bAllOK = false;
            }
            if (bAllOK && dsOutCPH.Tables[0].Rows.Count > 0)
            {
                Ibll.DelTKRecord();
            }
        }

        /// <summary>
        /// 同步未成功车牌: the plates whose download failed (MYAutoTempChange, not yet sent by this workstation) are sent again
        /// to each lane's controller, as DownCPHCard sends a plate; a plate every lane took is marked for this workstation,
        /// and when all went through the list is cleared.
        /// </summary>
        private void ErrorCPH()
        {
            DataSet dsErrorCPH = Ibll.GetErrorCPHDownLoad(Model.PubVal.iWorkstationNo, 0);
            bool bAllOK = true;
            foreach (DataRow row in dsErrorCPH.Tables[0].Rows)
            {
                if (bExit) return;
                if (CPHToLanes(row, false)) Ibll.UpdateErrorDownLoad(row["CPH"].ToString(), DownloadedHere(row));
                else bAllOK = false;
            }
            if (bAllOK && dsErrorCPH.Tables[0].Rows.Count > 0)
            {
                Ibll.DeleteErrorCPH();
            }
        }

        /// <summary>Sends a plate to (remove: takes it off) the controller of each lane, as DownCPHCard does; lanes of other
        /// protocols count as done, as there. True when every lane took it.</summary>
        private bool CPHToLanes(DataRow row, bool remove)
        {
            SYBEVAN.SedBll sed = new SYBEVAN.SedBll(Model.PubVal.CtrIP, 1007, 1005);
            for (int i = 0; i < Model.PubVal.iChannelCount; i++)
            {
                ChannelModel ch = Model.PubVal.Channels[i];
                if (ch.iXieYi != 1 && !(remove && ch.iXieYi == 3)) continue;
                sed.SetUsbType(ref usbHid, ch.iXieYi);
                string data = CR.CR.GetDownLoadToCPH(row);
                if ((remove ? sed.DownLossloadCard(ch.sIP, ch.iCtrlID, data, ch.iXieYi) : sed.DownloadCard(ch.sIP, ch.iCtrlID, data, ch.iXieYi)) != "0") return false;
            }
            return true;
        }

        /// <summary>The row's download flags with this workstation's marked downloaded.</summary>
        private static string DownloadedHere(DataRow row)
        {
            string strDownLoad = row["DownloadSignal"].ToString().PadRight(50, '0');
            int iWorkstationNo = Model.PubVal.iWorkstationNo;
            return strDownLoad.Substring(0, iWorkstationNo - 1) + "1" + strDownLoad.Substring(iWorkstationNo);
        }
    }
}
