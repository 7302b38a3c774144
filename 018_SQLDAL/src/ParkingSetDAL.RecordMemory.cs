/*
 * Reads and writes parking records: vehicle entry and exit tables, card issue records, gate
 * settings and fee tables. It also calls stored procedures whose output parameters carry lot space
 * counts and fee amounts. Most methods build SQL text by concatenation. String values pass through
 * SafeText first, while numbers and DateTimes go in through ToString, and the result is run
 * through the shared dbsql helper. AddRecordMemory instead binds every value as a parameter. The
 * stored-procedure wrappers fill an SqlParameter array in a fixed positional order and mark the
 * remaining slots as Output. They then call OutPutProc and read results back from those same
 * parameter objects afterwards.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using System.Collections.Generic;
using SQLDAL.db;
using Model;

namespace SQLDAL
{
    public partial class ParkingSetDAL
    {
        #region 变量
        #endregion

        #region SQL文本转义
        /// <summary>
        /// 转义SQL字符串常量中的单引号
        /// </summary>
        /// <param name="value">原始值</param>
        /// <returns>转义后的文本</returns>
        private static string SafeText(object value)
        {
            // Doubling each single quote lets the text sit inside a '...' literal without closing
            // it early; for example O'Neil becomes O''Neil. A null input returns null, which
            // string concatenation in the callers turns into an empty string.
            return value == null ? null : value.ToString().Replace("'", "''");
        }
        #endregion

        #region 获取24小时内进出车统计
        /// <summary>
        /// 获取24小时内进出车统计
        /// </summary>
        /// <returns></returns>
        public List<int> GetCardTypeCount()
        {
            // The list always ends up with 48 counts. Indices 0 to 23 are entries for each hour of
            // today, and indices 24 to 47 are exits for each hour of today, in that order.
            List<int> listCount = new List<int>();
            // The date text comes from the current culture and is parsed back by
            // Convert.ToDateTime under the same culture, giving midnight today and 23:59:59 today
            // as the bounds.
            string sDateTime = DateTime.Now.ToShortDateString();
            DateTime sBeginDateTime = Convert.ToDateTime(sDateTime + " 00:00:00");
            DateTime sEndDateTime = Convert.ToDateTime(sDateTime + " 23:59:59");
            // Entries come from two places: cars that are still in MYCARCOMERECORD, and the InTime
            // of cars already in MYCARGOOUTRECORD. A car that came in and left today therefore
            // counts once among entries through its exit record, and once among exits.
            string sComeSQL = "select InTime from MYCARCOMERECORD where InTime between '" + sBeginDateTime.ToString() + "' and '" + sEndDateTime.ToString() + "' ";
            string sCarGoOutInSQL = "select InTime from MYCARGOOUTRECORD where InTime between '" + sBeginDateTime.ToString() + "' and '" + sEndDateTime.ToString() + "' ";
            string sCarGoOutSQL = "select OutTime from MYCARGOOUTRECORD where OutTime between '" + sBeginDateTime.ToString() + "' and '" + sEndDateTime.ToString() + "' ";
            // Each of the three tables is fetched once. All 48 hourly buckets below are then
            // counted in memory with DataTable.Select, with no further round trips.
            DataTable dtComeSource = dbsql.GetDataSet(sComeSQL).Tables[0];
            DataTable dtCarGoOutInSource = dbsql.GetDataSet(sCarGoOutInSQL).Tables[0];
            DataTable dtCarGoOutSource = dbsql.GetDataSet(sCarGoOutSQL).Tables[0];
            int i = 0;
            for (i = 0; i < 24; i++)
            {
                // Bucket start for hour i, e.g. i=5 gives "05:00:00". The bucket is the half-open
                // range from 05:00:00 up to but not including 06:00:00.
                DateTime DTNew = Convert.ToDateTime(sDateTime + " " + i.ToString("00") + ":00:00");
                DateTime eDTNew;
                // Hour 23 cannot use i+1=24 as an hour, so its end bound is midnight of the next
                // day. This overwrites sDateTime with tomorrow's date, which the second loop has
                // to undo.
                if (i == 23)
                {
                    DateTime d = DateTime.Now;
                    d = d.AddDays(1);
                    sDateTime = d.ToShortDateString();
                    eDTNew = Convert.ToDateTime(sDateTime + " 00:00:00");
                }
                else
                {
                    eDTNew = Convert.ToDateTime(sDateTime + " " + (i + 1).ToString("00") + ":00:00");
                }
                // The >= start and < end filter puts a record at exactly 06:00:00 into hour 6
                // only, never into hour 5 as well.
                DataRow[] drNewCarCome = dtComeSource.Select("InTime>='" + DTNew.ToString() + "' and InTime<'" + eDTNew.ToString() + "'");
                int iNewCarCometCount = drNewCarCome.Length;
                drNewCarCome = dtCarGoOutInSource.Select("InTime>='" + DTNew.ToString() + "' and InTime<'" + eDTNew.ToString() + "'");
                int CarCometCarCount = drNewCarCome.Length;
                // An hour's entry count is the sum of both sources, e.g. 3 cars still inside plus
                // 2 that entered and have since left gives 5.
                listCount.Add(iNewCarCometCount + CarCometCarCount);
            }
            for (i = 0; i < 24; i++)
            {
                // The first loop's last pass left sDateTime at tomorrow's date, so it is reset to
                // today at the start of every pass here.
                DateTime d = DateTime.Now;
                sDateTime = d.ToShortDateString();
                DateTime DTNew = Convert.ToDateTime(sDateTime + " " + i.ToString("00") + ":00:00");
                DateTime eDTNew;
                if (i == 23)
                {
                    d = DateTime.Now;
                    d = d.AddDays(1);
                    sDateTime = d.ToShortDateString();
                    eDTNew = Convert.ToDateTime(sDateTime + " 00:00:00");
                }
                else
                {
                    eDTNew = Convert.ToDateTime(sDateTime + " " + (i + 1).ToString("00") + ":00:00");
                }
                // Exits are bucketed by OutTime from the exit table alone. The hour 23 case again
                // ends at the next midnight.
                DataRow[] drNewCarCome = dtCarGoOutSource.Select("OutTime>='" + DTNew.ToString() + "' and OutTime<'" + eDTNew.ToString() + "'");
                int iNewCarCometCount = drNewCarCome.Length;
                listCount.Add(iNewCarCometCount);
            }
            return listCount;
        }
        #endregion

        #region 调用【JJCCOMERECORD】存储过程，获取车辆各费用信息
        /// <summary>
        /// 调用【JJCCOMERECORD】存储过程，获取车辆各费用信息
        /// </summary>
        /// <param name="opterCard">操作员卡ID</param>
        /// <param name="workDatetime">工作时间</param>
        /// <returns>返回从存储过程返回的参数</returns>
        public SqlParameter[] GetLoadCar(string opterCard, DateTime workDatetime)
        {
            // Positions matter because values and directions are set by index below. Slots 0 to 2
            // are inputs (operator card, working time, lot number) and slots 3 to 14 are outputs
            // filled by JJCCOMERECORD.
            SqlParameter[] sqlParameters = new SqlParameter[]
            {
                new SqlParameter("@COMEOPERATOR",SqlDbType.Char,10),
                new SqlParameter("@COMEDATE",SqlDbType.DateTime),
                new SqlParameter("@MYCHANGHAO",SqlDbType.Int),
                new SqlParameter("@IMONTH",SqlDbType.Int),
                new SqlParameter("@ITEMP",SqlDbType.Int),
                new SqlParameter("@IFREE",SqlDbType.Int),
                new SqlParameter("@IMONEY",SqlDbType.Int),
                new SqlParameter("@ISUM",SqlDbType.Int),
                new SqlParameter("@MMONEY",SqlDbType.Money),
                new SqlParameter("@IOPEN",SqlDbType.Int),
                new SqlParameter("@nMONEY",SqlDbType.Money),
                new SqlParameter("@nYSJE",SqlDbType.Money),
                new SqlParameter("@nXXXJ",SqlDbType.Money),
                new SqlParameter("@nDZZF",SqlDbType.Money),
                new SqlParameter("@nPTXJ",SqlDbType.Money)
            };
            sqlParameters[0].Value = opterCard;
            sqlParameters[1].Value = workDatetime;
            // The lot number is read from PubVal.iParkingNo at call time rather than passed in by
            // the caller.
            sqlParameters[2].Value = PubVal.iParkingNo;
            sqlParameters[3].Direction = ParameterDirection.Output;
            sqlParameters[4].Direction = ParameterDirection.Output;
            sqlParameters[5].Direction = ParameterDirection.Output;
            sqlParameters[6].Direction = ParameterDirection.Output;
            sqlParameters[7].Direction = ParameterDirection.Output;
            sqlParameters[8].Direction = ParameterDirection.Output;
            sqlParameters[9].Direction = ParameterDirection.Output;
            sqlParameters[10].Direction = ParameterDirection.Output;
            sqlParameters[11].Direction = ParameterDirection.Output;
            sqlParameters[12].Direction = ParameterDirection.Output;
            sqlParameters[13].Direction = ParameterDirection.Output;
            sqlParameters[14].Direction = ParameterDirection.Output;

            // Results come back through the Value of each Output parameter, so the same array is
            // returned and callers read it by the positions declared above.
            string rusult = dbsql.OutPutProc("JJCCOMERECORD", sqlParameters, false);
            return sqlParameters; 
        }
        #endregion

        #region 调用【SurplusParkinglot】存储过程，查看停车场车位信息
        /// <summary>
        /// 调用【SurplusParkinglot】存储过程，查看停车场车位信息
        /// </summary>
        /// <param name="opterCard">操作员卡ID</param>
        /// <param name="workDatetime">工作时间</param>
        /// <returns>返回从存储过程返回的参数</returns>
        public SqlParameter[] GetLoadCarTest(string opterCard, DateTime workDatetime)
        {
            // Only the lot number goes in at slot 0, and outputs sit at slots 1 to 5. @IMONTH
            // through @ISUM therefore have different indices here than in GetLoadCar, where they
            // are slots 3 to 7.
            SqlParameter[] sqlParameters = new SqlParameter[]
            {
                new SqlParameter("@MYCHANGHAO",SqlDbType.Int),
                new SqlParameter("@IMONTH",SqlDbType.Int),
                new SqlParameter("@ITEMP",SqlDbType.Int),
                new SqlParameter("@IFREE",SqlDbType.Int),
                new SqlParameter("@IMONEY",SqlDbType.Int),
                new SqlParameter("@ISUM",SqlDbType.Int),

            };
            sqlParameters[0].Value = PubVal.iParkingNo;
            sqlParameters[1].Direction = ParameterDirection.Output;
            sqlParameters[2].Direction = ParameterDirection.Output;
            sqlParameters[3].Direction = ParameterDirection.Output;
            sqlParameters[4].Direction = ParameterDirection.Output;
            sqlParameters[5].Direction = ParameterDirection.Output;
            // As with GetLoadCar, the counts are read by callers from the Value of the returned
            // Output parameters.
            string rusult = dbsql.OutPutProc("SurplusParkinglot", sqlParameters, true);
            return sqlParameters;
        }
        #endregion

        #region 读取岗亭口名称
        /// <summary>
        /// 读取岗亭口名称
        /// </summary>
        /// <param name="sPCName">计算机名称</param>
        /// <returns>查询结果集</returns>
        public DataSet GetReadName(string sPCName)
        {
            // Calling ToString on sPCName throws NullReferenceException when it is null. Matching
            // gate rows are ordered by TempIn descending, then CtrlNumber, then InOut.
            string sql = "select * from MYGANGWEIKOUSET where pcname = '" + SafeText(sPCName.ToString()) + "' order by TempIn desc,CtrlNumber,InOut";
            return dbsql.GetDataSet(sql);
        }
        #endregion

        #region 向Myrecordmemory(过车记录表)添加记录
        /// <summary>
        /// 向Myrecordmemory(过车记录表)添加记录
        /// </summary>
        /// <param name="model">出入记录实体</param>
        /// <returns>返回影响行数</returns>
        public int AddRecordMemory(RecordMemoryModel model)
        {
            // The column list, the placeholder list and the parameters array all have 30 entries
            // in the same order. Adding or removing a column means changing all three at the same
            // position.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into MYRECORDMEMORY(");
            strSql.Append("CardNO,CPH,CardType,InTime,OutTime,InGateName,OutGateName,InOperatorCard,OutOperatorCard,InOperator,OutOperator,InPic,InUser,OutPic,OutUser,ZJPic,SFJE,Balance,YSJE,SFTime,SFOperator,SFOperatorCard,SFGate,OvertimeSymbol,OvertimeSFTime,OvertimeSFJE,CarparkNO,BigSmall,FreeReason,Temp4)");
            strSql.Append(" values (");
            strSql.Append("@CardNO,@CPH,@CardType,@InTime,@OutTime,@InGateName,@OutGateName,@InOperatorCard,@OutOperatorCard,@InOperator,@OutOperator,@InPic,@InUser,@OutPic,@OutUser,@ZJPic,@SFJE,@Balance,@YSJE,@SFTime,@SFOperator,@SFOperatorCard,@SFGate,@OvertimeSymbol,@OvertimeSFTime,@OvertimeSFJE,@CarparkNO,@BigSmall,@FreeReason,@Temp4)");
            // Sizes follow the target columns, e.g. VarChar 30 for card numbers and 255 for
            // picture paths and Temp4.
            SqlParameter[] parameters ={ 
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
					                    new SqlParameter("@Temp4", SqlDbType.VarChar,255)};
            // Values are assigned purely by index; e.g. parameters[16] is @SFJE and parameters[29]
            // is @Temp4. Reordering the array without reordering these lines sends a value to the
            // wrong column.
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
            parameters[29].Value = model.Temp4;
            // The return value is whatever dbsql.ExecuteSql reports for the insert.
            return dbsql.ExecuteSql(strSql.ToString(), parameters);
        }
        #endregion

        #region 查询出车记录表的最新出车记录
        /// <summary>
        /// 查询出车记录表的最新出车记录
        /// </summary>
        /// <param name="MyCardNO">查询卡号</param>
        /// <returns></returns>
        public DataSet GetCargooutrecord(string MyCardNO)
        {
            // The top 1 and OutTime descending pair pick the card's most recent exit record. No
            // rows means the card has no exit record.
            string sql = "select top 1 * from Mycargooutrecord where CardNO = '" + SafeText(MyCardNO) + "' order by OutTime desc ";
            DataSet ds = dbsql.GetDataSet(sql);
            return ds;
        }
        #endregion

        #region 查入车记录表的最新入车记录
        /// <summary>
        /// 查入车记录表的最新入车记录
        /// </summary>
        /// <param name="MyCardNO">查询卡号</param>
        /// <returns></returns>
        public DataSet GetCarcomerecord(string MyCardNO)
        {
            // Same shape as GetCargooutrecord, on the entry table, with the newest row chosen by
            // InTime.
            string sql = "select top 1 * from Mycarcomerecord where CardNO = '" + SafeText(MyCardNO) + "' order by InTime desc ";
            DataSet ds = dbsql.GetDataSet(sql);
            return ds;
        }
        #endregion

        #region 读入口最新记录
        /// <summary>
        /// 读入口最新记录
        /// </summary>
        /// <param name="MyCardNO">卡编号</param>
        /// <param name="CardType">卡类型</param>
        /// <param name="CarparkNO">停车场编号</param>
        /// <param name="BigSmall">大小车道</param>
        /// <param name="qrCode">crm二维码信息</param>
        /// <returns></returns>
        public DataSet GetMyRsX(string MyCardNO,string CardType,int CarparkNO,int BigSmall,string qrCode)
        {
            string sql = "";
            // An empty qrCode drops the Temp4 condition. A null qrCode is not equal to "" and
            // takes this branch, where SafeText(null) becomes empty text and the query requires
            // Temp4=''.
            if (qrCode != "")
            {
                // Lot and lane numbers are ints spliced in unquoted, e.g. CarparkNO=2 and
                // BigSmall=0. The newest entry among rows matching all four conditions wins.
                sql = "select top 1 * from Mycarcomerecord where CardNO='"+SafeText(MyCardNO)+"' and CarparkNO="+CarparkNO.ToString()+" and BigSmall="+BigSmall.ToString()+" and Temp4='"+SafeText(qrCode)+"' order by InTime desc";
            }
            else
            {
                sql = "select top 1 * from Mycarcomerecord where CardNO='"+SafeText(MyCardNO)+"' and CarparkNO="+CarparkNO.ToString()+" and BigSmall="+BigSmall.ToString()+" order by InTime desc";
            }
            DataSet ds = dbsql.GetDataSet(sql);
            return ds;
        }
        #endregion

        #region 读出口最新记录
        /// <summary>
        /// 读出口最新记录
        /// </summary>
        /// <param name="MyCardNO">卡编号</param>
        /// <param name="CardType">卡类型</param>
        /// <param name="CarparkNO">停车场编号</param>
        /// <param name="BigSmall">大小车道</param>
        /// <returns></returns>
        public DataSet GetOutMyRsX(string MyCardNO, string CardType, int CarparkNO, int BigSmall)
        {
            // Unlike the entry lookup, CardType also restricts the exit row, and the newest row is
            // picked by InTime rather than OutTime.
            string sql ="select top 1 * from Mycargooutrecord where CardNO='"+SafeText(MyCardNO)+"' and CardType='"+SafeText(CardType)+"' and CarparkNO="+CarparkNO.ToString()+" and BigSmall="+BigSmall.ToString()+" order by InTime desc";
            DataSet ds = dbsql.GetDataSet(sql);
            return ds;
        }
        #endregion
        #region 读金额

        /// <summary>
        /// 读金额
        /// </summary>
        /// <param name="MyCardNO">卡编号</param>
        /// <returns></returns>
        public DataSet GetMyfaxingssue(string MyCardNO)
        {
            // Only rows with CardState=0 are considered. With top 1 and no ORDER BY, which row
            // comes back when several match is left to the server.
            string sql = "Select top 1 CarValidStartDate,CarValidEndDate,CarCardType,Balance,CarValidMachine from Myfaxingssue Where CardNO='" + SafeText(MyCardNO) + "' and CardState=0";
            return dbsql.GetDataSet(sql);
        }

        #endregion
        #region 卡扣钱
        /// <summary>
        /// 入场记录查询
        /// </summary>
        /// <returns></returns>
        public System.Data.DataTable GetMyCarComeRecord(string where)
        {
            // The where text is appended as raw SQL with no SafeText, so callers must pass a
            // complete condition with any literals already quoted. Null or blank text returns
            // every row.
            string sql = "Select * from MyCarComeRecord ";
            if (where != null && "" != where.Trim())
            {
                sql += " where " + where;
            }
            DataTable dt = dbsql.GetTable(sql);
            return dt;
        }
        /// <summary>
        /// 更新《发行》表的下载标志
        /// </summary>
        /// <param name="MyCardNO">卡编号</param>
        /// <returns></returns>
        public int UpdateMyfaxingssue(string MyCardNO)
        {
            // Every row carrying this card number gets the same fixed DownloadSignal text, not
            // just the first one.
            string sql = "update Myfaxingssue set DownloadSignal='000000000000000' where CardNO='" + SafeText(MyCardNO) + "'";
            return dbsql.ExecuteSql(sql);
        }

        #endregion
        #region 调用北京收费算法存储过程计算金额
        /// <summary>
        ///  调用北京收费算法存储过程计算金额
        /// </summary>
        /// <returns>金额</returns>
        public decimal GetMONEYBEIJING(string CardType, DateTime InTime, DateTime OutTime)
        {
            // The fee comes back only through @OutMoney at index 3. Convert.ToDecimal throws
            // InvalidCastException if the procedure leaves it as DBNull, whereas GetMONE maps that
            // case to 0.
            SqlParameter[] parm =
                {
                    new SqlParameter("@CardType",SqlDbType.VarChar,10),
                    new SqlParameter("@InTime",SqlDbType.DateTime),
                    new SqlParameter("@OutTime",SqlDbType.DateTime),
                    new SqlParameter("@OutMoney",SqlDbType.Money),
                };
            parm[0].Value = CardType;
            parm[1].Value = InTime;
            parm[2].Value = OutTime;
            parm[3].Direction = ParameterDirection.Output;
            string str = dbsql.OutPutProc("JJCGETMONEYBEIJING", parm, false);
            
            return Convert.ToDecimal(parm[3].Value);
        }
        #endregion

        #region 调用滨江区的收费项目中的公共存储过程计算金额
        /// <summary>
        /// 调用滨江区的收费算法存储过程计算金额
        /// </summary>
        /// <param name="CardType">卡类型</param>
        /// <param name="InTime">入场时间</param>
        /// <param name="OutTime">出场时间</param>
        /// <returns>出场金额</returns>
        public decimal GetMONEYGZ(string CardType, DateTime InTime, DateTime OutTime)
        {
            // Five parameters in positional order: card type, in time, out time, a flag, and the
            // Money output read afterwards.
            SqlParameter[] parm =
                {
                new SqlParameter("@CARDTYPE", SqlDbType.VarChar,10),
                new SqlParameter("@COMETIME", SqlDbType.DateTime),
                new SqlParameter("@GOTIME", SqlDbType.DateTime),
                new SqlParameter("@FLAG ", SqlDbType.Int),
                new SqlParameter("@FEEMONEY", SqlDbType.Money),
                };
            parm[0].Value = CardType;
            parm[1].Value = InTime;
            parm[2].Value = OutTime;
            // The flag is always sent as 0 from this method.
            parm[3].Value = 0;
            parm[4].Direction = ParameterDirection.Output;
            string str = dbsql.OutPutProc("JJCGETMONEYGZ", parm, false);
            // The fee is read from index 4, the only Output parameter. A DBNull there throws, as
            // in GetMONEYBEIJING.
            return Convert.ToDecimal(parm[4].Value);
        }
        #endregion

        #region 调用存储过程计算金额
        /// <summary>
        /// 调用存储过程计算金额
        /// </summary>
        /// <returns>金额</returns>
        public decimal GetMONE(int iChargeType,string CardType, DateTime InTime, DateTime OutTime, int iFreeTime)
        {
            // A List is used so @iFreeTime can be appended as a fifth entry. The first four keep
            // fixed indices in every branch, so parm[3] is always the output read at the end.
            List<SqlParameter> parm = new List<SqlParameter>()
                {
                    new SqlParameter("@CardType",SqlDbType.VarChar,10),
                    new SqlParameter("@InTime",SqlDbType.DateTime),
                    new SqlParameter("@OutTime",SqlDbType.DateTime),
                    new SqlParameter("@OutMoney",SqlDbType.Money),
                };
            parm[0].Value = CardType;
            parm[1].Value = InTime;
            parm[2].Value = OutTime;
            parm[3].Direction = ParameterDirection.Output;
            // iChargeType 0 chooses between the two JJCT_GETMONEY procedures. Any other value
            // calls JJCT_GETMONEY_SZ with the same four parameters.
            if (iChargeType == 0)
            {
                // Only iFreeTime == -1 takes this branch, and that -1 is what @iFreeTime receives.
                // Any other value goes to JJCT_GETMONEY with no free-time parameter at all.
                if (iFreeTime == -1)//免费时长判断,因为免费时长为参数
                {
                    parm.Add(new SqlParameter("@iFreeTime", SqlDbType.Int));
                    parm[4].Value = iFreeTime;
                    dbsql.OutPutProc("JJCT_GETMONEYByFreeTime", parm.ToArray(), false);
                }
                else
                {
                    dbsql.OutPutProc("JJCT_GETMONEY", parm.ToArray(), false);
                }
            }
            else
            {
                dbsql.OutPutProc("JJCT_GETMONEY_SZ", parm.ToArray(), false);
            }
            
            
            // A NULL output becomes the string "0" and then 0m, so a missing fee returns zero
            // instead of throwing.
            return Convert.ToDecimal(parm[3].Value == DBNull.Value ? "0" : parm[3].Value);
        }
        #endregion

        #region 读单预约业务（发行表）
        /// <summary>
        /// 读单预约业务（发行表）
        /// </summary>
        /// <param name="CardNo">卡号</param>
        /// <returns>查询集</returns>
        public DataSet GetReadFaxing(string CardNo)
        {
            // Reads from the vMyfaxingssue view and skips rows whose CardState is 5. Top 1 without
            // ORDER BY again leaves the choice among several matches to the server.
            string sql = "Select top 1 * from vMyfaxingssue Where CardNO='" + SafeText(CardNo) + "' and CardState != 5";
            return dbsql.GetDataSet(sql);
        }

        /// <summary>
        /// 读检测停车位置是否一致
        /// </summary>
        /// <param name="CarPlace"></param>
        /// <param name="CardNo"></param>
        /// <returns></returns>
        public DataSet GetReadFaxing(string CarPlace,string CardNo)
        {
            // Returns every other card bound to the same CarPlace. An empty table means no other
            // card shares that place.
            string sql = "Select CardNO,CarPlace from vMyfaxingssue Where CarPlace='" + SafeText(CarPlace) + "' and CardNO !='" + SafeText(CardNo) + "'";
            return dbsql.GetDataSet(sql);
        }
        #endregion

        #region 读在场后检测停车位是否唯一
        /// <summary>
        /// Narrows the previous check to cards that also have a row in MYCARCOMERECORD. Any
        /// returned row means another card bound to that place has an entry record.
        /// </summary>
        public DataSet GetReadIn(string CarPlace, string CardNo)
        {
            string sql = " Select CardNO from MYCARCOMERECORD Where  CardNO in (Select CardNO from vMyfaxingssue Where CarPlace='" + SafeText(CarPlace) + "' and CardNO !='" + SafeText(CardNo) + "')";
            return dbsql.GetDataSet(sql);
        }
        #endregion

        #region 获取月卡有效期截至时间
        /// <summary>
        /// 获取月卡有效期截至时间
        /// </summary>
        /// <param name="s_Cardno">卡编号</param>
        /// <returns></returns>
        public DataSet Get_MonthCardEndDate(string s_Cardno)
        {
            // No state filter and no top 1, so every issue row for the card is returned and the
            // caller picks among them.
            string sql="select CarValidEndDate,CarValidStartDate from Myfaxingssue where CardNO='" + SafeText(s_Cardno) + "'";
            return dbsql.GetDataSet(sql);
        }
        #endregion

        #region
        /// <summary>
        /// 读取一张Temp卡
        /// </summary>
        /// <param name="CardNo">卡号</param>
        /// <returns></returns>
        public int UpdateTemp(string CardNo)
        {
            // Only rows whose CarCardType starts with Tmp are changed, setting CPH to the fixed
            // text and CarColor to 0. For any other card type nothing is updated.
            string sql = "update Myfaxingssue  set CPH='66666666',CarColor=0 Where CardNO= '" + SafeText(CardNo) + "'  and left(CarCardType,3)='Tmp'";
            return dbsql.ExecuteSql(sql);
        }
        #endregion

        #region
        /// <summary>
        /// 获取月卡或者免费卡的到期时间
        /// </summary>
        /// <param name="CardNo">卡号</param>
        /// <returns></returns>
        public DataSet GetEndDate(string CardNo)
        {
            // Restricts the lookup to types starting with Mth or Fre. Any other card yields an
            // empty table.
            string sql = "Select top 1 CarValidEndDate from Myfaxingssue Where (left(CarCardType,3)='Mth' or left(CarCardType,3)='Fre') and CardNO='" + SafeText(CardNo) + "'";
            return dbsql.GetDataSet(sql);
        }
        #endregion

        #region 卡、时间查车信息
        /// <summary>
        /// 卡号查车信息
        /// </summary>
        /// <param name="outDate">查询时间</param>
        /// <param name="CardNo">卡号</param>
        /// <param name="TTCBianHao">停车场编号</param>
        /// <param name="BigSmall">大小车道</param>
        /// <returns></returns>
        public DataSet GetOutCardNo(DateTime outDate, string CardNo, int TTCBianHao, int BigSmall)
        {
            // outDate is matched for exact equality against InTime as DateTime.ToString() text.
            // That text carries no fractions of a second, so only stored times with none can
            // match.
            string sql = "select CardNO,InGateName,InOperator from Mycargooutrecord where InTime='" + outDate.ToString() + "' and CardNO='" + SafeText(CardNo) + "' and CarparkNO= " + TTCBianHao.ToString() + " and BigSmall=" + BigSmall.ToString() + " order by OutTime desc";
            return dbsql.GetDataSet(sql);
        }

        /// <summary>
        /// 卡号查车信息(对账需求)
        /// </summary>
        /// <param name="InDate">入场时间</param>
        /// <param name="OutDate">出场时间</param>
        /// <param name="CardNo">卡号</param>
        /// <param name="TTCBianHao">停车场编号</param>
        /// <param name="BigSmall">大小车道</param>
        /// <param name="SFJE">收费金额</param>
        /// <returns></returns>
        public DataSet GetOutCardNo2(DateTime InDate, DateTime OutDate, string CardNo, int TTCBianHao, int BigSmall,string SFJE)
        {
            // decimal.Parse throws before any query runs when SFJE is null or not a number.
            // Parsing also turns the amount into a bare unquoted number for the comparison.
            string sql = "select CardNO,InGateName,InOperator from Mycargooutrecord where InTime='" + InDate.ToString() + "' and OutTime = '" + OutDate.ToString() + "' and CardNO='" + SafeText(CardNo) + "' and CarparkNO= " + TTCBianHao.ToString() + " and BigSmall=" + BigSmall.ToString() + " and SFJE = " + decimal.Parse(SFJE).ToString() + " order by OutTime desc";
            return dbsql.GetDataSet(sql);
        }

        /// <summary>
        /// 卡号,时间查车信息
        /// </summary>
        /// <param name="outDate">查询时间</param>
        /// <param name="CardNo">卡号</param>
        /// <param name="TTCBianHao">停车场编号</param>
        /// <param name="BigSmall">大小车道</param>
        /// <returns></returns>
        public DataSet GetInCardNo(DateTime outDate, string CardNo, int TTCBianHao, int BigSmall)
        {
            // Same exact-InTime match as GetOutCardNo, but against the entry table, returning only
            // CardNO.
            string sql = "select CardNO from Mycarcomerecord where InTime='" + outDate.ToString() + "' and CardNO='" + SafeText(CardNo) + "' and CarparkNO= " + TTCBianHao.ToString() + " and BigSmall=" + BigSmall.ToString() + " order by InTime desc";
            return dbsql.GetDataSet(sql);
        }

        #endregion

        #region 更新出车信息表
        /// <summary>
        /// 更新出车信息表
        /// </summary>
        /// <param name="model"></param>
        /// <param name="CarparkNO"></param>
        /// <param name="BigSmall"></param>
        /// <returns>影响行数</returns>
        public int UpdateOut(OutNameModel model,int CarparkNO,int BigSmall)
        {
            // A null InPic is replaced on the caller's own model object, so the caller sees the
            // empty string afterwards.
            if (model.InPic == null)
                model.InPic = "";
            // The exit row is identified by card, lot, BigSmall and the exact InTime text. Its
            // entry-side fields (gate, operator card, operator, picture) are overwritten from the
            // model.
            string sql = "update Mycargooutrecord  set InGateName='" + SafeText(model.InGateName) + "', InOperatorCard='" + SafeText(model.InOperatorCard) + "',InOperator='" + SafeText(model.InOperator) + "',InPic='"+SafeText(model.InPic)+"' Where CardNO= '" + SafeText(model.CardNO) + "' and CarparkNO=" + CarparkNO.ToString() + " and BigSmall=" + BigSmall.ToString() + " And InTime='"+model.InTime.ToString()+"'";
            return dbsql.ExecuteSql(sql);
        }

        #endregion

        #region 更新进车信息表
        /// <summary>
        /// 更新进车信息表
        /// </summary>
        /// <param name="model"></param>
        /// <param name="CarparkNO"></param>
        /// <param name="BigSmall"></param>
        /// <returns></returns>
        public int UpdateIn(OutNameModel model,int CarparkNO,int BigSmall)
        {
            try
            {
                // Same row key as UpdateOut, applied to the entry table. InPic is not written
                // here.
                string sql = "update Mycarcomerecord  set InGateName='" + SafeText(model.InGateName) + "', InOperatorCard='" + SafeText(model.InOperatorCard) + "',InOperator='" + SafeText(model.InOperator) + "' Where CardNO= '" + SafeText(model.CardNO) + "' and CarparkNO=" + CarparkNO.ToString() + " and BigSmall=" + BigSmall.ToString() + " And InTime='" + model.InTime.ToString() + "'";
                return dbsql.ExecuteSql(sql);
            }
            catch
            {
                throw;
            }
        }
        #endregion

        #region 查清分机入口车辆截图
        /// <summary>
        /// 查清分机入口车辆截图
        /// </summary>
        /// <param name="CardNO">卡号</param>
        /// <param name="CarparkNO">停车场编号</param>
        /// <param name="BigSmall">大小车道</param>
        /// <returns></returns>
        public DataSet GetOUTpic(string CardNO, int CarparkNO, int BigSmall)
        {
            string sql = "select top 1 InPic,InOperator from Mycarcomerecord where CardNO='" + SafeText(CardNO) + "' and CarparkNO= " + CarparkNO.ToString() + " and BigSmall=" + BigSmall.ToString() + " order by InTime desc";
            return dbsql.GetDataSet(sql);
        }
        #endregion

        #region 刷月卡后更新余额

        public int UpdateBalance(string CardNO,decimal Money)
        {
            try
            {
                // Only rows whose SubSystem starts with 1 are updated. The decimal goes into the
                // SQL as bare ToString text, e.g. Balance=12.50.
                string strSql="update Myfaxingssue set Balance="+Money.ToString()+" where CardNO='"+SafeText(CardNO)+"' and left(SubSystem,1)='1'";
                return dbsql.ExecuteSql(strSql);
            }

            catch
            {
                throw;
            }
        }
        #endregion

        #region 更新卡类型，应收金额0

        public int UpdateFreeReason(string CardType, string Free,string CardNO,int CarparkNO,DateTime inTime,string File, DateTime outTime)
        {
            try
            {
                // Zeroes SFJE and records card type, reason and ZJPic file for one exit row
                // matched by exact InTime and OutTime on BigSmall 0. SFGate must not contain the
                // quoted text, OutGateName must be non-empty, and OutOperatorCard must differ from
                // the quoted literal.
                string strSql = "update Mycargooutrecord set CardType='"+SafeText(CardType)+"',SFJE=0, FreeReason='" + SafeText(Free) +"',ZJPic='"+SafeText(File)+"' where CardNO='" + SafeText(CardNO)
                    + "' and BigSmall=0 and CarparkNO=" + CarparkNO.ToString()
                    + " and InTime='" + inTime.ToString() + "' and OutTime='"+outTime.ToString()+"' and SFGate not like '%中央收费处%' and OutGateName <> '' and OutOperatorCard <> '000000'";
                return dbsql.ExecuteSql(strSql);
            }
            catch
            {
                
                throw;
            }
        }

        public int GiveUpFreeReason(string CardType, string Free, string CardNO, int CarparkNO, DateTime inTime,string File)
        {
            try
            {
                // Unlike UpdateFreeReason, SFJE is left unchanged and only InTime is matched, with
                // no OutTime, gate or operator filters. Every exit row of that card and lot with
                // that InTime on BigSmall 0 is changed.
                string strSql = "update Mycargooutrecord set CardType='" + SafeText(CardType) + "', FreeReason='" + SafeText(Free) + "',ZJPic='" + SafeText(File) + "' where CardNO='" + SafeText(CardNO)
                    + "' and BigSmall=0 and CarparkNO=" + CarparkNO.ToString()
                    + " and InTime='" + inTime.ToString() + "'";
                return dbsql.ExecuteSql(strSql);
            }
            catch
            {

                throw;
            }
        }
        #endregion

        #region 更新优惠券金额
        public int UpdateYSJE(decimal YSJE, string CardNO, int CarparkNO, DateTime inTime, DateTime outTime)
        {
            try
            {
                // Uses the same row filters as UpdateFreeReason, changing only YSJE, so rows
                // excluded there are excluded here too.
                string strSql = "update Mycargooutrecord set YSJE=" + YSJE.ToString() + " where CardNO='" + SafeText(CardNO)
                    + "' and BigSmall=0 and CarparkNO=" + CarparkNO.ToString() + " and InTime='" +
                    inTime.ToString() + "' and OutTime ='"+outTime.ToString()+"' and SFGate not like '%中央收费处%' and OutGateName <> '' and OutOperatorCard <> '000000'";
                return dbsql.ExecuteSql(strSql);
            }
            catch
            {
                throw;
            }
        }

        public int UpdateYSJEJiHaoDZ(decimal SFJE, decimal YSJE, string strOutGateName, string CardNO, int CarparkNO, DateTime inTime, DateTime outTime)
        {
            try
            {
                // Writes SFJE, YSJE and SFGate without the SFGate, OutGateName and OutOperatorCard
                // filters. It therefore also updates rows that UpdateYSJE would skip.
                string strSql = "update Mycargooutrecord set SFJE=" + SFJE.ToString() + ", YSJE=" + YSJE.ToString() + ",SFGate='" + SafeText(strOutGateName) + "' where CardNO='" + SafeText(CardNO)
                    + "' and BigSmall=0 and CarparkNO=" + CarparkNO.ToString() + " and InTime='" +
                    inTime.ToString() + "' and OutTime = '" + outTime.ToString() + "'";
                return dbsql.ExecuteSql(strSql);
            }
            catch
            {
                throw;
            }
        }
        #endregion

        #region 收费标准
        public DataTable GetSFStant(string CardType)
        {
            try
            {
                // Tariff rows for the card type come back ordered by Hours. Returning Tables[0]
                // assumes the DataSet holds at least one table.
                string strSql = "select * from MYCHECHANGNORMALSHOUFEI where CardType='"+SafeText(CardType)+"'order by Hours ";
                DataSet ds = dbsql.GetDataSet(strSql);
                return ds.Tables[0];
            }
            catch
            {
                
                throw;
            }
        }

        #endregion

        #region 入场预置
        public DataTable GetInYuZhi(string Where)
        {
            try
            {
                // Where is appended raw after a fixed " where ", so callers must supply a
                // non-empty, complete condition against the vMycarcomerecord view.
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select * from vMycarcomerecord");
                strSql.Append(" where " + Where);
                DataSet ds=dbsql.GetDataSet(strSql.ToString());
                return ds.Tables[0];
            }
            catch
            {
                
                throw;
            }
        }

        public void UpdateInYuZhi(string CardNo, string CardType, string CPH, DateTime InTime)
        {
            try
            {
                // The entry record's plate and CardType are updated first, then the issue row's
                // plate and CarCardType. These are two separate calls, so if the second throws,
                // the first has already been executed.
                string strSql = "update MYCARCOMERECORD set CPH='" + SafeText(CPH) + "',CardType='" + SafeText(CardType) + "' where CardNO='" + SafeText(CardNo) + "' and InTime='" + InTime.ToString() + "'";
                dbsql.ExecuteSql(strSql);
                string strSQL = "update MYFAXINGSSUE set CPH='" + SafeText(CPH) + "',CarCardType='" + SafeText(CardType) + "' where CardNO='" + SafeText(CardNo) + "'";
                dbsql.ExecuteSql(strSQL);

            }
            catch
            {
                throw;
            }
        }
        #endregion
    }
}
