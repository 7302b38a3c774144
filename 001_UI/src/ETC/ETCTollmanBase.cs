/*
 * Abstract base for ETC device clients built on `IocpClient`. While a connection is up, a timer
 * checks every 5 seconds for a lost link or a stale heartbeat and reconnects. Requests and replies
 * are matched by a command key. `SendAndWaitResult` registers an event and a queue for the key,
 * clears old replies, sends, then blocks until `OnCmdResult` (protected, so only reachable from
 * this class or derived classes) enqueues a reply and signals. Static helpers cover XOR checksums,
 * Unix time, hex conversion, HTTP POST and XML files. `GetEtc`/`RemoveEtc` keep one cached device
 * object per host, port and type.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Timers;
using System.Xml;
using System.Xml.Serialization;

namespace UI.ETC
{
    
    /// <summary>
    /// Derived classes supply the device behaviour by overriding `WaitForPlateNO`, `Deduction` and
    /// `IsBlack`.
    /// </summary>
    public abstract class ETCTollmanBase : IocpClient
    {
        protected bool _IsOut;
        protected int _LaneId;
        /// <summary>
        /// Timeout in seconds, 15 by default. A value of zero or less turns off the heartbeat-age
        /// check, so only a dropped connection triggers a reconnect.
        /// </summary>
        protected int HeartbeatTimeOutSeconds;

        /// <summary>
        /// Reset whenever the connection comes online; the timer compares its age against
        /// `HeartbeatTimeOutSeconds`.
        /// </summary>
        protected DateTime LastHeartbeatTime;

        protected System.Timers.Timer tmrSignal;

        /// <summary>
        /// One `AutoResetEvent` per command key, created on first use and never removed, so later
        /// calls for the same key reuse it.
        /// </summary>
        protected readonly Dictionary<string, AutoResetEvent> dicCmd_SynEvent = new Dictionary<string, AutoResetEvent>();

        /// <summary>
        /// Reply queue per command key, kept alongside the event in `dicCmd_SynEvent` under the
        /// same key.
        /// </summary>
        protected readonly Dictionary<string, Queue<byte[]>> dicCmd_ResultQueue = new Dictionary<string, Queue<byte[]>>();

        public ETCTollmanBase(string host, int port, bool isOut, int laneId, int heartbeatTimeOut = 15) : base(host, port)
        {
            _IsOut = isOut;
            _LaneId = laneId;
            HeartbeatTimeOutSeconds = heartbeatTimeOut;
        }

        public bool IsOut { get => _IsOut;  }
        public int LaneId { get => _LaneId; }

        /// <summary>
        /// The base version throws `NotImplementedException`, so calling it on a device type that
        /// does not override it fails.
        /// </summary>
        public virtual PlateInfoAck WaitForPlateNO( string plateNO, int msTimeOut = 5000, int FaultTolerantCount = 0)
        {
            throw new NotImplementedException();
        }

        public virtual DeductionAck Deduction( DeductionInfo chargeInfo, int msTimeOut = 5000, int FaultTolerantCount = 0)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// 是否为欠费车辆
        /// </summary>
        /// <param name="plateNO"></param>
        /// <param name="CardNO"></param>
        /// <returns></returns>
        public virtual bool IsBlack(string plateNO, string CardNO)
        {
            // Returns false for any plate and card, so the base class treats every vehicle as not
            // in arrears.
            return false;
        }

        protected override void OnConnectionChanged(bool oldOnline, bool newOnline)
        {
            // Resetting the heartbeat clock here stops the first timer tick from reconnecting at
            // once because of a stale time.
            if (newOnline)//有客户端连接上来了
            {
                LastHeartbeatTime = DateTime.Now;

                // The timer is created only once, so `TmrSignal_Elapsed` is subscribed a single
                // time no matter how often the connection comes back.
                if (tmrSignal == null)
                {
                    tmrSignal = new System.Timers.Timer()
                    {
                        AutoReset = true,
                        Interval = 5000,
                    };
                    tmrSignal.Elapsed += TmrSignal_Elapsed;
                }
                tmrSignal.Enabled = true;
            }
            else //所有客户端都断开连接了
            {
                // The timer is stopped only when the client is shutting down. After an ordinary
                // disconnect it keeps ticking so that it can reconnect.
                if (ShouldStop)//需要停止服务器了
                {
                    if (tmrSignal != null) tmrSignal.Enabled = false;
                }
            }
            base.OnConnectionChanged(oldOnline, newOnline);
        }

        

        /// <summary>
        /// Runs every 5000 ms because `AutoReset` is true. It does nothing once `ShouldStop` is
        /// set.
        /// </summary>
        private void TmrSignal_Elapsed(object sender, ElapsedEventArgs e)
        {
            if (!ShouldStop)
            {
                if (HeartbeatTimeOutSeconds > 0)
                {
                    // Example: with a timeout of 15 and the last heartbeat 20 s ago, 20 > 15, so
                    // the connection is closed and `Connect(2000)` is called.
                    if (client == null || !client.Connected || (DateTime.Now - LastHeartbeatTime).TotalSeconds > HeartbeatTimeOutSeconds)
                    {
                        Trace.WriteLine(string.Format("超过{0}秒没有收到ETC {1}:{2} 的心跳, 重新连接", (DateTime.Now - LastHeartbeatTime).TotalSeconds, Server, Port));
                        Close();
                        Connect(2000);
                    }
                }
                else
                {
                    if (client == null || !client.Connected)
                    {
                        Trace.WriteLine("检测到连接已断开, 重新连接");
                        Close();
                        Connect(2000);
                    }
                }
            }
        }

        /// <summary>
        /// Returns the first reply received for `cmd` after this send. It returns null if the send
        /// fails, if no reply arrives within `timeout` milliseconds, or if the event fired but the
        /// queue is empty.
        /// </summary>
        public byte[] SendAndWaitResult( byte[] data, string cmd, int timeout)
        {
            AutoResetEvent syncEvent;
            Queue<byte[]> queueRet;
            // Holding `objConnLock` makes registering the key, clearing old replies and sending
            // one atomic step with respect to other senders.
            lock (objConnLock)
            {

                Console.WriteLine(DateTime.Now.ToString("HH:mm:ss.fff") + " SendAndWaitResult SendDataWithoutLock " + cmd);

                if (dicCmd_SynEvent.ContainsKey(cmd))
                {
                    syncEvent = dicCmd_SynEvent[cmd];
                }
                else
                {
                    syncEvent = new AutoResetEvent(false);
                    dicCmd_SynEvent.Add(cmd, syncEvent);
                }


                if (dicCmd_ResultQueue.ContainsKey(cmd))
                {
                    queueRet = dicCmd_ResultQueue[cmd];
                }
                else
                {
                    queueRet = new Queue<byte[]>();
                    dicCmd_ResultQueue.Add(cmd, queueRet);
                }

                // The queue object itself is the lock for clearing it here and for reading it
                // later in this method.
                lock (queueRet)
                {
                    queueRet.Clear();   // 表示 从当前时间之后收到的结果才有效
                    // The event is reset before sending so that a Set left over from a stale reply
                    // does not release the wait at once.
                    syncEvent.Reset(); //表示堵塞
                }

                // A negative result from `SendDataWithoutLock` means the send failed. The method
                // returns null without waiting.
                if (SendDataWithoutLock(data) < 0) return null;
            }

            // The wait happens outside `objConnLock`, so other commands can still be sent. The
            // queue lock is held during the wait, however, so a second caller for the same `cmd`
            // waits until this one finishes.
            lock (queueRet)
            {
                // If a reply was already enqueued between the send and this point, the wait is
                // skipped.
                if (queueRet.Count <= 0)
                {
                    Console.WriteLine(DateTime.Now.ToString("HH:mm:ss.fff") + " SendAndWaitResult WaitOne " + cmd);
                    bool rslt = false;
                    // The wait runs inside a Task while the calling thread blocks in
                    // `Task.WaitAny`. `rslt` carries the `WaitOne` outcome back, so the caller is
                    // still blocked for up to `timeout` ms.
                    var t = new Task(() => { rslt = syncEvent.WaitOne(timeout); });
                    t.Start(); Task.WaitAny(t);
                    if (!rslt) return null;
                }

                // Only one reply is taken per call. Extra replies for the same key stay queued
                // until the next send clears them.
                return queueRet.Count > 0 ? queueRet.Dequeue() : null;
            }
        }

        /// <summary>
        /// A reply is stored only if some earlier `SendAndWaitResult` registered this `cmd`;
        /// otherwise it is logged and dropped. Keys are never removed, so once a key is registered,
        /// later replies are queued even when nobody is waiting.
        /// </summary>
        protected void OnCmdResult(string cmd, byte[] data)
        {
            if (dicCmd_ResultQueue.ContainsKey(cmd) && dicCmd_SynEvent.ContainsKey(cmd))
            {
                Console.WriteLine(DateTime.Now.ToString("HH:mm:ss.fff") + " OnCmdResult " + cmd + " 有等待");
                dicCmd_ResultQueue[cmd].Enqueue(data);
                dicCmd_SynEvent[cmd].Set();// 唤醒 等待中的操作者
            }
            else
            {
                Console.WriteLine(DateTime.Now.ToString("HH:mm:ss.fff") + " OnCmdResult " + cmd + " 没等待");
            }
        }

        protected string ToJson(object obj)
        {
            return JsonConvert.SerializeObject(obj);
        }

        protected T GetFromJson<T>( string json)
        {
            return JsonConvert.DeserializeObject<T>(json);
        }

        #region ------*****************基础功能模块******************************：
        /// <summary>
        /// 计算校验核
        /// </summary>
        /// <param name="data">要计算的数组</param>
        /// <param name="idxStart">要计算的字节数组 开始索引</param>
        /// <param name="idxEnd">要计算的字节数组结束索引</param>
        /// <returns></returns>
        public static byte GetXOR(byte[] data, int idxStart = 0, int? idxEnd = null)
        {
            // Null input, or a start index at or past the end, yields 0.
            if (data == null || data.Length < 0 || data.Length <= idxStart) return 0;

            byte b = data[idxStart];
            if (idxEnd == null) idxEnd = data.Length - 1;

            // The loop stops before `idxEnd`, so the byte at `idxEnd` is excluded, and by default
            // that is the last byte. Example: {01, 02, 03, 04} gives 01^02^03 = 00, and 04 is left
            // out.
            for (int i = idxStart + 1; i < idxEnd; i++)
            {
                b ^= data[i];
            }

            return b;
        }

        /// <summary>
        /// 获取自1970年起的秒数
        /// </summary>
        /// <param name="tm"></param>
        /// <returns></returns>
        public static uint GetUnixTime(DateTime? tm = null)
        {
            tm = tm ?? DateTime.Now;

            DateTime dtime = tm.Value;
            dtime = dtime.ToUniversalTime();
            // After converting to UTC, the ticks of 1970-01-01 are subtracted and the result is
            // divided by 10,000,000 ticks per second. The value is then truncated to `uint`.
            var ts = (dtime.Ticks - new DateTime(1970, 1, 1).Ticks) / 10000000;
            return (uint)ts;
        }

        /// <summary>
        /// 自1970年1月1日起的时间戳转时间
        /// </summary>
        /// <param name="unixTime"></param>
        /// <returns></returns>
        public static DateTime GetDateTimeFromUnitTime(uint unixTime)
        {
            // No conversion back to local time is made, so the result is the UTC time of the stamp
            // with `Kind` Unspecified.
            DateTime res = new DateTime(1970, 1, 1);
            res = res.AddSeconds(unixTime);
            return res;
        }

        /// <summary>
        /// 十六进制字符串转字节数组
        /// 不足偶数位自动在前面补0
        /// </summary>
        /// <param name="Hex"></param>
        /// <returns></returns>
        public static byte[] HexToBytes(string Hex)
        {
            if (string.IsNullOrWhiteSpace(Hex)) return null;

            var txtHex = Hex.Replace(" ", "");
            // Example: "AB C" becomes "ABC", which is padded to "0ABC" and gives {0x0A, 0xBC}. Any
            // non-hex character makes `byte.Parse` throw.
            if (txtHex.Length % 2 != 0) txtHex = "0" + txtHex; //不足偶数位的，前面补0
            byte[] res = new byte[txtHex.Length / 2];

            for (int i = 0; i < res.Length; i++)
            {
                res[i] = byte.Parse(txtHex.Substring(i * 2, 2), NumberStyles.HexNumber);
            }
            return res;
        }

        /// <summary>
        /// 字节数组转十六进制字符串
        /// </summary>
        /// <param name="data">要转换的字节数组</param>
        /// <param name="idxStart">要转换字节数组开始索引</param>
        /// <param name="Length">字节数</param>
        /// <returns></returns>
        public static string Bytes2Hex(byte[] data, int idxStart = 0, int? Length = null)
        {
            StringBuilder sb = new StringBuilder();

            if (data != null && data.Length != 0)
            {
                if (Length == null) Length = data.Length - idxStart;
                else Length = data.Length < Length + idxStart ? data.Length - idxStart : Length; //长度不能超过数据包实际长度
                for (int i = idxStart; i < idxStart + Length; i++)
                {
                    // Each byte becomes two uppercase hex digits followed by a space, so a
                    // non-empty result ends with a space. Null or empty input gives "".
                    sb.Append(data[i].ToString("X2") + " ");
                }
            }

            return sb.ToString();
        }

        /// <summary>
        /// 发送http post请求，post动作
        /// </summary>
        /// <param name="urlstr">url地址</param>
        /// <param name="urlEncodedParams">请求正文</param>
        /// <param name="TimeOut">超时时间</param>
        /// <returns></returns>
        public static string HttpPost_UrlEncoded(string urlstr, string urlEncodedParams, int TimeOut = 2000)
        {
            string strWebResp = "";

            HttpWebRequest wr = (HttpWebRequest)WebRequest.Create(urlstr);
            wr.Method = "POST";
            // `Timeout` is in milliseconds, 2000 by default.
            wr.Timeout = TimeOut;
            wr.ContentType = "application/x-www-form-urlencoded";

            // A body is written only when the parameters are not blank; otherwise the POST is sent
            // with no content.
            if (!string.IsNullOrWhiteSpace(urlEncodedParams))
            {
                var pstbs = Encoding.UTF8.GetBytes(urlEncodedParams);
                wr.ContentLength = pstbs.Length;
                using (Stream stream = wr.GetRequestStream()) //传送post数据
                {
                    stream.Write(pstbs, 0, pstbs.Length);
                    stream.Close();
                }
            }

            // `GetResponse` throws `WebException` for non-success HTTP statuses and for timeouts,
            // and this method does not catch it.
            HttpWebResponse response = (HttpWebResponse)wr.GetResponse(); //HttpWebResponse类也可以用于HTTP协议之外的数据服务,如File等
            Stream strdr = response.GetResponseStream();
            using (StreamReader sr = new StreamReader(strdr, Encoding.UTF8))
            {
                strWebResp = sr.ReadToEnd();
            }
            return strWebResp;
        }

        /// <summary>
        /// 对象转 XML（UTF-8编码且不带BOM） 带开头换行和部分空格符
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="t">要序列化的对象</param>
        /// <returns></returns>
        public static string XMLSerialize<T>(T t)
        {
            MemoryStream ms = new MemoryStream();
            XmlWriter xmlWriter;
            XmlWriterSettings settings;
            // 移除命名空间
            XmlSerializerNamespaces ns = new XmlSerializerNamespaces();
            // Mapping the empty prefix to an empty namespace keeps the default xsi/xsd `xmlns`
            // attributes out of the root element.
            ns.Add("", "");
            // UTF-8编码且不带BOM
            settings = new XmlWriterSettings();
            settings.Encoding = new UTF8Encoding(false);
            settings.Indent = true;

            XmlSerializer serializer = new XmlSerializer(typeof(T));
            using (xmlWriter = XmlWriter.Create(ms, settings))
            {
                // 序列化对象
                serializer.Serialize(xmlWriter, t, ns);
            }
            // Decoded with the same BOM-less UTF-8 encoding and then trimmed, so no leading or
            // trailing whitespace is returned.
            return settings.Encoding.GetString(ms.ToArray()).Trim();
        }


        /// <summary>
        /// 从 XML 字符串 转 对象
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="s"></param>
        /// <returns></returns>
        public static T XMLDeserialize<T>(string s)
        {
            T t;
            XmlReader xmlReader = XmlReader.Create(new StringReader(s));
            XmlSerializer xmlSerializer = new XmlSerializer(typeof(T));
            t = (T)xmlSerializer.Deserialize(xmlReader);
            return t;
        }

        /// <summary>
        /// 对象转 XML 并保存到指定文件
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="obj"></param>
        /// <param name="FilePath"></param>
        public static void XMLSaveObjectToFile<T>(T obj, string FilePath)
        {
            if (obj != null && FilePath != null && FilePath.Trim().Length > 0)
            {
                if (!Directory.Exists(Path.GetDirectoryName(FilePath)))
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(FilePath));
                }

                // `FileMode.Create` truncates any existing file before the XML is written.
                FileStream fs = new FileStream(FilePath, FileMode.Create, FileAccess.Write, FileShare.Write);
                byte[] bytes = new UTF8Encoding(false).GetBytes(XMLSerialize(obj));
                fs.Write(bytes, 0, bytes.Length);
                fs.Close();
            }
        }

        /// <summary>
        /// 从保存的 XML 文件读取对象
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="FilePath"></param>
        /// <returns></returns>
        public static T XMLReadObjectFromFile<T>(string FilePath)
        {
            if (FilePath != null && FilePath.Trim().Length > 0)
            {
                if (File.Exists(FilePath))
                {
                    FileStream fs = new FileStream(FilePath, FileMode.OpenOrCreate, FileAccess.Read, FileShare.Read);
                    byte[] bytes = new byte[fs.Length];
                    fs.Read(bytes, 0, bytes.Length);     //读取文件内容
                    // `GetUTF8String` drops a UTF-8 BOM if the file has one.
                    string xml = GetUTF8String(bytes);  //去掉BOM头
                    fs.Close();
                    return XMLDeserialize<T>(xml);
                }
            }

            // Returns `default(T)` when the path is blank or the file does not exist.
            return default(T);
        }

        /// <summary>
        /// 获取真正的utf-8字符串
        /// </summary>
        /// <param name="buffer"></param>
        /// <returns></returns>
        static protected string GetUTF8String(byte[] buffer)
        {
            if (buffer == null) return null;

            // Buffers of three bytes or fewer are decoded as-is, without a BOM check.
            if (buffer.Length <= 3)
            {
                return System.Text.Encoding.UTF8.GetString(buffer);
            }

            byte[] UTF8_BOM_BUFFER = new byte[] { 0xef, 0xbb, 0xbf };

            if (buffer[0] == UTF8_BOM_BUFFER[0] && buffer[1] == UTF8_BOM_BUFFER[1] && buffer[2] == UTF8_BOM_BUFFER[2])
                return new UTF8Encoding(false).GetString(buffer, 3, buffer.Length - 3);

            return System.Text.Encoding.UTF8.GetString(buffer);
        }

        /// <summary>
        /// Cache of device objects keyed "host_port_type", guarded by locking on the dictionary
        /// itself.
        /// </summary>
        static protected readonly Dictionary<string, ETCTollmanBase> dicFlag_Etc = new Dictionary<string, ETCTollmanBase>();

        public static ETCTollmanBase GetEtc(string host, int port, byte Type, bool isOutLane, int LaneId)
        {
            lock (dicFlag_Etc)
            {
                // Example: host "h", port 9000 and Type 1 give the key "h_9000_1". A cached hit
                // ignores `isOutLane` and `LaneId`, so the instance keeps the values it was first
                // created with.
                var id = string.Format("{0}_{1}_{2}", host, port, Type);
                if (dicFlag_Etc.ContainsKey(id)) return dicFlag_Etc[id];

                // Types 0 to 3 each create a different device class. Any other type returns null
                // and caches nothing.
                switch (Type)
                {
                    case 0:
                        var g = new GenvictBox(host, port, isOutLane, LaneId);
                        dicFlag_Etc.Add(id, g);
                        return g;
                    case 1:
                        var T = new TRS02_LHHC(host, port, isOutLane, LaneId);
                        dicFlag_Etc.Add(id, T);
                        return T;
                    case 2:
                        var R = new RSU_LHHC(host, port, isOutLane, LaneId);
                        dicFlag_Etc.Add(id, R);
                        return R;
                    case 3:
                        var S = new SuTongCloudBox(host, port, isOutLane, LaneId);
                        dicFlag_Etc.Add(id, S);
                        return S;
                    default:
                        break;
                }
                return null;
            }
        }

        public static void RemoveEtc(string host, int port, byte Type)
        {
            lock (dicFlag_Etc)
            {
                var id = string.Format("{0}_{1}_{2}", host, port, Type);
                // The entry is removed from the cache before `Stop` runs. An exception from `Stop`
                // is logged with the serialized instance and does not stop the removal.
                if (dicFlag_Etc.ContainsKey(id))
                {
                    var ETC = dicFlag_Etc[id];
                    dicFlag_Etc.Remove(id);
                    try
                    {
                        ETC.Stop();
                    }
                    catch (Exception ex)
                    {
                        Trace.WriteLine("停止ETC设备异常: " + JsonConvert.SerializeObject(ETC) + " \r\n" + ex.Message + "\r\n" + ex.StackTrace);
                    }
                }
            }
        }
        #endregion
    }

    
}
