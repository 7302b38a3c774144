using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using System.Windows.Forms;
using BLL;
using Model;

namespace UI.Parking
{
    /// <summary>
    /// 车场设置：本机的停车场参数（MYCHECHANGXITONGSET）与车牌识别参数（MyAutoCPHSet），
    /// 以“项目/值”列表编辑，保存后即更新运行中的参数；设置向导的第 3 步。
    /// </summary>
    public class ParkingSet : ScreenForm
    {
        /// <summary>Parking-table columns whose program field has another name (Model.PubVal).</summary>
        static readonly string SysMap = "StationNO=iWorkstationNo,CarparkNO=iParkingNo,HasImage=iEnableVideo,ImageSave=iImageSave,SaveDays=iImageSaveDays,ImagePath=sImageSavePath,TotalCarSpace=iParkTotalSpaces,CarSpaceScreen=iCarPosLed,CarSpaceScreenNumber=iCarPosLedJH,CarSpaceScreenCom=iCarPosCom,FullSpaceLight=iFullLight,FullSpaceLightNumber=iFullJH,FullSpaceLightCom=iFullCom,MoneyScreen=iSFLed,MoneyScreenCom=iSFLedCom,BillPrint=iBillPrint,FreeCarOK=iFreeCar,TempFreeCarOK=iTempFree,ZJZP=iIDCapture,ZPID=sIDCaptureCard,YKCSSF=iYKOverTimeCharge,CenterSFCS=iTkjTimeOut,CenterCSJE=iTkjTimeOutMoney,SFOption=iChargeOption,SFMode=iChargeType,HasPoint=iXsd,Discount=iDiscount,RealtimeDownload=iRealTimeDownLoad,DownloadCardValid=iICCardDownLoad,TimeLoadMode=iLoadTimeType,TimeLoadInterval=iLoadTimeInterval,InOutTimeInterval=iInOutLimitSeconds,PwdCheck=iCheckPassType,ShowDZState=iShowGateState,ShowReceiveCardBox=iReceiveCardDisplay,CompareAccuracy=iCompareAccuracy,ControlInOut=iIDOneInOneOut,VideoCardType=iVideoCardType,LoadCharge=iAutoLoadCharge,ReadCardLogin=iReadCardLogin,DisplayTime=bDisplayTime,VideoShiftTime=iVideoShiftTime,VideoBrightness=iVideoBrightness,VideoResolution=iVideoResolution,VideoFour=bVideo4,CtrlVolume=sCtrlVolume,PrintFontSize=iPrintFontSize,BillPrintAuto=bBillPrintAuto,TempCardPrePlate=bSetTempCardPlate,AutoPrePlate=bAutoPrePlate,SetTempCardType=bSetTempCardType,SetTempMoney=bSetTempMoney,TempTypeDefineOK=bTempTypeDefine,TempTypeDefineString=sTempTypeDefine,IDNoticeDay=iIDNoticeDay,IdSfCancel=bIdSfCancel,IdReReadHandle=bIdReReadHandle,IdPlateDownLoad=bIdPlateDownLoad,ID1In1OutCardType=sID1In1OutCardType,IDComfirmOpenCardType=sIDComfirmOpenCardType,ForbidSamePosition=bForbidSamePosition,MonthYQRule=bMonthRule,CtrlVoiceLedVersion=iCtrlVoiceLedVersion,CtrlVoiceMode=iCtrlVoiceMode,PcTalkPlate=bPcTalkPlate,CtrlShowPlate=bCtrlShowPlate,CtrlShowStayTime=bCtrlShowStayTime,CtrlShowRemainPos=bCtrlShowRemainPos,CtrlShowInfo=bCtrlShowInfo,CtrlShowCW=bCtrlShowCW,RemainPosLedShowInfo=bRemainPosLedShowInfo,RemainPosLedShowPlate=bRemainPosLedShowPlate,CarPosLedLen=iCarPosLedLen,SFLedType=iSFLedType,SumMoneyHide=bSumMoneyHide,ExitOnlineByPwd=iExitOnlineByPwd,CtrlSetHasPwd=bCtrlSetHasPwd,SoftOpenNoPlate=bSoftOpenNoPlate,AreaDefault=strAreaDefault,OneKeyShortCut=bTmpShowHZ,CheDuiMode=bCheDui,InOutQueryName=bQueryName,ExceptionHandle=bExceptionHandle,ShowTempCardNum=bShowBoxCardNum,ReLoginPrint=bReLoginPrint,FreeCardNoInPlace=bFreeCardNoInPlace,CheckPortFirst=bCheckPortFirst,SaveDetailLog=bDetailLog,OnlyShowThisRemainPos=iOnlyShowThisRemainPos,TempCarPlaceNum=iTempCarPlaceNum,MonthCarPlaceNum=iMonthCarPlaceNum,MoneyCarPlaceNum=iMoneyCarPlaceNum,PersonVideo=iPersonVideo,IDSoftOpen=bIDSoftOpen,IDComfirmOpenEnable=iIDComfirmOpen,PointNum=iXsdNum,NetWorkVideo=iEnableNetVideo,NetWorkVideoType=iEnableNetVideoType,ZGXE=iZGXE,ZGXEType=iZGXEType,ImageAutoDel=bImageAutoDel,ImageAutoDelTime=iImageAutoDelTime,MonthOutChargeType=sMonthOutChargeType,MothRetentionTemp=strMothRetentionTemp,MonthOverTimeChargeType=strMonthOverTimeCharge,MonthDCWChargeType=strMonthDCWCharge,NewEnergyLicensePlateDefaltCardType=StrNewEnergyLicensePlateDefaltCardType,iLaneMaintenance=isLaneMaintenance";
        /// <summary>Plate-recognition columns and their program fields (UI.CR.PubVal unless prefixed M.).</summary>
        static readonly string AutoMap = "AutoPlateEn=bAutoPlateEn,AutoPlateDBJD=iAutoPlateDBJD,InAutoOpenModel=iInAutoOpenModel,OutAutoOpenModel=iOutAutoOpenModel,Yellow2=bYellow2,Indivi=bIndivi,ArmPol=bArmPol,Army2=bArmy2,Tractor=bTractor,OnlyDyellow=bOnlyDyellow,Embassy=bEmbassy,Darmpolice=bDarmpolice,OnlyLocation=bChangeWorkAutoPrint,Night=bNight,MinPlateWidth=nMinPlateWidth,MaxPlateWidth=nMaxPlateWidth,LocalProvince=LocalProvince,ReadCardTime=iReadCardTime,AutoYTime=iAutoYTime,AutoDeleteImg=iAutoDeleteImg,AutoPattern=iAutoPattern,AutoKZ=iAutoKZ,AutoMinutes=bAutoMinutes,AutoSetMinutes=iAutoSetMinutes,AutoColorSet=iAutoColorSet,CphDelay=iCphDelay,SameCphDelay=iSameCphDelay,YImageSave=sImageSavePathBD,InOutConfirm=bInOutConfirm,OutConfirm=bOutConfirm,InMothOpenModel=iInMothOpenModel,OutMothOpenModel=iOutMothOpenModel,bCarInGate=M.bCarInGate,bCarOutGate=M.bCarOutGate,bCarYellowTmp=M.bCarYellowTmp,strCarYellowTmpType=M.strCarYellowTmpType";
        readonly ParkingSetBLL bll = new ParkingSetBLL();
        public readonly CheckBox chkDZ, chkCentral;

