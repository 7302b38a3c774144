namespace NORDEVEL.Core.SdkDLL.SDK
{
    /// <summary>
    /// 设备类型
    /// </summary>
    public enum EnumDevictType
    { 
        /// <summary>
        /// DeviceFactory maps OldDevice to DeviceTalk and NewDevice to CameraTalk.
        /// </summary>
        OldDevice,          //旧设备
        NewDevice   //新设备
    }

}
