using System;

namespace Model
{
    public class MYSurplusCarScreen
    {
        public string CPHEndStr { get; set; } = "";
        public string Color { get; set; } = "";
        /// <summary>
        /// CtrID is the only number here. Speed, StopTime, SumTime and the other display settings
        /// are text and are not parsed here.
        /// </summary>
        public int CtrID { get; set; }
        public string Move { get; set; } = "";
        public string PCName { get; set; } = "";
        public string Pattern { get; set; } = "";
        public string ShowWay { get; set; } = "";
        public string Speed { get; set; } = "";
        public string StopTime { get; set; } = "";
        public string SumTime { get; set; } = "";
        public string SurplusID { get; set; } = "";
    }
}
