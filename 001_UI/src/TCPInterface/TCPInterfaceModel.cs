using System;

namespace UI.TCPInterface
{
    #region 心跳包

    /// <summary>
    /// 服务器->移动终端设备
    /// </summary>
    public class S_C_HeartBeatModel
    {
        /// <summary>
        /// 服务器->终端设备 HeartRate //默认值
        /// 终端设备->服务器 MacAddress //取当前MAC值
        /// </summary>
        public string MacAddress { get; set; }

        /// <summary>
        /// 默认为 60
        /// </summary>
        public long HeartRate { get; set; }

        /// <summary>
        /// 停车场时间
        /// </summary>
        public string CurrentTime { get; set; }
    }

    /// <summary>
    /// 终端设备->服务器
    /// </summary>
    public class C_S_HeartBeatModel
    {
        /// <summary>
        /// 取当前MAC值
        /// </summary>
        public string MacAddress { get; set; }

        /// <summary>
        /// 默认为 60
        /// </summary>
        public long HeartRate { get; set; }

        /// <summary>
        /// 0-停车正常运营状态; 1-停车场天线异常; 2-停车场显示屏异常; 10-调试状态
        /// </summary>
        public int Result { get; set; }

        /// <summary>
        /// (空:打印机正常 或 异常类型)，(不包含:未连接打印机 或 打印机脱机 或 打印机离线)，缺纸，卡纸
        /// </summary>
        public string PrinterInfo { get; set; }
    }

    #endregion

    #region 车辆入场

    /// <summary>
    /// 0x01
    /// </summary>
    public class CarInModel
    {
        /// <summary>
        /// 流水号 
        /// </summary>
        public string FlowNumber { get; set; }

        /// <summary>
        /// qrcode内容 
        /// </summary>
        public string QrCode { get; set; }

        /// <summary>
        /// 停车场名称 
        /// </summary>
        public string parkingName { get; set; }

        /// <summary>
        /// 车牌 
        /// </summary>
        public string plateNo { get; set; }

        /// <summary>
        /// 容忍时间 
        /// </summary>
        public string tolerateTime { get; set; }

        /// <summary>
        /// 客服电话 
        /// </summary>
        public string customerServiceNo { get; set; }

        /// <summary>
        /// 进场时间 
        /// </summary>
        public string enterTime { get; set; }

        /// <summary>
        /// 技术支持 
        /// </summary>
        public string technicalSupport { get; set; }

        /// <summary>
        /// 二维码上方文字
        /// </summary>
        public string qrCodeUpWords { get; set; }

        /// <summary>
        /// 打印小票信息
        /// </summary>
        public string ticketEndWords { get; set; }

        /// <summary>
        /// 输出时：false 固定车  true 免费停车模式生效
        /// </summary>
        public bool IsEnableCloud { get; set; }

        /// <summary>
        /// 返回结果
        /// </summary>
        public int Result { get; set; }
    }
    /// <summary>
    /// Decoded by ParsePackage for CarInGetTickets. Newtonsoft matches JSON keys to property names,
    /// so renaming a property breaks decoding of the terminal's body.
    /// </summary>
    public class CarInGetTicketsModel
    {
        /// <summary>
        /// 流水号 
        /// </summary>
        public string FlowNumber { get; set; }

        /// <summary>
        /// qrcode内容 
        /// </summary>
        public string QrCode { get; set; }

        /// <summary>
        /// 当前打印机状态: 0-正常,-1-异常 
        /// </summary>
        public int PrinterState { get; set; }

        /// <summary>
        /// 二次开发不需要返回 
        /// </summary>
        public int Result { get; set; }

    }
    /// <summary>
    /// Decoded for CarInNoGetTickets. Keys missing from the body leave defaults: strings stay null
    /// and Result stays 0.
    /// </summary>
    public class CarInNoGetTicketsModel
    {
        /// <summary>
        /// 返回流水号
        /// </summary>
        public string FlowNumber { get; set; }

        /// <summary>
        /// 此处不使用，默认为空
        /// </summary>
        public string FixedQrCode { get; set; }

        /// <summary>
        /// 收到数据，已处理标志。 
        /// </summary>
        public int Result { get; set; }
    }
    #endregion

    #region 车辆出场
    /// <summary>
    /// 0x02
    /// </summary>
    public class C_S_CarOutModel
    {
        /// <summary>
        /// 入场时的流水号 
        /// </summary>
        public string FlowNumber { get; set; }

        /// <summary>
        /// qrcode收费码 
        /// </summary>
        public string QrCode { get; set; }
    }

