/*
 * Top-level object serialized as the XML root element Message, holding a Header element followed
 * by a Body element.
 */
using System.Xml.Serialization;

namespace ParkingModel.ETC.QianTong
{
    [XmlRoot("Message")]
    public class EtcDayPaySummary
    {
        /// <summary>
        /// 交易包头部
        /// </summary>
        public HeaderInfo Header { get; set; }

        /// <summary>
        /// 交易包体
        /// </summary>
        public BodyInfo Body { get; set; }
    }
}
