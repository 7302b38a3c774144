using System;

namespace Model
{
    /// <summary>
    /// 出入权限：卡类型、星期、时间段、控制机号
    /// </summary>
    [Serializable]
    public class InOutPermition
    {
        /// <summary>
        /// Unlike most models here, these strings have no initializer and start null.
        /// </summary>
        public string CardTypes { get; set; }
        public string WeekDays { get; set; }
        public DateTime TimeBegin { get; set; }
        public DateTime TimeEnd { get; set; }
        public string CtrlNumbers { get; set; }
        public int ID { get; set; }
    }
}
