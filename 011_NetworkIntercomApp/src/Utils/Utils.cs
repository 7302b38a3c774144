using System;
using System.Text;
using Microsoft.Win32;

namespace NetworkIntercomApp.Utils
{
    /// <summary>
    /// 读取对讲设置（HKEY_CURRENT_USER\Software\ZNYKT）
    /// </summary>
    public static class RegistryUtil
    {
        public const string KeyPath = "Software\\ZNYKT";

        public static string GetRegistry(string name, string defaultValue)
        {
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(KeyPath))
            {
                // A missing key or a missing value both give defaultValue.
                return key?.GetValue(name)?.ToString() ?? defaultValue;
            }
        }
    }

    /// <summary>
    /// 程序之间传递参数用的编码：UTF-8 的 Base64，结果不含空格，可作为单个命令行参数
    /// </summary>
    public class CalleniaSecurity
    {
        public string simple_Encode(string text)
        {
            // Null is encoded as empty. The output holds only Base64 characters, so it passes as
            // one argument.
            return Convert.ToBase64String(Encoding.UTF8.GetBytes(text ?? ""));
        }

        public string simple_Decode(string text)
        {
            // Throws FormatException on text that is not valid Base64.
            return Encoding.UTF8.GetString(Convert.FromBase64String(text ?? ""));
        }
    }
}
