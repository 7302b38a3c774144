/*
 * Receives pushes from a remote service about people, monthly cars, monthly-car cancellations and
 * top-ups, and visitor cars, and applies each through mthCarIssuePushDal. Every push method
 * follows one pattern: compare parkKey with Parkpubvarable.parkKey, call the data layer, and
 * return a JSON relustmode. result is 1 on success and 0 on a key mismatch, a failed write or an
 * exception, with either a fixed message or the exception's message. The remaining methods pass
 * straight through to the data layer without any key check.
 */
using System;
using ParkingSqlHelper;
using System.Data.SqlClient;
using System.Data;
using ParkingModel;
using ParkingData;
using Newtonsoft.Json;
using System.Security.Cryptography;

namespace ParkingBll
{
    public class mthCarIssuePushBll
    {
        mthCarIssuePushDal dal = new mthCarIssuePushDal();
        /// <summary>
        /// All person fields reach the data layer as the strings received; none is validated or
        /// parsed here.
        /// </summary>
        public string personPush(string parkKey,string userNo,string userName,string sex,string homeAddress,string mobNumber,string carSpalcesNum)
        {
            mthCarIssuePushModel.relustmode jsonModel = new mthCarIssuePushModel.relustmode();
            try
            {
                if (parkKey == Parkpubvarable.parkKey)
                {
                    if (dal.personPush(userNo, userName, sex, homeAddress, mobNumber, carSpalcesNum))
                    {
                        jsonModel.result = 1;
                        jsonModel.msg = "人事下发成功!";
                        jsonModel.actionName = "personPush";
                        return JsonConvert.SerializeObject(jsonModel);
                    }
                    else
                    {
                        jsonModel.result = 0;
                        jsonModel.msg = "人事下发失败";
                        jsonModel.actionName = "personPush";
                        return JsonConvert.SerializeObject(jsonModel);
                    }
                }
                else
                {
                    // Key mismatches and exceptions here reply with actionName mthCarIssuePush,
                    // while the success and failure replies use personPush, so a caller matching
                    // on actionName sees both.
                    jsonModel.result = 0;
                    jsonModel.msg = "车场parkKey错误！";
                    jsonModel.actionName = "mthCarIssuePush";
                    return JsonConvert.SerializeObject(jsonModel);
                }
            }
            catch (Exception ex)
            {
                // The log gets only a fixed text; the caller receives the exception message.
                LogManagement.WriteToFile("personPush 方法执行出错", LogLevel.Error);

                jsonModel.result = 0;
                jsonModel.msg = ex.Message;
                jsonModel.actionName = "mthCarIssuePush";
                return JsonConvert.SerializeObject(jsonModel);
            }
        }

