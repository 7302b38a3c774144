/*
 * Talks to a lane device over TCP and to a payment service over HTTP. Device messages are UTF-8
 * JSON, each preceded by a 2-byte big-endian length. OnDataReceived reads each frame, and
 * OnMessageReceived routes it by its sType into the base class's per-type result queue and event.
 * SendCommand frames an outgoing object and waits through SendAndWaitResult for a reply of a given
 * type, which WaitForPlateNO (type 9003) and Deduction (type 9001) build on. The static
 * GetBillFile and GetRefundBillFile sign a form request, post it, verify the response signature,
 * then download and decompress a settlement file; GetBillFile also checks the file's MD5.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;

namespace UI.ETC
{
    /// <summary>
    /// Passes -1 as the fifth base-constructor argument. Instance members rely on the base
    /// connection and LaneId, while the static bill-file members need no instance.
    /// </summary>
    public class SuTongCloudBox : ETCTollmanBase
    {
        /// <summary>
        /// Form-POST endpoint that both bill-file requests send to through Post.
        /// </summary>
        protected readonly static string requestUrl = "http://203.0.113.10:38080/pacc/cashier";
        /// <summary>
        /// Sent as the merchantId request field, and also names the certificate file merchantId +
        /// ".p12" looked up under merchantCertPath.
        /// </summary>
        protected readonly static string merchantId = "YOUR_MERCHANT_ID";
        protected readonly static string subMerchantId = "";
        /// <summary>
        /// Folder under the application base directory that holds the .p12 certificate used to sign
        /// bill-file requests.
        /// </summary>
        protected readonly static string merchantCertPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SuTongMerchantCert");
        /// <summary>
        /// Passed with the .p12 path to VerifySign.GetCertSign when the request is signed.
        /// </summary>
        protected readonly static string merchantCertPass = "YOUR_CERT_PASSWORD";

        /// <summary>
        /// Supplies the random suffix of paySerialNo in Deduction. It is created once per instance
        /// in the constructor.
        /// </summary>
        protected Random rd = null;

        public SuTongCloudBox(string host, int port, bool isOut, int laneId)
            : base(host, port, isOut, laneId, -1)
        {
            rd = new Random();
        }

        /// <summary>
        /// Drains every frame available right now. Each frame is a 2-byte big-endian length
        /// followed by that many bytes of JSON. A new NetworkStream wraps the base client on each
        /// call.
        /// </summary>
        protected override void OnDataReceived()
        {
            Trace.WriteLine(DateTime.Now.ToLongTimeString() + " SuTongCloudBox.OnDataReceived");

            NetworkStream netStream = new NetworkStream(client);
            while (netStream.DataAvailable)
            {
                // The length is the high byte times 256 plus the low byte, matching the header
                // SendCommand writes. For example, header bytes 0x01 0x2C give 1*256+44 = 300 body
                // bytes.
                ushort len = (ushort)(netStream.ReadByte() * 256 + netStream.ReadByte());
                // A zero-length frame has no body, so the loop goes straight on to the next
                // header.
                if (len <= 0)
                {
                    continue;
                }

                byte[] buffer = new byte[len];
                int got = 0;
                // Read may return fewer bytes than requested, so it repeats until the whole body
                // has been read.
                while (got < buffer.Length)
                {
                    int n = netStream.Read(buffer, got, buffer.Length - got);
                    // If the stream ends in the middle of a body, the partial frame is dropped and
                    // nothing is dispatched.
                    if (n <= 0)
                    {
                        return;
                    }
                    got += n;
                }
                Trace.WriteLine(string.Format("SuTongCloudBox 接收到数据 {0} 字节", len));

                // Each complete body is dispatched synchronously before the next header is read.
                OnMessageReceived(buffer);
            }

            return;
        }
        /// <summary>
        /// Routes a frame by its sType. The raw bytes, not the parsed object, are queued for the
        /// waiter to decode itself. Frames whose JSON gives no object or a blank sType are dropped,
        /// and a type with no registered queue or event is ignored.
        /// </summary>
        protected virtual void OnMessageReceived(byte[] data)
        {
            string str = Encoding.UTF8.GetString(data);
            Trace.WriteLine("SuTongCloudBox 接收到JSON: " + str);

            SuTongCommandBase cmd = GetFromJson<SuTongCommandBase>(str);
            if (cmd == null)
            {
                return;
            }
            if (string.IsNullOrWhiteSpace(cmd.sType))
            {
                return;
            }

            if (dicCmd_ResultQueue.ContainsKey(cmd.sType))
            {
                dicCmd_ResultQueue[cmd.sType].Enqueue(data);
            }
            // The event is set only after the bytes are queued, so a waiter woken by the signal
            // finds its data already there.
            if (dicCmd_SynEvent.ContainsKey(cmd.sType))
            {
                dicCmd_SynEvent[cmd.sType].Set();
            }
        }

        /// <summary>
        /// Serialises cmdParam to JSON, adds the length header and hands the buffer to
        /// SendAndWaitResult with the awaited type code and timeout. With no WaitCmdTypeCode it
        /// returns null whatever happened. Otherwise it returns the reply decoded as UTF-8, or null
        /// when no bytes came back.
        /// </summary>
        protected string SendCommand(object cmdParam, int timeout = 3000, string WaitCmdTypeCode = null)
        {
            string json = ToJson(cmdParam);

            byte[] data = Encoding.UTF8.GetBytes(json);

            // Builds the header from the body length. A 300-byte body gives buf[0] = 300 >> 8 = 1
            // and buf[1] = (byte)300 = 44. Two bytes can express lengths up to 65535.
            byte[] buf = new byte[2 + data.Length];
            buf[0] = (byte)(data.Length >> 8);
            buf[1] = (byte)data.Length;
            Array.Copy(data, 0, buf, 2, data.Length);

            data = SendAndWaitResult(buf, WaitCmdTypeCode, timeout);
            if (string.IsNullOrWhiteSpace(WaitCmdTypeCode))
            {
                return null;
            }

            string str = null;
            if (data != null)
            {
                str = Encoding.UTF8.GetString(data);
            }
            return str;
        }


        /// <summary>
        /// Shape of a 9003 reply. WaitForPlateNO treats rCode "0000" as success and parses
        /// vehplateColor as an integer code.
        /// </summary>
        protected class PlateInfoStruct
        {
            public string laneId { get; set; }

            public string sType { get; set; }

            public string rCode { get; set; }

            public string vehplateColor { get; set; }
            protected string _plateNo;
            /// <summary>
            /// Blank input is stored as "". Otherwise the text is cut at the first NUL, so
            /// "ABC\0\0" becomes "ABC". A NUL at index 0 leaves the value as it is, because IndexOf
            /// then returns 0, which is not &gt; 0.
            /// </summary>
            public string vehplateNo
            {
                get => _plateNo;
                set => _plateNo = string.IsNullOrWhiteSpace(value) ? "" : (
                    (value.IndexOf('\0') > 0) ? value.Substring(0, value.IndexOf('\0')) : value
                    );
            }
        }

        /// <summary>
        /// Sends 9003 requests for this lane, each waiting up to msTimeOut. It stops when a reply's
        /// plate matches plateNO within FaultTolerantCount differing characters, or when the
        /// overall msTimeOut has passed. With an empty plateNO it accepts the first reply, or stops
        /// at the first empty one. ack starts as failed and succeeds only if the kept reply has
        /// rCode "0000".
        /// </summary>
        public override PlateInfoAck WaitForPlateNO(string plateNO, int msTimeOut = 5000, int FaultTolerantCount = 0)
        {
            string json = null;
            PlateInfoStruct plateInfo = null;

            PlateInfoAck ack = new PlateInfoAck(plateNO);
            ack.IsSucceed = false;

            DateTime start = DateTime.Now;
            // The deadline is checked only before each request. A request started just before the
            // deadline can still wait its full msTimeOut.
            while ((DateTime.Now - start).TotalMilliseconds < msTimeOut)
            {
                // laneId is padded to three digits: lane 7 becomes "007", and lane 123 stays
                // "123".
                json = this.SendCommand(
                    new
                    {
                        laneId = this.LaneId.ToString().PadLeft(3, '0'),
                        sType = "9003"
                    },
                    msTimeOut,
                    "9003");

                // On no reply, a set plateNO means retry. An empty plateNO means give up with
                // plateInfo null, so ack fails.
                if (string.IsNullOrWhiteSpace(json))
                {
                    if (string.IsNullOrWhiteSpace(plateNO))
                    {
                        break;
                    }

                    plateInfo = null;
                    continue;
                }

                plateInfo = GetFromJson<PlateInfoStruct>(json);
                // With no target plate, the first parsed reply is kept whatever it holds. Success
                // is still decided by the rCode check after the loop.
                if (string.IsNullOrWhiteSpace(plateNO))
                {
                    break;
                }

                if (plateInfo == null || plateInfo.rCode != "0000")
                {
                    plateInfo = null;
                    continue;
                }
                if (string.IsNullOrWhiteSpace(plateInfo.vehplateNo))
                {
                    plateInfo = null;
                    continue;
                }

                // The lengths must match exactly, so diff is 0 whenever the loop below runs.
                int diff = Math.Abs(plateInfo.vehplateNo.Length - plateNO.Length);
                if (diff > 0)
                {
                    plateInfo = null;
                    continue;
                }

                // Counts the positions that differ. For example, plateNO "A12345" against a reply
                // of "A12845" gives diff 1. That is accepted when FaultTolerantCount is 1 or more
                // and rejected at the default 0.
                for (int i = 0; i < Math.Min(plateNO.Length, plateInfo.vehplateNo.Length); i++)
                {
                    if (plateNO[i] != plateInfo.vehplateNo[i])
                    {
                        diff++;
                    }
                }
                if (diff <= FaultTolerantCount)
                {
                    break;
                }

                plateInfo = null;
                continue;
            }

            // Also reached on timeout. Every path that continues clears plateInfo, so only a reply
            // kept by a break can get past here.
            if (plateInfo == null || plateInfo.rCode != "0000")
            {
                return ack;
            }

            ack.IsSucceed = true;
            // PlateNO becomes the device's reading, which may differ from the requested plate by
            // up to FaultTolerantCount characters.
            ack.PlateNO = plateInfo.vehplateNo;
            // json still holds the reply that was accepted, because the loop broke right after
            // reading it.
            ack.OriginalData = Encoding.UTF8.GetBytes(json);

            int plateColor;
            // A non-numeric colour gives Unknown. Codes 0 to 6 map in the switch below, and any
            // other number also gives Unknown.
            if (!int.TryParse(plateInfo.vehplateColor, out plateColor))
            {
                ack.PlateColor = PlateInfoAck.PlateColorEnum.Unknown;
            }
            else
            {
                switch (plateColor)
                {
                    default: ack.PlateColor = PlateInfoAck.PlateColorEnum.Unknown; break;
                    case 0: ack.PlateColor = PlateInfoAck.PlateColorEnum.Blue; break;
                    case 1: ack.PlateColor = PlateInfoAck.PlateColorEnum.Yellow; break;
                    case 2: ack.PlateColor = PlateInfoAck.PlateColorEnum.Black; break;
                    case 3: ack.PlateColor = PlateInfoAck.PlateColorEnum.White; break;
                    case 4: ack.PlateColor = PlateInfoAck.PlateColorEnum.GreenWhite; break;
                    case 5: ack.PlateColor = PlateInfoAck.PlateColorEnum.GreenYellow; break;
                    case 6: ack.PlateColor = PlateInfoAck.PlateColorEnum.Green; break;
                }
            }

            return ack;
        }

        /// <summary>
        /// Request body for a 9001 charge. sType always reads "9001" and its setter discards
        /// values, so a deserialised copy keeps the fixed type.
        /// </summary>
        protected class SuTongDeductionStruct
        {
            public string laneId { get; set; }

            public string sType { get => "9001"; set { } }

            public string tType { get; set; }

            public string paySerialNo { get; set; }

            /// <summary>
            /// Holds PaidAmount times 100, so 12.50 is sent as 1250.
            /// </summary>
            public decimal transAmount { get; set; }

            public string vehplateColor { get; set; }

            public string vehplateNo { get; set; }

            public string parkTime { get; set; }

            public string enterTime { get; set; }

            public string leaveTime { get; set; }

            public string exitOrderNo { get; set; }

            public string file2 { get; set; }

            public string file3 { get; set; }

            public string file4 { get; set; }

            public string file5 { get; set; }
        }

        /// <summary>
        /// Reply to a 9001 charge. Deduction reads rCode, transAmount, transTime and paySerialNo
        /// from it. The other fields reach callers only through the raw OriginalData bytes.
        /// </summary>
        protected class SuTongDeductionAckStruct
        {
            public string laneId { get; set; }

            public string sType { get; set; }

            public string rCode { get; set; }

            public string paySerialNo { get; set; }

            public string exitOrderNo { get; set; }

            /// <summary>
            /// Uses the same hundredths unit as the request; Deduction divides it by 100.
            /// </summary>
            public decimal transAmount { get; set; }

            public string chargingType { get; set; }

            /// <summary>
            /// Arrives as yyyyMMddHHmmss digits, and Deduction inserts separators before parsing
            /// it.
            /// </summary>
            public string transTime { get; set; }

            public string cardChipNo { get; set; }

            public string terminalId { get; set; }

            public string psamId { get; set; }

            public string cardSerialNo { get; set; }

            public string psamSerialNo { get; set; }

            public string cardRnd { get; set; }

            public string tac { get; set; }

            public string cardNetNo { get; set; }

            public string transBeforeBalance { get; set; }

            public string balance { get; set; }

            public string transType { get; set; }

            public string cardType { get; set; }

            public string deviceType { get; set; }

            public string deviceNo { get; set; }

            public string originalTransInfo { get; set; }

            public string remark { get; set; }

            public string payType { get; set; }

            public string obuId { get; set; }

            public string vehicleType { get; set; }

            public string algorithmType { get; set; }

            public string issuerIdentifier { get; set; }

            public string serialNumber { get; set; }
        }

        /// <summary>
        /// Minimal shape used only to read sType when OnMessageReceived routes a frame; other JSON
        /// fields are not read here.
        /// </summary>
        protected class SuTongCommandBase
        {
            public string sType { get; set; }
        }

        /// <summary>
        /// ack starts as chargeInfo serialised to JSON and read back as DeductionAck, with
        /// IsSucceed forced to false. It then sends one 9001 request and waits for a 9001 reply.
        /// With no reply, ack is returned still failed; otherwise result, amount, time and serial
        /// come from the reply.
        /// </summary>
        public override DeductionAck Deduction(DeductionInfo chargeInfo, int msTimeOut = 5000, int FaultTolerantCount = 0)
        {
            string json;
            // The parking duration; it is used only to build parkTime.
            TimeSpan ts = chargeInfo.OutTime - chargeInfo.InTime;
            DeductionAck ack = GetFromJson<DeductionAck>(ToJson(chargeInfo));
            ack.IsSucceed = false;

            // parkTime shows days and hours only when they are above zero, but always shows
            // minutes: 1 day 2 h 5 min gives "1天2小时5分" and 45 min gives "45分". paySerialNo is
            // orderNo, "_" and a number from 0 to 999998, for example "A001_42". tType and
            // vehplateColor are fixed at "0".
            SuTongDeductionStruct deductionParam = new SuTongDeductionStruct
            {
                enterTime = chargeInfo.InTime.ToString("yyyyMMddHHmmss"),
                exitOrderNo = chargeInfo.orderNo,
                laneId = this.LaneId.ToString().PadLeft(3, '0'),
                leaveTime = chargeInfo.OutTime.ToString("yyyyMMddHHmmss"),
                parkTime = string.Format("{0}{1}{2}分",
                                            ts.Days > 0 ? string.Format("{0}天", ts.Days) : "",
                                            ts.Hours > 0 ? string.Format("{0}小时", ts.Hours) : "",
                                            ts.Minutes),
                paySerialNo = string.Format("{0}_{1}", chargeInfo.orderNo, rd.Next(0, 999999)),
                transAmount = chargeInfo.PaidAmount * 100m,
                tType = "0",
                vehplateColor = "0",
                vehplateNo = chargeInfo.PlateNO
            };
            // Waits for a reply whose sType equals the request's fixed "9001".
            json = this.SendCommand(deductionParam, msTimeOut, deductionParam.sType);
            if (string.IsNullOrWhiteSpace(json))
            {
                return ack;
            }

            // OriginalCardData keeps the request as sent and OriginalData the raw reply; both are
            // set only when a reply arrived.
            ack.OriginalCardData = Encoding.UTF8.GetBytes(ToJson(deductionParam));
            ack.OriginalData = Encoding.UTF8.GetBytes(json);

            SuTongDeductionAckStruct tmp = GetFromJson<SuTongDeductionAckStruct>(json);
            // yyyyMMddHHmmss --> yyyy-MM-dd HH:mm:ss
            if (!string.IsNullOrWhiteSpace(tmp.transTime) && tmp.transTime.Length > 12)
            {
                // Inserting from the highest index down keeps each lower index valid; inserting at
                // 4 first would shift the later positions. The Length > 12 check ensures index 12
                // exists.
                tmp.transTime = tmp.transTime.Insert(12, ":");
                tmp.transTime = tmp.transTime.Insert(10, ":");
                tmp.transTime = tmp.transTime.Insert(8, " ");
                tmp.transTime = tmp.transTime.Insert(6, "-");
                tmp.transTime = tmp.transTime.Insert(4, "-");
            }

            // Success depends on rCode alone. The amount, time and serial below are copied even
            // when it failed.
            ack.IsSucceed = tmp.rCode == "0000";
            // Converts hundredths back, so 1250 becomes 12.50.
            ack.TransAmount = tmp.transAmount / 100m;
            if (!string.IsNullOrWhiteSpace(tmp.transTime) && tmp.transTime.Length > 12)
            {
                ack.TransTime = DateTime.Parse(tmp.transTime);
            }
            // TransNO is the serial as echoed in the reply.
            ack.TransNO = tmp.paySerialNo;

            return ack;
        }

        /// <summary>
        /// Posts parameters as a form-encoded body, using encodingName for both the body and the
        /// response text; both bill calls pass "GBK". The timeout is 15 seconds. It returns the
        /// whole response body, and request or network errors propagate as exceptions.
        /// </summary>
        protected static string Post(string url, string parameters, string encodingName)
        {
            string resultStr = "";
            HttpWebRequest req = (HttpWebRequest)WebRequest.Create(url);
            req.Method = "POST";
            req.ContentType = "application/x-www-form-urlencoded";
            req.Timeout = 15000;
            byte[] bytesToPost = Encoding.GetEncoding(encodingName).GetBytes(parameters);
            req.ContentLength = bytesToPost.Length;
            using (Stream os = req.GetRequestStream())
            {
                os.Write(bytesToPost, 0, bytesToPost.Length);                                 //发送请求参数
                os.Close();
            }
            using (HttpWebResponse webResponse = (HttpWebResponse)req.GetResponse())
            {
                using (Stream responseStream = webResponse.GetResponseStream())
                {
                    using (StreamReader responseReader = new StreamReader(responseStream, Encoding.GetEncoding(encodingName)))
                    {
                        resultStr = responseReader.ReadToEnd();
                    }
                }
            }
            return resultStr;
        }

        /// <summary>
        /// Streams the URL body into savePath in 1 KB chunks, with a five-minute timeout. Any
        /// exception is logged and turns into false; otherwise it returns true.
        /// </summary>
        protected static bool DownLoad(string url, string savePath)
        {
            Console.WriteLine("开始下载文件...");
            try
            {
                // FileMode.Create truncates any existing file at savePath before the request is
                // made.
                FileStream stream = new FileStream(savePath, FileMode.Create, FileAccess.Write, FileShare.ReadWrite);

                HttpWebRequest req = (HttpWebRequest)WebRequest.Create(url);
                req.Method = "get";
                req.UserAgent = "Mozilla/4.0 (compatible; MSIE 5.0; Windows NT; DigExt";
                req.ContentType = "application/zip;charset=GBK";
                req.Timeout = 300000;

                HttpWebResponse webResponse = req.GetResponse() as HttpWebResponse;
                Stream respStream = webResponse.GetResponseStream();

                byte[] buffer = new byte[1024];
                int total = 0;
                int length = respStream.Read(buffer, 0, buffer.Length);
                while (length > 0)
                {
                    total += length;
                    stream.Write(buffer, 0, length);
                    length = respStream.Read(buffer, 0, buffer.Length);
                }
                respStream.Close();
                webResponse.Close();
                stream.Close();
                Console.WriteLine("文件下载完成");
                return true;
            }
            catch (Exception ex)
            {
                Console.WriteLine("文件下载异常：" + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Splits the '&amp;'-joined key=value text into rtnSeverData, skipping pairs whose value
        /// is empty, then takes serverCert and serverSign out. What remains is the field set for
        /// verification. A missing entry leaves the out value null. A repeated key makes
        /// Dictionary.Add throw. It returns true in every case that does not throw.
        /// </summary>
        protected static bool ServerSignSplit(string ServerAllData, ref Dictionary<string, string> rtnSeverData, ref string serverCert, ref string serverSign)
        {
            string[] Params = ServerAllData.Split('&');

            // Key is lazy up to the first '=' and Value takes the rest, so "a=b=c" gives key "a"
            // and value "b=c".
            Regex reg = new Regex(@"(?<Key>.*?)=(?<Value>.*)");
            for (int i = 0; i < Params.Length; i++)
            {
                Match oMatch = reg.Match(Params[i]);
                if (oMatch.Success)
                {
                    if (!string.IsNullOrEmpty(oMatch.Groups["Value"].Value))
                    {
                        rtnSeverData.Add(oMatch.Groups["Key"].Value, oMatch.Groups["Value"].Value);
                    }
                }
            }

            string[] SignData = { "serverCert", "serverSign" };

            rtnSeverData.TryGetValue(SignData[0], out serverCert);
            rtnSeverData.Remove(SignData[0]);
            rtnSeverData.TryGetValue(SignData[1], out serverSign);
            rtnSeverData.Remove(SignData[1]);

            return true;
        }

        /// <summary>
        /// Returns a new dictionary holding only the named keys that exist with non-empty values,
        /// in signParamName order. With no names it returns the same dictionary instance. Its
        /// output is what signature verification checks.
        /// </summary>
        protected static Dictionary<string, string> GetResponseSign(Dictionary<string, string> dicOriginal, params string[] signParamName)
        {
            if (signParamName == null || signParamName.Length == 0)
            {
                return dicOriginal;
            }

            Dictionary<string, string> dicSign = new Dictionary<string, string>();
            foreach (string signName in signParamName)
            {
                if (!dicOriginal.ContainsKey(signName))
                {
                    continue;
                }
                if (string.IsNullOrEmpty(dicOriginal[signName]))
                {
                    continue;
                }
                dicSign.Add(signName, dicOriginal[signName]);
            }

            return dicSign;
        }

        /// <summary>
        /// Rejects a missing input or one whose extension is not .gz (any case), then writes the
        /// gzip-decoded content to outPath. Each rejection, and any exception, is logged and
        /// returns false.
        /// </summary>
        protected static bool Decompress(string inFileName, string outPath)
        {
            if (!File.Exists(inFileName))
            {
                Console.WriteLine("待解压的文件不存在");
                return false;
            }
            if (Path.GetExtension(inFileName).ToLower() != ".gz")
            {
                Console.WriteLine("文件类型只能是.gz格式");
                return false;
            }
            Console.WriteLine("开始解压文件...");
            Console.WriteLine(inFileName);
            try
            {
                using (FileStream inStream = File.OpenRead(inFileName))
                {
                    using (var zipStream = new GZipStream(inStream, CompressionMode.Decompress))
                    {
                        using (var outStream = File.Create(outPath))
                        {
                            //创建一个缓存区
                            byte[] bytes = new byte[1024 * 1024];
                            int oneByte = zipStream.Read(bytes, 0, bytes.Length);
                            while (oneByte > 0)
                            {
                                outStream.Write(bytes, 0, oneByte);
                                oneByte = zipStream.Read(bytes, 0, oneByte);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("解压文件异常：" + ex.Message);
                return false;
            }
            Console.WriteLine("解压完成");
            return true;
        }

        /// <summary>
        /// Returns the file's MD5 as uppercase hex without dashes; bytes 0x0A 0xFF become "0AFF".
        /// On any error it logs and returns an empty string.
        /// </summary>
        protected static string GetMD5(string filePath)
        {
            string strMD5 = string.Empty;
            try
            {
                using (FileStream fs = File.OpenRead(filePath))
                {
                    using (MD5 md5 = MD5.Create())
                    {
                        byte[] hash = md5.ComputeHash(fs);
                        strMD5 = BitConverter.ToString(hash).Replace("-", "");
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("获取文件MD5异常：" + ex.Message);
            }
            return strMD5;
        }

        /// <summary>
        /// Resolves baseDir (the current directory when empty) and the combined path to full paths,
        /// then accepts only targets strictly below the root, compared case-insensitively. The
        /// added trailing separator stops a sibling such as "bills2" matching root "bills". Names
        /// like "..\x" or absolute paths resolve outside and fail, and a name resolving to the root
        /// itself fails the length check.
        /// </summary>
        private static bool IsInsideFolder(string baseDir, string name)
        {
            string root = Path.GetFullPath(string.IsNullOrEmpty(baseDir) ? "." : baseDir);
            if (!root.EndsWith(Path.DirectorySeparatorChar.ToString()))
            {
                root += Path.DirectorySeparatorChar;
            }
            string target = Path.GetFullPath(Path.Combine(string.IsNullOrEmpty(baseDir) ? "." : baseDir, name));
            return target.StartsWith(root, StringComparison.OrdinalIgnoreCase) && target.Length > root.Length;
        }

        /// <summary>
        /// Steps run in order: sign the request, post it, split the reply, verify the signature,
        /// check respCode, validate file names, download, decompress, then compare MD5. Each
        /// failure logs and returns false. Exceptions, including a KeyNotFoundException from a
        /// missing response field, are logged through Trace and rethrown.
        /// </summary>
        public static bool GetBillFile(DateTime BillDate, string filePath)
        {
            try
            {
                Dictionary<string, string> srcData = new Dictionary<string, string>();
                srcData.Add("charset", "00");
                srcData.Add("version", "1.0");
                srcData.Add("signType", "RSA");
                srcData.Add("service", "GetCheckFileIO");
                srcData.Add("merchantId", merchantId);
                // The settlement date is sent as yyyyMMdd.
                srcData.Add("stlDate", BillDate.ToString("yyyyMMdd"));

                string reqData = string.Empty;

                // On success GetCertSign fills reqData with the signed request text; false leads
                // to the else branch.
                if (VerifySignTool.VerifySign.GetCertSign(Path.Combine(merchantCertPath, merchantId + ".p12"), merchantCertPass, srcData, ref reqData))
                {
                    Console.WriteLine("完整请求报文：" + reqData);

                    string HttpRequest = Post(requestUrl, reqData, "GBK");

                    Console.WriteLine("响应报文：" + HttpRequest);

                    string serverCert = "";
                    string serverSign = "";
                    Dictionary<string, string> bckAllParams = new Dictionary<string, string>();
                    // The result is ignored because ServerSignSplit returns true whenever it does
                    // not throw.
                    ServerSignSplit(HttpRequest, ref bckAllParams, ref serverCert, ref serverSign);

                    Dictionary<string, string> data = new Dictionary<string, string>();
                    // Only these fields take part in verification. Fields dropped for empty values
                    // in ServerSignSplit are absent here too.
                    data = GetResponseSign(bckAllParams, "charset", "version", "signType", "service", "respCode", "respMsg", "fileName", "fileUrl", "fileEncryption");
                    //获取响应数据的验签结果，返回为true则正常验签，反则为验签失败
                    if (!VerifySignTool.VerifySign.verifyServerSignCertDic(data, serverCert, serverSign))
                    {
                        //Validata failed
                        Console.WriteLine("返回验签报文：" + HttpRequest);
                        Console.WriteLine("错误信息：验签错误");
                        return false;
                    }

                    // The indexer throws if respCode was missing or empty; the catch below logs
                    // the exception and rethrows it.
                    string respCode = bckAllParams["respCode"];

                    if (!respCode.Equals("000000"))
                    {
                        Console.WriteLine("错误码：[" + respCode + "]");
                        if (bckAllParams.ContainsKey("respMsg"))
                        {
                            Console.WriteLine("错误信息：[" + bckAllParams["respMsg"] + "]");
                        }
                        return false;
                    }

                    Console.WriteLine("================");
                    Console.WriteLine("交易成功");
                    Console.WriteLine("================");
                    Console.WriteLine("版本号：" + bckAllParams["version"]);
                    Console.WriteLine("接口类型：" + bckAllParams["service"]);
                    Console.WriteLine("响应码：" + bckAllParams["respCode"]);

                    if (bckAllParams.ContainsKey("respMsg"))
                    {
                        Console.WriteLine("响应码描述信息：" + bckAllParams["respMsg"]);
                    }
                    if (bckAllParams.ContainsKey("fileName")) Console.WriteLine("对账文件名称：" + bckAllParams["fileName"]);
                    if (bckAllParams.ContainsKey("fileUrl")) Console.WriteLine("对账文件下载地址：" + bckAllParams["fileUrl"]);
                    if (bckAllParams.ContainsKey("fileEncryption")) Console.WriteLine("文件MD5加密值：" + bckAllParams["fileEncryption"]);

                    string file = bckAllParams["fileName"];
                    // The download name is the text before the first '.' plus ".gz", so "bill.txt"
                    // becomes "bill.gz" and "a.b.txt" becomes "a.gz". A name with no '.' gives
                    // IndexOf -1, and Substring throws.
                    file = file.Substring(0, file.IndexOf(".")) + ".gz";
                    // Both names come from the server, so both must resolve inside filePath before
                    // anything is written.
                    if (!IsInsideFolder(filePath, file) || !IsInsideFolder(filePath, bckAllParams["fileName"]))
                    {
                        Console.WriteLine("对账文件名称无效：" + bckAllParams["fileName"]);
                        return false;
                    }
                    bool isSucceed = DownLoad(bckAllParams["fileUrl"], Path.Combine(filePath, file));
                    if (!isSucceed) return false;

                    // The .gz is unpacked to fileName in the same folder, and the .gz file stays
                    // there.
                    isSucceed = Decompress(Path.Combine(filePath, file), Path.Combine(filePath, bckAllParams["fileName"]));
                    if (!isSucceed) return false;

                    string md5 = GetMD5(Path.Combine(filePath, bckAllParams["fileName"]));
                    // The server's value is uppercased to match GetMD5's uppercase hex, and the
                    // strings are then compared ordinally.
                    if (md5.Equals(bckAllParams["fileEncryption"].ToUpper()))
                    {
                        Console.WriteLine("MD5值校验成功;");
                    }
                    else
                    {
                        Console.WriteLine("MD5值校验失败，文件不完整，请重新下载");
                        return false;
                    }

                    Console.WriteLine(("获取对账文件成功!"));
                    return true;
                }
                else
                {
                    Console.WriteLine("请求参数签名失败！");
                    return false;
                }
            }
            catch (Exception ex)
            {
                Trace.WriteLine("下载对账文件异常: " + ex.Message + "\r\n" + ex.StackTrace);
                throw ex;
            }
        }

        /// <summary>
        /// Follows the same steps as GetBillFile, but uses service GetRefundCheckFileIO, date field
        /// refundStlDate and name field refundFileName. It skips the MD5 comparison, so
        /// fileEncryption is only logged.
        /// </summary>
        public static bool GetRefundBillFile(DateTime BillDate, string filePath)
        {
            try
            {
                Dictionary<string, string> srcData = new Dictionary<string, string>();
                srcData.Add("charset", "00");
                srcData.Add("version", "1.0");
                srcData.Add("signType", "RSA");
                srcData.Add("service", "GetRefundCheckFileIO");
                srcData.Add("merchantId", merchantId);
                srcData.Add("refundStlDate", BillDate.ToString("yyyyMMdd"));

                string reqData = string.Empty;

                if (VerifySignTool.VerifySign.GetCertSign(Path.Combine(merchantCertPath, merchantId + ".p12"), merchantCertPass, srcData, ref reqData))
                {
                    Console.WriteLine("完整请求报文：" + reqData);

                    string HttpRequest = Post(requestUrl, reqData, "GBK");

                    Console.WriteLine("响应报文：" + HttpRequest);

                    string serverCert = "";
                    string serverSign = "";
                    Dictionary<string, string> bckAllParams = new Dictionary<string, string>();
                    //提取公钥、签名
                    ServerSignSplit(HttpRequest, ref bckAllParams, ref serverCert, ref serverSign);

                    Dictionary<string, string> data = new Dictionary<string, string>();
                    // The verified set includes refundFileName where the bill request uses
                    // fileName.
                    data = GetResponseSign(bckAllParams, "charset", "version", "signType", "service", "respCode", "respMsg", "refundFileName", "fileUrl", "fileEncryption");
                    //获取响应数据的验签结果，返回为true则正常验签，反则为验签失败
                    if (!VerifySignTool.VerifySign.verifyServerSignCertDic(data, serverCert, serverSign))
                    {
                        //Validata failed
                        Console.WriteLine("返回验签报文：" + HttpRequest);
                        Console.WriteLine("错误信息：验签错误");
                        return false;
                    }

                    string respCode = bckAllParams["respCode"];

                    if (!respCode.Equals("000000"))
                    {
                        Console.WriteLine("错误码：[" + respCode + "]");
                        if (bckAllParams.ContainsKey("respMsg"))
                        {
                            Console.WriteLine("错误信息：[" + bckAllParams["respMsg"] + "]");
                        }
                        return false;
                    }

                    if (bckAllParams.ContainsKey("version")) Console.WriteLine("版本号：" + bckAllParams["version"]);
                    if (bckAllParams.ContainsKey("service")) Console.WriteLine("接口类型：" + bckAllParams["service"]);
                    if (bckAllParams.ContainsKey("respCode")) Console.WriteLine("返回码：" + bckAllParams["respCode"]);
                    if (bckAllParams.ContainsKey("respMsg")) Console.WriteLine("返回码描述信息：" + bckAllParams["respMsg"]);
                    if (bckAllParams.ContainsKey("refundFileName")) Console.WriteLine("对账文件名称：" + bckAllParams["refundFileName"]);
                    if (bckAllParams.ContainsKey("fileUrl")) Console.WriteLine("对账文件下载地址：" + bckAllParams["fileUrl"]);
                    if (bckAllParams.ContainsKey("fileEncryption")) Console.WriteLine("文件MD5加密值：" + bckAllParams["fileEncryption"]);

                    string file = bckAllParams["refundFileName"];
                    // Uses the same .gz name derivation as GetBillFile, with the same need for a
                    // '.' in the name.
                    file = file.Substring(0, file.IndexOf(".")) + ".gz";
                    if (!IsInsideFolder(filePath, file) || !IsInsideFolder(filePath, bckAllParams["refundFileName"]))
                    {
                        Console.WriteLine("对账文件名称无效：" + bckAllParams["refundFileName"]);
                        return false;
                    }
                    bool isSucceed = DownLoad(bckAllParams["fileUrl"], Path.Combine(filePath, file));
                    if (!isSucceed) return false;

                    // Unpacks to refundFileName beside the .gz file.
                    isSucceed = Decompress(Path.Combine(filePath, file), Path.Combine(filePath, bckAllParams["refundFileName"]));
                    if (!isSucceed) return false;

                    Console.WriteLine("获取退款对账文件成功!");
                    return true;
                }
                else
                {
                    Console.WriteLine("请求参数签名失败！");
                    return false;
                }
            }
            catch (Exception ex)
            {
                // Logs with the stack trace and rethrows, so callers see exceptions as well as
                // false returns.
                Trace.WriteLine("下载退款对账文件异常: " + ex.Message + "\r\n" + ex.StackTrace);
                throw ex;
            }
        }
    }
}
