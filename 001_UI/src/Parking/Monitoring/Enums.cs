namespace UI.Parking
{
    public enum CashBankStatus { 允许使用中 = 0, 已使用 = 1 }
    public enum CashPaymentType { 开单支付中等待支付 = 0, 机器收费完成等待出抽 = 1 }
    public static class ChargeMethod
    {
        /// <summary>
        /// Values start at 1; no member has 0.
        /// </summary>
        public enum DiscountType { License_Plate_Recognition_Favourable = 1, License_Plate_Recognition_Free = 2, License_Plate_Recognition_Visitors = 3 }
    }
    /// <summary>Category of a charge window discount: 默认类型 is its no-discount entry (不使用优惠卷).</summary>
    public enum DiscountType { 默认类型 = -1 }
    public enum QRCodeType { nullQRCode = 0, CashCharge, QRCodeCashPay, QRCodeIntoPark, PayPal, CMBCLife }
    public enum VoiceType { NoRemmber = 0, MilitaryPolice = 1 }
    public enum UIMResultCode { Refind = 0, QRCodeNotFind = 1 }
    public enum EnumCtrlType { NetCtrl = 0, DriverCarID = 1 }
    public enum EnumPassType { ParkingAutomaticDeduction = 1 }
    public enum EnumPaymentMethod { CCBPay }
    public enum DateTimeDiff { Year, Month, Day }
    public enum CardTypeCode { TmpE }
    /// <summary>Window messages the charge windows send to the monitoring window.</summary>
    public enum CustomMsg { Receive_Fee = 0x0500 + 0x101, Receive_RobotCashCharge, Receive_RobotCashChargeAllow, Receive_RobotLeaveAllow }
    public enum CGuid { CarOutRepet = 0x0500 + 0x111 }
    public enum LinkType { 云平台服务 = 1 }
    public enum SubBusinessType { 屏显推送语音 = 1 }
}
