using System;
using System.Collections.Generic;
using System.Data;
using System.Net;
using System.Reflection;
using System.Windows.Forms;
using BLL;
using Model;

namespace UI.Parking
{
    /// <summary>
    /// 车场设置：本机的停车场参数（MYCHECHANGXITONGSET）与车牌识别参数（MyAutoCPHSet），
    /// 以“项目/值”列表编辑，保存后即更新运行中的参数；设置向导的第 3 步。
    /// 车道设置页：本机的车道（MYGANGWEIKOUSET）添加、修改、删除，即时保存，同设置向导（SaveChannelSet，再 GetChannelToVar）。
    /// 主界面的车道设置（ParkingSet_Flag 0）先显示车道页，停车场参数配置（1）先显示参数页。
    /// </summary>
    public class ParkingSet : ScreenForm
    {
        /// <summary>Parking-table columns whose program field has another name (Model.PubVal).</summary>
        static readonly string SysMap = "StationNO=iWorkstationNo,CarparkNO=iParkingNo,HasImage=iEnableVideo,ImageSave=iImageSave,SaveDays=iImageSaveDays,ImagePath=sImageSavePath,TotalCarSpace=iParkTotalSpaces,CarSpaceScreen=iCarPosLed,CarSpaceScreenNumber=iCarPosLedJH,CarSpaceScreenCom=iCarPosCom,FullSpaceLight=iFullLight,FullSpaceLightNumber=iFullJH,FullSpaceLightCom=iFullCom,MoneyScreen=iSFLed,MoneyScreenCom=iSFLedCom,BillPrint=iBillPrint,FreeCarOK=iFreeCar,TempFreeCarOK=iTempFree,ZJZP=iIDCapture,ZPID=sIDCaptureCard,YKCSSF=iYKOverTimeCharge,CenterSFCS=iTkjTimeOut,CenterCSJE=iTkjTimeOutMoney,SFOption=iChargeOption,SFMode=iChargeType,HasPoint=iXsd,Discount=iDiscount,RealtimeDownload=iRealTimeDownLoad,DownloadCardValid=iICCardDownLoad,TimeLoadMode=iLoadTimeType,TimeLoadInterval=iLoadTimeInterval,InOutTimeInterval=iInOutLimitSeconds,PwdCheck=iCheckPassType,ShowDZState=iShowGateState,ShowReceiveCardBox=iReceiveCardDisplay,CompareAccuracy=iCompareAccuracy,ControlInOut=iIDOneInOneOut,VideoCardType=iVideoCardType,LoadCharge=iAutoLoadCharge,ReadCardLogin=iReadCardLogin,DisplayTime=bDisplayTime,VideoShiftTime=iVideoShiftTime,VideoBrightness=iVideoBrightness,VideoResolution=iVideoResolution,VideoFour=bVideo4,CtrlVolume=sCtrlVolume,PrintFontSize=iPrintFontSize,BillPrintAuto=bBillPrintAuto,TempCardPrePlate=bSetTempCardPlate,AutoPrePlate=bAutoPrePlate,SetTempCardType=bSetTempCardType,SetTempMoney=bSetTempMoney,TempTypeDefineOK=bTempTypeDefine,TempTypeDefineString=sTempTypeDefine,IDNoticeDay=iIDNoticeDay,IdSfCancel=bIdSfCancel,IdReReadHandle=bIdReReadHandle,IdPlateDownLoad=bIdPlateDownLoad,ID1In1OutCardType=sID1In1OutCardType,IDComfirmOpenCardType=sIDComfirmOpenCardType,ForbidSamePosition=bForbidSamePosition,MonthYQRule=bMonthRule,CtrlVoiceLedVersion=iCtrlVoiceLedVersion,CtrlVoiceMode=iCtrlVoiceMode,PcTalkPlate=bPcTalkPlate,CtrlShowPlate=bCtrlShowPlate,CtrlShowStayTime=bCtrlShowStayTime,CtrlShowRemainPos=bCtrlShowRemainPos,CtrlShowInfo=bCtrlShowInfo,CtrlShowCW=bCtrlShowCW,RemainPosLedShowInfo=bRemainPosLedShowInfo,RemainPosLedShowPlate=bRemainPosLedShowPlate,CarPosLedLen=iCarPosLedLen,SFLedType=iSFLedType,SumMoneyHide=bSumMoneyHide,ExitOnlineByPwd=iExitOnlineByPwd,CtrlSetHasPwd=bCtrlSetHasPwd,SoftOpenNoPlate=bSoftOpenNoPlate,AreaDefault=strAreaDefault,OneKeyShortCut=bTmpShowHZ,CheDuiMode=bCheDui,InOutQueryName=bQueryName,ExceptionHandle=bExceptionHandle,ShowTempCardNum=bShowBoxCardNum,ReLoginPrint=bReLoginPrint,FreeCardNoInPlace=bFreeCardNoInPlace,CheckPortFirst=bCheckPortFirst,SaveDetailLog=bDetailLog,OnlyShowThisRemainPos=iOnlyShowThisRemainPos,TempCarPlaceNum=iTempCarPlaceNum,MonthCarPlaceNum=iMonthCarPlaceNum,MoneyCarPlaceNum=iMoneyCarPlaceNum,PersonVideo=iPersonVideo,IDSoftOpen=bIDSoftOpen,IDComfirmOpenEnable=iIDComfirmOpen,PointNum=iXsdNum,NetWorkVideo=iEnableNetVideo,NetWorkVideoType=iEnableNetVideoType,ZGXE=iZGXE,ZGXEType=iZGXEType,ImageAutoDel=bImageAutoDel,ImageAutoDelTime=iImageAutoDelTime,MonthOutChargeType=sMonthOutChargeType,MothRetentionTemp=strMothRetentionTemp,MonthOverTimeChargeType=strMonthOverTimeCharge,MonthDCWChargeType=strMonthDCWCharge,NewEnergyLicensePlateDefaltCardType=StrNewEnergyLicensePlateDefaltCardType,iLaneMaintenance=isLaneMaintenance";
        /// <summary>Plate-recognition columns and their program fields (UI.CR.PubVal unless prefixed M.).</summary>
        static readonly string AutoMap = "AutoPlateEn=bAutoPlateEn,AutoPlateDBJD=iAutoPlateDBJD,InAutoOpenModel=iInAutoOpenModel,OutAutoOpenModel=iOutAutoOpenModel,Yellow2=bYellow2,Indivi=bIndivi,ArmPol=bArmPol,Army2=bArmy2,Tractor=bTractor,OnlyDyellow=bOnlyDyellow,Embassy=bEmbassy,Darmpolice=bDarmpolice,OnlyLocation=bChangeWorkAutoPrint,Night=bNight,MinPlateWidth=nMinPlateWidth,MaxPlateWidth=nMaxPlateWidth,LocalProvince=LocalProvince,ReadCardTime=iReadCardTime,AutoYTime=iAutoYTime,AutoDeleteImg=iAutoDeleteImg,AutoPattern=iAutoPattern,AutoKZ=iAutoKZ,AutoMinutes=bAutoMinutes,AutoSetMinutes=iAutoSetMinutes,AutoColorSet=iAutoColorSet,CphDelay=iCphDelay,SameCphDelay=iSameCphDelay,YImageSave=sImageSavePathBD,InOutConfirm=bInOutConfirm,OutConfirm=bOutConfirm,InMothOpenModel=iInMothOpenModel,OutMothOpenModel=iOutMothOpenModel,bCarInGate=M.bCarInGate,bCarOutGate=M.bCarOutGate,bCarYellowTmp=M.bCarYellowTmp,strCarYellowTmpType=M.strCarYellowTmpType";
        readonly ParkingSetBLL bll = new ParkingSetBLL();
        public readonly CheckBox chkDZ, chkCentral;
        public readonly TabControl tabSet = new TabControl { Dock = DockStyle.Fill };
        public readonly DataGridView dgvChannel = new DataGridView { Dock = DockStyle.Fill, ReadOnly = true, AutoGenerateColumns = false, AllowUserToAddRows = false, MultiSelect = false, SelectionMode = DataGridViewSelectionMode.FullRowSelect, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill };
        public readonly TextBox txtInOutName, txtIP;
        public readonly ComboBox cboInOut, cboXieYi, cboVideo, cboOpenType, cboBigSmall;
        public readonly NumericUpDown numCtrlNumber;
        /// <summary>车道表各列的对照表（值 → 显示），同设置向导；相机为 MYVideoSet 的 ID → IP，0 为无。</summary>
        readonly Dictionary<string, DataTable> lookups = new Dictionary<string, DataTable>
        {
            { "InOut", Lookup(0, "入口车道", 1, "出口车道") },
            { "XieYi", Lookup(0, "485", 1, "TCP", 2, "USB手持机", 3, "USB计费器") },
            { "CarChannel", Lookup(0, "") },
            { "OpenType", Lookup(7, "读卡或识别开闸") },
            { "BigSmall", Lookup(0, "大车场", 1, "小车场") },
        };
        /// <summary>
        /// True while LoadChannels rebinds the grid, so selection changes fired by the rebind don't
        /// overwrite the inputs.
        /// </summary>
        bool loading;

