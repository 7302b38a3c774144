namespace UI.CR.Robot.Model
{
    /// <summary>
    /// SIP talkback settings sent to the device; property names are kept lowercase to match the
    /// device JSON keys.
    /// </summary>
    public class SetTalkbackSIPParameterModel
    {
        /// <summary>
        /// 使能sip代理1、是
        /// </summary>
        public int sipProxyEnable { get; set; }

        /// <summary>
        /// SIP代理IP
        /// </summary>
        public string sipProxyAddress { get; set; }

        /// <summary>
        /// 使能对讲：1、是
        /// </summary>
        public int enableTalkback { get; set; }

        /// <summary>
        /// SIp服务器地址
        /// </summary>
        public string sipServerAddress { get; set; }

        /// <summary>
        /// SIP对讲账号
        /// </summary>
        public string sipAccount { get; set; }

        /// <summary>
        /// 对讲账号密码
        /// </summary>
        public string sipPassword { get; set; }

        /// <summary>
        /// 是否对外 0、内部对讲，1、内外对讲
        /// </summary>
        public int enableOutSide { get; set; }

        /// <summary>
        /// 对外拨号前缀
        /// </summary>
        public string outsidePrefix { get; set; }

        /// <summary>
        /// 拨打外部手机号码，根据需求最多4个
        /// </summary>
        public string dialOutSidePhone { get; set; }

        /// <summary>
        /// 内部对讲账号1
        /// </summary>
        public string dialInsideAccount1 { get; set; }

        /// <summary>
        /// 内部对讲账号2
        /// </summary>
        public string dialInsideAccount2 { get; set; }

        /// <summary>
        /// 内部对讲账号3
        /// </summary>
        public string dialInsideAccount3 { get; set; }

        /// <summary>
        /// 通话间隔时间，单位分钟
        /// </summary>
        public int intervalPhoneTime { get; set; }
    }
}
