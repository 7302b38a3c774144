namespace SYBEVAN
{
    /// <summary>
    /// 通讯帧头（3字节，0x02 起始）：门禁网络控制器（DoorSedBll）、串口设备、电梯控制器、门禁串口。
    /// 车道控制器不用这些帧头，它的帧格式在 SedBll
    /// </summary>
    public class BytesHeader
    {
        /// <summary>
        /// HeadBytes and SerHeadBytes hold equal bytes but are separate arrays, so editing one
        /// leaves the other unchanged.
        /// </summary>
        public static byte[] HeadBytes = { 0x02, 0x52, 0x42 };
        public static byte[] SerHeadBytes = { 0x02, 0x52, 0x42 };
        public static byte[] dtHeadBytes = { 0x02, 0x44, 0x54 };
        public static byte[] DoorSerHeadBytes = { 0x02, 0x4D, 0x4A };
    }
}
