using System;

namespace Model
{
    public class MYZBPARKAutoCPHModel
    {
        public string Address { get; set; } = "";
        public string CPH { get; set; } = "";
        /// <summary>
        /// Enable reads false until set.
        /// </summary>
        public bool Enable { get; set; }
        public decimal Favorable { get; set; }
        public string Manner { get; set; } = "";
        public string Operator { get; set; } = "";
        public DateTime OptTime { get; set; }
        /// <summary>
        /// OutDayNo and OutHour are decimals, so they can hold fractional values.
        /// </summary>
        public decimal OutDayNo { get; set; }
        public decimal OutHour { get; set; }
        public string PCName { get; set; } = "";
    }
}
