namespace ParkingModel
{
    /// <summary>
    /// Generic reply envelope; data carries the payload as a string for the caller to parse.
    /// </summary>
    public class ResponseModel
    {
        /// <summary>
        /// 结果状异常码
        /// </summary>
        public int resultcode { get; set; }
        /// <summary>
        /// 异常信息
        /// </summary>
        public string msg { get; set; }
        /// <summary>
        /// 返回的数据
        /// </summary>
        public string data { get; set; }
    }
}
