/*
 * Enumerations shared by the SDK describe a device's channel status, connection kind, capture or
 * video mode, device model, barrier-opening method, a two-value result code, video encoding,
 * record kind and which snapshot an image is. Several enumerations put a 0xFFFF high half in front
 * of their own block of low values, so their members never share a number. Connection status uses
 * 0xFFFF04xx, connection type uses 0xFFFF00xx and record type uses 0xFFFF03xx.
 */
using System.Windows.Forms;

namespace NORDEVEL.Core.SdkDLL.SDK
{
    /// <summary>
    /// 通道实时状态
    /// </summary>
    public enum CONN_STATUS : uint
    {
        CONN_STATUS_UNKNOWN = 0xFFFF0400,				// 未知状态
        CONN_STATUS_NORMAL = 0xFFFF0401,                // 在线的正常状态
        CONN_STATUS_DISCONN = 0xFFFF0402,               // 连接断开
        CONN_STATUS_RECONN = 0xFFFF0403,                // 重连中
        CONN_STATUS_RECVDONE = 0xFFFF0404               // 离线的正常状态，频繁连接时识别的线程提前退出
    };

    // 连接类型
    public enum CONN_TYPE : uint
    {
        CONN_TYPE_UNKNOWN = 0xFFFF0000,				// 未知
        CONN_TYPE_IMAGE = 0xFFFF0001,                // 图像请求
        CONN_TYPE_VIDEO = 0xFFFF0002,                // 视频请求
        CONN_TYPE_RECORD = 0xFFFF0003              // 记录请求
    };

    public enum DeviceMode
    {
        /// <summary>
        /// Without explicit values these members take 0 and 1 in declaration order, so reordering
        /// them changes their stored numbers.
        /// </summary>
        DEV_MODE_CAPTURE,
        DEV_MODE_VIDEO
    }

    /// <summary>
    /// 设备类型
    /// </summary>
    public enum DeviceType : uint
    {
        /// <summary>
        /// Each known model after UNKNOWN is a single bit (1, 2, 4, 8, 16, 32), so several models
        /// can be combined with bitwise OR.
        /// </summary>
        DEV_TYPE_UNKNOWN = 0,					// 未知
        DEV_TYPE_HVCAM_200W = 1,					// 200万像素抓拍机
        DEV_TYPE_HVCAM_500W = 2,					// 500万像素抓拍机
        DEV_TYPE_HVSIGLE = 4,					// 单通道版
        DEV_TYPE_HVCAM_SINGLE = 8,					// 相机抓拍模式
        DEV_TYPE_HVCAMERA = 16,				// 嵌入式摄像机平台、简易高清摄像机平台
        DEV_TYPE_HVMERCURY = 32,				// 嵌入式摄像机平台，手持单点激光测距
        /// <summary>
        /// 0xFFFF sets every bit the models above use, so it matches any of them when used as a
        /// filter mask.
        /// </summary>
        DEV_TYPE_ALL = 0xFFFF			// 过滤器用的值
    }

    public enum EnumBarrierWay
    {
        DeviceCtrl  ,   
        ICPDAS 
    }


    public enum HRESULT
    {
        S_OK = 0,
        E_FAIL = 1
    }

    /// <summary>
    /// 视频类型
    /// </summary>
    public enum EnumVideoType
    { 
        JPEG,     
        H264     
    }

    /// <summary>
    /// 记录类型
    /// </summary>
    public enum RECORDTYPE : uint
    {
        RECORD_TYPE_UNKNOWN = 0xFFFF0300,			       // 未定义
        RECORD_TYPE_NORMAL = 0xFFFF0301,                   // 正常过车记录
        RECORD_TYPE_HISTORY = 0xFFFF0302,                  // 补传的记录
        RECORD_TYPE_STRING = 0xFFFF0303,                   // 记录信息与车相分离，以字符串方式回调
        RECORD_TYPE_INLEFT = 0xFFFF0304		               // 在左线圈出现的车辆记录
    };

    /// <summary>
    /// 图像类型
    /// </summary>
    public enum RECORD_IMAGE_TYPE
    {
        /// <summary>
        /// Numbering starts at 1 rather than 0, so a default-initialised value of this type matches
        /// no member.
        /// </summary>
        RECORD_IMAGE_BEST_SNAPSHOT = 1,			       // 最佳抓拍
        RECORD_IMAGE_LAST_SNAPSHOT = 2,			       // 最后抓拍
        RECORD_IMAGE_BEGIN_CAPTURE = 3,			       // 起始拍摄
        RECORD_IMAGE_BEST_CAPTURE = 4,				   // 最佳拍摄
        RECORD_IMAGE_LAST_CAPTURE = 5					// 最后拍摄
    };
}
