namespace SYBEVAN
{
    /// <summary>
    /// 通讯帧头（3字节，0x02 起始）：网络控制器、串口设备、电梯控制器、门禁串口
    /// </summary>
    public class BytesHeader
    {
        public static byte[] HeadBytes = { 0x02, 0x52, 0x42 };
        public static byte[] SerHeadBytes = { 0x02, 0x52, 0x42 };
        public static byte[] dtHeadBytes = { 0x02, 0x44, 0x54 };
        public static byte[] DoorSerHeadBytes = { 0x02, 0x4D, 0x4A };
    }
}