        public ParkingSet() : base("车场设置")
        {
            // These two flags live outside the parameter grid. Save writes them through
            // SetSystemParameter.
            chkDZ = Chk("车牌识别打折", CR.PubVal.bAutoCPHDZ); chkDZ.Width = 120;
            chkCentral = Chk("中央收费", CR.PubVal.bCentralCharge); chkCentral.Width = 100;
            Btn("保存", Save);
            Btn("退出", Close);
            GuideStep(2);
            // The shared grid becomes the editable parameter list and moves from the form into the
            // second tab.
            Grid.ReadOnly = false;
            Controls.Remove(Grid);
            tabSet.TabPages.Add("车道设置"); tabSet.TabPages.Add("车场参数");
            var bar = new FlowLayoutPanel { Dock = DockStyle.Top, AutoSize = true, Padding = new Padding(4) };
            tabSet.TabPages[0].Controls.Add(dgvChannel); tabSet.TabPages[0].Controls.Add(bar);
            tabSet.TabPages[1].Controls.Add(Grid);
            // Brought to the front so it docks last and fills whatever space the other docked
            // controls leave.
            Controls.Add(tabSet); tabSet.BringToFront();
            // Flag 1 opens the parameter page; any other value opens the lane page.
            tabSet.SelectedIndex = CR.PubVal.ParkingSet_Flag == 1 ? 1 : 0;
            txtInOutName = LaneInput(bar, "车道名称", new TextBox());
            cboInOut = LaneCbo(bar, "进出", "InOut");
            // Lane controller numbers are limited to 1–127 here.
            numCtrlNumber = LaneInput(bar, "控制机号", new NumericUpDown { Minimum = 1, Maximum = 127 });
            cboXieYi = LaneCbo(bar, "通讯协议", "XieYi");
            txtIP = LaneInput(bar, "IP地址", new TextBox { Text = PubVal.CtrIP });
            cboVideo = LaneCbo(bar, "车牌识别相机", "CarChannel");
            cboOpenType = LaneCbo(bar, "开闸方式", "OpenType");
            cboBigSmall = LaneCbo(bar, "大小车场", "BigSmall");
            // Defaults to TCP (key 1), the only protocol for which PutChannel demands a valid IP.
            cboXieYi.SelectedValue = 1;
            bar.SetFlowBreak(cboBigSmall, true);
            LaneBtn(bar, "添加", AddChannel); LaneBtn(bar, "修改", EditChannel); LaneBtn(bar, "删除", DelChannel);
            // Each column name serves both as the bound data column and as the key into lookups
            // used by CellFormatting.
            foreach (var c in new[] { "InOutName=车道名称", "InOut=进出", "CtrlNumber=控制机号", "XieYi=通讯协议", "IP=IP地址", "CarChannel=车牌识别相机", "OpenType=开闸方式", "BigSmall=大小车场" })
                dgvChannel.Columns.Add(new DataGridViewTextBoxColumn { Name = c.Split('=')[0], DataPropertyName = c.Split('=')[0], HeaderText = c.Split('=')[1] });
            dgvChannel.CellFormatting += (s, e) =>
            {
                // Keys are compared as text, so the int lookup keys match however the database
                // typed the column. A value with no match is shown raw.
                if (e.Value != null && lookups.TryGetValue(dgvChannel.Columns[e.ColumnIndex].Name, out DataTable t))
                    foreach (DataRow r in t.Rows) if (r["Keys"].ToString() == e.Value.ToString()) { e.Value = r["Value"]; e.FormattingApplied = true; }
            };
            // Only selections the user makes in the focused grid are copied to the inputs.
            dgvChannel.SelectionChanged += (s, e) => { if (dgvChannel.Focused && !loading) ShowChannel(); };
            Reload = () =>
            {
                var t = new DataTable();
                t.Columns.Add("表"); t.Columns.Add("项目"); t.Columns.Add("值");
                var sys = bll.GetParkSysSet(PubVal.sLocalPC);
                var auto = bll.SelectAutoCPHSet(PubVal.sLocalPC);
                // A PC with no saved row shows its running values from Model.PubVal, so the first
                // save creates the row from them.
                Fill(t, "车场", sys.Rows.Count > 0 ? sys : Current(SysMap, "M."));
                // Prefix "" makes unprefixed plate-recognition names resolve to CR.PubVal.
                Fill(t, "车牌识别", auto.Rows.Count > 0 ? auto : Current(AutoMap, ""));
                Bind(t);
                // Only the value column can be edited; the table and item names identify the
                // parameter on save.
                Grid.Columns[0].ReadOnly = Grid.Columns[1].ReadOnly = true;
                // Camera IDs are added to the same table the camera combo and grid formatting
                // read.
                foreach (DataRow r in bll.SelectVideoAllIP().Rows) lookups["CarChannel"].Rows.Add(r["ID"], r["VideoIP"]);
                LoadChannels();
            };
        }

