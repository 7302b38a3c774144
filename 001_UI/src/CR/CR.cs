using System;
using System.Configuration;
using System.Data.SqlClient;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;

namespace UI.CR
{
    /// <summary>
    /// 公共方法：配置文件、注册表、数据库连接、日志
    /// </summary>
    public partial class CR
    {
        /// <summary>
        /// 读取配置文件 appSettings 中的值，没有时返回 null
        /// </summary>
        public static string GetAppConfig(string strKey)
        {
            // RefreshSection drops the cached section, so the read sees values saved since start
            // by UpdateAppConfig or by another process.
            ConfigurationManager.RefreshSection("appSettings");
            return ConfigurationManager.AppSettings[strKey];
        }

        /// <summary>
        /// 写入配置文件 appSettings（没有则添加）
        /// </summary>
        public static void UpdateAppConfig(string newKey, string newValue)
        {
            Configuration config = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
            if (config.AppSettings.Settings[newKey] != null)
                config.AppSettings.Settings[newKey].Value = newValue;
            else
                config.AppSettings.Settings.Add(newKey, newValue);
            // Only changed settings are written. The section is refreshed so GetAppConfig returns
            // the new value rather than the cached one.
            config.Save(ConfigurationSaveMode.Modified);
            ConfigurationManager.RefreshSection("appSettings");
        }

        private static RegistryKey RegKey(string section)
        {
            // Every section lives under HKCU\Software\ZNYKT. A null or empty section means that
            // root key itself.
            string path = "Software\\ZNYKT" + (string.IsNullOrEmpty(section) ? "" : "\\" + section);
            // CreateSubKey opens or creates the key, so a read on a missing section never fails;
            // it creates the key instead.
            return Registry.CurrentUser.CreateSubKey(path);
        }

        /// <summary>
        /// 读取注册表（当前用户下本程序的 section 项），没有时返回 "0"
        /// </summary>
        public static string GetRegistry(string name, string section)
        {
            using (RegistryKey key = RegKey(section))
            {
                object v = key.GetValue(name);
                // A missing value and an empty one both read back as "0", so a value saved as ""
                // comes back as "0".
                return v == null || v.ToString() == "" ? "0" : v.ToString();
            }
        }

        /// <summary>
        /// 保存到注册表
        /// </summary>
        public static void SaveRegistry(string name, string value, string section)
        {
            using (RegistryKey key = RegKey(section))
            {
                key.SetValue(name, value ?? "");
            }
        }

        /// <summary>
        /// 数据库连接
        /// </summary>
        public static SqlConnection Getconn()
        {
            // Each call returns a new, unopened connection; the caller opens and disposes it.
            return new SqlConnection(SQLDAL.db.SQLHelper.ConnectionString);
        }

        /// <summary>
        /// 检测数据库能否连接
        /// </summary>
        public static bool DetectionSql()
        {
            try
            {
                using (SqlConnection conn = Getconn())
                {
                    // Any failure to open (server, login, timeout) becomes false, and using closes
                    // the connection on success.
                    conn.Open();
                    return true;
                }
            }
            catch (Exception)
            {
                return false;
            }
        }

        public static bool IsTime(string str)
        {
            DateTime dt;
            // Parses with the current culture, which after SetDateTimeFormat uses the yyyy-MM-dd
            // pattern.
            return DateTime.TryParse(str, out dt);
        }

        public static string GetComputerName()
        {
            return Environment.MachineName;
        }

        /// <summary>
        /// 统一日期格式 yyyy-MM-dd HH:mm:ss
        /// </summary>
        public static void SetDateTimeFormat()
        {
            // The culture is cloned because CurrentCulture can be read-only.
            // DefaultThreadCurrentCulture covers threads started later; threads already running
            // keep their culture.
            CultureInfo ci = (CultureInfo)Thread.CurrentThread.CurrentCulture.Clone();
            ci.DateTimeFormat.ShortDatePattern = "yyyy-MM-dd";
            ci.DateTimeFormat.DateSeparator = "-";
            ci.DateTimeFormat.LongTimePattern = "HH:mm:ss";
            Thread.CurrentThread.CurrentCulture = ci;
            CultureInfo.DefaultThreadCurrentCulture = ci;
        }

        [StructLayout(LayoutKind.Sequential)]
        private struct SYSTEMTIME { public short wYear, wMonth, wDayOfWeek, wDay, wHour, wMinute, wSecond, wMilliseconds; }

