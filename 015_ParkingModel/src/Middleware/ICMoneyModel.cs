using System;

namespace ParkingModel
{
    /// <summary>
    /// Unset dates read as DateTime.MinValue, not null, so check they were set before comparing
    /// periods.
    /// </summary>
    [Serializable]
    public class ICMoneyModel
    {
        public string CardNO { get; set; }
        public DateTime OptDate { get; set; }
        public decimal SFJE { get; set; }
        public string OperatorCardNO { get; set; }
        public string OptType { get; set; }
        public DateTime NewStartDate { get; set; }
        public DateTime NewEndDate { get; set; }
        public DateTime LastEndDate { get; set; }
    }
}
