using System;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace ParkingSqlHelper
{
    /// <summary>
    /// 配置中数据库密码的加密/解密（DES，Base64），以及 MD5 摘要
    /// </summary>
    public static class DES
    {
        /// <summary>
        /// DES takes an 8-byte key and an 8-byte IV, and each string here is 8 ASCII characters.
        /// </summary>
        private static readonly byte[] Key = Encoding.ASCII.GetBytes("PkMidWar");
        private static readonly byte[] IV = Encoding.ASCII.GetBytes("PkCfgIV8");

        public static string Encode(string text)
        {
            if (string.IsNullOrEmpty(text)) return "";
            using (var des = new DESCryptoServiceProvider())
            {
                byte[] data = Encoding.UTF8.GetBytes(text);
                // Output is padded to 8-byte blocks. For example, 5 UTF-8 bytes give 8 encrypted
                // bytes (12 Base64 characters), and 8 bytes give 16 (24 characters).
                return Convert.ToBase64String(des.CreateEncryptor(Key, IV).TransformFinalBlock(data, 0, data.Length));
            }
        }

        /// <summary>
        /// 解密；空串或不是本类加密的串原样返回
        /// </summary>
        public static string Decode(string text)
        {
            if (string.IsNullOrEmpty(text)) return "";
            try
            {
                using (var des = new DESCryptoServiceProvider())
                {
                    // Bad Base64 or bad padding returns the input unchanged, so a plain-text
                    // password still works.
                    byte[] data = Convert.FromBase64String(text);
                    return Encoding.UTF8.GetString(des.CreateDecryptor(Key, IV).TransformFinalBlock(data, 0, data.Length));
                }
            }
            catch (FormatException) { return text; }
            catch (CryptographicException) { return text; }
        }

        /// <summary>
        /// Null hashes like an empty string. The result is 32 lowercase hex characters.
        /// </summary>
        public static string md5_Encode(string text)
        {
            using (MD5 md5 = MD5.Create())
                return string.Concat(md5.ComputeHash(Encoding.UTF8.GetBytes(text ?? "")).Select(b => b.ToString("x2")));
        }
    }
}
