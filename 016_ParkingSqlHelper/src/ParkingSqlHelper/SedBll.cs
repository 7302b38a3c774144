namespace ParkingSqlHelper
{
    /// <summary>
    /// 控制器指令发送（UDP）：开关闸、读状态、LED 显示、语音。
    /// 与客户端同一种控制器、同一帧格式和命令码（SYBEVAN.SedBll），这里只是中间件的调用方式。
    /// </summary>
    public class SedBll : SYBEVAN.SedBll
    {
        /// <summary>
        /// The base takes serverPort before localPort, the reverse of this constructor's order.
        /// </summary>
        public SedBll(string ip, int localPort, int serverPort) : base(ip, serverPort, localPort) { }

        /// <summary>
        /// 发送控制指令，控制器有应答返回 "0"，否则 "2"
        /// </summary>
        public string SendCommand(int openID, int cmd, int param) => SendCommand(openID, cmd, param, 1);

        /// <summary>
        /// Null text is sent as empty. The bytes become hex with BitConverter's dashes removed, so
        /// "0A-1B" becomes "0A1B".
        /// </summary>
        public string CtrlLedShowCPH(string text, int openID, int XieYi = 0) => CtrlLedShow((byte)openID, 0x3D, 0x9F, System.BitConverter.ToString(GB.GetBytes(text ?? "")).Replace("-", ""), XieYi);

        public bool LoadLEDAdvert(string ip, int openID, string content)
        {
            byte[] bytes = GB.GetBytes(content ?? "");
            // The length goes in one byte, so content must stay within 255 encoded bytes. The
            // result is false only when the base returns "2".
            return LoadShow(ip, openID, (byte)bytes.Length, bytes, "", 1) != "2";
        }

        /// <summary>
        /// 播放语音，voice 为十六进制语音码
        /// </summary>
        public string PlayVoice(string ip, int openID, string voice, bool wait) => VoiceLoad(openID, voice, 1);
    }
}
