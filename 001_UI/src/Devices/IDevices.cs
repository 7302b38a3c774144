namespace UI.Devices
{
    /// <summary>
    /// 设备接口
    /// </summary>
    public interface IDevices
    {
        /// <summary>
        /// Implementers expose their device kind here; the setter lets callers assign it after
        /// construction.
        /// </summary>
        Model.DeviceEnum GetDeviceEnums { get; set; }
        /// <summary>
        /// 发送
        /// </summary>
        void Send<TModel>(TModel model);

        /// <summary>
        /// 发送并等待返回
        /// </summary>
        object SendWaitBack<Tmodel>(Tmodel tmodel);
        /// <summary>
        /// 读取设备类型
        /// </summary>
        object ReadDeviceType(ref DeviceReadResultEnum result);
    }
    /// <summary>
    /// ReadDeviceType reports its outcome through this ref value; NotSupport separates unsupported
    /// devices from failed reads.
    /// </summary>
    public enum DeviceReadResultEnum
    {
        /// <summary>
        /// 读取成功
        /// </summary>
        Success,
        /// <summary>
        /// 读取失败
        /// </summary>
        Fail,
        /// <summary>
        /// 设备不支持
        /// </summary>
        NotSupport,

    }
}
