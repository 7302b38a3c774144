using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;

namespace ParkingSqlHelper
{
    /// <summary>
    /// 常用工具：时间差、时间戳、签名、进制转换
    /// </summary>
    public static partial class toolHelper
    {
        public enum DateInterval
        {
            Second, Minute, Hour, Day, Week, Month, Quarter, Year
        }

        /// <summary>
        /// 两个时间的差（dtEnd - dtStart），按 interval 取整
        /// </summary>
        public static long DateDiff(DateInterval interval, DateTime dtStart, DateTime dtEnd)
        {
            // Results are truncated toward zero and are negative when dtEnd is earlier than
            // dtStart.
            TimeSpan ts = dtEnd - dtStart;
            switch (interval)
            {
                case DateInterval.Second: return (long)ts.TotalSeconds;
                case DateInterval.Minute: return (long)ts.TotalMinutes;
                case DateInterval.Hour: return (long)ts.TotalHours;
                case DateInterval.Day: return (long)ts.TotalDays;
                // 13 days gives 1 week.
                case DateInterval.Week: return (long)(ts.TotalDays / 7);
                // Month ignores day and time: Jan 31 to Feb 1 counts 1, while Jan 1 to Jan 31
                // counts 0.
                case DateInterval.Month: return (dtEnd.Year - dtStart.Year) * 12 + dtEnd.Month - dtStart.Month;
                // Quarters are whole months divided by 3, so 5 months gives 1.
                case DateInterval.Quarter: return ((dtEnd.Year - dtStart.Year) * 12 + dtEnd.Month - dtStart.Month) / 3;
                // The default also catches any interval value outside the enum.
                default: return dtEnd.Year - dtStart.Year;
            }
        }

        /// <summary>
        /// 转 Unix 时间戳（秒）
        /// </summary>
        public static int ConvertDateTimeInt(DateTime time)
        {
            // ToUniversalTime treats an Unspecified kind as local time. The fraction of a second
            // is dropped.
            return (int)(time.ToUniversalTime() - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalSeconds;
        }

        /// <summary>
        /// 十六进制字符转 4 位二进制字符串
        /// </summary>
        public static string ConvertToBin(char c)
        {
            // 'A' gives "1010" and '3' gives "0011". A non-hex character throws FormatException.
            return Convert.ToString(Convert.ToInt32(c.ToString(), 16), 2).PadLeft(4, '0');
        }

        public static string GetComputerName()
        {
            return Environment.MachineName;
        }

        /// <summary>
        /// 无牌车自动车牌：通道开闸号+时间
        /// </summary>
        public static string GetAutoCPHCardNO(int openID)
        {
            // Channel 3 at 14:05:09 gives "无03140509". Two calls for the same channel within one
            // second return the same value.
            return "无" + openID.ToString("D2") + DateTime.Now.ToString("HHmmss");
        }

        public static byte[] Base64StringToImage(string base64)
        {
            // Null gives an empty array; malformed text throws FormatException.
            return Convert.FromBase64String(base64 ?? "");
        }

        /// <summary>
        /// 参数按键名排序拼成 k=v&amp;...&amp;key=secret 后 MD5（大写），空值和 sign 不参与
        /// </summary>
        public static string CreateMd5Sign(Dictionary<string, object> dict, string secret, string charset = "UTF-8")
        {
            StringBuilder sb = new StringBuilder();
            // Ordinal order sorts uppercase keys before lowercase ones. For example, {b=2, a=1,
            // sign=x} with secret s signs "a=1&b=2&key=s". A null dict throws.
            foreach (var kv in dict.Where(k => k.Key != "sign" && k.Value != null && k.Value.ToString() != "").OrderBy(k => k.Key, StringComparer.Ordinal))
                sb.Append(kv.Key).Append('=').Append(kv.Value).Append('&');
            sb.Append("key=").Append(secret);
            using (MD5 md5 = MD5.Create())
                return string.Concat(md5.ComputeHash(Encoding.GetEncoding(charset).GetBytes(sb.ToString())).Select(b => b.ToString("X2")));
        }

        /// <summary>
        /// 对象公共属性拼成表单串 k=v&amp;（末尾带 &amp;）
        /// </summary>
        public static string GetProperties<T>(T t)
        {
            if (t == null) return "";
            StringBuilder sb = new StringBuilder();
            // This uses typeof(T), so only the declared type's properties are written. Null values
            // become empty, and nothing is URL-encoded.
            foreach (PropertyInfo p in typeof(T).GetProperties())
                sb.Append(p.Name).Append('=').Append(p.GetValue(t, null)).Append('&');
            return sb.ToString();
        }

        /// <summary>
        /// 长度转两字节（高位在前）
        /// </summary>
        public static byte[] intTo2Bytes(int value)
        {
            // 300 gives {0x01, 0x2C}. Bits above 16 are dropped.
            return new byte[] { (byte)(value >> 8), (byte)value };
        }

        public static int bytesToInt(byte[] bytes)
        {
            // This needs at least 2 bytes; {0x01, 0x2C} gives 300.
            return (bytes[0] << 8) | bytes[1];
        }
    }
}
