/*
 * Moves vehicle entry and exit records between the local database and remote HTTP endpoints in
 * both directions. EnterCar and PullInOutCarToCMB are the outbound side: each reads pending rows
 * through the dal member, builds one request per row, posts it, and writes a success or failure
 * flag back by order number. The four pull methods are the inbound side: each checks the caller's
 * parkKey against Parkpubvarable.parkKey, hands the fields to the matching dal method and returns
 * the outcome serialized as JSON. Connection settings, keys and timing all come from
 * Parkpubvarable.
 */
using ParkingData;
using ParkingModel;
using ParkingSqlHelper;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;

namespace ParkingBll
{
    /// <summary>
    /// 车辆入场相关处理
    /// </summary>
    public partial class enterCarBll
    {
        //查询数据库enterCar表为未上传的数据，然后通过http方式POST到服务器，并返回结果状态，更新到数据库
        public void EnterCar() {
            // An exception on any row ends the whole pass, so later rows wait for a later call.
            // The exception is only logged and is not rethrown, so callers never see it.
            try
            {
                // Rows come back in the order selected by Parkpubvarable.RecordSort, and they are
                // posted in that order.
                DataTable dt = dal.getEnterCar(Parkpubvarable.RecordSort);
                if (dt.Rows.Count > 0)
                {
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        string orderNo = dt.Rows[i]["orderNo"].ToString();
                        string carNo = dt.Rows[i]["carNo"].ToString();
                        string enterTime = dt.Rows[i]["enterTime"].ToString();
                        string carType = dt.Rows[i]["carType"].ToString();
                        string gateName = dt.Rows[i]["gateName"].ToString();
                        string operatorName = dt.Rows[i]["operatorName"].ToString();
                        string reserveOrderNo = dt.Rows[i]["reserveOrderNo"].ToString();
                        string imgPath = dt.Rows[i]["imgpath"].ToString();
                        // imgUrl is sent as an empty string. The same empty value is passed to
                        // both the success update and the failure update below.
                        string imgUrl = "";
                        dynamic enterCarObj = new System.Dynamic.ExpandoObject();
                        enterCarObj.version = Parkpubvarable.InterfaceVersion;
                        enterCarObj.key = Parkpubvarable.parkKey;
                        enterCarObj.carNo = carNo;
                        enterCarObj.orderNo = orderNo;
                        enterCarObj.enterTime = enterTime;
                        enterCarObj.carType = carType;
                        enterCarObj.gateName = gateName;
                        enterCarObj.operatorName = operatorName;
                        enterCarObj.reserveOrderNo = reserveOrderNo;
                        enterCarObj.imgUrl = imgUrl;
                        // The response text is deserialized into resultEnterModel. A resultcode of
                        // exactly 1 counts as success; any other value goes to the failure flag.
                        string enterCarMsg = HttpApi.HttpPost("EnterCar", Newtonsoft.Json.JsonConvert.SerializeObject(enterCarObj));
                        resultEnterModel restJsEnter = Newtonsoft.Json.JsonConvert.DeserializeObject<resultEnterModel>(enterCarMsg);
                        // lockstatus and walletTotalMoney from the response are stored in both
                        // branches, so the fail path also writes whatever values the server
                        // returned.
                        if (restJsEnter.resultcode == 1)
                        {
                            //更新本地数据库中解锁次数及锁状态
                            dal.UpdateEnterCarFlag(orderNo, restJsEnter.lockstatus, restJsEnter.walletTotalMoney, imgUrl);
                        }
                        else
                        {
                            //更入场记录上传失败标识
                            dal.UpdateEnterCarFailFlag(orderNo, restJsEnter.lockstatus, restJsEnter.walletTotalMoney, imgUrl);
                        }
                        // The pause follows every row, including the last one, so a pass over n
                        // rows waits n times HttpPostIntervalTime.
                        System.Threading.Thread.Sleep(Parkpubvarable.HttpPostIntervalTime);
                    }
                }
            }
            catch (Exception ex)
            {
                LogManagement.WriteToFile("车辆入场记录错误", LogLevel.Error, ex);
            }
        }

