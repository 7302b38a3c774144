using System;

namespace Model
{
    public class EventRecordModel
    {
        public string carNo { get; set; } = "";
        public string carType { get; set; } = "";
        public string cardNo { get; set; } = "";
        public decimal chargeMoney { get; set; }
        public string confirmCarNo { get; set; } = "";
        public string eventContent { get; set; } = "";
        public int eventDirection { get; set; }
        /// <summary>
        /// The time members are nullable, so null marks a time not given. The money and number
        /// members read 0 when unset.
        /// </summary>
        public DateTime? eventHappenTime { get; set; }
        public string eventLaneName { get; set; } = "";
        public int eventLaneNo { get; set; }
        public string eventSource { get; set; } = "";
        public int eventState { get; set; }
        public string eventType { get; set; } = "";
        public DateTime? eventValidTime { get; set; }
        public DateTime? inTime { get; set; }
        public decimal modifyMoney { get; set; }
        public string orderNo { get; set; } = "";
        public DateTime? outTime { get; set; }
        public DateTime? realInTime { get; set; }
        public decimal recvMoney { get; set; }
        /// <summary>
        /// stayTime is held as text, not as a TimeSpan.
        /// </summary>
        public string stayTime { get; set; } = "";
    }
}