        public ParkingSet() : base("车场设置")
        {
            chkDZ = Chk("车牌识别打折", CR.PubVal.bAutoCPHDZ); chkDZ.Width = 120;
            chkCentral = Chk("中央收费", CR.PubVal.bCentralCharge); chkCentral.Width = 100;
            Btn("保存", Save);
            Btn("退出", Close);
            GuideStep(2);
            Grid.ReadOnly = false;
            Reload = () =>
            {
                var t = new DataTable();
                t.Columns.Add("表"); t.Columns.Add("项目"); t.Columns.Add("值");
                var sys = bll.GetParkSysSet(PubVal.sLocalPC);
                var auto = bll.SelectAutoCPHSet(PubVal.sLocalPC);
                Fill(t, "车场", sys.Rows.Count > 0 ? sys : Current(SysMap, "M."));
                Fill(t, "车牌识别", auto.Rows.Count > 0 ? auto : Current(AutoMap, ""));
                Bind(t);
                Grid.Columns[0].ReadOnly = Grid.Columns[1].ReadOnly = true;
            };
        }

        /// <summary>A one-row table of the running values, for a PC with no saved row yet.</summary>
        static DataTable Current(string map, string prefix)
        {
            var t = new DataTable();
            t.Rows.Add();
            foreach (var pair in map.Split(','))
            {
                var kv = pair.Split('=');
                object v = Get(kv[1].StartsWith("M.") ? kv[1] : prefix + kv[1]);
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
            Grid.EndEdit();
            var sys = new DataTable(); var auto = new DataTable();
            sys.Rows.Add(); auto.Rows.Add();
            foreach (DataRow r in Data.Rows)
            {
                var t = r["表"].ToString() == "车场" ? sys : auto;
                t.Columns.Add(r["项目"].ToString());
                t.Rows[0][r["项目"].ToString()] = r["值"];
            }
            UpdateVarFromDT(sys, auto);
            CR.PubVal.bAutoCPHDZ = chkDZ.Checked;
            CR.PubVal.bCentralCharge = chkCentral.Checked;
            bll.SetSystemParameter(new Dictionary<string, string> { { "bAutoCPHDZ", chkDZ.Checked.ToString() }, { "bCentralCharge", chkCentral.Checked.ToString() } });
            if (!int.TryParse(PubVal.sIDCaptureCard, out _)) PubVal.sIDCaptureCard = "0";
            bool ok = bll.SaveParkSysSet(PubVal.sLocalPC);
            if (auto.Columns.Count > 0)
            {
                var m = new MyAutoCPHSetModel { PCName = PubVal.sLocalPC };
                foreach (var pair in AutoMap.Split(','))
                {
                    var kv = pair.Split('=');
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
                    if (sDt.Columns.Contains(kv[0])) Set("M." + kv[1], r[kv[0]]);
                }
                foreach (DataColumn c in sDt.Columns)
                    if (typeof(PubVal).GetField(c.ColumnName) != null) Set("M." + c.ColumnName, r[c]);
                if (sDt.Columns.Contains("Monitor01")) Set("M.g_iWatch", new[] { ToInt(r["Monitor01"]), sDt.Columns.Contains("Monitor02") ? ToInt(r["Monitor02"]) : 0 });
            }
            if (autoCphDt != null && autoCphDt.Rows.Count > 0)
                foreach (var pair in AutoMap.Split(','))
                {
                    var kv = pair.Split('=');
                    if (autoCphDt.Columns.Contains(kv[0])) Set(kv[1], autoCphDt.Rows[0][kv[0]]);
                }
            var dic = new ParkingSetBLL().GetSystemParameter();
            if (dic != null)
            {
                if (dic.TryGetValue("bAutoCPHDZ", out string dz)) CR.PubVal.bAutoCPHDZ = dz == "True";
                if (dic.TryGetValue("bCentralCharge", out string cc)) CR.PubVal.bCentralCharge = cc == "True";
            }
        }

        static int ToInt(object v) => int.TryParse(Convert.ToString(v), out int i) ? i : (Convert.ToString(v) == "True" ? 1 : 0);

        static FieldInfo Field(string name) => name.StartsWith("M.") ? typeof(PubVal).GetField(name.Substring(2)) : typeof(CR.PubVal).GetField(name);

        static object Get(string name) => Field(name)?.GetValue(null);

        /// <summary>Converts a column value to the field's type (numbers 0/1 for flags, text for strings).</summary>
        static void Set(string name, object v)
        {
            var f = Field(name);
            if (f == null || v == null || v == DBNull.Value) return;
            try
            {
                var t = f.FieldType;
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
