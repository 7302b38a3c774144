/*
 * Describes a transaction's service section. BeginTime and EndTime are excluded from XML, so they
 * appear only inside the pipe-delimited Detail string.
 */
using System;
using System.Xml.Serialization;

namespace ParkingModel.ETC.QianTong
{
    public class ServiceInfo
    {
        /// <summary>
        /// 特定值
        /// </summary>
        public int ServiceType
        {
            // Always serialized as 2. The empty setter keeps the property writable for
            // XmlSerializer.
            get => 2;
            set { }
        }

        /// <summary>
        /// 对本次高速公路行驶所经过的具体路径进行完整的文本描述(最长300个字节，不够右补垫NULL，lll=256*n+m，lll代表长度，0≤m＜256，0≤n＜216，此范围可以支持3M字节长的字符串。)
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// 上报联网收费在计重侧的交易信息
        /// </summary>
        public string Detail
        {
            // Only the two timestamps vary here, each formatted as yyyyMMdd HHmmss; all other
            // segments are literals.
            get => $"1|07|3201|3201|0310|{BeginTime.ToString("yyyyMMdd HHmmss")}|07|3201|3201|0015|{EndTime.ToString("yyyyMMdd HHmmss")}";
            set { }
        }

        /// <summary>
        /// 车辆经过进口站的时间
        /// </summary>
        [XmlIgnore]
        public DateTime BeginTime { get; set; }
        /// <summary>
        /// 车辆经过出口站的时间
        /// </summary>
        [XmlIgnore]
        public DateTime EndTime { get; set; }
    }
}
