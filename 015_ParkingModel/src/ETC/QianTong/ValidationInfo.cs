namespace ParkingModel.ETC.QianTong
{
    /// <summary>
    /// Validation details for one transaction. TransType is always "09", whatever value is set.
    /// </summary>
    public class ValidationInfo
    {
        /// <summary>
        /// 计重系统交易认证码，由计重PSAM卡计算得出
        /// </summary>
        public string TAC { get; set; }

        /// <summary>
        /// 交易类型标识，09表示计重交易
        /// </summary>
        public string TransType { get { return "09"; } set { } }

        /// <summary>
        /// 计重终端机编号
        /// </summary>
        public string TerminalNo { get; set; }

        /// <summary>
        /// 计重PSAM计重第几次交易
        /// </summary>
        public string TerminalTransNo { get; set; }
    }
}
