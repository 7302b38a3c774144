using System;
using System.IO;
using System.Text;

namespace ParkingSqlHelper
{
    /// <summary>
    /// 工作日志：Log 目录下按前缀+日期一个文件
    /// </summary>
    public static class Log
    {
        private static readonly object locker = new object();

        public static void WorkLog(string msg, string prefix = "Work_")
        {
            Write(prefix, msg);
        }

        public static void SendReviceLog(string msg, string prefix = "SendReice_")
        {
            Write(prefix, msg);
        }

        private static void Write(string prefix, string msg)
        {
            // Any IO failure is swallowed, so logging never throws to the caller and that message
            // is lost.
            try
            {
                string dir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Log");
                // One lock covers all prefixes, so concurrent writers in this process never
                // interleave their appends.
                lock (locker)
                {
                    // The directory is created on every write, so the Log folder may be removed
                    // while the service runs.
                    Directory.CreateDirectory(dir);
                    File.AppendAllText(Path.Combine(dir, prefix + DateTime.Now.ToString("yyyyMMdd") + ".txt"),
                        DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff ") + msg + Environment.NewLine, Encoding.UTF8);
                }
            }
            catch { }
        }
    }
}
