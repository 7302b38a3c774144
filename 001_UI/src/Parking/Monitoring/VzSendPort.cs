using System.Linq;

namespace UI.CR
{
    /// <summary>The controller frames SedBll sends, built for a camera's RS485 link.</summary>
    public static class VzSendPort
    {
        /// <summary>
        /// param is cast to byte, so only its low 8 bits go out: 300 is sent as 44.
        /// </summary>
        public static byte[] SendFullCW(int id, int param, int cmd, int xieYi) => SYBEVAN.SedBll.Frame(id, cmd, new[] { (byte)param });
        public static byte[] VoiceLoad(int id, string voice, int xieYi) => SYBEVAN.SedBll.Frame(id, 0x46, SYBEVAN.SedBll.Hex(voice));
        public static byte[] ShowLed(int id, string data, int xieYi) => SYBEVAN.SedBll.Frame(id, 0x53, SYBEVAN.SedBll.Hex(data));
        public static byte[] ShowLed(int id, string data, int cmd, int xieYi) => SYBEVAN.SedBll.Frame(id, cmd, SYBEVAN.SedBll.Hex(data));
        public static byte[] ShowLed55(int id, string mode, int xieYi) => SYBEVAN.SedBll.Frame(id, 0x55, SYBEVAN.SedBll.Hex(mode));
        /// <summary>
        /// The sub byte goes first in the payload, ahead of the bytes SedBll.Hex returns for the
        /// text.
        /// </summary>
        public static byte[] CtrlLedShow(byte id, byte cmd, byte sub, string text, int xieYi) => SYBEVAN.SedBll.Frame(id, cmd, new[] { sub }.Concat(SYBEVAN.SedBll.Hex(text)).ToArray());
        public static byte[] LoadLsNoX2010znykt(byte id, byte cmd, byte sub, string data, int xieYi) => SYBEVAN.SedBll.Frame(id, cmd, new[] { sub }.Concat(SYBEVAN.SedBll.Hex(data)).ToArray());
    }
}
