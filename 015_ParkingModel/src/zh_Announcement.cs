/*
 * Record for scrolling announcement text: the display window, the words with their font color,
 * size, style, bold flag and speed, all as strings, plus state and last change time. The delete
 * flag is text rather than a boolean.
 */
using System;

namespace ParkingModel
{
    [Serializable]
    public class zh_Announcement
    {

        public int? ID { get; set; }
        public long? Announcement_ID { get; set; }
        public DateTime? StartTime { get; set; }
        public DateTime? EndTime { get; set; }
        public string RollingWords { get; set; }
        public string RollingWays { get; set; }
        public string RollingWordsFontColor { get; set; }
        public string RollingWordsFontSize { get; set; }
        public string RollingWordsFontStyle { get; set; }
        public string RollingWordsFontBold { get; set; }
        public string RollingSpeed { get; set; }
        public int? State { get; set; }
        public DateTime? AlterTime { get; set; }
        /// <summary>
        /// 停车场删除标志(有效，无效)
        /// </summary>
        public string delete { get; set; }
    }
}
