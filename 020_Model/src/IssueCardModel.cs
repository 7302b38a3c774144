using System;

namespace Model
{
    /// <summary>
    /// The strings start empty and the DateTime members read DateTime.MinValue until set. CarPhoto
    /// has no initializer and stays null.
    /// </summary>
    public class IssueCardModel
    {
        /// <summary>
        /// Balance and CardYJ are non-nullable decimals, so they read 0 when unset.
        /// </summary>
        public decimal Balance { get; set; }
        public string CPH { get; set; } = "";
        public string CarCardType { get; set; } = "";
        public string CarColor { get; set; } = "";
        public DateTime CarIssueDate { get; set; }
        public string CarIssueUserCard { get; set; } = "";
        public string CarMemo { get; set; } = "";
        public byte[] CarPhoto { get; set; }
        public string CarPic { get; set; } = "";
        public string CarPlace { get; set; } = "";
        public string CarType { get; set; } = "";
        public DateTime CarValidEndDate { get; set; }
        public string CarValidMachine { get; set; } = "";
        public DateTime CarValidStartDate { get; set; }
        public string CarValidZone { get; set; } = "";
        public DateTime CarWithdrawCardDate { get; set; }
        public string CarWithdrawOptCard { get; set; } = "";
        public string CardIDNO { get; set; } = "";
        public string CardNO { get; set; } = "";
        /// <summary>
        /// CardState is text here but an int in OperatorModel.
        /// </summary>
        public string CardState { get; set; } = "";
        public decimal CardYJ { get; set; }
        public string DeptName { get; set; } = "";
        public string DownloadSignal { get; set; } = "";
        public string Enholiday { get; set; } = "";
        public string HolidayLimited { get; set; } = "";
        public int ID { get; set; }
        public DateTime IssueDate { get; set; }
        public string IssueUserCard { get; set; } = "";
        public DateTime LossregDate { get; set; }
        public string LossregUserCard { get; set; } = "";
        public DateTime MJBeginDate { get; set; }
        public string MJCardType { get; set; } = "";
        public DateTime MJEndDate { get; set; }
        public DateTime MJIssueDate { get; set; }
        public string MJIssueUserCard { get; set; } = "";
        public string MJJureTeam { get; set; } = "";
        public string MJMemo { get; set; } = "";
        /// <summary>
        /// MJValidStartTime and MJValidEndTime are text, while MJBeginDate and MJEndDate are
        /// DateTime, so the two pairs are stored and compared differently.
        /// </summary>
        public string MJValidEndTime { get; set; } = "";
        public string MJValidMachine { get; set; } = "";
        public string MJValidStartTime { get; set; } = "";
        public DateTime MJWithdrawCardDate { get; set; }
        public string MJWithdrawOptCard { get; set; } = "";
        public string SubSystem { get; set; } = "";
        /// <summary>
        /// Tempnumber is a plain int and reads 0 when unset.
        /// </summary>
        public int Tempnumber { get; set; }
        public string TimeTeam { get; set; } = "";
        public string UserInfo { get; set; } = "";
        public string UserNO { get; set; } = "";
        public string UserName { get; set; } = "";
        public DateTime WithdrawDate { get; set; }
        public string WithdrawUserCard { get; set; } = "";
    }
}
