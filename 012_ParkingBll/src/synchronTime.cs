/*
 * Asks the server for its current time through the getServerTime call, sending this park's key. It
 * then sets the local system clock from the returned date-time string. The outcome is written to
 * the work log, and any exception is logged and swallowed.
 */
using System;

namespace ParkingBll
{
    public class synchronTime
    {
        /// <summary>
        /// 同步服务器时间
        /// </summary>
        public static void synServerTime()
        {
            try
            {
                string url = "getServerTime";
                string para = "parkKey=" + ParkingSqlHelper.Parkpubvarable.parkKey;
                url = url + "?" + para;
                string jsonResult = ParkingSqlHelper.HttpApi.HttpGet(url);
                ParkingModel.serverTimeMode.relustmode relustmode = Newtonsoft.Json.JsonConvert.DeserializeObject<ParkingModel.serverTimeMode.relustmode>(jsonResult);
                // Any relustcode other than "1" skips the clock update and writes no log entry.
                if (relustmode.relustcode == "1")
                {
                    // The server's msg is appended only to the failure log line.
                    if (ParkingSqlHelper.SetSystemDateTime.SetLocalTimeByStr(relustmode.data.dateTime))
                    {
                        //同步成功
                        ParkingSqlHelper.Log.WorkLog("同步服务器时间成功!", "Work_");
                    }
                    else
                    {
                        //同步失败
                        ParkingSqlHelper.Log.WorkLog("同步服务器时间失败!"+relustmode.msg, "Work_");
                    }
                }
            }
            catch (Exception er)
            {
                // Failures in the request, JSON parsing or clock setting end here, including a
                // null response object. They are logged and not rethrown, so callers see no error.
                LogManagement.WriteToFile("同步服务器时间 ", LogLevel.ERROR, er);
            }
        }      
    }
}
