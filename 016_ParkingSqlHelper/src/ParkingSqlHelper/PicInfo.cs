namespace ParkingSqlHelper
{
    /// <summary>
    /// 图片上传结果
    /// </summary>
    public class PicInfo
    {
        /// <summary>
        /// This is a plain result holder; nothing here checks or fills its values.
        /// </summary>
        public int Number { get; set; }
        public string OrderNo { get; set; }
        public int InOut { get; set; }
        public int Flag { get; set; }
        public string imgUrl { get; set; }
        public string Msg { get; set; }
    }
}
