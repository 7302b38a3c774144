using System;

namespace Model
{
    /// <summary>Entry-record fields the monitoring window fills (lane direction, charge time, pictures, QR code).</summary>
    public partial class AdmissionModel
    {
        public int? InOut { get; set; }
        public string OutUser { get; set; } = "";
        public DateTime? SFTime { get; set; }
        public DateTime? OvertimeSFTime { get; set; }
        public string SFOperatorCard { get; set; } = "";
        public string Temp4 { get; set; } = "";
        public string ZJPic { get; set; } = "";
        public bool bMorePaingCar { get; set; }
    }
}