        /// <summary>
        /// 拉取并上传进出车辆数据到招行停车平台
        /// </summary>
        public void PullInOutCarToCMB()
        {
            // Unlike EnterCar, failures here are rethrown to the caller. An exception in the entry
            // loop also skips the whole exit loop for this call.
            try
            {

                //获取进场数据上传到招行
                DataTable inCarDt = dal.GetCMBEnterCar();
                if (inCarDt != null && inCarDt.Rows.Count > 0)
                {
                    for (int i = 0; i < inCarDt.Rows.Count; i++)
                    {
                        string orderNo = inCarDt.Rows[i]["orderNo"].ToString();
                        string carNo = inCarDt.Rows[i]["carNo"].ToString();
                        //处理车辆进场消息数据
                        InData inData = new InData();
                        // If CMBParkCode is not numeric, this throws before anything is sent.
                        inData.park_code = Convert.ToInt64(Parkpubvarable.CMBParkCode); //停车场在平台统一下发的车场识别码
                        inData.in_code = 1;
                        inData.vpl_number = carNo;
                        // A plate that starts with "cmb" gets the park code prefixed as text. For
                        // example, with park code 1001, the plate "cmb88" becomes "1001cmb88".
                        if (inData.vpl_number.Contains("cmb") && inData.vpl_number.Substring(0, 3) == "cmb") //过滤粤A23456-cmb
                        {
                            inData.vpl_number = inData.park_code + inData.vpl_number;
                        }
                        inData.record_id = orderNo;
                        // The enterTime text is parsed with Convert.ToDateTime under the current
                        // culture and then converted by ConvertDateTimeInt. A value that cannot be
                        // parsed throws and ends the pass.
                        inData.in_time = toolHelper.ConvertDateTimeInt(Convert.ToDateTime(inCarDt.Rows[i]["enterTime"].ToString()));
                        inData.car_type = 1; //1：临时，2：月租，3：储值，4：免费
                        inData.power_type = 1; //车牌类型 1蓝牌 2黄牌 3黑牌 4白牌 5港车8武车9 9 警车10/16(代表白新式)（无效）中空车车牌：绿牌 11双层巴士车牌：绿牌 12新能源大车（黄绿）：13 新能源小车（绿绿）：14 其他：20
                        inData.return_auto_state = 1; //入场车辆驶离车闸状态 0：自动返回 1：手动活拉动闸杆
                        inData.appid = Parkpubvarable.CMBAppId;
                        string inDataStr = Newtonsoft.Json.JsonConvert.SerializeObject(inData);
                        // The sign is computed from every other field as serialized just before
                        // sign is assigned. All fields must therefore be set before this line, or
                        // the sign will not match the values sent.
                        inData.sign = toolHelper.CreateMd5Sign(Newtonsoft.Json.JsonConvert.DeserializeObject<Dictionary<string, object>>(inDataStr), Parkpubvarable.CMBAppSecret);
                        // GetProperties turns the object into the request body text. The final
                        // character of that text is dropped, and an empty result is sent as it is.
                        string senddata = toolHelper.GetProperties<InData>(inData);
                        if (!string.IsNullOrEmpty(senddata))
                        {
                            senddata = senddata.Substring(0, senddata.Length - 1);
                        }
                        string inresult = HttpApi.PostData(Parkpubvarable.CMBApiUrl.TrimEnd('/') + "/Indata", senddata);
                        // An empty response writes no flag, so the row's stored state is left as
                        // it was.
                        if (!string.IsNullOrEmpty(inresult))
                        {
                            Newtonsoft.Json.Linq.JObject inresultjo = (Newtonsoft.Json.Linq.JObject)Newtonsoft.Json.JsonConvert.DeserializeObject(inresult);
                            // A status other than "0" stores flag 2 with uid 0. A status of "0"
                            // stores flag 1 with the returned uid, but only when a data object is
                            // present; without one, nothing is written.
                            if (inresultjo["status"].ToString() != "0")
                            {
                                dal.UpdateCMBEnterCarFlag(orderNo, 0, 2);
                            }
                            else
                            {
                                if (inresultjo["data"] != null)
                                {
                                    // data is re-parsed from its string form, and its uid must
                                    // convert to an Int32, or the pass throws.
                                    Newtonsoft.Json.Linq.JObject dataresult = Newtonsoft.Json.Linq.JObject.Parse(inresultjo["data"].ToString());
                                    dal.UpdateCMBEnterCarFlag(orderNo, Convert.ToInt32(dataresult["uid"].ToString()), 1);
                                }
                            }
                        }
                    }
                }

                //处理出场车辆上传到招行
                DataTable outCarDt = dal.GetCMBOutCar();
                if (outCarDt != null && outCarDt.Rows.Count > 0)
                {
                    for (int i = 0; i < outCarDt.Rows.Count; i++)
                    {
                        // A row with no enterTime is marked with flag 2 and is never sent, because
                        // the exit request below needs an entry time.
                        if (string.IsNullOrEmpty(outCarDt.Rows[i]["enterTime"].ToString())) //防止没有进场记录无法上传出场记录
                        {
                            dal.UpdateCMBOutCarFlag(outCarDt.Rows[i]["orderNo"].ToString(), 2);
                            continue;
                        }
                        Outdata outdata = new Outdata();
                        outdata.park_code = Convert.ToInt64(Parkpubvarable.CMBParkCode);
                        // The codes are flipped relative to the entry request, which sends in_code
                        // 1 and sets no out_code.
                        outdata.in_code = 0;
                        outdata.out_code = 1;
                        outdata.vpl_number = outCarDt.Rows[i]["carNo"].ToString();
                        if (outdata.vpl_number.Contains("cmb") && outdata.vpl_number.Substring(0, 3) == "cmb") //过滤粤A23456-cmb
                        {
                            outdata.vpl_number = outdata.park_code + outdata.vpl_number;
                        }
                        outdata.record_id = outCarDt.Rows[i]["orderNo"].ToString();
                        outdata.in_time = toolHelper.ConvertDateTimeInt(Convert.ToDateTime(outCarDt.Rows[i]["enterTime"].ToString()));
                        outdata.out_time = toolHelper.ConvertDateTimeInt(Convert.ToDateTime(outCarDt.Rows[i]["outTime"].ToString()));
                        outdata.car_type = 1;
                        outdata.power_type = 1;
                        outdata.appid = Parkpubvarable.CMBAppId;
                        // All payment rows for this order are gathered into one charge_items list.
                        DataTable payDt = dal.GetCMBPayOrder(outCarDt.Rows[i]["orderNo"].ToString());
                        if (payDt != null && payDt.Rows.Count > 0)
                        {
                            var charge_items = new List<charge_items>();
                            for (int j = 0; j < payDt.Rows.Count; j++)
                            {
                                charge_items items = new charge_items();
                                // payMoney is multiplied by 100 as a decimal, and Convert.ToInt32
                                // then rounds half to even. For example, 12.5 gives 1250, and
                                // 0.125 gives 12.5, which rounds to 12. should_pay is filled with
                                // the same value.
                                items.actual_pay = Convert.ToInt32(Convert.ToDecimal(payDt.Rows[j]["payMoney"].ToString()) * 100); //实际支付单位分
                                items.pay_type = 99;
                                items.seq_num = payDt.Rows[j]["payOrderNo"].ToString();
                                items.should_pay = Convert.ToInt32(Convert.ToDecimal(payDt.Rows[j]["payMoney"].ToString()) * 100); //停车费用单位分
                                items.time = toolHelper.ConvertDateTimeInt(Convert.ToDateTime(payDt.Rows[j]["payTime"].ToString())); //支付时间 单位秒
                                items.toll_colletor = "收费员";
                                charge_items.Add(items);
                            }
                            // charge_items is stored as a JSON string field, so the signature
                            // covers it as text, not as a nested array.
                            outdata.charge_items = Newtonsoft.Json.JsonConvert.SerializeObject(charge_items);
                        }
                        else
                        {
                            // An order with no payments still sends an empty JSON array string.
                            outdata.charge_items = "[]";
                        }
                        string outdataStr = Newtonsoft.Json.JsonConvert.SerializeObject(outdata);
                        outdata.sign = toolHelper.CreateMd5Sign(Newtonsoft.Json.JsonConvert.DeserializeObject<Dictionary<string, object>>(outdataStr), Parkpubvarable.CMBAppSecret);
                        string senddata = toolHelper.GetProperties<Outdata>(outdata);
                        if (!string.IsNullOrEmpty(senddata))
                        {
                            senddata = senddata.Substring(0, senddata.Length - 1);

                        }
                        string outresult = HttpApi.PostData(Parkpubvarable.CMBApiUrl.TrimEnd('/') + "/Outdata", senddata);
                        if (!string.IsNullOrEmpty(outresult))
                        {
                            Newtonsoft.Json.Linq.JObject resultjo = (Newtonsoft.Json.Linq.JObject)Newtonsoft.Json.JsonConvert.DeserializeObject(outresult);
                            // Exits store only flag 2 for a nonzero status or flag 1 for "0". No
                            // uid is read from the response here.
                            if (resultjo["status"].ToString() != "0")
                            {
                                dal.UpdateCMBOutCarFlag(outCarDt.Rows[i]["orderNo"].ToString(), 2);
                            }
                            else
                            {
                                dal.UpdateCMBOutCarFlag(outCarDt.Rows[i]["orderNo"].ToString(), 1);
                            }
                        }


                    }
                }
            }
            catch (Exception e)
            {
                // The exception goes on to the caller after being caught, with no logging here.
                throw e;
            }
        }
        //接收sql server推送的入场记录并写入库
        public string pullEnterCar(string parkKey,
            string carNo,
            string orderNo,
            string enterTime,
            string carType,
            string gateName,
            string operatorName)
        {
            try
            {
                // The key must match exactly, using ordinal, case-sensitive string equality. A
                // null parkKey never matches a non-null configured key.
                if (Parkpubvarable.parkKey == parkKey)
                {
                    // The dal result is serialized as it stands, so the caller receives whatever
                    // shape dal.pullEnterCar returns.
                    return Newtonsoft.Json.JsonConvert.SerializeObject(dal.pullEnterCar(
                    carNo,
                    orderNo,
                    enterTime,
                    carType,
                    gateName,
                    operatorName));
                }
                else
                {
                    // On a key mismatch, nothing is passed to dal and a result of 0 is returned
                    // with actionName identifying this method.
                    return Newtonsoft.Json.JsonConvert.SerializeObject(new lockCarModel.relustmode { actionName = "pullEnterCar", msg = "车场parkKey错误！", result = 0 });
                }
            }
            catch (Exception ex)
            {
                // Errors never propagate. They are logged and returned as JSON carrying ex.Message
                // with result 0.
                LogManagement.WriteToFile("车辆入场记录推送错误", LogLevel.Error, ex);
                return Newtonsoft.Json.JsonConvert.SerializeObject(new lockCarModel.relustmode { actionName = "pullEnterCar", msg = "车辆入场记录推送错误:" + ex.Message, result = 0 });
            }
        }
        //接收sql server推送的入场记录并写入库(app带账户)
        public string pullAppEnterCar(string parkKey,
            string carNo,
            string orderNo,
            string enterTime,
            string carType,
            string gateName,
            string operatorName)
        {
            try
            {
                if (Parkpubvarable.parkKey == parkKey)
                {
                    // This works exactly like pullEnterCar but forwards to dal.pullAppEnterCar, so
                    // the key check and error JSON differ only in actionName.
                    return Newtonsoft.Json.JsonConvert.SerializeObject(dal.pullAppEnterCar(
                    carNo,
                    orderNo,
                    enterTime,
                    carType,
                    gateName,
                    operatorName));
                }
                else
                {
                    return Newtonsoft.Json.JsonConvert.SerializeObject(new lockCarModel.relustmode { actionName = "pullAppEnterCar", msg = "车场parkKey错误！", result = 0 });
                }
            }
            catch (Exception ex)
            {
                // The log text is the same one pullEnterCar uses, so only the returned actionName
                // tells the two apart.
                LogManagement.WriteToFile("车辆入场记录推送错误", LogLevel.Error, ex);
                return Newtonsoft.Json.JsonConvert.SerializeObject(new lockCarModel.relustmode { actionName = "pullAppEnterCar", msg = "车辆入场记录推送错误:" + ex.Message, result = 0 });
            }
        }

