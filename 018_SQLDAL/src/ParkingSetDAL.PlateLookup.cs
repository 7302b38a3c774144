/*
 * Reads and writes SQL Server tables for a car park: today's holiday and voice schedules, overtime
 * charges on entry records, controller settings in MYZBPARK2, recovery instructions, per-PC plate
 * recognition settings, and plate searches over entry and issued-card records. Each method builds
 * SQL text and passes it to the shared dbsql helper through Query, GetDataSet, ExecuteSql or
 * GetProcDataSet, then returns the first table, the whole DataSet or the helper's result. Shared
 * state comes from PubVal: the local PC name, the car park number and the full-word match flag.
 * AddRecover and AddAutoCPHSet delete before they insert. UpdateOverGateIN and UpdateOverGateZJ
 * find an entry by card number plus InTime, the same pair GetOverGateIN returns.
 * SelectCarInCPHLike builds its LIKE patterns from LikePostion.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using SQLDAL.db;
using Model;
using System.Data.SqlClient;


namespace SQLDAL
{
	public partial class ParkingSetDAL
	{
        /// <summary>
        /// 从节假日表获取日期，如果当天是节假日返回节假日
        /// </summary>        
        public DataTable SelectVioce()
        {
            try
            {
                // The holiday row is found by comparing HolidaysTime with today's date as
                // ToShortDateString renders it under the current culture. On a day that is not
                // listed the table is empty.
                String str = "select * from MyHolidays where HolidaysTime='" + DateTime.Now.ToShortDateString() + "'";
                DataSet ds = dbsql.GetDataSet(str.ToString());
                return ds.Tables[0];
            }
            catch
            {
                // Exceptions from the helper pass to the caller unchanged; most methods below use
                // the same catch-and-rethrow shape.
                throw;
            }
        }

        public DataTable GetMyVoiceCount(string CardNO)
        {
            try
            {
                // Returns the MyVoice rows themselves, not a count, for the card whose StartTime
                // to EndTime range contains today. BETWEEN is inclusive, so a bound that falls at
                // midnight of today still matches.
                String str = "select * from dbo.MyVoice where  CardNO=@CardNO and '" + DateTime.Now.ToShortDateString() + "' between StartTime and EndTime";
                SqlParameter[] parameters = { new SqlParameter("@CardNO", CardNO ?? "") };
                DataSet ds = dbsql.Query(str.ToString(), parameters);
                return ds.Tables[0];

            }
            catch
            {
                throw;
            }
        }

        public int UpdateOverTime(int iOverTime,decimal dMoney)
        {
            try
            {
                // Writes both overtime settings to the MYCHECHANGXITONGSET row whose PCName is
                // PubVal.sLocalPC. The numbers are inlined through ToString, and nothing changes
                // when no row has that PC name.
                String str = "update  MYCHECHANGXITONGSET set CenterSFCS=" + iOverTime.ToString()+", CenterCSJE="+dMoney.ToString()+" where PCName= '" + PubVal.sLocalPC + "'";
                return dbsql.ExecuteSql(str);
            }
            catch
            {
                throw;
            }
        }



        public DataTable GetOverGateIN(string strCardNO, int iBigSmall)
        {
            try
            {
                // Lists this card's entries in the current car park (PubVal.iParkingNo) for one
                // BigSmall value, newest InTime first, so row 0 is the latest entry. The InTime of
                // such a row is what the two UpdateOverGate methods use to pick that entry.
                String str = "select * from MYCARCOMERECORD where  CardNO=@CardNO and CarparkNO="+PubVal.iParkingNo.ToString()+" and BigSmall="+ iBigSmall.ToString()+" order by InTime desc";
                SqlParameter[] parameters = { new SqlParameter("@CardNO", strCardNO ?? "") };
                DataSet ds = dbsql.Query(str.ToString(), parameters);
                return ds.Tables[0];

            }
            catch
            {
                throw;
            }
        }



        public int UpdateOverGateIN(string strCardNo,DateTime dtIN,decimal dSFJE, decimal dYSJE, decimal dOvertimeSFJE, string SFOperator)
        {
            try
            {
                // Records an overtime payment. SFJE and YSJE are overwritten, not added to, and
                // OvertimeSFTime is stamped from the local clock. The row must match both CardNO
                // and InTime written as dtIN.ToString(), so a dtIN that differs from the stored
                // InTime updates nothing.
                String str = "update  MYCARCOMERECORD set SFJE=" + dSFJE.ToString()+", YSJE="+dYSJE.ToString() + ",OvertimeSFTime='" + DateTime.Now.ToString() + "',OvertimeSFJE=" + dOvertimeSFJE.ToString() + ",SFOperator=@SFOperator where CardNO= @CardNO and InTime='" + dtIN.ToString() + "' ";
                SqlParameter[] parameters = {
                    new SqlParameter("@SFOperator", SFOperator ?? ""),
                    new SqlParameter("@CardNO", strCardNo ?? "") };
                return Convert.ToInt32(dbsql.ExecuteSql(str, parameters));

            }
            catch
            {
                throw;
            }
        }


        public int DeleteMYCARCOMERECORD(string strCardNO)
        {
            try
            {
                // Removes every entry record for the card, not just the latest one, across all car
                // parks and BigSmall values.
                String str = "delete from MYCARCOMERECORD where  CardNO= @CardNO";
                SqlParameter[] parameters = { new SqlParameter("@CardNO", strCardNO ?? "") };
                return Convert.ToInt32(dbsql.ExecuteSql(str, parameters));

            }
            catch
            {
                throw;
            }
        }


        public int UpdateOverGateZJ(string strCardNo, DateTime dtIN, decimal dSFJE, decimal dYSJE, string SFOperator,string strZJ,string strFreeReason)
        {
            try
            {
                // Marks an entry as a temporary free pass. SFJE is written as 0 while YSJE keeps
                // the amount due, and OvertimeSymbol gets a fixed marker text. The image
                // reference, operator and free reason are bound as parameters, and the row is
                // located as in UpdateOverGateIN.
                String str = "update  MYCARCOMERECORD set ZJPic=@ZJPic,SFJE=0, YSJE=" + dYSJE.ToString() + ",OvertimeSFTime='" + DateTime.Now.ToString() + "',OvertimeSymbol='临免',SFOperator=@SFOperator,FreeReason=@FreeReason where CardNO= @CardNO and InTime='" + dtIN.ToString() + "' ";
                SqlParameter[] parameters = {
                    new SqlParameter("@ZJPic", strZJ ?? ""),
                    new SqlParameter("@SFOperator", SFOperator ?? ""),
                    new SqlParameter("@FreeReason", strFreeReason ?? ""),
                    new SqlParameter("@CardNO", strCardNo ?? "") };
                return Convert.ToInt32(dbsql.ExecuteSql(str, parameters));

            }
            catch
            {
                throw;
            }
        }

 
        public void AddJiHaoDZ(int JiHao, string strAddress, decimal dFavorable, string strManner)
        {
            // Inserts one controller row into MYZBPARK2. This method has no try block, so
            // exceptions from the helper reach the caller directly.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into MYZBPARK2(");
            strSql.Append("CtrlNumber,Address,Favorable,Manner,OutHour,OutDayNo)");
            strSql.Append(" values (");
            strSql.Append("@CtrlNumber,@Address,@Favorable,@Manner,@OutHour,@OutDayNo)");
            SqlParameter[] parameters = {
					new SqlParameter("@CtrlNumber", SqlDbType.Int,4),
                    new SqlParameter("@Address", SqlDbType.VarChar,256),  
                    new SqlParameter("@Favorable", SqlDbType.Money,8),
                    new SqlParameter("@Manner", SqlDbType.VarChar,50), 
                    new SqlParameter("@OutHour", SqlDbType.Money,8),  
                    new SqlParameter("@OutDayNo", SqlDbType.Money,8)};
            parameters[0].Value = JiHao;
            parameters[1].Value = strAddress;
            parameters[2].Value = dFavorable;
            parameters[3].Value = strManner;
            // A new row starts with OutHour and OutDayNo at 1; UpdateJiHaoDZ never changes these
            // two columns.
            parameters[4].Value = 1;
            parameters[5].Value = 1;
            dbsql.ExecuteSql(strSql.ToString(), parameters);


        }

        public int GetJiHaoDZCount(string strAddress, decimal dFavorable, string strManner)
        {
            try
            {
                // Counts rows that share Address, Favorable and Manner, so 0 means the combination
                // is absent. Favorable is put into a quoted literal by string.Format, so its text
                // follows the current culture's decimal separator.
                String str = string.Format("SELECT [Address],Favorable,Manner FROM MYZBPARK2 WHERE [Address] = @Address AND Favorable = '{0}' AND Manner = @Manner",dFavorable);
                SqlParameter[] parameters = {
                    new SqlParameter("@Address", strAddress ?? ""),
                    new SqlParameter("@Manner", strManner ?? "") };
                return dbsql.Query(str, parameters).Tables[0].Rows.Count;

            }
            catch(Exception)
            {
                throw;
            }
        }

        public DataTable GetJiHaoDZ()
        {
            try
            {
                // Returns every controller row, ordered by ascending CtrlNumber.
                String str = "select * from MYZBPARK2 order by CtrlNumber";
                DataSet ds = dbsql.GetDataSet(str.ToString());
                return ds.Tables[0];

            }
            catch
            {
                throw;
            }
        }

        public DataTable GetCheckJiHao()
        {
            try
            {
                // Returns the row with the highest CtrlNumber, or an empty table when MYZBPARK2
                // has no rows.
                String str = "select top 1 * from MYZBPARK2 order by CtrlNumber desc";
                DataSet ds = dbsql.GetDataSet(str.ToString());
                return ds.Tables[0];

            }
            catch
            {
                throw;
            }
        }
        public DataTable GetJiHaoDZ(int JiHao)
        {
            try
            {
                // Returns the rows for one CtrlNumber; ExitJiHaoDZ runs the same query but returns
                // only how many rows there are.
                String str = "select * from MYZBPARK2 where  CtrlNumber=" + JiHao.ToString() + " order by CtrlNumber";
                DataSet ds = dbsql.GetDataSet(str.ToString());
                return ds.Tables[0];

            }
            catch
            {
                throw;
            }
        }

        public int ExitJiHaoDZ(int JiHao)
        {
            try
            {
                // Returns 0 when the controller number has no row; otherwise returns the number of
                // rows with that CtrlNumber.
                String str = "select * from MYZBPARK2 where CtrlNumber=" + JiHao.ToString() + " order by CtrlNumber";
                DataSet ds = dbsql.GetDataSet(str.ToString());
                return ds.Tables[0].Rows.Count;
            }
            catch
            {
                throw;
            }
        }

 
        public int UpdateJiHaoDZ(int JiHao, string strAddress, decimal dFavorable, string strManner)
        {
            try
            {
                // Rewrites Address, Favorable and Manner on every row with this CtrlNumber.
                // Favorable is inlined as culture-formatted text.
                String str = "update  MYZBPARK2 set Address=@Address,Favorable="+dFavorable.ToString()+",Manner=@Manner where CtrlNumber= " + JiHao.ToString();
                SqlParameter[] parameters = {
                    new SqlParameter("@Address", strAddress ?? ""),
                    new SqlParameter("@Manner", strManner ?? "") };
                return Convert.ToInt32(dbsql.ExecuteSql(str, parameters));

            }
            catch
            {
                throw;
            }
        }

        public int DeleteJiHaoDZ(int JiHao)
        {
            try
            {
                // Deletes rows by controller number only; this does not touch MyParkingRecover
                // rows for the same number.
                String str = "delete  MYZBPARK2 where CtrlNumber= " + JiHao.ToString();
                return dbsql.ExecuteSql(str);

            }
            catch
            {
                throw;
            }
        }


        public void AddRecover(int JiHao, string strInstruct,string strFlag)
        {
            // Deleting first replaces any earlier instruction for the same CtrlNumber and Flag, so
            // a successful call leaves exactly one row for that pair. The delete and the insert
            // are separate statements, so if the insert throws, the old row is already gone.
            DeleteRecover(JiHao,strFlag);

            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into MyParkingRecover(");
            strSql.Append("CtrlNumber,Instruct,Flag)");
            strSql.Append(" values (");
            strSql.Append("@CtrlNumber,@Instruct,@Flag)");
            SqlParameter[] parameters = {
					new SqlParameter("@CtrlNumber", SqlDbType.Int,4),
                    new SqlParameter("@Instruct", SqlDbType.NVarChar),
                    new SqlParameter("@Flag", SqlDbType.NVarChar,50)
                                       };


            parameters[0].Value = JiHao;
            // The NVarChar parameter for the instruction has no declared size, so its length is
            // taken from the value.
            parameters[1].Value = strInstruct;
            parameters[2].Value = strFlag;

            dbsql.ExecuteSql(strSql.ToString(), parameters);



        }

        public int DeleteRecover(int JiHao,string strFlag)
        {
            try
            {
                // Only rows whose Flag matches are removed, so rows with other flags for the same
                // controller stay.
                String str = "delete  MyParkingRecover where CtrlNumber= " + JiHao.ToString() + " and Flag=@Flag";
                SqlParameter[] parameters = { new SqlParameter("@Flag", strFlag ?? "") };
                return Convert.ToInt32(dbsql.ExecuteSql(str, parameters));

            }
            catch
            {
                throw;
            }
        }


        public DataTable GetRecover(int JiHao)
        {
            try
            {
                // Returns the rows for every flag of this controller.
                String str = "select * from MyParkingRecover where CtrlNumber= " + JiHao.ToString();
                DataSet ds = dbsql.GetDataSet(str.ToString());
                return ds.Tables[0];

            }
            catch
            {
                throw;
            }
        }



        public DataSet GetVoiceList()
        {
            StringBuilder strSql = new StringBuilder();
            // Compares the full current date and time with strict less-than and greater-than.
            // GetMyVoiceCount instead uses a date string with inclusive BETWEEN, so a row that
            // starts at this exact moment is left out here but not there.
            strSql.Append("select * FROM MyVoice where StartTime<'" + DateTime.Now.ToString() + "' and EndTime>'" + DateTime.Now.ToString() + "'");
            // An empty parameter array is passed because every value is already in the query text.
            return dbsql.Query(strSql.ToString(), new SqlParameter[0]);
        }
        public DataSet GetVoiceCardNoSet(int JiHao)
        {
            StringBuilder strSql = new StringBuilder();
            // Returns the MyVoiceCardNOSET rows for one controller number.
            strSql.Append("select * FROM MyVoiceCardNOSET  where CtrlNumber="+JiHao.ToString());
            return dbsql.Query(strSql.ToString(), new SqlParameter[0]);
        }

        public DataSet GetVoiceCardNo(int JiHao)
        {
            StringBuilder strSql = new StringBuilder();
            // Reads MyVoiceCardNO rather than MyVoiceCardNOSET, with the same controller filter.
            strSql.Append("select * FROM MyVoiceCardNO  where CtrlNumber=" + JiHao.ToString());
            return dbsql.Query(strSql.ToString(), new SqlParameter[0]);
        }

        public int AddAutoCPHSet(MyAutoCPHSetModel model)
        {

            // Existing settings for this PCName are deleted first, so the insert below leaves one
            // MyAutoCPHSet row for the PC.
            StringBuilder strSqlDe = new StringBuilder();
            strSqlDe.Append("delete from MyAutoCPHSet where PCName = @PCName");
            SqlParameter[] parametersDe = {
					new SqlParameter("@PCName", SqlDbType.VarChar,100)};
            parametersDe[0].Value = model.PCName;
            object ob = dbsql.ExecuteSql(strSqlDe.ToString(), parametersDe);



            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into MyAutoCPHSet(");
            strSql.Append("AutoPlateEn,AutoPlateDBJD,InAutoOpenModel,OutAutoOpenModel,CphDelay,SameCphDelay,AutoSetMinutes,AutoMinutes,AutoColorSet,AutoDeleteImg,AutoPattern,AutoKZ,AutoYTime,ReadCardTime,MaxPlateWidth,MinPlateWidth,OnlyLocation,Darmpolice,Embassy,OnlyDyellow,Tractor,Army2,ArmPol,Indivi,Yellow2,PCName,LocalProvince,Night,YImageSave,InOutConfirm,OutConfirm,InMothOpenModel,OutMothOpenModel,CarInGate,CarOutGate,CarYellowTmp,CarYellowTmpType)");
            strSql.Append(" values (");
            strSql.Append("@AutoPlateEn,@AutoPlateDBJD,@InAutoOpenModel,@OutAutoOpenModel,@CphDelay,@SameCphDelay,@AutoSetMinutes,@AutoMinutes,@AutoColorSet,@AutoDeleteImg,@AutoPattern,@AutoKZ,@AutoYTime,@ReadCardTime,@MaxPlateWidth,@MinPlateWidth,@OnlyLocation,@Darmpolice,@Embassy,@OnlyDyellow,@Tractor,@Army2,@ArmPol,@Indivi,@Yellow2,@PCName,@LocalProvince,@Night,@YImageSave,@InOutConfirm,@OutConfirm,@InMothOpenModel,@OutMothOpenModel,@CarInGate,@CarOutGate,@CarYellowTmp,@CarYellowTmpType)");
            // This array must line up one-for-one with the column list above, because values are
            // assigned by index from 0 to 36 below. Adding a column means adding a column name, a
            // placeholder, a parameter and an index assignment.
            SqlParameter[] parameters = {
					new SqlParameter("@AutoPlateEn", SqlDbType.Bit,1),
                    new SqlParameter("@AutoPlateDBJD", SqlDbType.Int,4),  
                    new SqlParameter("@InAutoOpenModel", SqlDbType.Int,4),  
                    new SqlParameter("@OutAutoOpenModel", SqlDbType.Int,4),  
                    new SqlParameter("@CphDelay", SqlDbType.NVarChar,50),  
                    new SqlParameter("@SameCphDelay", SqlDbType.NVarChar,50), 
                    new SqlParameter("@AutoSetMinutes", SqlDbType.Int,4),  
                    new SqlParameter("@AutoMinutes", SqlDbType.Bit,1),
                    new SqlParameter("@AutoColorSet", SqlDbType.Int,4),     
                    new SqlParameter("@AutoDeleteImg", SqlDbType.Int,4),  
                    new SqlParameter("@AutoPattern", SqlDbType.Int,4),  
                    new SqlParameter("@AutoKZ", SqlDbType.Bit,1),  
                    new SqlParameter("@AutoYTime", SqlDbType.Int,4),  
                    new SqlParameter("@ReadCardTime", SqlDbType.Int,4),  
                    new SqlParameter("@MaxPlateWidth", SqlDbType.Int,4),  
                    new SqlParameter("@MinPlateWidth", SqlDbType.Int,4),  
                    new SqlParameter("@OnlyLocation", SqlDbType.Bit,1),
                    new SqlParameter("@Darmpolice", SqlDbType.Bit,1),
                    new SqlParameter("@Embassy", SqlDbType.Bit,1),
                    new SqlParameter("@OnlyDyellow", SqlDbType.Bit,1),
                    new SqlParameter("@Tractor", SqlDbType.Bit,1),
                    new SqlParameter("@Army2", SqlDbType.Bit,1),
                    new SqlParameter("@ArmPol", SqlDbType.Bit,1),
                    new SqlParameter("@Indivi", SqlDbType.Bit,1),
                    new SqlParameter("@Yellow2", SqlDbType.Bit,1),
                    new SqlParameter("@PCName", SqlDbType.NVarChar,50),
                    new SqlParameter("@LocalProvince", SqlDbType.NVarChar,50),
                    new SqlParameter("@Night", SqlDbType.Bit,1),
                    new SqlParameter("@YImageSave", SqlDbType.NVarChar,1000),
                    new SqlParameter("@InOutConfirm", SqlDbType.Bit,1),
                    new SqlParameter("@OutConfirm", SqlDbType.Bit,1),
                    new SqlParameter("@InMothOpenModel", SqlDbType.Int,4),  
                    new SqlParameter("@OutMothOpenModel", SqlDbType.Int,4),
                    new SqlParameter("@CarInGate", SqlDbType.Bit,1),
                    new SqlParameter("@CarOutGate", SqlDbType.Bit,1),
                    new SqlParameter("@CarYellowTmp", SqlDbType.Bit,1),
                    new SqlParameter("@CarYellowTmpType", SqlDbType.VarChar,100) };
            parameters[0].Value = model.AutoPlateEn;
            parameters[1].Value = model.AutoPlateDBJD;
            parameters[2].Value = model.InAutoOpenModel;
            parameters[3].Value = model.OutAutoOpenModel;
            parameters[4].Value = model.CphDelay;
            parameters[5].Value = model.SameCphDelay;
            parameters[6].Value = model.AutoSetMinutes;
            parameters[7].Value = model.AutoMinutes;
            parameters[8].Value = model.AutoColorSet;
            parameters[9].Value = model.AutoDeleteImg;
            parameters[10].Value = model.AutoPattern;
            parameters[11].Value = model.AutoKZ;
            parameters[12].Value = model.AutoYTime;
            parameters[13].Value = model.ReadCardTime;
            parameters[14].Value = model.MaxPlateWidth;
            parameters[15].Value = model.MinPlateWidth;
            parameters[16].Value = model.OnlyLocation;
            parameters[17].Value = model.Darmpolice;
            parameters[18].Value = model.Embassy;
            parameters[19].Value = model.OnlyDyellow;
            parameters[20].Value = model.Tractor;
            parameters[21].Value = model.Army2;
            parameters[22].Value = model.ArmPol;
            parameters[23].Value = model.Indivi;
            parameters[24].Value = model.Yellow2;
            parameters[25].Value = model.PCName;
            parameters[26].Value = model.LocalProvince;
            parameters[27].Value = model.Night;
            parameters[28].Value = model.YImageSave;
            parameters[29].Value = model.InOutConfirm;
            parameters[30].Value = model.OutConfirm;
            parameters[31].Value = model.InMothOpenModel;
            parameters[32].Value = model.OutMothOpenModel;
           
            // The last four values come from differently named model members (bCarInGate and the
            // others) but fill CarInGate, CarOutGate, CarYellowTmp and CarYellowTmpType.
            parameters[33].Value = model.bCarInGate;
            parameters[34].Value = model.bCarOutGate;
            parameters[35].Value = model.bCarYellowTmp;
            parameters[36].Value = model.strCarYellowTmpType;
            object obj = dbsql.ExecuteSql(strSql.ToString(), parameters);
            // A null result from the helper becomes 0; any other result goes through
            // Convert.ToInt32.
            if (obj == null)
            {
                return 0;
            }
            else
            {
                return Convert.ToInt32(obj);
            }

        }

        public DataTable SelectAutoCPHSet(string strPCName)
        {
            // Reads back what AddAutoCPHSet wrote for a PC. A null name is sent as an empty
            // string, so it matches only rows with an empty PCName.
            string sql = "select * from MyAutoCPHSet where PCName=@PCName";
            SqlParameter[] parameters = { new SqlParameter("@PCName", strPCName ?? "") };
            DataSet ds = dbsql.Query(sql, parameters);
            return ds.Tables[0];
        }


        public DataSet SelectFxCPH(string CPH, int JingDu, string CardType1, string CardType2, string CardType3)
        {
            // Runs the stored procedure CARQUERYNOWS_FX with the plate, a precision value and
            // three card-type conditions. The plate is declared as varchar(15) and each condition
            // as varchar(10). The result is the helper's DataSet, holding whatever tables the
            // procedure returns.
            SqlParameter[] parameters = {
					new SqlParameter("@INCARPLATES", SqlDbType.VarChar, 15) ,
                    new SqlParameter("@CPPRECISION", SqlDbType.Int),  
                    new SqlParameter("@FORTIAOJIAN01", SqlDbType.VarChar,10) , 
                    new SqlParameter("@FORTIAOJIAN02", SqlDbType.VarChar,10), 
                    new SqlParameter("@FORTIAOJIAN03", SqlDbType.VarChar,10)};
            parameters[0].Value = CPH;
            parameters[1].Value = JingDu;
            parameters[2].Value = CardType1;
            parameters[3].Value = CardType2;
            parameters[4].Value = CardType3;
            DataSet ds = dbsql.GetProcDataSet("CARQUERYNOWS_FX", parameters);
            return ds;
        }


        /// <summary>
        /// 入场车牌查询精度
        /// </summary>
        public DataSet SelectComeCPH(string CPH, int JingDu, string CardType1, string CardType2)
        {
            // Follows the same pattern as SelectFxCPH, but sends two card-type conditions to
            // CARQUERYNOWS2.
            SqlParameter[] parameters = {
					new SqlParameter("@INCARPLATES", SqlDbType.VarChar, 15) ,
                    new SqlParameter("@CPPRECISION", SqlDbType.Int),  
                    new SqlParameter("@FORTIAOJIAN01", SqlDbType.VarChar,10) , 
                    new SqlParameter("@FORTIAOJIAN02", SqlDbType.VarChar,10)};
            parameters[0].Value = CPH;
            parameters[1].Value = JingDu;
            parameters[2].Value = CardType1;
            parameters[3].Value = CardType2;
            DataSet ds = dbsql.GetProcDataSet("CARQUERYNOWS2", parameters);
            return ds;
        }

        public DataSet SelectFaXingDS(string CPH)
        {
            // Matches the exact plate among issued records with CardState 0 and returns only the
            // card type, card number, validity end and plate columns.
            string sql = "select CarCardType,CardNO,CarValidEndDate,CPH from MYFAXINGSSUE where CPH=@CPH and CardState=0";
            SqlParameter[] parameters = { new SqlParameter("@CPH", CPH ?? "") };
            DataSet ds = dbsql.Query(sql, parameters);
            return ds;
        }
        public DataSet SelectComeCPHLike(string CPH, int JingDu, string CardType1, string CardType2, int iBigSmall)
        {
            // Adds the BigSmall value as a fifth parameter and calls CARQUERYNOWS_Come.
            SqlParameter[] parameters = {
					new SqlParameter("@INCARPLATES", SqlDbType.VarChar, 15) ,
                    new SqlParameter("@CPPRECISION", SqlDbType.Int),  
                    new SqlParameter("@FORTIAOJIAN01", SqlDbType.VarChar,10) , 
                    new SqlParameter("@FORTIAOJIAN02", SqlDbType.VarChar,10),
                    new SqlParameter("@BIGSMALLINT", SqlDbType.Int)};
            parameters[0].Value = CPH;
            parameters[1].Value = JingDu;
            parameters[2].Value = CardType1;
            parameters[3].Value = CardType2;
            parameters[4].Value = iBigSmall;
            DataSet ds = dbsql.GetProcDataSet("CARQUERYNOWS_Come", parameters);
            return ds;
        }

        public DataTable SelectCarInCPH(string CPH,int BigSmall)
        {
            // Matches the exact plate for the given BigSmall value. Entries whose CPH equals the
            // literal '66666666' are always excluded, so searching for that literal returns
            // nothing.
            string sql = "select * from dbo.MYCARCOMERECORD where  CPH <> '66666666' and CPH = @CPH and BigSmall="+BigSmall.ToString();
            SqlParameter[] parameters = { new SqlParameter("@CPH", CPH ?? "") };
            DataTable dt = dbsql.Query(sql, parameters).Tables[0];
            return dt;
        }

        public DataTable SelectCarInCPHLike(string CPH, int JingDu, int? BigSmall)
        {
            try
            {
                // iPostion is the number of characters, besides the first, that each pattern may
                // leave unmatched. A 7-character plate with JingDu 4 gives 7-4-1 = 2, and an
                // 8-character plate with JingDu 4 gives 8-1-4-1 = 2 as well. A null CPH throws
                // here and is rethrown from the catch.
                int iLen = CPH.Length;
                int iPostion = iLen - JingDu - 1;
                if (iLen == 8)
                {
                    iPostion = iLen - 1 - JingDu - 1;
                }


                // When no extra wildcard is allowed, only the first character is ignored:
                // "ABCDEFG" with JingDu 6 gives iPostion 0 and the single pattern "%BCDEFG". An
                // empty CPH throws at Substring(1).
                if (iPostion < 1)
                {
                    string sLike = "%" + CPH.Substring(1);
                    string sSql = "";
                    if (BigSmall == null)
                    {
                        // The len(CPH) check keeps the stored plate the same length as the input,
                        // so the single leading % here stands for exactly one character.
                        sSql = "select * from dbo.MYCARCOMERECORD where len(CPH)=" + iLen.ToString() + " and CPH <> '66666666' and CPH like @Like";
                    }
                    else
                    {
                        sSql = "select * from dbo.MYCARCOMERECORD where len(CPH)=" + iLen.ToString() + " and CPH <> '66666666'  and BigSmall=" + BigSmall.ToString() + " and CPH like @Like";
                    }
                    SqlParameter[] likeParameters = { new SqlParameter("@Like", sLike) };
                    DataTable dtCPH = dbsql.Query(sSql, likeParameters).Tables[0];
                    return dtCPH;
                }

                // Builds one list per wildcard level. List k, for k from 1 to iPostion, comes from
                // LikePostion and holds the plate with a single % at each position from k to the
                // end. For "ABCDEFG", list 1 runs from "A%CDEFG" to "ABCDEF%" (6 entries) and list
                // 2 starts at "AB%DEFG" (5 entries).
                ArrayList postionlistALL = new ArrayList(iPostion);
                for (int i = 0; i < iPostion; i++)
                {
                    postionlistALL.Add(LikePostion(CPH, i + 1, iLen));
                }

                List<string> postionlist9 = new List<string>();
                // With three lists, i2 starts at i1 and i3 at i2, and entry j of list n has its %
                // at position j+n. The three wildcards therefore fall at strictly increasing
                // positions p<q<r, and each such triple is produced once.
                if (postionlistALL.Count == 3)
                {
                    List<string> postion1 = postionlistALL[0] as List<string>;
                    List<string> postion2 = postionlistALL[1] as List<string>;
                    List<string> postion3 = postionlistALL[2] as List<string>;
                    for (int i1 = 0; i1 < postion1.Count; i1++)
                    {
                        for (int i2 = i1; i2 < postion2.Count; i2++)
                        {
                            for (int i3 = i2; i3 < postion3.Count; i3++)
                            {
                                string strlikeone = "";
                                for (int i5 = 0; i5 < iLen; i5++)
                                {
                                    string ib = "";
                                    // A position becomes % if any of the three source patterns has
                                    // % there, or if it is the first position; otherwise the
                                    // plate's character is copied from postion1.
                                    if (postion1[i1].Substring(i5, 1) == "%" || postion2[i2].Substring(i5, 1) == "%" || postion3[i3].Substring(i5, 1) == "%" || i5 == 0)
                                    {
                                        ib = "%";
                                    }
                                    else
                                    {
                                        ib = postion1[i1].Substring(i5, 1);
                                    }
                                    strlikeone = strlikeone + ib;
                                }
                                string item = "%" + strlikeone.Substring(1);
                                postionlist9.Add(item);
                            }
                        }
                    }
                }
                else if (postionlistALL.Count == 2)
                {
                    // Two lists pair up the same way. For "ABCDEFG" with JingDu 4, i1=0 and i2=0
                    // merge "A%CDEFG" and "AB%DEFG" into "A%%DEFG", and the leading replacement
                    // then gives "%%%DEFG". Every pair of positions 1 to 6 yields one pattern, 15
                    // in all.
                    List<string> postion1 = postionlistALL[0] as List<string>;
                    List<string> postion2 = postionlistALL[1] as List<string>;
                  
                    for (int i1 = 0; i1 < postion1.Count; i1++)
                    {
                        for (int i2 = i1; i2 < postion2.Count; i2++)
                        {
                            string strlikeone = "";
                            for (int i5 = 0; i5 < iLen; i5++)
                            {
                                string ib = "";
                                if (postion1[i1].Substring(i5, 1) == "%" || postion2[i2].Substring(i5, 1) == "%")
                                {
                                    ib = "%";
                                }
                                else
                                {
                                    ib = postion1[i1].Substring(i5, 1);
                                }
                                strlikeone = strlikeone + ib;
                            }
                            // The first character is wildcarded here too, as in the other
                            // branches.
                            string item = "%" + strlikeone.Substring(1);
                            postionlist9.Add(item);

                        }
                    }
                }
                else if (postionlistALL.Count == 1)
                {
                    // With one list, each entry already has one %, and its first character is also
                    // replaced, giving "%%CDEFG" through "%BCDEF%".
                    List<string> postion1 = postionlistALL[0] as List<string>;
                    for (int i1 = 0; i1 < postion1.Count; i1++)
                    {
                        string item = "%" + postion1[i1].Substring(1);
                        postionlist9.Add(item);
                    }
                }
                else
                {
                    // More than three extra wildcards returns null instead of a table; for
                    // example, 7 characters with JingDu 2 gives 4. Callers must handle a null
                    // result.
                    return null;
                }


                // Each pattern gets its own @LikeN parameter, and all are joined by OR inside one
                // parenthesised group, so 15 patterns produce @Like0 through @Like14.
                string sPostion = " and ( CPH like ";
                char[] charSource = CPH.ToArray();
                List<SqlParameter> postionParameters = new List<SqlParameter>();
                for (int i = 0; i < postionlist9.Count ; i++)
                {                  
                    if (i == 0)
                    {
                        sPostion = sPostion + "@Like" + i.ToString();
                    }
                    else
                    {
                        sPostion = sPostion + " or CPH like @Like" + i.ToString();
                    }
                    postionParameters.Add(new SqlParameter("@Like" + i.ToString(), postionlist9[i]));
                }
                sPostion = sPostion + " )";

                string strSql = "";
                if (BigSmall == null)
                {
                    // Applies the same length and literal-exclusion filters as the short branch,
                    // plus BigSmall when one is given. A null BigSmall searches every value.
                    strSql = "select * from dbo.MYCARCOMERECORD where len(CPH)=" + iLen.ToString() + " and CPH <> '66666666'" + sPostion;
                }
                else
                {
                    strSql = "select * from dbo.MYCARCOMERECORD where len(CPH)=" + iLen.ToString() + " and CPH <> '66666666'  and BigSmall=" + BigSmall.ToString() + sPostion;
                }
                DataTable dt66 = dbsql.Query(strSql, postionParameters.ToArray()).Tables[0];
                return dt66;

            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        /// <summary>
        /// Returns the plate with one character replaced by % for each position from Postion to
        /// iLen-1, and the last position gives a trailing %. The i == 0 case applies only when
        /// Postion is 0, which SelectCarInCPHLike does not pass because it starts at 1.
        /// </summary>
        private List<string> LikePostion(string CPH, int Postion, int iLen)
        {
            List<string> postionlist = new List<string>();
            for (int i = Postion; i < iLen; i++)
            {
                if (i == 0)
                {
                    postionlist.Add("%" + CPH.Substring(1));
                }
                else if (i == iLen - 1)
                {
                    postionlist.Add(CPH.Substring(0, i) + "%");
                }
                else
                {
                    postionlist.Add(CPH.Substring(0, i) + "%" + CPH.Substring(i + 1));
                }

            }

            return postionlist;
        }

        public DataSet SelectComeQRCode(int CarparkNO, int BigSmall,string qrCode)
        {
            string sql = "";
            SqlParameter[] parameters = { new SqlParameter("@QRCode", qrCode ?? "") };
            // A null qrCode is not equal to "", so it takes the filtering branch with an
            // empty-string parameter and matches only entries whose Temp4 is empty. Only "" skips
            // the Temp4 filter, returning the latest entry for that car park and BigSmall value.
            if (qrCode != "")
            {
                sql = "select top 1 * from Mycarcomerecord where  CarparkNO=" + CarparkNO.ToString() + " and BigSmall=" + BigSmall.ToString()+" and Temp4=@QRCode order by InTime desc";
            }
            else
            {
                sql = "select top 1 * from Mycarcomerecord where  CarparkNO=" + CarparkNO.ToString() + " and BigSmall=" + BigSmall.ToString() + " order by InTime desc";
            }
            DataSet ds = dbsql.Query(sql, parameters);
            return ds;
        }

        public DataTable SelectComeCPH_Like(string CPH)
        {
            // Finds plates containing the text, for BigSmall 0 only, newest first. NOT LIKE also
            // drops rows whose SFOperatorCard is NULL, because a comparison with NULL is never
            // true.
            string sql = "select * from Mycarcomerecord where CPH like '%' + @CPH + '%' and bigsmall = 0 and SFOperatorCard not like '%无牌车%'  order by InTime desc";
            SqlParameter[] parameters = { new SqlParameter("@CPH", CPH ?? "") };
            DataSet ds = dbsql.Query(sql, parameters);
            return ds.Tables[0];
        }
     
        public DataTable SelectCome_Like(string strWhere)
        {
            // strWhere is inserted as given, ahead of the fixed filters, and must be a complete
            // condition. Because AND binds tighter than OR, a fragment containing OR needs
            // parentheses, or the fixed filters apply only to its last term.
            string sql = "select * from Mycarcomerecord where " + strWhere + " and bigsmall = 0  and SFOperatorCard not like '%无牌车%' order by InTime desc";
            DataSet ds = dbsql.GetDataSet(sql);
            return ds.Tables[0];
        }

        public DataTable SelectFxCPH_Like(string CPH)
        {
            // Finds plates containing the text among issued records in CardState 0 or 2, sorted by
            // plate.
            string sql = "select * from MYFAXINGSSUE where CPH like '%' + @CPH + '%' and (CardState = 0 or CardState = 2) order by CPH";
            SqlParameter[] parameters = { new SqlParameter("@CPH", CPH ?? "") };
            DataSet ds = dbsql.Query(sql, parameters);
            return ds.Tables[0];
        }

        public DataTable SelectFxCPHLike(string CPH)
        {
            // Despite "Like" in its name, this compares CPH for equality, with the same CardState
            // filter.
            string sql = "select * from MYFAXINGSSUE where CPH =@CPH and (CardState = 0 or CardState = 2) order by CPH";
            SqlParameter[] parameters = { new SqlParameter("@CPH", CPH ?? "") };
            DataSet ds = dbsql.Query(sql, parameters);
            return ds.Tables[0];
        }

        public DataTable SelectComeGet(string CPH, int BigSmall,string QRCode)
        {
            string sql = "";
            //判断是否支持模糊匹配
            if (PubVal.bFullWordMatch && SelectSpecialCPH(5, CPH).Rows.Count > 0)
            { }
            else
            {
                // The first plate character is dropped unless PubVal.bFullWordMatch is set and
                // SelectSpecialCPH(5, CPH) returns rows; SelectSpecialCPH runs only when the flag
                // is true. For "ABC1234" the search text becomes "BC1234", which matches any
                // stored plate containing it. Reaching this line with a null or empty CPH throws.
                CPH = CPH.Substring(1);
            }
            SqlParameter[] parameters = {
                new SqlParameter("@CPH", CPH ?? ""),
                new SqlParameter("@QRCode", QRCode ?? "") };
            //如果需要用二维码匹配
            if (QRCode != "")
            {
              // As in SelectComeQRCode, only an empty string skips the Temp4 filter; a null QRCode
              // is sent as "" and still filters on it.
              sql = string.Format( "select * from Mycarcomerecord where CPH like '%' + @CPH + '%' and bigsmall = {0} and  Temp4=@QRCode order by InTime desc" , BigSmall);
            }
            else
            {
                sql = string.Format("select * from Mycarcomerecord where CPH like '%' + @CPH + '%' and bigsmall = {0}  order by InTime desc", BigSmall);
            }           
               
            DataSet ds = dbsql.Query(sql, parameters);
            return ds.Tables[0];
        }

        public DataSet GetMyRsXAuto(string MyCardNO,string CardType, int CarparkNO, int BigSmall)
        {
            // MyCardNO is bound to @CPH, so it is compared with the plate column, not CardNO. TOP
            // 1 with InTime descending returns only the latest matching entry, or an empty table.
            string sql = "select top 1 * from Mycarcomerecord where CPH=@CPH and CardType=@CardType and CarparkNO=" + CarparkNO.ToString() + " and BigSmall=" + BigSmall.ToString() + " order by InTime desc";
            SqlParameter[] parameters = {
                new SqlParameter("@CPH", MyCardNO ?? ""),
                new SqlParameter("@CardType", CardType ?? "") };
            DataSet ds = dbsql.Query(sql, parameters);
            return ds;
        }


    }
}
