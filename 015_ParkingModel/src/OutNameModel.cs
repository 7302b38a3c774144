using System;

namespace ParkingModel
{
    /// <summary>
    /// One car's pass through the lot, holding both the entry and the exit side. The amounts,
    /// InOut, CarparkNO and BigSmall start at 0 and most strings start as "", so an unset field
    /// reads 0 or "" rather than null. CardNO, OutOperatorCard, OutOperator, the DateTime? fields
    /// and the auto-properties at the end start as null.
    /// </summary>
    public class OutNameModel
    {
        /// <summary>
        /// 0进 1出
        /// </summary>
        private int? _inout = 0;
        /// <summary>
        /// 预留字段YYCD
        /// </summary>
        private string _temp5 = "";
        /// <summary>
        /// 0进 1出
        /// </summary>
        public int? InOut
        {
            // Nullable even though it starts at 0, so a caller can still set it to null and
            // readers must allow for that.
            get { return _inout; }
            set { _inout = value; }
        }
        /// <summary>
        /// 预留字段YYCD
        /// </summary>
        public string Temp5
        {
            get { return _temp5; }
            set { _temp5 = value; }
        }
        #region 公用

        /// <summary>
        /// 卡编号
        /// </summary>
        private string _cardno;
        /// <summary>
        /// 卡编号
        /// </summary>
        public string CardNO
        {
            set { _cardno = value; }
            get { return _cardno; }
        }
        /// <summary>
        /// 车牌号
        /// </summary>
        private string _cph = "";
        /// <summary>
        /// 车牌号
        /// </summary>
        public string CPH
        {
            set { _cph = value; }
            get { return _cph; }
        }
        /// <summary>
        /// 卡类型：
        /// </summary>
        private string _cardtype = "";
        /// <summary>
        /// 卡类型：
        /// </summary>
        public string CardType
        {
            set { _cardtype = value; }
            get { return _cardtype; }
        }
        #endregion
        #region 入口信息
        /// <summary>
        /// 入场时间
        /// </summary>
        private DateTime _intime;
        /// <summary>
        /// 入场时间
        /// </summary>
        public DateTime InTime
        {
            // Not nullable: a record given no entry time holds DateTime.MinValue, not null, so
            // test against that value rather than null.
            set { _intime = value; }
            get { return _intime; }
        }
        /// <summary>
        /// 入口机关
        /// </summary>
        private string _ingatename = "";
        /// <summary>
        /// 入口机关
        /// </summary>
        public string InGateName
        {
            set { _ingatename = value; }
            get { return _ingatename; }
        }
        /// <summary>
        /// 入口操作员卡号
        /// </summary>
        private string _inoperatorcard = "";
        /// <summary>
        /// 入口操作员卡号
        /// </summary>
        public string InOperatorCard
        {
            set { _inoperatorcard = value; }
            get { return _inoperatorcard; }
        }
        /// <summary>
        /// 入口操作员姓名
        /// </summary>
        private string _inoperator = "";
        /// <summary>
        /// 入口操作员姓名
        /// </summary>
        public string InOperator
        {
            set { _inoperator = value; }
            get { return _inoperator; }
        }

