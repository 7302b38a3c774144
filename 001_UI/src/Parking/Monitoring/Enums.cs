namespace Model
{
    /// <summary>Message kinds exchanged with the parking robot (exit terminal).</summary>
    public enum RobotType
    {
        BanknotePayment, BanknotePaymentPortion, CancelPay, CarZeroLeaveRobotData, CashPayment, CashPaymentOnlyOpen, CommitData, DataReceived, Enter, ExitEnd,
        ExitSVIP, FreeOpen, ParkingInfo, PrintTicket, Printer, QRCodeScan, QRCodeSpeak, RmbMachineState, ScanCashPayment, SendCarOutInfo, ShowScreenShop, Stop,
        auto_robot_pwm_id, auto_robot_pwm_od, notify_paySucc2, notify_paySucc4, notify_paySucc5, notify_scanPay, notify_userCashPay20, notify_userCashPay7,
        query_autoOpenGate, query_checkTicket, query_fixedQRCode, query_noPlateCode, query_noPlateFixedQRCode, query_noPlateQuickPay, query_opGateResult32,
        query_payCode, query_quickPay, query_reflesh1, rbt_out
    }
    public enum RobotVoiceType { PassLane = 1 }
}

namespace UI.Parking
{
    public enum CashBankStatus { 允许使用中 = 0, 已使用 = 1 }
    public enum CashPaymentType { 开单支付中等待支付 = 0, 机器收费完成等待出抽 = 1 }
    public static class ChargeMethod
    {
        public enum DiscountType { License_Plate_Recognition_Favourable = 1, License_Plate_Recognition_Free = 2, License_Plate_Recognition_Visitors = 3 }
    }
    public enum DiscountType { 默认类型 = 0 }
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
