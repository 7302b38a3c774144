using System.ComponentModel;

namespace ParkingSqlHelper
{
    /// <summary>
    /// Values run from 79001 in steps of 1. These numbers are stored or exchanged as codes, so
    /// existing values must not be renumbered.
    /// </summary>
    public enum EnumPayType
    {
        #region========================新枚举===================================
        /// <summary>
        /// 线下现金
        /// </summary>
        [Description("线下现金")]
        OfflineCash = 79001,
        /// <summary>
        /// 云平台现金支付
        /// </summary>
        [Description("云平台现金支付")]
        PlatformCash = 79002,
        /// <summary>
        /// 云平台微信支付   
        /// </summary>
        [Description("云平台微信支付")]
        PlatformWX = 79003,
        /// <summary>
        /// Android端支付  
        /// </summary>
        [Description("Android端支付")]
        AndroidTerminal = 79004,
        /// <summary>
        /// IOS端支付  
        /// </summary>
        [Description("IOS端支付")]
        IOSTerminal = 79005,
        /// <summary>
        /// 终端设备   
        /// </summary>
        [Description("终端设备")]
        DeviceTerminal = 79006,
        /// <summary>
        /// 云平台支付宝支付
        /// </summary>
        [Description("云平台支付宝支付")]
        PlatformAllipay = 79007,
        /// <summary>
        /// 钱包支付
        /// </summary>
        [Description("钱包支付")]
        WalletPay = 79008,
        /// <summary>
        /// 第三方支付
        /// </summary>
        [Description("第三方支付")]
        ThirdPartyPay = 79009,
        /// <summary>
        /// 线下微信
        /// </summary>
        [Description("线下微信")]
        OfflineWX = 79010,
        /// <summary>
        /// 线下支付宝
        /// </summary>
        [Description("线下支付宝")]
        OfflineAllipay = 79011,
        /// <summary>
        /// 支付宝无感支付
        /// </summary>
        [Description("支付宝无感支付")]
        NoFeelingAllipay = 79012,
        /// <summary>
        /// 微信无感支付
        /// </summary>
        [Description("微信无感支付")]
        NoFeelingWX = 79013,
        /// <summary>
        /// 建行支付
        /// </summary>
        [Description("建行支付")]
        CCBPay = 79014,
        /// <summary>
        /// 招行一网通支付
        /// </summary>
        [Description("招行一网通支付")]
        CMBPay = 79015,
        /// <summary>
        /// 银联无感支付
        /// </summary>
        [Description("银联无感支付")]
        NoFeelingUnionPay = 79016,
        /// <summary>
        /// 建行无感支付
        /// </summary>
        [Description("建行无感支付")]
        NoFeelingCCB = 79017,
        /// <summary>
        /// 威富通支付
        /// </summary>
        [Description("威富通支付")]
        SwiftPass = 79018,
        /// <summary>
        /// 招行无感支付
        /// </summary>
        [Description("招行无感支付")]
        NoFeelingCMB = 79019,
        /// <summary>
        /// 工行无感支付
        /// </summary>
        [Description("工行无感支付")]
        NoFeelingICBC = 79020,
        /// <summary>
        /// 工行支付
        /// </summary>
        [Description("工行支付")]
        ICBCPay = 79021,
        /// <summary>
        /// 农行无感支付
        /// </summary>
        [Description("农行无感支付")]
        NoFeelingABC = 79022,
        /// <summary>
        /// 农行支付
        /// </summary>
        [Description("农行支付")]
        ABCPay = 79023,
        /// <summary>
        /// 设备ETC支付
        /// </summary>
        [Description("ETC支付")]
        ETCInductive = 79024,
        /// <summary>
        /// 中行支付
        /// </summary>
        [Description("中行支付")]
        BOCPay = 79025,
        /// <summary>
        /// 中行无感支付
        /// </summary>
        [Description("中行无感支付")]
        NoFeelingBOC = 79026,
        #endregion

    }

}