        /// <summary>
        /// Takes key, value pairs; for example (0, "A", 1, "B") gives two rows.
        /// </summary>
        static DataTable Lookup(params object[] kv)
        {
            var t = new DataTable();
            // Keys are typed int so they match the int values assigned to SelectedValue.
            t.Columns.Add("Keys", typeof(int)); t.Columns.Add("Value");
            // An unpaired last argument is ignored.
            for (int i = 0; i + 1 < kv.Length; i += 2) t.Rows.Add(kv[i], kv[i + 1]);
            return t;
        }

        static T LaneInput<T>(FlowLayoutPanel bar, string label, T c) where T : Control
        {
            bar.Controls.Add(new Label { Text = label, AutoSize = true, Margin = new Padding(3, 7, 0, 0) });
            c.Width = 100;
            bar.Controls.Add(c);
            return c;
        }

        void LaneBtn(FlowLayoutPanel bar, string text, Action click)
        {
            var b = new Button { Text = text, AutoSize = true };
            b.Click += (s, e) => Run(click);
            bar.Controls.Add(b);
        }

        ComboBox LaneCbo(FlowLayoutPanel bar, string label, string col)
        {
            var c = LaneInput(bar, label, new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, DisplayMember = "Value", ValueMember = "Keys" });
            // The DataSource is set after DisplayMember and ValueMember, so the combo shows Value
            // and returns Keys.
            c.DataSource = lookups[col];
            return c;
        }

