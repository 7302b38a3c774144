/*
 * Reads and writes the tables that connect the local car park with a cloud platform. Upload
 * getters return at most 50 rows still waiting (synflag 0, CMBIsUpload 0, or imgflag 0 for
 * images), and the setters mark them afterwards by orderNo, payOrderNo or id. Cloud pushes and
 * gate events both go through WriteIn and WriteOut, which keep the in-park table MYCARCOMERECORD,
 * the exit history MYCARGOOUTRECORD and the queues zh_EnterCar and zh_OutCar in step. The synflag
 * passed to those two decides whether a new queue row is uploaded later: pushed records use 1,
 * gate events use 0. Most statements use the P, Table and Exec helpers.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using ParkingSqlHelper;

namespace ParkingData
{
    /// <summary>
    /// 中间件出入场数据：读取待上传的入场、出场、缴费、改牌记录并回写上传标识（synflag 0 待传 1 成功 2 失败），
    /// 写入云平台推送的入出场记录（在场表 MYCARCOMERECORD、出场表 MYCARGOOUTRECORD）
    /// </summary>
    public class enterCarDal
    {
        /// <summary>
        /// Maps a null value to DBNull.Value, so an absent value is stored as SQL NULL and the
        /// parameter is still sent.
        /// </summary>
        private static SqlParameter P(string name, object value) { return new SqlParameter(name, value ?? DBNull.Value); }

        private static DataTable Table(string sql, params SqlParameter[] ps) { return DbHelper.GetTable(sql, ps); }

        private static int Exec(string sql, params SqlParameter[] ps) { return DbHelper.ExecuteNonQuery(CommandType.Text, sql, ps); }

        /// <summary>
        /// Only recordSort 1 gives newest first; any other value, including 0 or negative, gives
        /// oldest first by id.
        /// </summary>
        private static string Order(int recordSort) { return recordSort == 1 ? " order by id desc" : " order by id"; }

        #region 入场、出场、缴费、改牌上传
        public DataTable getEnterCar(int recordSort)
        {
            // With the top 50 limit, a larger backlog is drained over several calls, and a row
            // leaves the selection only once its synflag is set to 1 or 2.
            return Table("select top 50 * from zh_EnterCar where synflag=0" + Order(recordSort));
        }

        public int UpdateEnterCarFlag(string orderNo, int lockstatus, decimal walletTotalMoney, string imgUrl)
        {
            return SetEnterCarFlag(orderNo, lockstatus, walletTotalMoney, imgUrl, 1);
        }

        public int UpdateEnterCarFailFlag(string orderNo, int lockstatus, decimal walletTotalMoney, string imgUrl)
        {
            return SetEnterCarFlag(orderNo, lockstatus, walletTotalMoney, imgUrl, 2);
        }

        private int SetEnterCarFlag(string orderNo, int lockstatus, decimal walletTotalMoney, string imgUrl, int flag)
        {
            // Matches on orderNo, so every zh_EnterCar row with that order gets the same flag,
            // lock status, wallet total and image URL.
            return Exec("update zh_EnterCar set synflag=@synflag,lockstuat=@lockstuat,walletTotalMoney=@walletTotalMoney,imgUrl=@imgUrl where orderNo=@orderNo",
                P("@synflag", flag), P("@lockstuat", lockstatus), P("@walletTotalMoney", walletTotalMoney), P("@imgUrl", imgUrl ?? ""), P("@orderNo", orderNo));
        }

        public DataTable getOutCar(int recordSort)
        {
            // Abnormal exits (ycflag 1) are left out here and read only by getOutCaryc; a NULL
            // ycflag counts as a normal exit.
            return Table("select top 50 * from zh_OutCar where synflag=0 and isnull(ycflag,0)=0" + Order(recordSort));
        }

        /// <summary>
        /// 异常出场（ycflag=1）待上传记录
        /// </summary>
        public DataTable getOutCaryc()
        {
            // Always oldest first by id; it does not take the RecordSort setting that getOutCar
            // uses.
            return Table("select top 50 * from zh_OutCar where synflag=0 and ycflag=1 order by id");
        }

        public int UpdateOutCarFlag(string orderNo, string imgUrl)
        {
            return Exec("update zh_OutCar set synflag=1,imgUrl=@imgUrl where orderNo=@orderNo", P("@imgUrl", imgUrl ?? ""), P("@orderNo", orderNo));
        }

        public int UpdateOutCarFailFlag(string orderNo, string imgUrl)
        {
            return Exec("update zh_OutCar set synflag=2,imgUrl=@imgUrl where orderNo=@orderNo", P("@imgUrl", imgUrl ?? ""), P("@orderNo", orderNo));
        }

        public DataTable getPayOrder()
        {
            return Table("select top 50 * from zh_PayOrder where synflag=0 order by id");
        }

        public int updatePayOrderflag(string payOrderNo)
        {
            return Exec("update zh_PayOrder set synflag=1 where payOrderNo=@payOrderNo", P("@payOrderNo", payOrderNo));
        }

        public int updatePayOrderFailflag(string payOrderNo)
        {
            return Exec("update zh_PayOrder set synflag=2 where payOrderNo=@payOrderNo", P("@payOrderNo", payOrderNo));
        }

        public DataTable getUpdateCar()
        {
            return Table("select top 50 * from zh_UpdateCar where synflag=0 order by id");
        }

        public int updateUpdateCarflag(string id)
        {
            // Convert.ToInt32 throws a FormatException on an id that is not an integer, before any
            // SQL runs.
            return Exec("update zh_UpdateCar set synflag=1 where id=@id", P("@id", Convert.ToInt32(id)));
        }

        public int updateUpdateCarFailflag(string id)
        {
            return Exec("update zh_UpdateCar set synflag=2 where id=@id", P("@id", Convert.ToInt32(id)));
        }
        #endregion

        #region 招行无感支付
        public DataTable GetCMBEnterCar()
        {
            return Table("select top 50 * from zh_EnterCar where CMBIsUpload=0 order by id");
        }

        public int UpdateCMBEnterCarFlag(string orderNo, int uid, int flag)
        {
            // The uid argument is stored in CMBNoSenseStatus, and flag is written to CMBIsUpload
            // as given, so the caller chooses the marker value.
            return Exec("update zh_EnterCar set CMBIsUpload=@flag,CMBNoSenseStatus=@uid where orderNo=@orderNo", P("@flag", flag), P("@uid", uid), P("@orderNo", orderNo));
        }

        public DataTable GetCMBOutCar()
        {
            return Table("select top 50 * from zh_OutCar where CMBIsUpload=0 order by id");
        }

        public int UpdateCMBOutCarFlag(string orderNo, int flag)
        {
            return Exec("update zh_OutCar set CMBIsUpload=@flag where orderNo=@orderNo", P("@flag", flag), P("@orderNo", orderNo));
        }

        public DataTable GetCMBPayOrder(string orderNo)
        {
            // Has no top limit and returns every payment row for the order, oldest first.
            return Table("select * from zh_PayOrder where orderNo=@orderNo order by id", P("@orderNo", orderNo));
        }
        #endregion

        #region 图片上传
        /// <summary>
        /// Indexes follow the image type codes: 0 pre-entry, 1 pre-exit, 3 entry, 4 exit; index 2
        /// also points at zh_EnterCar.
        /// </summary>
        private static readonly string[] ImageTables = { "zh_EstCarEnter", "zh_EstCarOut", "zh_EnterCar", "zh_EnterCar", "zh_OutCar" };

        public DataTable GetEstEnterCarImage(int count) { return Images(0, count); }

        public DataTable GetEstOutCarImage(int count) { return Images(1, count); }

        public DataTable getEnterCarImg(int count) { return Images(3, count); }

        public DataTable getOutCarImg(int count) { return Images(4, count); }

        private DataTable Images(int typeFlag, int count)
        {
            // Math.Max turns a negative count into top 0, which returns no rows. Only rows with
            // imgflag NULL or 0 and a non-empty imgpath are picked, and imgpath is returned under
            // the alias imgPath.
            return Table("select top " + Math.Max(count, 0) + " orderNo,imgpath as imgPath,imgUrl from " + ImageTables[typeFlag] + " where isnull(imgflag,0)=0 and isnull(imgpath,'')<>'' order by id");
        }

        /// <summary>
        /// 回写图片上传标识；typeFlag 同 ImageUploadModel.SyncState（0 预入场 1 预出场 3 入场 4 出场），where 可以 and 开头（OSSUploadActionResult），也可以不带（ParkingClienting）
        /// </summary>
        public int UpdateImageFlag(int typeFlag, string where, int Flag = 1, string imgUrl = "")
        {
            // A typeFlag outside 0 to 4 falls back to zh_EnterCar instead of throwing on the array
            // index.
            string table = typeFlag >= 0 && typeFlag < ImageTables.Length ? ImageTables[typeFlag] : "zh_EnterCar";
            // Lets callers pass a condition with or without a leading "and", e.g. "orderNo='x'"
            // becomes " and orderNo='x'"; the TrimStart call throws if where is null.
            if (!where.TrimStart().StartsWith("and ", StringComparison.OrdinalIgnoreCase)) where = " and " + where;
            return Exec("update " + table + " set imgflag=@imgflag,imgUrl=@imgUrl where 1=1 " + where, P("@imgflag", Flag), P("@imgUrl", imgUrl ?? ""));
        }
        #endregion

        #region 云平台推送的入出场记录
        private static ParkingModel.lockCarModel.relustmode Result(string actionName, int result, string msg)
        {
            return new ParkingModel.lockCarModel.relustmode { actionName = actionName, result = result, msg = msg };
        }

        public ParkingModel.lockCarModel.relustmode pullEnterCar(string carNo, string orderNo, string enterTime, string carType, string gateName, string operatorName)
        {
            // Pushed entries are written with synflag 1, so getEnterCar and GetCMBEnterCar never
            // return them for upload.
            return WriteIn("pullEnterCar", carNo, orderNo, enterTime, carType, tempChargeRules.CardType(carType, carType), gateName, operatorName, 1);
        }

        public ParkingModel.lockCarModel.relustmode pullAppEnterCar(string carNo, string orderNo, string enterTime, string carType, string gateName, string operatorName)
        {
            return WriteIn("pullAppEnterCar", carNo, orderNo, enterTime, carType, tempChargeRules.CardType(carType, carType), gateName, operatorName, 1);
        }

        /// <summary>
        /// 写在场记录（订单号存 CardNO，卡类 cardType）和入场记录 zh_EnterCar（云平台车类 carType；synflag：0 待上传，1 来自云平台无需上传），同一订单已在场则不重复写
        /// </summary>
        private ParkingModel.lockCarModel.relustmode WriteIn(string action, string carNo, string orderNo, string enterTime, string carType, string cardType, string gateName, string operatorName, int synflag)
        {
            // The in-park check uses the order number stored in CardNO, so the same push twice
            // returns success with no new rows, and no zh_EnterCar row is added either.
            if (Table("select CardNO from MYCARCOMERECORD where CardNO=@CardNO", P("@CardNO", orderNo)).Rows.Count > 0)
                return Result(action, 1, "入场记录已存在！");
            // Convert.ToDateTime throws on an enterTime it cannot parse; the exception reaches the
            // caller, and nothing has been written yet at that point.
            int n = Exec("insert into MYCARCOMERECORD(CardNO,CPH,CardType,InTime,InGateName,InOperator,BigSmall) values(@CardNO,@CPH,@CardType,@InTime,@InGateName,@InOperator,0)",
                P("@CardNO", orderNo), P("@CPH", carNo), P("@CardType", cardType), P("@InTime", Convert.ToDateTime(enterTime)), P("@InGateName", gateName), P("@InOperator", operatorName));
            // The queue row is added only when the order is not there yet. The same synflag goes
            // into both synflag and CMBIsUpload, so a row is either queued for both uploads or for
            // neither.
            if (Table("select id from zh_EnterCar where orderNo=@orderNo", P("@orderNo", orderNo)).Rows.Count == 0)
                Exec("insert into zh_EnterCar(orderNo,carNo,carType,enterTime,gateName,operatorName,synflag,imgflag,CMBIsUpload) values(@orderNo,@carNo,@carType,@enterTime,@gateName,@operatorName,@synflag,0,@synflag)",
                    P("@orderNo", orderNo), P("@carNo", carNo), P("@carType", carType), P("@enterTime", Convert.ToDateTime(enterTime)), P("@gateName", gateName), P("@operatorName", operatorName ?? ""), P("@synflag", synflag));
            // Success depends only on the in-park insert; the queue insert's outcome is not
            // checked.
            return n > 0 ? Result(action, 1, "车辆入场记录推送成功！") : Result(action, 0, "车辆入场记录写入失败！");
        }

        public ParkingModel.lockCarModel.relustmode pullAppOutCar(string carNo, string orderNo, string outTime, string carType, string gateName, string operatorName, string totalAmount, string payType)
        {
            // App exits always write the exit history (isWriteRecord true) and use synflag 1, like
            // other cloud pushes.
            return WriteOut("pullAppOutCar", carNo, orderNo, outTime, carType, gateName, operatorName, totalAmount, payType, true, 1);
        }

        public ParkingModel.lockCarModel.relustmode pullOutCar(string carNo, string orderNo, string outTime, string carType, string gateName, string operatorName, string totalAmount, string payType, bool isWriteRecord = true)
        {
            return WriteOut("pullOutCar", carNo, orderNo, outTime, carType, gateName, operatorName, totalAmount, payType, isWriteRecord, 1);
        }

        /// <summary>
        /// 出场：在场记录转出场记录（isWriteRecord 为 false 时只删除在场记录），并写出场记录 zh_OutCar（synflag 同 WriteIn）
        /// </summary>
        private ParkingModel.lockCarModel.relustmode WriteOut(string action, string carNo, string orderNo, string outTime, string carType, string gateName, string operatorName, string totalAmount, string payType, bool isWriteRecord, int synflag)
        {
            // Looks up by order number first, then falls back to the plate's newest stay by
            // InTime. In the fallback the order numbers written later come from the found row, not
            // from the orderNo argument.
            DataTable dt = Table("select * from MYCARCOMERECORD where CardNO=@CardNO", P("@CardNO", orderNo));
            if (dt.Rows.Count == 0) dt = Table("select top 1 * from MYCARCOMERECORD where CPH=@CPH order by InTime desc", P("@CPH", carNo));
            if (dt.Rows.Count == 0) return Result(action, 0, "没有该车的入场记录！");
            DataRow r = dt.Rows[0];
            // An empty or null totalAmount counts as 0; any other text must parse as a decimal, or
            // Convert.ToDecimal throws before anything is written.
            decimal money = string.IsNullOrEmpty(totalAmount) ? 0 : Convert.ToDecimal(totalAmount);
            if (isWriteRecord)
            {
                // StayTime is whole minutes, rounded toward zero: in at 08:00:00 and out at
                // 09:45:30 is 105.5 minutes, stored as "105".
                DateTime inTime = Convert.ToDateTime(r["InTime"]), dtOut = Convert.ToDateTime(outTime);
                // The amount goes into both SFJE and YSJE with Balance 0, and the exit time,
                // operator and gate are also written as the payment time, operator and gate.
                // payType is stored in Temp5.
                Exec("insert into MYCARGOOUTRECORD(CardNO,CPH,CardType,InTime,OutTime,InGateName,OutGateName,InOperator,OutOperator,SFJE,YSJE,Balance,SFTime,SFOperator,SFGate,CarparkNO,BigSmall,StayTime,Temp5) " +
                    "values(@CardNO,@CPH,@CardType,@InTime,@OutTime,@InGateName,@OutGateName,@InOperator,@OutOperator,@SFJE,@SFJE,0,@OutTime,@OutOperator,@OutGateName,0,@BigSmall,@StayTime,@Temp5)",
                    P("@CardNO", r["CardNO"]), P("@CPH", carNo), P("@CardType", string.IsNullOrEmpty(carType) ? r["CardType"] : tempChargeRules.CardType(carType, carType)), P("@InTime", inTime), P("@OutTime", dtOut),
                    P("@InGateName", r["InGateName"]), P("@OutGateName", gateName), P("@InOperator", r["InOperator"]), P("@OutOperator", operatorName), P("@SFJE", money),
                    P("@BigSmall", r["BigSmall"] == DBNull.Value ? 0 : r["BigSmall"]), P("@StayTime", ((int)(dtOut - inTime).TotalMinutes).ToString()), P("@Temp5", payType ?? ""));
            }
            // The in-park row is deleted whether or not history was written, so isWriteRecord
            // false just ends the stay without a history record.
            Exec("delete from MYCARCOMERECORD where CardNO=@CardNO", P("@CardNO", r["CardNO"]));
            // The queue row always gets ycflag 0, so a synflag of 0 makes it visible to getOutCar.
            // Here carType is stored as given, or the in-park CardType when it is empty; it is not
            // mapped through tempChargeRules.CardType as in the history record.
            Exec("insert into zh_OutCar(orderNo,carNo,carType,outTime,gateName,operatorName,totalAmount,couponMoney,walletPayMoney,ycflag,imgflag,synflag,CMBIsUpload,enterTime) " +
                "values(@orderNo,@carNo,@carType,@outTime,@gateName,@operatorName,@totalAmount,0,0,0,0,@synflag,@synflag,@enterTime)",
                P("@orderNo", r["CardNO"]), P("@carNo", carNo), P("@carType", string.IsNullOrEmpty(carType) ? r["CardType"] : carType), P("@outTime", Convert.ToDateTime(outTime)),
                P("@gateName", gateName), P("@operatorName", operatorName ?? ""), P("@totalAmount", money), P("@synflag", synflag), P("@enterTime", r["InTime"]));
            // Once a stay has been found, the result is 1 whatever the row counts of the
            // statements above.
            return Result(action, 1, "车辆出场记录推送成功！");
        }

        public ParkingModel.lockCarModel.relustmode pullUpdateCarNo(string orderNo, string newCarNo, string carTypeNo)
        {
            // When the mapped type is an empty string, the CASE keeps the existing CardType, so
            // only the plate changes.
            int n = Exec("update MYCARCOMERECORD set CPH=@CPH,CardType=case when @CardType='' then CardType else @CardType end where CardNO=@CardNO",
                P("@CPH", newCarNo), P("@CardType", tempChargeRules.CardType(carTypeNo, carTypeNo ?? "")), P("@CardNO", orderNo));
            // The queue row is renamed even when no car is in the park; the result below reports
            // only the in-park update.
            Exec("update zh_EnterCar set carNo=@carNo where orderNo=@orderNo", P("@carNo", newCarNo), P("@orderNo", orderNo));
            return n > 0 ? Result("pullUpdateCarNo", 1, "修改车牌号成功！") : Result("pullUpdateCarNo", 0, "没有该订单的在场记录！");
        }

        public int pullDeleteOrder(string orderNo)
        {
            return Exec("delete from MYCARCOMERECORD where CardNO=@CardNO", P("@CardNO", orderNo));
        }

        /// <summary>
        /// 无牌车线上入场：预入场记录写入在场表
        /// </summary>
        public int pullEstEnterCar(string orderNo)
        {
            // Uses the newest pre-entry row for the order, by id. Without one, it returns 0 and
            // writes nothing.
            DataTable dt = Table("select top 1 * from zh_EstCarEnter where orderNo=@orderNo order by id desc", P("@orderNo", orderNo));
            if (dt.Rows.Count == 0) return 0;
            DataRow r = dt.Rows[0];
            // Any outcome of WriteIn, including "already exists", is followed by the flag update
            // below; the return value is the number of zh_EstCarEnter rows marked, not the entry
            // result.
            WriteIn("pullEstEnterCar", r["carNo"].ToString(), orderNo, r["enterTime"].ToString(), r["carType"].ToString(), tempChargeRules.CardType(r["carType"].ToString(), r["carType"].ToString()), r["gateName"].ToString(), "", 1);
            return Exec("update zh_EstCarEnter set synflag=1 where orderNo=@orderNo", P("@orderNo", orderNo));
        }

        /// <summary>
        /// 无牌车线上出场：按预出场记录出场，实收 payMoney
        /// </summary>
        public int pullEstOutCar(string orderNo, string estOrderNo, string payMoney)
        {
            // The pre-exit row is found by estOrderNo, while WriteOut gets orderNo. payMoney
            // becomes the charged amount, and the operator and pay type are empty.
            DataTable dt = Table("select top 1 * from zh_EstCarOut where orderNo=@orderNo order by id desc", P("@orderNo", estOrderNo));
            if (dt.Rows.Count == 0) return 0;
            DataRow r = dt.Rows[0];
            WriteOut("pullEstOutCar", r["carNo"].ToString(), orderNo, r["outTime"].ToString(), r["carType"].ToString(), r["gateName"].ToString(), "", payMoney, "", true, 1);
            return Exec("update zh_EstCarOut set synflag=1 where orderNo=@orderNo", P("@orderNo", estOrderNo));
        }

        public int UpdateEstCarOutOpenGateStateByOrderNo(string orderNo, int isUnlicensedVehicle = 0)
        {
            // isUnlicensedVehicle must equal the row's value, with NULL read as 0, so the default
            // 0 never opens rows marked 1.
            return Exec("update zh_EstCarOut set OpenGateState=1,modifyTime=getdate() where orderNo=@orderNo and isnull(isUnlicensedVehicle,0)=@isUnlicensedVehicle",
                P("@orderNo", orderNo), P("@isUnlicensedVehicle", isUnlicensedVehicle));
        }
        #endregion

        #region 线下出入场（扫码出场）
        public DataTable GetCheDaoSet(string sIP)
        {
            return Table("select * from MYGANGWEIKOUSET where IP=@IP", P("@IP", sIP ?? ""));
        }

        public DataTable GetPayParameter() { return Table("select top 1 * from MyScanCodePay"); }

        public DataTable GetZFBKeySet() { return Table("select top 1 * from My_ZFBKeySet"); }

        public DataTable GetAutoCPHSet() { return Table("select top 1 * from MYZBPARKAutoCPH"); }

        /// <summary>
        /// 是否禁止无入场记录车辆出场（系统参数 ForbidCarOut=1）
        /// </summary>
        public bool ForbidCarOut()
        {
            object v = DbHelper.ExecuteScalar(CommandType.Text, "select SetValue from zh_SystemParameter where SetName=@SetName", P("@SetName", "ForbidCarOut"));
            // A missing parameter row gives null, which Convert.ToString turns into an empty
            // string, so the result is false; only the exact text "1" gives true.
            return Convert.ToString(v) == "1";
        }

        private static string CardTypeOf(string plateNo)
        {
            object v = DbHelper.ExecuteScalar(CommandType.Text, "select top 1 CardType from MYFAXINGSSUE where CPH=@CPH", P("@CPH", plateNo));
            // Uses the first issued card type for the plate. With no matching row, or a NULL type,
            // it returns "TmpA".
            return v == null || v == DBNull.Value ? "TmpA" : v.ToString();
        }

        public int AddCarInRecord(string plateNo, string plateColor, string sIP)
        {
            string newPlateNo = "", newCardType = "", inTime = "";
            return AddCarInRecord(plateNo, plateColor, sIP, ref newPlateNo, ref newCardType, ref inTime);
        }

        /// <summary>
        /// 按通道 IP 写在场记录与待上传入场记录，返回写入行数
        /// </summary>
        public int AddCarInRecord(string plateNo, string plateColor, string sIP, ref string newPlateNo, ref string newCardType, ref string InTime)
        {
            DataTable gate = GetCheDaoSet(sIP);
            // An IP with no gate setting gives an empty gate name, not an error.
            string gateName = gate.Rows.Count > 0 ? gate.Rows[0]["InOutName"].ToString() : "";
            // The order number is the local time to the millisecond, a hyphen and the plate, in
            // the form yyyyMMddHHmmssfff-plate.
            string orderNo = DateTime.Now.ToString("yyyyMMddHHmmssfff") + "-" + plateNo;
            newPlateNo = plateNo;
            newCardType = CardTypeOf(plateNo);
            InTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            // The car type found for the plate is used both as the cloud car type and as the
            // in-park card type. synflag 0 queues the entry for upload, and the returned value is
            // WriteIn's result flag (1 written or already in the park, 0 insert failed).
            return WriteIn("AddCarInRecord", plateNo, orderNo, InTime, newCardType, newCardType, gateName, "", 0).result;
        }

        public int AddCarOutRecord(string plateNo, string plateColor, string sIP, decimal chargeMoney = 0)
        {
            DataTable gate = GetCheDaoSet(sIP);
            // When the gate is unknown, the gate name is empty and the control number 0. The pay
            // type and size class are always 0, and the card type comes from CardTypeOf.
            return AddCarOutRecord(plateNo, plateColor, chargeMoney, gate.Rows.Count > 0 ? gate.Rows[0]["InOutName"].ToString() : "",
                gate.Rows.Count > 0 ? Convert.ToInt32(gate.Rows[0]["CtrlNumber"]) : 0, 0, 0, CardTypeOf(plateNo));
        }

        /// <summary>
        /// 线下出场：在场记录转出场记录并写待上传出场记录（payType 为支付方式+1，0 为未支付）
        /// </summary>
        public int AddCarOutRecord(string plateNo, string plateColor, decimal chargeMoney, string gateName, int ctrlNumber, int payType, int bigSmall, string cardType)
        {
            // Only the plate's newest stay by InTime is used; when there is none, a new order
            // number is built in the same form as AddCarInRecord.
            DataTable dt = Table("select top 1 * from MYCARCOMERECORD where CPH=@CPH order by InTime desc", P("@CPH", plateNo));
            string orderNo = dt.Rows.Count > 0 ? dt.Rows[0]["CardNO"].ToString() : DateTime.Now.ToString("yyyyMMddHHmmssfff") + "-" + plateNo;
            string outTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            if (dt.Rows.Count > 0)
                return WriteOut("AddCarOutRecord", plateNo, orderNo, outTime, cardType, gateName, "", chargeMoney.ToString(), payType.ToString(), true, 0).result;
            //无入场记录：异常出场
            return Exec("insert into zh_OutCar(orderNo,carNo,carType,outTime,gateName,operatorName,totalAmount,couponMoney,walletPayMoney,ycflag,imgflag,synflag,CMBIsUpload) " +
                "values(@orderNo,@carNo,@carType,@outTime,@gateName,'',@totalAmount,0,0,1,0,0,0)",
                P("@orderNo", orderNo), P("@carNo", plateNo), P("@carType", cardType), P("@outTime", Convert.ToDateTime(outTime)), P("@gateName", gateName), P("@totalAmount", chargeMoney));
        }
        #endregion

        #region 车位、月租车
        public int getcnCout()
        {
            return Convert.ToInt32(DbHelper.ExecuteScalar(CommandType.Text, "select count(*) from MYCARCOMERECORD"));
        }

        public int GetCarInCount(string where)
        {
            // The where text is appended as is and has no default, so callers must pass a full
            // condition; an empty string leaves a bare "where" and the query fails.
            return Convert.ToInt32(DbHelper.ExecuteScalar(CommandType.Text, "select count(*) from MYCARCOMERECORD where " + where));
        }

        public int GetCarOutCount(string where)
        {
            return Convert.ToInt32(DbHelper.ExecuteScalar(CommandType.Text, "select count(*) from MYCARGOOUTRECORD where " + where));
        }

        /// <summary>
        /// 同一车主（多车一位）其他在场车辆
        /// </summary>
        public DataTable GetComeCount(string UserNO, string strCPH, bool bFZDCW = false, int iBigSmall = 0)
        {
            // Lists the owner's other cars in the park with the same size class. Unless bFZDCW is
            // true, only plates whose card type starts with "Mth" count.
            return Table("select * from MYCARCOMERECORD where CPH<>@CPH and BigSmall=@BigSmall and CPH in (select CPH from MYFAXINGSSUE where UserNO=@UserNO" +
                (bFZDCW ? "" : " and CardType like 'Mth%'") + ")", P("@CPH", strCPH ?? ""), P("@BigSmall", iBigSmall), P("@UserNO", UserNO ?? ""));
        }

        /// <summary>
        /// 车主车位数
        /// </summary>
        public int GetPersonCount(string UserNO)
        {
            object v = DbHelper.ExecuteScalar(CommandType.Text, "select top 1 CarPlace from MYJIBENZILIAO where UserNO=@UserNO", P("@UserNO", UserNO ?? ""));
            // Returns 0 when the owner has no row or CarPlace is NULL.
            return v == null || v == DBNull.Value ? 0 : Convert.ToInt32(v);
        }

        /// <summary>
        /// 该卡入场时间之后的出场记录
        /// </summary>
        public DataTable GetInMoth(string CardNO, string dtIn)
        {
            // dtIn must parse as a date or Convert.ToDateTime throws. Exit records with OutTime at
            // or after it come back oldest first.
            return Table("select * from MYCARGOOUTRECORD where CardNO=@CardNO and OutTime>=@InTime order by OutTime", P("@CardNO", CardNO ?? ""), P("@InTime", Convert.ToDateTime(dtIn)));
        }
        #endregion
    }

}
