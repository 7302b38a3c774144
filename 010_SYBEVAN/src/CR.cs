using System.Linq;

namespace SYBEVAN
{
    /// <summary>
    /// 权限标记处理：ValidMark 为以逗号分隔的编号列表
    /// </summary>
    public class CR
    {
        /// <summary>编号 sID 是否在 sValidMark 中</summary>
        public static bool BLevel(string sValidMark, string sID)
        {
            // Matches whole entries only: "12" does not match "1", and an entry with spaces around
            // it does not match. A null mark is read as empty.
            return (sValidMark ?? "").Split(',').Contains(sID);
        }

        /// <summary>从 sValidMark 中去掉编号 sID</summary>
        public static string GetString(string sValidMark, string sID)
        {
            // Removes every copy of sID and keeps the rest in their order.
            return string.Join(",", (sValidMark ?? "").Split(',').Where(s => s != sID));
        }

        /// <summary>口令的 MD5（大写十六进制）；空口令仍为空</summary>
        public static string UserMd5(string str)
        {
            // Null and empty both give "" rather than a hash; any other input gives 32 upper-case
            // hex characters of the UTF-8 bytes.
            if (string.IsNullOrEmpty(str)) return "";
            using (var md5 = System.Security.Cryptography.MD5.Create())
                return System.BitConverter.ToString(md5.ComputeHash(System.Text.Encoding.UTF8.GetBytes(str))).Replace("-", "");
        }
    }
}
