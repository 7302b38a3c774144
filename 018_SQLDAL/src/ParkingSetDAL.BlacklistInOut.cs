/*
 * Data access for a parking system's vehicle records, built on SQL Server tables. It moves entry
 * rows (MYCARCOMERECORD) into the exit table (MYCARGOOUTRECORD) and back, corrects plate and card
 * data on entry rows, and maintains the no-plate, blacklist (MYBlacklist), one-key release
 * (AutoCPH), offline card and per-PC settings tables. It also computes temporary-car fees through
 * stored procedures. Every method builds SQL text and a SqlParameter array and hands them to
 * dbsql, whose Query, GetDataSet, GetSingle, ExecuteSql and OutPutProc calls are the only state
 * the methods share. Several writers delete matching rows before inserting so that a key appears
 * once, and the two move methods run their INSERT and DELETE in one command text.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using Model;
using SQLDAL.db;
namespace SQLDAL
{
    /// <summary>
    /// ParkingSet的数据访问类。
    /// </summary>
    public partial class ParkingSetDAL
    {
        /// <summary>
        /// Moves entry rows for a plate into the exit table by copying them and then deleting the
        /// same rows. The plate is matched loosely, without its first character. The result is
        /// whatever dbsql.ExecuteSql returns for the whole batch.
        /// </summary>
        public int DeleteInOutCPH(string CardNo, int iBigSmall)
        {
            try
            {
                // Plates of six characters or fewer are ignored and yield 0 with no database call.
                // This guard also means Substring(1) below always has characters left.
                if (CardNo.Length <= 6)
                {
                    return 0;
                }
                // INSERT…SELECT and DELETE use the identical WHERE clause in one command text, so
                // the rows deleted are the ones just copied. Example: CardNo "XB12345" (length 7)
                // matches any CPH of length 7 containing "B12345", such as "YB12345" or "B12345Z",
                // with the given BigSmall.
                string strSql = "INSERT INTO MYCARGOOUTRECORD "
                                     + "(CardNO,CPH,CardType,InTime,OutTime,InGateName,OutGateName," +
                "InOperatorCard,OutOperatorCard,InOperator,OutOperator,InPic,InUser,OutPic,OutUser,ZJPic,SFJE,Balance," +
                "YSJE,SFTime,SFOperator,SFOperatorCard,SFGate,OvertimeSymbol,OvertimeSFTime,OvertimeSFJE,CarparkNO,BigSmall,FreeReason,StayTime" +
                ",Temp1,Temp2,Temp3,Temp4,Temp5) SELECT " +
                "CardNO,CPH,CardType,InTime,OutTime,InGateName,OutGateName," +
                "InOperatorCard,OutOperatorCard,InOperator,OutOperator,InPic,InUser,OutPic,OutUser,ZJPic,SFJE,Balance," +
                "YSJE,SFTime,SFOperator,SFOperatorCard,SFGate,OvertimeSymbol,OvertimeSFTime,OvertimeSFJE,CarparkNO,BigSmall,FreeReason,StayTime" +
                ",Temp1,Temp2,Temp3,Temp4,Temp5 FROM MYCARCOMERECORD  WHERE CPH like '%'+@CPH+'%' and len(CPH)=" + CardNo.Length.ToString() + " and " +
                   "BigSmall=" + iBigSmall.ToString() + " DELETE FROM MYCARCOMERECORD WHERE CPH like '%'+@CPH+'%'"
                       + " and len(CPH)=" + CardNo.Length.ToString() + " and BigSmall=" + iBigSmall.ToString();
                SqlParameter[] parameters = {
                    new SqlParameter("@CPH", SqlDbType.VarChar)};
                // The first character of the plate is dropped, so plates that differ only in that
                // leading character still match.
                parameters[0].Value = CardNo.Substring(1);

                return dbsql.ExecuteSql(strSql, parameters);
            }
            catch
            {
                // The catch only rethrows, so callers see the original exception unchanged.
                throw;
            }
        }
        /// <summary>
        /// Moves the other entry rows for the same plate, QR code and BigSmall into the exit table,
        /// keeping the one whose InTime equals dtIn. The copied rows get the fixed text '重复入场' in
        /// OutGateName instead of their own value. Like DeleteInOutCPH, it copies and then deletes
        /// with the same WHERE clause in one batch.
        /// </summary>
        public int DeleteInOutCPHTime(string CardNo, int iBigSmall, DateTime dtIn, string QRCode)
        {
            try
            {
                // The same six-character guard as DeleteInOutCPH applies: short plates return 0
                // without touching the table.
                if (CardNo.Length <= 6)
                {
                    return 0;
                }
                // The InTime != dtIn condition appears in both the copy and the delete, so the
                // entry made at dtIn is neither moved nor removed. The bMorePaingCar column is
                // carried across as well, which DeleteInOutCPH does not do.
                string strSql = "INSERT INTO MYCARGOOUTRECORD "
                                     + "(CardNO,CPH,CardType,InTime,OutTime,InGateName,OutGateName," +
                "InOperatorCard,OutOperatorCard,InOperator,OutOperator,InPic,InUser,OutPic,OutUser,ZJPic,SFJE,Balance," +
                "YSJE,SFTime,SFOperator,SFOperatorCard,SFGate,OvertimeSymbol,OvertimeSFTime,OvertimeSFJE,CarparkNO,BigSmall,FreeReason,StayTime" +
                ",Temp1,Temp2,Temp3,Temp4,Temp5,bMorePaingCar) SELECT " +
                "CardNO,CPH,CardType,InTime,OutTime,InGateName,'重复入场'," +
                "InOperatorCard,OutOperatorCard,InOperator,OutOperator,InPic,InUser,OutPic,OutUser,ZJPic,SFJE,Balance," +
                "YSJE,SFTime,SFOperator,SFOperatorCard,SFGate,OvertimeSymbol,OvertimeSFTime,OvertimeSFJE,CarparkNO,BigSmall,FreeReason,StayTime" +
                ",Temp1,Temp2,Temp3,Temp4,Temp5,bMorePaingCar FROM MYCARCOMERECORD  WHERE Temp4=@QRCode" +
                " and CPH like '%'+@CPH+'%' and len(CPH)=" + CardNo.Length.ToString() + " and " + "BigSmall=" + iBigSmall.ToString() +
                "  and InTime!='" + dtIn.ToString() + "' DELETE FROM MYCARCOMERECORD WHERE Temp4=@QRCode and CPH like '%'+@CPH+'%'"
                 + " and len(CPH)=" + CardNo.Length.ToString() + " and BigSmall=" + iBigSmall.ToString() + "  and InTime!='" + dtIn.ToString() + "' ";
                SqlParameter[] parameters = {
                    new SqlParameter("@QRCode", SqlDbType.VarChar),
                    new SqlParameter("@CPH", SqlDbType.VarChar)};
                // A null QRCode becomes "", so the filter then matches rows whose Temp4 is an
                // empty string, not rows where it is NULL.
                parameters[0].Value = QRCode ?? "";
                // As in DeleteInOutCPH, the leading character of the plate is not used in the LIKE
                // match.
                parameters[1].Value = CardNo.Substring(1);

                return dbsql.ExecuteSql(strSql, parameters);
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// 查询进口入场信息
        /// </summary>
        public DataTable SelectCome(string CardNO, int TTCBianHao, int BigSmall)
        {
            // Returns at most one row: the latest entry (by InTime descending) for this card
            // number, car park and BigSmall. The table is empty when there is no entry.
            string strSql = "select top 1 CardNO,CPH from Mycarcomerecord Where CardNO=@CardNO and CarparkNO=" + TTCBianHao.ToString() + " and " +
                "BigSmall=" + BigSmall.ToString() + " order by InTime desc";
            SqlParameter[] parameters = {
                new SqlParameter("@CardNO", SqlDbType.VarChar)};
            parameters[0].Value = CardNO ?? "";
            DataSet da = dbsql.Query(strSql, parameters);
            return da.Tables[0];
        }

        /// <summary>
        /// 发行表查询
        /// </summary>
        public DataTable SelectFaXing(string CPH)
        {
            //字段：CarCardType卡类型,CardNO卡号,CarValidEndDate截止日期,UserNO月卡号,Balance账户余额,CarValidMachine已办理次数
            string strSql = "select CarCardType,CardNO,CarValidEndDate,UserNO,Balance,CarValidMachine from MYFAXINGSSUE where CPH=@CPH and CardState=0";
            // Only issued-card rows with CardState=0 and an exact plate match are returned, with
            // the six columns listed in the comment above.
            SqlParameter[] parameters = {
                new SqlParameter("@CPH", SqlDbType.VarChar)};
            parameters[0].Value = CPH ?? "";
            DataSet da = dbsql.Query(strSql, parameters);
            return da.Tables[0];
        }
        /// <summary>
        /// 更新入场表临停卡CPH
        /// </summary>
        public int UpdateComeCPH(string UpdateCardNO, string CardType, string CarNo, string CPH, string strGateName)
        {
            // Returns -2 and changes nothing when another entry row already carries the new plate
            // under a different card number. Otherwise it returns the update result.
            try
            {
                string strSql = "";
                // Any existing row with this CPH but a different CardNO blocks the change, so two
                // entry rows never end up sharing the new plate through this method.
                strSql = "select * from Mycarcomerecord where CPH=@CPH and CardNO !=@CardNO";
                SqlParameter[] selParameters = {
                    new SqlParameter("@CPH", SqlDbType.VarChar),
                    new SqlParameter("@CardNO", SqlDbType.VarChar)};
                selParameters[0].Value = CPH ?? "";
                selParameters[1].Value = CarNo ?? "";
                DataTable dt = dbsql.Query(strSql, selParameters).Tables[0];
                if (dt.Rows.Count > 0)
                {
                    return -2;
                }
                // Only the empty string takes the short form that keeps CardNO and CardType. A
                // null CardType fails this test and takes the full form, which then writes "" into
                // CardType and UpdateCardNO (or "") into CardNO.
                if (CardType == "")
                {
                    // Both forms also stamp SFOperator with the fixed text '已校验' and overwrite
                    // InGateName. The WHERE clause uses the card number alone, so every entry row
                    // with that CardNO is updated.
                    strSql = "Update Mycarcomerecord set CPH=@CPH,SFOperator='已校验'," +
                        "InGateName=@InGateName where CardNO=@CardNO";
                }
                else
                {
                    strSql = "Update Mycarcomerecord set CardNO=@UpdateCardNO, CardType=@CardType," +
                    "CPH=@CPH,SFOperator='已校验',InGateName=@InGateName where CardNO=@CardNO";
                }
                // One parameter array serves both statement forms. @UpdateCardNO and @CardType are
                // sent even when the short form does not reference them.
                SqlParameter[] parameters = {
                    new SqlParameter("@CPH", SqlDbType.VarChar),
                    new SqlParameter("@InGateName", SqlDbType.VarChar),
                    new SqlParameter("@CardNO", SqlDbType.VarChar),
                    new SqlParameter("@UpdateCardNO", SqlDbType.VarChar),
                    new SqlParameter("@CardType", SqlDbType.VarChar)};
                parameters[0].Value = CPH ?? "";
                parameters[1].Value = strGateName ?? "";
                parameters[2].Value = CarNo ?? "";
                parameters[3].Value = UpdateCardNO ?? "";
                parameters[4].Value = CardType ?? "";
                return dbsql.ExecuteSql(strSql, parameters);
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// 删除入场记录
        /// </summary>
        public int DeleteComerecord(string CardNO, DateTime InTime)
        {
            // The row must match the card number and also have InTime equal to the embedded text
            // of InTime, so other entries of the same card are left alone.
            string strSql = "delete from Mycarcomerecord where CardNO=@CardNO and InTime='" + InTime.ToString() + "'";
            SqlParameter[] parameters = {
                new SqlParameter("@CardNO", SqlDbType.VarChar)};
            parameters[0].Value = CardNO ?? "";
            return dbsql.ExecuteSql(strSql, parameters);
        }
        /// <summary>
        /// 更新入场表
        /// </summary>
        public int UpdateComerecord(string UpdateCardNO, string CarType, string CPH, string InPic, string CardNO, DateTime InTime)
        {
            string strSql = "";
            // As in UpdateComeCPH, an empty CarType only rewrites CPH and InPic. Any other value,
            // including null, also replaces CardNO with UpdateCardNO and sets CardType.
            if (CarType == "")
            {
                strSql = "Update Mycarcomerecord set CPH=@CPH ,InPic=@InPic where CardNO=@CardNO and InTime='" + InTime.ToString() + "'";
            }
            else
            {
                strSql = "Update Mycarcomerecord set CardNO=@UpdateCardNO, CardType=@CardType, CPH=@CPH ,InPic=@InPic where CardNO=@CardNO and InTime='" + InTime.ToString() + "'";
            }
            // Null inputs become "" here, so the long form can write empty strings into CardNO and
            // CardType.
            SqlParameter[] parameters = {
                new SqlParameter("@CPH", SqlDbType.VarChar),
                new SqlParameter("@InPic", SqlDbType.VarChar),
                new SqlParameter("@CardNO", SqlDbType.VarChar),
                new SqlParameter("@UpdateCardNO", SqlDbType.VarChar),
                new SqlParameter("@CardType", SqlDbType.VarChar)};
            parameters[0].Value = CPH ?? "";
            parameters[1].Value = InPic ?? "";
            parameters[2].Value = CardNO ?? "";
            parameters[3].Value = UpdateCardNO ?? "";
            parameters[4].Value = CarType ?? "";
            return dbsql.ExecuteSql(strSql, parameters);
        }
        /// <summary>
        ///  临时车计算金额--parking管理系统2013_计算_加收方式：连累日封顶
        /// </summary>
        public decimal GetDayMoneyLimit(string strCardNO, string strCardType, string strCPH, DateTime InTime, DateTime OutTime,
            int iPointNum, decimal dMoney, int iType)
        {
            // CardNO, CardType and CPH are declared with size 10, so SqlParameter truncates longer
            // string values to their first 10 characters before sending them.
            SqlParameter[] parameters = {
                    new SqlParameter("@CardNO", SqlDbType.VarChar,10),
                    new SqlParameter("@CardType", SqlDbType.VarChar,10),
                    new SqlParameter("@CPH", SqlDbType.VarChar,10),
                    new SqlParameter("@InTime",SqlDbType.DateTime),
                    new SqlParameter("@OutTime", SqlDbType.DateTime),
                    new SqlParameter("@PointNum", SqlDbType.Int),
                    new SqlParameter("@CurrentSF",SqlDbType.Money),
                    new SqlParameter("@FinalSF",SqlDbType.Money)};
            // Unlike most methods here, nulls are not replaced with "". A null value leaves the
            // parameter without a value.
            parameters[0].Value = strCardNO;
            parameters[1].Value = strCardType;
            parameters[2].Value = strCPH;
            parameters[3].Value = InTime;
            parameters[4].Value = OutTime;
            parameters[5].Value = iPointNum;
            parameters[6].Value = dMoney;
            // Only @FinalSF is an output parameter. @CurrentSF carries the dMoney input into the
            // procedure.
            parameters[7].Direction = ParameterDirection.Output;
            // iType 0 selects the procedure named with 0to0. Every other value, not just 1,
            // selects the one named with 24H.
            if (iType == 0)
            {
                // The string returned by OutPutProc is not used. The result comes only from the
                // output parameter read below.
                string sResult = dbsql.OutPutProc("JJCT_DayMoneyLimit_0to0_V1", parameters, false);
            }
            else
            {
                string sResult = dbsql.OutPutProc("JJCT_DayMoneyLimit_24H_V1", parameters, false);
            }
            // The procedure must leave @FinalSF set to a value Convert.ToDecimal accepts for the
            // call to return normally.
            return Convert.ToDecimal(parameters[7].Value);
        }

        #region 无牌车-黑名单-再认定-上下行

        /// <summary>
        /// 黑名单记录
        /// </summary>
        public int AddNoCPH(DateTime dt, string inPic, string strInGate)
        {
            try
            {
                // Records a no-plate passage with its time, picture and entry gate. The time is
                // embedded as text from DateTime.ToString, while the picture and gate are
                // parameters, with null stored as "".
                string strSql = "insert into MyNoCPH (InTime,InPic,InGateName) values ('"
                    + dt.ToString() + "',@InPic,@InGateName)";
                SqlParameter[] parameters = {
                    new SqlParameter("@InPic", SqlDbType.VarChar),
                    new SqlParameter("@InGateName", SqlDbType.VarChar)};
                parameters[0].Value = inPic ?? "";
                parameters[1].Value = strInGate ?? "";
                return dbsql.ExecuteSql(strSql, parameters);
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// 黑名单查询
        /// </summary>
        public DataTable GetNoCPH()
        {
            try
            {
                string strSql = "select * from MyNoCPH";
                // Returns every MyNoCPH row with no filter or ordering.
                return dbsql.GetDataSet(strSql).Tables[0];
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// 删除黑名单
        /// </summary>
        public int DeleteNoCPH(int ID)
        {
            // Deletes by the integer ID. Because ID is an int, the embedded text is always a plain
            // number.
            string strSql = "delete from MyNoCPH where ID=" + ID.ToString();
            return dbsql.ExecuteSql(strSql);
        }

        #endregion


        #region 无牌车-黑名单-再认定-上行

        /// <summary>
        /// 插入出场表
        /// </summary>
        public void AddMYCARGOOUTRECORD(OutNameModel model)
        {
            // StayTime is not taken from the model. It is computed by GetStayTime from the model's
            // InTime and OutTime.
            string strStayTime = GetStayTime(model.InTime, model.OutTime);
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into MYCARGOOUTRECORD(");
            strSql.Append("CardNO,CPH,CardType,InTime,OutTime,InGateName,OutGateName,InOperatorCard,OutOperatorCard,InOperator,OutOperator,InPic,InUser,OutPic,OutUser,ZJPic,SFJE,Balance,YSJE,SFTime,SFOperator,SFOperatorCard,SFGate,OvertimeSymbol,OvertimeSFTime,OvertimeSFJE,CarparkNO,BigSmall,FreeReason,StayTime)");
            strSql.Append(" values (");
            strSql.Append("@CardNO,@CPH,@CardType,@InTime,@OutTime,@InGateName,@OutGateName,@InOperatorCard,@OutOperatorCard,@InOperator,@OutOperator,@InPic,@InUser,@OutPic,@OutUser,@ZJPic,@SFJE,@Balance,@YSJE,@SFTime,@SFOperator,@SFOperatorCard,@SFGate,@OvertimeSymbol,@OvertimeSFTime,@OvertimeSFJE,@CarparkNO,@BigSmall,@FreeReason,@StayTime)");
            // The declared sizes cut longer string values. For example, a CPH longer than 20
            // characters is sent as its first 20.
            SqlParameter[] parameters = {
					new SqlParameter("@CardNO", SqlDbType.VarChar,30),
					new SqlParameter("@CPH", SqlDbType.VarChar,20),
					new SqlParameter("@CardType", SqlDbType.VarChar,20),
					new SqlParameter("@InTime", SqlDbType.DateTime),
					new SqlParameter("@OutTime", SqlDbType.DateTime),
					new SqlParameter("@InGateName", SqlDbType.VarChar,100),
					new SqlParameter("@OutGateName", SqlDbType.VarChar,100),
					new SqlParameter("@InOperatorCard", SqlDbType.VarChar,30),
					new SqlParameter("@OutOperatorCard", SqlDbType.VarChar,30),
					new SqlParameter("@InOperator", SqlDbType.VarChar,50),
					new SqlParameter("@OutOperator", SqlDbType.VarChar,50),
					new SqlParameter("@InPic", SqlDbType.VarChar,255),
					new SqlParameter("@InUser", SqlDbType.VarChar,255),
					new SqlParameter("@OutPic", SqlDbType.VarChar,255),
					new SqlParameter("@OutUser", SqlDbType.VarChar,255),
					new SqlParameter("@ZJPic", SqlDbType.VarChar,255),
					new SqlParameter("@SFJE", SqlDbType.Money,8),
					new SqlParameter("@Balance", SqlDbType.Money,8),
					new SqlParameter("@YSJE",SqlDbType.Money,8),
					new SqlParameter("@SFTime", SqlDbType.DateTime),
					new SqlParameter("@SFOperator", SqlDbType.VarChar,50),
					new SqlParameter("@SFOperatorCard", SqlDbType.VarChar,30),
					new SqlParameter("@SFGate", SqlDbType.VarChar,100),
					new SqlParameter("@OvertimeSymbol", SqlDbType.VarChar,10),
					new SqlParameter("@OvertimeSFTime", SqlDbType.DateTime),
					new SqlParameter("@OvertimeSFJE",SqlDbType.Money,8),
					new SqlParameter("@CarparkNO",SqlDbType.Int,4),
                    new SqlParameter("@BigSmall",SqlDbType.Int,4),
                    new SqlParameter("@FreeReason",SqlDbType.VarChar,100),
                    new SqlParameter("@StayTime",SqlDbType.VarChar,30)};
            // The parameter order must follow the VALUES list above. Index 29 is the computed stay
            // time, not a model field.
            parameters[0].Value = model.CardNO;
            parameters[1].Value = model.CPH;
            parameters[2].Value = model.CardType;
            parameters[3].Value = model.InTime;
            parameters[4].Value = model.OutTime;
            parameters[5].Value = model.InGateName;
            parameters[6].Value = model.OutGateName;
            parameters[7].Value = model.InOperatorCard;
            parameters[8].Value = model.OutOperatorCard;
            parameters[9].Value = model.InOperator;
            parameters[10].Value = model.OutOperator;
            parameters[11].Value = model.InPic;
            parameters[12].Value = model.InUser;
            parameters[13].Value = model.OutPic;
            parameters[14].Value = model.OutUser;
            parameters[15].Value = model.ZJPic;
            parameters[16].Value = model.SFJE;
            parameters[17].Value = model.Balance;
            parameters[18].Value = model.YSJE;
            parameters[19].Value = model.SFTime;
            parameters[20].Value = model.SFOperator;
            parameters[21].Value = model.SFOperatorCard;
            parameters[22].Value = model.SFGate;
            parameters[23].Value = model.OvertimeSymbol;
            parameters[24].Value = model.OvertimeSFTime;
            parameters[25].Value = model.OvertimeSFJE;
            parameters[26].Value = model.CarparkNO;
            parameters[27].Value = model.BigSmall;
            parameters[28].Value = model.FreeReason;
            parameters[29].Value = strStayTime;
            // The count from ExecuteSql is discarded, so callers cannot tell from this method how
            // many rows were inserted.
            dbsql.ExecuteSql(strSql.ToString(), parameters);
        }
        /// <summary>
        /// 回退二次确认
        /// </summary>
        public int RstInGateRetrography(string strCardNO, string strCPH, DateTime inDate, int modulus, bool isWriteBack = true)
        {
            try
            {
                StringBuilder sqlBatch = new StringBuilder();
                // XACT_ABORT ON makes a run-time error in any statement roll back the whole
                // transaction, so the copy-back and the delete succeed or fail together.
                sqlBatch.Append("SET XACT_ABORT ON; BEGIN TRAN; ");
                string strMYFaXingCardType = "";
                if (isWriteBack)
                {
                    //查看上笔信息//说明：编程未考虑主卡挂失的情况
                    DataTable dbMYFaXing = SelectFxCPHLike(strCPH);
                    // When an issued-card row is found, entry rows copied back with a CardType
                    // starting 'Mtp' take that row's CarCardType instead. Other card types are
                    // kept.
                    if (dbMYFaXing != null && dbMYFaXing.Rows.Count > 0)  //短卡
                    {
                        strMYFaXingCardType = dbMYFaXing.Rows[0]["CarCardType"].ToString();
                        // The copied row has SFJE and YSJE set to 0 and FreeReason set to '取消收费'.
                        // Only rows that stayed more than 0 seconds are copied, and rows are
                        // skipped when SFGate contains '中央收费处', OutGateName is empty, or
                        // OutOperatorCard is '000000'.
                        string strInsertManual = "insert into MYCARCOMERECORD (CardNO,CPH,CardType,InTime,OutTime,InGateName,OutGateName,InOperatorCard,OutOperatorCard,InOperator," +
                            "OutOperator,InPic,InUser,OutPic,OutUser,ZJPic,SFJE,Balance,YSJE,SFTime,SFOperator,SFOperatorCard,SFGate,OvertimeSymbol," +
                            "OvertimeSFTime,OvertimeSFJE,CarparkNO,BigSmall,FreeReason,StayTime,Temp1,Temp2,Temp3,Temp4,Temp5,bMorePaingCar) select CardNO,CPH," +
                            "CASE left(CardType,3) WHEN 'Mtp' THEN @FaXingCardType else CardType END AS CardType,InTime,OutTime,InGateName," +
                            "OutGateName,InOperatorCard,OutOperatorCard,InOperator,OutOperator,InPic,InUser,OutPic,OutUser,ZJPic,0,Balance,0,SFTime,SFOperator," +
                            "SFOperatorCard,SFGate,OvertimeSymbol,OvertimeSFTime,OvertimeSFJE,CarparkNO,BigSmall,'取消收费',StayTime,Temp1,Temp2,Temp3,Temp4,Temp5,bMorePaingCar" +
                            " from MYCARGOOUTRECORD where CardNO=@CardNO and CPH=@CPH and InTime='" + inDate.ToString()
                            + "'  and DATEDIFF(SECOND, InTime , OutTime)>0 and SFGate not like '%中央收费处%' and OutGateName <> '' and OutOperatorCard <> '000000'";
                        sqlBatch.Append(strInsertManual).Append("; ");
                    }
                    else
                    {
                        // When no issued-card row is found, a CardType starting 'Mtp' keeps only
                        // its last character after a new 'Mth' prefix. For example, 'MtpA' becomes
                        // 'MthA'. The filters and zeroed amounts are the same as in the other
                        // branch.
                        string strInsertTime = "insert into MYCARCOMERECORD (CardNO,CPH,CardType,InTime,OutTime,InGateName,OutGateName,InOperatorCard,OutOperatorCard,InOperator," +
                         "OutOperator,InPic,InUser,OutPic,OutUser,ZJPic,SFJE,Balance,YSJE,SFTime,SFOperator,SFOperatorCard,SFGate,OvertimeSymbol," +
                         "OvertimeSFTime,OvertimeSFJE,CarparkNO,BigSmall,FreeReason,StayTime,Temp1,Temp2,Temp3,Temp4,Temp5,bMorePaingCar) select CardNO,CPH," +
                         "CASE left(CardType,3) WHEN 'Mtp' THEN 'Mth'+right(CardType,1) else CardType END AS CardType,InTime,OutTime,InGateName," +
                         "OutGateName,InOperatorCard,OutOperatorCard,InOperator,OutOperator,InPic,InUser,OutPic,OutUser,ZJPic,0,Balance,0,SFTime,SFOperator," +
                         "SFOperatorCard,SFGate,OvertimeSymbol,OvertimeSFTime,OvertimeSFJE,CarparkNO,BigSmall,'取消收费',StayTime,Temp1,Temp2,Temp3,Temp4,Temp5,bMorePaingCar" +
                         " from MYCARGOOUTRECORD where CardNO=@CardNO and CPH=@CPH and InTime='" + inDate.ToString()
                         + "'  and DATEDIFF(SECOND, InTime , OutTime)>0 and SFGate not like '%中央收费处%' and OutGateName <> '' and OutOperatorCard <> '000000'";
                        sqlBatch.Append(strInsertTime).Append("; ");
                    }
                }
                // The delete uses the same filters except DATEDIFF. A matching exit row whose
                // OutTime is not later than InTime is therefore deleted without being copied back,
                // and with isWriteBack false every matching row is only deleted.
                string strDelete = "delete  from MYCARGOOUTRECORD where CardNO=@CardNO and CPH=@CPH"
                           + "  and InTime='" + inDate.ToString() + "' and SFGate not like '%中央收费处%' and OutGateName <> '' and OutOperatorCard <> '000000'";
                sqlBatch.Append(strDelete).Append("; COMMIT TRAN;");
                SqlParameter[] parameters = {
                    new SqlParameter("@CardNO", SqlDbType.VarChar),
                    new SqlParameter("@CPH", SqlDbType.VarChar),
                    new SqlParameter("@FaXingCardType", SqlDbType.VarChar)};
                parameters[0].Value = strCardNO ?? "";
                parameters[1].Value = strCPH ?? "";
                parameters[2].Value = strMYFaXingCardType ?? "";
                dbsql.ExecuteSql(sqlBatch.ToString(), parameters);
                return 1;
            }
            catch (Exception)
            {
                return 0;
            }
        }

        #endregion

        #region 一键放行存储
        /// <summary>
        /// 添加一键放行
        /// </summary>
        public int AddFreCPH(string strCPH)
        {
            try
            {
                // Adds a plate to the one-key release list. There is no check for an existing
                // entry, so repeated calls can add the same plate more than once if the table
                // allows it.
                string strSql = "insert into AutoCPH (CPH) values (@CPH)";
                SqlParameter[] parameters = {
                    new SqlParameter("@CPH", SqlDbType.VarChar)};
                parameters[0].Value = strCPH ?? "";
                return dbsql.ExecuteSql(strSql, parameters);
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// 获得一键放行
        /// </summary>
        public DataTable GetFreCPH()
        {
            try
            {
                // Returns all rows of the one-key release list, unfiltered.
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select * from AutoCPH");
                DataSet ds = dbsql.GetDataSet(strSql.ToString());
                return ds.Tables[0];
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// 判断一键放行
        /// </summary>
        public int GetFreCPH(string strCPH)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select * from AutoCPH where CPH=@CPH");
                SqlParameter[] parameters = {
                    new SqlParameter("@CPH", SqlDbType.VarChar)};
                parameters[0].Value = strCPH ?? "";
                DataSet ds = dbsql.Query(strSql.ToString(), parameters);
                return ds.Tables[0].Rows.Count;
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// 删除一键放行
        /// </summary>
        public int DeleteFreCPH(string strCPH)
        {
            try
            {
                // Removes every row for the plate. The result is the ExecuteSql value, which
                // callers can compare with 0.
                string strSql = "delete from AutoCPH where CPH=@CPH";
                SqlParameter[] parameters = {
                    new SqlParameter("@CPH", SqlDbType.VarChar)};
                parameters[0].Value = strCPH ?? "";
                return dbsql.ExecuteSql(strSql, parameters);
            }
            catch
            {
                throw;
            }
        }
        #endregion

        /// <summary>
        /// 增加离线卡号
        /// </summary>
        public int AddOffLine(string strCardNo, string strCPHCardNo, int iFlag)
        {
            try
            {
                // Any earlier row for this card is removed first, so after the insert each card
                // number has the single newest row from this method. The delete and the insert are
                // two separate commands.
                string strSql1 = "delete from MYOffLine where CardNO=@CardNO";
                SqlParameter[] parametersDel = {
                    new SqlParameter("@CardNO", SqlDbType.VarChar)};
                parametersDel[0].Value = strCardNo ?? "";
                dbsql.ExecuteSql(strSql1, parametersDel);
                // DownLoadTime is the current local time embedded as text, and State is iFlag
                // written as a literal number.
                string strSql = "insert into MYOffLine (CardNO,CPHCardNO,DownLoadTime,State) values (@CardNO,@CPHCardNO,'"
                    + DateTime.Now.ToString() + "'," + iFlag.ToString() + ")";
                SqlParameter[] parameters = {
                    new SqlParameter("@CardNO", SqlDbType.VarChar),
                    new SqlParameter("@CPHCardNO", SqlDbType.VarChar)};
                parameters[0].Value = strCardNo ?? "";
                parameters[1].Value = strCPHCardNo ?? "";
                return dbsql.ExecuteSql(strSql, parameters);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 增加禁止车辆，先删除
        /// </summary>
        public int AddMYBlacklist(MYBlacklist model)
        {
            // Deleting by plate before inserting keeps MYBlacklist at one row per plate for rows
            // added this way. The delete count in iResutl is not used.
            StringBuilder strSqlDel = new StringBuilder();
            strSqlDel.Append("delete from MYBlacklist ");
            strSqlDel.Append(" where CPH=@CPH");
            SqlParameter[] parametersDel = {
					new SqlParameter("@CPH", SqlDbType.NVarChar,50)};
            parametersDel[0].Value = model.车牌号;
            int iResutl = dbsql.ExecuteSql(strSqlDel.ToString(), parametersDel);

            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into MYBlacklist(");
            strSql.Append("CPH,StartTime,EndTime,Reason,DownloadSignal,AddDelete)");
            strSql.Append(" values (");
            strSql.Append("@CPH,@StartTime,@EndTime,@Reason,@DownloadSignal,@AddDelete)");
            // Appending select @@IDENTITY makes GetSingle return the new row's identity value.
            strSql.Append(";select @@IDENTITY");
            SqlParameter[] parameters = {
					new SqlParameter("@CPH", SqlDbType.NVarChar,50),
					new SqlParameter("@StartTime", SqlDbType.DateTime),
					new SqlParameter("@EndTime", SqlDbType.DateTime),
					new SqlParameter("@Reason", SqlDbType.NVarChar,500),
					new SqlParameter("@DownloadSignal",SqlDbType.NVarChar,50),
                    new SqlParameter("@AddDelete",SqlDbType.Int)};
            parameters[0].Value = model.车牌号;
            parameters[1].Value = model.开始时间;
            parameters[2].Value = model.结束时间;
            parameters[3].Value = model.原因;
            // New entries always start with this fixed DownloadSignal text and AddDelete 0, which
            // is the value SelectBlacklist(string) requires.
            parameters[4].Value = "000000000000000";
            parameters[5].Value = 0;

            object obj = dbsql.GetSingle(strSql.ToString(), parameters);
            // A null result is reported as 0. Otherwise the identity value is converted to int.
            if (obj == null)
            {
                return 0;
            }
            else
            {
                return Convert.ToInt32(obj);
            }
        }
        /// <summary>
        /// 更新禁止车辆
        /// </summary>
        public bool UpdateMYBlacklist(int ID)
        {
            StringBuilder strSql = new StringBuilder();
            // Setting AddDelete to 1 keeps the row but drops it from SelectBlacklist(string),
            // which only returns rows with AddDelete=0. It returns true when ExecuteSql reports
            // more than 0 rows.
            strSql.Append("update MYBlacklist set AddDelete=1");
            strSql.Append(" where ID=@ID");
            SqlParameter[] parameters = {
					new SqlParameter("@ID", SqlDbType.Int,4)};
            parameters[0].Value = ID;
            int rows = dbsql.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// 删除禁止车辆
        /// </summary>
        public bool DeleteMYBlacklist(int ID)
        {
            StringBuilder strSql = new StringBuilder();
            // Unlike UpdateMYBlacklist, this removes the row itself. False means no row had that
            // ID.
            strSql.Append("delete from MYBlacklist ");
            strSql.Append(" where ID=@ID");
            SqlParameter[] parameters = {
					new SqlParameter("@ID", SqlDbType.Int,4)};
            parameters[0].Value = ID;

            int rows = dbsql.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// 模糊查询禁止车辆
        /// </summary>
        public DataTable SelectBlacklist(string strCPH)
        {
            try
            {
                string strSql = "";
                // An empty or null plate returns every active entry. Otherwise the plate matches
                // as a substring, so "B123" also finds "XB1234".
                if (string.IsNullOrEmpty(strCPH))
                {
                    // Active means StartTime is strictly before now, now is strictly before
                    // EndTime, and AddDelete is 0. An entry whose window starts or ends exactly
                    // now is excluded.
                    strSql = "SELECT * FROM MYBlacklist where StartTime<'" + DateTime.Now.ToString() + "' and  '" + DateTime.Now.ToString() + "'<EndTime and AddDelete=0";
                }
                else
                {
                    strSql = "SELECT * FROM MYBlacklist where CPH like '%'+@CPH+'%' and StartTime<'" + DateTime.Now.ToString() + "' and  '" + DateTime.Now.ToString() + "'<EndTime and AddDelete=0";
                }
                // @CPH is supplied in both branches, even though the no-plate query does not
                // reference it.
                SqlParameter[] parameters = {
                    new SqlParameter("@CPH", SqlDbType.NVarChar)};
                parameters[0].Value = strCPH ?? "";
                DataSet ds = dbsql.Query(strSql.ToString(), parameters);
                return ds.Tables[0];
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// 查询禁止车辆
        /// </summary>
        public DataTable SelectBlacklist()
        {
            try
            {
                // Returns every blacklist row, with no time window or AddDelete filter.
                string strSql = "SELECT * FROM MYBlacklist";
                DataSet ds = dbsql.GetDataSet(strSql.ToString());
                return ds.Tables[0];
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// 查看是否有出场记录
        /// </summary>
        public int SelectOutCard(string strCardNO)
        {
            try
            {
                // Counts exit rows for the card whose OutTime falls within the last 11 months from
                // now. A count of 0 means no such exit.
                string strSql = "SELECT * FROM MYCARGOOUTRECORD where OutTime>'" + DateTime.Now.AddMonths(-11).ToString() + "' and CardNO=@CardNO";
                SqlParameter[] parameters = {
                    new SqlParameter("@CardNO", SqlDbType.VarChar)};
                parameters[0].Value = strCardNO ?? "";
                DataSet ds = dbsql.Query(strSql.ToString(), parameters);
                return ds.Tables[0].Rows.Count;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 查看将于到期车
        /// </summary>
        public DataTable GetVzMoth()
        {
            try
            {
                // Returns issued cards with CardState=0 whose CarValidEndDate is still after the
                // current time. Cards already expired are left out.
                string strSql = "SELECT * FROM MYFAXINGSSUE where CardState=0 and CarValidEndDate>'" + DateTime.Now.ToString() + "'";
                DataSet ds = dbsql.GetDataSet(strSql.ToString());
                return ds.Tables[0];
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// 会员是否默认入场不走完流程
        /// </summary>
        public DataTable GetComeCount(string UserNO, string strCPH, bool bFZDCW = false, int iBigSmall = 0)
        {
            string strSql = "";
            // The default checks SFOperatorCard='' and bFZDCW true checks SFOperator='' instead.
            // Both forms keep the UserNO, plate-exclusion and BigSmall filters.
            if (!bFZDCW)
            {
                strSql = "select * from vMycarcomerecord where UserNO=@UserNO and CPH!=@CPH and SFOperatorCard=''" +
                    "  and  BigSmall=" + iBigSmall.ToString();
            }
            else
            {
                strSql = "select * from dbo.vMycarcomerecord where UserNO =@UserNO and CPH!=@CPH and SFOperator = ''" +
                    "  and  BigSmall=" + iBigSmall.ToString();

            }
            SqlParameter[] parameters = {
                new SqlParameter("@UserNO", SqlDbType.VarChar),
                new SqlParameter("@CPH", SqlDbType.VarChar)};
            parameters[0].Value = UserNO ?? "";
            parameters[1].Value = strCPH ?? "";
            return dbsql.Query(strSql, parameters).Tables[0];
        }
        /// <summary>
        /// 该会员总共能入几次
        /// </summary>
        public int GetPersonCount(string UserNO)
        {
            try
            {
                // Reads the member row and treats its ZipCode column as the allowed count.
                string strSql = "select * from MYJIBENZILIAO where UserNO=@UserNO";
                SqlParameter[] parameters = {
                    new SqlParameter("@UserNO", SqlDbType.VarChar)};
                parameters[0].Value = UserNO ?? "";
                DataTable dt = dbsql.Query(strSql, parameters).Tables[0];
                if (dt.Rows.Count > 0)
                {
                    int iCount = 0;
                    // Only the first matching row is read. A numeric ZipCode is returned minus
                    // one, so "3" gives 2 and "0" gives -1.
                    if (int.TryParse(dt.Rows[0]["ZipCode"].ToString(), out iCount))
                    {
                        return (Convert.ToInt32(dt.Rows[0]["ZipCode"].ToString()) - 1);
                    }
                    else
                    {
                        return 0;
                    }
                }
                else
                {
                    return 0;
                }
            }
            catch
            {
                // A missing row, a non-numeric ZipCode and any exception all yield 0, so callers
                // cannot tell these cases from a stored value of 1.
                return 0;
            }
        }

        /// <summary>
        /// 已缴费未离场而返回缴费车辆缴费信息
        /// </summary>
        public DataTable GetInMoth(string CardNO)
        {
            // Only rows for BigSmall 0 whose SFOperatorCard is '临时' or '123456' are returned, with
            // just the payer card and payment time.
            string strSql = "select SFOperatorCard,SFTime from vMycarcomerecord where CardNO=@CardNO and (SFOperatorCard='临时' or SFOperatorCard='123456') and BigSmall=0";
            SqlParameter[] parameters = {
                new SqlParameter("@CardNO", SqlDbType.VarChar)};
            parameters[0].Value = CardNO ?? "";
            return dbsql.Query(strSql, parameters).Tables[0];
        }
        /// <summary>
        /// 入场逃费记录收费情况修改
        /// </summary>
        public int UpdateCORDMEMORY(decimal dSFJE, string strCardNO, string strGate, int iFlag, string strY, string sOutTime)
        {
            try
            {
                // Each branch below shares these four parameters. OutTime is matched as a VarChar
                // string, so sOutTime must be in the form the database compares equal to the
                // stored value.
                SqlParameter[] parameters = {
                    new SqlParameter("@SFGate", SqlDbType.VarChar),
                    new SqlParameter("@CardNO", SqlDbType.VarChar),
                    new SqlParameter("@InGateName", SqlDbType.VarChar),
                    new SqlParameter("@OutTime", SqlDbType.VarChar)};
                parameters[0].Value = strY ?? "";
                parameters[1].Value = strCardNO ?? "";
                parameters[2].Value = strGate ?? "";
                parameters[3].Value = sOutTime ?? "";
                // iFlag picks the column that receives dSFJE: 0 writes YSJE, 1 writes Balance, and
                // any other value writes SFJE. For example, iFlag 2 updates SFJE. SFGate is set to
                // strY in every case.
                if (iFlag == 0)
                {
                    // The amount is embedded as the text of dSFJE.ToString(), while the matching
                    // keys are parameters.
                    string strSql = "update MYRECORDMEMORY set YSJE=" + dSFJE.ToString() + ",SFGate=@SFGate where CardNO=@CardNO"
                        + " and InGateName=@InGateName and OutTime = @OutTime";
                    return dbsql.ExecuteSql(strSql, parameters);
                }
                else if (iFlag == 1)
                {
                    string strSql = "update MYRECORDMEMORY set Balance=" + dSFJE.ToString() + ",SFGate=@SFGate where CardNO=@CardNO"
                        + " and InGateName=@InGateName and OutTime = @OutTime";
                    return dbsql.ExecuteSql(strSql, parameters);
                }
                else
                {
                    string strSql = "update MYRECORDMEMORY set SFJE=" + dSFJE.ToString() + ",SFGate=@SFGate where CardNO=@CardNO"
                        + " and InGateName=@InGateName and OutTime = @OutTime";
                    return dbsql.ExecuteSql(strSql, parameters);
                }

            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// Sets SFOperator on every MYRECORDMEMORY row matching the card number and entry gate,
        /// with no time condition, unlike UpdateCORDMEMORY.
        /// </summary>
        public int UpdateCORDMEMORYInTime(string strCardNO, string strGate, string strY)
        {
            string strSql = "update MYRECORDMEMORY set SFOperator=@SFOperator where CardNO=@CardNO"
                   + " and InGateName=@InGateName";
            SqlParameter[] parameters = {
                new SqlParameter("@SFOperator", SqlDbType.VarChar),
                new SqlParameter("@CardNO", SqlDbType.VarChar),
                new SqlParameter("@InGateName", SqlDbType.VarChar)};
            parameters[0].Value = strY ?? "";
            parameters[1].Value = strCardNO ?? "";
            parameters[2].Value = strGate ?? "";
            return dbsql.ExecuteSql(strSql, parameters);
        }

        /// <summary>
        /// 最近的无牌卡记录
        /// </summary>
        public DataTable GetInNoCPH(string where)
        {
            // The caller's where text is inserted verbatim after the fixed filters, so it must be
            // a complete SQL condition. Results are ordered newest entry first.
            string strSql = "select * from vMycarcomerecord where SFOperatorCard='无牌车' and  BigSmall=0 and " + where + " order by InTime desc";
            return dbsql.GetDataSet(strSql).Tables[0];
        }

        #region 自主平台


        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int AddAutoCPHDZSet(MYZBPARKSetModel model)
        {
            // The existing settings row for this PC name is deleted first, so each PCName keeps a
            // single row. The delete and the insert are separate commands.
            DeleteAutoCPHDZSet(model.PCName);
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into MYZBPARKSet(");
            strSql.Append("Address,Favorable,Manner,OutHour,OutDayNo,PCName)");
            strSql.Append(" values (");
            strSql.Append("@Address,@Favorable,@Manner,@OutHour,@OutDayNo,@PCName)");
            strSql.Append(";select @@IDENTITY");
            SqlParameter[] parameters = {
					new SqlParameter("@Address", SqlDbType.VarChar,256),
					new SqlParameter("@Favorable", SqlDbType.Money,8),
					new SqlParameter("@Manner", SqlDbType.VarChar,50),
					new SqlParameter("@OutHour", SqlDbType.Money,8),
					new SqlParameter("@OutDayNo", SqlDbType.Money,8),
					new SqlParameter("@PCName", SqlDbType.VarChar,50)};
            parameters[0].Value = model.Address;
            parameters[1].Value = model.Favorable;
            parameters[2].Value = model.Manner;
            parameters[3].Value = model.OutHour;
            parameters[4].Value = model.OutDayNo;
            parameters[5].Value = model.PCName;

            // Returns the identity of the inserted row, or 0 when GetSingle returns null.
            object obj = dbsql.GetSingle(strSql.ToString(), parameters);
            if (obj == null)
            {
                return 0;
            }
            else
            {
                return Convert.ToInt32(obj);
            }
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public int DeleteAutoCPHDZSet(string strPCName)
        {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from MYZBPARKSet ");
            strSql.Append(" where PCName=@PCName");
            SqlParameter[] parameters = {
					new SqlParameter("@PCName", SqlDbType.VarChar,50)			};
            // Unlike most methods, a null PC name is not replaced with "" before sending.
            parameters[0].Value = strPCName;

            int rows = dbsql.ExecuteSql(strSql.ToString(), parameters);
            return rows;
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public DataSet GetAutoCPHDZSet(string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select ID,Address,Favorable,Manner,OutHour,OutDayNo,PCName ");
            strSql.Append(" FROM MYZBPARKSet ");
            // strWhere must not be null, since Trim is called on it. A blank or whitespace-only
            // value returns every row, and anything else is appended verbatim as the WHERE
            // condition.
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            return dbsql.Query(strSql.ToString());
        }

        #endregion

    }
}
