using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Windows.Forms;
using Model;
using Newtonsoft.Json;

namespace UI.CR
{
    /// <summary>Helpers of the monitoring and charge windows: card types, fees, plates, voice/LED codes, payment links, robot messages.</summary>
    public partial class CR
    {
        /// <summary>
        /// Plates and voice/LED text go to the controllers as GB2312 bytes.
        /// </summary>
        static readonly Encoding GB = Encoding.GetEncoding("GB2312");
        /// <summary>Card type code (TmpA, MthA…) to its name, filled by BinDic from CardTypeSet.</summary>
        public static Dictionary<string, string> DicCardType = new Dictionary<string, string>();
        public enum DateInterval { Second, Minute, Hour, Day, Week, Month, Quarter, Year }

        public static void BinDic(DataTable dt)
        {
            DicCardType.Clear();
            foreach (DataRow r in dt.Rows)
                DicCardType[r["Identifying"].ToString()] = dt.Columns.Contains("CardType") ? r["CardType"].ToString() : r["Identifying"].ToString();
        }
        /// <summary>Name to code (flag 0) or code to name (flag 1).</summary>
        public static string GetCardType(string s, int flag = 0)
        {
            // The first entry with that name wins; an unknown name comes back unchanged, and null
            // gives "".
            if (flag == 0) return DicCardType.FirstOrDefault(k => k.Value == s).Key ?? s ?? "";
            return DicCardType.TryGetValue(s ?? "", out var n) ? n : s ?? "";
        }
        public static string CardTypeConvert(string code) => GetCardType(code, 1);
        /// <summary>Card type code as the controller takes it: kind letter index and sub letter.</summary>
        public static string GetSendCardType(string code)
        {
            // Codes shorter than four characters (kind plus sub letter) are sent as "00".
            if (string.IsNullOrEmpty(code) || code.Length < 4) return "00";
            int k = Array.IndexOf(new[] { "Mth", "Tmp", "Str", "Fre", "Mtp", "Cnt" }, code.Substring(0, 3));
            // High nibble is the kind index and low nibble the sub letter: "TmpA" gives 1*16+0 =
            // "10", "MthB" gives "01". An unknown kind counts as index 0.
            return ((k < 0 ? 0 : k) * 16 + (code[3] - 'A')).ToString("X2");
        }
        public static string GetMONTH(string code) => code != null && code.StartsWith("Mth") ? "1" : "";
        public static bool IsEnableMaxChargeLimit(string code) => Model.PubVal.iZGXEType > 0 && code != null && code.StartsWith("Tmp");

        public static decimal GetMONEY(string cardType, DateTime tin, DateTime tout, int freeTime)
            => new BLL.ParkingSetBLL().GetMONE(Model.PubVal.iChargeType, cardType, tin, tout, freeTime);
        public static decimal GetDayMoneyLimit(string cardNo, string cardType, string cph, DateTime tin, DateTime tout, int point, decimal money, int type, int lane)
            => new BLL.ParkingSetBLL().GetDayMoneyLimit(cardNo, cardType, cph, tin, tout, point, money, type);
        /// <summary>Charge window of a monthly card: from its last payment in the park (or entry) to the exit.</summary>
        public static void Get_MonthCardChargeTime(string cardNo, string inTime, string outTime, ref DateTime start, ref DateTime end)
        {
            start = Convert.ToDateTime(inTime); end = Convert.ToDateTime(outTime);
            DataTable dt = new BLL.ParkingSetBLL().GetInMoth(cardNo);
            // Only the first row is read, and start moves only when that payment is later than
            // entry.
            if (dt != null && dt.Rows.Count > 0 && DateTime.TryParse(dt.Rows[0]["SFTime"].ToString(), out var paid) && paid > start) start = paid;
        }

