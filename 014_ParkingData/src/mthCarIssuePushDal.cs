/*
 * Applies plate and person events pushed from outside to the parking tables through DbHelper: pass
 * cancellation, renewal or first issue, card sync, person upsert, machine and space assignment,
 * visitor vehicle upsert and delete, lookups, and resetting sync flags. Renewal and sync follow
 * the same path. They look up MYFAXINGSSUE by plate and either update the row or insert a new one,
 * using a card number from GetAutoCardNo and, when needed, a person numbered from
 * GetAutoUsernoPersonnel; they then retag any matching in-lot row in MYCARCOMERECORD with the card
 * type and number. Cancellation marks the pass with state 5, copies the holder into
 * MYCarCancelTable and turns the in-lot row into a TmpA vehicle whose card number comes from
 * GetAutoCPHCardNO. Each SQL step is its own DbHelper call, and this class opens no transaction
 * around them. The class keeps no state of its own; new numbers are derived from the current
 * maximum read at call time.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using ParkingSqlHelper;
using ParkingModel;

namespace ParkingData
{
    //车牌推送业务
    public class mthCarIssuePushDal
    {
        /// <summary>
        /// 创建字符串参数，空值按空字符串处理
        /// </summary>
        /// <param name="name">参数名</param>
        /// <param name="value">参数值</param>
        /// <returns></returns>
        private static SqlParameter CreateParam(string name, string value)
        {
            SqlParameter param = new SqlParameter(name, SqlDbType.VarChar);
            // A null argument becomes an empty string, so callers can pass missing values straight
            // through; every parameter built here is VarChar with no size set.
            param.Value = value ?? "";
            return param;
        }

        /// <summary>
        /// 月卡退卡更改场内车牌信息
        /// </summary>
        /// <param name="carNo"></param>
        /// <returns></returns>
        public bool mthCarFailPush(string carNo)
        {
            try
            {
                // State 5 is the value this method writes on cancellation, so this filter leaves
                // out passes that are already cancelled.
                string strSql = "select * from VMYFAXINGSSUE where CPH=@CPH and CardState<>5";
                int i = 0;
                // The view is read first so the cancellation record can copy the pass holder's
                // details. A plate with no uncancelled pass counts as success.
                DataTable tb = DbHelper.ExecuteDataset(CommandType.Text, strSql.ToString(), new SqlParameter[] { CreateParam("@CPH", carNo) }).Tables[0];
                if (tb.Rows.Count > 0)
                {
                    // Every uncancelled row for the plate is set to 5, not only the first one
                    // read. If the update changes no row, the method returns false.
                    strSql = "update MYFAXINGSSUE set CardState=5  where CPH=@CPH and CardState<>5";
                    i = DbHelper.ExecuteNonQuery(CommandType.Text, strSql.ToString(), new SqlParameter[] { CreateParam("@CPH", carNo) }, null);
                    if (i > 0)
                    {
                        //修改到退卡表中
                        StringBuilder strSqlCanecl = new StringBuilder();
                        strSqlCanecl.Append("insert into MYCarCancelTable(");
                        strSqlCanecl.Append("UserNO,CardNO,UserName,Sex,HomeAddress,DeptName,TelNumber,MobNumber,IssueUserCard,CPH,CarCardType,CarIssueDate,Balance,CarValidStartDate,CarValidEndDate,CancelCardNO,CancelTime,CancelUserName)");
                        strSqlCanecl.Append(" values (");
                        strSqlCanecl.Append("@UserNO,@CardNO,@UserName,@Sex,@HomeAddress,@DeptName,@TelNumber,@MobNumber,@IssueUserCard,@CPH,@CarCardType,@CarIssueDate,@Balance,@CarValidStartDate,@CarValidEndDate,@CancelCardNO,@CancelTime,@CancelUserName)");
                        // Fields 0 to 14 are copied from the first row the view returned; when a
                        // plate has several passes, only that row's details reach the cancel
                        // table.
                        SqlParameter[] Canecl = {
					new SqlParameter("@UserNO", SqlDbType.VarChar,50),
					new SqlParameter("@CardNO", SqlDbType.VarChar,50),
					new SqlParameter("@UserName", SqlDbType.VarChar,50),
					new SqlParameter("@Sex", SqlDbType.VarChar,50),
					new SqlParameter("@HomeAddress", SqlDbType.VarChar,100),
					new SqlParameter("@DeptName", SqlDbType.VarChar,100),
					new SqlParameter("@TelNumber", SqlDbType.VarChar,50),
					new SqlParameter("@MobNumber", SqlDbType.VarChar,50),
					new SqlParameter("@IssueUserCard", SqlDbType.VarChar,50),
					new SqlParameter("@CPH", SqlDbType.VarChar,50),
					new SqlParameter("@CarCardType", SqlDbType.VarChar,50),
					new SqlParameter("@CarIssueDate", SqlDbType.VarChar,50),
					new SqlParameter("@Balance", SqlDbType.Money,8),
					new SqlParameter("@CarValidStartDate", SqlDbType.DateTime),
					new SqlParameter("@CarValidEndDate", SqlDbType.DateTime),
					new SqlParameter("@CancelCardNO", SqlDbType.VarChar,50),
					new SqlParameter("@CancelTime", SqlDbType.DateTime),
					new SqlParameter("@CancelUserName", SqlDbType.VarChar,50)};
                        Canecl[0].Value = tb.Rows[0]["UserNO"].ToString();
                        Canecl[1].Value = tb.Rows[0]["CardNO"].ToString();
                        Canecl[2].Value = tb.Rows[0]["UserName"].ToString();
                        Canecl[3].Value = tb.Rows[0]["Sex"].ToString();
                        Canecl[4].Value = tb.Rows[0]["HomeAddress"].ToString();
                        Canecl[5].Value = tb.Rows[0]["DeptName"].ToString();
                        Canecl[6].Value = tb.Rows[0]["TelNumber"].ToString();
                        Canecl[7].Value = tb.Rows[0]["MobNumber"].ToString();
                        Canecl[8].Value = tb.Rows[0]["IssueUserCard"].ToString();
                        Canecl[9].Value = tb.Rows[0]["CPH"].ToString();
                        Canecl[10].Value = tb.Rows[0]["CarCardType"].ToString();
                        Canecl[11].Value = tb.Rows[0]["CarIssueDate"].ToString();
                        // Values are assigned as strings from ToString, so the Money and DateTime
                        // parameters are converted when the command runs. An empty view value here
                        // ends in the catch, and the method returns false.
                        Canecl[12].Value = tb.Rows[0]["Balance"].ToString();
                        Canecl[13].Value = tb.Rows[0]["CarValidStartDate"].ToString();
                        Canecl[14].Value = tb.Rows[0]["CarValidEndDate"].ToString();
                        // The cancel record uses a fixed cancel card number "000000", the current
                        // time formatted to whole seconds, and a fixed operator name.
                        Canecl[15].Value = "000000";
                        Canecl[16].Value = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                        Canecl[17].Value = "平台操作员";
                        // The insert's row count goes into i but is not tested, so the in-lot step
                        // below runs whether or not the cancel record was written.
                        i = DbHelper.ExecuteNonQuery(CommandType.Text, strSqlCanecl.ToString(), Canecl, null);
                        //退卡的车将场内车牌卡类更改为临时车卡类，并更换卡号--存在场内车
                        strSqlCanecl = new StringBuilder();
                        // MYCARCOMERECORD holds vehicles currently in the lot. A plate with no row
                        // there skips straight to returning true.
                        strSqlCanecl.Append(" select CardNO,CardType from MYCARCOMERECORD  where CPH=@CPH");
                        SqlParameter[] parameters2 = {
					 new SqlParameter("@CPH", SqlDbType.VarChar,20) };
                        parameters2[0].Value = carNo;
                        DataTable tbCar = DbHelper.ExecuteDataset(CommandType.Text, strSqlCanecl.ToString(), parameters2).Tables[0];
                        if (tbCar.Rows.Count > 0)
                        {
                            // Random.Next(1, 127) yields 1 to 126, which GetAutoCPHCardNO places
                            // in the last bits of a card number built from the current time.
                            Random rm = new Random();
                            string strNewCardNO = GetAutoCPHCardNO(rm.Next(1, 127));
                            strSqlCanecl.Clear();
                            // Matching on both the plate and the card number just read limits the
                            // update to that in-lot row. InTime is reset to now and the type
                            // becomes TmpA.
                            strSqlCanecl.Append("Update MYCARCOMERECORD set CardNO=@CardNOnew,InTime=@InTime,CardType=@CardType,FreeReason=@FreeReason where CPH=@CPH and CardNO = @CardNO");
                            SqlParameter[] paramterTmp = { 
					              new SqlParameter("@CardNOnew", SqlDbType.VarChar,20),
					              new SqlParameter("@InTime", SqlDbType.DateTime),
					              new SqlParameter("@CardType", SqlDbType.VarChar,20),
					              new SqlParameter("@FreeReason", SqlDbType.VarChar,100),
					              new SqlParameter("@CPH", SqlDbType.VarChar,20),
					              new SqlParameter("@CardNO", SqlDbType.VarChar,20)};
                            paramterTmp[0].Value = strNewCardNO;
                            // Formatting to seconds and parsing back drops the sub-second part of
                            // the current time.
                            paramterTmp[1].Value = System.Convert.ToDateTime(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                            paramterTmp[2].Value = "TmpA";
                            paramterTmp[3].Value = "退卡切换为临时车";
                            paramterTmp[4].Value = carNo;
                            // Column 0 of the selected row is CardNO, the old card number that the
                            // WHERE clause must match.
                            paramterTmp[5].Value = tbCar.Rows[0][0].ToString();
                            i = DbHelper.ExecuteNonQuery(CommandType.Text, strSqlCanecl.ToString(), paramterTmp, null);
                            if (i > 0)
                            {
                                // The change is logged only when the update touched a row; a zero
                                // count is silent.
                                Log.WorkLog("修改场内车牌" + carNo + "成功,将卡类" + tbCar.Rows[0]["CardType"].ToString() + "更改为TmpA,将卡号" + tbCar.Rows[0][0].ToString() + "改为" + strNewCardNO, "Work_");
                            }
                        }
                        // True is returned once the pass state changed, whether or not an in-lot
                        // row existed or was updated.
                        return true;
                    }
                    return false;
                }
                //不存在，直接返回
                return true;
            }
            catch(Exception ex)
            {
                // Any exception, including a failed conversion of the copied values, is logged and
                // reported as false rather than thrown.
                LogManagement.WriteToFile("mthCarFailPush方法执行异常", LogLevel.Error, ex);
                return false;
            }


        }
         /// <summary>
        /// 个人下发
        /// </summary>
        /// <param name="userNo">人员编号</param>
        /// <param name="userName">姓名</param>
        /// <param name="sex">性别</param>
       /// <param name="homeAddress">地址</param>
     /// <param name="mobNumber">手机号</param>
        /// <param name="carSpalcesNum">月租车占位数</param>
        /// <returns></returns>
               public bool personPush(string userNo,string userName,string sex,string homeAddress,string mobNumber,string carSpalcesNum)
               {
                   string strSql = "";
                   // The existence check chooses between update and insert. A null userNo is
                   // looked up, and later stored, as an empty string.
                   DataTable Tb = GetPersontb(userNo);
                   if(Tb.Rows.Count>0)
                   {
                    // The ZipCode column receives carSpalcesNum. UserNO is the key and the update
                    // never changes it.
                    strSql = "update MYJIBENZILIAO set UserName=@UserName,Sex=@Sex,HomeAddress=@HomeAddress,MobNumber=@MobNumber,ZipCode=@ZipCode where UserNO=@UserNO";
                   }else
                   {
                    strSql="insert into MYJIBENZILIAO(UserNO, UserName,Sex,HomeAddress,MobNumber,ZipCode)values(@UserNO,@UserName,@Sex,@HomeAddress,@MobNumber,@ZipCode)";
                   }
                    SqlParameter[] personParams = {
                        CreateParam("@UserNO", userNo),
                        CreateParam("@UserName", userName),
                        CreateParam("@Sex", sex),
                        CreateParam("@HomeAddress", homeAddress),
                        CreateParam("@MobNumber", mobNumber),
                        CreateParam("@ZipCode", carSpalcesNum)};
                    // There is no try/catch here, so a database exception reaches the caller. A
                    // zero row count returns false.
                    int i = DbHelper.ExecuteNonQuery(CommandType.Text, strSql.ToString(), personParams, null);
                    if (i > 0)
                   {
                       return true;
                   }
                   else
                   {
                       return false;
                   }
               }

                //更改设置机号，增加车位
                public bool UpdateSetMachineNo(string sMachineNo,string sUserNo,string sParkNo)
                {
                    // Only the presence of an ID matters here; the ID itself is not used further.
                    string strSql = "SELECT ID FROM [MYFAXINGSSUE] WHERE UserNO=@UserNO";
                    DataTable tbId = DbHelper.ExecuteDataset(CommandType.Text, strSql, new SqlParameter[] { CreateParam("@UserNO", sUserNo) }).Tables[0];
                    string id = tbId.Rows.Count > 0 ? System.Convert.ToString(tbId.Rows[0][0]) : "";
                    if (string.IsNullOrEmpty(id))
                    {
                        return false;
                    }
                    // Sets machine and space on every MYFAXINGSSUE row of that user, not only the
                    // row whose ID was read. The result is true when at least one row changed.
                    strSql = "UPDATE[MYFAXINGSSUE] SET CarValidMachine = @CarValidMachine, CarPlace = @CarPlace WHERE UserNO=@UserNO";
                    SqlParameter[] machineParams = {
                        CreateParam("@CarValidMachine", sMachineNo),
                        CreateParam("@CarPlace", sParkNo),
                        CreateParam("@UserNO", sUserNo)};
                    return DbHelper.ExecuteNonQuery(CommandType.Text, strSql, machineParams, null)>0;

                }


        /// <summary>
        /// 月卡续费推送
        /// </summary>
        /// <param name="carNo">车牌</param>
        /// <param name="beginTime">开始时间</param>
        /// <param name="endTime">结束时间</param>
        /// <param name="chargeTime">续费时间</param>
        /// <param name="chargeMoney">续费金额</param>
        /// <param name="_userNo">操作员人员编号</param>
        /// <returns></returns>
        public bool mthCarChargePush(string carNo, string beginTime, string endTime, string chargeTime, string chargeMoney,string _userNo)
        {
            try
            {
                // Both values stay empty on the issue path. An empty strLastEndDate becomes
                // today's date in the ICMoney record.
                string strCardNO = "";
                string strLastEndDate = "";
                string strSql = "select CardNO,CarValidEndDate from MYFAXINGSSUE where CPH=@CPH";
                int i = 0;
                // The lookup has no CardState filter, so a plate whose only pass is cancelled
                // still takes the renewal branch and returns false there.
                DataTable tb = DbHelper.ExecuteDataset(CommandType.Text, strSql.ToString(), new SqlParameter[] { CreateParam("@CPH", carNo) }).Tables[0];
               //如果存在，续费
                if (tb.Rows.Count > 0)
                {
                    strLastEndDate = tb.Rows[0]["CarValidEndDate"].ToString();
                    // Renewal applies only while CardState is 0. Otherwise the update changes no
                    // rows and the method returns false.
                    strSql = "update MYFAXINGSSUE set  CarValidStartDate=@CarValidStartDate,CarValidEndDate=@CarValidEndDate,CardState=0,IssueUserCard='000000'";
                    strSql = strSql + " where CPH=@CPH and CardState=0";
                        // The card number of the first matching row is carried on to the in-lot
                        // update and the ICMoney record.
                        strCardNO = tb.Rows[0][0].ToString();
                         //修改MYFAXINGSSUE表
                         SqlParameter[] chargeParams = {
                             CreateParam("@CarValidStartDate", beginTime),
                             CreateParam("@CarValidEndDate", endTime),
                             CreateParam("@CPH", carNo)};
                         i = DbHelper.ExecuteNonQuery(CommandType.Text, strSql.ToString(), chargeParams, null);
                         if (i == 0)
                         {
                             return false;
                         }

                }
                //不存在，直接下发，修改本地头，插入MYFAXINGSSUE
                else
                {
                    string userNo = "";//随机的userno
                    string userName = "互联网用户";
                    // _userNo must not be null, because its Length is read. A null ends in the
                    // catch and is rethrown.
                    if (_userNo.Length > 0)
                    {
                        string sqlu = "select * from MYJIBENZILIAO where UserNO=@UserNO";
                        DataTable user = DbHelper.GetTable(sqlu, new List<SqlParameter> { CreateParam("@UserNO", _userNo) });
                        // A known operator number is reused as the card holder. When it is
                        // unknown, a new person is created under a generated number, not under
                        // _userNo.
                        if (user != null && user.Rows.Count>0)
                        {
                            userNo = user.Rows[0]["UserNO"].ToString();
                            userName = user.Rows[0]["UserName"].ToString();
                        }
                        else
                        {
                            //自动生成同步的人员
                            string userm = "互联网用户";
                            DataTable dtMaxUserNo = GetAutoUsernoPersonnel();
                            if (dtMaxUserNo.Rows.Count > 0)
                            {
                                // For example, the highest existing A-number "A00042" yields
                                // "00042", parsed as 42, so the new number is "A00043".
                                int iMaxUserNo = Convert.ToInt32(dtMaxUserNo.Rows[0][0].ToString());
                                userNo = "A" + (iMaxUserNo + 1).ToString().PadLeft(5, '0');
                            }
                            else
                            {
                                userNo = "A00001";
                            }
                            // The person row is written before the pass that refers to it, with a
                            // fixed name and department and the plate.
                            strSql = " insert into MYJIBENZILIAO (UserNO,UserName,DeptName,CPH)values(@UserNO,@UserName,'互联网',@CPH)";
                            DbHelper.ExecuteNonQuery(CommandType.Text, strSql.ToString(), new SqlParameter[] { CreateParam("@UserNO", userNo), CreateParam("@UserName", userm), CreateParam("@CPH", carNo) }, null);
                        }
                            
                    }
                    else 
                    {
                        //自动生成同步的人员
                        string userm = "互联网用户";
                        DataTable dtMaxUserNo = GetAutoUsernoPersonnel();
                        if (dtMaxUserNo.Rows.Count > 0)
                        {
                            int iMaxUserNo = Convert.ToInt32(dtMaxUserNo.Rows[0][0].ToString());
                            userNo = "A" + (iMaxUserNo + 1).ToString().PadLeft(5, '0');
                        }
                        else
                        {
                            userNo = "A00001";
                        }
                        strSql = " insert into MYJIBENZILIAO (UserNO,UserName,DeptName,CPH)values(@UserNO,@UserName,'互联网',@CPH)";
                        DbHelper.ExecuteNonQuery(CommandType.Text, strSql.ToString(), new SqlParameter[] { CreateParam("@UserNO", userNo), CreateParam("@UserName", userm), CreateParam("@CPH", carNo) }, null);
                    }
                   DataTable dtMaxCardNo = GetAutoCardNo();
                   //自动创建卡号
                   if (dtMaxCardNo.Rows.Count > 0)
                   {
                       // GetAutoCardNo returns the six digits after "88". For "88000123" that is
                       // 123, so the new card number is "88000124".
                       int iNum = Convert.ToInt32(dtMaxCardNo.Rows[0][0].ToString());
                       strCardNO = "88" + (iNum + 1).ToString().PadLeft(6, '0');

                   }
                   else
                   {
                       strCardNO = "88000001";
                   }
                   // A new pass is always issued as CarCardType MthA in state 0, with the server's
                   // current date as issue date and fixed machine and zone values.
                   strSql = "insert into MYFAXINGSSUE(CardNO,UserNO,CardState,SubSystem,CarCardType,CarIssueDate,CarIssueUserCard,CarValidStartDate,CarValidEndDate,CPH,CarValidMachine,CarValidZone,MJCardType,IssueUserCard) values( @CardNO,@UserNO,'0','10000','MthA',getdate(),'000000',@CarValidStartDate,@CarValidEndDate,@CPH,'00000003FFFFFFFFFFFFFFFFFFFFFFFF','0000000001000000','2','000000')";
                   SqlParameter[] issueParams = {
                       CreateParam("@CardNO", strCardNO),
                       CreateParam("@UserNO", userNo),
                       CreateParam("@CarValidStartDate", beginTime),
                       CreateParam("@CarValidEndDate", endTime),
                       CreateParam("@CPH", carNo)};
                        //插入MYFAXINGSSUE表
                      i = DbHelper.ExecuteNonQuery(CommandType.Text, strSql.ToString(), issueParams, null);
                }
                    // Runs after either branch, so an in-lot vehicle with this plate is switched
                    // to MthA with the renewed or newly issued card number.
                    StringBuilder strSqlTemp = new StringBuilder();
                    strSqlTemp.Append(" select CardNO,CardType from MYCARCOMERECORD  where CPH=@CPH");
                    SqlParameter[] parameters = {
					new SqlParameter("@CPH", SqlDbType.VarChar) };
                    parameters[0].Value = carNo;
                    DataTable tbCarByTemp = DbHelper.ExecuteDataset(CommandType.Text, strSqlTemp.ToString(), parameters).Tables[0];
                    if (tbCarByTemp.Rows.Count > 0)
                    {
                        strSqlTemp.Clear();
                        // Every in-lot row with the plate is updated, while the log below shows
                        // only the first row's old type and card number.
                        strSqlTemp.Append("update MYCARCOMERECORD set CardType=@CardType,CardNO=@CardNO where CPH=@CPH");
                        SqlParameter[] paramterTmp = { 
					              new SqlParameter("@CardType", SqlDbType.VarChar,20),
					              new SqlParameter("@CardNO", SqlDbType.VarChar,30),
					              new SqlParameter("@CPH", SqlDbType.VarChar,20)};
                        paramterTmp[0].Value = "MthA";
                        paramterTmp[1].Value = strCardNO;
                        paramterTmp[2].Value = carNo;
                        int iTemp = DbHelper.ExecuteNonQuery(CommandType.Text, strSqlTemp.ToString(), paramterTmp, null);
                        if (iTemp > 0)
                        {
                            Log.WorkLog("修改场内车牌" + carNo + "成功,将卡类" + tbCarByTemp.Rows[0]["CardType"].ToString() + "更改为:MthA,将卡号："+tbCarByTemp.Rows[0]["CardNO"].ToString() +"更改为:"+strCardNO, "Work_");
                        }
                    }
                //插入ICMoney续费记录表
                ParkingModel.ICMoneyModel icdoneyMp = new ParkingModel.ICMoneyModel()
                {
                    CardNO = strCardNO,
                    OptDate = Convert.ToDateTime(chargeTime),
                    OperatorCardNO = _userNo,
                    SFJE = Convert.ToDecimal(chargeMoney),
                    OptType = "J",
                    NewStartDate = Convert.ToDateTime(beginTime == "" ? DateTime.Now.ToString("yyyy-MM-dd") : beginTime),
                    NewEndDate = Convert.ToDateTime(endTime == "" ? DateTime.Now.ToString("yyyy-MM-dd") : endTime),
                    LastEndDate = Convert.ToDateTime(strLastEndDate == "" ? DateTime.Now.ToString("yyyy-MM-dd") : strLastEndDate)
                };
                // The record uses OptType "J". chargeTime and chargeMoney must parse as a date and
                // a decimal, and empty begin, end or last-end dates are replaced by today's date.
                // A parse failure goes to the catch, and the insert's return value is not used.
                ICMoneyModelAdd(icdoneyMp);
                return true;
            }
            catch (Exception ex)
            {
                // Exceptions are passed on to the caller here, unlike mthCarFailPush and
                // syncCarInfoYun, which log them and return false.
                throw ex;
            }
        }
         /// <summary>
        /// 插入月卡续费数据
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public int ICMoneyModelAdd(ParkingModel.ICMoneyModel model)
        {
            // Writes one renewal record into MYICMONEY from the model's fields.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into MYICMONEY(");
            strSql.Append("CardNO,OptDate,SFJE,OperatorCardNO,OptType,NewStartDate,NewEndDate,LastEndDate)");
            strSql.Append(" values (");
            strSql.Append("@CardNO,@OptDate,@SFJE,@OperatorCardNO,@OptType,@NewStartDate,@NewEndDate,@LastEndDate)");
            // The batch also selects @@IDENTITY, but the method returns the
            // DbHelper.ExecuteNonQuery result and does not read that value.
            strSql.Append(";select @@IDENTITY");
            SqlParameter[] parameters = {
					new SqlParameter("@CardNO", SqlDbType.VarChar,30),
					new SqlParameter("@OptDate", SqlDbType.DateTime),
					new SqlParameter("@SFJE", SqlDbType.Money,8),
					new SqlParameter("@OperatorCardNO", SqlDbType.VarChar,30),
					new SqlParameter("@OptType", SqlDbType.VarChar,50),
					new SqlParameter("@NewStartDate", SqlDbType.DateTime),
					new SqlParameter("@NewEndDate", SqlDbType.DateTime),
					new SqlParameter("@LastEndDate", SqlDbType.DateTime)
                                          };
            // Indexes 0 to 7 must stay in the same order as the parameter array above.
            parameters[0].Value = model.CardNO;
            parameters[1].Value = model.OptDate;
            parameters[2].Value = model.SFJE;
            parameters[3].Value = model.OperatorCardNO;
            parameters[4].Value = model.OptType;
            parameters[5].Value = model.NewStartDate;
            parameters[6].Value = model.NewEndDate;
            parameters[7].Value = model.LastEndDate;
            return DbHelper.ExecuteNonQuery(CommandType.Text, strSql.ToString(), parameters, null);
        }
        /// <summary>
        /// 同步车辆情况到本地 月卡 类型检测
        /// </summary>
        /// <param name="carNo"></param>
        /// <param name="beginTime"></param>
        /// <param name="endTime"></param>
        /// <returns></returns>
        public bool syncCarInfoYun(string carNo, string beginTime, string endTime, string userNo, string carType, string iusseTime, string Remarks)
        {
            try
            {
                string strCardNO = "";
                // Only a pass in state 0 counts as existing. A plate whose passes are all
                // cancelled gets a new row with a new card number.
                string strSql = "select CardNO from MYFAXINGSSUE where CPH=@CPH and CardState=0";

                int i = 0;
                DataTable tb = DbHelper.ExecuteDataset(CommandType.Text, strSql.ToString(), new SqlParameter[] { CreateParam("@CPH", carNo) }).Tables[0];
                //存在车卡信息
                if (tb.Rows.Count > 0)
                {

                    strCardNO = tb.Rows[0][0].ToString();
                    // Overwrites type, validity, memo, owner and issue date of every active pass
                    // with that plate. The card number kept for later steps is that of the first
                    // row read.
                    strSql = "update MYFAXINGSSUE set CarCardType=@CarCardType, CarValidStartDate=@CarValidStartDate,CarValidEndDate=@CarValidEndDate,CarMemo=@CarMemo,userNo=@UserNO,CarIssueDate=@CarIssueDate,IssueUserCard='000000'";
                    strSql = strSql + " where CPH=@CPH and CardState=0";
                    SqlParameter[] syncParams = {
                        CreateParam("@CarCardType", carType),
                        CreateParam("@CarValidStartDate", beginTime),
                        CreateParam("@CarValidEndDate", endTime),
                        CreateParam("@CarMemo", Remarks),
                        CreateParam("@UserNO", userNo),
                        CreateParam("@CarIssueDate", iusseTime),
                        CreateParam("@CPH", carNo)};
                    i = DbHelper.ExecuteNonQuery(CommandType.Text, strSql.ToString(), syncParams, null);
                }
                else//不存在车卡信息 ：：则进入下发车卡信息，修改车卡类型
                {
                    //自动生成卡NO
                    DataTable dtMaxCardNo = GetAutoCardNo();
                    // Same numbering as in mthCarChargePush: "88" plus the largest six-digit
                    // suffix plus one, or "88000001" when no such card exists.
                    if (dtMaxCardNo.Rows.Count > 0)
                    {
                        int iNum = Convert.ToInt32(dtMaxCardNo.Rows[0][0].ToString());
                        strCardNO = "88" + (iNum + 1).ToString().PadLeft(6, '0');

                    }
                    else
                    {
                        strCardNO = "88000001";
                    }
                    //自动生成userno
                    DataTable dtMaxUserNo = GetAutoUsernoPersonnel();
                    // A person is inserted only if no row has this user number. An empty or null
                    // userNo first gets a generated A-number, while a non-empty unknown number is
                    // inserted as given.
                    DataTable dtPerson = GetPersontb(userNo);
                    if (dtPerson.Rows.Count <1)
                    {
                        if (string.IsNullOrEmpty(userNo))
                        {
                            if (dtMaxUserNo.Rows.Count > 0)
                            {
                                int iMaxUserNo = Convert.ToInt32(dtMaxUserNo.Rows[0][0].ToString());
                                userNo = "A" + (iMaxUserNo + 1).ToString().PadLeft(5, '0');
                            }
                            else
                            {
                                userNo = "A00001";
                            }
                        }
                        strSql = " insert into MYJIBENZILIAO (UserNO,UserName,DeptName,CPH)values(@UserNO,@UserName,'互联网',@CPH)";
                        // UserName is set to the user number itself.
                        DbHelper.ExecuteNonQuery(CommandType.Text, strSql.ToString(), new SqlParameter[] { CreateParam("@UserNO", userNo), CreateParam("@UserName", userNo), CreateParam("@CPH", carNo) }, null);
                    }
                   //插入卡信息 
                        strSql = "insert into MYFAXINGSSUE(CardNO,UserNO,CardState,SubSystem,CarCardType,CarIssueDate,CarIssueUserCard,CarValidStartDate,CarValidEndDate,CPH,CarValidMachine,CarValidZone,MJCardType,CarMemo,IssueUserCard) values( @CardNO,@UserNO,'0','10000',@CarCardType,@CarIssueDate,'000000',@CarValidStartDate,@CarValidEndDate,@CPH,'00000003FFFFFFFFFFFFFFFFFFFFFFFF','0000000001000000','2',@CarMemo,'000000')";
                        // Unlike mthCarChargePush, the card type, issue date and memo come from
                        // the caller.
                        SqlParameter[] issueParams = {
                            CreateParam("@CardNO", strCardNO),
                            CreateParam("@UserNO", userNo),
                            CreateParam("@CarCardType", carType),
                            CreateParam("@CarIssueDate", iusseTime),
                            CreateParam("@CarValidStartDate", beginTime),
                            CreateParam("@CarValidEndDate", endTime),
                            CreateParam("@CPH", carNo),
                            CreateParam("@CarMemo", Remarks)};
                      // This count decides the step below: only a positive result updates the
                      // in-lot row and returns true.
                      i = DbHelper.ExecuteNonQuery(CommandType.Text, strSql.ToString(), issueParams, null);
                    
                    
                }
                //修改场内车信息
                if (i > 0)
                {
                    // The in-lot vehicle takes the synced card type, which need not be MthA, and
                    // the card number found or issued above.
                    StringBuilder strSqlTemp = new StringBuilder();
                    strSqlTemp.Append(" select CardNO,CardType from MYCARCOMERECORD  where CPH=@CPH");

                    SqlParameter[] parameters = {
					new SqlParameter("@CPH", SqlDbType.VarChar,20) };
                    parameters[0].Value = carNo;
                    DataTable tbCarByTemp = DbHelper.ExecuteDataset(CommandType.Text, strSqlTemp.ToString(), parameters).Tables[0];
                    if (tbCarByTemp.Rows.Count > 0)
                    {
                        strSqlTemp.Clear();
                        strSqlTemp.Append("update MYCARCOMERECORD set CardType=@CardType,CardNO=@CardNO where CPH=@CPH");
                        SqlParameter[] paramterTmp = { 
					              new SqlParameter("@CardType", SqlDbType.VarChar,20),
					              new SqlParameter("@CardNO", SqlDbType.VarChar,30),
					              new SqlParameter("@CPH", SqlDbType.VarChar,20)};
                        paramterTmp[0].Value = carType;
                        paramterTmp[1].Value = strCardNO;
                        paramterTmp[2].Value = carNo;
                        int iTemp = DbHelper.ExecuteNonQuery(CommandType.Text, strSqlTemp.ToString(), paramterTmp, null);
                        if (iTemp > 0)
                        {
                            Log.WorkLog("修改场内车牌" + carNo + "成功,将卡类" + tbCarByTemp.Rows[0]["CardType"].ToString() + "更改为:"+carType +",将卡号："+tbCarByTemp.Rows[0]["CardNO"].ToString() +"更改为:"+strCardNO, "Work_");
                        }
                    }
                   
                    
                    // True means the pass update or insert changed a row, whatever happened to the
                    // in-lot row.
                    return true;
                }
                else
                {
                    return false;
                }
            }
             catch (Exception ex)
            {
                 // Errors are logged and reported as false.
                 LogManagement.WriteToFile("syncCarInfoYun方法执行异常", LogLevel.Error, ex);
                return false;
            }
            
        }
       /// <summary>
        /// 临时车辆单个新增或更新
       /// </summary>
       /// <param name="carNo"></param>
       /// <param name="beginTime"></param>
       /// <param name="endTime"></param>
       /// <param name="modifyTime"></param>
       /// <param name="BusinessName"></param>
       /// <returns></returns>
        public int AddVisitorVehicle(string carNo, string beginTime, string endTime, string modifyTime, string BusinessName)
        {
            // Works as an upsert keyed on carNo: an existing row is updated, otherwise one is
            // inserted. Either way the method returns the DbHelper row count.
            string strSql = "select * from zh_VisitorVehicle where carNo=@carNo";
            DataTable dt =  DbHelper.ExecuteDataset(CommandType.Text, strSql, new SqlParameter[] { CreateParam("@carNo", carNo) }).Tables[0];
            // The update covers every row with that plate.
            if (dt != null && dt.Rows.Count>0)
            {
                strSql = "update zh_VisitorVehicle set beginTime=@beginTime,endTime=@endTime,BusinessName=@BusinessName,modifyTime=@modifyTime where carNo=@carNo";
                SqlParameter[] updateParams = {
                    CreateParam("@beginTime", beginTime),
                    CreateParam("@endTime", endTime),
                    CreateParam("@BusinessName", BusinessName),
                    CreateParam("@modifyTime", modifyTime),
                    CreateParam("@carNo", carNo)};
                return DbHelper.ExecuteNonQuery(CommandType.Text, strSql, updateParams, null);
            }
            else
            {
                StringBuilder strSqlTemp = new StringBuilder();
                strSqlTemp.Append("insert into zh_VisitorVehicle(");
                strSqlTemp.Append("carNo,beginTime,endTime,modifyTime,BusinessName)");
                strSqlTemp.Append(" values (");
                strSqlTemp.Append("@carNo,@beginTime,@endTime,@modifyTime,@BusinessName)");
                // As in ICMoneyModelAdd, the identity select is not read. All three time values
                // are stored as strings through VarChar parameters.
                strSqlTemp.Append(";select @@IDENTITY");
                SqlParameter[] parameters = {
					new SqlParameter("@carNo", SqlDbType.VarChar,50),
					new SqlParameter("@beginTime", SqlDbType.VarChar),
					new SqlParameter("@endTime", SqlDbType.VarChar),
					new SqlParameter("@modifyTime", SqlDbType.VarChar),
                    new SqlParameter("@BusinessName", SqlDbType.VarChar,100)
                    
                                          };

                parameters[0].Value = carNo;
                parameters[1].Value = beginTime;
                parameters[2].Value = endTime;
                parameters[3].Value = modifyTime;
                parameters[4].Value = BusinessName;
                return DbHelper.ExecuteNonQuery(CommandType.Text, strSqlTemp.ToString(), parameters, null);
            }
        }
        /// <summary>
        /// 删除临时车辆
        /// </summary>
        /// <param name="carNo"></param>
        /// <param name="beginTime"></param>
        /// <param name="endTime"></param>
        /// <param name="modifyTime"></param>
        /// <returns></returns>
        public int DelVisitorVehicle(string carNo, string beginTime, string endTime, string modifyTime)
        {

            // Deletes every visitor row with the plate and returns the count, which is 0 when
            // there is none.
            string strSql = "delete from zh_VisitorVehicle where carNo=@carNo";
            return DbHelper.ExecuteNonQuery(CommandType.Text, strSql, new SqlParameter[] { CreateParam("@carNo", carNo) }, null);
        }
        /// <summary>
        /// 获取自动新建月卡最大卡号
        /// </summary>
        /// <returns></returns>
        public DataTable GetAutoCardNo()
        {
            // Considers only 8-character card numbers that start with "88" and orders them
            // numerically. It returns characters 3 to 8 of the largest one; an empty table makes
            // callers fall back to "88000001".
            string strSql = "select  top 1   substring(CardNO,3,6) as CardNo from MYFAXINGSSUE where len(CardNO)=8 and substring(CardNO,1,2)='88'  order by cast(CardNo as int) desc";
            DataTable TempTb = DbHelper.ExecuteDataset(CommandType.Text, strSql.ToString()).Tables[0];
            return TempTb;
        }
        /// <summary>
        /// 根据人员编号获取人员
        /// </summary>
        /// <param name="userno"></param>
        /// <returns></returns>
        public DataTable GetPersontb(string userno)
        {
            // Returns the matching UserNO rows; the table is empty when the person is unknown.
            string strSql = "   select UserNO from MYJIBENZILIAO where UserNO=@UserNO";
            DataTable TempTb = DbHelper.ExecuteDataset(CommandType.Text, strSql.ToString(), new SqlParameter[] { CreateParam("@UserNO", userno) }).Tables[0];
            return TempTb;
        }		
        /// <summary>
        /// 获取自动新建月卡用户最大用户编号
        /// </summary>
        /// <returns></returns>
        public DataTable GetAutoUsernoPersonnel()
        {
            // Considers 6-character numbers that start with "A". With five fixed-width digits,
            // text order matches numeric order, so the top row holds the largest suffix.
            string strSql = "select top 1 substring(UserNO,2,5) as UserNo from MYJIBENZILIAO where len(UserNO)=6 and substring(UserNO,1,1)='A'  order by  UserNo desc";
            DataTable TempTb = DbHelper.ExecuteDataset(CommandType.Text, strSql.ToString()).Tables[0];
            return TempTb;
        }
        #region 生成新卡号

        /// <summary>
        /// 根据集号生成卡号
        /// </summary>
        /// <param name="iJiHao"></param>
        /// <returns></returns>
        public string GetAutoCPHCardNO(int iJiHao)
        {
            //根据开的情况进行分配

            string strCPH = "";//车牌部分
            // All parts are read from one DateTime value, so they describe a single instant.
            DateTime beginExpDate = System.DateTime.Now;

            // Month and day are written in binary padded to 4 and 5 bits, hour to 5 bits, and
            // minute and second to 6 bits each.
            string strCPH_Month = Convert.ToString(beginExpDate.Month, 2);
            strCPH_Month = strCPH_Month.PadLeft(4, '0');
            string strCPH_Day = Convert.ToString(beginExpDate.Day, 2);
            strCPH_Day = strCPH_Day.PadLeft(5, '0');
            string strCPH_Hour = Convert.ToString(beginExpDate.Hour, 2);
            strCPH_Hour = strCPH_Hour.PadLeft(5, '0');
            string strCPH_Min = Convert.ToString(beginExpDate.Minute, 2);
            strCPH_Min = strCPH_Min.PadLeft(6, '0');
            string strCPH_Sec = Convert.ToString(beginExpDate.Second, 2);
            strCPH_Sec = strCPH_Sec.PadLeft(6, '0');
            // Values above 63 (0x3f) are reduced by 62. For the 1 to 126 range that mthCarFailPush
            // passes, this maps 64 to 126 onto 2 to 64.
            if (iJiHao > 0x3f)
            {
                iJiHao -= 62;
            }
            string strJiHao = Convert.ToString(iJiHao, 2);
            strJiHao = strJiHao.PadLeft(6, '0');
            // The padded parts add up to 4+5+5+6+6+6 = 32 bits.
            strCPH = strCPH_Month + strCPH_Day + strCPH_Hour + strCPH_Min + strCPH_Sec + strJiHao;

            string strOutBuff = "";
            // Each group of four bits becomes one hex digit. For example, month 3, day 5, hour 14,
            // minute 7, second 9 and machine 10 give 0011 00101 01110 000111 001001 001010.
            // Regrouped as 0011 0010 1011 1000 0111 0010 0100 1010, that is "32B8724A".
            for (int i = 0; i < strCPH.Length / 4; i++)
            {
                strOutBuff = strOutBuff + string.Format("{0:x}", Convert.ToInt32(strCPH.Substring(4 * i, 4), 2));
            }
            // Upper-casing makes the card number use A to F.
            strOutBuff = strOutBuff.ToUpper();
            strCPH = strOutBuff;
            return strCPH;
        }
        #endregion
          /// <summary>
        /// 根据卡号获取车辆基本信息
        /// </summary>
        /// <param name="CardNO"></param>
        /// <returns></returns>
        public DataTable GetCardIssueByCardNO(string CardNO)
        {
            try
            {

               // Returns at most one row from the view, leaving out cancelled (state 5) passes.
               // The table is empty when nothing matches.
               string strSql = "Select top 1 * from vMyfaxingssue Where CardNO=@CardNO  and CardState != 5";
               
                DataTable TempTb = DbHelper.ExecuteDataset(CommandType.Text, strSql, new SqlParameter[] { CreateParam("@CardNO", CardNO) }).Tables[0];
                return TempTb;
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }
        /// <summary>
        /// 根据车牌获取车辆基本信息
        /// </summary>
        /// <param name="CPH"></param>
        /// <returns></returns>
        public DataTable GetCardIssueByCPH(string CPH)
        {
            try
            {
                // Same lookup as GetCardIssueByCardNO, keyed on the plate instead of the card
                // number.
                string strSql = "Select top 1 * from vMyfaxingssue Where CPH=@CPH  and CardState != 5";

                DataTable TempTb = DbHelper.ExecuteDataset(CommandType.Text, strSql, new SqlParameter[] { CreateParam("@CPH", CPH) }).Tables[0];
                return TempTb;
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }
        /// <summary>
        /// 月卡退卡
        /// </summary>
        /// <returns></returns>
        public int UpdateMthCarFlag()
        {
            try
            {
                // There is no WHERE clause, so every row of zh_MthCar gets synflag 0. The number
                // of rows changed is returned.
                string strSql = "update zh_MthCar set synflag=0";
                return DbHelper.ExecuteNonQuery(CommandType.Text, strSql, null);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// 月卡续费
        /// </summary>
        /// <returns></returns>
        public int UpdateMthCarChargeFlag()
        {
            try
            {
                // Likewise resets synflag on every row of zh_MthCarCharge and returns the number
                // of rows changed.
                string strSql = "update zh_MthCarCharge set synflag=0";
                return DbHelper.ExecuteNonQuery(CommandType.Text, strSql, null);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

    }
}
