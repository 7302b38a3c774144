namespace UI.Card
{
    /// <summary>ID卡发行：同车牌发卡，卡号由操作员输入（读卡器所读卡号）。</summary>
    public class IDIssue : CarChePIssue
    {
        /// <summary>
        /// true selects the mode where the card number is typed in by the operator.
        /// </summary>
        public IDIssue() : base(true) { }
    }
}