        /// <summary>
        /// 入口图象路径
        /// </summary>
        private string _inpic = "";
        /// <summary>
        /// 入口图象路径
        /// </summary>
        public string InPic
        {
            set { _inpic = value; }
            get { return _inpic; }
        }
        /// <summary>
        /// 入口图象路径
        /// </summary>
        private string _inuser = "";
        /// <summary>
        /// 入口图象路径
        /// </summary>
        public string InUser
        {
            set { _inuser = value; }
            get { return _inuser; }
        }
        #endregion
        #region //出口信息
        /// <summary>
        /// 出场时间
        /// </summary>
        private DateTime _outtime;
        /// <summary>
        /// 出场时间
        /// </summary>
        public DateTime OutTime
        {
            // Same as InTime: an exit time never set reads DateTime.MinValue.
            set { _outtime = value; }
            get { return _outtime; }
        }
        /// <summary>
        /// 出口机关
        /// </summary>
        private string _outgatename = "";
        /// <summary>
        /// 出口机关
        /// </summary>
        public string OutGateName
        {
            set { _outgatename = value; }
            get { return _outgatename; }
        }
        /// <summary>
        /// 出口操作员卡号
        /// </summary>
        private string _outoperatorcard;
        /// <summary>
        /// 出口操作员卡号
        /// </summary>
        public string OutOperatorCard
        {
            set { _outoperatorcard = value; }
            get { return _outoperatorcard; }
        }
        /// <summary>
        /// 出口操作员姓名
        /// </summary>
        private string _outoperator;
        /// <summary>
        /// 出口操作员姓名
        /// </summary>
        public string OutOperator
        {
            set { _outoperator = value; }
            get { return _outoperator; }
        }
        #endregion
        /// <summary>
        /// 出口图象路径
        /// </summary>
        private string _outpic = "";
        /// <summary>
        /// 出口图象路径
        /// </summary>
        public string OutPic
        {
            set { _outpic = value; }
            get { return _outpic; }
        }
        /// <summary>
        /// 出口图象路径
        /// </summary>
        private string _outuser = "";
        /// <summary>
        /// 出口图象路径
        /// </summary>
        public string OutUser
        {
            set { _outuser = value; }
            get { return _outuser; }
        }
        /// <summary>
        /// 抓拍路径
        /// </summary>
        private string _zjpic = "";
        /// <summary>
        /// 抓拍路径
        /// </summary>
        public string ZJPic
        {
            set { _zjpic = value; }
            get { return _zjpic; }
        }
        /// <summary>
        /// 实收金额，默认为0，后同
        /// </summary>
        private decimal? _sfje = 0;
        /// <summary>
        /// The amount fields are decimal? starting at 0. Code that adds them must still handle
        /// null, because the setter accepts it.
        /// </summary>
        public decimal? SFJE
        {
            set { _sfje = value; }
            get { return _sfje; }
        }
        /// <summary>
        /// 找零金额
        /// </summary>
        private decimal? _balance = 0;
        public decimal? Balance
        {
            set { _balance = value; }
            get { return _balance; }
        }
        /// <summary>
        /// 应收金额
        /// </summary>
        private decimal? _ysje = 0;
        public decimal? YSJE
        {
            set { _ysje = value; }
            get { return _ysje; }
        }
        /// <summary>
        /// 收费时间
        /// </summary>
        private DateTime? _sftime;
        /// <summary>
        /// Unlike the amounts, the charge time starts as null, so null here means no charge has
        /// been recorded yet.
        /// </summary>
        public DateTime? SFTime
        {
            set { _sftime = value; }
            get { return _sftime; }
        }
        /// <summary>
        /// 收费操作员
        /// </summary>
        private string _sfoperator = "";
        public string SFOperator
        {
            set { _sfoperator = value; }
            get { return _sfoperator; }
        }
        /// <summary>
        /// 收费操作员卡号
        /// </summary>
        private string _sfoperatorcard = "";
        public string SFOperatorCard
        {
            set { _sfoperatorcard = value; }
            get { return _sfoperatorcard; }
        }
        /// <summary>
        /// 收费机关
        /// </summary>
        private string _sfgate = "";
        public string SFGate
        {
            set { _sfgate = value; }
            get { return _sfgate; }
        }
        /// <summary>
        /// 超时标识号
        /// </summary>
        private string _overtimesymbol = "";
        public string OvertimeSymbol
        {
            set { _overtimesymbol = value; }
            get { return _overtimesymbol; }
        }
        /// <summary>
        /// 超时收费时间
        /// </summary>
        private DateTime? _overtimesftime;
        /// <summary>
        /// Starts as null like SFTime, while OvertimeSFJE below starts at 0, so a record without an
        /// overtime charge has a null time beside a zero amount.
        /// </summary>
        public DateTime? OvertimeSFTime
        {
            set { _overtimesftime = value; }
            get { return _overtimesftime; }
        }
        /// <summary>
        /// 超时收费金额,默认为0
        /// </summary>
        private decimal? _overtimesfje = 0;
        public decimal? OvertimeSFJE
        {
            set { _overtimesfje = value; }
            get { return _overtimesfje; }
        }
        /// <summary>
        /// 车场编号,默认为0
        /// </summary>
        private int? _carparkno = 0;
        public int? CarparkNO
        {
            set { _carparkno = value; }
            get { return _carparkno; }
        }
        /// <summary>
        /// 大小车类型,大车0小车1，默认为0
        /// </summary>
        private int? _bigsmall = 0;
        /// <summary>
        /// Per the field comment, 0 is a large car and 1 a small one. The default of 0 means a
        /// record that never sets this counts as large.
        /// </summary>
        public int? BigSmall
        {
            set { _bigsmall = value; }
            get { return _bigsmall; }
        }
        /// <summary>
        /// 优惠类型
        /// </summary>
        private string _freereason = "";
        public string FreeReason
        {
            set { _freereason = value; }
            get { return _freereason; }
        }
        /// <summary>
        /// bDZ defaults to false. This and the auto-properties after it start as null, not "",
        /// unlike the backed string fields above.
        /// </summary>
        public bool bDZ { get; set; }//出口是否对账
        public string strDZ { get; set; }
        public string OrderNo { get; set; }
        public string PayOrderNo { get; set; }
        public string DiscountId { get; set; }
        public string DiscountMoney { get; set; }
        public string DiscountDetails { get; set; }
        /// <summary>
        /// 支付方式：微信wechat 支付宝alipay aliData
        /// </summary>
        public string PayType { get; set; }
        /// <summary>
        /// 支付场景 for Ali online:barcode or face    for wechat online:原生barcode 转码：HFbarcode
        /// </summary>
        public string PayScene { get; set; }
    }
}
