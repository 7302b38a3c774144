/*
 * Writes vehicle exit records and card-issue data to the parking database, and reads gate and card
 * settings back. Three exit writers fill parameter arrays by position from an OutNameModel and
 * pass them to stored procedures through dbsql. A fourth writer deletes any earlier
 * TemporaryCarOutRecord row for the same order or plate, then inserts a new one, retrying the
 * insert. The remaining methods are small lookups and updates on the gate-setting, card-issue and
 * operator tables. Several of them build the same key, "T" plus a number padded to four digits, to
 * tie a pre-issued card to its operator row, while PubVal supplies the parking number and the
 * money-scaling settings.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;//导入数据库有关包
using SQLDAL.db;//数据层类库
using Model;

namespace SQLDAL
{
    public partial class ParkingSetDAL
    {
        /// <summary>
        /// 上传车辆数据到本地数据库表
        /// </summary>
        /// <param name="model">掌上宝当前上传任务对象</param>
        /// <returns>成功则返回1</returns>
        public int AddOutName_New(Model.OutNameModel model, int OnLine)
        {

            // Values are assigned below by array index, not by name, so the order here must stay
            // aligned with indexes 0 to 27. Inserting a parameter in the middle would shift every
            // later assignment onto the wrong name.
            SqlParameter[] parm ={
                                    new SqlParameter("@NO",SqlDbType.VarChar,30)
									,new SqlParameter("@ENDDATE",SqlDbType.DateTime)
									,new SqlParameter("@CARCARDS",SqlDbType.VarChar,20)
									,new SqlParameter("@CHARGE",SqlDbType.Money,8)
									,new SqlParameter("@GONAME",SqlDbType.VarChar,100)
									,new SqlParameter("@GOPICTURE",SqlDbType.VarChar,255)
									,new SqlParameter("@COMEDATE",SqlDbType.DateTime)
									,new SqlParameter("@IMONEY",SqlDbType.Money,8)
									,new SqlParameter("@OPERATORCARD1",SqlDbType.VarChar,30)
									,new SqlParameter("@OPERATORNAME1",SqlDbType.VarChar,50)
									,new SqlParameter("@MYONOFFLINE",SqlDbType.Int)
                                    ,new SqlParameter("@MYIDICFLAG",SqlDbType.Int)
                                    ,new SqlParameter("@MYKALEIHERE",SqlDbType.VarChar,255)
                                    ,new SqlParameter("@MYCHEPAICOLOR",SqlDbType.VarChar,255)
                                    ,new SqlParameter("@MYBIGSMALLINT",SqlDbType.Int)
                                    ,new SqlParameter("@MYCHECHANGBH",SqlDbType.Int)
                                    ,new SqlParameter("@SHOUFEIFLAG",SqlDbType.Int)
                                    ,new SqlParameter("@MYMANGOPICT",SqlDbType.VarChar,255)
                                    ,new SqlParameter("@YSJE",SqlDbType.Money,8)
                                    ,new SqlParameter("@FreeReason",SqlDbType.VarChar,100)
                                    ,new SqlParameter("@StayTime",SqlDbType.VarChar,30)
                                    ,new SqlParameter("@QRCode",SqlDbType.VarChar,255)
                                    ,new SqlParameter("@PayType",SqlDbType.VarChar,255)
                                    ,new SqlParameter("@InGateName",SqlDbType.VarChar,50)
                                    ,new SqlParameter("@CarTypeName",SqlDbType.VarChar,512)
                                    ,new SqlParameter("@CarColor",SqlDbType.VarChar,64)
                                    ,new SqlParameter("@CarYearTime",SqlDbType.VarChar,64)
                                    ,new SqlParameter("@CarSpecification",SqlDbType.VarChar,64)

                                    };

            parm[0].Value = model.CardNO;
            // Formatting to "yyyy-MM-dd HH:mm:ss" drops the sub-second part, so the DateTime
            // parameter receives whole seconds; COMEDATE below is treated the same way.
            parm[1].Value = model.OutTime.ToString("yyyy-MM-dd HH:mm:ss");
            parm[2].Value = model.CPH;
            parm[3].Value = model.SFJE;
            parm[4].Value = model.OutGateName;
            // Null is replaced with empty text so that the parameter is sent with a value; a null
            // Value on a SqlParameter is not sent as SQL NULL.
            parm[5].Value = (model.OutPic == null ? "" : model.OutPic);
            parm[6].Value = model.InTime.ToString("yyyy-MM-dd HH:mm:ss");
            parm[7].Value = model.Balance;
            parm[8].Value = model.OutOperatorCard;
            parm[9].Value = model.OutOperator;
            parm[10].Value = OnLine;//0线上1线下
            // CardNO must be non-null here, or Length throws. For example, a card number
            // "12345678" has eight characters, so the value is 16, while "1234" gives 15.
            parm[11].Value = (model.CardNO.Length > 5 ? 16 : 15);//15虚拟卡16实体卡
            parm[12].Value = model.CardType;
            parm[13].Value = "";
            parm[14].Value = model.BigSmall;
            parm[15].Value = PubVal.iParkingNo;
            parm[16].Value = model.InOut;
            parm[17].Value = model.OutUser;
            parm[18].Value = model.YSJE;
            parm[19].Value = model.FreeReason;
            // The stay time is not read from the model; GetStayTime derives it from the same
            // InTime and OutTime that are sent in the COMEDATE and ENDDATE parameters.
            parm[20].Value = GetStayTime(model.InTime, model.OutTime);
            // Temp4 feeds @QRCode and Temp5 feeds @PayType. This position-to-field pairing is the
            // only place that links those model fields to those procedure parameters.
            parm[21].Value = (model.Temp4 ?? "");
            parm[22].Value = (model.Temp5 ?? "");
            parm[23].Value = (model.InGateName ?? "");
            parm[24].Value = (model.CarTypeName ?? "");
            parm[25].Value = (model.CarColor ?? "");
            parm[26].Value = (model.CarYearTime ?? "");
            parm[27].Value = (model.CarSpecification ?? "");
            string returnID = dbsql.OutPutProc("JJCGETUPDATESTORE_New", parm, true);       //因为存储过程多一个返回 @@Identity;去掉最后一个

           
            return 1;
        }

        /// <summary>
        /// 上传车辆数据到本地数据库表
        /// </summary>
        /// <param name="model">掌上宝当前上传任务对象</param>
        /// <returns>成功则返回1</returns>
        public int AddTemporaryCarOutRecord(Model.OutNameModel model)
        {
            //删除上次上传等错误信息
            string sqlDel = "";
            SqlParameter[] parmDel;
            // The delete key is chosen here: a non-empty OrderNO removes rows with that order
            // number, otherwise rows are matched by plate. For example, OrderNO "A1" deletes by
            // order even if CPH is also set, and a null or empty OrderNO falls back to CPH.
            if (!string.IsNullOrEmpty(model.OrderNO))
            {
                sqlDel = "delete  from TemporaryCarOutRecord where OrderNo=@OrderNo";
                parmDel = new SqlParameter[] { new SqlParameter("@OrderNo", SqlDbType.VarChar, 255) };
                parmDel[0].Value = model.OrderNO;
            }
            else
            {
                sqlDel = "delete  from TemporaryCarOutRecord where CPH=@CPH";
                parmDel = new SqlParameter[] { new SqlParameter("@CPH", SqlDbType.VarChar, 20) };
                // A null plate becomes '', so the delete then targets rows whose CPH is empty text
                // rather than matching nothing.
                parmDel[0].Value = (model.CPH ?? "");
            }
            // The delete runs before the insert, and its result is not checked. If every insert
            // attempt below fails, the rows removed here stay removed.
            this.dbsql.ExecuteSql(sqlDel, parmDel);

            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into TemporaryCarOutRecord(");
            strSql.Append("CardNO,CPH,CardType,InTime,OutTime,InGateName,OutGateName,InOperatorCard,OutOperatorCard,InOperator,OutOperator,InPic,InUser,OutPic,OutUser,ZJPic,SFJE,Balance,YSJE,SFTime,SFOperator,SFOperatorCard,SFGate,OvertimeSymbol,OvertimeSFTime,OvertimeSFJE,CarparkNO,BigSmall,FreeReason,Temp5,strDZ,StayTime,OrderNo,PayOrderNo)");
            strSql.Append(" values (");
            strSql.Append("@CardNO,@CPH,@CardType,@InTime,@OutTime,@InGateName,@OutGateName,@InOperatorCard,@OutOperatorCard,@InOperator,@OutOperator,@InPic,@InUser,@OutPic,@OutUser,@ZJPic,@SFJE,@Balance,@YSJE,@SFTime,@SFOperator,@SFOperatorCard,@SFGate,@OvertimeSymbol,@OvertimeSFTime,@OvertimeSFJE,@CarparkNO,@BigSmall,@FreeReason,@Temp5,@strDZ,@StayTime,@OrderNo,@PayOrderNo)");

            // As in AddOutName_New, the values are set by index, so this list must stay in the
            // same order as the column list and the VALUES list built above.
            SqlParameter[] parm = {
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
									new SqlParameter("@YSJE", SqlDbType.Money,8),
									new SqlParameter("@SFTime", SqlDbType.DateTime),
									new SqlParameter("@SFOperator", SqlDbType.VarChar,50),
									new SqlParameter("@SFOperatorCard", SqlDbType.VarChar,30),
									new SqlParameter("@SFGate", SqlDbType.VarChar,100),
									new SqlParameter("@OvertimeSymbol", SqlDbType.VarChar,10),
									new SqlParameter("@OvertimeSFTime", SqlDbType.DateTime),
									new SqlParameter("@OvertimeSFJE", SqlDbType.Money,8),
									new SqlParameter("@CarparkNO", SqlDbType.Int,4),
									new SqlParameter("@BigSmall", SqlDbType.Int,4),
                                    new SqlParameter("@FreeReason", SqlDbType.VarChar,100),
                                    new SqlParameter("@Temp5", SqlDbType.VarChar,100),
                                    new SqlParameter("@strDZ", SqlDbType.VarChar,500),
                                    new SqlParameter("@StayTime", SqlDbType.VarChar),
                                    new SqlParameter("@OrderNo", SqlDbType.VarChar,255),
                                    new SqlParameter("@PayOrderNo", SqlDbType.VarChar,255)
                                    
                                          };

            parm[0].Value = model.CardNO;
            parm[1].Value = model.CPH;
            parm[2].Value = model.CardType;
            // Unlike AddOutName_New, the times are passed as DateTime values, so any fraction of a
            // second is kept.
            parm[3].Value = model.InTime;
            parm[4].Value = model.OutTime;
            parm[5].Value = model.InGateName;
            parm[6].Value = model.OutGateName;
            parm[7].Value = model.InOperatorCard;
            parm[8].Value = model.OutOperatorCard;
            parm[9].Value = model.InOperator;
            parm[10].Value = model.OutOperator;
            parm[11].Value = model.InPic;
            parm[12].Value = model.InUser;
            parm[13].Value = model.OutPic;
            parm[14].Value = model.OutUser;
            parm[15].Value = model.ZJPic;
            parm[16].Value = model.SFJE;
            parm[17].Value = model.Balance;
            parm[18].Value = model.YSJE;
            parm[19].Value = model.SFTime;
            parm[20].Value = model.SFOperator;
            parm[21].Value = model.SFOperatorCard;
            parm[22].Value = model.SFGate;
            parm[23].Value = model.OvertimeSymbol;
            parm[24].Value = model.OvertimeSFTime;
            parm[25].Value = model.OvertimeSFJE;
            parm[26].Value = model.CarparkNO;
            parm[27].Value = model.BigSmall;
            parm[28].Value = model.FreeReason;
            parm[29].Value = model.Temp5;
            parm[30].Value = (model.strDZ ?? "");
            // StayTime is computed the same way as in AddOutName_New, so both tables get the same
            // text for the same visit.
            parm[31].Value = GetStayTime(model.InTime, model.OutTime);
            parm[32].Value = (model.OrderNO ?? "");
            parm[33].Value = (model.PayOrderNo ?? "");
            // i counts the remaining retries. Together with the post-decrement test below, it
            // allows up to four executions of the insert.
            int i = 3, result;
            while (true)
            {
                result = this.dbsql.ExecuteSql(strSql.ToString(), parm);
                if (result > 0)
                {
                    break;
                }
                // The old value of i is tested before it is decremented. When every insert returns
                // 0, the tests see 3, 2, 1 and 0, and only the fourth failure (i was 0) sets
                // result to -1 and leaves the loop.
                if (i-- <= 0)
                { result = -1; break; }
            }
            // The method returns the positive value from ExecuteSql when an insert succeeds, or -1
            // after four attempts that each return zero or less.
            return result;
        }


        /// <summary>
        /// 上传储值卡车辆数据到本地数据库表
        /// </summary>
        /// <param name="model">掌上宝当前上传任务对象</param>
        /// <returns>成功则返回1</returns>
        public int AddSOutName(Model.OutNameModel model)
        {
            // These are the two divisors used for money scaling: 10 when a single decimal step
            // applies, and 100 otherwise.
            int m_zfbl;    //折扣系数
            m_zfbl = 10;

            int m_ssfbl;
            m_ssfbl = 100;

            //存储公共金额字段
            SqlParameter[] parm ={
                                    new SqlParameter("@NO",SqlDbType.VarChar,30)
									,new SqlParameter("@ENDDATE",SqlDbType.DateTime)
									,new SqlParameter("@CARCARDS",SqlDbType.VarChar,20)
									,new SqlParameter("@CHARGE",SqlDbType.Money,8)
									,new SqlParameter("@GONAME",SqlDbType.VarChar,100)
									,new SqlParameter("@GOPICTURE",SqlDbType.VarChar,100)
									,new SqlParameter("@COMEDATE",SqlDbType.DateTime)
									,new SqlParameter("@IMONEY",SqlDbType.Money,8)
									,new SqlParameter("@OPERATORCARD1",SqlDbType.VarChar,30)
									,new SqlParameter("@OPERATORNAME1",SqlDbType.VarChar,50)
									,new SqlParameter("@MYONOFFLINE",SqlDbType.Int)
                                    ,new SqlParameter("@MYIDICFLAG",SqlDbType.Int)
                                    ,new SqlParameter("@MYKALEIHERE",SqlDbType.VarChar,255)
                                    ,new SqlParameter("@MYCHEPAICOLOR",SqlDbType.VarChar,255)
                                    ,new SqlParameter("@MYBIGSMALLINT",SqlDbType.Int)
                                    ,new SqlParameter("@MYCHECHANGBH",SqlDbType.Int)
                                    ,new SqlParameter("@SHOUFEIFLAG",SqlDbType.Int)
                                    ,new SqlParameter("@MYMANGOPICT",SqlDbType.VarChar,255)
                                    };

            parm[0].Value = model.CardNO;
            parm[1].Value = model.OutTime;
            parm[2].Value = model.CPH;
            //--因为储值记录的面额是一块对一块，所以增加个折算
            if ((model.CardType.Substring(0, 3) == "Tmp") || (model.CardType.Substring(0, 3) == "Str") || ((model.CardType.Substring(0, 3) == "Mth") && (!PubVal.bMonthFdSf && (PubVal.iYKOverTimeCharge == 1))))
            {
                // The "Tmp" branch and the other branch apply identical scaling rules, so a change
                // to one needs the same change in the other.
                if (model.CardType.Substring(0, 3) == "Tmp")
                {
                    // The scaling works like this: a non-zero iXsd divides by 10. When iXsd is 0,
                    // iChargeType 3 divides by 10 if iXsdNum is 1 and by 100 otherwise, and any
                    // other charge type sends SFJE unchanged. For example, SFJE 250 with iXsd 0,
                    // iChargeType 3 and iXsdNum 2 gives 2.5.
                    if (PubVal.iXsd == 0)
                    {
                        if (PubVal.iChargeType == 3)
                        {
                            if (PubVal.iXsdNum == 1)
                            {
                                parm[3].Value = model.SFJE / (decimal)m_zfbl;
                            }
                            else
                            {
                                parm[3].Value = model.SFJE / (decimal)m_ssfbl;
                            }

                        }
                        else
                        {
                            parm[3].Value = model.SFJE;
                        }
                    }
                    else
                    {
                        parm[3].Value = model.SFJE / (decimal)m_zfbl;
                    }
                }
                else
                {
                    if (PubVal.iXsd == 0)
                    {
                        if (PubVal.iChargeType == 3)
                        {
                            if (PubVal.iXsdNum == 1)
                            {
                                parm[3].Value = model.SFJE / (decimal)m_zfbl;
                            }
                            else
                            {
                                parm[3].Value = model.SFJE / (decimal)m_ssfbl;
                            }
                        }
                        else
                        {
                            parm[3].Value = model.SFJE;

                        }
                    }
                    else
                    {
                        parm[3].Value = model.SFJE / (decimal)m_zfbl;
                    }
                }
            }
            else
            {
                parm[3].Value = 0;
            }
            // GOPICTURE is declared with 100 characters here, against 255 in AddOutName_New.
            // SqlClient truncates longer input values to the declared size.
            parm[4].Value = model.OutGateName;
            parm[5].Value = (model.OutPic == null ? "" : model.OutPic);
            parm[6].Value = model.InTime;
            // Only "Str" cards send a balance, scaled by the same rules as the charge; all other
            // types send 0. For example, a Balance of 80 with iXsd 1 gives 8.
            if (model.CardType.Substring(0, 3) == "Str")
            {
                if (PubVal.iXsd == 0)
                {
                    if (PubVal.iChargeType == 3)
                    {
                        if (PubVal.iXsdNum == 1)
                        {
                            parm[7].Value =
                         model.Balance / (decimal)m_zfbl;
                        }
                        else
                        {
                            parm[7].Value =
                          model.Balance / (decimal)m_ssfbl;
                        }
                    }
                    else
                    {
                        parm[7].Value = model.Balance;
                    }
                }
                else
                {
                    parm[7].Value = model.Balance / (decimal)m_zfbl;
                }
            }
            else
            {
                parm[7].Value = 0;
            }
            parm[8].Value = model.OutOperatorCard;
            parm[9].Value = model.OutOperator;
            // A fixed value is sent here, whereas AddOutName_New passes its OnLine argument in
            // this position.
            parm[10].Value = 10;
            // This applies the same card-number length rule as AddOutName_New: more than five
            // characters gives 16, otherwise 15.
            if (model.CardNO.Length > 5)
            {
                parm[11].Value = 16;
            }
            else
            {
                parm[11].Value = 15;
            }
            parm[12].Value = model.CardType;
            parm[13].Value = "";
            parm[14].Value = 0;
            parm[15].Value = 0;
            // SHOUFEIFLAG is fixed here, while AddOutName_New takes it from model.InOut.
            parm[16].Value = 1;
            parm[17].Value = "";
            string returnID = dbsql.OutPutProc("JJcGetUpdateStore", parm, true);       //因为存储过程多一个返回 @@Identity;去掉最后一个
            return 1;
        }

        /// <summary>
        /// 上传减免车辆数据到本地数据库表
        /// </summary>
        /// <param name="model">掌上宝当前上传任务对象</param>
        /// <returns>成功则返回1</returns>
        public int AddFreOutName(Model.OutNameModel model, DataRow dr)
        {
            // This procedure takes a shorter list of parameters with no money fields. Indexes 0 to
            // 8 below must follow this order.
            SqlParameter[] parm ={
                                    new SqlParameter("@NO",SqlDbType.VarChar,30)
									,new SqlParameter("@ENDDATE",SqlDbType.DateTime)
									,new SqlParameter("@CARCARDS",SqlDbType.VarChar,20)
									,new SqlParameter("@GONAME",SqlDbType.VarChar,100)
									,new SqlParameter("@GOPICTURE",SqlDbType.VarChar,100)
									,new SqlParameter("@OPERATORCARD",SqlDbType.VarChar,30)
									,new SqlParameter("@OPERATORNAME",SqlDbType.VarChar,50)
                                    ,new SqlParameter("@MYCHANGHAO",SqlDbType.Int)
                                    ,new SqlParameter("@MYDAXIAO",SqlDbType.Int)
                                    };

            parm[0].Value = model.CardNO;
            parm[1].Value = model.OutTime;
            parm[2].Value = model.CPH;
            parm[3].Value = model.OutGateName;
            parm[4].Value = (model.OutPic == null ? "" : model.OutPic);
            parm[5].Value = model.OutOperatorCard;
            parm[6].Value = model.OutOperator;
            // MYCHANGHAO receives the global parking number, just as MYCHECHANGBH does in
            // AddOutName_New.
            parm[7].Value = PubVal.iParkingNo;
            // dr must contain a BigSmall column that holds integer text. An empty or DBNull value
            // becomes "" through ToString, and Convert.ToInt32 then throws FormatException.
            parm[8].Value = Convert.ToInt32(dr["BigSmall"].ToString());

            string returnID = dbsql.OutPutProc("JJCGetUpdateFREE", parm, true);       //因为存储过程多一个返回 @@Identity;去掉最后一个
            return 1;
        }

        /// <summary>
        /// 车场--获取出入口机号
        /// </summary>
        /// <returns>数据</returns>
        public DataTable MacJihaoCheChang()
        {
            // The rows come back sorted by CtrlNumber, so callers can rely on this order when they
            // walk the gate numbers.
            string strSql = "select CtrlNumber from dbo.MYGANGWEIKOUSET order by CtrlNumber";
            DataTable SetJihao = dbsql.GetDataSet(strSql).Tables[0];
            return SetJihao;
        }

        /// <summary>
        /// 车场--获取全车场卡片表
        /// </summary>
        /// <returns>数据</returns>
        public DataTable dtJmhdb(int jihao)
        {
            // jihao is an int, so only digits are placed into the SQL text. It is a 1-based
            // position: for example, jihao 3 keeps cards whose third character of
            // dbo.hextobin(CarValidMachine) is '0'. Only card numbers of eight characters with
            // CardState 0 or 3 are returned, oldest issue date first.
            string strSql =
             "select CardNO,CarCardType,CPH,CarValidStartDate,CarValidEndDate from MYFAXINGSSUE where len(CardNO)=8 and (CardState=0 or CardState=3) and substring(dbo.hextobin(CarValidMachine) , " + jihao.ToString() + ",1) = '0' order by CarIssueDate";
            DataTable SetJihao = dbsql.GetDataSet(strSql).Tables[0];
            return SetJihao;
        }


        /// <summary>
        /// 车场--根据卡号获取卡片类型
        /// </summary>
        /// <returns>数据</returns>
        public string GetCardType(string CardNO)
        {
            // Doubling each single quote keeps the value inside the string literal, and a null
            // card number becomes ''. Only the first returned row is read, and "" means no match.
            string strSql = "select CarCardType from MYFAXINGSSUE where CardNO = '" + (CardNO ?? "").Replace("'", "''") + "'";
            DataSet ds = dbsql.GetDataSet(strSql);
            if (ds.Tables[0].Rows.Count > 0)
            {
                return ds.Tables[0].Rows[0]["CarCardType"].ToString();
            }
            else
            {
                return "";
            }
        }

        /// <summary>
        /// 车场--根据车牌获取卡号
        /// </summary>
        /// <returns>数据</returns>
        public string GetCardNO(string strCPH)
        {
            // If several cards share the plate, the query has no ORDER BY, so which card number
            // comes back is not fixed.
            string strSql = "select CardNO from MYFAXINGSSUE where CPH = '" + (strCPH ?? "").Replace("'", "''") + "'";
            DataSet ds = dbsql.GetDataSet(strSql);
            if (ds.Tables[0].Rows.Count > 0)
            {
                return ds.Tables[0].Rows[0]["CardNO"].ToString();
            }
            else
            {
                return "";
            }
        }

        /// <summary>
        /// 车场--获取出入口进出标志
        /// </summary>
        /// <returns>数据</returns>
        public DataTable GetFlag(string jihao)
        {
            // Only gates whose InOut is 0 or 1 are returned. InOut appears twice in the select
            // list, so the table holds two columns drawn from it.
            string strSql = "select InOut,InOutName,InOut,BigSmall from dbo.MYGANGWEIKOUSET where (InOut = 0 or InOut = 1) and CtrlNumber ='" + (jihao ?? "").Replace("'", "''") + "'";

            DataTable SetJihao = dbsql.GetDataSet(strSql).Tables[0];
            return SetJihao;
        }

        /// <summary>
        /// 车场---更新发行权限
        /// </summary>
        /// <returns>数据</returns>
        public int UpdateCarValidMachine(string CarNo, string CarValidMachine)
        {
            // The update is keyed by CardNO. A null permission string or card number is sent as
            // empty text, and the method returns whatever ExecuteSql reports.
            string strSql = "update Myfaxingssue set CarValidMachine=@CarValidMachine where CardNO=@CardNO";
            SqlParameter[] parm = {
                                    new SqlParameter("@CarValidMachine", SqlDbType.VarChar),
                                    new SqlParameter("@CardNO", SqlDbType.VarChar)
                                  };
            parm[0].Value = (CarValidMachine ?? "");
            parm[1].Value = (CarNo ?? "");
            return this.dbsql.ExecuteSql(strSql.ToString(), parm);

        }
        /// <summary>
        /// 查询预发卡操作员记录数
        /// </summary>
        /// <returns></returns>
        public int IfMjczyRows(string userno)
        {
            // userno must be non-null. It is padded to four digits with leading zeros: for
            // example, "7" becomes 'T0007', while "12345" stays 'T12345' because PadLeft never
            // shortens a string. AddMJczy writes the same form, so a count above zero means that
            // row already exists.
            string strSql = "select UserNO from Myjibenziliao where UserNO=   'T" + userno.PadLeft(4, '0').Replace("'", "''") + "'";
            DataTable SetJihao = dbsql.GetDataSet(strSql).Tables[0];
            return SetJihao.Rows.Count;
        }


        /// <summary>
        /// 发行补充信息--本操作员目前注销用Myjibenziliao usderno取TNo卡片号(从Myfaxingssue表)注销操作员时在cardno中和Myfaxingssue卡表中
        /// </summary>
        /// <returns></returns>
        public int OverUpdateDel(string cardno)
        {
            // Two statements are used, each with its own parameter array, so no SqlParameter
            // object is shared between two commands.
            string strSql = "update Myfaxingssue set SubSystem='10000' where CardNO=@CardNO";
            string strSql2 = "delete MYCAOZUOYUAN where CardNO=@CardNO";
            SqlParameter[] parm = { new SqlParameter("@CardNO", SqlDbType.VarChar) };
            parm[0].Value = (cardno ?? "");
            SqlParameter[] parm2 = { new SqlParameter("@CardNO", SqlDbType.VarChar) };
            parm2[0].Value = (cardno ?? "");

            // The update result is discarded, and only the result of the delete from MYCAOZUOYUAN
            // is returned. The two statements are separate calls, so the update stays in place if
            // the delete fails.
            this.dbsql.ExecuteSql(strSql.ToString(), parm);
            return dbsql.ExecuteSql(strSql2.ToString(), parm2);

        }

        // 考虑到车牌
        public int AddFxInfoCard(string CardFlag, string carno, string manageNo, string CarValidStartDate, string CarValidEndDate,
            string CarValidMachine)
        {
            string sCardType = "";
            //操作参数
            SqlParameter[] parm ={
                                     new SqlParameter("@CardNO",SqlDbType.VarChar)
                                    , new SqlParameter("@UserNO",SqlDbType.VarChar)
                                    , new SqlParameter("@CardYJ",SqlDbType.Money)
                                    , new SqlParameter("@CarCardType",SqlDbType.VarChar)
                                    , new SqlParameter("@CarIssueDate",SqlDbType.DateTime)
                                    , new SqlParameter("@CarIssueUserCard",SqlDbType.VarChar)
                                    , new SqlParameter("@CarValidStartDate",SqlDbType.DateTime)
                                    , new SqlParameter("@CarValidEndDate",SqlDbType.DateTime)
                                    , new SqlParameter("@CPH",SqlDbType.VarChar)
                                    , new SqlParameter("@CarColor",SqlDbType.BigInt)
                                    , new SqlParameter("@CarType",SqlDbType.VarChar)
                                    , new SqlParameter("@CarPlace",SqlDbType.VarChar)
                                    , new SqlParameter("@CarMemo",SqlDbType.VarChar)
                                    , new SqlParameter("@IssueDate", SqlDbType.DateTime)
                                    , new SqlParameter("@IssueUserCard", SqlDbType.VarChar)
                                    , new SqlParameter("@CarValidMachine", SqlDbType.VarChar)
                                    , new SqlParameter("@UserName", SqlDbType.VarChar)
                                    , new SqlParameter("@DeptName", SqlDbType.VarChar)
                                    , new SqlParameter("@CarPic", SqlDbType.VarChar)
                                   };

            // The card number uses the same "T" plus four-digit form as IfMjczyRows and AddMJczy.
            // carno must be non-null.
            parm[0].Value = "T" + carno.PadLeft(4, '0');
            parm[1].Value = manageNo;
            parm[2].Value = 0;

            //TEN卡
            if (CardFlag.Substring(0, 2) == "D0")
            {
                sCardType = "月卡D";
            }
            else if (CardFlag.Substring(0, 2) == "D3")
            {
                sCardType = "次卡";
            }
            else if (CardFlag.Substring(0, 2) == "D4")
            {
                sCardType = "储值卡A";
            }
            else if (CardFlag.Substring(0, 2) == "D9")
            {
                sCardType = "操作卡";
            }
            else if (CardFlag.Substring(0, 2) == "D1")
            {
                // Only a "D1" flag reads characters 2 and 3, so it needs at least four characters.
                // For example, "D103" selects 临时卡D, and a code above "07" leaves the name empty.
                if (CardFlag.Substring(2, 2) == "00")
                {
                    sCardType = "临时卡A";
                }
                else if (CardFlag.Substring(2, 2) == "01")
                {
                    sCardType = "临时卡B";
                }
                else if (CardFlag.Substring(2, 2) == "02")
                {
                    sCardType = "临时卡C";
                }
                else if (CardFlag.Substring(2, 2) == "03")
                {
                    sCardType = "临时卡D";
                }
                else if (CardFlag.Substring(2, 2) == "04")
                {
                    sCardType = "临时卡E";
                }
                else if (CardFlag.Substring(2, 2) == "05")
                {
                    sCardType = "临时卡F";
                }
                else if (CardFlag.Substring(2, 2) == "06")
                {
                    sCardType = "临时卡G";
                }
                else if (CardFlag.Substring(2, 2) == "07")
                {
                    sCardType = "临时卡H";
                }
            }
            parm[3].Value = sCardType;
            // Only the date is sent, so the issue time stored is midnight of the current day;
            // IssueDate below is handled the same way.
            parm[4].Value = System.DateTime.Now.ToString("yyyy-MM-dd");
            parm[5].Value = PubVal.sUserCard;
            // The validity dates arrive as strings and are bound to DateTime parameters, so they
            // must be text that SqlClient can convert to a date.
            parm[6].Value = CarValidStartDate;
            parm[7].Value = CarValidEndDate;
            parm[8].Value = "";
            parm[9].Value = 192;
            parm[10].Value = "";
            parm[11].Value = "";
            parm[12].Value = "";
            parm[13].Value = System.DateTime.Now.ToString("yyyy-MM-dd");
            parm[14].Value = PubVal.sUserCard;
            parm[15].Value = CarValidMachine;
            parm[16].Value = "";
            parm[17].Value = "";
            parm[18].Value = "";

            string returnID = dbsql.OutPutProc("jjcsaveidfx", parm, true);       //因为存储过程多一个返回 @@Identity;去掉最后一个
            return 1;

        }

        /// <summary>
        /// 添加预发卡的操作员信息
        /// </summary>
        /// <returns></returns>
        public int AddMJczy(string userno)
        {
            // The two dates are spliced into the SQL as text in the current culture's short date
            // format, so how SQL Server reads them depends on that format. Only UserNO is passed
            // as a parameter.
            string sql = "insert into Myjibenziliao (UserNO,UserName,Sex,WorkTime,BirthDate,MaritalStatus)values"
                + "(@UserNO, '预发卡' ,'男','" + System.DateTime.Now.ToShortDateString() + "','" + System.DateTime.Now.ToShortDateString() + "','未婚' )";
            SqlParameter[] parm = { new SqlParameter("@UserNO", SqlDbType.VarChar) };
            // This builds the "T" plus four-digit key that IfMjczyRows checks and that
            // AddFxInfoCard uses as the card number. For example, "42" becomes "T0042".
            parm[0].Value = "T" + userno.PadLeft(4, '0');
            return dbsql.ExecuteSql(sql.ToString(), parm);

        }
        /// <summary>
        /// 查询通道表关联的全部卡片表记录
        /// </summary>
        /// <returns></returns>
        public DataTable GetFxtb(string carno)
        {
            // TOP 1 without ORDER BY means that if several rows share the card number, which one
            // is returned is not fixed. An unknown card gives an empty table.
            string sqluser = "Select TOP 1  UserNO,CardState,CarCardType,CarValidStartDate,CarValidEndDate,CarValidMachine from Myfaxingssue where CardNO='" + (carno ?? "").Replace("'", "''") + "'";
            return dbsql.GetDataSet(sqluser).Tables[0];
        }
    }
}