    /// <summary>
    /// This is the server-to-terminal reply. ParsePackage never decodes it, so it is only
    /// serialized. Newtonsoft writes keys with the exact property casing, so each name goes out as
    /// spelled here. The decimal amounts are written as JSON numbers.
    /// </summary>
    public class S_C_CarOutModel
    {
        /// <summary>
        /// 是否需要在线收费[ 需要补交: true 无需收费: false ] 
        /// </summary>
        public bool IsNeedCharge { get; set; }

        /// <summary>
        /// 是否具备三网收费查询功能[查询到: true 未查询到: false ]
        /// </summary>
        public bool IsExistInRecord { get; set; }

        /// <summary>
        /// 需要补交的费用 
        /// </summary>
        public decimal ChargeMoney { get; set; }

        /// <summary>
        /// 微信收费二维码 
        /// </summary>
        public string ChargeWeChatQrCode { get; set; }

        /// <summary>
        /// 支付宝收费二维码 
        /// </summary>
        public string ChargeAlipayQrCode { get; set; }

        /// <summary>
        /// 是否联网: true 有网络 false 无网络 
        /// </summary>
        public bool IsInternetConnect { get; set; }

        /// <summary>
        /// 输出时：false 固定车  true 免费停车模式生效
        /// </summary>
        public bool IsEnableCloud { get; set; }

        /// <summary>
        /// 固定车缴费二维码 静态码打印
        /// </summary>
        public string FixedQrCode { get; set; }

        /// <summary>
        /// 是否具备中央收费查询功能【查询到: true 未查询到: false】
        /// </summary>
        public bool IsHaveCenterCharge { get; set; }

        /// <summary>
        /// 收费描述信息
        /// </summary>
        public string ChargeInfo { get; set; }

        /// <summary>
        /// 停车时长
        /// </summary>
        public string StayTime { get; set; }

        /// <summary>
        /// 超长费模式
        /// </summary>
        public bool bOverCharge { get; set; }

        /// <summary>
        /// 实际应收
        /// </summary>
        public decimal ReceivableMoney { get; set; }

        /// <summary>
        /// 优惠金额
        /// </summary>
        public decimal DiscountMoney { get; set; }


        /// <summary>
        /// 是否具备网络收费查询功能[查询到: true 未查询到: false ]
        /// </summary>
        public bool IsExistCloudInRecord { get; set; }

        /// <summary>
        /// 流水号 时返回
        /// </summary>
        public string FlowNumber { get; set; }

        /// <summary>
        /// 支付类型
        /// </summary>
        public int PayType { get; set; }

        /// <summary>
        /// 银行二维码
        /// </summary>
        public string CmbQrCode { get; set; }
    }
    #endregion

    #region 发送缴费成功通知
    /// <summary>
    /// 发送缴费成功通知
    /// </summary>
    public class S_C_ChargeNoticeModel
    {
        /// <summary>
        /// 流水号 
        /// </summary>
        public string FlowNumber { get; set; }

        /// <summary>
        /// 金额元 
        /// </summary>
        public decimal ChargeMoney { get; set; }
        /// <summary>
        /// 入场时间 
        /// </summary>
        public string InTime { get; set; }

        /// <summary>
        /// 出场时间 
        /// </summary>
        public string OutTime { get; set; }

        /// <summary>
        /// 车牌 
        /// </summary>
        public string VehicleNumber { get; set; }

        /// <summary>
        /// 操作员名称 
        /// </summary>
        public string OperatorName { get; set; }

        /// <summary>
        /// 实收金额 
        /// </summary>
        public decimal RecvMoney { get; set; }

        /// <summary>
        /// 优惠金额 
        /// </summary>
        public decimal DiscountMoney { get; set; }

        /// <summary>
        /// 优惠描述 
        /// </summary>
        public string DiscountDescribe { get; set; }

        /// <summary>
        /// 小票标题 
        /// </summary>
        public string PrintTitle { get; set; }

        /// <summary>
        /// 支付方式微信  支付宝 银行卡 
        /// </summary>
        public string PayType { get; set; }

        /// <summary>
        /// 车辆类型 
        /// </summary>
        public string VehicleType { get; set; }
    }
    /// <summary>
    /// 接收缴费成功通知
    /// </summary>
    public class C_S_ChargeNoticeModel
    {
        /// <summary>
        /// 流水号 
        /// </summary>
        public string FlowNumber { get; set; }

