namespace ParkingModel.ETC.SuTong
{
    /// <summary>
    /// Upload request for one toll-card deduction. This type does not check the fields its comments
    /// mark as required, so empty values go out as they are. Per its comment, an empty psamId marks
    /// a non-card transaction such as a barcode payment. In that case the PSAM serial, card random,
    /// TAC, balances and transType are left empty.
    /// </summary>
    public class EtcPayInfo : ModelBase
    {
        /// <summary>
        /// Plain string holders; this type computes no signature itself.
        /// </summary>
        public string merchantCert { get; set; }
        public string merchantSign { get; set; }
        /// <summary>
        /// The getter always returns "RSA" and the empty setter discards any assigned value. A
        /// deserialiser can therefore write the field without changing it.
        /// </summary>
        public string signType { get { return "RSA"; } set { } }
        /// <summary>
        /// Fixed the same way to "EtcPayUpLoad"; ModelBase keeps service virtual so the reply type
        /// can hold whatever the server sends.
        /// </summary>
        public override string service { get { return "EtcPayUpLoad"; } set { } }


        /// <summary>
        /// 请求时间（必须字段）
        /// </summary>
        public string requestTime { get; set; }

        /// <summary>
        /// 子商户号（必须字段）
        /// </summary>
        public string subMerchantId { get; set; }

        #region ETC支付信息明细

        /// <summary>
        /// 缴费记录号（必须字段）
        /// </summary>
        public string paySerialNo{ get; set; }

        /// <summary>
        /// 外部订单号（必须字段）
        /// </summary>
        public string outOrderNo{ get; set; }

        /// <summary>
        /// 卡片内号（必须字段）
        /// </summary>
        public string cardChipNo { get; set; }

        /// <summary>
        /// PSAM终端号(非必须字段，条件必输，交易中如果该域为空那么该交易为条码支付等非卡交易)
        /// </summary>
        public string psamId { get; set; }

        /// <summary>
        /// 终端编号(非必须字段)
        /// </summary>
        public string terminalId { get; set; }

        /// <summary>
        /// 卡片序列号（非必须字段)
        /// </summary>
        public string cardSerialNo{ get; set; }

        /// <summary>
        /// PSAM卡流水号（非必须字段，条件必输，条码支付为空）
        /// </summary>
        public string psamSerialNo { get; set; }

        /// <summary>
        /// 卡片交易随机数（非必须字段，条件必输，条码支付为空）
        /// </summary>
        public string cardRnd { get; set; }

        /// <summary>
        /// TAC（非必须字段，条件必输，条码支付为空）
        /// </summary>
        public string tac { get; set; }

        /// <summary>
        /// 卡网络编号(非必须字段)
        /// </summary>
        public string cardNetNo { get; set; }

        /// <summary>
        /// 交易前卡余额（非必须字段，条件必输，条码支付为空）
        /// </summary>
        public string transBeforeBalance { get; set; }

        /// <summary>
        /// 交易金额（必须字段）
        /// </summary>
        public string deductAmount { get; set; }

        /// <summary>
        /// 交易后余额（非必须字段，条件必输，条码支付为空）
        /// </summary>
        public string balance { get; set; }

        /// <summary>
        /// 交易类型（非必须字段，条件必输，条码支付为空）
        /// </summary>
        public string transType { get; set; }

        /// <summary>
        /// 发行卡物理类型（必须字段）
        /// </summary>
        public string cardType { get; set; }

        /// <summary>
        /// 停车结算时间（必须字段）
        /// </summary>
        public string parkRecordTime { get; set; }

        /// <summary>
        ///  车牌号（必须字段）
        /// </summary>
        public string vehplateNo { get; set; }

        /// <summary>
        /// 车牌颜色代码（必须字段）
        /// </summary>
        public string vehplateColorCode { get; set; }

        /// <summary>
        /// 入口时间（非必须字段）
        /// </summary>
        public string entranceTime { get; set; }

        /// <summary>
        /// 传输时间（非必须字段）
        /// </summary>
        public string transTime { get; set; }

        /// <summary>
        /// 原始交易信息（非必须字段）
        /// </summary>
        public string originalTransInfo { get; set; }

        /// <summary>
        /// 设备类型（非必须字段）
        /// </summary>
        public string deviceType { get; set; }

        /// <summary>
        /// 设备编号(非必须字段)
        /// </summary>
        public string deviceNo{ get; set; }

        /// <summary>
        /// 计费类型（非必须字段）
        /// </summary>
        public string chargingType { get; set; }

        /// <summary>
        /// OBU编号（非必须字段）
        /// </summary>
        public string obuId { get; set; }

        /// <summary>
        /// 车型（非必须字段）
        /// </summary>
        public string vehicleType { get; set; }

        /// <summary>
        /// 加密算法（非必须字段）
        /// </summary>
        public string algorithmType { get; set; }

        /// <summary>
        /// 发行方标识（非必须字段）
        /// </summary>
        public string issuerIdentifier { get; set; }

        /// <summary>
        /// 卡号（非必须字段）
        /// </summary>
        public string serialNumber { get; set; }

        #endregion

    }
}
