/*
 * Shift handover record for a parking lot, holding the outgoing and incoming person, the shift
 * window, the payable and received money, and counts for cars in and out. The counts are split by
 * temporary cars, A to D car classes, free and charged cars and soft or manual gate openings.
 * Every value is nullable, so an unset column stays null rather than zero.
 */
using System;

namespace ParkingModel
{
    /// <summary>
    /// The Serializable attribute lets formatters that require it serialize the record; every
    /// member is an auto-property of a serializable type.
    /// </summary>
    [Serializable]
    public class WorkHandover
    {
        public int? WorkHandover_ID { get; set; }
        public string Parking_Key { get; set; }
        public string GoPersonName { get; set; }
        public string ToPersonName { get; set; }
        public DateTime? WorkStartTime { get; set; }
        public DateTime? WorkEndTime { get; set; }
        public decimal? PayableMoney { get; set; }
        public decimal? ReceivedMoney { get; set; }
        public int? InAllCount { get; set; }
        public int? OutAllCount { get; set; }
        public int? InTempCarCount { get; set; }
        public int? OutTempCarCount { get; set; }
        public decimal? StoreCarDeductMoney { get; set; }
        public decimal? ACarReceiptMoney { get; set; }
        public decimal? BCarReceiptMoney { get; set; }
        public decimal? CCarReceiptMoney { get; set; }
        public decimal? DCarReceiptMoney { get; set; }
        public int? OutACarCount { get; set; }
        public int? OutBCarCount { get; set; }
        public int? OutCCarCount { get; set; }
        public int? OutDCarCount { get; set; }
        public int? SoftOpenGateCount { get; set; }
        public int? HandOpenGateCount { get; set; }
        public int? ChargeCarCount { get; set; }
        public int? FreeCarCount { get; set; }
        public int? IntoFreeCarCount { get; set; }
        public DateTime? PutDateTime { get; set; }
    }
}
