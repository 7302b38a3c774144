/*
 * Turns key/value fields into a canonical string and signs or verifies it through Sign_Helper.
 * Keys are sorted by ordinal comparison and joined as key=value pairs with '&'. The text is
 * encoded in GBK before hashing, so both sides must build byte-identical strings. GetCertSign
 * drops empty values and appends the merchant certificate hex and the signature as merchantCert
 * and merchantSign. The two verify methods take the server certificate and signature either from
 * serverCert and serverSign fields in a query string or as separate arguments, and keep those two
 * keys out of the signed text. Failures go to LogCreate, which appends a timestamped line to a
 * daily file in the application's log folder.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography;//RSA算法
using System.IO;

namespace VerifySignTool
{
    public class VerifySign
    {
        /// <summary>
        /// 加签
        /// </summary>
        /// <param name="CertPath">商户私钥证书路径</param>
        /// <param name="password">商户私钥证书密码</param>
        /// <param name="param">报文拼接字段的Key，Value值</param>
        /// <param name="rtnSignData">返回的签名</param>
        public static Boolean GetCertSign(String CertPath, String password, Dictionary<String, String> param, ref String rtnSignData)
        {
            Sign_Helper forSign = new Sign_Helper();
            // GBK must be an available code page; on .NET Core it only becomes available once
            // CodePagesEncodingProvider is registered.
            Encoding GBKEncoding = Encoding.GetEncoding("GBK");
            String[] Keys = new string[param.Count];
            int i = 0;
            foreach (var Key in param.Keys)
            {
                Keys[i++] = Key;
            }
            // Ordinal sorting compares UTF-16 code units regardless of culture, so "Amount" comes
            // before "amount" and "b10" before "b2".
            Array.Sort(Keys, String.CompareOrdinal);

            for (int j = 0; j < Keys.Length; j++)
            {
                String value = "";
                param.TryGetValue(Keys[j], out value);
                // Only non-empty values are signed, so {b="2", a="1", c=""} gives "a=1&b=2".
                if (value != null && !String.IsNullOrEmpty(value))
                {
                    // rtnSignData is appended to, not reset, so the value the caller passes in by
                    // ref becomes a prefix of the signed text.
                    rtnSignData += Keys[j] + "=" + param[Keys[j]] + "&";
                }
            }

            if (rtnSignData.Length > 0)
            {
                // Trims the trailing '&' left by the loop.
                rtnSignData = rtnSignData.Substring(0, rtnSignData.Length - 1);
                // The PFX is loaded here for its hex-encoded certificate and again inside
                // signUserMerchantCert for its key, using the same path and password both times.
                String merchantCert = Sign_Helper.getCertificateFromPfxFile(CertPath, password).GetRawCertDataString();
                String merchantSign = forSign.signUserMerchantCert(CertPath, password, GBKEncoding.GetBytes(rtnSignData));
                // The signature covers only the sorted fields; merchantCert and merchantSign are
                // added after signing and are not part of the signed text.
                rtnSignData = rtnSignData + "&merchantCert=" + merchantCert + "&merchantSign=" + merchantSign;
                return true;
            }
            else
            {
                // Reached when param is empty or every value is empty and the caller passed in an
                // empty string.
                LogCreate("log", "签名数据区域为空", "加签错误");
                return false;
            }
        }

        //验签
        /// <summary>
        /// ///验签 需要验签的key值
       /// </summary>
       /// <param name="checkSeverSign">返回值字符串类型</param>
       /// <param name="checkSignRtn"></param>
       /// <returns> true验签成功，false 验签失败 </returns>
        public static Boolean verifyServerSignCert(String checkSeverSign, ref String checkSignRtn)
        {
            Sign_Helper forSign = new Sign_Helper();
            Dictionary<String, String> checkSeverSignDic = new Dictionary<String, String>();
            // Each '&' piece is split at its first '=' only, so "k=a=b" maps k to "a=b". Pieces
            // with no '=' are dropped, and a repeated key makes Add throw.
            String[] pairs = checkSeverSign.Split('&');
            for (int i = 0; i < pairs.Length; i++)
            {
                String[] pair = pairs[i].Split(new char[] { '=' }, 2);
                if (pair.Length == 2)
                {
                    checkSeverSignDic.Add(pair[0], pair[1]);
                }                 
            }

            String[] Keys = new string[checkSeverSignDic.Count];
            int _index = 0;
            foreach (String key in checkSeverSignDic.Keys)
            {
                Keys[_index++] = key;
            }

            Array.Sort(Keys, String.CompareOrdinal);
            String[] bypassCheckSeverKey ={"serverCert", "serverSign"};

            for (int i = 0; i < Keys.Length; i++)
            {
                String value = "";
                checkSeverSignDic.TryGetValue(Keys[i], out value);

                // serverCert and serverSign hold the certificate and the signature, so they are
                // excluded from the text being checked.
                if (Keys[i] != bypassCheckSeverKey[0] && Keys[i] != bypassCheckSeverKey[1])
                {
                    // Unlike GetCertSign, empty values are kept here, so a field sent as "a="
                    // stays in the verified text as "a=".
                    checkSignRtn += Keys[i] + "=" + value + "&";
                }
            }
            if (checkSignRtn.Length > 0)
            {
                // Trims the trailing '&'; checkSignRtn is also appended to the caller's ref value,
                // like rtnSignData in GetCertSign.
                checkSignRtn = checkSignRtn.Substring(0, checkSignRtn.Length - 1);
                LogCreate("log", "待验证字段排序后报文", checkSignRtn);
                String serverCert ="";
                // When serverCert or serverSign is missing, TryGetValue sets null, and the
                // exception this later causes inside the try below is logged and reported as
                // false.
                checkSeverSignDic.TryGetValue(bypassCheckSeverKey[0],out serverCert);
                String sign ="";
                checkSeverSignDic.TryGetValue(bypassCheckSeverKey[1], out sign);
                bool vrifyResult = false;
                // Exceptions from decoding the certificate, parsing the hex or verifying all turn
                // into a false result instead of being raised.
                try
                {
                    // The text is encoded as GBK, matching the bytes signed in GetCertSign.
                    vrifyResult = forSign.verifyUsePaygateCert(serverCert, Encoding.GetEncoding("GBK").GetBytes(checkSignRtn), sign);
                }
                catch(Exception e)
                {
                    LogCreate("log", "验签错误", "验签错误");
                    vrifyResult = false;
                }
                
                if (vrifyResult == true)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                LogCreate("log", "数据区域长度为空", checkSignRtn);
                return false;
            }
        }

        //验签
        /// <summary>
        /// ///验签 需要验签的key值
        /// </summary>
        /// <param name="checkSeverSign">需要验签的字段</param>
        /// <param name="serverCert">服务端公钥证书（十六进制）</param>
        /// <param name="serverSign">服务端签名</param>
        /// <returns> true验签成功，false 验签失败 </returns>
        public static Boolean verifyServerSignCertDic(Dictionary<String, String> checkSeverSign, String serverCert, String serverSign)
        {
            Sign_Helper forSign = new Sign_Helper();

            String[] Keys = new string[checkSeverSign.Count];
            int _index = 0;
            foreach (String key in checkSeverSign.Keys)
            {
                Keys[_index++] = key;
            }

            Array.Sort(Keys, String.CompareOrdinal);
            String[] bypassCheckSeverKey ={"serverCert", "serverSign"};
            // Starts from an empty local string, so unlike verifyServerSignCert no caller text is
            // prefixed.
            String checkSignRtn = "";
            for (int i = 0; i < Keys.Length; i++)
            {
                String value = "";
                checkSeverSign.TryGetValue(Keys[i], out value);

                // Leaving out serverCert and serverSign lets a caller pass the full response
                // dictionary alongside the separate certificate and signature arguments.
                if (Keys[i] != bypassCheckSeverKey[0] && Keys[i] != bypassCheckSeverKey[1])
                {
                    checkSignRtn += Keys[i] + "=" + value + "&";
                }
            }
            // "key1=value1&key2=value2...."
            if (checkSignRtn.Length > 0)
            {
                checkSignRtn = checkSignRtn.Substring(0, checkSignRtn.Length - 1);
                LogCreate("log", "待验证字段排序后报文", checkSignRtn);

                Console.Write("\r\ncheckSignRtn:["+checkSignRtn+"]\r\n\r\n\r\n");
                
                bool vrifyResult = false;
                try
                {
                    // serverCert is the certificate's hex encoding and serverSign the hex
                    // signature, both decoded inside verifyUsePaygateCert.
                    vrifyResult = forSign.verifyUsePaygateCert(serverCert, Encoding.GetEncoding("GBK").GetBytes(checkSignRtn), serverSign);
                }
                catch (Exception e)
                {
                    LogCreate("log", "验签错误", "验签错误");
                    vrifyResult = false;
                }

                if (vrifyResult == true)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                // Reached when the dictionary has no keys other than serverCert and serverSign.
                LogCreate("log", "数据区域长度为空", checkSignRtn);
                return false;
            }
        }

        //写报文日志
        public static void LogCreate(String FileName, String psamno, String psamterno)
        {
            DateTime now = System.DateTime.Now;
            String log_datetime = now.ToString() + ": ";
            FileStream stream = null;
            StreamWriter writer = null;

            String Filedata = now.ToString("yyyyMMdd");
            // Gives one file per day, named FileName, an underscore, then the date as yyyyMMdd,
            // all under BaseDirectory\log\.
            String path_file = AppDomain.CurrentDomain.BaseDirectory + "\\log\\" + FileName + "_" + Filedata + ".txt";

            try
            {
                String dir = AppDomain.CurrentDomain.BaseDirectory + "\\log\\";
                if (!Directory.Exists(dir))
                {
                    Directory.CreateDirectory(dir);//如果日志目录不存在则创建
                }
                // OpenOrCreate alone would write from the start of an existing file, so the seek
                // to the end below is what makes each call append.
                stream = new FileStream(path_file, FileMode.OpenOrCreate, FileAccess.Write);
                writer = new StreamWriter(stream);
                writer.BaseStream.Seek(0, SeekOrigin.End);
                // The line holds the current time with its milliseconds attached directly after
                // it, then "-", the second argument, ":" and the third argument.
                writer.WriteLine(System.DateTime.Now.ToString() + System.DateTime.Now.Millisecond.ToString() + "-" + psamno + ":" + psamterno);
                writer.Flush();
                writer.Close();
                stream.Close();
            }
            catch
            {
                if (writer != null) writer.Close();
                if (stream != null) stream.Close();
            }
        }
    }
}