        public static long DateDiff(DateInterval iv, DateTime a, DateTime b)
        {
            TimeSpan t = b - a;
            switch (iv)
            {
                // Casts truncate toward zero; the result is negative when b is before a.
                case DateInterval.Second: return (long)t.TotalSeconds;
                case DateInterval.Minute: return (long)t.TotalMinutes;
                case DateInterval.Hour: return (long)t.TotalHours;
                case DateInterval.Day: return (long)t.TotalDays;
                // Days are truncated before dividing, so 13.9 days gives 13 / 7 = 1.
                case DateInterval.Week: return (long)t.TotalDays / 7;
                // Month, Quarter and Year count calendar boundaries, not elapsed time: 31 Jan to 1
                // Feb is 1 month, 31 Dec to 1 Jan is 1 year.
                case DateInterval.Month: return (b.Year - a.Year) * 12 + b.Month - a.Month;
                case DateInterval.Quarter: return ((b.Year - a.Year) * 12 + b.Month - a.Month) / 3;
                default: return b.Year - a.Year;
            }
        }

        public static string ByteToHexString(byte[] b) => b == null ? "" : BitConverter.ToString(b).Replace("-", "");
        public static byte[] GetByteArray(string hex)
        {
            hex = (hex ?? "").Replace(" ", "");
            // Spaces are dropped first and an odd trailing digit is ignored: "1A 2B3" gives {0x1A,
            // 0x2B}. A non-hex pair throws FormatException.
            return Enumerable.Range(0, hex.Length / 2).Select(i => Convert.ToByte(hex.Substring(i * 2, 2), 16)).ToArray();
        }
        /// <summary>
        /// Bytes are read big-endian: {0x01, 0x02} gives 258.
        /// </summary>
        public static int GetByteLenth(byte[] b) => b.Aggregate(0, (a, x) => (a << 8) | x);
        public static byte[] ChinatoAscII(string s) => GB.GetBytes(s ?? "");
        public static string GetStrTo16(string s) => ByteToHexString(ChinatoAscII(s));
        /// <summary>
        /// One hex digit becomes four bits: 'A' gives "1010".
        /// </summary>
        public static string ConvertToBin(char c) => Convert.ToString(Convert.ToInt32(c.ToString(), 16), 2).PadLeft(4, '0');
        /// <summary>
        /// XOR check byte: "0102FF" gives 0x01^0x02^0xFF = 0xFC.
        /// </summary>
        public static byte YHXY(string hex) => GetByteArray(hex).Aggregate((byte)0, (a, x) => (byte)(a ^ x));
        /// <summary>Voice/LED frame: kind byte then the fields, each a hex run ended by FFFF when empty.</summary>
        public static string LedSound_New(byte kind, params string[] fields) => kind.ToString("X2") + string.Concat(fields.Select(f => f == "FFFF" ? f : GetStrTo16(f) + "00"));
        public static string GetChineseCPH(string cph) => GetStrTo16(cph);
        public static string GetChineseMoney(string chinese) => GetStrTo16(chinese);
        /// <summary>
        /// An index outside 0..5 gives 未知.
        /// </summary>
        public static string GetChineseColor(int c) => new[] { "未知", "蓝色", "黄色", "白色", "黑色", "绿色" }.ElementAtOrDefault(c) ?? "未知";
        public static string GetHexToCPH(string hex2, ref bool bIsNY)
        {
            // NUL padding is trimmed first, so an all-zero field sets bIsNY.
            string s = GB.GetString(GetByteArray(hex2)).TrimEnd('\0');
            bIsNY = s.Length == 0;
            return s;
        }
        public static string GetXNYCPH(string cph, string tail) => cph + tail;
        public static bool bIsXNCPH(string cph) => cph != null && cph.Length == 8;
        public static bool IsCphAllEn(string s) => !string.IsNullOrEmpty(s) && s.All(c => c < 128);
        public static bool IsCphAllSame(string s) => !string.IsNullOrEmpty(s) && s.All(c => c == s[0]);
        public static bool IsNumberic(string s) => decimal.TryParse(s, out _);
        /// <summary>
        /// ASCII below 127 shifts by 65248 into the full-width block ('A' 0x41 becomes 0xFF21);
        /// space becomes U+3000.
        /// </summary>
        public static string ToSBC(string s) => new string((s ?? "").Select(c => c == ' ' ? '\u3000' : c < 127 ? (char)(c + 65248) : c).ToArray());
        public static bool ValidText(char c, string allowed, bool allowChinese) => char.IsControl(c) || allowed.IndexOf(c) >= 0 || (allowChinese && c > 127);
        public static void InputCheck(Control c, string min, string max)
        {
            // Non-numeric or out-of-range input resets the text to min.
            if (!int.TryParse(c.Text, out int v) || v < int.Parse(min) || v > int.Parse(max)) c.Text = min;
        }
        public static string MoneyToChinese(string money)
        {
            string d = "零壹贰叁肆伍陆柒捌玖", u = "元拾佰仟万拾佰仟亿拾佰仟";
            decimal m = Math.Round(Convert.ToDecimal(money), 2);
            long n = (long)m;
            // c holds the fen after rounding, 0..99.
            int c = (int)((m - n) * 100);
            if (n == 0 && c == 0) return "零元";
            var sb = new StringBuilder();
            string s = n == 0 ? "" : n.ToString();
            // Each digit takes the unit of its position from the right: 1005 gives 壹仟零佰零拾伍元. u
            // holds 12 positions.
            for (int i = 0; i < s.Length; i++) sb.Append(d[s[i] - '0']).Append(u[s.Length - 1 - i]);
            // 连续的零只读一个，万、亿、元前的零不读
            string r = System.Text.RegularExpressions.Regex.Replace(System.Text.RegularExpressions.Regex.Replace(sb.ToString(), "零[拾佰仟]", "零"), "零+", "零");
            // A zero before 万/亿/元 is silent, and an all-zero 万 group leaves 亿万, merged here:
            // 100000000 ends as 壹亿元.
            r = System.Text.RegularExpressions.Regex.Replace(r, "零([万亿元])", "$1").Replace("亿万", "亿");
            if (c / 10 > 0) r += d[c / 10] + "角";
            // 零 bridges yuan and fen when jiao is zero: 1.05 gives 壹元零伍分; 0.05 gives 伍分.
            if (c % 10 > 0) r += (c / 10 == 0 && n > 0 ? "零" : "") + d[c % 10] + "分";
            return r;
        }

