/*
 * Handles remote requests to reserve or cancel a parking space and answers each with a
 * JSON-serialized relustmode. Both operations first compare the supplied parkKey with
 * Parkpubvarable.parkKey and refuse on a mismatch. A reservation also needs the reservation switch
 * from lockCarDal to be on. It then needs free capacity, which is total spaces plus the configured
 * adjustment minus cars already inside minus existing reservations. Exceptions are logged and
 * their message goes back in msg, so neither method throws to its caller.
 */
using System;
using System.Collections.Generic;
using ParkingData;
using ParkingSqlHelper;
using ParkingModel;

namespace ParkingBll
{
    public class reserveParkSpaceBll
    {
        private reserveParkSpaceDal dal = new reserveParkSpaceDal();

        /// <summary>
        /// Every branch here sets result to 1, including refusals and errors, so callers can tell
        /// outcomes apart only by msg and by whether data is set.
        /// </summary>
        public string reserveParkSpace(string parkKey, string carNo, string arriveTime, string orderNo, string arriveEndTime)
        {
            reserveParkSpaceModel.relustmode relust = new reserveParkSpaceModel.relustmode();
            try
            {
                if (parkKey == Parkpubvarable.parkKey)
                {
                    readConfigBll configbll = new readConfigBll();
                    int cleanCarSpace = configbll.getTotalCarSpace();//总车位

                    SystemParameterBll syspbll = new SystemParameterBll();
                    Dictionary<string, string> syspdic = syspbll.GetSystemParameter();
                    // A null dictionary or a missing key yields "0". A non-numeric value makes
                    // Convert.ToInt32 throw, and the catch below turns that into an error
                    // response.
                    int ParkingSpaceIncreaseOrDecrease = Convert.ToInt32(syspdic != null ? ((syspdic.ContainsKey("ParkingSpaceIncreaseOrDecrease")) ? syspdic["ParkingSpaceIncreaseOrDecrease"] : "0") : "0");
                    // Example: 100 configured spaces with an adjustment of -5 gives a capacity of
                    // 95.
                    cleanCarSpace = cleanCarSpace + ParkingSpaceIncreaseOrDecrease;

                    enterCarDal encnd = new enterCarDal();
                    int cnFCout = encnd.getcnCout();//已经进入场内的车辆

                    int reserveCarCount = 0;

                    lockCarDal lockd = new lockCarDal();
                    // When this returns false, no counts are checked and the request is refused
                    // with the offline-disabled message.
                    bool reserveEnabled = lockd.GetMYCHECHANGXITONGSETParameter();//是否开启预约功能
                    if (reserveEnabled)
                    {
                        reserveParkSpaceDal rpsd = new reserveParkSpaceDal();
                        reserveCarCount = rpsd.GetReserveCarCount();//获取已预约车辆数
                        // Example: capacity 95, 80 cars inside and 14 reservations leaves 1, so
                        // the reservation is attempted. With 15 reservations the result is 0 and
                        // the lot is reported full.
                        if ((cleanCarSpace - cnFCout - reserveCarCount) > 0)
                        {
                            //可以预约车位                       
                            if (dal.reserveParkSpace(orderNo, carNo, arriveTime, arriveEndTime))
                            {
                                // The success response leaves data unset, while each non-success
                                // response in this method sets it to c<int>(0).
                                relust.result = 1;
                                relust.msg = "车位预定成功!";
                                relust.actionName = "reserveParkSpace";
                                return Newtonsoft.Json.JsonConvert.SerializeObject(relust);
                            }
                            else
                            {
                                relust.result = 1;
                                relust.msg = "车位预定失败！";
                                relust.actionName = "reserveParkSpace";
                                relust.data = new c<int>(0);
                                return Newtonsoft.Json.JsonConvert.SerializeObject(relust);
                            }
                        }
                        else
                        {
                            //预定位置大于剩余位置
                            relust.result = 1;
                            relust.msg = "车位已满！";
                            relust.actionName = "reserveParkSpace";
                            relust.data = new c<int>(0);
                            return Newtonsoft.Json.JsonConvert.SerializeObject(relust);
                        }
                    }
                    else
                    {
                        relust.result = 1;
                        relust.msg = "线下未启用预约功能，预定失败！";
                        relust.actionName = "reserveParkSpace";
                        relust.data = new c<int>(0);
                        return Newtonsoft.Json.JsonConvert.SerializeObject(relust);
                    }
                }
                else
                {
                    relust.result = 1;
                    relust.msg = "车场parkKey错误！";
                    relust.actionName = "reserveParkSpace";
                    relust.data = new c<int>(0);
                    return Newtonsoft.Json.JsonConvert.SerializeObject(relust);
                }
            }
            catch (Exception er)
            {              
                // Errors from any step, including the config, count and insert calls, end here.
                // They are logged and the exception message is sent back instead of being
                // rethrown.
                LogManagement.WriteToFile("预约车位处理过程异常", LogLevel.ERROR, er);
                relust.result = 1;
                relust.msg = er.Message;
                relust.actionName = "reserveParkSpace";
                relust.data = new c<int>(0);
                return Newtonsoft.Json.JsonConvert.SerializeObject(relust);
            }
        }

        /// <summary>
        /// Unlike reservation, this method sets result to 1 only on success and to 0 for a key
        /// mismatch, a failed cancel or an exception. Its actionName is "cancelReseParkSpace".
        /// </summary>
        public string canelResParkSpace(string parkKey, string orderNo)
        {
            reserveParkSpaceModel.relustmode relust = new reserveParkSpaceModel.relustmode();
            try
            {
                if (parkKey == Parkpubvarable.parkKey)
                {
                    // Only the order number is passed to the data layer, so no car-number or time
                    // check is made here.
                    if (dal.canelResParkSpace(orderNo))
                    {
                        //成功
                        relust.result = 1;
                        relust.msg = "取消预定成功!";
                        relust.actionName = "cancelReseParkSpace";
                        return Newtonsoft.Json.JsonConvert.SerializeObject(relust);
                    }
                    else
                    {
                        //失败
                        relust.result = 0;
                        relust.msg = "取消车位预定失败";
                        relust.actionName = "cancelReseParkSpace";
                        return Newtonsoft.Json.JsonConvert.SerializeObject(relust);
                    }
                }
                else
                {
                    //失败
                    relust.result = 0;
                    relust.msg = "车场parkKey错误！";
                    relust.actionName = "cancelReseParkSpace";
                    return Newtonsoft.Json.JsonConvert.SerializeObject(relust);
                }
            }
            catch (Exception er)
            {              
                // Exceptions are logged and returned with result 0 rather than rethrown.
                LogManagement.WriteToFile("预约车位取消处理过程异常", LogLevel.ERROR, er);
                relust.result = 0;
                relust.msg = er.Message;
                relust.actionName = "cancelReseParkSpace";
                return Newtonsoft.Json.JsonConvert.SerializeObject(relust);
            }
        }
    }
}
