using System;

namespace Model
{
    /// <summary>
    /// The strings start empty and both times read DateTime.MinValue until set.
    /// </summary>
    public class MYBlacklist
    {
        public string 原因 { get; set; } = "";
        public DateTime 开始时间 { get; set; }
        public DateTime 结束时间 { get; set; }
        public string 车牌号 { get; set; } = "";
    }
}
