using System;
using System.IO;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using UI.Parking;

namespace UI.CR
{
    /// <summary>HTTP calls to the lane machines (Android screens) and the cloud.</summary>
    public static class HttpHelper
    {
        public static string HttpGet(string path, string host)
        {
            try { using (var wc = new WebClient { Encoding = Encoding.UTF8 }) return wc.DownloadString("http://" + host + "/" + path); }
            catch (Exception ex) { CR.WriteToTxtFile("HttpGet " + path + ": " + ex.Message); return ""; }
        }
        /// <summary>
        /// Timeout is in milliseconds; the default 10000 is 10 s. Null data sends an empty body.
        /// Any failure returns "" after logging, including a non-success status, which GetResponse
        /// raises as WebException.
        /// </summary>
        public static string HttpPost(string url, string data, Encoding enc, bool json, int timeout = 10000)
        {
            try
            {
                var req = (HttpWebRequest)WebRequest.Create(url);
                req.Method = "POST"; req.Timeout = timeout; req.ContentType = json ? "application/json" : "application/x-www-form-urlencoded";
                byte[] b = enc.GetBytes(data ?? "");
                using (var s = req.GetRequestStream()) s.Write(b, 0, b.Length);
                using (var r = new StreamReader(req.GetResponse().GetResponseStream(), enc)) return r.ReadToEnd();
            }
            catch (Exception ex) { CR.WriteToTxtFile("HttpPost " + url + ": " + ex.Message); return ""; }
        }
        /// <summary>Posts to the park's cloud site: site/path/action.</summary>
        public static string HttpPost(string site, string action, string json, bool isGet, string path) => HttpPost(site.TrimEnd('/') + "/" + path + action, json, Encoding.UTF8, true);
        /// <summary>
        /// Posts to PubVal.SiteDomain_Weixin. isGet is passed on but is never used, so the call
        /// always posts. Only the site's trailing slashes are trimmed, so path must end in its own
        /// slash: site "x/", path "api/", action "pay" gives "x/api/pay".
        /// </summary>
        public static string HttpPost(string action, string json, bool isGet, string path) => HttpPost(Model.PubVal.SiteDomain_Weixin, action, json, isGet, path);
        /// <summary>
        /// The MD5 of the UTF-8 bytes, as 32 lower-case hex characters; null is hashed as "". The
        /// 16 hash bytes print as "AB-CD-…", and dropping the dashes and lowering the case leaves
        /// 32 characters.
        /// </summary>
        public static string MD5Encrypt32(string s) { using (var m = MD5.Create()) return BitConverter.ToString(m.ComputeHash(Encoding.UTF8.GetBytes(s ?? ""))).Replace("-", "").ToLower(); }
        public static string md5_Encode(string s) => MD5Encrypt32(s);
    }

    /// <summary>Scan-to-pay request to a lane's payment box.</summary>
    public class RequestScanPay
    {
        public string License, sendTime, md5, netId;
        public int Money, VColor, packageType;
    }
}

namespace UI.Parking
{
    public class RequestHeartbeat { public string packageType, netId, sendTime, md5; }
    public class YingShi_uIn<T1, T2>
    {
        public T1 FlowNumber; public T2 Type;
        public YingShi_uIn(T1 a, T2 b) { FlowNumber = a; Type = b; }
    }
    /// <summary>Set-up frame for a lane's QR-code board.</summary>
    public class QRCodeSendPackage { public byte CustomCode; }
    /// <summary>A scan from a lane's QR-code board: kind byte, then the code text (GB2312), then for cash pay the amount in cents (4 bytes).</summary>
    public class QRCodeRecvPackage
    {
        public QRCodeType qrcType;
        public string qrCode = "";
        public decimal deciMoney;
        /// <summary>
        /// d must hold at least one byte, or d[0] throws. deciMoney is set only when trailing
        /// amount bytes exist; otherwise it keeps its earlier value.
        /// </summary>
        public void GetQRCode(byte[] d)
        {
            qrcType = (QRCodeType)d[0];
            // The last 4 bytes hold an amount only for cash pay longer than 5 bytes. Example: a
            // 10-byte cash frame gives end = 6. The text is then bytes 1..5, and the amount is
            // read from bytes 6..9.
            int end = qrcType == QRCodeType.QRCodeCashPay && d.Length > 5 ? d.Length - 4 : d.Length;
            // TrimEnd drops the NUL padding that fills the text field.
            qrCode = Encoding.GetEncoding("GB2312").GetString(d, 1, end - 1).TrimEnd('\0');
            // BitConverter reads in the machine's byte order, which is little-endian on x86. The
            // amount is in cents, so 1250 becomes 12.50.
            if (end < d.Length) deciMoney = BitConverter.ToInt32(d, end) / 100m;
        }
    }
    public class CMBPayStatus { public string park_code, vpl_number, appid, sign; }
    public class CMBPay { public string park_code, vpl_number, record_id, amount, request_order, appid, sign; }
    /// <summary>Answers of the ABC bank gateway.</summary>
    public class Result { public string RESULT, AMOUNT, ERRORMSG, SIGN; }
    public class Result1 { public string AUTHNO, AUTHSTATUS, SIGN, TRACEID; }
}
