using System.Xml.Serialization;

namespace ParkingModel.ETC.QianTong
{
    /// <summary>
    /// Message header whose fixed fields always serialize the same constants and discard any value
    /// read back. Only MessageId varies per message and should match the body's MessageId.
    /// </summary>
    public class HeaderInfo
    {
        /// <summary>
        /// 数据规范版本，保持2000000固定
        /// </summary>
        public string Version { get { return "2000000"; } set { } }

        /// <summary>
        /// 报文类别，保持 5 固定
        /// </summary>
        public string MessageClass { get { return "5"; } set { } }

        /// <summary>
        /// 报文类型   固定为7
        /// </summary>
        public string MessageType { get { return "7"; } set { } }

        /// <summary>
        /// 报文发送方标识，计重系统的服务提供方标识符
        /// </summary>
        public string SenderId { get { return "9999999952030001"; } set { } }

        /// <summary>
        /// 报文接收方标识，高速公路发行方的中心标识
        /// </summary>
        public string ReceiverId { get { return "9999999952011002"; } set { } }

        /// <summary>
        /// 报文发出方赋予本请求报文的唯一标识
        /// </summary>
        public uint MessageId { get; set; }
    }
}