        [DllImport("kernel32.dll")]
        private static extern bool SetLocalTime(ref SYSTEMTIME time);

        /// <summary>
        /// 以数据库服务器时间校准本机时间
        /// </summary>
        public static void SetSysTime()
        {
            try
            {
                DateTime dt;
                using (SqlConnection conn = Getconn())
                {
                    conn.Open();
                    // getdate() is the server's local time and is applied as this machine's local
                    // time, so a server in another time zone sets that zone's clock here.
                    dt = Convert.ToDateTime(new SqlCommand("select getdate()", conn).ExecuteScalar());
                }
                SYSTEMTIME st = new SYSTEMTIME { wYear = (short)dt.Year, wMonth = (short)dt.Month, wDay = (short)dt.Day, wHour = (short)dt.Hour, wMinute = (short)dt.Minute, wSecond = (short)dt.Second };
                // The result is ignored: without the right to change the time the call returns
                // false and nothing is reported. All exceptions above are swallowed too.
                SetLocalTime(ref st);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 读 INI 文件的键值（GetPrivateProfileString 的托管实现）
        /// </summary>
        public static int GetPrivateProfileString(string section, string key, string def, StringBuilder retVal, int size, string filePath)
        {
            // def is returned when the file, the section or the key is missing.
            string val = def, cur = null;
            if (File.Exists(filePath))
            {
                // Encoding.Default is the system ANSI code page.
                foreach (string raw in File.ReadAllLines(filePath, Encoding.Default))
                {
                    string line = raw.Trim();
                    // Section names compare case-insensitively. A null section matches only lines
                    // before the first header, since cur starts as null.
                    if (line.StartsWith("[") && line.EndsWith("]")) cur = line.Substring(1, line.Length - 2);
                    else if (string.Equals(cur, section, StringComparison.OrdinalIgnoreCase) && line.IndexOf('=') > 0
                        && string.Equals(line.Substring(0, line.IndexOf('=')).Trim(), key, StringComparison.OrdinalIgnoreCase))
                    { val = line.Substring(line.IndexOf('=') + 1).Trim(); break; }
                }
            }
            // Like the Win32 call, the value is cut to size - 1 characters, so size must be at
            // least 1. Example: size 5 with "abcdef" gives "abcd" and returns 4.
            if (val.Length > size - 1) val = val.Substring(0, size - 1);
            retVal.Clear().Append(val);
            return val.Length;
        }

        /// <summary>
        /// One lock for all log files keeps lines from different threads of this process from
        /// interleaving.
        /// </summary>
        private static readonly object logLock = new object();

        /// <summary>
        /// 写运行日志（程序目录 Log\yyyyMMdd.txt）
        /// </summary>
        public static void WriteToTxtFile(string str)
        {
            WriteLog("", str);
        }

        public static void WriteToTxtFileRead(string str)
        {
            WriteLog("Read_", str);
        }

        /// <summary>
        /// 收发数据日志（程序目录 Log\前缀yyyyMMdd.txt）
        /// </summary>
        public static void SendReviceLog(string str, string prefix)
        {
            // Adds a timestamp with milliseconds; WriteToTxtFile writes the text bare.
            WriteLog(prefix, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss fff") + " " + str);
        }

        /// <summary>
        /// 错误日志
        /// </summary>
        public static void ErrorLog(string str, string prefix)
        {
            WriteLog(prefix, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss fff") + " " + str);
        }

        /// <summary>
        /// 字节数组转十六进制文本，如 "0A FF"
        /// </summary>
        public static string ByteArrayToString(byte[] data)
        {
            // Example: {0x0A, 0xFF} gives "0A FF"; null gives "".
            return data == null ? "" : BitConverter.ToString(data).Replace("-", " ");
        }

        private static void WriteLog(string prefix, string str)
        {
            try
            {
                lock (logLock)
                {
                    string dir = Path.Combine(Application.StartupPath, "Log");
                    Directory.CreateDirectory(dir);
                    // The file name comes from today's date, so logs roll over at midnight. The
                    // base is Application.StartupPath, not the working directory. Any failure is
                    // swallowed, so logging never throws.
                    File.AppendAllText(Path.Combine(dir, prefix + DateTime.Now.ToString("yyyyMMdd") + ".txt"), str + "\r\n", Encoding.UTF8);
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