        DataTable Channels => (DataTable)dgvChannel.DataSource;

        /// <summary>本机车道填入车道表；控制机号预设为下一个未用的号。</summary>
        void LoadChannels()
        {
            loading = true;
            try
            {
                dgvChannel.DataSource = bll.GetChannelSet(PubVal.sLocalPC).Tables[0];
                int n = 1;
                // The preset is one past the highest number in use, not the lowest gap: with 1, 2
                // and 5 used it becomes 6. Null numbers are ignored.
                foreach (DataRow r in Channels.Rows) if (!(r["CtrlNumber"] is DBNull) && Convert.ToInt32(r["CtrlNumber"]) >= n) n = Convert.ToInt32(r["CtrlNumber"]) + 1;
                // Capped at the box maximum, so once 127 is used the preset stays 127.
                numCtrlNumber.Value = Math.Min(n, 127);
            }
            finally { loading = false; }
        }

        /// <summary>选中的车道复制到输入栏。</summary>
        void ShowChannel()
        {
            DataRow r = (dgvChannel.CurrentRow?.DataBoundItem as DataRowView)?.Row;
            if (r == null) return;
            txtInOutName.Text = r["InOutName"].ToString(); txtIP.Text = r["IP"].ToString();
            // Numbers outside 1–127 leave the box unchanged, since Value outside its range throws.
            if (int.TryParse(r["CtrlNumber"].ToString(), out int n) && n >= 1 && n <= 127) numCtrlNumber.Value = n;
            foreach (var c in new[] { Tuple.Create(cboInOut, "InOut"), Tuple.Create(cboXieYi, "XieYi"), Tuple.Create(cboVideo, "CarChannel"), Tuple.Create(cboOpenType, "OpenType"), Tuple.Create(cboBigSmall, "BigSmall") })
                if (int.TryParse(r[c.Item2].ToString(), out int v)) c.Item1.SelectedValue = v;
        }