        /// <summary>
        /// Remarks is optional and defaults to an empty string.
        /// </summary>
        public string mthCarIssuePush(string parkKey, string carNo, string carType, string userName, string beginTime, string endTime, string iusseTime, string Remarks = "")
        {
            mthCarIssuePushModel.relustmode jsonModel = new mthCarIssuePushModel.relustmode();
            try
            {
                if (parkKey == Parkpubvarable.parkKey)
                {
                    // The data layer takes the values in a different order from this method's
                    // parameters: plate, begin, end, user name, car type, issue time, remarks.
                    // Keep that order when changing either side.
                    if (dal.syncCarInfoYun(carNo, beginTime, endTime, userName, carType, iusseTime, Remarks))
                    {
                        jsonModel.result = 1;
                        jsonModel.msg = "月卡发行下发成功!";
                        jsonModel.actionName = "mthCarIssuePush";
                        return JsonConvert.SerializeObject(jsonModel);
                    }
                    else
                    {
                        jsonModel.result = 0;
                        jsonModel.msg = "月卡发行下发失败";
                        jsonModel.actionName = "mthCarIssuePush";
                        return JsonConvert.SerializeObject(jsonModel);
                    }
                }
                else
                {
                    jsonModel.result = 0;
                    jsonModel.msg = "车场parkKey错误！";
                    jsonModel.actionName = "mthCarIssuePush";
                    return JsonConvert.SerializeObject(jsonModel);
                }
            }
            catch (Exception ex)
            {
                LogManagement.WriteToFile("mthCarIssuePush 方法执行出错", LogLevel.Error);

                jsonModel.result = 0;
                jsonModel.msg = ex.Message;
                jsonModel.actionName = "mthCarIssuePush";
                return JsonConvert.SerializeObject(jsonModel);
            }
        }
        /// <summary>
        /// 推送访客车辆信息
        /// </summary>
        /// <param name="carNo">车牌号码</param>
        /// <param name="beginTime">开始时间</param>
        /// <param name="endTime">结束时间</param>
        /// <param name="modifyTime">修改时间</param>
        /// <param name="Remarks">备注</param>
        /// <param name="status">状态，1开启，0关闭</param>
        /// <param name="BusinessName">商户名称</param>
        public string AddVisitorVehicle(string parkKey, string carNo, string beginTime, string endTime,string modifyTime,string Remarks, string status,string BusinessName)
        {
            // Replies use lockCarModel.relustmode rather than this class's model, with actionName
            // CarVisitorPush on every path.
            lockCarModel.relustmode jsonModel = new lockCarModel.relustmode();
            try
            {
                if (parkKey == Parkpubvarable.parkKey)
                {
                    // Only the exact text 1 adds the visitor car; any other status, including 0,
                    // null or an unknown value, deletes it.
                    if (status == "1")
                    {
                        // Success means the data layer reported at least one affected row.
                        // BusinessName is passed only when adding.
                        if (dal.AddVisitorVehicle(carNo, beginTime, endTime, modifyTime, BusinessName) > 0)
                        {
                            jsonModel.result = 1;
                            jsonModel.msg = "新增访客车辆成功!";
                            jsonModel.actionName = "CarVisitorPush";
                            return JsonConvert.SerializeObject(jsonModel);
                        }
                        else
                        {
                            jsonModel.result = 0; 
                            jsonModel.msg = "新增访客车辆失败!";
                            jsonModel.actionName = "CarVisitorPush";
                            return JsonConvert.SerializeObject(jsonModel);
                        }
                    }
                    else
                    {
                        // Deletion passes the plate and the three time values; zero affected rows
                        // is reported as a failed delete.
                        if (dal.DelVisitorVehicle(carNo, beginTime, endTime, modifyTime) > 0)
                        {
                            jsonModel.result = 1;
                            jsonModel.msg = "删除访客车辆成功!";
                            jsonModel.actionName = "CarVisitorPush";
                            return JsonConvert.SerializeObject(jsonModel);
                        }
                        else
                        {
                            jsonModel.result = 0;
                            jsonModel.msg = "删除访客车辆失败!";
                            jsonModel.actionName = "CarVisitorPush";
                            return JsonConvert.SerializeObject(jsonModel);
                        }
                    }
                }
                else
                {
                    jsonModel.result = 0;
                    jsonModel.msg = "车场parkKey错误！";
                    jsonModel.actionName = "CarVisitorPush";
                    return JsonConvert.SerializeObject(jsonModel);
                }
            }
            catch (Exception ex)
            {
                LogManagement.WriteToFile("AddVisitorVehicle 方法执行出错", LogLevel.Error);

                jsonModel.result = 0;
                jsonModel.msg = ex.Message;
                jsonModel.actionName = "CarVisitorPush";
                return JsonConvert.SerializeObject(jsonModel);
            }
        }

