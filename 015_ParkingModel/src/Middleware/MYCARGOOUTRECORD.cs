using System;

namespace ParkingModel
{
    /// <summary>
    /// Money fields are decimal. Dates are never null, so an unset time such as OvertimeSFTime
    /// reads as DateTime.MinValue.
    /// </summary>
    [Serializable]
    public class MYCARGOOUTRECORD
    {
        public string CardNO { get; set; }
        public string CPH { get; set; }
        public string CardType { get; set; }
        public DateTime InTime { get; set; }
        public DateTime OutTime { get; set; }
        public string InGateName { get; set; }
        public string OutGateName { get; set; }
        public string InOperatorCard { get; set; }
        public string OutOperatorCard { get; set; }
        public string InOperator { get; set; }
        public string OutOperator { get; set; }
        public string InPic { get; set; }
        public string InUser { get; set; }
        public string OutPic { get; set; }
        public string OutUser { get; set; }
        public string ZJPic { get; set; }
        public decimal SFJE { get; set; }
        public decimal Balance { get; set; }
        public decimal YSJE { get; set; }
        public DateTime SFTime { get; set; }
        public string SFOperator { get; set; }
        public string SFOperatorCard { get; set; }
        public string SFGate { get; set; }
        public string OvertimeSymbol { get; set; }
        public DateTime OvertimeSFTime { get; set; }
        public decimal OvertimeSFJE { get; set; }
        public int CarparkNO { get; set; }
        public int BigSmall { get; set; }
        public string FreeReason { get; set; }
        public string StayTime { get; set; }
        public string Temp1 { get; set; }
        public string Temp2 { get; set; }
        public string Temp3 { get; set; }
        public string Temp4 { get; set; }
        public string Temp5 { get; set; }
        /// <summary>
        /// The boolean flags are false unless set.
        /// </summary>
        public bool bMorePaingCar { get; set; }
        public bool bDZ { get; set; }
        public string strDZ { get; set; }
        public decimal BanknotePaymentAmount { get; set; }
        public decimal RedEnvelopeChangeAmount { get; set; }
        public string EtcTransID { get; set; }
        /// <summary>
        /// ID is long, unlike the int IDs of the other models, so do not narrow it to int.
        /// </summary>
        public long ID { get; set; }
    }
}
