using System;

namespace Model
{
    public class MYCarCancelTable
    {
        /// <summary>
        /// Balance is a non-nullable decimal and reads 0 when unset.
        /// </summary>
        public decimal Balance { get; set; }
        public string CPH { get; set; } = "";
        public string CancelCardNO { get; set; } = "";
        public DateTime CancelTime { get; set; }
        public string CancelUserName { get; set; } = "";
        public string CarCardType { get; set; } = "";
        public DateTime CarValidEndDate { get; set; }
        public DateTime CarValidStartDate { get; set; }
        public string CardNO { get; set; } = "";
        public string DeptName { get; set; } = "";
        public string HomeAddress { get; set; } = "";
        public string IssueUserCard { get; set; } = "";
        public string MobNumber { get; set; } = "";
        /// <summary>
        /// OptDate is text, unlike CancelTime and the validity dates, which are DateTime, so its
        /// format is whatever the writer used.
        /// </summary>
        public string OptDate { get; set; } = "";
        public string Sex { get; set; } = "";
        public string TelNumber { get; set; } = "";
        public string UserNO { get; set; } = "";
        public string UserName { get; set; } = "";
    }
}
