using System;

namespace ParkingModel
{
    /// <summary>
    /// CardTypes, WeekDays and CtrlNumbers are plain strings, not collections, so parse them before
    /// matching.
    /// </summary>
    [Serializable]
    public class InOutPermition
    {
        public string CardTypes { get; set; }
        public string WeekDays { get; set; }
        public DateTime TimeBegin { get; set; }
        public DateTime TimeEnd { get; set; }
        public string CtrlNumbers { get; set; }
        public int ID { get; set; }
    }
}
