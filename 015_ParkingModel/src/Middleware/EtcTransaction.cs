using System;

namespace ParkingModel
{
    /// <summary>
    /// Serializable so instances can go through binary serialization. Unset DateTime fields such as
    /// InTime and OutTime read as DateTime.MinValue, not null.
    /// </summary>
    [Serializable]
    public class EtcTransaction
    {
        public string EtcTransID { get; set; }
        public int EtcType { get; set; }
        public DateTime TransTime { get; set; }
        public decimal TransAmount { get; set; }
        public byte[] OriginalData { get; set; }
        public byte[] OriginalCardData { get; set; }
        public bool IsUploaded { get; set; }
        public string tmp1 { get; set; }
        public string tmp2 { get; set; }
        public string tmp3 { get; set; }
        public DateTime InTime { get; set; }
        public DateTime OutTime { get; set; }
        public int InLaneId { get; set; }
        public int OutLaneId { get; set; }
    }
}
