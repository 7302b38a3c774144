/*
 * Answers a remaining-space query with a JSON reply, after checking the caller's parkKey against
 * the configured one. The used count comes from the first cell of the data layer's table, the
 * total from the configuration, and an optional adjustment from the system parameter
 * ParkingSpaceIncreaseOrDecrease.
 */
using System;
using System.Collections.Generic;
using ParkingSqlHelper;
using System.Data.SqlClient;
using System.Data;
using ParkingModel;
using ParkingData;
using Newtonsoft.Json;
using System.Security.Cryptography;
using System.Security.Policy;

namespace ParkingBll
{
    public class getParkSpaceBll
    {
        getParkSpaceDal dal = new getParkSpaceDal();
        public string parkSpace(string parkKey)
        {
            getParkSpaceModel.relustmode jsonModel = new getParkSpaceModel.relustmode();
            try
            {
                // An exact, case-sensitive match is required; any other key gets result 0 with no
                // data.
                if (parkKey == Parkpubvarable.parkKey)
                {
                    int used_spaces = 0;
                    DataTable dt_parkSpace = dal.ParkSpace();
                    // With no rows the used count stays 0, so the whole adjusted total is reported
                    // as free.
                    if (dt_parkSpace.Rows.Count > 0)
                    {
                        used_spaces = Convert.ToInt32(dt_parkSpace.Rows[0][0].ToString());
                    }

                    readConfigBll rconfB = new readConfigBll();
                    int config_Space = rconfB.getTotalCarSpace();

                    SystemParameterBll sysStemParameterBll = new SystemParameterBll();
                    Dictionary<string, string> dic = sysStemParameterBll.GetSystemParameter();
                    // A missing dictionary or key gives an adjustment of 0; a non-numeric value
                    // throws and is answered through the catch.
                    int systemSpace = Convert.ToInt32(dic != null? (dic.ContainsKey("ParkingSpaceIncreaseOrDecrease")?dic["ParkingSpaceIncreaseOrDecrease"]:"0"):"0");

                    getParkSpaceModel.parkSpace jsonData = new getParkSpaceModel.parkSpace();
                    // total_spaces reports the configured total before the adjustment, while
                    // remai_spaces uses the adjusted total. Configured 100, adjustment -10 and 30
                    // used give total 100 and remaining 60; remaining can go negative.
                    jsonData.total_spaces = config_Space;
                    config_Space += systemSpace;
                    jsonData.remai_spaces = config_Space - used_spaces;
                    jsonModel.data = jsonData;

                    jsonModel.result = 1;
                    jsonModel.msg = "停车场车位获取成功";
                    jsonModel.actionName = "parkSpace";
                    return JsonConvert.SerializeObject(jsonModel);
                }
                else
                {
                    jsonModel.result = 0;
                    jsonModel.msg = "车场parkKey错误！";
                    jsonModel.actionName = "parkSpace";
                    return JsonConvert.SerializeObject(jsonModel);
                }
            }
            catch (Exception ex)
            {
                // Only a fixed text is logged; the exception's message goes back to the caller in
                // msg.
                LogManagement.WriteToFile("parkSpace 方法执行出错", LogLevel.Error);

                jsonModel.result = 0;
                jsonModel.msg = ex.Message;
                jsonModel.actionName = "parkSpace";
                return JsonConvert.SerializeObject(jsonModel);
            }
        }
    }
}
