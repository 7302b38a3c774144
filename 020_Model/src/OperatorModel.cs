using System;

namespace Model
{
    public class OperatorModel
    {
        public string CardNO { get; set; } = "";
        /// <summary>
        /// CardState is an int here, while IssueCardModel and LostModel hold it as text.
        /// </summary>
        public int CardState { get; set; }
        public string CardType { get; set; } = "";
        public string DeptName { get; set; } = "";
        public int PermissionGroups { get; set; }
        public string Pwd { get; set; } = "";
        public string UserNO { get; set; } = "";
        public string UserName { get; set; } = "";
    }
}
