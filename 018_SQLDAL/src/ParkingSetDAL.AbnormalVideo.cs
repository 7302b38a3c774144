/*
 * Reads and writes the parking lot's records and settings in SQL Server through the shared dbsql
 * helper. It stores exception exit records and, when PubVal.bCloudPark is set, also pushes an
 * order through addzh_outCar. It removes or edits entry records and temporary cards, counts and
 * sums one operator's records per card-type prefix, and archives old exit records into
 * MYRECORDQUERY. It also keeps screen, video, intercom, password, birthday and voice settings.
 * Most methods build one statement, run it once and return the helper's result or first table.
 * Many read PubVal globals such as the parking number, user card and local PC name, so those must
 * be set before these methods are called.
 */
using System;
using System.Text;
using System.Data.SqlClient;
using System.Data;
using System.Collections.Generic;
using SQLDAL.db;
using Model;

namespace SQLDAL
{
    public partial class ParkingSetDAL
    {
        #region 修改 车辆异常事件（添加入出场记录）
        /// <summary>
        /// Writes one exit row for a vehicle exception into MYCARGOOUTRECORD from the model's
        /// fields. The stay time comes from GetStayTime on InTime and OutTime, and the parking
        /// number comes from PubVal. The insert's result is what the method returns; the optional
        /// cloud push below runs afterwards and does not change it.
        /// </summary>
        public int AddYiChang(Model.AdmissionModel model)
        {
            // GetStayTime turns the entry and exit times into the text stored in the StayTime
            // column, which the parameter below declares as VarChar 30.
            string StayTime = GetStayTime(model.InTime, model.OutTime);
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into MYCARGOOUTRECORD(");
            strSql.Append("CardNO,CardType,InTime,CPH,OutTime,SFJE,InGateName,OutGateName,InOperatorCard,InOperator,OutOperatorCard,OutOperator,InPic,InUser,YSJE,Balance,OutPic,CarparkNO,BigSmall,FreeReason,StayTime)");
            strSql.Append(" values (");
            strSql.Append("@CardNO,@CardType,@InTime,@CPH,@OutTime,@SFJE,@InGateName,@OutGateName,@InOperatorCard,@InOperator,@OutOperatorCard,@OutOperator,@InPic,@InUser,@YSJE,@Balance,@OutPic,@CarparkNO,@BigSmall,@FreeReason,@StayTime)");
            // Values are assigned by array index below, so this array's order must match the
            // column list above. Adding a column needs a new parameter here, a new placeholder in
            // the values list and a new index assignment.
            SqlParameter[] parameters = {
					new SqlParameter("@CardNO", SqlDbType.VarChar,10),
					new SqlParameter("@CardType",  SqlDbType.VarChar,10),
					new SqlParameter("@InTime",  SqlDbType.DateTime),
					new SqlParameter("@CPH",  SqlDbType.VarChar,20),
					new SqlParameter("@OutTime",  SqlDbType.DateTime),
					new SqlParameter("@SFJE",  SqlDbType.Money),
					new SqlParameter("@InGateName",  SqlDbType.VarChar,50),
					new SqlParameter("@OutGateName",  SqlDbType.VarChar,50),
					new SqlParameter("@InOperatorCard",  SqlDbType.VarChar,50),
					new SqlParameter("@InOperator",  SqlDbType.VarChar,50),
					new SqlParameter("@OutOperatorCard",  SqlDbType.VarChar,50),
					new SqlParameter("@OutOperator",  SqlDbType.VarChar,50),
					new SqlParameter("@InPic",  SqlDbType.VarChar,250),
					new SqlParameter("@InUser",  SqlDbType.VarChar,50),
					new SqlParameter("@YSJE",  SqlDbType.Money,8),
					new SqlParameter("@Balance",  SqlDbType.Money,10),
					new SqlParameter("@OutPic",  SqlDbType.VarChar,250),
					new SqlParameter("@CarparkNO",  SqlDbType.Int,4),
					new SqlParameter("@BigSmall",  SqlDbType.Int,4),
					new SqlParameter("@FreeReason",  SqlDbType.VarChar,250),
                     
					new SqlParameter("@StayTime",  SqlDbType.VarChar,30)
                     
		};
            // Indexes 0 to 20 follow the parameter array one to one; CardType is stored exactly as
            // the model holds it, while the cloud push below uses its own fixed type string.
            parameters[0].Value = model.CardNO;
            parameters[1].Value = model.CardType;
            parameters[2].Value = model.InTime;
            parameters[3].Value = model.CPH;
            parameters[4].Value = model.OutTime;
            parameters[5].Value = model.SFJE;
            parameters[6].Value = model.InGateName;
            parameters[7].Value = model.OutGateName;
            parameters[8].Value = model.InOperatorCard;
            parameters[9].Value = model.InOperator;
            parameters[10].Value = model.OutOperatorCard;
            parameters[11].Value = model.OutOperator;
            parameters[12].Value = model.InPic;
            parameters[13].Value = model.InUser;
            parameters[14].Value = model.YSJE;
            parameters[15].Value = model.Balance;
            parameters[16].Value = model.OutPic;
            // CarparkNO is taken from PubVal.iParkingNo rather than from the model, so the row is
            // filed under the parking number this station is configured with.
            parameters[17].Value = Model.PubVal.iParkingNo;
            parameters[18].Value = model.BigSmall;
            parameters[19].Value = model.FreeReason;
            parameters[20].Value = StayTime;

            // The local insert runs first and its result is kept in i; everything after this only
            // adds the optional cloud push.
            int i = dbsql.ExecuteSql(strSql.ToString(), parameters);
            // The cloud order is pushed only when PubVal.bCloudPark is true and, inside, only when
            // model.BigSmall equals 0; every other row stays local.
            if (PubVal.bCloudPark)
            {
                // The type sent to the cloud is the fixed string TmpA whatever model.CardType
                // holds, so CardTypeConvert returns 3651 here; the control number is also fixed at
                // 1.
                string strCardType = "TmpA";
                string strCtrlNumber = "1";
                if (model.BigSmall.Equals(0))
                {

                    string cardType = CardTypeConvert(strCardType);
                    string repaidamount = "0";
                    string invoiceamount = "0";
                    string transactionserial = "";
                    string carno = "";
                    // The serial is the current time as 17 digits (year to milliseconds), a dash,
                    // then six characters taken from the plate starting at its second character.
                    // The length check of 7 guarantees Substring(1, 6) fits; for a plate A12345B
                    // the suffix is 12345B.
                    if (!string.IsNullOrEmpty(model.CPH) && model.CPH.Length >= 7)//车牌脱机订单
                    {
                        transactionserial = DateTime.Now.ToString("yyyyMMddHHmmssfff") + "-" + model.CPH.Substring(1, 6);
                        carno = model.CPH;
                    }

                    else if (!string.IsNullOrEmpty(model.CardNO) && model.CardNO.Length >= 7)//卡券脱机订单
                    {
                        //脱机入场车牌为卡号
                        carno = model.CardNO;
                        // Used when the plate is shorter than 7 characters or empty but the card
                        // number has at least 7: the card number becomes both the car number and
                        // the source of the six-character suffix.
                        transactionserial = DateTime.Now.ToString("yyyyMMddHHmmssfff") + "-" + model.CardNO.Substring(1, 6);
                    }
                    else//在线订单
                    {
                        // Last branch: neither plate nor card number has 7 characters. The card
                        // number is left-padded with zeros to six characters, so 123 gives the
                        // suffix 000123, and a six-character number stays as it is.
                        carno = model.CardNO;
                        transactionserial = DateTime.Now.ToString("yyyyMMddHHmmssfff") + "-" + model.CardNO.PadLeft(6, '0');
                    }
                    //unitpaymoney 用于传输现金支付金额
                    string unitpaymoney = "0.00";

                    //推送订单数据
                    addzh_outCar(transactionserial, carno, cardType, model.OutTime.ToString("yyyy-MM-dd HH:mm:ss"), model.OutGateName, PubVal.sUserName, model.OutPic, unitpaymoney, repaidamount, invoiceamount, 0, strCtrlNumber, "", model.OutTime.ToString("yyyy-MM-dd HH:mm:ss"));
                }
            }
            // Returns the local insert's result from dbsql.ExecuteSql, whether or not a cloud push
            // happened.
            return i;
        }

        /// <summary>
        /// Maps a card type string to a code string with case-insensitive comparison. TmpA to TmpH,
        /// and MtpA to MtpH alike, map downward from 3651 to 3644. MthA to MthD map to 3652 to
        /// 3655, and MthE to MthH map to 3661 to 3664. Any value not matched keeps the default
        /// 3651. The two prefix checks after the chain override whatever the chain chose.
        /// </summary>
        public string CardTypeConvert(string srcCardType)
        {
            string destCardType = "3651";//临时卡
            //统一转成大写
            if (srcCardType.ToUpper() == "TMPA" || srcCardType.ToUpper() == "MTPA")
            {
                destCardType = "3651";
            }
            else if (srcCardType.ToUpper() == "TMPB" || srcCardType.ToUpper() == "MTPB")
            {
                destCardType = "3650";
            }
            else if (srcCardType.ToUpper() == "TMPC" || srcCardType.ToUpper() == "MTPC")
            {
                destCardType = "3649";
            }
            else if (srcCardType.ToUpper() == "TMPD" || srcCardType.ToUpper() == "MTPD")
            {
                destCardType = "3648";
            }
            else if (srcCardType.ToUpper() == "TMPE" || srcCardType.ToUpper() == "MTPE")
            {
                destCardType = "3647";
            }
            else if (srcCardType.ToUpper() == "TMPF" || srcCardType.ToUpper() == "MTPF")
            {
                destCardType = "3646";
            }
            else if (srcCardType.ToUpper() == "TMPG" || srcCardType.ToUpper() == "MTPG")
            {
                destCardType = "3645";
            }
            else if (srcCardType.ToUpper() == "TMPH" || srcCardType.ToUpper() == "MTPH")
            {
                destCardType = "3644";
            }
            else if (srcCardType.ToUpper() == "MTHA")
            {
                destCardType = "3652";//月租一
            }
            else if (srcCardType.ToUpper() == "MTHB")
            {
                destCardType = "3653";//月租二
            }
            else if (srcCardType.ToUpper() == "MTHC")
            {
                destCardType = "3654";//月租三
            }
            else if (srcCardType.ToUpper() == "MTHD")
            {
                destCardType = "3655";//月租转临时
            }
            else if (srcCardType.ToUpper() == "MTHE")
            {
                destCardType = "3661";//月租临时支付
            }
            else if (srcCardType.ToUpper() == "MTHF")
            {
                destCardType = "3662";//月租支付
            }
            else if (srcCardType.ToUpper() == "MTHG")
            {
                destCardType = "3663";//月租四
            }
            else if (srcCardType.ToUpper() == "MTHH")
            {
                destCardType = "3664";//月租五
            }
            // These prefix checks run after the chain and override it. Substring(0, 3) requires at
            // least three characters, so every input must be that long.
            if (srcCardType.Substring(0, 3).ToUpper() == "FRE")
            {
                destCardType = "3656";//优惠卡
            }
            // A value can start with only one of Fre and Str, so at most one override applies. For
            // example, StrA matches nothing in the chain, stays 3651, and then becomes 3657 here.
            if (srcCardType.Substring(0, 3).ToUpper() == "STR")
            {
                destCardType = "3657";//储值卡
            }
            return destCardType;

        }
        #endregion


        #region 修改时直接删除入场记录
        /// <summary>
        /// 修改时直接删除入场记录
        /// </summary>
        /// <param name="CardNO">卡号</param>
        /// <returns></returns>
        public int DeleteYiChang(string CardNO)
        {
            // Deletes every entry row in MYCARCOMERECORD with this card number, whatever its
            // BigSmall value or parking number. A null card number is sent as an empty string and
            // matches only rows with an empty CardNO.
            StringBuilder strSql = new StringBuilder();

            strSql.Append("delete from MYCARCOMERECORD where CardNO =@CardNO");
            SqlParameter[] parameters = {
                new SqlParameter("@CardNO", CardNO ?? "")
            };

            return dbsql.ExecuteSql(strSql.ToString(), parameters);
        }

        /// <summary>
        /// Doubles each single quote so that a value can sit inside a quoted SQL literal in the
        /// concatenated queries below; null becomes an empty string. Example: ab'c becomes ab''c.
        /// </summary>
        private static string QuoteLiteral(string value)
        {
            return (value ?? "").Replace("'", "''");
        }
        #endregion

        #region 对卡片的状态进行定义
        /// <summary>
        /// 改变某一张卡片状态的函数/增加异常类型的状态(2=>3)
        /// </summary>
        /// <param name="CardNO"></param>
        /// <returns></returns>
        public int UpdateYiChang(string CardNO)
        {
            // Runs the CarCardState stored procedure for one card with the current user's card
            // from PubVal.sUserCard, empty fail IDs, SystemFlag 0, Flag 1 and ISFlag 0. The method
            // returns 1 whenever the call finishes without an exception, whatever the procedure
            // itself reports.
            try
            {
                SqlParameter[] parameters = {
					new SqlParameter("@cardNo", SqlDbType.VarChar),
                    new SqlParameter("@UserId", SqlDbType.VarChar),
                    new SqlParameter("@CarFailID", SqlDbType.VarChar),
                    new SqlParameter("@MJFailID", SqlDbType.VarChar),
                    new SqlParameter("@SystemFlag", SqlDbType.Int),
                    new SqlParameter("@Flag", SqlDbType.Int),
                    new SqlParameter("@ISFlag", SqlDbType.Int),
					new SqlParameter("@Return", SqlDbType.Int)
		};
                parameters[0].Value = CardNO;
                parameters[1].Value = PubVal.sUserCard;
                parameters[2].Value = "";
                parameters[3].Value = "";
                parameters[4].Value = 0;
                parameters[5].Value = 1;
                parameters[6].Value = 0;
                // The last parameter is marked as the procedure's return value, so it is given no
                // input value above.
                parameters[7].Direction = ParameterDirection.ReturnValue;
                dbsql.RetrunProc("CarCardState", parameters);
                return 1;
            }
            catch
            {
                // A bare throw passes the exception up with its original stack trace, so callers
                // see where the failure actually occurred.
                throw;
            }
        }
        #endregion

        #region 修改临时车卡车型和车辆颜色
        /// <summary>
        /// 修改临时车卡车型和车辆颜色
        /// </summary>
        /// <param name="strCardColor"></param>
        /// <param name="CarXinHao"></param>
        /// <param name="CardNO"></param>
        /// <returns></returns>
        public int ICUpdateTemp(string strCardColor, string CarXinHao, string CardNO)
        {
            try
            {
                // Only rows whose CarCardType starts with Tmp are changed, so a card number that
                // belongs to any other type updates nothing. Null arguments are sent as empty
                // strings.
                string strSql = "update Myfaxingssue set CarColor=@CarColor,CarType=@CarType where CardNO=@CardNO and left(CarCardType,3)='Tmp'";
                SqlParameter[] parameters = {
                    new SqlParameter("@CarColor", strCardColor ?? ""),
                    new SqlParameter("@CarType", CarXinHao ?? ""),
                    new SqlParameter("@CardNO", CardNO ?? "")
                };

                return dbsql.ExecuteSql(strSql, parameters);
            }
            catch
            {
                throw;
            }

        }

        /// <summary>
        /// 修改临时车卡的车牌，车卡类型，车辆车型和车辆颜色
        /// </summary>
        /// <param name="CarType">卡类型</param>
        /// <param name="CPH">车牌</param>
        /// <param name="CardNO">卡号</param>
        /// <returns></returns>
        public int IDUpdateTemp(string CarType, string CPH, string strCardColor, string CarXinHao, string CardNO)
        {
            try
            {
                // This also rewrites CarCardType. The Tmp filter is tested against the row's old
                // value, so a temporary card can be given any new type, but a card that is not Tmp
                // is never touched.
                string strSql = "update Myfaxingssue set CarCardType=@CarCardType,CPH=@CPH, CarColor=@CarColor,CarType=@CarType where CardNO=@CardNO and left(CarCardType,3)='Tmp'";
                SqlParameter[] parameters = {
                    new SqlParameter("@CarCardType", CarType ?? ""),
                    new SqlParameter("@CPH", CPH ?? ""),
                    new SqlParameter("@CarColor", strCardColor ?? ""),
                    new SqlParameter("@CarType", CarXinHao ?? ""),
                    new SqlParameter("@CardNO", CardNO ?? "")
                };

                return dbsql.ExecuteSql(strSql, parameters);
            }
            catch
            {
                throw;
            }

        }

        #endregion

        #region 控制台查询记录条数
        /// <summary>
        /// Returns nine numbers for the current operator since Start, in fixed order. They are the
        /// entry counts for Mth and Tmp, then the exit counts for Mth, Tmp plus Mtp, Fre and Per,
        /// then the Tmp plus Mtp SFJE sum, the Tfr exit count and the Str SFJE sum. Every query is
        /// limited to BigSmall 0 and this station's parking number. Callers read the list by
        /// position, so inserting a query shifts every later slot.
        /// </summary>
        public List<int> GetPrinCount(DateTime Start)
        {
            List<int> li = new List<int>();
            // The entry filter matches rows whose InOperatorCard is PubVal.sUserCard and whose
            // InTime is at or after Start. Start.ToString() uses the current culture's date
            // format, and the server must parse that text as a date. The leading space lets it be
            // appended straight after the word and.
            string inWhere = " InOperatorCard='" + Model.PubVal.sUserCard + "' and InTime>='" + Start.ToString() + "'";

            string strSql = "select count(*) from MYCARCOMERECORD where BigSmall=0 and CarparkNO=" + PubVal.iParkingNo.ToString() + " and left(CardType,3)='Mth' and" + inWhere;
            DataSet ds = dbsql.GetDataSet(strSql);
            // count(*) always returns exactly one row, so Rows[0][0] exists even when nothing
            // matches, and it is parsed from its text.
            li.Add(Convert.ToInt32(ds.Tables[0].Rows[0][0].ToString()));
            string strSql1 = "select count(*) from MYCARCOMERECORD where BigSmall=0 and CarparkNO=" + PubVal.iParkingNo.ToString() + " and left(CardType,3)='Tmp' and" + inWhere;
            DataSet ds1 = dbsql.GetDataSet(strSql1);
            li.Add(Convert.ToInt32(ds1.Tables[0].Rows[0][0].ToString()));
            // The exit filter mirrors the entry filter, using OutOperatorCard and OutTime.
            string outWhere = " OutOperatorCard='" + PubVal.sUserCard + "' and OutTime>='" + Start.ToString() + "'";
            string strSql2 = "select count(*) from MYCARGOOUTRECORD where BigSmall=0 and CarparkNO=" + PubVal.iParkingNo.ToString() + " and left(CardType,3)='Mth' and" + outWhere;
            DataSet ds2 = dbsql.GetDataSet(strSql2);
            li.Add(Convert.ToInt32(ds2.Tables[0].Rows[0][0].ToString()));
            // Tmp and Mtp prefixes are counted together in one slot, and the Tmp plus Mtp money
            // sum below uses the same pair.
            string strSql3 = "select count(*) from MYCARGOOUTRECORD where BigSmall=0 and CarparkNO=" + PubVal.iParkingNo.ToString() + " and (left(CardType,3)='Tmp' or left(CardType,3)='Mtp') and" + outWhere;
            DataSet ds3 = dbsql.GetDataSet(strSql3);
            li.Add(Convert.ToInt32(ds3.Tables[0].Rows[0][0].ToString()));
            string strSql4 = "select count(*) from MYCARGOOUTRECORD where BigSmall=0 and CarparkNO=" + PubVal.iParkingNo.ToString() + " and left(CardType,3)='Fre' and" + outWhere;
            DataSet ds4 = dbsql.GetDataSet(strSql4);
            li.Add(Convert.ToInt32(ds4.Tables[0].Rows[0][0].ToString()));
            string strSql5 = "select count(*) from MYCARGOOUTRECORD where BigSmall=0 and CarparkNO=" + PubVal.iParkingNo.ToString() + " and left(CardType,3)='Per' and" + outWhere;
            DataSet ds5 = dbsql.GetDataSet(strSql5);
            li.Add(Convert.ToInt32(ds5.Tables[0].Rows[0][0].ToString()));
            string strSql6 = "select sum(SFJE) from MYCARGOOUTRECORD where BigSmall=0 and CarparkNO=" + PubVal.iParkingNo.ToString() + " and (left(CardType,3)='Tmp' or left(CardType,3)='Mtp') and" + outWhere;
            DataSet ds6 = dbsql.GetDataSet(strSql6);
            // SUM over no matching rows yields NULL, whose text is empty, so that case adds 0.
            // Otherwise the total goes through decimal to int, which rounds to the nearest whole
            // number with ties to even: 12.50 gives 12 and 13.50 gives 14.
            if (ds6.Tables[0].Rows[0][0].ToString() != "")
            {
                li.Add(Convert.ToInt32(Convert.ToDecimal(ds6.Tables[0].Rows[0][0].ToString())));
            }
            else
            {
                li.Add(0);
            }
            string strSql7 = "select count(*) from MYCARGOOUTRECORD where BigSmall=0 and CarparkNO=" + PubVal.iParkingNo.ToString() + " and left(CardType,3)='Tfr' and" + outWhere;
            DataSet ds7 = dbsql.GetDataSet(strSql7);
            li.Add(Convert.ToInt32(ds7.Tables[0].Rows[0][0].ToString()));
            string strSql8 = "select sum(SFJE) from MYCARGOOUTRECORD where BigSmall=0 and CarparkNO=" + PubVal.iParkingNo.ToString() + " and left(CardType,3)='Str' and" + outWhere;
            DataSet ds8 = dbsql.GetDataSet(strSql8);
            // The Str money total uses the same NULL-to-zero handling and the same rounding as the
            // Tmp plus Mtp total.
            if (ds8.Tables[0].Rows[0][0].ToString() != "")
            {
                li.Add(Convert.ToInt32(Convert.ToDecimal(ds8.Tables[0].Rows[0][0].ToString())));
            }
            else
            {
                li.Add(0);
            }
            return li;
        }
        #endregion

        #region 查询入场数据表
        /// <summary>
        /// 查询入场记录
        /// </summary>
        /// <param name="where">查询条件</param>
        /// <returns></returns>
        public DataTable GetInGate(string where)
        {
            // Returns at most 25 rows from vMycarcomerecord, newest InTime first. A non-empty
            // where is inserted as raw SQL after the word where, so it must be a complete
            // condition; an empty string selects without a filter. WITH(NOLOCK) reads without
            // shared locks, so rows that are not yet committed can appear.
            string strWhere = "";
            if (where == "")
            {
                 strWhere = " select  top 25 * from vMycarcomerecord  WITH(NOLOCK)";
            }
            else
            {
                 strWhere = " select  top 25 * from vMycarcomerecord  WITH(NOLOCK) where " + where;
            }
            StringBuilder strSql = new StringBuilder();
            strSql.Append(strWhere);
            strSql.Append(" order by InTime desc");

            DataSet ds = dbsql.GetDataSet(strSql.ToString());
            return ds.Tables[0];
        }
        #endregion

        #region 查询出场表数据
        /// <summary>
        /// 查询出场记录
        /// </summary>
        /// <param name="where">查询条件</param>
        /// <returns></returns>
        public DataTable GetOutGate(string where)
        {
            // Same shape as GetInGate, but over vMycargooutrecord and ordered by OutTime, newest
            // first, at most 25 rows.
            string strWhere = "";
            if (where == "")
            {
                 strWhere = " select top 25 * from  vMycargooutrecord WITH(NOLOCK)";
            }
            else
            {
                strWhere = " select top 25 * from vMycargooutrecord WITH(NOLOCK) where " + where;
            }

            StringBuilder strSql = new StringBuilder();
            strSql.Append(strWhere);
            strSql.Append(" order by OutTime desc");

            DataSet ds = dbsql.GetDataSet(strSql.ToString());
            return ds.Tables[0];
        }
        #endregion

        #region 删除入场表的数据
        /// <summary>
        /// 删除入场记录区间之内的数据
        /// </summary>
        /// <param name="StartTime">起始时间</param>
        /// <param name="EndTime">结束时间</param>
        /// <returns></returns>
        public int DeleteIn(System.DateTime StartTime, DateTime EndTime)
        {
            try
            {
                // between includes both ends, so rows whose InTime equals StartTime or EndTime are
                // deleted too. Both dates are embedded through culture-dependent ToString text.
                string strSql = "delete from Mycarcomerecord where InTime between '" + StartTime.ToString() + "' and '" + EndTime.ToString() + "'";

                return dbsql.ExecuteSql(strSql);
            }
            catch
            {
                throw;
            }

        }
        #endregion

        #region 删除出场表的数据
        /// <summary>
        /// 删除出场记录区间之内的数据
        /// </summary>
        /// <param name="StartTime">起始时间</param>
        /// <param name="EndTime">结束时间</param>
        /// <returns></returns>
        public int DeleteOut(System.DateTime StartTime, DateTime EndTime)
        {
            try
            {
                // Same inclusive range delete as DeleteIn, applied to MYCARGOOUTRECORD by OutTime.
                string strSql = "delete from MYCARGOOUTRECORD where OutTime between '" + StartTime.ToString() + "' and '" + EndTime.ToString() + "'";

                return dbsql.ExecuteSql(strSql);
            }
            catch
            {
                throw;
            }

        }
        #endregion

        #region 查询出场表
        /// <summary>
        /// 查询出场记录
        /// </summary>
        /// <returns></returns>
        public int OutCount()
        {
            try
            {
                // Counts exit records by loading every row of the table into a DataSet and
                // returning Rows.Count.
                string strSql = " select * from MYCARGOOUTRECORD";

                DataSet ds = dbsql.GetDataSet(strSql.ToString());

                return ds.Tables[0].Rows.Count;
            }
            catch
            {
                throw;
            }

        }
        #endregion

        #region 更新出场表
        /// <summary>
        /// Archives exit records with OutTime strictly before the given time. It copies them into
        /// MYRECORDQUERY, replaces the stored backup time in MyCommonality, then deletes the copied
        /// rows from MYCARGOOUTRECORD and returns that delete's result. The steps run as separate
        /// ExecuteSql calls in this order, and the copy has to come before the delete or the rows
        /// would be gone before being archived.
        /// </summary>
        public int OutFile(DateTime OutTime)
        {
            try
            {
                // Both column lists must stay aligned one to one. The condition is strictly less
                // than, so rows exactly at OutTime remain in the exit table and are not copied.
                string addSql = "insert into MYRECORDQUERY (CardNO,CPH,CardType,InTime,OutTime,InGateName,OutGateName,InOperatorCard,OutOperatorCard,InOperator,OutOperator,InPic,InUser,OutPic,OutUser,ZJPic,SFJE,Balance,YSJE,SFTime,SFOperator,SFOperatorCard,SFGate,OvertimeSymbol,OvertimeSFTime,OvertimeSFJE,CarparkNO,BigSmall,FreeReason,StayTime,Temp1,Temp2,Temp3,Temp4,Temp5)  select CardNO,CPH,CardType,InTime,OutTime,InGateName,OutGateName,InOperatorCard,OutOperatorCard,InOperator,OutOperator,InPic,InUser,OutPic,OutUser,ZJPic,SFJE,Balance,YSJE,SFTime,SFOperator,SFOperatorCard,SFGate,OvertimeSymbol,OvertimeSFTime,OvertimeSFJE,CarparkNO,BigSmall,FreeReason,StayTime,Temp1,Temp2,Temp3,Temp4,Temp5 from MYCARGOOUTRECORD where OutTime <'" + OutTime.ToString() + "'";
                string deleteSql = "delete from MYCARGOOUTRECORD where OutTime <'" + OutTime.ToString() + "'";
                dbsql.ExecuteSql(addSql);
                // MyCommonality is emptied before the insert so that it holds only the latest
                // backup time. The insert uses values(...) without a column list, so it fills
                // columns by position.
                string deleteSql1 = "delete from MyCommonality";
                //备份时间写入
                string addSql1 = "insert into MyCommonality values('" + OutTime.ToString() + "')";
                dbsql.ExecuteSql(deleteSql1);
                dbsql.ExecuteSql(addSql1);

                //删除出场表信息
                return dbsql.ExecuteSql(deleteSql);
            }
            catch
            {
                throw;
            }
        }
        #endregion

        #region 删除出场信息表
        /// <summary>  
        /// 删除出场信息表 
        /// <param name="OutTime">出场时间</param>  
        /// </summary>  
        /// <returns>被删除的数据条数，类型为int整型</returns> 
        public int DeleteFile(DateTime OutTime)
        {
            try
            {
                // Removes archived rows from MYRECORDQUERY whose OutTime is strictly before the
                // given time; rows exactly at that time stay.
                string strSql = "delete from MYRECORDQUERY where OutTime <'" + OutTime.ToString() + "'";

                return dbsql.ExecuteSql(strSql);
            }
            catch
            {
                throw;
            }
        }
        #endregion

        #region 删除异常入场出场记录
        /// <summary>
        /// 删除异常入场出场记录
        /// </summary>
        /// <param name="CardNo">卡号</param>
        /// <param name="BigSmall">入场或出场，0是入场，1是出场</param>
        /// <returns></returns>
        public int DeleteInOut(string CardNo, string BigSmall, string QRCode)
        {
            try
            {
                string strSql = "";
                SqlParameter[] parameters;
                // A non-empty QRCode narrows the delete to rows whose Temp4 equals it; an empty
                // one deletes every row for that card and BigSmall value. A null QRCode takes the
                // first branch and is matched as an empty string.
                if (QRCode != "")
                {
                    strSql = "delete from Mycarcomerecord where CardNO =@CardNO and BigSmall = @BigSmall and Temp4=@Temp4";
                    parameters = new SqlParameter[] {
                        new SqlParameter("@CardNO", CardNo ?? ""),
                        new SqlParameter("@BigSmall", BigSmall ?? ""),
                        new SqlParameter("@Temp4", QRCode ?? "")
                    };
                }
                else
                {
                    strSql = "delete from Mycarcomerecord where CardNO =@CardNO and BigSmall = @BigSmall";
                    parameters = new SqlParameter[] {
                        new SqlParameter("@CardNO", CardNo ?? ""),
                        new SqlParameter("@BigSmall", BigSmall ?? "")
                    };
                }
                return dbsql.ExecuteSql(strSql, parameters);
            }
            catch
            { throw; }
        }
        #endregion

        #region 增加余位
        /// <summary>
        /// 添加余位
        /// </summary>
        /// <param name="model">余位实体类</param>
        public int AddSurplusCar(Model.MYSurplusCarScreen model)
        {

            // Inserts one MYSurplusCarScreen row from the model. The batch ends with select
            // @@IDENTITY, and the method returns whatever dbsql.ExecuteSql gives back, converted
            // to int.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into MYSurplusCarScreen(");
            strSql.Append("CtrID,SurplusID,Speed,StopTime,Color,SumTime,PCName,CPHEndStr,ShowWay,Move,Pattern)");
            strSql.Append(" values (");
            strSql.Append("@CtrID,@SurplusID,@Speed,@StopTime,@Color,@SumTime,@PCName,@CPHEndStr,@ShowWay,@Move,@Pattern)");
            strSql.Append(";select @@IDENTITY");
            // The values are assigned by index below, so this order must match the column list,
            // from CtrID at 0 to Pattern at 10.
            SqlParameter[] parameters = {
					new SqlParameter("@CtrID",  SqlDbType.Int,4),
					new SqlParameter("@SurplusID",  SqlDbType.VarChar,50),
					new SqlParameter("@Speed",  SqlDbType.VarChar,50),
					new SqlParameter("@StopTime",  SqlDbType.VarChar,50),
					new SqlParameter("@Color",  SqlDbType.VarChar,50),
					new SqlParameter("@SumTime",  SqlDbType.VarChar,50),
					new SqlParameter("@PCName",  SqlDbType.VarChar,50),
                    new SqlParameter("@CPHEndStr",  SqlDbType.VarChar,255),
                    new SqlParameter("@ShowWay",  SqlDbType.VarChar,50),
                    new SqlParameter("@Move",  SqlDbType.VarChar,50),
                    new SqlParameter("@Pattern",  SqlDbType.VarChar,50)
                    };
            parameters[0].Value = model.CtrID;
            parameters[1].Value = model.SurplusID;
            parameters[2].Value = model.Speed;
            parameters[3].Value = model.StopTime;
            parameters[4].Value = model.Color;
            parameters[5].Value = model.SumTime;
            parameters[6].Value = model.PCName;
            parameters[7].Value = model.CPHEndStr;
            parameters[8].Value = model.ShowWay;
            parameters[9].Value = model.Move;
            parameters[10].Value = model.Pattern;

            // The helper's result is held as object so that a null can be turned into 0; anything
            // else goes through Convert.ToInt32.
            object obj = dbsql.ExecuteSql(strSql.ToString(), parameters);
            if (obj == null)
            {
                return 0;
            }
            else
            {
                return Convert.ToInt32(obj);
            }

        }
        #endregion

        #region 查询余位显示选择的项
        /// <summary>
        /// 查询余位显示选择的项(根据计算机名称和终端机号查询)
        /// </summary>
        /// <returns></returns>
        public DataTable GetSurplusCar(string PCName, int JiHao)
        {
            try
            {
                // Selects rows for one controller number and PC name. JiHao is an int, and PCName
                // passes through QuoteLiteral, so quotes in the name stay inside the literal.
                string strSql = " select * from MYSurplusCarScreen where CtrID=" + JiHao.ToString() + " and PCName='" + QuoteLiteral(PCName) + "'";

                DataSet ds = dbsql.GetDataSet(strSql.ToString());

                return ds.Tables[0];
            }
            catch
            {
                throw;
            }

        }
        /// <summary>
        /// 查询余位显示选择的项（所有）
        /// </summary>
        /// <returns></returns>
        public DataTable GetSurplusCar()
        {
            try
            {
                // This parameterless overload returns every row, whatever the PC or controller.
                string strSql = " select * from MYSurplusCarScreen";

                DataSet ds = dbsql.GetDataSet(strSql.ToString());

                return ds.Tables[0];
            }
            catch
            {
                throw;
            }

        }
        #endregion

        #region 余位删除
        /// <summary>
        /// 余位删除
        /// </summary>
        /// <param name="ID">数据ID</param>
        /// <returns></returns>
        public int DeleteSurplusCar(int ID)
        {
            try
            {
                // Deletes by the ID column; an ID with no matching row deletes nothing, and the
                // helper's result is returned.
                string strSql = "delete from MYSurplusCarScreen where ID =" + ID.ToString();

                return dbsql.ExecuteSql(strSql);
            }
            catch
            {
                throw;
            }
        }
        #endregion

        #region 视频设备设置方法（添加和修改）
        /// <summary>
        /// 视频设备设置方法（添加和修改）
        /// </summary>
        /// <param name="dt">IP、端口、用户、密码、等设备信息</param>
        /// <returns></returns>
        public int VideoAdd(DataTable dt)
        {
            try
            {
                // Walks every row of dt. A row with an empty ID is inserted, and any other row
                // updates the device with that ID; each row gets PCName from PubVal.sLocalPC. j is
                // overwritten on each pass, so only the last row's result is returned, and 0 when
                // dt has no rows.
                int j = 0;
                foreach (DataRow o in dt.Rows)
                {
                    // Every row must have the columns VideoIP, VideoPort, VideoUserName,
                    // VideoPassWord, VideoType and ID, since each is read by name. All values are
                    // sent as text from ToString.
                    SqlParameter[] parameters = {
                        new SqlParameter("@VideoIP", o["VideoIP"].ToString()),
                        new SqlParameter("@VideoPort", o["VideoPort"].ToString()),
                        new SqlParameter("@VideoUserName", o["VideoUserName"].ToString()),
                        new SqlParameter("@VideoPassWord", o["VideoPassWord"].ToString()),
                        new SqlParameter("@PCName", PubVal.sLocalPC ?? ""),
                        new SqlParameter("@VideoType", o["VideoType"].ToString())
                    };
                    // DBNull and empty text both give an empty string here, so either one marks
                    // the row as a new device.
                    if (o["ID"].ToString() == "")
                    {
                        string strSql = "insert into MYVideoSet (VideoIP,VideoPort,VideoUserName,VideoPassWord,PCName,VideoType) values (@VideoIP,@VideoPort,@VideoUserName,@VideoPassWord,@PCName,@VideoType)";
                        j = dbsql.ExecuteSql(strSql, parameters);
                    }
                    else
                    {
                        // The ID is parsed with Convert.ToUInt32 before being put into the SQL, so
                        // text that is not a non-negative number throws instead of reaching the
                        // query.
                        string strSql = "update MYVideoSet set VideoIP=@VideoIP,VideoPort=@VideoPort,VideoUserName=@VideoUserName,VideoPassWord=@VideoPassWord ,PCName=@PCName,VideoType=@VideoType where ID=" + Convert.ToUInt32(o["ID"].ToString()).ToString();
                        j = dbsql.ExecuteSql(strSql, parameters);
                    }
                }
                return j;
            }
            catch
            {
                throw;
            }
        }
        #endregion

        #region 删除视频设备(视频IP)
        /// <summary>
        /// 删除视频设备
        /// </summary>
        /// <param name="ID">删除设备条件</param>
        /// <returns></returns>
        public int DeleteVideo(string ID)
        {
            try
            {
                // The argument is matched against VideoIP, not the ID column, so every device row
                // with that IP is removed. Null is sent as an empty string.
                string strSql = "delete from MYVideoSet where VideoIP =@VideoIP";
                SqlParameter[] parameters = {
                    new SqlParameter("@VideoIP", ID ?? "")
                };

                return dbsql.ExecuteSql(strSql, parameters);
            }
            catch
            {
                throw;
            }

        }
        #endregion

        #region 检查一次视频设备IP是否已存在（添加时）
        /// <summary>
        /// 检查一次视频设备IP是否已存在（添加时）
        /// </summary>
        /// <param name="IP"></param>
        /// <returns></returns>
        public int SelectVideoIP(string IP)
        {
            try
            {
                // Returns how many device rows already use this IP; 0 means the IP is not yet
                // stored. The IP passes through QuoteLiteral before being put into the literal.
                string strSql = " select * from MYVideoSet where VideoIP='" + QuoteLiteral(IP) + "'";

                DataSet ds = dbsql.GetDataSet(strSql.ToString());

                return ds.Tables[0].Rows.Count;
            }
            catch
            {
                throw;
            }

        }
        #endregion

        #region 检查一次视频设备IP是否已存在（修改时）
        /// <summary>
        /// 检查一次视频设备IP是否已存在（修改时）
        /// </summary>
        /// <returns></returns>
        public DataTable SelectVideoAllIP()
        {
            try
            {
                // Returns every row of MYVideoSet with all its columns.
                string strSql = " select * from MYVideoSet";

                DataSet ds = dbsql.GetDataSet(strSql.ToString());

                return ds.Tables[0];
            }
            catch
            {
                throw;
            }

        }
        #endregion

        #region 查询视频，返回该数据(控制台界面)

        /// <summary>
        /// 查询视频，返回该数据(控制台界面)
        /// </summary>
        /// <param name="ID"></param>
        /// <returns></returns>
        public DataTable MonSelectVideo(int ID)
        {
            try
            {
                // Returns the device row with this ID, or an empty table when none matches; the
                // query is the same one SelectVideo runs.
                string strSql = " select * from MYVideoSet where ID=" + ID.ToString();

                DataSet ds = dbsql.GetDataSet(strSql.ToString());

                return ds.Tables[0];
            }
            catch
            {
                throw;
            }

        }
        #endregion

        #region 根据ID查询设备参数
        public DataTable SelectVideo(int ID)
        {
            try
            {
                // Same query as MonSelectVideo: the row with this ID, or an empty table.
                string strSql = " select * from MYVideoSet where ID=" + ID.ToString();

                DataSet ds = dbsql.GetDataSet(strSql.ToString());

                return ds.Tables[0];
            }
            catch
            {
                throw;
            }

        }
        #endregion

        #region 查询对讲设备序列号
        /// <summary>
        /// 查询对讲设备序列号
        /// </summary>
        /// <param name="iCtrlID">控制器Id</param>
        /// <returns></returns>
        public string SelectTalkbackKey(int iCtrlID)
        {
            try
            {
                // Looks up MyIntercom rows of Type 3 whose CtrlNumber text equals the controller
                // number and returns SerialNumber from the first row. If no row matches, the
                // result is an empty string. iCtrlID is an int, so its text holds only digits and
                // possibly a minus sign.
                string strSql = string.Format(" select * from MyIntercom where CtrlNumber='{0}' and Type =3", iCtrlID);

                DataSet ds = dbsql.GetDataSet(strSql.ToString());
                if (ds.Tables[0].Rows.Count > 0)
                {
                    return ds.Tables[0].Rows[0]["SerialNumber"].ToString();
                }
                return "";
            }
            catch
            {
                throw;
            }
        }
        #endregion



        #region 改扣费记录 正常收费离场
        /// <summary>
        /// 改扣费记录 正常收费离场
        /// </summary>
        public int UpdateOutRecords(string CardNO, string CardType, DateTime InDateTime, decimal SFJE, DateTime OutDateTime,
                    string OutName, int Flag, string ZjPic, decimal YSJE, string strSFGateName, string strFreeReason,
                    string strPayType, bool bDZ, string strDZ, bool isAutoClose, decimal deciBanknotePaymentAmount, decimal deciRedEnvelopeChangeAmount, string EtcTransID)
        {
            // Sends one charge-and-exit update to the JJCREFRESSCARFREE procedure through
            // dbsql.OutPutProcByExecuteNonQuery and returns that call's integer result. BackResult
            // is filled by the helper but is not returned to the caller.
            SqlParameter[] parameters = {
					new SqlParameter("@NO", SqlDbType.VarChar, 30),
					new SqlParameter("@CARDMODEL", SqlDbType.VarChar, 20),
					new SqlParameter("@FIRSTDATE", SqlDbType.DateTime),
					new SqlParameter("@CARCARDS", SqlDbType.VarChar, 20),
					new SqlParameter("@IMONEY", SqlDbType.Money),
					new SqlParameter("@ENDDATE", SqlDbType.DateTime),
					new SqlParameter("@COMENAME", SqlDbType.VarChar, 100),
					new SqlParameter("@FLAG", SqlDbType.Int),
					new SqlParameter("@ZJPIC", SqlDbType.VarChar, 255),
					new SqlParameter("@YSJE", SqlDbType.Money),//最收
					new SqlParameter("@SFGateNAME", SqlDbType.VarChar, 100), 
                    new SqlParameter("@FreeReason", SqlDbType.VarChar, 100),
                     new SqlParameter("@PayType", SqlDbType.VarChar, 100),
                    new SqlParameter("@bDZ", SqlDbType.Bit),
					new SqlParameter("@strDZ", SqlDbType.VarChar,500),
                    new SqlParameter("@BanknotePaymentAmount",SqlDbType.Money), //现金支付金额
                    new SqlParameter("@RedEnvelopeChangeAmount",SqlDbType.Money),//现金红包找零金额
                    new SqlParameter("@EtcTransID",SqlDbType.VarChar, 128)     //ETC交易流水号，用于后续补单使用
		};
            parameters[0].Value = CardNO;
            parameters[1].Value = CardType;
            parameters[2].Value = InDateTime;
            // @CARCARDS always gets an empty string; no plate is passed from this method.
            parameters[3].Value = "";
            // With isAutoClose set, the paid and final amounts are sent as 0, bDZ as false and
            // strDZ as empty. The cash payment and change amounts are passed through unchanged.
            // For example, isAutoClose true with SFJE 15 sends 0.
            parameters[4].Value = isAutoClose ? 0 : SFJE;            // 实收
            parameters[5].Value = OutDateTime;
            parameters[6].Value = OutName;
            parameters[7].Value = Flag;
            parameters[8].Value = ZjPic;
            parameters[9].Value = isAutoClose ? 0 : YSJE;                  // 最收
            // Trim is called on the gate name, the free reason and the pay type, so these three
            // arguments must not be null.
            parameters[10].Value = strSFGateName.Trim();
            parameters[11].Value = strFreeReason.Trim();
            parameters[12].Value = strPayType.Trim();
            parameters[13].Value = isAutoClose ? false : bDZ;
            parameters[14].Value = isAutoClose ? "" : strDZ;
            parameters[15].Value = deciBanknotePaymentAmount;
            parameters[16].Value = deciRedEnvelopeChangeAmount;
            // A null EtcTransID is sent as an empty string.
            parameters[17].Value = EtcTransID ?? "";

            //传出参数
            string BackResult = string.Empty;
            int ReturnValut = dbsql.OutPutProcByExecuteNonQuery("JJCREFRESSCARFREE", parameters, ref BackResult, true);
            return ReturnValut;
        }




        #endregion

        #region  车场授权码的操作
        #region 查询是否有授权码
        public DataTable SelectParingPassWord()
        {
            try
            {
                // Returns the MYCHECHANGPASS rows whose PCName is this PC's name from
                // PubVal.sLocalPC. An empty table means no code has been stored for it yet.
                string strSql = " select * from MYCHECHANGPASS where PCName='" + QuoteLiteral(PubVal.sLocalPC) + "'";

                DataSet ds = dbsql.GetDataSet(strSql.ToString());

                return ds.Tables[0];
            }
            catch
            {
                throw;
            }

        }
        #endregion

        #region 写入授权码
        /// <summary>
        /// 写入授权码，插入
        /// </summary>
        /// <param name="PassWord">授权码</param>
        /// <returns></returns>
        public int AddParingPassWord(string PassWord)
        {
            try
            {
                // BakeupTime is the local time as DateTime.Now.ToString() text in the current
                // culture, put in as a literal. Pwd and PCName are passed as parameters, with null
                // sent as an empty string.
                string strSql = "insert into MYCHECHANGPASS (Pwd,PCName,BakeupTime) values (@Pwd,@PCName,'" + DateTime.Now.ToString() + "')";
                SqlParameter[] parameters = {
                    new SqlParameter("@Pwd", PassWord ?? ""),
                    new SqlParameter("@PCName", PubVal.sLocalPC ?? "")
                };

                return dbsql.ExecuteSql(strSql, parameters);
            }
            catch
            {
                throw;
            }
        }
        #endregion

        #region 更新授权码
        /// <summary>
        /// 正常情况下的更新授权码
        /// </summary>
        /// <param name="PassWord">授权码</param>
        /// <returns></returns>
        public int UpdateParingPassWord(string PassWord)
        {
            try
            {
                // Updates every row stored under this PC name and resets BakeupTime to now. With
                // no row stored it changes nothing, so AddParingPassWord must have created one
                // first.
                string strSql = "update  MYCHECHANGPASS set Pwd=@Pwd, BakeupTime='" + DateTime.Now.ToString() + "' where PCName= @PCName";
                SqlParameter[] parameters = {
                    new SqlParameter("@Pwd", PassWord ?? ""),
                    new SqlParameter("@PCName", PubVal.sLocalPC ?? "")
                };

                return dbsql.ExecuteSql(strSql, parameters);
            }
            catch
            {
                throw;
            }
        }
        #endregion
        #endregion



        #region 生日优惠
        /// <summary>
        /// 查找生日优惠记录
        /// </summary>
        /// <returns></returns>
        public DataTable SelectPersonBirthDate()
        {
            try
            {
                // Joins personal data to issued cards by UserNO and skips card types starting with
                // Tmp. Style 112 formats BirthDate as yyyymmdd, and characters 5 to 8 give the
                // month and day. These are compared with today's zero-padded month and day, so the
                // year is ignored; for month 3 and day 7 both sides give 0307.
                string strSql = "select b.CardNO,b.CarCardType from dbo.MYJIBENZILIAO a,dbo.MYFAXINGSSUE b where a.UserNO=b.UserNO and substring(b.CarCardType,1,3)!='Tmp' and substring(convert(varchar(8),a.BirthDate,112),5,4)='" + DateTime.Now.Month.ToString("00") + DateTime.Now.Day.ToString("00") + "'";


                DataSet ds = dbsql.GetDataSet(strSql.ToString());

                return ds.Tables[0];
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// 查找生日优惠记录
        /// </summary>
        /// <returns></returns>
        public DataTable SelectPersonBirthDate(string CardNO)
        {
            try
            {
                // Same birthday match as the overload above, narrowed to one card number; the
                // number passes through QuoteLiteral.
                string strSql = "select b.CardNO,b.CarCardType from dbo.MYJIBENZILIAO a,dbo.MYFAXINGSSUE b where a.UserNO=b.UserNO and substring(b.CarCardType,1,3)!='Tmp' and substring(convert(varchar(8),a.BirthDate,112),5,4)='" + DateTime.Now.Month.ToString("00") + DateTime.Now.Day.ToString("00") + "' and b.CardNO='"+ QuoteLiteral(CardNO) +"'";


                DataSet ds = dbsql.GetDataSet(strSql.ToString());

                return ds.Tables[0];
            }
            catch
            {
                throw;
            }
        }
        #endregion


        #region 储值卡划分通道
        /// <summary>
        /// 查找储值卡划分通道声音提示
        /// </summary>
        /// <returns></returns>
        public DataTable SelectCardNOVoice(string CardNO, int JiHao)
        {
            try
            {
                // Joins the voice settings and the card list on CtrlNumber and returns the Voice
                // values for this card on controller JiHao. If nothing matches, an empty table is
                // returned. The card number passes through QuoteLiteral, and JiHao is an int.
                string strSql = "select a.Voice from dbo.MyVoiceCardNOSET a,dbo.MyVoiceCardNO b where a.CtrlNumber=b.CtrlNumber and b.VoiceCardNO='" + QuoteLiteral(CardNO) + "'and  b.CtrlNumber =" + JiHao.ToString();

                DataSet ds = dbsql.GetDataSet(strSql.ToString());

                return ds.Tables[0];
            }
            catch
            {
                throw;
            }
        }
        #endregion

    }
}