        /// <summary>
        /// 0 成功
        /// </summary>
        public int Result { get; set; }
    }
    #endregion

    #region 车辆出场无出票信息
    /// <summary>
    /// 车辆出场无出票信息
    /// </summary>
    public class C_S_CarOutNoGetTicketsModel
    {
        /// <summary>
        /// 应答服务器流水号
        /// </summary>
        public string FlowNumber { get; set; }
        /// <summary>
        /// 根据打印设备进行动态生成免费缴费二维码. 
        /// </summary>
        public string WxPayQrCode { get; set; }
    }

    /// <summary>
    /// 车辆出场无出票信息
    /// </summary>
    public class S_C_CarOutNoGetTicketsModel
    {
        /// <summary>
        /// 服务器流水号
        /// </summary>
        public string FlowNumber { get; set; }
        /// <summary>
        /// 是否需要在线收费[ 需要补交: true 无需收费: false ] 
        /// </summary>
        public bool IsNeedCharge { get; set; }

        /// <summary>
        /// 是否具备收费查询功能[查询到: true 未查询到: false ]
        /// </summary>
        public bool IsExistInRecord { get; set; }

        /// <summary>
        /// 需要补交的费用 
        /// </summary>
        public decimal ChargeMoney { get; set; }

        /// <summary>
        /// 收费二维码 默认为空
        /// </summary>
        public string CloudChargeQrCode { get; set; }
    }

    #endregion

    #region 出场二维码支付成功通知
    /// <summary>
    /// 出场二维码支付成功通知
    /// </summary>
    public class C_S_ChargeSuccessModel
    {
        /// <summary>
        /// 出场时的服务器流水号
        /// </summary>
        public string FlowNumber { get; set; }

        /// <summary>
        /// 支付成功的码 
        /// </summary>
        public string ChargeSuccessQrCode { get; set; }
    }
    /// <summary>
    /// 出场二维码支付成功通知
    /// </summary>
    public class S_C_ChargeSuccessModel
    {
        /// <summary>
        /// 出场时的服务器流水号
        /// </summary>
        public string FlowNumber { get; set; }
        /// <summary>
        ///  向服务器应答本次交易已经缴费完成
        /// </summary>
        public int Result { get; set; }
    }
    #endregion

    #region 异常处理
    /// <summary>
    /// Decoded for PrinterError. Error stays a string because its values mix negative codes with
    /// words such as Success and Failed. Read it together with Type, because the same code means
    /// different things for Print and for Printer.
    /// </summary>
    public class PrinterErrorModel
    {
        /// <summary>
        /// 忙碌(Error:-102 Type:Print) 
        /// 缺纸(Error:1 Type:Printer) 
        /// 脱机(Error:2 Type:Printer) 
        /// 错误(Error:-2222 Type:Printer) 
        /// 连接成功(Error:Success) 
        /// 连接失败(Error:Failed)"
        /// </summary>
        public string Error { get; set; }
        /// <summary>
        /// Print Parking Printer
        /// </summary>
        public string Type { get; set; }
    }
    #endregion

    /// <summary>
    /// No command in ParsePackage decodes into this class.
    /// </summary>
    public class CarInReset
    {
        public string FlowNumber { get; set; }
    }

    /// <summary>
    /// Decoded for both Close and CancleCharge. Result reads 0 when the key is absent, so an absent
    /// key cannot be told from a sent 0.
    /// </summary>
    public class CloseModel
    {
        public string FlowNumber { get; set; }

        public int Result { get; set; }
    }

    /// <summary>
    /// Decoded for RepeatCarOut. This is the terminal's reply; RepeatCarOutModel is the outgoing
    /// side.
    /// </summary>
    public class RepeatCarOutResponseModel
    {
        public string FlowNumber { get; set; }
        public int Result { get; set; }
        public string Msg { get; set; }
    }

    /// <summary>
    /// ParsePackage never decodes this class. OutTime is a DateTime, unlike the string times
    /// elsewhere. Newtonsoft writes it in ISO 8601 form by default, so the receiver must parse that
    /// form.
    /// </summary>
    public class RepeatCarOutModel
    {
        /// <summary>
        /// 识别前的流水号
        /// </summary>
        public string FlowNumber { get; set; }

        /// <summary>
        /// 车牌号
        /// </summary>
        public string PlateNo { get; set; }

        /// <summary>
        /// 识别前的出场时间
        /// </summary>
        public DateTime OutTime { get; set; }

        /// <summary>
        /// 识别前的出口名称
        /// </summary>
        public string OutGateName { get; set; }


    }

}
