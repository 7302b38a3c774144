namespace ParkingModel.ETC.SuTong
{
    /// <summary>
    /// Deduction reply from the SuTong provider. Nearly every field is a string, so codes, balances
    /// and times arrive as text and must be parsed by the caller; only transAmount is numeric.
    /// </summary>
    public class SuTongDeductionAck
    {

        /// <summary>
        /// 车道编号
        /// </summary>
        public string laneId { get; set; }

        /// <summary>
        /// 类型，0：小车，1：大车
        /// </summary>
        public string sType { get; set; }

        /// <summary>
        /// 响应编码  0成功，1失败
        /// </summary>
        public string rCode { get; set; }

        /// <summary>
        /// 支付请求序列号（发送支付请求时传）
        /// </summary>
        public string paySerialNo { get; set; }

        /// <summary>
        /// 出口唯一订单号
        /// </summary>
        public string exitOrderNo { get; set; }

        /// <summary>
        /// Amount actually deducted, held as decimal unlike the string balances below, so compare
        /// it with transBeforeBalance and balance only after parsing them.
        /// </summary>
        public decimal transAmount { get; set; }

        /// <summary>
        /// The remaining card and PSAM fields are echoed as text from the provider's reply; keep
        /// their names, because they must match the reply's field names to be filled in.
        /// </summary>
        public string chargingType { get; set; }

        public string transTime { get; set; }

        public string cardChipNo { get; set; }

        public string terminalId { get; set; }

        public string psamId { get; set; }

        public string cardSerialNo { get; set; }

        public string psamSerialNo { get; set; }

        public string cardRnd { get; set; }

        /// <summary>
        /// Transaction authentication code returned with the deduction, stored as given.
        /// </summary>
        public string tac { get; set; }

        /// <summary>
        /// 卡网络编码
        /// </summary>
        public string cardNetNo { get; set; }

        /// <summary>
        /// 交易前余额
        /// </summary>
        public string transBeforeBalance { get; set; }

        /// <summary>
        /// 交易后余额
        /// </summary>
        public string balance { get; set; }

        /// <summary>
        /// 交易类型
        /// </summary>
        public string transType { get; set; }

        /// <summary>
        /// 卡类型
        /// </summary>
        public string cardType { get; set; }

        /// <summary>
        /// 设备类型
        /// </summary>
        public string deviceType { get; set; }

        /// <summary>
        /// 设备机器码
        /// </summary>
        public string deviceNo { get; set; }

        /// <summary>
        /// 卡片交易状态
        /// </summary>
        public string originalTransInfo { get; set; }

        /// <summary>
        /// 请求时备注原样返回
        /// </summary>
        public string remark { get; set; }

        /// <summary>
        /// 自定义支付类型：预收费=1 闯关=2 安全抵扣=3 欠费占位闯关=4 欠费占位预收费=5  正常出口扣费=6  超时收费=14      拖车收费=15
        /// </summary>
        public string payType { get; set; }

        /// <summary>
        /// OBU编号
        /// </summary>
        public string obuId { get; set; }

        /// <summary>
        /// 车型，线上传值（目前使用不考虑车型情况）
        /// </summary>
        public string vehicleType { get; set; }

        /// <summary>
        /// 算法标识，聚合支付二期新增参数
        /// </summary>
        public string algorithmType { get; set; }

        /// <summary>
        /// 公钥索引，索引值的计算：PMS端取SM2证书序列号hex值的前两位作为公钥索引，如果前两位大于64小于160则减64，如果前两位大于160小于256则减128。公钥索引如果大于64则减64
        /// </summary>
        public string issuerIdentifier { get; set; }

        /// <summary>
        /// 密钥编号，假如此次返回01，则使用PMS证书序列号01去定密钥
        /// </summary>
        public string serialNumber { get; set; }
    }
}
