/*
 * Parses a date-time string and sets the Windows local clock through the Kernel32 SetLocalTime
 * call, returning whether the call succeeded.
 */
using System;
using System.Runtime.InteropServices;

namespace ParkingSqlHelper
{
    public class SetSystemDateTime
    {
        [DllImport("Kernel32.dll", EntryPoint = "SetLocalTime")]
        public static extern bool SetLocalTime(ref SystemTime sysTime);
         
        /// <summary>
        /// 系统时间 格式 yyyy-mm-dd hh:mm:ss
        /// </summary>
        /// <param name="timestr"></param>
        /// <returns></returns>
        public static bool SetLocalTimeByStr(string timestr)
        {
            bool result = false;
            SystemTime sysTime = new SystemTime();
            // Parsing runs outside the try block, so a malformed string throws to the caller
            // instead of being logged; a null string yields DateTime.MinValue.
            DateTime nt = Convert.ToDateTime(timestr);
            // Only year through second are copied and other fields keep their defaults, so a
            // parsed time of 08:15:30.900 is set as 08:15:30.
            sysTime.wYear = Convert.ToUInt16(nt.Year);
            sysTime.wMonth = Convert.ToUInt16(nt.Month);
            sysTime.wDay = Convert.ToUInt16(nt.Day);
            sysTime.wHour = Convert.ToUInt16(nt.Hour);
            sysTime.wMinute = Convert.ToUInt16(nt.Minute);
            sysTime.wSecond = Convert.ToUInt16(nt.Second);
            try
            {
                // Returns false if Windows refuses the change.
                result = SetLocalTime(ref sysTime);
            }
            catch (Exception ex)
            {
                // An exception is logged here, and the method then returns false.
                LogManagement.WriteToFile("SetSystemDateTime函数执行异常", LogLevel.Error, ex);
            }
            return result;
        }
    }
}
