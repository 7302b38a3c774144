/*
 * A business layer over enterCarDal, working through the shared dal field. A reservation sweep
 * posts each no-show reservation to the "ReserveSend" HTTP API and cancels it locally when the
 * reply allows. The pull* handlers check the incoming parkKey against Parkpubvarable.parkKey, run
 * one DAL action and return a serialized relustmode with result 1 or 0 instead of throwing.
 * GetUploadImageList builds the image-upload queue from four sources in a fixed order, which
 * OSSUploadActionResult.ImageUpload then consumes. The remaining methods forward straight to the
 * DAL.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Newtonsoft.Json;
using ParkingData;
using ParkingModel;
using ParkingSqlHelper;


namespace ParkingBll
{
    public partial class enterCarBll
    {
        /// <summary>
        /// One DAL instance per enterCarBll, used by every method here except the reservation
        /// sweep, which creates its own enterCarDal for each row.
        /// </summary>
        enterCarDal dal = new enterCarDal();

        /// <summary>
        /// 预约车辆已过期，线上发送数据
        /// </summary>
        public void SendReserveCarBeoverdue()
        {
            // One try covers the whole loop, so an exception on any row is logged and the
            // remaining rows are left for a later call.
            try
            {
                reserveParkSpaceDal reserveParkSpaceDal = new reserveParkSpaceDal();
                // Each row must carry the id, orderNo, carNo, expirationTime and alterTime columns
                // read below.
                DataTable dt = reserveParkSpaceDal.GetReserveCarRecord();
                if (dt.Rows.Count > 0)
                {
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        enterCarDal enterCarDal = new enterCarDal();
                        //预约单ID
                        int reserveId = Convert.ToInt32(dt.Rows[i]["id"].ToString());
                        //预约单号
                        string orderNo = dt.Rows[i]["orderNo"].ToString();
                        //预约车牌
                        string cph = dt.Rows[i]["carNo"].ToString();

                        //查询该车是否入场或出场
                        string where = "CPH='" + cph.Replace("'", "''") + "' and InTime <= '"+ dt.Rows[i]["expirationTime"].ToString()+"' and InTime >='"+ dt.Rows[i]["alterTime"].ToString() + "'";
                        // The filter matches the plate, with single quotes doubled (A'B becomes
                        // A''B), and an InTime window from alterTime to expirationTime, inclusive
                        // at both ends and built from the rows' ToString() text. The same filter
                        // is used for the out-record count below.
                        int recordCount = enterCarDal.GetCarInCount(where);
                        
                        // A reservation counts as a no-show only when neither an in-record nor an
                        // out-record matches the window.
                        if (recordCount <= 0)
                        {
                            recordCount = enterCarDal.GetCarOutCount(where);
                            if (recordCount <= 0)
                            {
                                // Serializes to a JSON object with version, key, orderNo and carNo
                                // properties, which is the request body for "ReserveSend".
                                dynamic inParams = new System.Dynamic.ExpandoObject();
                                inParams.version = Parkpubvarable.InterfaceVersion;
                                inParams.key = Parkpubvarable.parkKey;
                                inParams.orderNo = orderNo;
                                inParams.carNo = cph;
                                string html = HttpApi.HttpPost("ReserveSend", JsonConvert.SerializeObject(inParams));
                                relustModel relustModel = JsonConvert.DeserializeObject<relustModel>(html);
                                // A resultcode of 1 or 0 both cancel the reservation locally; any
                                // other code leaves it uncancelled by this call.
                                if (relustModel.resultcode == 1 || relustModel.resultcode == 0)
                                {
                                    reserveParkSpaceDal.canelResParkSpace(orderNo);
                                }

                                //延时一下，发送给service，service发送给前置机，避免前置机接收过多POST请求。
                                System.Threading.Thread.Sleep(Parkpubvarable.HttpPostIntervalTime);
                            }
                        }
                    }
                }
            }
            catch(Exception e)
            {
                // The error is logged and swallowed, so the caller gets no sign that the sweep
                // stopped early.
                LogManagement.WriteToFile("发送预约车辆违约信息错误", LogLevel.ERROR, e);
            }
        }

        /// <summary>
        /// 修改车牌号推送
        /// </summary>
        /// <param name="parkKey"></param>
        /// <param name="orderNo"></param>
        /// <param name="newCarNo"></param>
        /// <param name="carTypeNo"></param>
        /// <returns></returns>
        public String pullUpdateCarNo(String parkKey, String orderNo, String newCarNo, String carTypeNo)
        {
            try
            {
                // Ordinary string equality; on a mismatch no DAL call is made and a result-0
                // message is returned.
                if (Parkpubvarable.parkKey == parkKey)
                {
                    // The response is whatever object the DAL returns, serialized as is, not a
                    // relustmode built here.
                    return JsonConvert.SerializeObject(dal.pullUpdateCarNo(orderNo, newCarNo, carTypeNo));
                }
                else
                {
                    lockCarModel.relustmode relust = new lockCarModel.relustmode();
                    relust.actionName = "pullUpdateCarNo";
                    relust.msg = "车场parkKey错误！";
                    relust.result = 0;

                    return JsonConvert.SerializeObject(relust);
                }
            }
            catch (Exception ex)
            {
                // The exception is logged and turned into a result-0 JSON reply carrying
                // ex.Message, so it does not reach the caller.
                LogManagement.WriteToFile("线上修改车牌推送到线下推送错误", LogLevel.ERROR, ex);

                lockCarModel.relustmode relust = new lockCarModel.relustmode();
                relust.actionName = "pullUpdateCarNo";
                relust.msg = "线上修改车牌推送到线下推送错误：" + ex.Message;
                relust.result = 0;

                return JsonConvert.SerializeObject(relust);
            }
        }


        /// <summary>
        /// 删除订单推送
        /// </summary>
        /// <param name="parkKey"></param>
        /// <param name="orderNo"></param>
        /// <returns></returns>
        public String pullDeleteOrder(String parkKey, String orderNo)
        {
            try
            {
                if (Parkpubvarable.parkKey == parkKey)
                {
                    // Success is reported as soon as this call returns without an exception; any
                    // value it returns is not inspected.
                    dal.pullDeleteOrder(orderNo);

                    lockCarModel.relustmode relust = new lockCarModel.relustmode();
                    relust.result = 1;
                    relust.actionName = "pullDeleteOrder";
                    relust.msg = "线上删除车牌推送到线下成功！";

                    return JsonConvert.SerializeObject(relust);
                }
                else
                {
                    lockCarModel.relustmode relust = new lockCarModel.relustmode();
                    relust.actionName = "pullDeleteOrder";
                    relust.msg = "车场parkKey错误！";
                    relust.result = 0;

                    return JsonConvert.SerializeObject(relust);
                }
            }
            catch (Exception ex)
            {
                LogManagement.WriteToFile("线上删除车牌推送到线下推送错误", LogLevel.ERROR, ex);

                lockCarModel.relustmode relust = new lockCarModel.relustmode();
                relust.actionName = "pullUpdateCarNo";
                relust.msg = "线上删除车牌推送到线下推送错误：" + ex.Message;
                relust.result = 0;

                return JsonConvert.SerializeObject(relust);
            }
        }


        /// <summary>
        /// 线上录入无牌车入场，草稿单保存到线下
        /// </summary>
        /// <param name="parkKey"></param>
        /// <returns></returns>
        public String pullEstEnterCar(String parkKey, String orderNo)
        {
            try
            {
                if (Parkpubvarable.parkKey == parkKey)
                {
                    // The draft entry for orderNo is written by the DAL; as in the other handlers,
                    // result 1 means only that no exception was thrown.
                    dal.pullEstEnterCar(orderNo);

                    lockCarModel.relustmode relust = new lockCarModel.relustmode();
                    relust.result = 1;
                    relust.actionName = "pullDeleteOrder";
                    relust.msg = "线上无牌车入场推送到线下成功！";

                    return JsonConvert.SerializeObject(relust);
                }
                else
                {
                    lockCarModel.relustmode relust = new lockCarModel.relustmode();
                    relust.actionName = "pullEstEnterCar";
                    relust.msg = "车场parkKey错误！";
                    relust.result = 0;

                    return JsonConvert.SerializeObject(relust);
                }
            }
            catch (Exception ex)
            {
                LogManagement.WriteToFile("线上无牌车入场推送到线下推送错误", LogLevel.ERROR, ex);
                lockCarModel.relustmode relust = new lockCarModel.relustmode();
                relust.actionName = "pullEstEnterCar";
                relust.msg = "线上无牌车入场推送到线下推送错误:" + ex.Message;
                relust.result = 0;

                return JsonConvert.SerializeObject(relust);
            }
        }

        /// <summary>
        /// 线上录入无牌车出场，草稿单保存到线下
        /// </summary>
        /// <param name="parkKey"></param>
        /// <returns></returns>
        public String pullEstOutCar(String parkKey, String orderNo, string estOrderNo, string payMoney)
        {
            try
            {
                if (Parkpubvarable.parkKey == parkKey)
                {
                    // payMoney is passed through as the received string, with no parsing or range
                    // check at this layer.
                    dal.pullEstOutCar(orderNo, estOrderNo, payMoney);

                    lockCarModel.relustmode relust = new lockCarModel.relustmode();
                    relust.result = 1;
                    relust.actionName = "pullDeleteOrder";
                    relust.msg = "线上无牌车出场推送到线下成功！";

                    return JsonConvert.SerializeObject(relust);
                }
                else
                {
                    lockCarModel.relustmode relust = new lockCarModel.relustmode();
                    relust.actionName = "pullEstOutCar";
                    relust.msg = "车场parkKey错误！";
                    relust.result = 0;

                    return JsonConvert.SerializeObject(relust);
                }
            }
            catch (Exception ex)
            {
                LogManagement.WriteToFile("线上无牌车牌出场推送到线下推送错误", LogLevel.ERROR, ex);
                lockCarModel.relustmode relust = new lockCarModel.relustmode();
                relust.actionName = "pullEstOutCar";
                relust.msg = "线上无牌车牌出场推送到线下推送错误:" + ex.Message;
                relust.result = 0;

                return JsonConvert.SerializeObject(relust);
            }
        }


        /// <summary>
        /// 线上车场相关设置
        /// </summary>
        /// <param name="parkKey"></param>
        /// <param name="reserveStatus"></param>
        /// <returns></returns>
        public String pullSystemParamerSetting(String parkKey, String reserveStatus)
        {
            try
            {
                if (Parkpubvarable.parkKey == parkKey)
                {

                    lockCarBll lockCarBll = new lockCarBll();
                    // Convert.ToInt32 turns "1" into 1 and null into 0; non-numeric text such as
                    // "abc" throws a FormatException, which the catch below turns into a result-0
                    // reply.
                    lockCarBll.UpdateSystemParameter(Convert.ToInt32(reserveStatus));

                    lockCarModel.relustmode relust = new lockCarModel.relustmode();
                    relust.result = 1;
                    relust.actionName = "pullSystemParamerSetting";
                    relust.msg = "线上无牌车出场推送到线下成功！";

                    return JsonConvert.SerializeObject(relust);
                }
                else
                {
                    lockCarModel.relustmode relust = new lockCarModel.relustmode();
                    relust.actionName = "pullSystemParamerSetting";
                    relust.msg = "车场parkKey错误！";
                    relust.result = 0;

                    return JsonConvert.SerializeObject(relust);
                }
            }
            catch (Exception ex)
            {
                LogManagement.WriteToFile("线上车场参数设置推送到线下", LogLevel.ERROR, ex);

                lockCarModel.relustmode relust = new lockCarModel.relustmode();
                relust.actionName = "pullSystemParamerSetting";
                relust.msg = "车场parkKey错误！";
                relust.result = 0;

                return JsonConvert.SerializeObject(relust);
            }
        }


        /// <summary>
        /// 获取本地图片数据
        /// </summary>
        /// <param name="UploadMaxCount"></param>
        /// <returns></returns>
        public List<ImageUploadModel> GetUploadImageList(int UploadMaxCount)
        {
            // Fills the list up to UploadMaxCount from four sources in turn: draft entries
            // (SyncState 0), draft exits (1), entries (3) and exits (4). Each later source is
            // queried only while the list is still short, and it is asked only for the missing
            // count.
            try
            {
                List<ImageUploadModel> result = new List<ImageUploadModel>();
                // This first query always asks for 50 rows, not UploadMaxCount, so with
                // UploadMaxCount 20 and 50 rows waiting the list holds 50 items and none of the
                // later sources is queried.
                DataTable dtEstEnterCarImg = dal.GetEstEnterCarImage(50);
                if (dtEstEnterCarImg != null && dtEstEnterCarImg.Rows.Count > 0)
                {
                    for (int i = 0; i < dtEstEnterCarImg.Rows.Count; i++)
                    {
                        string orderNo = dtEstEnterCarImg.Rows[i]["orderNo"].ToString();
                        string imagePath = dtEstEnterCarImg.Rows[i]["imgPath"].ToString();
                        string imgUrl = dtEstEnterCarImg.Rows[i]["imgUrl"].ToString();
                        ImageUploadModel imageUploadModel = new ImageUploadModel();
                        imageUploadModel.OrderNo = orderNo;
                        imageUploadModel.ImagePath = imagePath;
                        imageUploadModel.ImageUrl = imgUrl;
                        // A row whose file is missing on disk is still queued, with IsNeedUpload
                        // false, so ImageUpload only updates its flag and does not upload.
                        if (System.IO.File.Exists(imagePath))
                        {
                            imageUploadModel.IsNeedUpload = true;
                        }
                        else
                        {
                            imageUploadModel.IsNeedUpload = false;
                        }
                        // SyncState records which source query produced the row.
                        imageUploadModel.SyncState = 0;
                        result.Add(imageUploadModel);
                    }
                }
                // For example, UploadMaxCount 100 and 30 draft-entry rows ask GetEstOutCarImage
                // for 70 rows.
                if (result.Count < UploadMaxCount)
                {
                    DataTable dtEstOutCarImg = dal.GetEstOutCarImage(UploadMaxCount - result.Count);
                    if (dtEstOutCarImg != null && dtEstOutCarImg.Rows.Count > 0)
                    {
                        for (int i = 0; i < dtEstOutCarImg.Rows.Count; i++)
                        {
                            string orderNo = dtEstOutCarImg.Rows[i]["orderNo"].ToString();
                            string imagePath = dtEstOutCarImg.Rows[i]["imgPath"].ToString();
                            string imgUrl = dtEstOutCarImg.Rows[i]["imgUrl"].ToString();
                            ImageUploadModel imageUploadModel = new ImageUploadModel();
                            imageUploadModel.OrderNo = orderNo;
                            imageUploadModel.ImagePath = imagePath;
                            imageUploadModel.ImageUrl = imgUrl;
                            if (System.IO.File.Exists(imagePath))
                            {
                                imageUploadModel.IsNeedUpload = true;
                            }
                            else
                            {
                                imageUploadModel.IsNeedUpload = false;
                            }
                            imageUploadModel.SyncState = 1;
                            result.Add(imageUploadModel);
                        }
                    }
                }


                // The count now includes both draft sources, so entries only fill the space the
                // drafts left.
                if (result.Count < UploadMaxCount)
                {
                    DataTable dtEnterCarImg = dal.getEnterCarImg(UploadMaxCount - result.Count);
                    if (dtEnterCarImg.Rows.Count > 0)
                    {
                        for (int i = 0; i < dtEnterCarImg.Rows.Count; i++)
                        {
                            string orderNo = dtEnterCarImg.Rows[i]["orderNo"].ToString();
                            string imagePath = dtEnterCarImg.Rows[i]["imgpath"].ToString();
                            string imgUrl = dtEnterCarImg.Rows[i]["imgUrl"].ToString();
                            ImageUploadModel imageUploadModel = new ImageUploadModel();
                            imageUploadModel.OrderNo = orderNo;
                            imageUploadModel.ImagePath = imagePath;
                            imageUploadModel.ImageUrl = imgUrl;
                            if (System.IO.File.Exists(imagePath))
                            {
                                imageUploadModel.IsNeedUpload = true;
                            }
                            else
                            {
                                imageUploadModel.IsNeedUpload = false;
                            }
                            imageUploadModel.SyncState = 3;
                            result.Add(imageUploadModel);
                        }
                    }
                }


                // Exit images come last and get only what remains of the cap; with a full list
                // they are not queried.
                if (result.Count < UploadMaxCount)
                {
                    DataTable dtOutCarImg = dal.getOutCarImg(UploadMaxCount - result.Count);
                    if (dtOutCarImg.Rows.Count > 0)
                    {
                        for (int i = 0; i < dtOutCarImg.Rows.Count; i++)
                        {
                            string orderNo = dtOutCarImg.Rows[i]["orderNo"].ToString();
                            string imagePath = dtOutCarImg.Rows[i]["imgpath"].ToString();
                            string ycflag = dtOutCarImg.Rows[i]["ycflag"].ToString();
                            string imgUrl = dtOutCarImg.Rows[i]["imgUrl"].ToString();
                            ImageUploadModel imageUploadModel = new ImageUploadModel();
                            imageUploadModel.OrderNo = orderNo;
                            imageUploadModel.ImagePath = imagePath;
                            imageUploadModel.ImageUrl = imgUrl;
                            if (System.IO.File.Exists(imagePath))
                            {
                                imageUploadModel.IsNeedUpload = true;
                            }
                            else
                            {
                                imageUploadModel.IsNeedUpload = false;
                            }
                            imageUploadModel.SyncState = 4;
                            result.Add(imageUploadModel);
                        }
                    }
                }

                return result;
            }
            catch (Exception ex)
            {
                // Any failure from the DAL or the file checks goes to the caller, so the list is
                // either complete or not returned at all.
                throw ex;
            }
        }

        /// <summary>
        /// 修改图片上传状态
        /// </summary>
        /// <param name="typeFlag"></param>
        /// <param name="where"></param>
        /// <param name="Flag"></param>
        /// <param name="imgUrl"></param>
        /// <returns></returns>
        public int UpdateImageFlag(int typeFlag, string where, int Flag = 1, string imgUrl = "")
        {
            try
            {
                // typeFlag, where, Flag and imgUrl are passed through unchanged; ImageUpload calls
                // this with typeFlag 1, Flag 1 and a where of the form "and orderNo='…'".
                return dal.UpdateImageFlag(typeFlag, where, Flag, imgUrl);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        /// <summary>
        /// The new plate number, card type and entry time come back through the ref parameters,
        /// which the DAL call fills in; the int return is the DAL's result.
        /// </summary>
        public int AddCarInRecord(string plateNo, string plateColor, string sIP, ref string newPlateNo, ref string newCardType, ref string InTime)
        {
            return dal.AddCarInRecord(plateNo, plateColor, sIP, ref newPlateNo, ref newCardType, ref InTime);
        }

        /// <summary>
        /// Forwards to dal.AddCarOutRecord; when only plate and colour are given, the defaults are
        /// no charge, no gate name, controller 0, pay type 0, size 0 and card type "TmpA".
        /// </summary>
        public int AddOutRecord(string plateNo, string plateColor, decimal chargeMoney = 0, string _gateName = "", int _ctrlNumber = 0, int payType = 0, int bigSmall = 0, string cardType = "TmpA")
        {
            return dal.AddCarOutRecord(plateNo, plateColor, chargeMoney, _gateName, _ctrlNumber, payType, bigSmall, cardType);
        }

        /// <summary>
        /// 获取支付参数
        /// </summary>
        /// <returns></returns>
        public DataTable GetPayParameter()
        {
            // The query and the columns it returns are defined by the DAL alone.
            return dal.GetPayParameter();
        }

        /// <summary>
        /// 获取各个平台支付密钥
        /// </summary>
        /// <returns></returns>
        public DataTable GetZFBKeySet()
        {
            return dal.GetZFBKeySet();
        }

        /// <summary>
        /// 根据IP地址获取车道号
        /// </summary>
        /// <returns></returns>
        public DataTable GetCheDaoSet(string sIP)
        {
            return dal.GetCheDaoSet(sIP);
        }

        /// <summary>
        /// 上下班禁止临时卡出场
        /// </summary>
        /// <returns></returns>
        public bool ForbidCarOut()
        {
            // The bool comes straight from the DAL; no time or card-type check is made here.
            return dal.ForbidCarOut();
        }

        /// <summary>
        /// 加载自动补录车牌界面信息
        /// </summary>
        /// <returns></returns>
        public DataTable GetAutoCPHSet()
        {
            return dal.GetAutoCPHSet();
        }
        /// <summary>
        /// An overload without ref outputs, for callers that need only the DAL's int result.
        /// </summary>
        public int AddCarInRecord(string plateNo, string plateColor, string sIP)
        {
            return dal.AddCarInRecord(plateNo, plateColor, sIP);
        }
        /// <summary>
        /// Differs from the other AddOutRecord in taking sIP and only a charge amount, and it calls
        /// a different DAL overload.
        /// </summary>
        public int AddOutRecord(string plateNo, string plateColor, string sIP, decimal chargeMoney = 0)
        {
            return dal.AddCarOutRecord(plateNo, plateColor, sIP, chargeMoney);
        }

        /// <summary>
        /// isUnlicensedVehicle defaults to 0 and is forwarded unchanged with the order number.
        /// </summary>
        public int UpdateEstCarOutOpenGateStateByOrderNo(string orderNo, int isUnlicensedVehicle = 0)
        {
            return dal.UpdateEstCarOutOpenGateStateByOrderNo(orderNo, isUnlicensedVehicle);
        }

        /// <summary>
        /// 车主入场统计
        /// </summary>
        /// <param name="UserNO"></param>
        /// <param name="strCPH"></param>
        /// <param name="bFZDCW">是否限制定车位</param>
        /// <param name="iBigSmall"></param>
        /// <returns></returns>
        public DataTable GetComeCount(string UserNO, string strCPH, bool bFZDCW = false, int iBigSmall = 0)
        {
            // bFZDCW defaults to false and iBigSmall to 0; both are forwarded unchanged, so any
            // counting rule lives in the DAL.
            return dal.GetComeCount(UserNO, strCPH, bFZDCW, iBigSmall);
        }

        /// <summary>
        /// 判断当前车主剩余车位数是否大于0
        /// </summary>
        /// <param name="UserNO"></param>
        /// <returns></returns>
        public int GetPersonCount(string UserNO)
        {
            // The int is the DAL's count; the check against zero is left to the caller.
            return dal.GetPersonCount(UserNO);
        }

        /// <summary>
        /// 判断固定车是否显示为月卡，月卡信息
        /// </summary>
        /// <param name="CardNO"></param>
        /// <param name="dtIn"></param>
        /// <returns></returns>
        public DataTable GetInMoth(string CardNO, string dtIn)
        {
            // dtIn is passed as a string, as received, so its format must be one the DAL query
            // accepts.
            return dal.GetInMoth(CardNO, dtIn);
        }

    }
}
