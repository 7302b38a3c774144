using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace SYBEVAN
{
    /// <summary>
    /// Commands to a lane controller over the network (UDP, controller port 1007, local port 1005):
    /// gate, voice, LED, card download, time. Frame: 0x55 0xAA id cmd len data xor; the controller
    /// answers with a frame of the same id and command. The one format of this device: the
    /// middleware's ParkingSqlHelper.SedBll sends through it too.
    /// A command returns "0" when the controller answers and "2" when it does not; the reads
    /// (ReadTime, ReadRecord, ReadRecordOffLine, LoadReadByteNoX2010znykt_, ReadCharge) return its data.
    /// </summary>
    public class SedBll
    {
        readonly string ip;
        readonly int remotePort, localPort;
        protected static readonly Encoding GB = Encoding.GetEncoding("GB2312");

        public SedBll(string ip, int remotePort, int localPort) { this.ip = ip; this.remotePort = remotePort; this.localPort = localPort; }

        public static byte[] Hex(string s)
        {
            s = (s ?? "").Replace(" ", "");
            if (s.Length % 2 == 1) s += "0";
            return Enumerable.Range(0, s.Length / 2).Select(i => Convert.ToByte(s.Substring(i * 2, 2), 16)).ToArray();
        }
        public static byte[] Frame(int id, int cmd, byte[] data)
        {
            var b = new List<byte> { 0x55, 0xAA, (byte)id, (byte)cmd, (byte)data.Length };
            b.AddRange(data);
            b.Add(b.Aggregate((byte)0, (x, y) => (byte)(x ^ y)));
            return b.ToArray();
        }
        /// <summary>The controller's answer frame in hex, or "2" when it does not answer.</summary>
        string Ask(string toIp, int id, int cmd, byte[] data)
        {
            if (string.IsNullOrEmpty(toIp)) return "2";
            string r = UDPSend.DtSend(Frame(id, cmd, data), toIp, localPort, remotePort, 1000);
            return string.IsNullOrEmpty(r) ? "2" : r;
        }
        string Ask(int id, int cmd, byte[] data) => Ask(ip, id, cmd, data);
        /// <summary>A command: "0" when the controller answers, "2" when it does not.</summary>
        string Send(string toIp, int id, int cmd, byte[] data) => Ask(toIp, id, cmd, data) == "2" ? "2" : "0";
        string Send(int id, int cmd, byte[] data) => Send(ip, id, cmd, data);
        /// <summary>The data of an answer frame in hex ("" when it carries none or there is no answer).</summary>
        static string Data(string answer) => answer.Length >= 12 ? answer.Substring(10, Math.Min(Convert.ToInt32(answer.Substring(8, 2), 16) * 2, answer.Length - 10)) : "";

        /// <summary>The board is reached over USB (protocol 0/3) or the network; only the network is served here.</summary>
        public void SetUsbType(ref Hid usbHid, int xieYi) { if (usbHid == null) usbHid = new Hid(); }
        public string SendCommand(int id, int cmd, int param, int xieYi) => Send(id, cmd, new[] { (byte)param });
        public string VoiceLoad(int id, string voice, int xieYi) => Send(id, 0x46, Hex(voice));
        public string ShowLed(int id, string data, int xieYi) => Send(id, 0x53, Hex(data));
        public string ShowLed(int id, string data, int cmd, int xieYi) => Send(id, cmd, Hex(data));
        public string ShowLed55(int id, string mode, int xieYi) => Send(id, 0x55, Hex(mode));
        public string HeightCutoff(int id, string data, int xieYi) => Send(id, 0x48, Hex(data));
        /// <summary>Reads the controller's clock (answer hex), "2" when it does not answer.</summary>
        public string ReadTime(int id, int xieYi) { string a = Ask(id, 0x32, new byte[0]); return a == "2" ? a : Data(a); }
        public string LoadTime(int id, DateTime t, int xieYi) => Send(id, 0x31, Hex(AllCommand.strDates(t)));
        /// <summary>Shows a text on the board: text is its GB2312 bytes in hex, as the callers encode it.</summary>
        public string CtrlLedShow(byte id, byte cmd, byte sub, string text, int xieYi) => Send(id, cmd, new[] { sub }.Concat(Hex(text)).ToArray());
        public string SurplusCtrlLedShow(byte id, string data, int xieYi, int cmd = 100) => Send(id, cmd, Hex(data));
        public string LoadLsNoX2010znykt(byte id, byte cmd, byte sub, string data, int xieYi, int flag = 0) => Send(id, cmd, new[] { sub }.Concat(Hex(data)).ToArray());
        public string LoadLsNoX2010znyktXor(byte id, int cmd, int sub, string data, int xieYi) => Send(id, cmd, new[] { (byte)sub }.Concat(Hex(data)).ToArray());
        public string LoadLsNoX2010znyktSM(byte id, byte cmd, byte sub, string data, string url, int xieYi) => Send(id, cmd, new[] { sub }.Concat(Hex(data)).Concat(GB.GetBytes(url ?? "")).ToArray());
        public string LoadLsNoX2010znyktInOutSM(byte id, byte cmd, byte sub, string url, int xieYi) => Send(id, cmd, new[] { sub }.Concat(GB.GetBytes(url ?? "")).ToArray());
        /// <summary>A read with data (answer hex), "2" when the controller does not answer.</summary>
        public string LoadReadByteNoX2010znykt_(byte id, int cmd, string data, int xieYi) { string a = Ask(id, cmd, Hex(data)); return a == "2" ? a : Data(a); }
        public string LoadSound(int id, string data, int xieYi) => Send(id, 0x47, Hex(data));
        public string LoadShow(string toIp, int id, byte len, byte[] text, string tail, int xieYi) => Send(toIp, id, 0x62, new[] { len }.Concat(text).Concat(Hex(tail)).ToArray());
        public string InitControl(string toIp, int id, int xieYi) => Send(string.IsNullOrEmpty(toIp) ? ip : toIp, id, 0x20, new byte[0]);
        public string LoadCharge(int id, string kind, string data, int xieYi) => Send(id, 0x21, Hex(kind + data));
        /// <summary>Reads the charge standard of a card kind (answer hex, as LoadCharge sent it after the kind), "2" when the controller does not answer.</summary>
        public string ReadCharge(int id, string kind, int xieYi) { string a = Ask(id, 0x22, Hex(kind)); return a == "2" ? a : Data(a); }
        public string PrecutcardType(int id, string data, int xieYi) => Send(id, 0x23, Hex(data));
        public string DownloadCard(string toIp, int id, string card, int xieYi) => Send(toIp, id, 0x24, Hex(card));
        public string DownLossloadCard(string toIp, int id, string card, int xieYi) => Send(toIp, id, 0x25, Hex(card));
        /// <summary>The controller's state, 4 bytes in hex: bit 7 of the first the ground loop (1 no car), bit 5 the gate (1 open); "" when it does not answer.</summary>
        public string ReadRecord(string toIp, int id, int xieYi = 0) => Data(Ask(toIp, id, 0x33, new byte[0]));
        /// <summary>The controller's record of a car that passed while the PC was off line (hex), "" when none.</summary>
        public string ReadRecordOffLine(string toIp, int id, int xieYi) => Data(Ask(toIp, id, 0x30, new[] { (byte)xieYi }));
        /// <summary>Tells a lane's QR-code board where to send scans (this PC's address and port).</summary>
        public string LoadQRcodeSet(int flag, string pcIp, int port, int isIn, int id, string subJH)
            => Send(id, 0x63, GB.GetBytes($"{pcIp}:{port}:{isIn}:{subJH}"));
    }

    /// <summary>Frames of controller commands, for sending through a camera's RS485 link.</summary>
    public static class AllCommand
    {
        public static string strDates(DateTime t) => t.ToString("yyMMddHHmmss");
        public static byte[] LoadTime(int id, DateTime t) => SedBll.Frame(id, 0x31, SedBll.Hex(strDates(t)));
    }

    /// <summary>The serial link to a lane board.</summary>
    public static class CommSend
    {
        public static System.IO.Ports.SerialPort Port;
        public static void ComClose() { if (Port != null && Port.IsOpen) Port.Close(); }
    }
}
