using System;

namespace Model
{
    public partial class AdmissionModel
    {
        /// <summary>
        /// Balance, BigSmall, SFJE and YSJE are nullable, so null means no value, not 0. The string
        /// members start empty rather than null.
        /// </summary>
        public decimal? Balance { get; set; }
        public int? BigSmall { get; set; }
        public string CPH { get; set; } = "";
        public string CardNO { get; set; } = "";
        public string CardType { get; set; } = "";
        public string FreeReason { get; set; } = "";
        public string InGateName { get; set; } = "";
        public string InOperator { get; set; } = "";
        public string InOperatorCard { get; set; } = "";
        public string InPic { get; set; } = "";
        public DateTime InTime { get; set; }
        public string InUser { get; set; } = "";
        public string OutGateName { get; set; } = "";
        public string OutOperator { get; set; } = "";
        public string OutOperatorCard { get; set; } = "";
        public string OutPic { get; set; } = "";
        /// <summary>
        /// OutTime reads DateTime.MinValue until it is set.
        /// </summary>
        public DateTime OutTime { get; set; }
        public decimal? SFJE { get; set; }
        public decimal? YSJE { get; set; }
    }
}
