using System;

namespace UI.ETC
{
    /// <summary>
    /// 扣款信息
    /// </summary>
    public class DeductionInfo
    {
        /// <summary>
        /// 之前读取到的车牌号
        /// </summary>
        public string PlateNO { get; set; }

        /// <summary>
        /// 缴费总金额
        /// </summary>
        public Decimal TotalAmount { get; set; }

        /// <summary>
        /// 已经支付的金额
        /// </summary>
        public Decimal PaidAmount { get; set; }

        /// <summary>
        /// 车辆入口时间
        /// </summary>
        public DateTime InTime { get; set; }

        /// <summary>
        /// 车辆出口时间
        /// </summary>
        public DateTime OutTime { get; set; }

        /// <summary>
        /// The lower-case name is kept as written; Newtonsoft serializes properties under their
        /// declared names, so renaming this changes the JSON key.
        /// </summary>
        public string orderNo { get; set; }
    }
}
