namespace ParkingModel.ETC.QianTong
{
    /// <summary>
    /// One transaction in the daily summary. Its Fee values are summed into BodyInfo.Amount.
    /// </summary>
    public class TransactionInfo
    {
        /// <summary>
        /// 联网收费系统流水编号，请求报文头部中的的MessageId字段+Body中交易序号（不连续）
        /// </summary>
        public uint TransId { get; set; }

        /// <summary>
        /// 车辆经过出口站时间
        /// </summary>
        public string Time { get; set; }

        /// <summary>
        /// 车辆经过计重流程实际产生的高速公路通行费
        /// </summary>
        public decimal Fee { get; set; }

        /// <summary>
        /// 车辆在联网收费系统中的服务信息结构
        /// </summary>
        public ServiceInfo Service { get; set; }

        /// <summary>
        /// 当OBU交易写卡成功时，赋正值并记录ETC写卡交易详细信息;当OBU写卡失败时，赋负值并记录失败原因。
        /// </summary>
        public ICCardInfo ICCard { get; set; }

        /// <summary>
        /// ETC交易记账写卡信息
        /// </summary>
        public ValidationInfo Validation { get; set; }
    }
}
