using System;
using System.Runtime.InteropServices;
using NORDEVEL.Core.SdkDLL.SDK;

namespace NORDEVEL.Core.SdkDLL 
{
    /// <summary>
    /// 输出流类型定义
    /// </summary>
    public enum StreamType : ushort
    {
        /// <summary>
        /// Stream codes start at 0x8002 and are matched against values the native SDK sends, so
        /// each number must stay exactly as it is.
        /// </summary>
        _TYPE_PLATE_STR = 0x8002,				      // 车牌号。按 NULL值结尾的字符串传回
        _TYPE_BIG_IMAGE = 0x8003,				      // 大图回调
        _TYPE_SMALL_IMAGE = 0x8004,				      // 小图回调
        _TYPE_FULL_CMP_IMAGE = 0x8005,				  // 全景压缩图像
        _TYPE_BINARY_IMAGE = 0x8006,				  // 二值图回调
        _TYPE_CARINFO_BEGIN = 0x8008,				  // 车辆通过开始标记
        _TYPE_CARINFO_END = 0x8009,				      // 车辆通过结束标记
        _TYPE_TRIGGERINFO = 0x8010,				      // 触发信号
        /// <summary>
        /// Codes above 0x8100 form a second group of stream types; 0x8105 to 0x810F keep gaps that
        /// must not be filled with new members.
        /// </summary>
        _TYPE_PERF_STR = 0x8105,				      // 性能统计字符串
        _TYPE_CUSTOMEDETECT_BIN = 0x810D,			  // 自定义检测结果
        _TYPE_AVI_BLOCK = 0x810E,					  // AVI流
        /// <summary>
        /// History video is the only video stream here that carries a millisecond timestamp,
        /// matching VIDEO_HISTORY_CALLBACK.
        /// </summary>
        _TYPE_VIDEO_HISTORY = 0x810F                // 历史视频
    }


    /// <summary>
    /// Returns code
    /// </summary>
    public enum ReturnResult : uint
    {
        /// <summary>
        /// Success is zero; every other member has the high bit set, so a signed test for a
        /// negative value separates failure from success.
        /// </summary>
        S_OK = 0x00000000,
        E_FAIL = 0x80000008,
        E_HANDLE = 0x80000006,
        /// <summary>
        /// S_FALSE has the high bit set here too, so a caller that treats any non-zero code as
        /// failure will count it as one.
        /// </summary>
        S_FALSE = 0x80000001,
        E_POINTER = 0x80000005
    };



    // 大图回调
    // 
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public unsafe delegate int BIG_IMAGE_CALLBACK(
        IntPtr pFirstParameter,		// 参数 1
        uint dwCarID,				// 车辆ID
        UInt16 wImageWidth,			// 图像宽
        UInt16 wImageHigh,			// 图像高
        byte bType,					// 大图类型
        UInt16 iSize,				// 压缩文件大小
        IntPtr pbImage,				// 图像数据
        UInt16 wImageID,			// 图像ID
        UInt16 wHighImgFlag,		// 大图有效标记 ==0原始图没有高清图 ==1原始图有高清图替换
        UInt16 wPlateWidth,			// 提供车牌坐标信息 lpar low
        UInt16 wPlateHigh,			// lpar high
        ulong dwTimeMs				// timestamp in milliseconds
        );

    // 二值图回调
    // 
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public unsafe delegate int BINARY_IMAGE_CALLBACK(
        IntPtr pFirstParameter,		// 参数 1
        uint dwCarID,			    // 车辆ID
        UInt16 wImageWidth,			// 图像宽
        UInt16 wImageHigh,			// 图像高
        byte bType,				    // 图像格式
        UInt16 wSize,			    // 图像大小
        IntPtr pbImage,				// 图像数据
        ulong dwTimeMs				// timestamp in milliseconds
        );


    // 车辆通过开始回调
    // 
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public unsafe delegate int CARINFO_BEGIN_CALLBACK(
        IntPtr pFirstParameter,		 // 参数 1
        uint dwCarID				 // 车辆ID
        );

    // 车辆通过结束回调
    // 
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public unsafe delegate int CARINFO_END_CALLBACK(
        IntPtr pFirstParameter,		// 参数 1
        uint dwCarID				// 车辆ID
        );

    // 车牌回调
    // 
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public unsafe delegate int PLATE_NO_CALLBACK(
        IntPtr pFirstParameter,		    // 参数 1
        uint dwCarID,				    // 车辆ID
        String pcPlateNo,				// 车牌字符串
        ulong dwTimeMs				    // timestamp in milliseconds
    );


    // 小图回调
    // 
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public unsafe delegate int SMALL_IMAGE_CALLBACK(
        IntPtr pFirstParameter,		// 参数 1
        uint dwCarID,				// 车辆ID
        UInt16 wImageWidth,			// 图像宽
        UInt16 wImageHigh,			// 图像高
        byte bType,				    // 图像格式
        UInt16 wSize,				// 图像大小
        IntPtr pbImage,				// 图像数据
        ulong dwTimeMs				// timestamp in milliseconds
        );

    // 通道状态回调
    // 
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public unsafe delegate int STATUS_CALLBACK(
        IntPtr pFirstParameter,
        String pStrStatus
        );

    // 视频数据回调
    // wVideoID 视频ID
    // dwSize 数据长度
    // pbImage 视频数据
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public unsafe delegate int VIDEO_CALLBACK(
        IntPtr pFirstParameter,
        UInt16 wVideoID,
        uint dwSize,
        IntPtr pbImage
        );

    // 视频数据回调（带时间戳）
    // wVideoID 视频ID
    // dwSize 数据长度
    // pbImage 视频数据
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public unsafe delegate int VIDEO_HISTORY_CALLBACK(
        IntPtr pFirstParameter,
        UInt16 wVideoID,
        uint dwSize,
        IntPtr pbImage,
        ulong dwTimeMs              // 时间戳
        );
}
