/*
 * Saves and loads a workstation's car-park settings through dbsql, writing each group as one
 * transaction that first deletes the old rows and then inserts new ones. SaveParkSysSet takes its
 * values from the static PubVal fields, not from its arguments, so callers must set PubVal before
 * calling. The two rule-table savers take a DataTable shaped like the one returned by the matching
 * getter, so a table can be read, edited and written back. Each save queues SQL text and its
 * parameters in a SortedList keyed by that text and hands the list to dbsql.ExecuteSqlTran, which
 * reports success as a bool.
 */
using Model;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;

namespace SQLDAL
{
    public partial class ParkingSetDAL
    {

        /// <summary>
        /// 保存停车场（系统参数）配置
        /// </summary>
        public bool SaveParkSysSet(string sPCName)
        {
            // Keys are the SQL texts, values their parameter arrays. A SortedList enumerates in
            // key order, and "delete ..." sorts before "insert ...", so the delete comes first
            // when the list is walked. Keys must be unique, because Add throws ArgumentException
            // on a duplicate.
            SortedList sl = new SortedList();
            StringBuilder s2_d = new StringBuilder();
            s2_d.Append("delete from MYCHECHANGXITONGSET where PCName = @PCName");
            // Only rows whose PCName equals the sPCName argument are removed, so other
            // workstations' settings are left in place.
            SqlParameter[] parameters_d = {
				new SqlParameter("@PCName", SqlDbType.VarChar,100)
            };
            // A null sPCName binds no usable value here, so check it before changing how this
            // argument is passed.
            parameters_d[0].Value = sPCName;
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into MYCHECHANGXITONGSET(");
            strSql.Append("StationNO,CarparkNO,HasImage,ImageSave,SaveDays,ImagePath,TotalCarSpace,CarSpaceScreen,CarSpaceScreenNumber,CarSpaceScreenCom,");
            strSql.Append("FullSpaceLight,FullSpaceLightNumber,FullSpaceLightCom,MoneyScreen,MoneyScreenCom,BillPrint,Monitor01,Monitor02,FreeCarOK,");
            strSql.Append("TempFreeCarOK,ZJZP,ZPID,YKCSSF,CenterSFCS,CenterCSJE,SFOption,SFMode,HasPoint,Discount,RealtimeDownload,DownloadCardValid,");
            strSql.Append("TimeLoadMode,TimeLoadInterval,InOutTimeInterval,PwdCheck,ShowDZState,ShowReceiveCardBox,CompareAccuracy,ControlInOut,");
            strSql.Append("VideoCardType,LoadCharge,ReadCardLogin,PCName,DisplayTime,VideoShiftTime,VideoBrightness,VideoResolution,VideoFour,");
            strSql.Append("CtrlVolume,PrintFontSize,BillPrintAuto,TempCardPrePlate,AutoPrePlate,SetTempCardType,SetTempMoney,TempTypeDefineOK,");
            strSql.Append("TempTypeDefineString,IDNoticeDay,IdSfCancel,IdReReadHandle,IdPlateDownLoad,ID1In1OutCardType,IDComfirmOpenCardType,");
            strSql.Append("ForbidSamePosition,MonthYQRule,CtrlVoiceLedVersion,CtrlVoiceMode,PcTalkPlate,CtrlShowPlate,CtrlShowStayTime,CtrlShowRemainPos,");
            strSql.Append("CtrlShowInfo,CtrlShowCW,RemainPosLedShowInfo,RemainPosLedShowPlate,CarPosLedLen,SFLedType,SumMoneyHide,ExitOnlineByPwd,");
            strSql.Append("CtrlSetHasPwd,SoftOpenNoPlate,AreaDefault,OneKeyShortCut,CheDuiMode,InOutQueryName,ExceptionHandle,ShowTempCardNum,");
            strSql.Append("ReLoginPrint,FreeCardNoInPlace,CheckPortFirst,SaveDetailLog,OnlyShowThisRemainPos,TempCarPlaceNum,MonthCarPlaceNum,MoneyCarPlaceNum,");
            strSql.Append("PersonVideo,IDSoftOpen,IDComfirmOpenEnable,PointNum,bBarCodePrint,NetWorkVideo,NetWorkVideoType,IsCPHAuto,ZGXE,ZGXEType,");
            // The column list, the @-placeholder list below and the parameter array must stay in
            // step. Placeholders bind by name, but values are assigned by array index further
            // down.
            strSql.Append("ImageAutoDel,ImageAutoDelTime,MonthOutChargeType,MothRetentionTemp,TempFirstRecord,bStartReservation,WxScanByteSize,MonthOverTimeChargeType,MonthDCWChargeType,NoOutSameCarNoInDiffStaion,NewEnergyLicensePlateDefaltCardType,IsNewEnergyLicensePlateDefaltCardType,iLaneMaintenance,IsMonitoringCenterMasterProgram)");
            strSql.Append(" values (");
            strSql.Append("@StationNO,@CarparkNO,@HasImage,@ImageSave,@SaveDays,@ImagePath,@TotalCarSpace,@CarSpaceScreen,@CarSpaceScreenNumber,@CarSpaceScreenCom,");
            strSql.Append("@FullSpaceLight,@FullSpaceLightNumber,@FullSpaceLightCom,@MoneyScreen,@MoneyScreenCom,@BillPrint,@Monitor01,@Monitor02,@FreeCarOK,");
            strSql.Append("@TempFreeCarOK,@ZJZP,@ZPID,@YKCSSF,@CenterSFCS,@CenterCSJE,@SFOption,@SFMode,@HasPoint,@Discount,@RealtimeDownload,@DownloadCardValid,");
            strSql.Append("@TimeLoadMode,@TimeLoadInterval,@InOutTimeInterval,@PwdCheck,@ShowDZState,@ShowReceiveCardBox,@CompareAccuracy,@ControlInOut,");
            strSql.Append("@VideoCardType,@LoadCharge,@ReadCardLogin,@PCName,@DisplayTime,@VideoShiftTime,@VideoBrightness,@VideoResolution,@VideoFour,");
            strSql.Append("@CtrlVolume,@PrintFontSize,@BillPrintAuto,@TempCardPrePlate,@AutoPrePlate,@SetTempCardType,@SetTempMoney,@TempTypeDefineOK,");
            strSql.Append("@TempTypeDefineString,@IDNoticeDay,@IdSfCancel,@IdReReadHandle,@IdPlateDownLoad,@ID1In1OutCardType,@IDComfirmOpenCardType,");
            strSql.Append("@ForbidSamePosition,@MonthYQRule,@CtrlVoiceLedVersion,@CtrlVoiceMode,@PcTalkPlate,@CtrlShowPlate,@CtrlShowStayTime,@CtrlShowRemainPos,");
            strSql.Append("@CtrlShowInfo,@CtrlShowCW,@RemainPosLedShowInfo,@RemainPosLedShowPlate,@CarPosLedLen,@SFLedType,@SumMoneyHide,@ExitOnlineByPwd,");
            strSql.Append("@CtrlSetHasPwd,@SoftOpenNoPlate,@AreaDefault,@OneKeyShortCut,@CheDuiMode,@InOutQueryName,@ExceptionHandle,@ShowTempCardNum,");
            strSql.Append("@ReLoginPrint,@FreeCardNoInPlace,@CheckPortFirst,@SaveDetailLog,@OnlyShowThisRemainPos,@TempCarPlaceNum,@MonthCarPlaceNum,@MoneyCarPlaceNum,");
            strSql.Append("@PersonVideo,@IDSoftOpen,@IDComfirmOpenEnable,@PointNum,@bBarCodePrint,@NetWorkVideo,@NetWorkVideoType,@IsCPHAuto,@ZGXE,@ZGXEType,");
            strSql.Append("@ImageAutoDel,@ImageAutoDelTime,@MonthOutChargeType,@MothRetentionTemp,@TempFirstRecord,@bStartReservation,@WxScanByteSize,@MonthOverTimeChargeType,@MonthDCWChargeType,@NoOutSameCarNoInDiffStaion,@NewEnergyLicensePlateDefaltCardType,@IsNewEnergyLicensePlateDefaltCardType,@iLaneMaintenance,@IsMonitoringCenterMasterProgram)");
            // Types and sizes here follow the columns. Most are Int, with VarChar for paths and
            // rule strings, Money for CenterCSJE, TinyInt for ShowReceiveCardBox and Bit for three
            // flags. A value longer than a VarChar size (e.g. ImagePath past 256) is cut or
            // rejected by the provider.
            SqlParameter[] parameters = {
					new SqlParameter("@StationNO", SqlDbType.Int,4),
					new SqlParameter("@CarparkNO", SqlDbType.Int,4),
					new SqlParameter("@HasImage", SqlDbType.Int,4),
					new SqlParameter("@ImageSave", SqlDbType.Int,4),
					new SqlParameter("@SaveDays", SqlDbType.Int,4),
					new SqlParameter("@ImagePath", SqlDbType.VarChar,256),
					new SqlParameter("@TotalCarSpace", SqlDbType.Int,4),
					new SqlParameter("@CarSpaceScreen", SqlDbType.Int,4),
					new SqlParameter("@CarSpaceScreenNumber", SqlDbType.Int,4),
					new SqlParameter("@CarSpaceScreenCom", SqlDbType.Int,4),
					new SqlParameter("@FullSpaceLight", SqlDbType.Int,4),
					new SqlParameter("@FullSpaceLightNumber", SqlDbType.Int,4),
					new SqlParameter("@FullSpaceLightCom", SqlDbType.Int,4),
					new SqlParameter("@MoneyScreen", SqlDbType.Int,4),
					new SqlParameter("@MoneyScreenCom", SqlDbType.Int,4),
					new SqlParameter("@BillPrint", SqlDbType.Int,4),
					new SqlParameter("@Monitor01", SqlDbType.Int,4),
					new SqlParameter("@Monitor02", SqlDbType.Int,4),
					new SqlParameter("@FreeCarOK", SqlDbType.Int,4),
					new SqlParameter("@TempFreeCarOK", SqlDbType.Int,4),
					new SqlParameter("@ZJZP", SqlDbType.Int,4),
					new SqlParameter("@ZPID", SqlDbType.Int,4),
					new SqlParameter("@YKCSSF", SqlDbType.Int,4),
					new SqlParameter("@CenterSFCS", SqlDbType.Int,4),
					new SqlParameter("@CenterCSJE", SqlDbType.Money,8),
					new SqlParameter("@SFOption", SqlDbType.Int,4),
					new SqlParameter("@SFMode", SqlDbType.Int,4),
					new SqlParameter("@HasPoint", SqlDbType.Int,4),
					new SqlParameter("@Discount", SqlDbType.Int,4),
					new SqlParameter("@RealtimeDownload", SqlDbType.Int,4),
					new SqlParameter("@DownloadCardValid", SqlDbType.Int,4),
					new SqlParameter("@TimeLoadMode", SqlDbType.Int,4),
					new SqlParameter("@TimeLoadInterval", SqlDbType.Int,4),
					new SqlParameter("@InOutTimeInterval", SqlDbType.Int,4),
					new SqlParameter("@PwdCheck", SqlDbType.Int,4),
					new SqlParameter("@ShowDZState", SqlDbType.Int,4),
					new SqlParameter("@ShowReceiveCardBox", SqlDbType.TinyInt,1),
					new SqlParameter("@CompareAccuracy", SqlDbType.Int,4),
					new SqlParameter("@ControlInOut", SqlDbType.Int,4),
					new SqlParameter("@VideoCardType", SqlDbType.Int,4),
					new SqlParameter("@LoadCharge", SqlDbType.Int,4),
					new SqlParameter("@ReadCardLogin", SqlDbType.Int,4),
					new SqlParameter("@PCName", SqlDbType.VarChar,100),
					new SqlParameter("@DisplayTime", SqlDbType.Int,4),
					new SqlParameter("@VideoShiftTime", SqlDbType.Int,4),
					new SqlParameter("@VideoBrightness", SqlDbType.Int,4),
					new SqlParameter("@VideoResolution", SqlDbType.Int,4),
					new SqlParameter("@VideoFour", SqlDbType.Int,4),
					new SqlParameter("@CtrlVolume", SqlDbType.VarChar,20),
					new SqlParameter("@PrintFontSize", SqlDbType.Int,4),
					new SqlParameter("@BillPrintAuto", SqlDbType.Int,4),
					new SqlParameter("@TempCardPrePlate", SqlDbType.Int,4),
					new SqlParameter("@AutoPrePlate", SqlDbType.Int,4),
					new SqlParameter("@SetTempCardType", SqlDbType.Int,4),
					new SqlParameter("@SetTempMoney", SqlDbType.Int,4),
					new SqlParameter("@TempTypeDefineOK", SqlDbType.Int,4),
					new SqlParameter("@TempTypeDefineString", SqlDbType.VarChar,100),
					new SqlParameter("@IDNoticeDay", SqlDbType.Int,4),
					new SqlParameter("@IdSfCancel", SqlDbType.Int,4),
					new SqlParameter("@IdReReadHandle", SqlDbType.Int,4),
					new SqlParameter("@IdPlateDownLoad", SqlDbType.Int,4),
					new SqlParameter("@ID1In1OutCardType", SqlDbType.VarChar,50),
					new SqlParameter("@IDComfirmOpenCardType", SqlDbType.VarChar,50),
					new SqlParameter("@ForbidSamePosition", SqlDbType.Int,4),
					new SqlParameter("@MonthYQRule", SqlDbType.Int,4),
					new SqlParameter("@CtrlVoiceLedVersion", SqlDbType.Int,4),
					new SqlParameter("@CtrlVoiceMode", SqlDbType.Int,4),
					new SqlParameter("@PcTalkPlate", SqlDbType.Int,4),
					new SqlParameter("@CtrlShowPlate", SqlDbType.Int,4),
					new SqlParameter("@CtrlShowStayTime", SqlDbType.Int,4),
					new SqlParameter("@CtrlShowRemainPos", SqlDbType.Int,4),
					new SqlParameter("@CtrlShowInfo", SqlDbType.Int,4),
					new SqlParameter("@CtrlShowCW", SqlDbType.Int,4),
					new SqlParameter("@RemainPosLedShowInfo", SqlDbType.Int,4),
					new SqlParameter("@RemainPosLedShowPlate", SqlDbType.Int,4),
					new SqlParameter("@CarPosLedLen", SqlDbType.Int,4),
					new SqlParameter("@SFLedType", SqlDbType.Int,4),
					new SqlParameter("@SumMoneyHide", SqlDbType.Int,4),
					new SqlParameter("@ExitOnlineByPwd", SqlDbType.Int,4),
					new SqlParameter("@CtrlSetHasPwd", SqlDbType.Int,4),
					new SqlParameter("@SoftOpenNoPlate", SqlDbType.Int,4),
					new SqlParameter("@AreaDefault", SqlDbType.VarChar,4),
					new SqlParameter("@OneKeyShortCut", SqlDbType.Int,4),
					new SqlParameter("@CheDuiMode", SqlDbType.Int,4),
					new SqlParameter("@InOutQueryName", SqlDbType.Int,4),
					new SqlParameter("@ExceptionHandle", SqlDbType.Int,4),
					new SqlParameter("@ShowTempCardNum", SqlDbType.Int,4),
					new SqlParameter("@ReLoginPrint", SqlDbType.Int,4),
					new SqlParameter("@FreeCardNoInPlace", SqlDbType.Int,4),
					new SqlParameter("@CheckPortFirst", SqlDbType.Int,4),
					new SqlParameter("@SaveDetailLog", SqlDbType.Int,4),
					new SqlParameter("@OnlyShowThisRemainPos", SqlDbType.Int,4),
					new SqlParameter("@TempCarPlaceNum", SqlDbType.Int,4),
					new SqlParameter("@MonthCarPlaceNum", SqlDbType.Int,4),
					new SqlParameter("@MoneyCarPlaceNum", SqlDbType.Int,4),
					new SqlParameter("@PersonVideo", SqlDbType.Int,4),
					new SqlParameter("@IDSoftOpen", SqlDbType.Int,4),
					new SqlParameter("@IDComfirmOpenEnable", SqlDbType.Int,4),
					new SqlParameter("@PointNum", SqlDbType.Int,4),
					new SqlParameter("@bBarCodePrint", SqlDbType.Int,4),
					new SqlParameter("@NetWorkVideo", SqlDbType.Int,4),
					new SqlParameter("@NetWorkVideoType", SqlDbType.Int,4),
					new SqlParameter("@IsCPHAuto", SqlDbType.Int,4),
					new SqlParameter("@ZGXE", SqlDbType.Int,4),
					new SqlParameter("@ZGXEType", SqlDbType.Int,4),
					new SqlParameter("@ImageAutoDel", SqlDbType.Int,4),
					new SqlParameter("@ImageAutoDelTime", SqlDbType.Int,4),
					new SqlParameter("@MonthOutChargeType", SqlDbType.VarChar,100),
					new SqlParameter("@MothRetentionTemp", SqlDbType.VarChar,100),
                    new SqlParameter("@TempFirstRecord", SqlDbType.Bit,1),
                    new SqlParameter("@bStartReservation", SqlDbType.Bit,1),
                    new SqlParameter("@WxScanByteSize", SqlDbType.Int,4),
                    new SqlParameter("@MonthOverTimeChargeType", SqlDbType.VarChar,100),//月租卡超时收费规则
                    new SqlParameter("@MonthDCWChargeType", SqlDbType.VarChar,100),//月租卡满车位后续车收费规则
                    new SqlParameter("@NoOutSameCarNoInDiffStaion", SqlDbType.Int,4),
                    new SqlParameter("@NewEnergyLicensePlateDefaltCardType", SqlDbType.VarChar, 255),
                    new SqlParameter("@IsNewEnergyLicensePlateDefaltCardType", SqlDbType.Bit,1),
                    new SqlParameter("@iLaneMaintenance", SqlDbType.Int,4),
                    new SqlParameter("@IsMonitoringCenterMasterProgram", SqlDbType.Int,4) };

            // Values are set by position, 0 to 118, matching the order of the array above.
            // Inserting a new parameter in the middle of the array shifts every later index, so
            // new entries belong at the end, with a new index here.
            parameters[0].Value = PubVal.iWorkstationNo;
            parameters[1].Value = PubVal.iParkingNo;
            parameters[2].Value = PubVal.iEnableVideo;
            parameters[3].Value = PubVal.iImageSave;
            parameters[4].Value = PubVal.iImageSaveDays;
            parameters[5].Value = PubVal.sImageSavePath;
            parameters[6].Value = PubVal.iParkTotalSpaces;
            parameters[7].Value = PubVal.iCarPosLed;
            parameters[8].Value = PubVal.iCarPosLedJH;
            parameters[9].Value = PubVal.iCarPosCom;

            parameters[10].Value = PubVal.iFullLight;
            parameters[11].Value = PubVal.iFullJH;
            parameters[12].Value = PubVal.iFullCom;
            parameters[13].Value = PubVal.iSFLed;
            parameters[14].Value = PubVal.iSFLedCom;
            parameters[15].Value = PubVal.iBillPrint;
            // The two monitor columns come from the first two elements of g_iWatch, which must
            // hold at least two entries or this line throws.
            parameters[16].Value = PubVal.g_iWatch[0];
            parameters[17].Value = PubVal.g_iWatch[1];
            parameters[18].Value = PubVal.iFreeCar;
            parameters[19].Value = PubVal.iTempFree;

            parameters[20].Value = PubVal.iIDCapture;
            // ZPID is an Int column, so this value is converted first. If the conversion fails, it
            // throws here, before anything reaches the database, and the old row stays untouched.
            parameters[21].Value = Convert.ToInt32(PubVal.sIDCaptureCard);
            parameters[22].Value = PubVal.iYKOverTimeCharge;
            parameters[23].Value = PubVal.iTkjTimeOut;
            parameters[24].Value = PubVal.iTkjTimeOutMoney;
            parameters[25].Value = PubVal.iChargeOption;
            parameters[26].Value = PubVal.iChargeType;
            parameters[27].Value = PubVal.iXsd;
            parameters[28].Value = PubVal.iDiscount;
            parameters[29].Value = PubVal.iRealTimeDownLoad;

            parameters[30].Value = PubVal.iICCardDownLoad;
            parameters[31].Value = PubVal.iLoadTimeType;
            parameters[32].Value = PubVal.iLoadTimeInterval;
            parameters[33].Value = PubVal.iInOutLimitSeconds;
            parameters[34].Value = PubVal.iCheckPassType;
            parameters[35].Value = PubVal.iShowGateState;
            // This value goes to the TinyInt parameter, whose range is 0 to 255.
            parameters[36].Value = PubVal.iReceiveCardDisplay;
            parameters[37].Value = PubVal.iCompareAccuracy;
            parameters[38].Value = PubVal.iIDOneInOneOut;
            parameters[39].Value = PubVal.iVideoCardType;

            parameters[40].Value = PubVal.iAutoLoadCharge;
            parameters[41].Value = PubVal.iReadCardLogin;
            // The inserted row's PCName comes from PubVal.sLocalPC, not from the sPCName argument
            // used by the delete. Passing the same name as sLocalPC makes the insert replace the
            // row just deleted.
            parameters[42].Value = PubVal.sLocalPC;
            parameters[43].Value = PubVal.bDisplayTime;
            parameters[44].Value = PubVal.iVideoShiftTime;
            parameters[45].Value = PubVal.iVideoBrightness;
            parameters[46].Value = PubVal.iVideoResolution;
            parameters[47].Value = PubVal.bVideo4;
            parameters[48].Value = PubVal.sCtrlVolume;
            parameters[49].Value = PubVal.iPrintFontSize;

            parameters[50].Value = PubVal.bBillPrintAuto;
            parameters[51].Value = PubVal.bSetTempCardPlate;
            parameters[52].Value = PubVal.bAutoPrePlate;
            parameters[53].Value = PubVal.bSetTempCardType;
            parameters[54].Value = PubVal.bSetTempMoney;
            parameters[55].Value = PubVal.bTempTypeDefine;
            parameters[56].Value = PubVal.sTempTypeDefine;
            parameters[57].Value = PubVal.iIDNoticeDay;
            parameters[58].Value = PubVal.bIdSfCancel;
            parameters[59].Value = PubVal.bIdReReadHandle;

            parameters[60].Value = PubVal.bIdPlateDownLoad;
            parameters[61].Value = PubVal.sID1In1OutCardType;
            parameters[62].Value = PubVal.sIDComfirmOpenCardType;
            parameters[63].Value = PubVal.bForbidSamePosition;
            parameters[64].Value = PubVal.bMonthRule;
            parameters[65].Value = PubVal.iCtrlVoiceLedVersion;
            parameters[66].Value = PubVal.iCtrlVoiceMode;
            parameters[67].Value = PubVal.bPcTalkPlate;
            parameters[68].Value = PubVal.bCtrlShowPlate;
            parameters[69].Value = PubVal.bCtrlShowStayTime;

            parameters[70].Value = PubVal.bCtrlShowRemainPos;
            parameters[71].Value = PubVal.bCtrlShowInfo;
            parameters[72].Value = PubVal.bCtrlShowCW;
            parameters[73].Value = PubVal.bRemainPosLedShowInfo;
            parameters[74].Value = PubVal.bRemainPosLedShowPlate;
            parameters[75].Value = PubVal.iCarPosLedLen;
            parameters[76].Value = PubVal.iSFLedType;
            parameters[77].Value = PubVal.bSumMoneyHide;
            parameters[78].Value = PubVal.iExitOnlineByPwd;
            parameters[79].Value = PubVal.bCtrlSetHasPwd;

            parameters[80].Value = PubVal.bSoftOpenNoPlate;
            parameters[81].Value = PubVal.strAreaDefault;
            parameters[82].Value = PubVal.bTmpShowHZ;
            parameters[83].Value = PubVal.bCheDui;
            parameters[84].Value = PubVal.bQueryName;
            parameters[85].Value = PubVal.bExceptionHandle;
            parameters[86].Value = PubVal.bShowBoxCardNum;
            parameters[87].Value = PubVal.bReLoginPrint;
            parameters[88].Value = PubVal.bFreeCardNoInPlace;
            parameters[89].Value = PubVal.bCheckPortFirst;
            parameters[90].Value = PubVal.bDetailLog;
            parameters[91].Value = PubVal.iOnlyShowThisRemainPos;

            parameters[92].Value = PubVal.iTempCarPlaceNum;
            parameters[93].Value = PubVal.iMonthCarPlaceNum;
            parameters[94].Value = PubVal.iMoneyCarPlaceNum;
            parameters[95].Value = PubVal.iPersonVideo;
            parameters[96].Value = PubVal.bIDSoftOpen;
            parameters[97].Value = PubVal.iIDComfirmOpen;
            parameters[98].Value = PubVal.iXsdNum;
            parameters[99].Value = PubVal.bBarCodePrint;
            parameters[100].Value = PubVal.iEnableNetVideo;

            parameters[101].Value = PubVal.iEnableNetVideoType;
            parameters[102].Value = PubVal.IsCPHAuto;
            parameters[103].Value = PubVal.iZGXE;
            parameters[104].Value = PubVal.iZGXEType;
            parameters[105].Value = PubVal.bImageAutoDel;
            parameters[106].Value = PubVal.iImageAutoDelTime;
            parameters[107].Value = PubVal.sMonthOutChargeType;
            parameters[108].Value = PubVal.strMothRetentionTemp;
            // TempFirstRecord and bStartReservation go to Bit parameters.
            parameters[109].Value = PubVal.bTempFirstRecord;
            parameters[110].Value = PubVal.bStartReservation;

            parameters[111].Value = PubVal.iWxScanByteSize;
            parameters[112].Value = PubVal.strMonthOverTimeCharge;
            parameters[113].Value = PubVal.strMonthDCWCharge;
            parameters[114].Value = PubVal.iNoOutSameCarNoInDiffStaion;
            parameters[115].Value = PubVal.StrNewEnergyLicensePlateDefaltCardType;
            // Converted to Int16 before binding to the Bit parameter, so the stored bit is 0 for
            // zero and 1 for any other value.
            parameters[116].Value = Convert.ToInt16(PubVal.IsNewEnergyLicensePlateDefaltCardType);
            // iLaneMaintenance is an Int column. The flag is stored as its Int16 value, e.g. true
            // gives 1.
            parameters[117].Value = Convert.ToInt16(PubVal.isLaneMaintenance);
            // The condition is a bool, so the Int column receives 1 or 0.
            parameters[118].Value = (PubVal.IsMonitoringCenterMasterProgram) ? 1 : 0;

            // Both statements go into one transaction, so a failed insert also undoes the delete
            // and the previous settings survive.
            sl.Add(s2_d.ToString(), parameters_d);
            sl.Add(strSql.ToString(), parameters);
            // The result is whatever ExecuteSqlTran reports. Exceptions it raises are not caught
            // here.
            bool ret = dbsql.ExecuteSqlTran(sl);
            return ret;
        }


        /// <summary>
        /// 获取月租卡收费规则定义
        /// </summary>
        public DataTable GetMonthRuleDefine()
        {
            // Reads through the view VMychechangNormalshoufei and keeps only rows whose
            // Identifying starts with "Mth". The view's Identifying column is what
            // SaveMonthRuleDefine writes back into the table's CardType column.
            string strSql = "select * from VMychechangNormalshoufei where Identifying like 'Mth%' order by CardType";
            DataTable dt = dbsql.GetTable(strSql);
            return dt;
        }
        /// <summary>
        /// 保存月租卡收费配置
        /// </summary>
        public bool SaveMonthRuleDefine(DataTable dt)
        {
            // SQL texts are the keys here too, so each statement text added below must differ from
            // every other.
            SortedList sl = new SortedList();
            StringBuilder strSql = new StringBuilder();
            // Removes every month-card rule, whatever rows dt holds. An empty dt therefore leaves
            // no "Mth" rules at all, and a null dt throws at dt.Rows before anything is executed.
            strSql.Append("delete from MychechangNormalshoufei where CardType like 'Mth%'");
            // The delete has no parameters, so an empty array is stored to keep every list value a
            // SqlParameter[].
            sl.Add(strSql.ToString(), new SqlParameter[0]);
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                // Convert.ToString turns DBNull into an empty string, which the next check
                // replaces with "0". A blank amount is therefore saved as 0 instead of an empty
                // value.
                string je = Convert.ToString(dt.Rows[i]["JE"]);
                if (String.IsNullOrEmpty(je))
                {
                    je = "0";
                }
                // ToString already copied the earlier text into the list, so the builder can be
                // cleared and reused for each row.
                strSql.Clear();
                strSql.Append("insert into MychechangNormalshoufei(CardType,FreeMinute,JE,TopSF,Hours)");
                // The row index is appended to every placeholder name, e.g. @CardType0 for row 0
                // and @CardType1 for row 1. This makes each insert text unique, since the same
                // text twice would make SortedList.Add throw. Parameter names then differ between
                // statements too.
                strSql.Append(" values (@CardType" + i + ",@FreeMinute" + i + ",@JE" + i + ",@TopSF" + i + ",@Hours" + i + ")");
                // Every value is bound as a string, including the numeric-looking ones, and
                // conversion to the column types happens in the database. Except for JE, a DBNull
                // cell becomes an empty string through ToString. dt must have the columns
                // Identifying, FreeMinute, JE, TopSF and Hours, or this throws.
                SqlParameter[] parameters = {
                    new SqlParameter("@CardType" + i, dt.Rows[i]["Identifying"].ToString()),
                    new SqlParameter("@FreeMinute" + i, dt.Rows[i]["FreeMinute"].ToString()),
                    new SqlParameter("@JE" + i, je),
                    new SqlParameter("@TopSF" + i, dt.Rows[i]["TopSF"].ToString()),
                    new SqlParameter("@Hours" + i, dt.Rows[i]["Hours"].ToString())
                };
                // Inserts are enumerated in string order of their texts, not in row order. Each
                // insert stands alone, so the order among them does not change the result.
                sl.Add(strSql.ToString(), parameters);
            }
            // The delete and all inserts run as one transaction, so a failing row keeps the old
            // rules instead of leaving the table half-filled.
            bool ret = dbsql.ExecuteSqlTran(sl);
            return ret;
        }


