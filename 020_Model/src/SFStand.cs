namespace Model
{
    /// <summary>
    /// 收费标准（MYCHECHANGNORMALSHOUFEI 一行）
    /// </summary>
    public class SFStand
    {
        public string CardType { get; set; } = "";
        public int FreeMinute { get; set; }
        public decimal TopSF { get; set; }
        /// <summary>
        /// Hours and JE are nullable, so null means not set. FreeMinute and TopSF read 0 when
        /// unset.
        /// </summary>
        public int? Hours { get; set; }
        public decimal? JE { get; set; }
    }
}
