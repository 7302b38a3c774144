using System;
using System.IO;
using System.Net;
using System.Text;

namespace ParkingSqlHelper
{
    /// <summary>
    /// 云平台及设备 HTTP 接口调用
    /// </summary>
    public static class HttpApi
    {
        /// <summary>
        /// POST JSON 到云平台接口：urlApi + controller + method；bLog 为 true 时记收发日志
        /// </summary>
        public static string HttpPost(string method, string json, bool bLog = false, string controller = "")
        {
            // urlApi loses its trailing slashes and gets exactly one '/', but controller and
            // method are joined with nothing between them, so controller must end with its own
            // '/'. For example, urlApi "A/" with controller "Park/" and method "In" gives
            // "A/Park/In".
            string url = Parkpubvarable.urlApi.TrimEnd('/') + "/" + controller + method;
            string result = Send("POST", url, json, "application/json", null);
            // This logs only after Send returns. A failed request throws before this line and
            // leaves no send/receive log entry.
            if (bLog) Log.SendReviceLog("发送:" + url + " " + json + " 返回:" + result);
            return result;
        }

        /// <summary>
        /// The caller argument is not used; this behaves exactly like the overload without it.
        /// </summary>
        public static string HttpPost(Type caller, string method, string json, bool bLog = false, string controller = "")
        {
            return HttpPost(method, json, bLog, controller);
        }

        /// <summary>
        /// 相机接口：POST JSON 到 http://ip/path，带用户名密码
        /// </summary>
        public static string HttpPost(string ip, string userName, string password, string path, string json)
        {
            return Send("POST", "http://" + ip + "/" + path, json, "application/json", new NetworkCredential(userName, password));
        }

        /// <summary>
        /// GET：完整地址直接请求，否则接在 urlApi 后
        /// </summary>
        public static string HttpGet(string url)
        {
            // Any value starting with "http" in any letter case, https included, is used as is.
            // Anything else is appended to urlApi.
            if (!url.StartsWith("http", StringComparison.OrdinalIgnoreCase)) url = Parkpubvarable.urlApi.TrimEnd('/') + "/" + url;
            return Send("GET", url, null, null, null);
        }

        /// <summary>
        /// 设备接口 GET：http://ip/action
        /// </summary>
        public static string HttpGet(string action, string ip)
        {
            return Send("GET", "http://" + ip + "/" + action, null, null, null);
        }

        /// <summary>
        /// 表单 POST（招行接口）
        /// </summary>
        public static string PostData(string url, string data)
        {
            // Data is sent exactly as given, so it must already be form-encoded.
            return Send("POST", url, data, "application/x-www-form-urlencoded", null);
        }

        private static string Send(string verb, string url, string body, string contentType, ICredentials credentials)
        {
            HttpWebRequest req = (HttpWebRequest)WebRequest.Create(url);
            req.Method = verb;
            // timeOut is in seconds, so 30 gives 30000 ms. Zero or negative values become 1 s.
            req.Timeout = Math.Max(1, Parkpubvarable.timeOut) * 1000;
            if (credentials != null) req.Credentials = credentials;
            if (body != null)
            {
                byte[] bytes = Encoding.UTF8.GetBytes(body);
                req.ContentType = contentType + ";charset=UTF-8";
                req.ContentLength = bytes.Length;
                using (Stream s = req.GetRequestStream()) s.Write(bytes, 0, bytes.Length);
            }
            // GetResponse throws WebException on a non-success status or a timeout. Nothing here
            // catches it, so callers get the exception.
            using (WebResponse resp = req.GetResponse())
            using (StreamReader sr = new StreamReader(resp.GetResponseStream(), Encoding.UTF8))
                return sr.ReadToEnd();
        }
    }
}
