using System;

namespace Model
{
    /// <summary>
    /// Same members as MYZBPARKAutoCPHModel minus CPH, Enable, Operator and OptTime.
    /// </summary>
    public class MYZBPARKSetModel
    {
        public string Address { get; set; } = "";
        public decimal Favorable { get; set; }
        public string Manner { get; set; } = "";
        public decimal OutDayNo { get; set; }
        public decimal OutHour { get; set; }
        public string PCName { get; set; } = "";
    }
}