        /// <summary>
        /// Cancels a monthly car by plate alone, with the same key check and reply pattern as the
        /// other pushes.
        /// </summary>
        public string mthCarFailPush(string parkKey, string carNo)
        {
            mthCarIssuePushModel.relustmode jsonModel = new mthCarIssuePushModel.relustmode();
            try
            {
                if (parkKey == Parkpubvarable.parkKey)
                {
                    if (dal.mthCarFailPush(carNo))
                    {
                        jsonModel.result = 1;
                        jsonModel.msg = "月租车注销下发成功!";
                        jsonModel.actionName = "mthCarFailPush";
                        return JsonConvert.SerializeObject(jsonModel);
                    }
                    else
                    {
                        jsonModel.result = 0;
                        jsonModel.msg = "月租车注销下发失败";
                        jsonModel.actionName = "mthCarFailPush";
                        return JsonConvert.SerializeObject(jsonModel);
                    }
                }
                else
                {
                    jsonModel.result = 0;
                    jsonModel.msg = "车场parkKey错误！";
                    jsonModel.actionName = "mthCarFailPush";
                    return JsonConvert.SerializeObject(jsonModel);
                }
            }
            catch (Exception ex)
            {
                LogManagement.WriteToFile("mthCarFailPush 方法执行出错", LogLevel.Error);

                jsonModel.result = 0;
                jsonModel.msg = ex.Message;
                jsonModel.actionName = "mthCarFailPush";
                return JsonConvert.SerializeObject(jsonModel);
            }
        }

        /// <summary>
        /// carSpaceNo is optional and defaults to an empty string. The amount and times are
        /// forwarded as text, exactly as received.
        /// </summary>
        public string mthCarChargePush(string parkKey, string carNo, string beginTime, string endTime, string chargeTime, string chargeMoney, string carSpaceNo = "")
        {
            mthCarIssuePushModel.relustmode jsonModel = new mthCarIssuePushModel.relustmode();
            try
            {
                if (parkKey == Parkpubvarable.parkKey)
                {
                    if (dal.mthCarChargePush(carNo, beginTime, endTime, chargeTime, chargeMoney, carSpaceNo))
                    {
                        jsonModel.result = 1;
                        jsonModel.msg = "月租车充值下发成功!";
                        jsonModel.actionName = "mthCarChargePush";
                        return JsonConvert.SerializeObject(jsonModel);
                    }
                    else
                    {
                        jsonModel.result = 0;
                        jsonModel.msg = "月租车充值下发失败";
                        jsonModel.actionName = "mthCarChargePush";
                        return JsonConvert.SerializeObject(jsonModel);
                    }
                }
                else
                {
                    jsonModel.result = 0;
                    jsonModel.msg = "车场parkKey错误！";
                    jsonModel.actionName = "mthCarChargePush";
                    return JsonConvert.SerializeObject(jsonModel);
                }
            }
            catch (Exception ex)
            {
                LogManagement.WriteToFile("mthCarChargePush 方法执行出错", LogLevel.Error);

                jsonModel.result = 0;
                jsonModel.msg = ex.Message;
                jsonModel.actionName = "mthCarChargePush";
                return JsonConvert.SerializeObject(jsonModel);
            }
        }

        /// <summary>
        /// Passes through with no parkKey check and returns the data layer's bool.
        /// </summary>
        public bool UpdateSetMachineNo(string sMachineNo, string sUserNo, string sParkNo)
        {
            return dal.UpdateSetMachineNo(sMachineNo,sUserNo, sParkNo);
        }
        /// <summary>
        /// The argument is handed to the data layer's lookup by card number, GetCardIssueByCardNO.
        /// </summary>
        public DataTable GetCardIssueByCPH(string CardNO)
        {
            return dal.GetCardIssueByCardNO(CardNO);
        }

        /// <summary>
        /// Both flag updates take no arguments and return the data layer's integer result
        /// unchanged.
        /// </summary>
        public int UpdateMthCarFlag()
        {
            return dal.UpdateMthCarFlag();
        }

        public int UpdateMthCarChargeFlag()
        {
            return dal.UpdateMthCarChargeFlag();
        }
    }
}
