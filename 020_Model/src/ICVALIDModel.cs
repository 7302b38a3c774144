using System;

namespace Model
{
    /// <summary>
    /// 卡有效期变更记录
    /// </summary>
    public class ICVALIDModel
    {
        /// <summary>
        /// The dates read DateTime.MinValue until set. Their order is not checked here.
        /// </summary>
        public string CardNO { get; set; } = "";
        public DateTime OptDate { get; set; }
        public DateTime NewStartDate { get; set; }
        public DateTime NewEndDate { get; set; }
        public string OperatorCardNO { get; set; } = "";
        public string OptType { get; set; } = "";
    }
}
