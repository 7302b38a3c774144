using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using ParkingData;
using ParkingSqlHelper;

namespace ParkingBll
{
    /// <summary>
    /// ETC 交易记录：读写、上传，以及速通网关的报文收发
    /// </summary>
    public class EtcTransactionBLL
    {
        /// <summary>
        /// One shared instance, whose DAL object is used by every caller.
        /// </summary>
        private static readonly EtcTransactionBLL _Instance = new EtcTransactionBLL();
        public static EtcTransactionBLL Instance { get { return _Instance; } }
        private readonly EtcTransactionDAL dal = new EtcTransactionDAL();

        public int Add(ParkingModel.EtcTransaction model) { return dal.Add(model); }

        public int Update(ParkingModel.EtcTransaction model) { return dal.Update(model); }

        public List<ParkingModel.EtcTransaction> GetModel(string where = null, List<System.Data.SqlClient.SqlParameter> lstParam = null)
        {
            return dal.GetModel(where, lstParam);
        }

        /// <summary>
        /// 钱通 ETC 交易（非速通卡扣费）上传云平台
        /// </summary>
        public void UploadToQianTong() { Upload("IsUploaded=0 and EtcType<>3"); }

        /// <summary>
        /// 速通卡扣费交易上传云平台
        /// </summary>
        public void UploadToSuTong() { Upload("IsUploaded=0 and EtcType=3"); }

        /// <summary>
        /// EtcType 3 goes only through UploadToSuTong and every other type through
        /// UploadToQianTong, so the two passes never send the same row.
        /// </summary>
        private void Upload(string where)
        {
            // The catch is outside the loop, so one failure ends the pass; rows not yet reached
            // keep IsUploaded=0.
            try
            {
                foreach (var m in dal.GetModel(where) ?? new List<ParkingModel.EtcTransaction>())
                {
                    string rep = HttpApi.HttpPost("EtcTransaction", Newtonsoft.Json.JsonConvert.SerializeObject(new { parkKey = Parkpubvarable.parkKey, m.EtcTransID, m.EtcType, m.TransTime, m.TransAmount, m.InTime, m.OutTime, m.InLaneId, m.OutLaneId, m.OriginalData }), false, "Etc/");
                    // An empty reply leaves IsUploaded false, so the row is sent again on the next
                    // pass.
                    if (string.IsNullOrEmpty(rep)) continue;
                    m.IsUploaded = true;
                    dal.Update(m);
                }
            }
            catch (Exception ex)
            {
                LogManagement.WriteToFile("ETC交易上传异常", LogLevel.Error, ex);
            }
        }

        /// <summary>
        /// 表单 POST，请求和应答按 encodingName 编码
        /// </summary>
        public static string Post(string url, string parameters, string encodingName)
        {
            HttpWebRequest req = (HttpWebRequest)WebRequest.Create(url);
            req.Method = "POST";
            req.ContentType = "application/x-www-form-urlencoded";
            // The timeout is 15 s in milliseconds. An unknown encodingName throws before the
            // request stream is opened.
            req.Timeout = 15000;
            byte[] bytes = Encoding.GetEncoding(encodingName).GetBytes(parameters);
            req.ContentLength = bytes.Length;
            using (Stream os = req.GetRequestStream()) os.Write(bytes, 0, bytes.Length);
            using (WebResponse resp = req.GetResponse())
            using (StreamReader sr = new StreamReader(resp.GetResponseStream(), Encoding.GetEncoding(encodingName)))
                return sr.ReadToEnd();
        }

        /// <summary>
        /// 拆分应答 k=v&amp;...，取出 serverCert、serverSign，其余字段留在字典中
        /// </summary>
        public static bool ServerSignSplit(string serverAllData, out Dictionary<string, string> rtnSeverData, out string serverCert, out string serverSign)
        {
            rtnSeverData = new Dictionary<string, string>();
            // The lazy Key stops at the first '=', so "sign=ab==" gives key "sign" and value
            // "ab==". A '&' inside a value splits it.
            Regex reg = new Regex(@"(?<Key>.*?)=(?<Value>.*)");
            foreach (string p in (serverAllData ?? "").Split('&'))
            {
                Match m = reg.Match(p);
                // Parts with no '=' or an empty value are dropped; a repeated key keeps the last
                // value.
                if (m.Success && !string.IsNullOrEmpty(m.Groups["Value"].Value)) rtnSeverData[m.Groups["Key"].Value] = m.Groups["Value"].Value;
            }
            // serverCert and serverSign are null when absent and never remain in rtnSeverData. The
            // method always returns true.
            rtnSeverData.TryGetValue("serverCert", out serverCert);
            rtnSeverData.Remove("serverCert");
            rtnSeverData.TryGetValue("serverSign", out serverSign);
            rtnSeverData.Remove("serverSign");
            return true;
        }

        /// <summary>
        /// 只取出存在且非空的验签字段
        /// </summary>
        public static Dictionary<string, string> GetResponseSign(Dictionary<string, string> dicOriginal, params string[] signParamName)
        {
            // With no names the same dictionary is returned, not a copy.
            if (signParamName == null || signParamName.Length == 0) return dicOriginal;
            Dictionary<string, string> dicSign = new Dictionary<string, string>();
            foreach (string n in signParamName)
                if (dicOriginal.ContainsKey(n) && !string.IsNullOrEmpty(dicOriginal[n])) dicSign.Add(n, dicOriginal[n]);
            return dicSign;
        }
    }
}
