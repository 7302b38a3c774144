namespace ParkingModel.Attributes
{
    /// <summary>
    /// 主键标识特性
    /// </summary>
    [System.AttributeUsage(System.AttributeTargets.Property | System.AttributeTargets.Field)]
    public class KeyFieldAttribute : System.Attribute
    {
        /// <summary>
        /// 主键标识特性构造方法
        /// </summary>
        public KeyFieldAttribute()
        {
        }
    }
}
