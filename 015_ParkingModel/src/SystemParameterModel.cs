namespace ParkingModel
{
    /// <summary>
    /// One named setting; the value is kept as a string whatever its real type.
    /// </summary>
    public class SystemParameterModel
    {
        /// <summary>
        /// 参数名称
        /// </summary>
        public string SetName { get; set; }
        /// <summary>
        /// 参数值
        /// </summary>
        public string SetValue { get; set; }
    }
}