        /// <summary>
        /// NewRow is detached until PutChannel adds it.
        /// </summary>
        public void AddChannel() { PutChannel(Channels.NewRow(), "添加"); }

        public void EditChannel()
        {
            DataRow r = (dgvChannel.CurrentRow?.DataBoundItem as DataRowView)?.Row;
            if (r == null) throw new InvalidOperationException("请先选择一行记录！");
            PutChannel(r, "修改");
        }

        /// <summary>
        /// 输入栏的车道写入表中并保存本机车道（SaveChannelSet，再 GetChannelToVar）：
        /// 网络车道（XieYi 1）须有正确的 IP，别的电脑已用的控制机号不能用。
        /// </summary>
        void PutChannel(DataRow r, string opt)
        {
            int ctrl = (int)numCtrlNumber.Value;
            // Both checks run before any field is written, so a refused input leaves the row
            // untouched.
            if (Convert.ToInt32(cboXieYi.SelectedValue) == 1 && !IPAddress.TryParse(txtIP.Text.Trim(), out _)) throw new InvalidOperationException("请输入正确的IP地址！");
            if (bll.IsCtrlNumber(PubVal.sLocalPC, ctrl) > 0) throw new InvalidOperationException("控制机号 " + ctrl + " 已被其他电脑使用！");
            // A blank name becomes 车道 plus the number, e.g. 车道3.
            r["InOutName"] = txtInOutName.Text.Trim() == "" ? "车道" + ctrl : txtInOutName.Text.Trim();
            r["InOut"] = cboInOut.SelectedValue; r["CtrlNumber"] = ctrl; r["XieYi"] = cboXieYi.SelectedValue; r["IP"] = txtIP.Text.Trim();
            r["CarChannel"] = cboVideo.SelectedValue; r["OpenType"] = cboOpenType.SelectedValue; r["BigSmall"] = cboBigSmall.SelectedValue;
            // An edited row already belongs to the table; only a new row is added.
            if (r.RowState == DataRowState.Detached) Channels.Rows.Add(r);
            // The whole table is saved, the running lane variables are reloaded, and then the grid
            // is rebound. The grid therefore shows stored data even when the save failed.
            bool re = bll.SaveChannelSet(Channels, PubVal.sLocalPC);
            bll.GetChannelToVar(PubVal.sLocalPC);
            LoadChannels();
            Log("车道设置", opt + " " + ctrl);
            Tip(re ? "保存成功！" : "保存失败！");
        }

