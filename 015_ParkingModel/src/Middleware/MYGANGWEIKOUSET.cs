using System;

namespace ParkingModel
{
    /// <summary>
    /// Every setting is nullable, so a missing value stays null instead of becoming 0. Read them
    /// through HasValue, or use ?? with an explicit default.
    /// </summary>
    [Serializable]
    public class MYGANGWEIKOUSET
    {
        public int? CarChannel { get; set; }
        public int? InOut { get; set; }
        public string InOutName { get; set; }
        public int? CtrlNumber { get; set; }
        public int? OpenID { get; set; }
        public int? OpenType { get; set; }
        public int? VideoCardID { get; set; }
        public int? PersonVideo { get; set; }
        public int? BigSmall { get; set; }
        public int? CheckPortID { get; set; }
        public int? TempIn { get; set; }
        public int? TempOut { get; set; }
        public int? HasOutCard { get; set; }
        public string IdentifyAddress { get; set; }
        public int? IdentifySignal { get; set; }
        public string SubJH { get; set; }
        public int? XieYi { get; set; }
        public string IP { get; set; }
        public string PCName { get; set; }
        public string AndroidIP { get; set; }
        public string DianZiJiaoFeiIP { get; set; }
        public string ThreePartyServerIP { get; set; }
        public string RobotIP { get; set; }
        public string FixedQrCode { get; set; }
        public string EtcIP { get; set; }
        public int? EtcPort { get; set; }
        public int? EtcType { get; set; }
        /// <summary>
        /// bool? has three states (null, false, true), so decide what null means before testing it.
        /// </summary>
        public bool? EtcCPCorrection { get; set; }
        public int? ID { get; set; }
    }
}
