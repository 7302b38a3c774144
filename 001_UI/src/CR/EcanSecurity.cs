using System;
using System.Text;

namespace UI.CR
{
    /// <summary>
    /// 程序之间及注册表中保存设置用的编码（如 ZnyktLogin 的数据库设置 "服务器,端口,库名,用户,密码"）：
    /// UTF-8 的 Base64, the same as the intercom's parameter coding.
    /// </summary>
    public class EcanSecurity
    {
        public string simple_Encode(string text) => Convert.ToBase64String(Encoding.UTF8.GetBytes(text ?? ""));

        public string simple_Decode(string text) => Encoding.UTF8.GetString(Convert.FromBase64String(text ?? ""));
    }
}
