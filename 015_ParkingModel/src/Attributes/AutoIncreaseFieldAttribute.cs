namespace ParkingModel.Attributes
{
    /// <summary>
    /// 自生成标识特性
    /// </summary>
    [System.AttributeUsage(System.AttributeTargets.Property | System.AttributeTargets.Field)]
    public class AutoIncreaseFieldAttribute : System.Attribute
    {
        /// <summary>
        /// 自生成标识特性构造方法
        /// </summary>
        public AutoIncreaseFieldAttribute()
        {
        }
    }
}
