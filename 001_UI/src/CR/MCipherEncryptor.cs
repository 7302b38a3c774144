using System;
using System.Linq;
using System.Text;
using System.Security.Cryptography;
using System.IO;
using System.Text.RegularExpressions;
using System.Web;

namespace UI.CR
{
   /// <summary>
   /// Static helpers that hash a string to hex, and turn a string plus key into DES-encrypted,
   /// Base64, URL-encoded text.
   /// </summary>
   public static class MCipherEncryptor
    {
        /// <summary>
        /// 生成MD5摘要
        /// </summary>
        /// <param name="str1">要加密的字符串</param>
        /// <returns>加密后的字符串</returns>
       public static string Md5(string str1)
       {
           // Empty input returns an empty string instead of the hash of zero bytes.
           string s = "";
           if (str1 == "")
               return s;
           MD5 md5 = MD5.Create();
           byte[] inArray = md5.ComputeHash(Encoding.UTF8.GetBytes(str1));  //得到的是字节类型输出的结果
           for (int i = 0; i < inArray.Length; i++)
           {
               // Each of the 16 digest bytes becomes two lowercase hex digits (10 gives "0a"), so
               // the result has 32 characters.
               s += inArray[i].ToString("x2");   //拿到字符串进行拼接成一个32位的数字字符串格式
           }
           return s;
       }
       public static string doDecrypt(string urlString, string key)
       {
           byte[] btStr = DESEncrypt("UTF-16BE", urlString, "ISO-8859-1", key);
           string base64String = Base64Encode(btStr);
           // Puts a CRLF after every 76 non-whitespace characters, wrapping the Base64 text into
           // 76-character lines.
           base64String = Regex.Replace(base64String, @"\S{76}", "$0\r\n");
           // Plus signs become commas, so the URL encoding below leaves them as commas rather than
           // turning them into %2B.
           string base64NoAndURLEncodeString = base64String.Replace("+", ",");
           return UrlEncode(base64NoAndURLEncodeString) + "\r\n";
       }

       public static string UrlEncode(string str)
       {
           StringBuilder builder = new StringBuilder();
           for (int i = 0; i < str.Length; i++)
           {
               char c = str[i];
               // A character that HttpUtility.UrlEncode returns as one character is copied as is;
               // any other is re-encoded with ISO-8859-1 and upper-cased, so the CRLFs above
               // become %0D%0A.
               if (HttpUtility.UrlEncode(c.ToString()).Length > 1)
               {
                   builder.Append(HttpUtility.UrlEncode(c.ToString(), Encoding.GetEncoding("ISO-8859-1")).ToUpper());
               }
               else
               {
                   builder.Append(c);
               }
           }
           return builder.ToString();
       }
       public static byte[] DESEncrypt(string dataCoding, string data, string keyCoding, string key)
       {
           try
           {
               // The key needs at least 8 characters or Substring throws; the same 8 bytes are
               // passed as the IV.
               byte[] bKey = Encoding.GetEncoding(keyCoding).GetBytes(key.Substring(0, 8));

               byte[] bIV = bKey;
               byte[] byteData = Encoding.GetEncoding(dataCoding).GetBytes(data);

               // FE FF, the big-endian UTF-16 byte order mark, goes before the encoded text.
               byte[] Temp = new byte[byteData.Length + 2];
               Temp[0] = 0xfe;
               Temp[1] = 0xff;
               System.Buffer.BlockCopy(byteData, 0, Temp, 2, byteData.Length);
               DESCryptoServiceProvider cryptoProvider = new DESCryptoServiceProvider();
               cryptoProvider.Mode = CipherMode.ECB;
               // PKCS7 pads to whole 8-byte blocks, so 10 input bytes encrypt to 16.
               cryptoProvider.Padding = PaddingMode.PKCS7;
               MemoryStream ms = new MemoryStream();
               //调用weak和使用采用不安全算法的协议必须放到<runtime>  <enforceFIPSPolicy enabled="false" />
               CryptoStream cst = new CryptoStream(ms, cryptoProvider.CreateEncryptor(bKey, bIV), CryptoStreamMode.Write);
               cst.Write(Temp, 0, Temp.Length);

               // Without this call the padded final block would be missing from ms.
               cst.FlushFinalBlock();

               return ms.ToArray();
           }
           catch
           {
               throw;
           }
       }

       public static string Base64Encode(byte[] bytes)
       {
           string returnValue = string.Empty;
           try
           {
               // A failed conversion is swallowed and yields an empty string.
               returnValue = System.Convert.ToBase64String(bytes);
           }
           catch
           {
           }

           return returnValue;
       }  
       
    }
}
