using System;

namespace Model
{
    public class MyFreeModel
    {
        public DateTime AddTime { get; set; }
        public string CPH { get; set; } = "";
        public DateTime FreeEndTime { get; set; }
        public DateTime FreeStartTime { get; set; }
        /// <summary>
        /// ID is a long, unlike the int IDs of the other models.
        /// </summary>
        public long ID { get; set; }
        public string Operator { get; set; } = "";
        public string PCName { get; set; } = "";
        public string Remarks { get; set; } = "";
        public int Sign { get; set; }
    }
}
