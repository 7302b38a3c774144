using System;

namespace Model
{
    public class MYAutoTempChange
    {
        public string CPH { get; set; } = "";
        public string CarCardType { get; set; } = "";
        public DateTime CarValidEndDate { get; set; }
        public DateTime CarValidStartDate { get; set; }
        public string DownloadSignal { get; set; } = "";
        /// <summary>
        /// InOut is a plain int with no range check here.
        /// </summary>
        public int InOut { get; set; }
        public DateTime InTime { get; set; }
    }
}
