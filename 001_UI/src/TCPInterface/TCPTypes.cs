namespace UI.TCPInterface
{
    /// <summary>
    /// 命令类型（包的第3字节）
    /// </summary>
    public enum TCPCommandType : byte
    {
        /// <summary>
        /// Values run from 1 upward in declaration order, so inserting or reordering changes every
        /// later wire byte.
        /// </summary>
        HeartBeat = 1, CarIn, CarInGetTickets, CarInNoGetTickets, CarInReset, CarOut, CarOutNoGetTickets,
        CarOutParkingInfo, CarOutResponseVoice, ChargeNotice, ChargeNoticeNoGetTickets, C_S_ChargeNoticeCmd,
        CancleCharge, Close, EntranceInfo, GetParkingTicket, PrinterError, RepeatCarOut,
        关闭支付二维码, 订单信息查询结果接收
    }

    /// <summary>
    /// 请求方向（包的第4字节）
    /// </summary>
    public enum DirectionType : byte
    {
        /// <summary>
        /// Same rule: Client is 1 and each later member adds one.
        /// </summary>
        Client = 1, ChannelMachine, Computer, DataReturn, Enter_Event, PCSendToMachine, Response, ServerToClient, 服务器返回
    }
}
