using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace ParkingSqlHelper
{
    /// <summary>
    /// 控制器指令发送（UDP）：开关闸、读状态、LED 显示、语音
    /// 帧格式：0x55 0xAA 机号 命令 长度 数据... 异或校验
    /// </summary>
    public class SedBll
    {
        private readonly string ip;
        private readonly int localPort, serverPort;

        public SedBll(string ip, int localPort, int serverPort)
        {
            this.ip = ip; this.localPort = localPort; this.serverPort = serverPort;
        }

        private static byte[] Frame(int openID, int cmd, byte[] data)
        {
            List<byte> b = new List<byte> { 0x55, 0xAA, (byte)openID, (byte)cmd, (byte)data.Length };
            b.AddRange(data);
            b.Add(b.Aggregate((byte)0, (x, y) => (byte)(x ^ y)));
            return b.ToArray();
        }

        private string Send(int openID, int cmd, byte[] data)
        {
            return UDPSend.Send(Frame(openID, cmd, data), ip, localPort, serverPort);
        }

        /// <summary>
        /// 发送控制指令，控制器有应答返回 "0"，否则 "1"
        /// </summary>
        public string SendCommand(int openID, int cmd, int param)
        {
            string ret = Send(openID, cmd, new byte[] { (byte)param });
            return string.IsNullOrEmpty(ret) || ret == "2" ? "1" : "0";
        }

        /// <summary>
        /// 读控制器状态（地感、闸杆），返回应答的十六进制串，无应答返回 ""
        /// </summary>
        public string ReadRecord(string ip, int openID, int XieYi = 0)
        {
            string ret = UDPSend.ReadSend(Frame(openID, 0x30, new byte[] { (byte)XieYi }), ip, localPort, serverPort);
            return ret == "2" ? "" : ret;
        }

        public string CtrlLedShowCPH(string text, int openID, int XieYi = 0)
        {
            return Send(openID, 0x60, Encoding.GetEncoding("GB2312").GetBytes(text ?? ""));
        }

        /// <summary>
        /// LED 屏显示控制（颜色/模式码为十六进制）
        /// </summary>
        public string ShowLed55(int openID, string mode, int count)
        {
            return Send(openID, 0x55, new byte[] { Convert.ToByte(mode.Substring(0, 2), 16), Convert.ToByte(mode.Substring(2, 2), 16), (byte)count });
        }

        public bool LoadLEDAdvert(string ip, int openID, string content)
        {
            string ret = UDPSend.Send(Frame(openID, 0x61, Encoding.GetEncoding("GB2312").GetBytes(content ?? "")), ip, localPort, serverPort);
            return ret != "2";
        }

        /// <summary>
        /// 播放语音，voice 为十六进制语音码
        /// </summary>
        public string PlayVoice(string ip, int openID, string voice, bool wait)
        {
            byte[] data = Enumerable.Range(0, (voice ?? "").Length / 2).Select(i => Convert.ToByte(voice.Substring(i * 2, 2), 16)).ToArray();
            return UDPSend.Send(Frame(openID, 0x70, data), ip, localPort, serverPort);
        }

        public string VoiceLoad(int openID, string code, int count)
        {
            return Send(openID, 0x71, new byte[] { Convert.ToByte(code, 16), (byte)count });
        }
    }
}
