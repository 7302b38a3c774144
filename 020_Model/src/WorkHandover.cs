using System;

namespace Model
{
    public class WorkHandover
    {
        /// <summary>
        /// The receipt totals are non-nullable decimals and read 0 when unset.
        /// </summary>
        public decimal ACarReceiptMoney { get; set; }
        public decimal BCarReceiptMoney { get; set; }
        public decimal CCarReceiptMoney { get; set; }
        public int ChargeCarCount { get; set; }
        public decimal DCarReceiptMoney { get; set; }
        public int FreeCarCount { get; set; }
        public string GoPersonName { get; set; } = "";
        public int HandOpenGateCount { get; set; }
        public int InAllCount { get; set; }
        /// <summary>
        /// InTempCarCount and OutTempCarCount are decimals, while the other counts are ints.
        /// </summary>
        public decimal InTempCarCount { get; set; }
        /// <summary>
        /// IntoFreeCarCount and SoftOpenGateCount are nullable, so null stays distinct from a count
        /// of 0.
        /// </summary>
        public int? IntoFreeCarCount { get; set; }
        public int OutACarCount { get; set; }
        public int OutAllCount { get; set; }
        public int OutBCarCount { get; set; }
        public int OutCCarCount { get; set; }
        public int OutDCarCount { get; set; }
        public decimal OutTempCarCount { get; set; }
        public decimal PayableMoney { get; set; }
        public DateTime PutDateTime { get; set; }
        public decimal ReceivedMoney { get; set; }
        public int? SoftOpenGateCount { get; set; }
        public decimal StoreCarDeductMoney { get; set; }
        public string ToPersonName { get; set; } = "";
        public DateTime WorkEndTime { get; set; }
        public DateTime WorkStartTime { get; set; }
    }
}
