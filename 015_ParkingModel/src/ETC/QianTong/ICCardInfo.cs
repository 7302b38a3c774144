namespace ParkingModel.ETC.QianTong
{
    /// <summary>
    /// Card details for one transaction. PreBalance minus PostBalance should equal the transaction
    /// Fee, for example 100.00 - 85.50 = 14.50.
    /// </summary>
    public class ICCardInfo
    {
        /// <summary>
        /// ETC卡类型
        /// </summary>
        public int CardType { get; set; }

        /// <summary>
        /// 卡网络编码，如卡为OBU模式，则表示该OBU的状态
        /// </summary>
        public string NetNo { get; set; }

        /// <summary>
        /// OBU对应11位序列号
        /// </summary>
        public string CardId { get; set; }

        /// <summary>
        /// OBU编号
        /// </summary>
        public string OBUId { get; set; }

        /// <summary>
        /// 车牌号
        /// </summary>
        public string License { get; set; }

        /// <summary>
        /// 车牌颜色
        /// </summary>
        public byte LicenseColor { get; set; }

        /// <summary>
        /// 交易流水号，对应于卡的交易流水，常用于做外部卡账务流水，也可放置其他外部交易主键，需要重复比对
        /// </summary>
        public string TransNo { get; set; }

        /// <summary>
        /// 货币型值，该卡电子钱包交易前的预存值，两位小数
        /// </summary>
        public decimal PreBalance { get; set; }

        /// <summary>
        /// 货币型值，为该卡电子钱包交易后的预存值，两位小数
        /// </summary>
        public decimal PostBalance { get; set; }
    }
}
