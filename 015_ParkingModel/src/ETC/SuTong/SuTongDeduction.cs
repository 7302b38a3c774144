namespace ParkingModel.ETC.SuTong
{
    /// <summary>
    /// 扣费上送接口参数
    /// </summary>
    public class SuTongDeduction
    {
        /// <summary>
        /// 停车车场编号
        /// </summary>
        public string laneId { get; set; }

        /// <summary>
        /// 交易类型,扣费成功传9001
        /// </summary>
        public string sType { get => "9001"; set { } }

        /// <summary>
        /// 预扣绑定卡支付序列码(扣费成功传pay payType 值)
        /// </summary>
        public string tType { get; set; }

        /// <summary>
        /// 预扣费交易的paySerialNo（必选）
        /// </summary>
        public string paySerialNo { get; set; }

        /// <summary>
        /// 实际扣费金额(分)
        /// </summary>
        public decimal transAmount { get; set; }

        /// <summary>
        /// 车牌颜色 （蓝、黄、黑、白、渐变绿、黄绿双拼、蓝白渐变、临牌、未知）
        /// （1,2,3,4,5,6,7,8,9）
        /// </summary>
        public string vehplateColor { get; set; }

        /// <summary>
        /// 车牌号（粤B12345）
        /// </summary>
        public string vehplateNo { get; set; }

        /// <summary>
        /// 停车时间（”HH:mm:ss”）
        /// </summary>
        public string parkTime { get; set; }

        /// <summary>
        /// 入口时间(必选)
        /// </summary>
        public string enterTime { get; set; }

        /// <summary>
        /// 出口时间（必选）
        /// </summary>
        public string leaveTime { get; set; }

        /// <summary>
        /// 停车唯一订单编号(必选,退显使用)
        /// </summary>
        public string exitOrderNo { get; set; }


        /// <summary>
        /// 附件2-出口车牌识别图片base64格式(非必须)
        /// </summary>
        public string file2 { get; set; }

        /// <summary>
        /// 附件3-入口车牌识别图片base64格式(非必须)
        /// </summary>
        public string file3 { get; set; }

        /// <summary>
        /// 附件4-入口出卡图片base64格式(非必须)
        /// </summary>
        public string file4 { get; set; }

        /// <summary>
        /// 附件5-出口收费确认图片base64格式(非必须)
        /// </summary>
        public string file5 { get; set; }
    }
}
