/*
 * Wraps the data layer's lock and unlock of a car, identified by orderNo, in JSON replies for a
 * remote caller. Each call first compares parkKey with Parkpubvarable.parkKey. result is 1 only
 * when the key matches and the data layer returns true; otherwise it is 0 with a message. Any
 * exception is logged and its message returned.
 */
using System;
using ParkingSqlHelper;
using System.Data.SqlClient;
using ParkingModel;
using ParkingData;
using Newtonsoft.Json;
using System.Security.Cryptography;

namespace ParkingBll
{
    public class lockCarBll
    {
        lockCarDal dal = new lockCarDal();
        /// <summary>
        /// Returns a serialized lockCarModel.relustmode whose actionName is lockCar on every path,
        /// so the caller can match the reply.
        /// </summary>
        public string lockCar(string parkKey,string orderNo)
        {
            lockCarModel.relustmode jsonModel = new lockCarModel.relustmode();
            try
            {
                // The comparison is exact and case-sensitive, and the data layer is not called on
                // a mismatch.
                if (parkKey == Parkpubvarable.parkKey)
                {
                    if (dal.lockCar(orderNo))
                    {
                        jsonModel.result = 1;
                        jsonModel.msg = "车辆锁定成功!";
                        jsonModel.actionName = "lockCar";
                        return JsonConvert.SerializeObject(jsonModel);
                    }
                    else
                    {
                        jsonModel.result = 0;
                        jsonModel.msg = "车辆锁定失败";
                        jsonModel.actionName = "lockCar";
                        return JsonConvert.SerializeObject(jsonModel);
                    }
                }
                else
                {
                    jsonModel.result = 0;
                    jsonModel.msg = "车场parkKey错误！";
                    jsonModel.actionName = "lockCar";
                    return JsonConvert.SerializeObject(jsonModel);
                }
            }
            catch (Exception ex)
            {
                LogManagement.WriteToFile("lockCar 方法执行出错", LogLevel.Error);

                jsonModel.result = 0;
                jsonModel.msg = ex.Message;
                jsonModel.actionName = "lockCar";
                return JsonConvert.SerializeObject(jsonModel);
            }
        }

        /// <summary>
        /// Mirrors lockCar with unlock messages and the actionName unlockCar; the same key check
        /// and error handling apply.
        /// </summary>
        public string unlockCar(string parkKey, string orderNo)
        {
            lockCarModel.relustmode jsonModel = new lockCarModel.relustmode();
            try
            {
                if (parkKey == Parkpubvarable.parkKey)
                {
                    if (dal.unlockCar(orderNo))
                    {
                        jsonModel.result = 1;
                        jsonModel.msg = "车辆解锁成功!";
                        jsonModel.actionName = "unlockCar";
                        return JsonConvert.SerializeObject(jsonModel);
                    }
                    else
                    {
                        jsonModel.result = 0;
                        jsonModel.msg = "车辆解锁失败";
                        jsonModel.actionName = "unlockCar";
                        return JsonConvert.SerializeObject(jsonModel);
                    }
                }
                else
                {
                    jsonModel.result = 0;
                    jsonModel.msg = "车场parkKey错误！";
                    jsonModel.actionName = "unlockCar";
                    return JsonConvert.SerializeObject(jsonModel);
                }
            }
            catch (Exception ex)
            {
                // Only a fixed text is logged, while the exception message goes back in msg with
                // result 0.
                LogManagement.WriteToFile("unlockCar 方法执行出错", LogLevel.Error);

                jsonModel.result = 0;
                jsonModel.msg = ex.Message;
                jsonModel.actionName = "unlockCar";
                return JsonConvert.SerializeObject(jsonModel);
            }
        }

        /// <summary>
        /// Passes reserveStatus to the data layer with no parkKey check and returns its integer
        /// result unchanged.
        /// </summary>
        public int UpdateSystemParameter(int reserveStatus)
        {
            return dal.UpdateSystemParameter(reserveStatus);
        }
    }
}
