using System;

namespace Model
{
    /// <summary>
    /// 操作员日志
    /// </summary>
    public class OptLogModel
    {
        public string OptCardNO { get; set; } = "";
        public string UserName { get; set; } = "";
        public string OptMenu { get; set; } = "";
        public string OptContent { get; set; } = "";
        public string PCName { get; set; } = "";
        /// <summary>
        /// OptTime reads DateTime.MinValue until set. The strings start empty.
        /// </summary>
        public DateTime OptTime { get; set; }
    }
}
