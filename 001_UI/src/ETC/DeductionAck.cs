using System;

namespace UI.ETC
{
    /// <summary>
    /// 扣款响应信息
    /// </summary>
    public class DeductionAck : DeductionInfo
    {

        /// <summary>
        /// 是否成功
        /// </summary>
        public bool IsSucceed { get; set; }

        /// <summary>
        /// Inherits plate, amounts and entry/exit times from DeductionInfo, so one object carries
        /// both the request data and the device's result.
        /// </summary>
        public DateTime TransTime { get; set; }

        public string TransNO { get; set; }

        public Decimal TransAmount { get; set; }

        /// <summary>
        /// ETC 响应原始数据
        /// </summary>
        public byte[] OriginalData { get; set; }

        /// <summary>
        /// 扣款认证返回APDU
        /// </summary>
        public byte[] OriginalCardData { get; set; }
    }
}