        /// <summary>
        /// Two hex digits of the controller then the time: controller 3 at 14:05:09 gives
        /// "03140509".
        /// </summary>
        public static string GetAutoCPHCardNO(int ctrlId) => ctrlId.ToString("X2") + DateTime.Now.ToString("HHmmss");
        /// <summary>Card row as the controller's download frame: card number, type (the issue's CarCardType where the row has it), validity.</summary>
        public static string GetDownLoad(DataRow r) => (r["CardNO"] + GetSendCardType(r[r.Table.Columns.Contains("CarCardType") ? "CarCardType" : "CardType"].ToString()) + Convert.ToDateTime(r["CarValidEndDate"]).ToString("yyMMdd")).PadRight(32, '0');
        public static string GetDownLoadToCPH(DataRow r) => (GetStrTo16(r["CPH"].ToString()) + GetSendCardType(r[r.Table.Columns.Contains("CarCardType") ? "CarCardType" : "CardType"].ToString())).PadRight(32, '0');
        public static string GetDownBlacklistCPH(DataRow r) => ("FE" + GetStrTo16(r["CPH"].ToString())).PadRight(32, '0');

        public static Image GetFile(string path)
        {
            if (!File.Exists(path)) return null;
            // The bytes are copied into a MemoryStream that is left open, since Image.FromStream
            // needs its stream alive, while the file is released and can be deleted or
            // overwritten.
            using (var fs = new FileStream(path, FileMode.Open, FileAccess.Read)) return Image.FromStream(new MemoryStream(new BinaryReader(fs).ReadBytes((int)fs.Length)));
        }
        public static Bitmap FileToBitmap(string path) => GetFile(path) is Image i ? new Bitmap(i) : null;
        public static void DeleteImg(string path) { try { if (File.Exists(path)) File.Delete(path); } catch (IOException) { } }
        /// <summary>Writes the lane, plate and kind on the picture and saves the small copy.</summary>
        public static void AddShuiYin(string file, string fileJpg, string lane, string cph, string kind, string cardNo, int idx)
        {
            // A missing source file writes nothing.
            using (var img = GetFile(file)) if (img != null) using (var bmp = new Bitmap(img)) using (var g = Graphics.FromImage(bmp))
            {
                g.DrawString($"{lane} {cph} {kind} {cardNo} {DateTime.Now:yyyy-MM-dd HH:mm:ss}", new Font("宋体", 14), Brushes.Red, 4, 4);
                bmp.Save(fileJpg);
            }
        }
        public static void AddShuiYin(string file, string fileJpg, string lane, string cph, string kind, int idx) => AddShuiYin(file, fileJpg, lane, cph, kind, "", idx);