        /// <summary>删除选中的车道（按控制机号，DeleteCtrlNumber），再更新运行中的车道。</summary>
        public void DelChannel()
        {
            DataRow r = (dgvChannel.CurrentRow?.DataBoundItem as DataRowView)?.Row;
            if (r == null) throw new InvalidOperationException("请先选择一行记录！");
            if (!Ask("确定删除车道 " + r["InOutName"] + " 吗？")) return;
            // The lane is deleted by controller number alone.
            bll.DeleteCtrlNumber(Convert.ToInt32(r["CtrlNumber"]));
            Log("车道设置", "删除 " + r["CtrlNumber"]);
            // Running lane variables are refreshed before the grid is reloaded.
            bll.GetChannelToVar(PubVal.sLocalPC);
            LoadChannels();
        }

        /// <summary>A one-row table of the running values, for a PC with no saved row yet.</summary>
        static DataTable Current(string map, string prefix)
        {
            var t = new DataTable();
            // The single row exists before any column, so each column added later appears in it
            // and is filled below.
            t.Rows.Add();
            foreach (var pair in map.Split(','))
            {
                var kv = pair.Split('=');
                // Names already prefixed M. always read Model.PubVal; the others take the prefix
                // given.
                object v = Get(kv[1].StartsWith("M.") ? kv[1] : prefix + kv[1]);
                // Unknown fields, null values and arrays are skipped, since one grid cell holds a
                // single value.
                if (v == null || v is Array) continue;
                t.Columns.Add(kv[0]);
                t.Rows[0][kv[0]] = v;
            }
            return t;
        }

        static void Fill(DataTable t, string table, DataTable src)
        {
            if (src.Rows.Count == 0) return;
            foreach (DataColumn c in src.Columns)
                if (c.ColumnName != "ID" && c.ColumnName != "PCName") t.Rows.Add(table, c.ColumnName, src.Rows[0][c]);
        }

        public void Save()
        {
            // Commits a cell still being edited so its value is in Data.
            Grid.EndEdit();
            var sys = new DataTable(); var auto = new DataTable();
            sys.Rows.Add(); auto.Rows.Add();
            // The grid is folded back into one-row tables shaped like the loaded ones. Their
            // string values are converted by Set.
            foreach (DataRow r in Data.Rows)
            {
                var t = r["表"].ToString() == "车场" ? sys : auto;
                t.Columns.Add(r["项目"].ToString());
                t.Rows[0][r["项目"].ToString()] = r["值"];
            }
            // The running fields are set first. SaveParkSysSet receives only the PC name, and the
            // plate model below reads the fields.
            UpdateVarFromDT(sys, auto);
            CR.PubVal.bAutoCPHDZ = chkDZ.Checked;
            CR.PubVal.bCentralCharge = chkCentral.Checked;
            bll.SetSystemParameter(new Dictionary<string, string> { { "bAutoCPHDZ", chkDZ.Checked.ToString() }, { "bCentralCharge", chkCentral.Checked.ToString() } });
            // A capture card value that isn't an integer is saved as "0".
            if (!int.TryParse(PubVal.sIDCaptureCard, out _)) PubVal.sIDCaptureCard = "0";
            bool ok = bll.SaveParkSysSet(PubVal.sLocalPC);
            // The plate-recognition row is written only when the grid held plate items.
            if (auto.Columns.Count > 0)
            {
                var m = new MyAutoCPHSetModel { PCName = PubVal.sLocalPC };
                foreach (var pair in AutoMap.Split(','))
                {
                    var kv = pair.Split('=');
                    // Only map names that are also MyAutoCPHSetModel properties are copied.
                    var p = typeof(MyAutoCPHSetModel).GetProperty(kv[0]);
                    if (p != null) p.SetValue(m, Get(kv[1]));
                }
                bll.AddAutoCPHSet(m);
            }
            Log("车场设置", "保存");
            Tip(ok ? "保存成功！" : "保存失败！");
        }

