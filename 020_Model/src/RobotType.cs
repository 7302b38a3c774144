namespace Model
{
    /// <summary>Message kinds exchanged with the parking robot (exit terminal).</summary>
    public enum RobotType
    {
        /// <summary>
        /// Members take implicit values from 0 in declaration order, so inserting or reordering one
        /// changes the number of every later member.
        /// </summary>
        BanknotePayment, BanknotePaymentPortion, CancelPay, CarZeroLeaveRobotData, CashPayment, CashPaymentOnlyOpen, CommitData, DataReceived, Enter, ExitEnd,
        ExitSVIP, FreeOpen, ParkingInfo, PrintTicket, Printer, QRCodeScan, QRCodeSpeak, RmbMachineState, ScanCashPayment, SendCarOutInfo, ShowScreenShop, Stop,
        auto_robot_pwm_id, auto_robot_pwm_od, notify_paySucc2, notify_paySucc4, notify_paySucc5, notify_scanPay, notify_userCashPay20, notify_userCashPay7,
        query_autoOpenGate, query_checkTicket, query_fixedQRCode, query_noPlateCode, query_noPlateFixedQRCode, query_noPlateQuickPay, query_opGateResult32,
        query_payCode, query_quickPay, query_reflesh1, rbt_out
    }
    /// <summary>
    /// PassLane is set to 1 explicitly, so default(RobotVoiceType) is 0, which names no member.
    /// </summary>
    public enum RobotVoiceType { PassLane = 1 }
}