        /// <summary>
        /// This is a deep copy through JSON; only members Json.NET serializes survive.
        /// </summary>
        public static T Clone<T>(T o) => JsonConvert.DeserializeObject<T>(JsonConvert.SerializeObject(o));
        /// <summary>
        /// Null or empty gives Red; "#..." is parsed as HTML colour, anything else as a colour
        /// name.
        /// </summary>
        public static Color ConvertColor(string s) => string.IsNullOrEmpty(s) ? Color.Red : s.StartsWith("#") ? ColorTranslator.FromHtml(s) : Color.FromName(s);
        public static string ConvertHandle(int h) => h > 0 ? "连接成功" : "连接失败";
        public static string ConvertMsgType(int t) => t == 0 ? "在线" : "离线";
        public static string GetMacAddress() => NetworkInterface.GetAllNetworkInterfaces().Select(n => n.GetPhysicalAddress().ToString()).FirstOrDefault(m => m.Length > 0) ?? "";
        public static bool PingIpOrDomainName(string host)
        {
            try { return new Ping().Send(host, 1000).Status == IPStatus.Success; } catch (Exception) { return false; }
        }
        public static void ShowDataGrid(DataGridView g) { g.AllowUserToAddRows = false; g.RowHeadersVisible = false; g.SelectionMode = DataGridViewSelectionMode.FullRowSelect; }
        public static void WorkLog(string str, string prefix) => SendReviceLog(str, prefix);
        public static void WriteToTxtFileSQLOverTime(string str) => SendReviceLog(str, "SQLOverTime_");

        public static string CreateMd5Sign(Dictionary<string, object> p, string secret, string charset)
        {
            // sign and null or empty values are left out, keys are sorted ordinally, then the
            // secret is appended: {b=2, a=1} gives "a=1&b=2&key=S".
            string s = string.Join("&", p.Where(k => k.Key != "sign" && k.Value != null && k.Value.ToString() != "").OrderBy(k => k.Key, StringComparer.Ordinal).Select(k => k.Key + "=" + k.Value)) + "&key=" + secret;
            using (var md5 = MD5.Create()) return ByteToHexString(md5.ComputeHash(Encoding.GetEncoding(charset).GetBytes(s))).ToUpper();
        }
        public static string GetProperties<T>(T o) => string.Join("&", typeof(T) == typeof(object) ? o.GetType().GetProperties().Select(p => p.Name + "=" + p.GetValue(o)) : typeof(T).GetProperties().Select(p => p.Name + "=" + p.GetValue(o)));
        public static string Sign(string data, string pfx, string pwd)
        {
            // RSA over SHA-1 with PKCS#1 v1.5 padding, returned as Base64.
            using (var rsa = new X509Certificate2(pfx, pwd).GetRSAPrivateKey()) return Convert.ToBase64String(rsa.SignData(Encoding.UTF8.GetBytes(data), HashAlgorithmName.SHA1, RSASignaturePadding.Pkcs1));
        }
        public static bool CheckSign(string result, string cer, string pwd)
        {
            try
            {
                var j = Newtonsoft.Json.Linq.JObject.Parse(result);
                // sign is removed and the rest is re-serialized compact; verifying needs that text
                // to match the signed bytes. A missing sign or any parse or certificate error
                // gives false.
                string sign = (string)j["sign"]; j.Remove("sign");
                using (var rsa = new X509Certificate2(cer, pwd).GetRSAPublicKey())
                    return sign != null && rsa.VerifyData(Encoding.UTF8.GetBytes(j.ToString(Formatting.None)), Convert.FromBase64String(sign), HashAlgorithmName.SHA1, RSASignaturePadding.Pkcs1);
            }
            catch (Exception) { return false; }
        }