        /// <summary>
        /// 获取免费原因定义
        /// </summary>
        public DataTable GetFreeReasonDefine()
        {
            // Returns every free-reason row sorted by ItemID. SaveFreeReasonDefine expects a table
            // with the same ItemID and ItemDetail columns.
            string strSql = "select * from Mymianfeishiyou order by ItemID";
            DataTable dt = dbsql.GetTable(strSql);
            return dt;
        }
        /// <summary>
        /// 保存免费原因配置
        /// </summary>
        public bool SaveFreeReasonDefine(DataTable dt)
        {
            SortedList sl = new SortedList();
            // Unlike the month rules, this clears the whole table, and the rows of dt then become
            // its entire contents.
            string strSql = "delete from Mymianfeishiyou";
            // An empty parameter array keeps the list's values uniform. With an empty dt, only
            // this delete runs and the table ends up empty.
            sl.Add(strSql, new SqlParameter[0]);
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                // The index suffix makes each insert text a distinct SortedList key. Without it,
                // the second row would throw on Add.
                strSql = "insert into Mymianfeishiyou(ItemID,ItemDetail) values(@ItemID" + i + ",@ItemDetail" + i + ")";
                // Both values are sent as strings, so a DBNull ItemDetail is stored as an empty
                // string rather than NULL.
                SqlParameter[] parameters = {
                    new SqlParameter("@ItemID" + i, dt.Rows[i]["ItemID"].ToString()),
                    new SqlParameter("@ItemDetail" + i, dt.Rows[i]["ItemDetail"].ToString())
                };
                sl.Add(strSql, parameters);
            }
            // One transaction covers the delete and every insert, so a failure leaves the previous
            // reasons in place.
            bool ret = dbsql.ExecuteSqlTran(sl);
            return ret;
        }

    }
}
