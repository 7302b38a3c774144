namespace Model
{
    /// <summary>
    /// 设备种类
    /// </summary>
    public enum DeviceEnum
    {
    }
}