        /// <summary>
        /// Sets the running parameters from the parking-settings row and the plate-recognition row of
        /// this PC (either may be null or empty). Columns with no program field are skipped.
        /// </summary>
        public static void UpdateVarFromDT(DataTable sDt, DataTable autoCphDt)
        {
            if (sDt != null && sDt.Rows.Count > 0)
            {
                var r = sDt.Rows[0];
                foreach (var pair in SysMap.Split(','))
                {
                    var kv = pair.Split('=');
                    // Mapped names are applied first. Columns named exactly like a Model.PubVal
                    // field are then applied directly and win.
                    if (sDt.Columns.Contains(kv[0])) Set("M." + kv[1], r[kv[0]]);
                }
                foreach (DataColumn c in sDt.Columns)
                    if (typeof(PubVal).GetField(c.ColumnName) != null) Set("M." + c.ColumnName, r[c]);
                // Monitor01 and Monitor02 are packed into the two-element g_iWatch; a missing
                // Monitor02 gives 0.
                if (sDt.Columns.Contains("Monitor01")) Set("M.g_iWatch", new[] { ToInt(r["Monitor01"]), sDt.Columns.Contains("Monitor02") ? ToInt(r["Monitor02"]) : 0 });
            }
            if (autoCphDt != null && autoCphDt.Rows.Count > 0)
                foreach (var pair in AutoMap.Split(','))
                {
                    var kv = pair.Split('=');
                    // Plate names without M. go to CR.PubVal.
                    if (autoCphDt.Columns.Contains(kv[0])) Set(kv[1], autoCphDt.Rows[0][kv[0]]);
                }
            // These two flags are applied last and override anything set above. Only exactly
            // "True", as written by bool.ToString in Save, turns them on.
            var dic = new ParkingSetBLL().GetSystemParameter();
            if (dic != null)
            {
                if (dic.TryGetValue("bAutoCPHDZ", out string dz)) CR.PubVal.bAutoCPHDZ = dz == "True";
                if (dic.TryGetValue("bCentralCharge", out string cc)) CR.PubVal.bCentralCharge = cc == "True";
            }
        }

        /// <summary>
        /// Integer text parses; "True" gives 1; anything else, including "False", "" and "1.5",
        /// gives 0.
        /// </summary>
        static int ToInt(object v) => int.TryParse(Convert.ToString(v), out int i) ? i : (Convert.ToString(v) == "True" ? 1 : 0);

        /// <summary>
        /// The M. prefix selects Model.PubVal, otherwise CR.PubVal. The result is null when no such
        /// public field exists.
        /// </summary>
        static FieldInfo Field(string name) => name.StartsWith("M.") ? typeof(PubVal).GetField(name.Substring(2)) : typeof(CR.PubVal).GetField(name);

        static object Get(string name) => Field(name)?.GetValue(null);

        /// <summary>Converts a column value to the field's type (numbers 0/1 for flags, text for strings).</summary>
        static void Set(string name, object v)
        {
            var f = Field(name);
            // Unknown names, null and DBNull leave the field unchanged.
            if (f == null || v == null || v == DBNull.Value) return;
            try
            {
                var t = f.FieldType;
                // Non-zero numbers and "true" in any case are true; "0" and "false" are false.
                if (t == typeof(bool)) f.SetValue(null, ToInt(v) != 0 || string.Equals(Convert.ToString(v), "true", StringComparison.OrdinalIgnoreCase));
                else if (t.IsArray || t == v.GetType()) f.SetValue(null, v);
                else if (t == typeof(int)) f.SetValue(null, ToInt(v));
                else f.SetValue(null, Convert.ChangeType(v, t));
            }
            catch (FormatException) { }
            catch (InvalidCastException) { }
        }
    }
}
