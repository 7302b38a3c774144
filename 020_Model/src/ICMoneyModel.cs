using System;

namespace Model
{
    public class ICMoneyModel
    {
        public string CardNO { get; set; } = "";
        public DateTime LastEndDate { get; set; }
        public DateTime NewEndDate { get; set; }
        public DateTime NewStartDate { get; set; }
        public string OperatorCardNO { get; set; } = "";
        public DateTime OptDate { get; set; }
        public string OptType { get; set; } = "";
        public string Remark { get; set; } = "";
        /// <summary>
        /// SFJE is a non-nullable decimal here, unlike in AdmissionModel, so an absent amount reads
        /// as 0.
        /// </summary>
        public decimal SFJE { get; set; }
    }
}
