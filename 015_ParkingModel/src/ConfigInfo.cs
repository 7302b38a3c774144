namespace ParkingModel
{
    /// <summary>
    /// 停车场配置信息
    /// </summary>
    public class ConfigInfo 
    {
        /// <summary>
        /// 服务器IP
        /// </summary>
        public string tcpIp { get; set; }
        /// <summary>
        ///服务器端口 
        /// </summary>
        public string tcpPort { get; set; }
        /// <summary>
        /// MQ地址
        /// </summary>
        public string mqIp { get; set; }
        /// <summary>
        /// MQ端口
        /// </summary>
        public string mqPort { get; set; }
        /// <summary>
        /// 图片路径
        /// </summary>
        public string fileUrl { get; set; }
        /// <summary>
        /// 图片路径登录名
        /// </summary>
        public string fileUser { get; set; }
        /// <summary>
        /// 图片路径登录密码
        /// </summary>
        public string filePwd { get; set; }
        /// <summary>
        /// 停车场登录名
        /// </summary>
        public string parkUser { get; set; }
        /// <summary>
        /// 停车场登录密码
        /// </summary>
        public string parkPassword { set; get; }
        /// <summary>
        /// 图片上传：0不上传出口，1上传出口图片
        /// </summary>
        public int? picUpload { get; set; }
        /// <summary>
        /// AccessKeyId
        /// </summary>
        public string accessKeyId { get; set; }
        /// <summary>
        /// accessKeySecret
        /// </summary>
        public string accessKeySecret { get; set; }
        /// <summary>
        /// 阿里云endpoint （服务器地址）
        /// </summary>
        public string endpoint { get; set; }
        /// <summary>
        /// bucketName（存储空间名称）
        /// </summary>
        public string bucketName { get; set; }
        /// <summary>
        /// 免维标识：0否，1是
        /// </summary>
        public int unattend { get; set; }
        /// <summary>
        ///免密支付站点 
        /// </summary>
        public string SiteDomain_Weixin { get; set; }
        /// <summary>
        /// 系统时间
        /// </summary>
        public string dateTime { get; set; }
        /// <summary>
        /// 建行机构号
        /// </summary>
        public string CCBBranchID { get; set; }
        /// <summary>
        /// 建行柜台号
        /// </summary>
        public string CCBPosID { get; set; }
        /// <summary>
        /// 建行商户号
        /// </summary>
        public string CCBMerchantID { get; set; }
        /// <summary>
        /// 加密动态字符串
        /// </summary>
        public string CCBSecret { get; set; }
        /// <summary>
        /// 建行免密支付：0否，1是
        /// </summary>
        public int? CCBPayNoPwd { get; set; }
        /// <summary>
        /// 银联免密支付：0否，1是
        /// </summary>
        public int? UnionPayNoPwd { get; set; }
        /// <summary>
        /// 微信免密支付：0否，1是
        /// </summary>
        public int? WXPayNoPwd { get; set; }
        /// <summary>
        /// 支付宝免密支付：0否，1是
        /// </summary>
        public int? AliPayNoPwd { get; set; }
        //聚合支付
        public string AliPayParkingID { get; set; }
        /// <summary>
        /// These strings, up to AliAppAuthToken, have no defaults and stay null until loaded or
        /// assigned.
        /// </summary>
        public string AliPayCityCode { get; set; }
        public string ParkingName { get; set; }  
        public string AliAppID { get; set; }
        public string AliServerPID { get; set; }
        public string AliParkingPID { get; set; }
        public string AliAppAuthToken { get; set; }
        /// <summary>
        /// 招行免密支付
        /// </summary>
        public int? CMBPayNoPwd { get; set; }
        /// <summary>
        /// CMBPayNoPwd is int? while ICBCPayNoPwd below is int. An unset CMB switch reads null, but
        /// an unset ICBC switch reads 0.
        /// </summary>
        public string CMBParkCode { get; set; }
        public string CMBAppId { set; get; }
        public string CMBAppSecret { get; set; }
        public string CMBPayApiUrl { get; set; }
        /// <summary>
        /// 工行
        /// </summary>
        public int ICBCPayNoPwd { get; set; }
        public string ICBCAppID { get; set; }
        /// <summary>
        /// ICBCMerchatID is used as spelled; renaming it changes the member name that serializers
        /// and binders match on.
        /// </summary>
        public string ICBCMerchatID { get; set; }
        public string ICBCMerchantAcct { get; set; }
        public string ICBCApigwPublicKey { get; set; }
        public string ICBCMyPrivateKey { get; set; }

        //微信直连
        public string wxAppID { get; set; }
        /// <summary>
        /// Like the other settings strings, the direct-connect WeChat values stay null until set.
        /// </summary>
        public string wxServerMchID { get; set; }
        public string wxServerMchKey { get; set; }
        public string wxSubMchID { get; set; }
        /// <summary>
        /// 0-旧版微信支付宝直连； 1-新版微信支付宝直连
        /// </summary>
        public int SwiftPassMode { get; set; }
        /// <summary>
        /// SwiftPassMode is a non-nullable int, so when unset it reads 0, which its comment lists
        /// as the older direct-connect mode.
        /// </summary>
        public string SwiftPassMchID { get; set; }
        public string SwiftPassMchKey { get; set; }
        public string SwiftPassPublicKey { get; set; }
        public string SwiftPassApiUrl { get; set; }
        public string NotifyUrl { get; set; }
    }
}