        /// <summary>
        /// Pay type as two digits, time to the millisecond, park number, then 1000..9998 (Next's
        /// upper bound is exclusive).
        /// </summary>
        public static string GenerateOutTradeNo(EnumPayType t) => ((int)t).ToString("D2") + DateTime.Now.ToString("yyyyMMddHHmmssfff") + Model.PubVal.iParkingNo + new Random().Next(1000, 9999);
        /// <summary>Posts an action to the park's cloud API; "" when it does not answer.</summary>
        public static string HttpPost(string action, string json)
        {
            try
            {
                using (var wc = new System.Net.WebClient { Encoding = Encoding.UTF8 })
                {
                    wc.Headers[System.Net.HttpRequestHeader.ContentType] = "application/json";
                    // The trailing slash is trimmed so exactly one slash joins domain and action.
                    return wc.UploadString(Model.PubVal.SiteDomain_Weixin.TrimEnd('/') + "/" + action, json);
                }
            }
            catch (Exception ex) { WriteToTxtFile("HttpPost " + action + ": " + ex.Message); return ""; }
        }
        /// <summary>Payment links of the caller's order for the way to pay picked in the charge window
        /// (0 WeChat, 1 Alipay, 2 both, 3 CMB, 4 CCB, 5 ICBC): key = order number, value = link.</summary>
        public static Dictionary<string, KeyValuePair<string, string>> SMUrl(int payType, string money, DateTime tin, string cph, string orderNo)
        {
            var d = new Dictionary<string, KeyValuePair<string, string>>();
            // payType 2 yields two entries sharing one order number; a value outside 0..5 throws.
            foreach (var w in new[] { "WeChatPay", "AlipayPay", "WeChatPay AlipayPay", "CMBPay", "CCBPay", "ICBC" }[payType].Split(' '))
                d[w] = new KeyValuePair<string, string>(orderNo, $"{Model.PubVal.SiteDomain_Weixin}/Pay/{w}?orderNo={Uri.EscapeDataString(orderNo ?? "")}&money={money}&cph={Uri.EscapeDataString(cph ?? "")}&inTime={tin:yyyyMMddHHmmss}");
            return d;
        }
        public static string SMUrlConvertX2(string url, string x2) => x2 + GetStrTo16(url);
        public static string SMUrl_New(string url, string x2) => SMUrlConvertX2(url, x2);
        public static string WxSMUrl(string url, string x2) => SMUrlConvertX2(url, x2);
        /// <summary>Asks the payment service whether an order is paid.</summary>
        public static bool SelectOrder(EnumPayType t, string order, string cph)
        {
            string r = HttpPost("SelectOrder", JsonConvert.SerializeObject(new { payType = (int)t, orderNo = order, cph }));
            // Paid only when the answer has "paid" true; no answer counts as unpaid.
            return !string.IsNullOrEmpty(r) && Newtonsoft.Json.Linq.JObject.Parse(r)["paid"]?.ToObject<bool>() == true;
        }
        /// <summary>Charges a scanned payment code; true only when the service says paid.</summary>
        public static bool SMPay(int payType, string money, string code, string goods, string cph, DateTime tin, ref string order)
        {
            // A given order number is reused so a retry charges and queries the same order; a new
            // one is handed back through ref.
            order = string.IsNullOrEmpty(order) ? GenerateOutTradeNo((EnumPayType)payType) : order;
            string r = HttpPost("SMPay", JsonConvert.SerializeObject(new { payType, money, code, goods, cph, inTime = tin, orderNo = order }));
            return !string.IsNullOrEmpty(r) && Newtonsoft.Json.Linq.JObject.Parse(r)["paid"]?.ToObject<bool>() == true;
        }
        public static string Revocation(int payType, string order) => HttpPost("Revocation", JsonConvert.SerializeObject(new { payType, orderNo = order }));

        /// <summary>Sends a message to a parking robot over its SDK link; resultCode -1 when it does not answer.</summary>
        public static ReciveRobotData SendMsgToRobot(int handle, SendRobotData data)
        {
            byte[] buf = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(data)), ret = new byte[4096];
            int n = -1;
            try { n = Robot.VZClientSDK.SzLPRClient_RobotCommonCMD(handle, buf, buf.Length, ret, ret.Length); } catch (Exception) { }
            // No reply bytes or an SDK exception gives resultCode -1.
            if (n <= 0) return new ReciveRobotData { resultCode = -1, resultDes = "机器人无应答" };
            return JsonConvert.DeserializeObject<ReciveRobotData>(Encoding.UTF8.GetString(ret, 0, n));
        }
    }
}
