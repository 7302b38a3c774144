using System;

namespace Model
{
    /// <summary>门禁权限组</summary>
    public class MJjurisdModel
    {
        public string JurisdName { get; set; } = "";
        public int Jihao { get; set; }
        public int DoorNo { get; set; }
    }

    /// <summary>门禁控制器设备</summary>
    public class DevceNumber
    {
        public string DevcNumber { get; set; } = "";
        public string DevcName { get; set; } = "";
        public string IPAddress { get; set; } = "";
        public string DevcDesc { get; set; } = "";
        public int DoorCount { get; set; }
    }

    /// <summary>门禁控制器参数（时间组）</summary>
    public class DevcControllerParamSetModel
    {
        /// <summary>
        /// WeekDay is a plain int with no range check here.
        /// </summary>
        public int GroupID { get; set; }
        public string GroupName { get; set; } = "";
        public int WeekDay { get; set; }
        /// <summary>
        /// StartTime and EndTime are text, not DateTime, so nothing here parses or orders them.
        /// </summary>
        public string StartTime { get; set; } = "";
        public string EndTime { get; set; } = "";
    }

    /// <summary>门禁刷卡记录</summary>
    public class M_RecordModel
    {
        public string CardNO { get; set; } = "";
        /// <summary>
        /// CardTime reads DateTime.MinValue until it is set.
        /// </summary>
        public DateTime CardTime { get; set; }
        public int MachNo { get; set; }
        public int DoorNo { get; set; }
        public string OpenType { get; set; } = "";
    }

    /// <summary>对讲记录</summary>
    public class TalkbackModel
    {
        public string CallIP { get; set; } = "";
        public string CallName { get; set; } = "";
        public string UserName { get; set; } = "";
        public DateTime TalkTime { get; set; }
        public string Remark { get; set; } = "";
    }

    /// <summary>语音设置（按卡号、时间段）</summary>
    public class MyVoiceModel
    {
        public string CardNO { get; set; } = "";
        public string OutVoice { get; set; } = "";
        /// <summary>
        /// Nothing here keeps StartTime at or before EndTime. Both read DateTime.MinValue until
        /// set.
        /// </summary>
        public DateTime StartTime { get; set; }
        public DateTime EndTime { get; set; }
    }

    /// <summary>节日语音</summary>
    public class MyHolidaysModel
    {
        /// <summary>
        /// HolidaysTime is a full DateTime, so any time-of-day part it carries is kept.
        /// </summary>
        public DateTime HolidaysTime { get; set; }
        public string Voice { get; set; } = "";
    }
}
