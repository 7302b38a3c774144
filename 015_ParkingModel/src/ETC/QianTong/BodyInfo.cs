/*
 * Models the XML body of an ETC toll upload. Identifiers and the content-type attribute are fixed
 * getters. Count and Amount are computed from TransactionList, so they always agree with the
 * Transaction elements serialized after them.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Linq;

namespace ParkingModel.ETC.QianTong
{
    /// <summary>
    /// The empty setters keep the computed properties read/write, so XmlSerializer writes them
    /// while discarding any assigned value. A null list gives Count 0 and Amount 0. For example,
    /// fees of 5.00 and 7.50 give Count 2 and Amount 12.50.
    /// </summary>
    public class BodyInfo
    {
        /// <summary>
        /// 包体表示位：1表示TLV封装
        /// </summary>
        [XmlAttribute]
        public string ContentType { get { return "1"; } set { } }

        /// <summary>
        /// 联网收费车道流水生成日期
        /// </summary>
        public string ClearTargetDate { get; set; }

        /// <summary>
        /// 计重系统的服务提供方标识符
        /// </summary>
        public string ServiceProviderId { get { return "9999999952030001"; } set { } }

        /// <summary>
        /// 高速公路发行方的中心标识
        /// </summary>
        public string IssuerId { get { return "9999999952011002"; } set { } }

        /// <summary>
        /// 非负整数，发送报文自己的序列号（统一报文消息头部）
        /// </summary>
        public uint MessageId { get; set; }

        /// <summary>
        /// 非负整数，表示Transaction字段中Transaction对象的个数
        /// </summary>
        public int Count { get { return TransactionList == null ? 0 : TransactionList.Count; } set { } }

        /// <summary>
        /// 货币值，表示本次上传中车辆交易的总费用
        /// </summary>
        public decimal Amount { get { return TransactionList == null ? 0m : TransactionList.Sum(o => o.Fee); } set { } }
        
        /// <summary>
        /// ETC交易信息，非空，表示本次上传的具体的ETC通行费交易信息
        /// </summary>
        [XmlElement("Transaction")]
        public List<TransactionInfo> TransactionList { get; set; }
    }
}
