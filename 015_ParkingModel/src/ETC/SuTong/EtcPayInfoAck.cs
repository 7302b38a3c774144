namespace ParkingModel.ETC.SuTong
{
    /// <summary>
    /// Reply to the deduction upload, carrying the server's certificate, signature and result
    /// codes.
    /// </summary>
    public class EtcPayInfoAck : ModelBase
    {
        /// <summary>
        /// 服务器方签名证书
        /// </summary>
        public string serverCert { get; set; }

        /// <summary>
        /// 服务器方签名
        /// </summary>
        public string serverSign { get; set; }

        /// <summary>
        /// 签名类型
        /// </summary>
        public string signType { get; set; }

        /// <summary>
        /// Unlike EtcPayInfo, service here is an ordinary property, so the value the server returns
        /// is kept.
        /// </summary>
        public override string service { get; set; }

        /// <summary>
        /// 主商户ID(签名参数)
        /// </summary>
        public string merchantId { get; set; }

        /// <summary>
        /// 响应码(上送结果)
        /// </summary>
        public string respCode { get; set; }

        /// <summary>
        /// 响应消息
        /// </summary>
        public string respMsg { get; set; }

        /// <summary>
        /// 交易结果码
        /// </summary>
        public string resultCode { get; set; }

        /// <summary>
        /// 交易结果信息
        /// </summary>
        public string resultMsg { get; set; }
    }
}
