using System;

namespace ParkingModel
{
    /// <summary>
    /// Local entry record. Per the comments, synflag 0 means not yet synced to the centre, and
    /// imgUrlFlag uses 0, 1 and 5. SuTongUploaded is a bool although its comment lists 0 and 1, so
    /// false stands for 0. lockstuat is named as it stands.
    /// </summary>
    public class zh_EnterCar
    {
        public int id { get; set; }
        public string orderNo { get; set; }
        public string carNo { get; set; }
        public string carType { get; set; }
        public string enterTime { get; set; }
        public string gateName { get; set; }
        public string operatorName { get; set; }
        /// <summary>
        /// 预定订单号
        /// </summary>
        public string reserveOrderNo { get; set; }
        /// <summary>
        /// 图片路径
        /// </summary>
        public string imgpath { get; set; }

        public Nullable<int> lockstuat { get; set; }

        public decimal walletTotalMoney { get; set; }

        /// <summary>
        /// 图片数据状态
        /// null 正常
        /// 0 图片数据丢失
        /// </summary>
        public Nullable<int> imgflag { get; set; }
        /// <summary>
        /// 同步标志（0需要同步中心，1已经同步中心）
        /// </summary>
        public int synflag { get; set; }
        /// <summary>
        /// 图片在阿里云路径
        /// </summary>
        public string imgUrl { get; set; }
        /// <summary>
        /// 转存阿里云状态（0需要转存，1已经转存，5转存失败）
        /// </summary>
        public Nullable<int> imgUrlFlag { get; set; }
        /// <summary>
        /// 免密支付型号(0模式)
        /// </summary>
        public int CMBNoSenseStatus { get; set; }
        /// <summary>
        /// 轴创工行是否已操作
        /// </summary>
        public string AxisUpload { get; set; }

        /// <summary>
        /// 招行优先上传状态
        /// </summary>
        public int CMBIsUpload { get; set; }

        /// <summary>
        /// 入口操作员卡号
        /// </summary>
        public string InOperatorCard { get; set; }


        /// <summary>
        /// 苏通卡是否上传（0-未上传，1-已上传）
        /// </summary>
        public bool SuTongUploaded { get; set; }
    }
}