        //接收sql server推送的出场记录并写入库(app带账户)
        public string pullAppOutCar(string parkKey,
            string carNo,
            string orderNo,
            string outTime,
            string carType,
            string gateName,
            string operatorName,
             string totalAmount,
            string payType)
        {
            try
            {
                if (Parkpubvarable.parkKey == parkKey)
                {
                    // totalAmount and payType are passed through as strings. Any parsing of them
                    // happens in dal.pullAppOutCar, not here.
                    return Newtonsoft.Json.JsonConvert.SerializeObject(dal.pullAppOutCar(
                    carNo,
                    orderNo,
                    outTime,
                    carType,
                    gateName,
                    operatorName,
                    totalAmount,
                    payType));
                }
                else
                {
                    return Newtonsoft.Json.JsonConvert.SerializeObject(new lockCarModel.relustmode { actionName = "pullAppOutCar", msg = "车场parkKey错误！", result = 0 });
                }
            }
            catch (Exception ex)
            {
                // Exit-side errors are logged under their own message and returned as JSON with
                // result 0 instead of being thrown.
                LogManagement.WriteToFile("车辆出场记录推送错误", LogLevel.Error, ex);
                return Newtonsoft.Json.JsonConvert.SerializeObject(new lockCarModel.relustmode { actionName = "pullAppOutCar", msg = "车辆出场记录推送错误:" + ex.Message, result = 0 });
            }
        }
        //接收sql server推送的出场记录并写入库
        public string pullOutCar(string parkKey,
            string carNo,string orderNo,
            string outTime,string carType,
            string gateName,string operatorName,
            string totalAmount,string payType, bool isWriteRecord = true)
        {
            try
            {
                if (Parkpubvarable.parkKey == parkKey)
                {
                    // isWriteRecord defaults to true and is forwarded unchanged, which is the only
                    // input that pullAppOutCar lacks.
                    return Newtonsoft.Json.JsonConvert.SerializeObject(dal.pullOutCar(
                    carNo,
                    orderNo,
                    outTime,
                    carType,
                    gateName,
                    operatorName,
                    totalAmount, payType, isWriteRecord));
                }
                else
                {
                    return Newtonsoft.Json.JsonConvert.SerializeObject(new lockCarModel.relustmode { actionName = "pullOutCar", msg = "车场parkKey错误！", result = 0 });
                }
            }
            catch (Exception ex)
            {
                // As in the other pull methods, the exception is logged and converted to a
                // result-0 JSON reply, so callers must inspect result rather than catch.
                LogManagement.WriteToFile("车辆出场记录推送错误", LogLevel.Error, ex);
                return Newtonsoft.Json.JsonConvert.SerializeObject(new lockCarModel.relustmode { actionName = "pullOutCar", msg = "车辆出场记录推送错误:" + ex.Message, result = 0 });
            }
        }
    }
}
