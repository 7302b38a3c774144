using System;
using NORDEVEL.Core.SdkDLL;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace NORDEVEL.Core.SdkDLL.SDK
{
    #region 访问设备接口
    // 设备和它接层代码
    public interface IDeviceTalk
    {
        #region 设备设置相关接口

        /// <summary>
        /// 设置设备地址
        /// </summary>
        void SettingDeviceAddr(string deviceAddress);

        /// <summary>
        /// 设置连接设备的地址
        /// </summary>
        void SettingConectAddr(string deviceAddress);

        /// <summary>
        /// 连接设备
        /// </summary>
        bool ConnectDevice();

        /// <summary>
        /// 断开连接
        /// </summary>
        bool  CloseDevice();

        /// <summary>
        /// 设置视频类型
        /// </summary>
        /// <param name="videoType">视频类型</param>
        bool SetVideoType(EnumVideoType videoType);

        /// <summary>
        /// 获取视频类型
        /// </summary>
        EnumVideoType GetVideoType();

        /// <summary>
        /// 显示预览画面
        /// </summary>
        /// <param name="bGet">显示</param>
        /// <param name="videoIndex">预览相机</param>
        bool SetDeviceShowVideo(bool bGet, int videoIndex);

        /// <summary>
        /// 连接状态
        /// </summary>
        bool GetConnectStatus();

        /// <summary>
        /// 同步时间
        /// </summary>
        bool SyncDspTime();

        /// <summary>
        /// 触发地感
        /// </summary>
        /// <param name="videoIndex">触发相机</param>
        bool TriggerBarrierSignal(int videoIndex);

        /// <summary>
        /// 抓拍并保存处理
        /// </summary>
        /// <param name="videoIndex">通过哪个镜头抓拍</param>
        /// <param name="fileName">保存到本地的文件名</param>
        bool CaptureSaveImage(int videoIndex, string fileName);


        /// <summary>
        /// 获取抓拍图片文件名
        /// </summary>
        /// <param name="videoIndex">通过哪个镜头抓拍</param>
        string GetImageFile(int videoIndex);

        /// <summary>
        /// Results are split by camera: the _0 events belong to video index 0 and the _1 events to
        /// video index 1.
        /// </summary>
        event DeviceBase.ResultDelegate EventResult_0;
        
        event DeviceBase.ResultDelegate2 EventResult2_0;

        event DeviceBase.ResultDelegate EventResult_1;

        event DeviceBase.ResultDelegate2 EventResult2_1;

        event DeviceBase.ResultInfoDelegate EventResultInfo;

        /// <summary>
        /// The two handles map to video indexes 0 and 1, the same indexes passed to
        /// SetDeviceShowVideo and CaptureSaveImage.
        /// </summary>
        IntPtr VideoHandle0 { set; get; }

        IntPtr VideoHandle1 { set; get; }

        /// <summary>
        /// 视频太上加字
        /// </summary>
        /// <param name="videoTxt"></param>
        /// <param name="VideoTextFontSize"></param>
        void SetVideoText(string videoTxt, int VideoTextFontSize);

        /// <summary>
        /// 开闸的方式
        /// </summary>
        bool SetOpenBarrierWay(int videoIndex, EnumBarrierWay way, IOParameter parameter);

        #endregion
    }

    #endregion


    /// <summary>
    /// 连接类型
    /// </summary>
    public enum HvDeviceStreamType : uint
    {
        /// <summary>
        /// These values overlap CONN_TYPE (0xFFFF0001 to 0xFFFF0003); the enum type, not the
        /// number, decides which meaning applies.
        /// </summary>
        CALLBACK_TYPE_RECORD_PLATE = 0xFFFF0001,			// 车牌记录
        CALLBACK_TYPE_RECORD_BIGIMAGE = 0xFFFF0002,		    // 抓拍大图记录
        CALLBACK_TYPE_RECORD_SMALLIMAGE = 0xFFFF0003,		// 抓拍小图记录
        CALLBACK_TYPE_RECORD_BINARYIMAGE = 0xFFFF0004,		// 抓拍二值图记录
        CALLBACK_TYPE_RECORD_INFOBEGIN = 0xFFFF0005,		// 车辆历程开始记录
        CALLBACK_TYPE_RECORD_INFOEND = 0xFFFF0006,			// 车辆历程结束记录
        CALLBACK_TYPE_STRING = 0xFFFF0007,			        // UNICODE字符串记录
        CALLBACK_TYPE_JPEG_FRAME = 0xFFFF0008,		        // JPEG一帧视频数据
        CALLBACK_TYPE_H264_VIDEO = 0xFFFF0009,		        // H264一帧视频数据
        /// <summary>
        /// 0xFFFF0010 follows 0xFFFF0009 with a gap, so the values look like hex digits rather than
        /// a continuous count; do not fill the gap.
        /// </summary>
        CALLBACK_TYPE_HISTORY_VIDEO = 0xFFFF0010,              // H264一帧视频数据时间戳
    };

    /// <summary>
    /// 设备类型定义
    /// </summary>
    public enum HVDeviceType : uint
    {
        /// <summary>
        /// This enum mirrors DeviceType value for value; keep both in step when a type is added.
        /// </summary>
        DEV_TYPE_UNKNOWN		=0,					// 未知
        DEV_TYPE_HVCAM_200W		=1,					// 200万像素抓拍机
        DEV_TYPE_HVCAM_500W		=2,					// 500万像素抓拍机
        DEV_TYPE_HVSIGLE			=4,					// 单通道版
        DEV_TYPE_HVCAM_SINGLE		=8,					// 相机抓拍模式
        DEV_TYPE_HVCAMERA			=16,				// 嵌入式摄像机平台、简易高清摄像机平台
        DEV_TYPE_HVMERCURY		=32,				// 嵌入式摄像机平台，手持单点激光测距
        DEV_TYPE_ALL				=0xFFFF,			// 过滤器用的值
        /// <summary>
        /// Combining 16 and 32 gives 48, a mask of the two platform types the DLL can reach, not a
        /// separate device type.
        /// </summary>
        DEV_TYPE_HVDLL        =DEV_TYPE_HVCAMERA|DEV_TYPE_HVMERCURY			// DLL可接入的设备类型

    };

    /// <summary>
    /// StreamHD系统和外部调用者的回调函数
    /// </summary>
    /// <param name="pUserData">StreamHD设置的用户数据</param>
    /// <param name="pDeviceInfo">设备信息，改变的字段被设置为YES</param>
    /// <param name="InfoLen">pDeviceInfo字符串的长度，以wchar为单位</param>
    /// <returns>调用是否成功</returns>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public unsafe delegate int HVAPI_CALLBACK_STRING(
        IntPtr pUserData,						// 用户数据
        [MarshalAs(UnmanagedType.LPWStr)]
        String pDeviceInfo,						// 设备信息，改变的字段被设置为YES
        uint InfoLen							// 字符串长度
        );

    /// <summary>
    /// StreamHD系统和外部调用者的回调函数
    /// </summary>
    /// <param name="pUserData">StreamHD设置的用户数据</param>
    /// <param name="dwCarID">车辆序列号</param>
    /// <param name="imageType">图像类型</param>
    /// <param name="wImageWidth">图像宽度，最大值4096</param>
    /// <param name="wImageHigh">图像长度，最大值4096</param>
    /// <param name="pbImage">图像数据</param>
    /// <param name="imageDataLen">数据长度，或者自身格式，按0(JPG)处理</param>
    /// <param name="recordType">数据来源:0-实时数据；1-历史数据（下载的数据）</param>
    /// <param name="dwTimeMs">相应时间戳</param>
    /// <returns>调用是否成功</returns>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public unsafe delegate int HVAPI_CALLBACK_RECORD_BIGIMAGE(
        IntPtr pUserData,						// 用户数据
        uint dwCarID,							// 车辆序列号
        UInt16 imageType,						// 图像类型
        UInt16 wImageWidth,						// 图像宽度，最大值4096
        UInt16 wImageHigh,						// 图像长度，最大值4096
        IntPtr pbImage,                // 图像数据
        uint imageDataLen,						// 数据长度，或者自身格式，按 0(JPG)处理
        uint recordType,						// 数据来源:0-实时数据；1-历史数据（下载的数据）
        ulong dwTimeMs                          // timestamp in milliseconds
        );

    /// <summary>
    /// StreamHD系统和外部调用者的回调函数
    /// </summary>
    /// <param name="pUserData">StreamHD设置的用户数据</param>
    /// <param name="dwCarID">车辆序列号</param>
    /// <param name="wImageWidth">图像宽度，最大值4096</param>
    /// <param name="wImageHigh">图像长度，最大值4096</param>
    /// <param name="pbImage">图像数据</param>
    /// <param name="imageDataLen">数据长度，或者自身格式，按0(JPG)处理</param>
    /// <param name="recordType">数据来源:0-实时数据；1-历史数据（下载的数据）</param>
    /// <param name="dwTimeMs">相应时间戳</param>
    /// <returns>调用是否成功</returns>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public unsafe delegate int HVAPI_CALLBACK_RECORD_SMALLIMAGE(
        IntPtr pUserData,						// 用户数据
        uint dwCarID,							// 车辆序列号
        UInt16 wImageWidth,						// 图像宽度，最大值4096
        UInt16 wImageHigh,						// 图像长度，最大值4096
        IntPtr pbImage,                // 图像数据
        uint imageDataLen,						// 数据长度，或者自身格式，按0(JPG)处理
        uint recordType,						// 数据来源:0-实时数据；1-历史数据（下载的数据）
        ulong dwTimeMs                          // timestamp in milliseconds
        );

    /// <summary>
    /// StreamHD系统和外部调用者的回调函数
    /// </summary>
    /// <param name="pUserData">StreamHD设置的用户数据</param>
    /// <param name="dwCarID">车辆序列号</param>
    /// <param name="pcPlateNo">车牌号(窄字符串)</param>
    /// <param name="appendInfoXml">附加识别信息:Xml格式</param>
    /// <param name="recordType">数据来源:0-实时数据；1-历史数据（下载的数据）</param>
    /// <param name="dwTimeMs">相应时间戳</param>
    /// <returns>调用是否成功</returns>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public unsafe delegate int HVAPI_CALLBACK_RECORD_PLATE(
        IntPtr pUserData,						// 用户数据
        uint dwCarID,							// 车辆序列号
        [MarshalAs(UnmanagedType.LPStr)]
        String pcPlateNo,						// 车牌字符串
        [MarshalAs(UnmanagedType.LPStr)]
        String appendInfoXml,					// 附加识别信息:XML格式
        uint recordType,						// 数据来源:0-实时数据；1-历史数据（下载的数据）
        ulong dwTimeMs                          // timestamp in milliseconds
        );

    /// <summary>
    /// StreamHD系统和外部调用者的回调函数
    /// </summary>
    /// <param name="pUserData">StreamHD设置的用户数据</param>
    /// <param name="dwCarID">车辆序列号</param>
    /// <returns>调用是否成功</returns>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public unsafe delegate int HVAPI_CALLBACK_RECORD_INFOBEGIN(
        IntPtr pUserData,						// 用户数据
        uint dwCarID							// 车辆序列号
        );

    /// <summary>
    /// StreamHD系统和外部调用者的回调函数
    /// </summary>
    /// <param name="pUserData">StreamHD设置的用户数据</param>
    /// <param name="dwCarID">车辆序列号</param>
    /// <returns>调用是否成功</returns>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public unsafe delegate int HVAPI_CALLBACK_RECORD_INFOEND(
        IntPtr pUserData,						// 用户数据
        uint dwCarID							// 车辆序列号
        );


    /// <summary>
    /// StreamHD系统和外部调用者的回调函数
    /// </summary>
    /// <param name="pUserData">StreamHD设置的用户数据</param>
    /// <param name="pbImage">视频数据</param>
    /// <param name="imageDataLen">长度</param>
    /// <param name="imageType">类型（JPEG）</param>
    /// <param name="imageExtInfo">附加信息XML格式</param>
    /// <returns>调用是否成功</returns>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public unsafe delegate int HVAPI_CALLBACK_JPEG(
        IntPtr pUserData,						// 用户数据
        IntPtr pbImage,							// 视频数据
        uint imageDataLen,						// 长度
        uint imageType,							// 类型（JPEG）
        [MarshalAs(UnmanagedType.LPStr)]
        String imageExtInfo						// 附加信息XML格式
        );

    /// <summary>
    /// StreamHD系统和外部调用者的回调函数
    /// </summary>
    /// <param name="pUserData">StreamHD设置的用户数据</param>
    /// <param name="pbVideoData">视频数据</param>
    /// <param name="videoDataLen">长度</param>
    /// <param name="videoType">类型（H264）</param>
    /// <param name="videoExtInfo">附加信息XML格式</param>
    /// <returns>调用是否成功</returns>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public unsafe delegate int HVAPI_CALLBACK_H264(
        IntPtr pUserData,						// 用户数据
        IntPtr pbVideoData,						// 视频数据
        uint videoDataLen,						// 长度
        uint videoType,							// 类型（H264）
        [MarshalAs(UnmanagedType.LPStr)]
        String videoExtInfo						// 附加信息XML格式
        );


    /// <summary>
    /// 供SDK内部引用的全局变量
    /// </summary>
    static class HVConstants
    {
        /// <summary>
        /// Five big-image slots; HvResult sizes its parallel arrays from this value.
        /// </summary>
        public const uint BIG_IMGE_COUNT = 5;            //最大存储大图的个数
        /// <summary>
        /// 307200 is 640 × 480, one byte per pixel, which is the reserved capacity for a small
        /// image.
        /// </summary>
        public const uint IMAGE_SMALL_LEN = 307200;	    //小图最大长度，保留640x480的空间
        /// <summary>
        /// 1048576 bytes is 1 MiB, which is less than 1280 × 960 = 1228800, so the space reserved
        /// for a big image is smaller than one byte per pixel.
        /// </summary>
        public const uint IMAGE_BIG_LEN = 1048576;		//大图最大长度，保留1280x960的空间
    }

}
