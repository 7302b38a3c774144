/*
 * Wraps one networked plate-recognition camera behind the DeviceBase interface. Connecting opens
 * an SDK handle, reads the device type and work mode, and registers native callbacks whose
 * user-data pointer is this object's IUnknown. Static callback entry points turn that pointer back
 * into the instance. The instance gathers plate text, big images and a small image into one
 * HvResult per car ID and raises EventResultInfo when the record ends. A soft-trigger capture runs
 * on a worker thread and sets SoftTrigerResult_0, so the callbacks divert the next big image into
 * softResultTemp, which is then saved. hvLock serializes access to the handle and to carResult
 * across SDK callback threads and callers.
 */
using System;
using System.Runtime.InteropServices;
using System.IO;
using System.Windows.Forms;

using System.Text;
using System.Threading;
using System.Collections.Generic;
using System.Drawing.Imaging;
using NORDEVEL.Core.SdkDLL;

namespace NORDEVEL.Core.SdkDLL.SDK
{
    /// <summary>
    /// Implements the DeviceBase
    /// </summary>
    public class CameraTalk : DeviceBase, IDeviceTalk
    {
        #region 内部变量

        private int VideoTextFontSize = 0;
        private string VideoszText = "";
        #endregion

        #region 变量

        /// <summary>
        /// 下载黑白名单线程对象
        /// </summary>
        private Thread thrdDownLoadWhiteBlackNameList;

        /// <summary>
        /// 关闭离线结果线程
        /// </summary>
        private Thread thrdCloseOfflineResultDelegate;

        /// <summary>
        /// 是否下载黑白名单标记
        /// </summary>
        private bool DownLoadwhileFlag = true;
        /// <summary>
        /// 是否关闭接收离线结果
        /// </summary>
        private bool CloseOfflineResultFlag = true;
        /// <summary>
        /// 推送离线信息计数
        /// </summary>
        private int OfflineDogCount = 0;
        /// <summary>
        /// 抓拍图片是否已保存
        /// </summary>
        private volatile bool softSaveOk = false;
        #endregion

        #region 定义事件

        /// <summary>
        /// Defines the EventResult_0
        /// </summary>
        public event DeviceBase.ResultDelegate EventResult_0;

        /// <summary>
        /// Defines the EventResult_1
        /// </summary>
        public event DeviceBase.ResultDelegate EventResult_1;

        /// <summary>
        /// Defines the EventResult2_0
        /// </summary>
        public event DeviceBase.ResultDelegate2 EventResult2_0;

        /// <summary>
        /// Defines the EventResult2_1
        /// </summary>
        public event DeviceBase.ResultDelegate2 EventResult2_1;

        /// <summary>
        /// Defines the EventResultInfo
        /// </summary>
        public event DeviceBase.ResultInfoDelegate EventResultInfo;
        #endregion

        #region 私有变量

        /// <summary>
        /// Defines the deviceHv
        /// </summary>
        private IntPtr deviceHv = IntPtr.Zero;

        /// <summary>
        /// Defines the deviceHvOffline
        /// </summary>
        private IntPtr deviceHvOffline = IntPtr.Zero;

        /// <summary>
        /// Defines the hvLock
        /// </summary>
        private Object hvLock = new Object();

        /// <summary>
        /// Defines the ShowVideoObj_0
        /// </summary>
        public IntPtr ShowVideoObj_0 = IntPtr.Zero;

        /// <summary>
        /// Defines the deviceType
        /// </summary>
        private DeviceType deviceType = DeviceType.DEV_TYPE_UNKNOWN;

        /// <summary>
        /// Defines the deviceMode
        /// </summary>
        private DeviceMode deviceMode = DeviceMode.DEV_MODE_CAPTURE;


        #region 委托变量

        /// <summary>
        /// Defines the recordBeginDelegate
        /// </summary>
        private HVAPI_CALLBACK_RECORD_INFOBEGIN recordBeginDelegate = null;

        /// <summary>
        /// Defines the recordEndDelegate
        /// </summary>
        private HVAPI_CALLBACK_RECORD_INFOEND recordEndDelegate = null;

        /// <summary>
        /// Defines the recordPlateDelegate
        /// </summary>
        private HVAPI_CALLBACK_RECORD_PLATE recordPlateDelegate = null;

        /// <summary>
        /// Defines the recordSmallImageDelegate
        /// </summary>
        private HVAPI_CALLBACK_RECORD_SMALLIMAGE recordSmallImageDelegate = null;

        /// <summary>
        /// Defines the recordBigImageDelegate
        /// </summary>
        private HVAPI_CALLBACK_RECORD_BIGIMAGE recordBigImageDelegate = null;

        /// <summary>
        /// Defines the deviceInfoDelegate
        /// </summary>
        private HVAPI_CALLBACK_STRING deviceInfoDelegate = null;

        /// <summary>
        /// Defines the videoH264Delegate
        /// </summary>
        private HVAPI_CALLBACK_H264 videoH264Delegate = null;

        /// <summary>
        /// Defines the videoJpegDelegate
        /// </summary>
        private HVAPI_CALLBACK_JPEG videoJpegDelegate = null;


        #endregion
        #region 现场抓拍结果对象
        /// <summary>
        /// Defines the carResult
        /// </summary>
        private HvResult carResult = new HvResult();

        /// <summary>
        /// Defines the softResultTemp
        /// </summary>
        private SoftResult softResultTemp = new SoftResult();
        #endregion

        /// <summary>
        /// 是否打开视频
        /// </summary>
        private bool enableShowVideo = false;
        #endregion

        #region 成员方法
        /// <summary>
        /// Defines the ShowH264VideoDelegate
        /// </summary>
        /// <param name="windowHandle">The windowHandle<see cref="IntPtr"/></param>
        /// <param name="imageData">The imageData<see cref="byte[]"/></param>
        /// <param name="iWidth">The iWidth<see cref="int"/></param>
        /// <param name="iHeigth">The iHeigth<see cref="int"/></param>
        /// <param name="iFrameLen">The iFrameLen<see cref="int"/></param>
        public delegate void ShowH264VideoDelegate(IntPtr windowHandle, byte[] imageData, int iWidth, int iHeigth, int iFrameLen);

        /// <summary>
        /// Initializes a new instance of the <see cref="CameraTalk"/> class.
        /// </summary>
        public CameraTalk() : base()
        {
        }


        /// <summary>
        /// Initializes a new instance of the <see cref="CameraTalk"/> class.
        /// </summary>
        /// <param name="deviceAddress">The deviceAddress<see cref="string"/></param>
        public CameraTalk(string deviceAddress) : base(deviceAddress)
        {
        }

        /// <summary>
        /// 设置视频文本信息
        /// </summary>
        /// <param name="videoTxt"></param>
        /// <param name="videotextfontSize"></param>
        public void SetVideoText(string videoTxt,int videotextfontSize)
        {
            VideoszText = videoTxt;
            VideoTextFontSize = videotextfontSize;
        }
        /// <summary>
        /// 初始化委托变量
        /// </summary>
        private void InitializeDelegateVar()
        {
            // Each delegate is created only once and kept in a field. Because the field holds the
            // reference, the function pointers that SetResultDelegate takes with
            // Marshal.GetFunctionPointerForDelegate stay backed by a live delegate for as long as
            // this CameraTalk exists. A repeated ConnectDevice reuses the same instances.
            if (recordBeginDelegate == null)
            {
                recordBeginDelegate = CALLBACK_RECORD_INFOBEGIN;
                GC.KeepAlive(recordBeginDelegate);
            }
            if (recordEndDelegate == null)
            {
                recordEndDelegate = CALLBACK_RECORD_INFOEND;
                GC.KeepAlive(recordEndDelegate);
            }
            if (recordSmallImageDelegate == null)
            {
                recordSmallImageDelegate = CALLBACK_RECORD_SMALLIMAGE;
                GC.KeepAlive(recordSmallImageDelegate);
            }
            if (recordBigImageDelegate == null)
            {
                recordBigImageDelegate = CALLBACK_RECORD_BIGIMAGE;
                GC.KeepAlive(recordBigImageDelegate);
            }
            if (recordPlateDelegate == null)
            {
                recordPlateDelegate = CALLBACK_RECORD_PLATE;
                GC.KeepAlive(recordPlateDelegate);
            }
            if (deviceInfoDelegate == null)
            {
                deviceInfoDelegate = CALLBACK_STRING;
                GC.KeepAlive(deviceInfoDelegate);
            }
        }

        /// <summary>
        /// 抓拍结果回调
        /// </summary>
        /// <param name="isGetResult">true 获取注册回调 | false 取消回调</param>
        /// <returns>true 获取成功 | false 失败</returns>
        private bool SetResultDelegate(bool isGetResult)
        {
            IntPtr pUserData;
            // Unregistering clears only the callback type the plate delegate is registered under
            // (0xffff0001), passing a zero function pointer and zero user data. With no open
            // handle there is nothing to clear, and the call counts as success.
            if (!isGetResult)
            {
                lock (hvLock)
                {
                    if (deviceHv == IntPtr.Zero)
                    {
                        return true;
                    }
                    if (HvDeviceSdk.HVAPI_SetCallBackEx(deviceHv, IntPtr.Zero, IntPtr.Zero, 0, 0xffff0001, null) != HRESULT.S_OK)
                    {
                        return false;
                    }
                }
                return true;
            }

            // The delegates must exist before their function pointers are taken below.
            this.InitializeDelegateVar();


            // The IUnknown pointer of this object is the user data handed to every callback. The
            // static CALLBACK_* methods pass it to Marshal.GetObjectForIUnknown to reach this
            // instance again.
            pUserData = Marshal.GetIUnknownForObject(this);
            lock (hvLock)
            {
                //注册结果
                if (HvDeviceSdk.HVAPI_SetCallBackEx(deviceHv, Marshal.GetFunctionPointerForDelegate(recordBeginDelegate), pUserData, 0, 0xffff0005, null) != HRESULT.S_OK)
                {
                    // Returning here leaves any earlier registrations in place. ConnectDevice
                    // reacts to false by closing the device, which drops the handle.
                    return false;
                }
                if (HvDeviceSdk.HVAPI_SetCallBackEx(deviceHv, Marshal.GetFunctionPointerForDelegate(recordEndDelegate), pUserData, 0, 0xffff0006, null) != HRESULT.S_OK)
                {
                    return false;
                }
                //注册大图回调
                if (HvDeviceSdk.HVAPI_SetCallBackEx(deviceHv, Marshal.GetFunctionPointerForDelegate(recordBigImageDelegate), pUserData, 0, 0xffff0002, null) != HRESULT.S_OK)
                {
                    return false;
                }
                //注册结果回调
                if (HvDeviceSdk.HVAPI_SetCallBackEx(deviceHv, Marshal.GetFunctionPointerForDelegate(recordPlateDelegate), pUserData, 0, 0xffff0001, null) != HRESULT.S_OK)
                {
                    return false;
                }
            }
            return true;
        }

        #region 离线结果回调
        /// <summary>
        /// 关闭离线结果回调
        /// </summary>
        /// <returns>true 获取成功 | false 失败</returns>
        private bool CloseOfflineResultDelegate()
        {
            // Clears the 0xffff0001 callback on the separate offline handle with a zero pointer.
            // Any non-S_OK result is reported as false.
            if (HvDeviceSdk.HVAPI_SetCallBackEx(deviceHvOffline, IntPtr.Zero, IntPtr.Zero, 0, 0xffff0001, null) != HRESULT.S_OK)
            {
                return false;
            }
            return true;
        }
        #endregion

        #region 通讯方法
        /// <summary>
        /// 连接
        /// </summary>
        /// <returns>true 连接成功 | false 失败</returns>
        public override bool ConnectDevice()
        {
            // Closing first releases any handle from an earlier connection, so reconnecting the
            // same instance starts from a clean state.
            this.CloseDevice();

            bool isOpen = false;

            lock (hvLock)
            {
                deviceHv = HvDeviceSdk.HVAPI_OpenEx(this.GetConnectAddr(), null);
                if (deviceHv != IntPtr.Zero)
                {
                    // Two commands separated by ';' are sent in one call. The combined reply is
                    // then queried once per command with HVAPIUTILS_GetExeCmdRetInfoEx.
                    string strCmd = "GetDevType;GetWorkModeIndex,WorkModeIndex[0]";
                    int nBufferSize = 1024 * 10;
                    StringBuilder sbReturn = new StringBuilder(nBufferSize, nBufferSize);
                    int nReturnSize = 0;
                    if (HvDeviceSdk.HVAPI_ExecCmdEx(deviceHv, strCmd, sbReturn, nBufferSize, ref nReturnSize) == HRESULT.S_OK)
                    {
                        nBufferSize = 1024;
                        StringBuilder sbRetCmpnt = new StringBuilder(nBufferSize, nBufferSize);
                        // The DevType field of the GetDevType part is mapped to DeviceType. Any
                        // string other than the four known names gives DEV_TYPE_UNKNOWN, which
                        // later makes TriggerBarrierSignal refuse a device-controlled trigger.
                        HvDeviceSdk.HVAPIUTILS_GetExeCmdRetInfoEx(true, sbReturn.ToString(), "GetDevType", "DevType", sbRetCmpnt);
                        if (sbRetCmpnt.ToString() == "Mercury_300W")
                        {
                            this.deviceType = DeviceType.DEV_TYPE_HVMERCURY;
                        }
                        else if (sbRetCmpnt.ToString() == "DM6467_200W_LITE")
                        {
                            this.deviceType = DeviceType.DEV_TYPE_HVCAM_SINGLE;
                        }
                        else if (sbRetCmpnt.ToString() == "PCC200")
                        {
                            this.deviceType = DeviceType.DEV_TYPE_HVCAM_200W;
                        }
                        else if (sbRetCmpnt.ToString() == "DM6467_S")
                        {
                            this.deviceType = DeviceType.DEV_TYPE_HVSIGLE;
                        }
                        else
                        {
                            this.deviceType = DeviceType.DEV_TYPE_UNKNOWN;
                        }

                        // The work mode name decides deviceMode. Only the exact name 抓拍识别 yields
                        // capture mode; any other value yields video mode. WaitResult combines
                        // this with the device type to choose its trigger command.
                        HvDeviceSdk.HVAPIUTILS_GetExeCmdRetInfoEx(true, sbReturn.ToString(), "GetWorkModeIndex", "WorkModeName", sbRetCmpnt);
                        if (sbRetCmpnt.ToString() == "抓拍识别")
                            this.deviceMode = DeviceMode.DEV_MODE_CAPTURE;
                        else
                            this.deviceMode = DeviceMode.DEV_MODE_VIDEO;
                    }
                    // The handle counts as open even when the query fails; type and mode then keep
                    // the values they had before.
                    isOpen = true;
                }
            }
            // Callbacks are registered after the lock is released, because SetResultDelegate takes
            // hvLock itself. If registration fails, the connection is torn down and reported as
            // failed.
            if (!this.SetResultDelegate(true))
            {
                this.CloseDevice();
                isOpen = false;
            }

            // Any JPEG display object left from an earlier session is released. SetDeviceShowVideo
            // creates a fresh one when video is switched on again.
            if (ShowVideoObj_0 != IntPtr.Zero)
            {
                ShowVideoLib.CloseShowVideoObject(ShowVideoObj_0);
                ShowVideoObj_0 = IntPtr.Zero;
            }
            return isOpen;
        }


        /// <summary>
        /// 关闭设备
        /// </summary>
        /// <returns>true 关闭成功 | false 失败</returns>
        /// 
        public override bool CloseDevice()
        {
            // Each HVAPI_CloseEx call is retried once on failure. The handle field is cleared
            // whether or not the retry succeeds, and the method returns true on every path.
            try
            {

                lock (hvLock)
                {
                    if (deviceHv != IntPtr.Zero)
                    {
                        if (HvDeviceSdk.HVAPI_CloseEx(deviceHv) != HRESULT.S_OK)
                            HvDeviceSdk.HVAPI_CloseEx(deviceHv);
                        deviceHv = IntPtr.Zero;
                    }
                }

                // A failed attempt to clear the offline callback is retried once; the second
                // result is not checked.
                if (this.CloseOfflineResultDelegate() != true)
                {
                    this.CloseOfflineResultDelegate();
                }
            }
            catch (Exception ex)
            {
                // If anything above throws, the main handle is closed again under the lock and
                // cleared, so later calls see no connection.
                lock (hvLock)
                {
                    if (HvDeviceSdk.HVAPI_CloseEx(deviceHv) != HRESULT.S_OK)
                        HvDeviceSdk.HVAPI_CloseEx(deviceHv);  //重试一次
                    deviceHv = IntPtr.Zero;
                }
            }

            // Runs on every path. After a normal close deviceHv is already zero, so this block
            // only acts if the earlier steps left it set. The offline handle is cleared only when
            // its close returns S_OK.
            lock (hvLock)
            {
                if (deviceHv != IntPtr.Zero)
                {
                    if (HvDeviceSdk.HVAPI_CloseEx(deviceHv) != HRESULT.S_OK)
                        HvDeviceSdk.HVAPI_CloseEx(deviceHv);
                    deviceHv = IntPtr.Zero;
                }
                if (deviceHvOffline != IntPtr.Zero)
                {
                    if (HvDeviceSdk.HVAPI_CloseEx(deviceHvOffline) == HRESULT.S_OK)
                    {
                        deviceHvOffline = IntPtr.Zero;
                    }
                }
            }

            // H264 frames are drawn straight into VideoHandle0 by DSShowVideo, so that display is
            // released here. JPEG display uses ShowVideoObj_0, which is closed next.
            if (this.VideoType == EnumVideoType.H264)
            {
                if (this.VideoHandle0 != IntPtr.Zero)
                {
                    ShowVideoLib.DSShowReleaseVideo(this.VideoHandle0);
                }
            }
            if (ShowVideoObj_0 != IntPtr.Zero)
            {
                ShowVideoLib.CloseShowVideoObject(ShowVideoObj_0);
                ShowVideoObj_0 = IntPtr.Zero;
            }
            return true;
        }
        #endregion

        #region 回调
        /// <summary>
        /// 静态实例抓拍结果开始回调
        /// </summary>
        /// <param name="pUserData">用户自定义变量</param>
        /// <param name="dwCarID">抓拍ID不为0的时候，进行图片和车牌相互绑定；抓拍ID=0的时候，进行独立图片和车牌处理</param>
        /// <returns>int 0 成功 | -1 失败</returns>
        public static int CALLBACK_RECORD_INFOBEGIN(IntPtr pUserData, uint dwCarID)
        {
            CameraTalk hvConnectPCC;
            // Each static callback recovers the instance from the IUnknown pointer registered in
            // SetResultDelegate or SetDeviceShowVideo. It forwards to the matching instance
            // method, whose return value goes back to the SDK.
            hvConnectPCC = (CameraTalk)(Marshal.GetObjectForIUnknown(pUserData));
            return hvConnectPCC.RecordInfoBegin(dwCarID);
        }
        /// <summary>
        /// 静态实例抓拍结果结束回调
        /// </summary>
        /// <param name="pUserData">用户自定义变量</param>
        /// <param name="dwCarID">抓拍ID不为0的时候，进行图片和车牌相互绑定；抓拍ID=0的时候，进行独立图片和车牌处理</param>
        /// <returns>int 0 成功 | -1 失败</returns>
        public static int CALLBACK_RECORD_INFOEND(IntPtr pUserData, uint dwCarID)
        {
            CameraTalk hvConnectPCC;
            hvConnectPCC = (CameraTalk)(Marshal.GetObjectForIUnknown(pUserData));
            return hvConnectPCC.RecordInfoEnd(dwCarID);
        }

        /// <summary>
        /// 静态实例车牌结果回调
        /// </summary>
        /// <param name="pUserData">用户自定义变量</param>
        /// <param name="dwCarID">抓拍ID不为0的时候，进行图片和车牌相互绑定；抓拍ID=0的时候，进行独立图片和车牌处理</param>
        /// <param name="pcPlateNo">车牌号字符串</param>
        /// <param name="appendInfoXml">Xml格式的识别附加信息 / 判断结果附加信息
        /// 附加信息类型枚举： 暂时无
        /// 判断结果附加信息类型：（处理命令SetRecongVoteCallback）
        /// ContAppendInfoC ：所有摄像机的车牌识别结果组成的信息；
        /// ContAppendInfoN:第n个结果的所有信息；
        /// ContPlateNo：识别结果(n为摄像机编号)；
        /// ContPlateColor: 车牌颜色；
        /// ContPlateTimeMs: 车牌时间；
        /// ContPlateROI: 车牌位置；
        /// ContPlateCRI: 识别置信度；
        /// ContPlateConfidence: 车牌置信度；
        /// ContPlateCharConfidence: 字符串置信度；
        /// ContPlateCJDistance：车牌字符距离</param>
        /// <param name="recordType">抓拍类型标志，用自定义处理命令设置或获取 0xFFFE0000 老电警  0xFFFE0200 抓拍  0xFFFE0201 违法</param>
        /// <param name="dwTimeMs">当前时间毫秒值</param>
        /// <returns>int 0 成功 | -1 失败</returns>
        public static int CALLBACK_RECORD_PLATE(IntPtr pUserData, uint dwCarID, string pcPlateNo, string appendInfoXml, uint recordType, ulong dwTimeMs)
        {
            CameraTalk hvConnectPCC;
            // Forwards the plate text and the appended XML unchanged; splitting and time
            // conversion happen in RecordPlate.
            hvConnectPCC = (CameraTalk)(Marshal.GetObjectForIUnknown(pUserData));
            return hvConnectPCC.RecordPlate(dwCarID, pcPlateNo, appendInfoXml, recordType, dwTimeMs);
        }

        /// <summary>
        /// 静态实例小图回调
        /// </summary>
        /// <param name="pUserData">用户自定义变量</param>
        /// <param name="dwCarID">抓拍ID不为0的时候，进行图片和车牌相互绑定；抓拍ID=0的时候，进行独立图片和车牌处理</param>
        /// <param name="wImageWidth">小图宽度 ，（100小图数据格式：V2.3之前版本运行器 CTI_IMAGE_TYPE_YUV ，V2.3以后版本运行器 CTI_IMAGE_TYPE_YUV））</param>
        /// <param name="wImageHigh">小图高度 ，（100小图数据格式：V2.3之前版本运行器 CTI_IMAGE_TYPE_BGR ，V2.3以后版本运行器 CTI_IMAGE_TYPE_JPEG））</param>
        ///  <param name="pbImage">小图数据指针</param>
        /// <param name="imageDataLen">小图数据长度</param>
        /// <param name="recordType">抓拍类型标志，用自定义处理命令设置或获取0xffff0000老电警  0xffff0200 抓拍  0xffff0201违法</param>
        /// <param name="dwTimeMs">当前时间毫秒值</param>
        /// <returns>int 0 成功 | -1 失败</returns>
        public static int CALLBACK_RECORD_SMALLIMAGE(IntPtr pUserData, uint dwCarID, ushort wImageWidth, ushort wImageHigh, IntPtr pbImage, uint imageDataLen, uint recordType, ulong dwTimeMs)
        {
            CameraTalk hvConnectPCC;
            hvConnectPCC = (CameraTalk)(Marshal.GetObjectForIUnknown(pUserData));
            // Forwards the raw pointer and size; RecordSmallImage converts the data into
            // carResult.carSmallImg.
            return hvConnectPCC.RecordSmallImage(dwCarID, wImageWidth, wImageHigh, pbImage, imageDataLen, recordType, dwTimeMs);
        }

        /// <summary>
        /// 静态实例大图回调
        /// </summary>
        /// <param name="pUserData">用户自定义变量</param>
        /// <param name="dwCarID">抓拍ID不为0的时候，进行图片和车牌相互绑定；抓拍ID=0的时候，进行独立图片和车牌处理</param>
        /// <param name="imageType">大图类型：1 全景图；2 牌照图；3 上传站背景；4 卡口背景图；5 卡口二值化，具体请参考 CTI_IMAGE_TYPE_YUV</param>
        /// <param name="wImageWidth">图片宽度</param>
        /// <param name="wImageHigh">图片高度</param>
        ///  <param name="pbImage">图片数据指针</param>
        /// <param name="imageDataLen">图片数据长度</param>
        /// <param name="recordType">抓拍类型标志，用自定义处理命令设置或获取0xffff0000老电警  0xffff0200 抓拍  0xffff0201违法</param>
        /// <param name="dwTimeMs">当前时间毫秒值</param>
        /// <returns>int 0 成功 | -1 失败</returns>
        public static int CALLBACK_RECORD_BIGIMAGE(IntPtr pUserData, uint dwCarID, ushort imageType, ushort wImageWidth, ushort wImageHigh, IntPtr pbImage, uint imageDataLen, uint recordType, ulong dwTimeMs)
        {
            CameraTalk hvConnectPCC;
            hvConnectPCC = (CameraTalk)(Marshal.GetObjectForIUnknown(pUserData));
            // RecordBigImag copies the bytes out of pbImage with Marshal.Copy into managed arrays
            // before the callback returns.
            return hvConnectPCC.RecordBigImag(dwCarID, imageType, wImageWidth, wImageHigh, pbImage, imageDataLen, recordType, dwTimeMs);
        }

        /// <summary>
        /// 静态实例设备信息回调
        /// </summary>
        /// <param name="pUserData">用户自定义变量</param>
        /// <param name="pDeviceInfo">推送的字符串</param>
        /// <param name="InfoLen">字符串长度</param>
        /// <returns>int 0 成功 | -1 失败</returns>
        public static int CALLBACK_STRING(IntPtr pUserData, string pDeviceInfo, uint InfoLen)
        {
            CameraTalk hvConnectPCC;
            hvConnectPCC = (CameraTalk)(Marshal.GetObjectForIUnknown(pUserData));
            // CallbackDeviceString accepts the pushed string and returns 0 without using it.
            return hvConnectPCC.CallbackDeviceString(pDeviceInfo, InfoLen);
        }

        /// <summary>
        /// 静态实例视频H264回调
        /// </summary>
        /// <param name="pUserData">用户自定义变量</param>
        /// <param name="pbVideoData">H264视频数据</param>
        /// <param name="videoDataLen">视频数据长度</param>
        /// <param name="videoType">视频类型 枚举值 CTI_VIDEO_TYPE_XXX</param>
        /// <param name="videoExtInfo">视频扩展信息 XML格式</param>
        /// <returns>int 0 成功 | -1 失败</returns>
        public static int CALLBACK_VIDEO_H264(IntPtr pUserData, IntPtr pbVideoData, uint videoDataLen, uint videoType, string videoExtInfo)
        {
            CameraTalk hvConnectPCC;
            hvConnectPCC = (CameraTalk)(Marshal.GetObjectForIUnknown(pUserData));
            // Reached through the delegate that SetDeviceShowVideo registers under type
            // 0xffff0009.
            return hvConnectPCC.VideoH264Stream(pbVideoData, videoDataLen, videoType, videoExtInfo);
        }

        /// <summary>
        /// 静态实例视频JPEG回调
        /// </summary>
        /// <param name="pUserData">用户自定义变量</param>
        /// <param name="pbImage">JPEG视频数据</param>
        /// <param name="imageDataLen">视频数据长度</param>
        /// <param name="imageType">视频类型 枚举值 CTI_JPEG_TYPE_STANDARD</param>
        /// <param name="imageExtInfo">视频扩展信息 XML格式</param>
        /// <returns>int 0 成功 | -1 失败</returns>
        public static int CALLBACK_VIDEO_JPEG(IntPtr pUserData, IntPtr pbImage, uint imageDataLen, uint imageType, string imageExtInfo)
        {
            CameraTalk hvConnectPCC;
            hvConnectPCC = (CameraTalk)(Marshal.GetObjectForIUnknown(pUserData));
            // Reached through the delegate that SetDeviceShowVideo registers under type
            // 0xffff0008.
            return hvConnectPCC.VideoJpegStream(pbImage, imageDataLen, imageType, imageExtInfo);
        }


        /// <summary>
        /// 抓拍结果开始回调
        /// </summary>
        /// <param name="dwCarID">抓拍ID不为0的时候，进行图片和车牌相互绑定；抓拍ID=0的时候，进行独立图片和车牌处理</param>
        /// <returns>int 0 成功 | -1 失败</returns>
        public int RecordInfoBegin(uint dwCarID)
        {
            // During a soft-triggered capture no new record is started. The other record callbacks
            // check the same flag.
            if (this.SoftTrigerResult_0)
                return 0;
            // RecordInfoEnd sets carResult to null after each record, so a fresh HvResult is
            // created here for the next one.
            if (carResult == null)
            {
                carResult = new HvResult();
            }
            // The car ID tags the record. Later plate, image and end callbacks that carry a
            // different ID are ignored, so only the most recently begun record collects data.
            carResult.carIndex = dwCarID;
            return 0;
        }
        /// <summary>
        /// 抓拍结果结束回调
        /// </summary>
        /// <param name="dwCarID">抓拍ID不为0的时候，进行图片和车牌相互绑定；抓拍ID=0的时候，进行独立图片和车牌处理</param>
        /// <returns>int 0 成功 | -1 失败</returns>
        public int RecordInfoEnd(uint dwCarID)
        {
            // Holding hvLock keeps RecordBigImag from writing into carResult while this method
            // saves the record and hands it off.
            lock (hvLock)
            {
                // When a record ends during a soft capture, this only clears the flag. WaitResult
                // still waits for softResultTemp to fill, and clears the flag again when it
                // finishes.
                if (this.SoftTrigerResult_0)
                {
                    this.SoftTrigerResult_0 = false;
                    return 0;
                }
                string szPicFile, szPicFile2;
                if (carResult == null)
                    return 0;
                // An end for another car ID leaves the current record untouched.
                if (carResult.carIndex != dwCarID)
                    return 0;
                // Images are written under imagetemp in the application's base directory, which is
                // created on first use.
                szPicFile = AppDomain.CurrentDomain.BaseDirectory + "imagetemp\\";
                if (!System.IO.Directory.Exists(szPicFile))
                    System.IO.Directory.CreateDirectory(szPicFile);


                // The file name joins the connect address, the car ID and the capture time
                // (yyyyMMddHHmmss, set by RecordPlate) with underscores, and ends in _0.jpg.
                szPicFile2 = szPicFile + this.GetConnectAddr() + "_" + carResult.carIndex + "_" + Convert.ToDateTime(carResult.dtCaputure).ToString("yyyyMMddHHmmss") + "_0.jpg";
                carResult.RecogniseIP = this.GetConnectAddr();
                // The first big-image slot with data wins, checking slots 0, 1 and 2 in that
                // order. These slots hold image types 1, 2 and 3 from RecordBigImag. For example,
                // if only types 2 and 3 were received, slot 1 is saved.
                int nBigIndex = -1;
                if (carResult.carBigImgeLen[0] != 0)
                {
                    nBigIndex = 0;
                }
                else
                {
                    if (carResult.carBigImgeLen[1] != 0)
                    {
                        nBigIndex = 1;
                    }
                    else if (carResult.carBigImgeLen[2] != 0)
                    {
                        nBigIndex = 2;
                    }
                    else
                        nBigIndex = -1;
                }
                if (nBigIndex != -1)
                {
                    if (DeviceBase.JpegDataToFile(szPicFile2, carResult.carBigImge[nBigIndex], carResult.carBigImgeLen[nBigIndex]))
                    {
                        carResult.bigImageFile2 = szPicFile2;
                    }
                }

                // The small image is saved with a .bmp suffix because RecordSmallImage stores the
                // output of HVAPIUTILS_SmallImageToBitmapEx, not camera JPEG data.
                if (carResult.carSmallImg != null && carResult.carSmallImgeLen != 0)
                {
                    szPicFile2 = szPicFile + this.GetConnectAddr() + "_" + carResult.carIndex + "_" + Convert.ToDateTime(carResult.dtCaputure).ToString("yyyyMMddHHmmss") + "_0_small.bmp";

                    if (DeviceBase.JpegDataToFile(szPicFile2, carResult.carSmallImg, carResult.carSmallImgeLen))
                    {
                        carResult.smallImageFile = szPicFile2;

                    }
                }

                // bigImageFile2 overrides bigImageFile1 when both are set, so PicFile points at
                // the image saved above whenever that save succeeded.
                if (carResult.bigImageFile1 != "")
                {
                    carResult.PicFile = carResult.bigImageFile1;
                }
                if (carResult.bigImageFile2 != "")
                {
                    carResult.PicFile = carResult.bigImageFile2;
                }
                // Handlers run synchronously on the callback thread while hvLock is held. Other
                // threads calling locked methods of this instance wait until the handlers return.
                if (EventResultInfo != null)
                {
                    EventResultInfo(carResult);
                }
                // Until RecordInfoBegin creates the next record, carResult stays null, and the
                // plate, image and end callbacks return without doing anything.
                carResult = null;
                GC.Collect();
            }
            return 0;
        }


        /// <summary>
        /// 车牌结果回调
        /// </summary>
        /// <param name="dwCarID">抓拍ID不为0的时候，进行图片和车牌相互绑定；抓拍ID=0的时候，进行独立图片和车牌处理</param>
        /// <param name="pcPlateNo">车牌号字符串</param>
        /// <param name="appendInfoXml">Xml格式的识别附加信息 / 判断结果附加信息
        /// 附加信息类型枚举： 暂时无
        /// 判断结果附加信息类型：（处理命令SetRecongVoteCallback）
        /// ContAppendInfoC ：所有摄像机的车牌识别结果组成的信息；
        /// ContAppendInfoN:第n个结果的所有信息；
        /// ContPlateNo：识别结果(n为摄像机编号)；
        /// ContPlateColor: 车牌颜色；
        /// ContPlateTimeMs: 车牌时间；
        /// ContPlateROI: 车牌位置；
        /// ContPlateCRI: 识别置信度；
        /// ContPlateConfidence: 车牌置信度；
        /// ContPlateCharConfidence: 字符串置信度；
        /// ContPlateCJDistance：车牌字符距离</param>
        /// <param name="recordType">抓拍类型标志，用自定义处理命令设置或获取 0xFFFE0000 老电警  0xFFFE0200 抓拍  0xFFFE0201 违法</param>
        /// <param name="dwTimeMs">当前时间毫秒值</param>
        /// <returns>int 0 成功 | -1 失败</returns>
        public int RecordPlate(uint dwCarID, string pcPlateNo, string appendInfoXml, uint recordType, ulong dwTimeMs)
        {
            // Ignored during a soft capture, when no record is active, or for a car ID other than
            // the one RecordInfoBegin stored.
            if (this.SoftTrigerResult_0)
                return 0;
            if (carResult == null)
                return 0;
            if (carResult.carIndex != dwCarID)
                return 0;

            // Normally the first character is the plate colour and the rest is the number. The two
            // no-plate texts get a leading space, so the colour becomes a blank and the whole text
            // is kept as the number. Example: 无车牌 becomes ' 无车牌', giving colour ' ' and number
            // 无车牌. The split needs at least one character.
            if (pcPlateNo == "无车牌" || pcPlateNo == "未检测")
            {
                pcPlateNo = " " + pcPlateNo;
            }
            int strlen = pcPlateNo.Length;
            carResult.carPlateColor = pcPlateNo.Substring(0, 1);

            carResult.carPlateNo = pcPlateNo.Substring(1, strlen - 1);

            // 时间转换
            long lTime = (long)dwTimeMs;
            // dwTimeMs counts milliseconds from the 1970 epoch built here, and one millisecond is
            // 10000 ticks. Example: 1500 ms gives the epoch plus 15,000,000 ticks, i.e.
            // 00:00:01.5. ToLocalTime treats this Unspecified value as UTC and shifts it to the
            // local zone.
            DateTime startTime = new DateTime(1970, 1, 1, 0, 0, 0, 0);
            long lTicks = startTime.Ticks;
            long lResultTicks = lTicks + (lTime * 10000);
            DateTime timeRe = new DateTime(lResultTicks);
            carResult.dtCaputure = timeRe.ToLocalTime();
            // 附加信息解析
            StringBuilder sbTempInfo = new StringBuilder(1024 * 10);
            int nInfoLen = 1024 * 10;
            // The SDK flattens the appended XML into text of up to 10240 characters, which is
            // searched below for the camera number.
            HvDeviceSdk.HVAPIUTILS_ParsePlateXmlStringEx(appendInfoXml, sbTempInfo, nInfoLen);
            carResult.carAppendInfo = sbTempInfo.ToString();

            carResult.carPlateTimeMs = dwTimeMs;

            //摄像机编号:
            string strTemper = "摄像机编号:";
            // Only the single character after 摄像机编号: is read, so camera numbers 0 to 9 are
            // covered. For example, text containing 摄像机编号:1 sets VideoID to 1.
            int nPos = carResult.carAppendInfo.IndexOf(strTemper);
            if (nPos != -1)
            {
                string strVedioindex = carResult.carAppendInfo.Substring(nPos + strTemper.Length, 1);
                carResult.VideoID = int.Parse(strVedioindex);
            }


            // 检测距离状态
            if (deviceType == DeviceType.DEV_TYPE_HVCAM_200W)
            {
                // On DEV_TYPE_HVCAM_200W, record type 0xffff0201 maps to RecordType 1 and every
                // other type maps to 2. All other device types always get 1.
                if (recordType == 0xffff0201)
                {
                    carResult.RecordType = 1;
                }
                else
                {
                    //中心像素之内的就是车牌识别
                    carResult.RecordType = 2;
                }
            }
            else
            {
                carResult.RecordType = 1;
            }
            return 0;
        }

        /// <summary>
        /// 小图回调
        /// </summary>
        /// <param name="dwCarID">抓拍ID不为0的时候，进行图片和车牌相互绑定；抓拍ID=0的时候，进行独立图片和车牌处理</param>
        /// <param name="wImageWidth">小图宽度 ，（100小图数据格式：V2.3之前版本运行器 CTI_IMAGE_TYPE_YUV ，V2.3以后版本运行器 CTI_IMAGE_TYPE_YUV））</param>
        /// <param name="wImageHigh">小图高度 ，（100小图数据格式：V2.3之前版本运行器 CTI_IMAGE_TYPE_BGR ，V2.3以后版本运行器 CTI_IMAGE_TYPE_JPEG））</param>
        ///  <param name="pbImage">小图数据指针</param>
        /// <param name="imageDataLen">小图数据长度</param>
        /// <param name="recordType">抓拍类型标志，用自定义处理命令设置或获取0xffff0000老电警  0xffff0200 抓拍  0xffff0201违法</param>
        /// <param name="dwTimeMs">当前时间毫秒值</param>
        /// <returns>int 0 成功 | -1 失败</returns>
        public int RecordSmallImage(uint dwCarID, ushort wImageWidth, ushort wImageHigh, IntPtr pbImage, uint imageDataLen, uint recordType, ulong dwTimeMs)
        {
            if (this.SoftTrigerResult_0)
                return 0;
            if (carResult == null)
                return 0;
            if (carResult.carIndex != dwCarID)
                return 0;
            // nBitmapSize goes in as the capacity offered to the conversion, 320*240*3 = 230400
            // bytes. On success it holds the size written into carResult.carSmallImg, which
            // RecordInfoEnd later saves. On failure the length is zeroed, so RecordInfoEnd skips
            // the small image.
            int nBitmapSize = 320 * 240 * 3;
            if (HvDeviceSdk.HVAPIUTILS_SmallImageToBitmapEx(pbImage,
                                            wImageWidth,
                                            wImageHigh,
                                            carResult.carSmallImg,
                                            ref nBitmapSize) == HRESULT.S_OK)
            {
                carResult.carSmallImgeLen = nBitmapSize;
            }
            else
                carResult.carSmallImgeLen = 0;
            return 0;
        }

        /// <summary>
        /// 大图回调
        /// </summary>
        /// <param name="dwCarID">抓拍ID不为0的时候，进行图片和车牌相互绑定；抓拍ID=0的时候，进行独立图片和车牌处理</param>
        /// <param name="imageType">大图类型：1 全景图；2 牌照图；3 上传站背景；4 卡口背景图；5 卡口二值化，具体请参考 CTI_IMAGE_TYPE_YUV</param>
        /// <param name="wImageWidth">图片宽度</param>
        /// <param name="wImageHigh">图片高度</param>
        ///  <param name="pbImage">图片数据指针</param>
        /// <param name="imageDataLen">图片数据长度</param>
        /// <param name="recordType">抓拍类型标志，用自定义处理命令设置或获取0xffff0000老电警  0xffff0200 抓拍  0xffff0201违法</param>
        /// <param name="dwTimeMs">当前时间毫秒值</param>
        /// <returns>int 0 成功 | -1 失败</returns>
        public int RecordBigImag(uint dwCarID, ushort imageType, ushort wImageWidth, ushort wImageHigh, IntPtr pbImage, uint imageDataLen, uint recordType, ulong dwTimeMs)
        {
            // The whole method runs under hvLock, so it never overlaps RecordInfoEnd saving and
            // releasing the same record.
            lock (hvLock)
            {
                // During a soft capture the image goes to softResultTemp for WaitResult, and the
                // car ID and image type are ignored. Only the first image is kept, because
                // BigImgeSize stays non-zero until WaitResult resets it.
                if (this.SoftTrigerResult_0)
                {
                    if (softResultTemp == null)
                        softResultTemp = new SoftResult();
                    if (softResultTemp != null && softResultTemp.BigImgeSize == 0)
                    {
                        // The buffer has one spare byte beyond imageDataLen; BigImgeSize records
                        // the real length used when the file is written.
                        softResultTemp.BigImageBuff = new byte[imageDataLen + 1];
                        if (softResultTemp.BigImageBuff != null)
                        {
                            Marshal.Copy(pbImage, softResultTemp.BigImageBuff, 0, (int)imageDataLen);
                            softResultTemp.BigImgeSize = (int)imageDataLen;
                        }
                    }
                    return 0;
                }
                if (carResult == null)
                    return 0;
                if (carResult.carIndex != dwCarID)
                    return 0;
                // Image types 1 to 5 map to slots 0 to 4, and any other type is dropped. Example:
                // type 2 goes to slot 1.
                if (!(imageType > 0 && imageType <= 5))
                {
                    return 0;
                }
                int nBigIndex = imageType - 1;

                // A slot's array is allocated only while it is still null, sized by the first
                // image of that type received for this record.
                if (carResult.carBigImge[nBigIndex] == null)
                {
                    carResult.carBigImge[nBigIndex] = new byte[imageDataLen];
                }
                // 时间转换
                long lTime = (long)dwTimeMs;
                // Uses the same millisecond-to-local-time conversion as RecordPlate, stored as
                // text with a :fff millisecond part.
                DateTime startTime = new DateTime(1970, 1, 1, 0, 0, 0, 0);
                long lTicks = startTime.Ticks;
                long lResultTicks = lTicks + (lTime * 10000);
                DateTime timeRe = new DateTime(lResultTicks);
                DateTime dt = timeRe.ToLocalTime();
                carResult.carBigImageTime[nBigIndex] = string.Format("{0:yyyy-MM-dd HH:mm:ss:fff}", dt);
                carResult.carBigImageIndex[nBigIndex] = dwCarID;
                // With a zero length no bytes are copied, and the slot's length and millisecond
                // time are not updated. RecordInfoEnd picks slots by that length.
                if (imageDataLen != 0)
                {
                    Marshal.Copy(pbImage, carResult.carBigImge[nBigIndex], 0, (int)imageDataLen);
                    carResult.carBigImgeLen[nBigIndex] = (int)imageDataLen;
                    carResult.carBigImgeTimeMs[nBigIndex] = dwTimeMs;
                }
            }
            return 0;
        }

        /// <summary>
        /// 设备信息回调
        /// </summary>
        /// <param name="pDeviceInfo">推送的字符串</param>
        /// <param name="InfoLen">字符串长度</param>
        /// <returns>int 0 成功 | -1 失败</returns>
        public int CallbackDeviceString(string pDeviceInfo, uint InfoLen)
        {
            return 0;
        }


        /// <summary>
        /// H264视频回调
        /// </summary>
        /// <param name="pbVideoData">H264视频数据</param>
        /// <param name="videoDataLen">视频数据长度</param>
        /// <param name="videoType">视频类型 枚举值 CTI_VIDEO_TYPE_XXX</param>
        /// <param name="videoExtInfo">视频扩展信息 XML格式</param>
        /// <returns>int 0 成功 | -1 失败</returns>
        public int VideoH264Stream(IntPtr pbVideoData, uint videoDataLen, uint videoType, string videoExtInfo)
        {
            // The extension info is split on commas, and any item containing Width: or Height:
            // supplies the display size. The defaults are 1600 by 1088, and an empty or 0 value
            // keeps the default. Example: 'Width:1920,Height:1080' yields 1920 by 1080. A value
            // that int.TryParse rejects sets the size to 0, since TryParse writes 0 on failure.
            string strValue = "";
            string VideoExt = videoExtInfo;
            int nOSDWidth = 1600;
            int nOSDHeight = 1088;
            string[] szValues = VideoExt.Split(',');
            foreach (string ver in szValues)
            {
                if (ver.Contains("Width:"))
                {
                    strValue = ver.Substring(ver.IndexOf("Width:") + "Width:".Length);
                    if (!string.IsNullOrEmpty(strValue) && strValue != "0")
                    {
                        int.TryParse(strValue, out nOSDWidth);
                    }
                }
                if (ver.Contains("Height:"))
                {
                    strValue = ver.Substring(ver.IndexOf("Height:") + "Height:".Length);
                    if (!string.IsNullOrEmpty(strValue) && strValue != "0")
                    {
                        int.TryParse(strValue, out nOSDHeight);
                    }
                }
            }

            // The size is parsed before this check. Frames are dropped when they are empty or when
            // no display window is set.
            if (videoDataLen == 0 || VideoHandle0 == IntPtr.Zero)
                return 0;
            try
            {

                // Frame bytes are copied out of SDK memory so ShowH264Video can pass a reference
                // to element 0 as the frame start. Exceptions from copying or display are
                // swallowed, so the SDK always receives 0.
                byte[] imageBuff = new byte[videoDataLen + 1];
                Marshal.Copy(pbVideoData, imageBuff, 0, (int)videoDataLen);
                this.ShowH264Video(VideoHandle0, imageBuff, nOSDWidth, nOSDHeight, (int)videoDataLen);
            }
            catch (Exception ex)
            {
            }

            return 0;

        }

        /// <summary>
        /// JPEG视频回调
        /// </summary>
        /// <param name="pbImage">JPEG视频数据</param>
        /// <param name="imageDataLen">视频数据长度</param>
        /// <param name="imageType">视频类型 枚举值 CTI_JPEG_TYPE_STANDARD</param>
        /// <param name="imageExtInfo">视频扩展信息 XML格式</param>
        /// <returns>int 0 成功 | -1 失败</returns>
        public int VideoJpegStream(IntPtr pbImage, uint imageDataLen, uint imageType, string imageExtInfo)
        {
            try
            {
                // No length or window check is made here. Each frame is copied and passed to
                // ShowVideoToWindow together with VideoHandle0 and the display object from
                // SetDeviceShowVideo. Exceptions are swallowed, so the callback always returns 0.
                byte[] imageBuff = new byte[imageDataLen + 1];

                Marshal.Copy(pbImage, imageBuff, 0, (int)imageDataLen);
                ShowVideoToWindow(this.VideoHandle0, this.ShowVideoObj_0, imageBuff, (int)imageDataLen);
                imageBuff = null;
            }
            catch (Exception ex)
            {
            }
            return 0;
        }

        /// <summary>
        /// H264显示
        /// </summary>
        /// <param name="windowHandle">The windowHandle<see cref="IntPtr"/></param>
        /// <param name="imageData">The imageData<see cref="byte[]"/></param>
        /// <param name="iWidth">The iWidth<see cref="int"/></param>
        /// <param name="iHeigth">The iHeigth<see cref="int"/></param>
        /// <param name="iFrameLen">The iFrameLen<see cref="int"/></param>
        public void ShowH264Video(IntPtr windowHandle, byte[] imageData, int iWidth, int iHeigth, int iFrameLen)
        {
            // Passing imageData[0] by reference gives native code a pointer to the start of the
            // managed frame for the duration of the call. VideoH264Stream never calls this with a
            // zero-length frame.
            if (windowHandle == IntPtr.Zero || imageData == null)
                return;
            ShowVideoLib.DSShowVideo(windowHandle, iWidth, iHeigth, ref imageData[0], iFrameLen);
        }

        #endregion
        #region

        /// <summary>
        /// Defines the SyncDspTime
        /// </summary>
        /// <returns>The <see cref="bool"/></returns>
        public override bool SyncDspTime()
        {
            // Sends the PC's local time, with Date as yyyy.MM.dd and Time as HH:mm:ss taken from
            // DateTime.Now. The 1 MiB reply buffer is not read; only the call's result decides
            // success, and it fails with no open handle.
            string szCmd = "SetTime,Date[{0}],Time[{1}]";
            DateTime dt = System.DateTime.Now;
            szCmd = string.Format(szCmd, string.Format("{0:yyyy.MM.dd}", dt), string.Format("{0:HH:mm:ss}", dt));
            int nBufferSize = 1024 * 1024;
            StringBuilder sbReturn = new StringBuilder(nBufferSize, nBufferSize);
            int nReturnSize = 0;
            lock (hvLock)
            {
                if (deviceHv == IntPtr.Zero)
                {
                    return false;
                }
                if (HvDeviceSdk.HVAPI_ExecCmdEx(deviceHv, szCmd, sbReturn, nBufferSize, ref nReturnSize) != HRESULT.S_OK)
                {
                    return false;
                }

            }
            return true;
        }

        /// <summary>
        /// 设置是否显示视频
        /// </summary>
        /// <param name="bGet">是否显示</param>
        /// <param name="videoIndex">视频索引</param>
        /// <returns>设置成功/失败</returns>
        public override bool SetDeviceShowVideo(bool bGet, int videoIndex)
        {
            string szCmd;
            int nBufferSize = 1024 * 10;
            StringBuilder sbReturn;
            int nReturnSize = 0;
            IntPtr pUserData;

            lock (hvLock)
            {
                // Only video index 0 is handled. Any other index, or no open handle, fails before
                // anything changes.
                if (videoIndex != 0)
                    return false;
                if (deviceHv == IntPtr.Zero)
                {
                    return false;
                }
                // enableShowVideo is updated before the commands below, so GetConnectStatus checks
                // the video link even if enabling fails later.
                enableShowVideo = bGet;

                // Any H264 display on the window is released both when enabling and when
                // disabling.
                if (VideoHandle0 != IntPtr.Zero)
                {
                    ShowVideoLib.DSShowReleaseVideo(VideoHandle0);
                }


                if (bGet)
                {
                    szCmd = "";
                    // Enabling first switches the camera's encoder: EncodeMode 0 for JPEG, 1 for
                    // H264.
                    if (this.VideoType == EnumVideoType.JPEG)
                        szCmd = "SetEncodeMode,EncodeMode[0]";
                    else
                        szCmd = "SetEncodeMode,EncodeMode[1]";
                    nBufferSize = 1024 * 10;
                    sbReturn = new StringBuilder(nBufferSize, nBufferSize);
                    nReturnSize = 0;
                    if (HvDeviceSdk.HVAPI_ExecCmdEx(deviceHv, szCmd, sbReturn, nBufferSize, ref nReturnSize) != HRESULT.S_OK)
                    {
                        return false;
                    }
                }
                if (this.VideoType == EnumVideoType.JPEG)
                {

                    // JPEG frames use callback type 0xffff0008 and need a display object made for
                    // VideoHandle0; any older object is closed first. Disabling passes a zero
                    // pointer for the same type.
                    if (videoJpegDelegate == null)
                    {
                        videoJpegDelegate = CALLBACK_VIDEO_JPEG;
                        GC.KeepAlive(videoJpegDelegate);
                    }
                    if (bGet)
                    {
                        if (ShowVideoObj_0 != IntPtr.Zero)
                        {
                            ShowVideoLib.CloseShowVideoObject(ShowVideoObj_0);
                            ShowVideoObj_0 = IntPtr.Zero;
                        }
                        ShowVideoObj_0 = ShowVideoLib.GetShowVideoObject(0, VideoHandle0);

                        pUserData = Marshal.GetIUnknownForObject(this);
                        if (HvDeviceSdk.HVAPI_SetCallBackEx(deviceHv, Marshal.GetFunctionPointerForDelegate(videoJpegDelegate), pUserData, 0, 0xffff0008, null) != HRESULT.S_OK)
                        {
                            return false;
                        }
                    }
                    else
                    {
                        if (HvDeviceSdk.HVAPI_SetCallBackEx(deviceHv, IntPtr.Zero, IntPtr.Zero, 0, 0xffff0008, null) != HRESULT.S_OK)
                        {
                            return false;
                        }
                    }
                }
                else
                {
                    // H264 frames use callback type 0xffff0009 and are drawn by ShowH264Video
                    // without a display object.
                    if (videoH264Delegate == null)
                    {
                        videoH264Delegate = CALLBACK_VIDEO_H264;
                        GC.KeepAlive(videoH264Delegate);
                    }
                    if (bGet)
                    {
                        pUserData = Marshal.GetIUnknownForObject(this);
                        if (HvDeviceSdk.HVAPI_SetCallBackEx(deviceHv, Marshal.GetFunctionPointerForDelegate(videoH264Delegate), pUserData, 0, 0xffff0009, null) != HRESULT.S_OK)
                            return false;
                    }
                    else
                    {
                        if (HvDeviceSdk.HVAPI_SetCallBackEx(deviceHv, IntPtr.Zero, IntPtr.Zero, 0, 0xffff0009, null) != HRESULT.S_OK)
                        {
                            return false;
                        }
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Defines the GetImageFile
        /// </summary>
        /// <param name="videoIndex">The videoIndex<see cref="int"/></param>
        /// <returns>The <see cref="string"/></returns>
        public string GetImageFile(int videoIndex)
        {
            // Indices 0 and 1 are accepted and both return the same path. The result is an empty
            // string while no record is active, for example right after RecordInfoEnd has raised
            // EventResultInfo.
            if (videoIndex < 0 || videoIndex >= 2)
                return "";
            if (carResult != null)
            {
                return carResult.bigImageFile2;
            }
            else
            {
                return "";
            }

        }

        /// <summary>
        /// Defines the GetConnectStatus
        /// </summary>
        /// <returns>The <see cref="bool"/></returns>
        public override bool GetConnectStatus()
        {
            // The device link is checked with status type 0xffff0003. It counts as connected only
            // when the reported status equals 0xffff1001, and a failed query leaves the result
            // false.
            bool bConnect = false;
            uint dConnectStatus;
            lock (hvLock)
            {
                if (deviceHv != IntPtr.Zero)
                {
                    dConnectStatus = 0xffff1000; //CTI_KEEPLIVE_STATUS_UNKNOWN
                    if (HvDeviceSdk.HVAPI_GetConnStatusEx(deviceHv, 0xffff0003, out dConnectStatus) == HRESULT.S_OK) //KEEPLIVEEXT 0xffff0003 插件连接状态
                    {
                        if (dConnectStatus == 0xffff1001) //KEEPLIVE_STATUS_OK
                        {
                            bConnect = true;
                        }
                        else
                        {
                            bConnect = false;
                        }
                    }

                    // When video is enabled, the matching video link (0xffff0001 for JPEG,
                    // 0xffff0002 for H264) must also report 0xffff1001. If that second query
                    // itself fails, the earlier true stands.
                    if (bConnect && enableShowVideo)
                    {
                        if (this.VideoType == EnumVideoType.JPEG)
                        {
                            if (HvDeviceSdk.HVAPI_GetConnStatusEx(deviceHv, 0xffff0001, out dConnectStatus) == HRESULT.S_OK)
                            {
                                if (dConnectStatus == 0xffff1001) //KEEPLIVE_STATUS_OK
                                    bConnect = true;// 视频连接状态//KEEPLIVEIMAGE 0xffff0001
                                else
                                    bConnect = false;
                            }
                        }
                        else
                        {
                            if (HvDeviceSdk.HVAPI_GetConnStatusEx(deviceHv, 0xffff0002, out dConnectStatus) == HRESULT.S_OK)//KEEPLIVEH264 0xffff0002 视频连接状态
                            {
                                if (dConnectStatus == 0xffff1001) //KEEPLIVE_STATUS_OK
                                {
                                    bConnect = true;
                                }
                                else
                                {
                                    bConnect = false;
                                }
                            }
                        }
                    }
                }
            }
            return bConnect;
        }

        /// <summary>
        /// 控制IO信号
        /// </summary>
        /// <param name="videoIndex">视频索引-用于多视频摄像机区分</param>
        /// <returns>true 成功 | false 失败</returns>
        public override bool TriggerBarrierSignal(int videoIndex)
        {
            // BarrierWay_1 from DeviceBase decides the route. DeviceCtrl triggers through the
            // camera, which needs an open handle and a recognised device type. Any other way is
            // delegated to DeviceBase.TriggerBarrierSignal.
            EnumBarrierWay barrierWay_ = BarrierWay_1;

            if (barrierWay_ == EnumBarrierWay.DeviceCtrl) //调用
            {
                lock (hvLock)
                {
                    if (deviceHv == IntPtr.Zero)
                        return false;
                    if (deviceType == DeviceType.DEV_TYPE_UNKNOWN)
                    {
                        return false;
                    }

                    if (HvDeviceSdk.HVAPI_TriggerSignal(deviceHv, videoIndex) == HRESULT.S_OK)
                    {
                        return true;
                    }
                    else
                        return false;
                }
            }
            else
            {
                return base.TriggerBarrierSignal(videoIndex);
            }
        }


        /// <summary>
        /// Defines the WaitResult
        /// </summary>
        /// <param name="paramter">The paramter<see cref="object"/></param>
        private void WaitResult(object paramter)
        {
            // Runs on the worker thread started by CaptureSaveImage. Setting SoftTrigerResult_0
            // first diverts the next big image into softResultTemp and makes the other record
            // callbacks ignore results until it is cleared.
            ThreadParamter threadParamter = (ThreadParamter)paramter;
            int videoIndex = threadParamter.IndexVideo;
            string szPicFile = threadParamter.FileName;
            this.SoftTrigerResult_0 = true;
            string strCmd = "SoftTriggerCapture";

            // Capture-mode DEV_TYPE_HVCAM_SINGLE devices get ForceSend; every other combination of
            // mode and type gets SoftTriggerCapture.
            if (deviceMode != DeviceMode.DEV_MODE_VIDEO && deviceType == DeviceType.DEV_TYPE_HVCAM_SINGLE)
                strCmd = "ForceSend";

            int nBufferSize = 1024 * 10;
            StringBuilder sbReturn = new StringBuilder(nBufferSize, nBufferSize);
            int nReturnSize = 0;
            lock (hvLock)
            {
                if (deviceHv != IntPtr.Zero &&
                        HvDeviceSdk.HVAPI_ExecCmdEx(deviceHv, strCmd, sbReturn, nBufferSize, ref nReturnSize) == HRESULT.S_OK)
                {
                    nBufferSize = 1024;
                    StringBuilder sbRetCmpnt = new StringBuilder(nBufferSize, nBufferSize);
                    // The RetCode field of the reply must read 0. Any other code, a failed call or
                    // no handle clears the flag so the callbacks return to normal processing, but
                    // the wait below still runs.
                    HvDeviceSdk.HVAPIUTILS_GetExeCmdRetInfoEx(true, sbReturn.ToString(), strCmd, "RetCode", sbRetCmpnt);
                    if (sbRetCmpnt.ToString() != "0")
                        this.SoftTrigerResult_0 = false;
                }
                else
                {
                    this.SoftTrigerResult_0 = false;
                }
            }

            // Polls every 50 ms while no image has arrived. The counter runs from 0 through 20, so
            // there are at most 21 sleeps, about 1.05 s, within the 4 s CaptureSaveImage waits.
            int nMaxAILimitTimes_0 = 20;
            int nAILimitTimes_0 = 0;
            while (softResultTemp.BigImgeSize == 0 && (nAILimitTimes_0 <= nMaxAILimitTimes_0))
            {
                nAILimitTimes_0++;
                Thread.Sleep(50);
            }

            try
            {
                // softSaveOk, which CaptureSaveImage reads after Join, becomes true only if an
                // image arrived and JpegDataToFile reports success. An exception while writing
                // leaves it false.
                if (softResultTemp.BigImgeSize != 0 && softResultTemp.BigImageBuff != null)
                {
                    softSaveOk = DeviceBase.JpegDataToFile(szPicFile, softResultTemp.BigImageBuff, softResultTemp.BigImgeSize);
                }
            }
            catch (Exception ex)
            {
            }
            // Resetting the buffer and size lets RecordBigImag accept the next soft-capture image.
            // Clearing the flag returns the callbacks to normal record handling.
            softResultTemp.BigImageBuff = null;
            softResultTemp.BigImgeSize = 0;
            this.SoftTrigerResult_0 = false;
        }

        /// <summary>
        /// Defines the CaptureSaveImage
        /// </summary>
        /// <param name="videoIndex">The videoIndex<see cref="int"/></param>
        /// <param name="strFileName">The strFileName<see cref="string"/></param>
        /// <returns>The <see cref="bool"/></returns>
        public override bool CaptureSaveImage(int videoIndex, string strFileName)
        {
            // Only indices 0 and 1 are accepted. The index reaches WaitResult but does not change
            // the command sent.
            if (videoIndex >= 2 || videoIndex < 0)
                return false;
            ThreadParamter threadParamter = new ThreadParamter();
            threadParamter.FileName = strFileName;
            threadParamter.IndexVideo = videoIndex;
            Thread t = new Thread(new ParameterizedThreadStart(WaitResult));
            t.Name = "Thread_WaitResult";
            // Reset before the thread starts, so a result from an earlier capture cannot be
            // reported for this one. If Join times out, the worker keeps running and may still
            // write the file after this call has returned false.
            softSaveOk = false;
            t.Start(threadParamter);
            // The caller waits up to 4 s. The return value is true only if the wait finished and
            // an image was saved.
            bool finished = t.Join(4000);
            return finished && softSaveOk;
        }
        #endregion

        #region 静态调用
        /// <summary>
        /// 打开设备
        /// </summary>
        /// <param name="IP">IP地址</param>
        /// <returns>设备句柄</returns>
        public IntPtr OpenDevice(string IP)
        {
            // Opens a separate handle that is neither stored in deviceHv nor guarded by hvLock.
            // The caller owns it, and CloseDevice(IntPtr) is the matching release.
            IntPtr hHandle = HvDeviceSdk.HVAPI_OpenEx(IP, null);
            return hHandle;
        }

        /// <summary>
        /// 关闭设备
        /// </summary>
        /// <param name="hHandle">设备句柄</param>
        /// <returns>true 成功|false 失敗</returns>
        public bool CloseDevice(IntPtr hHandle)
        {
            // Reports only the SDK result; no fields of this instance change.
            if (HvDeviceSdk.HVAPI_CloseEx(hHandle) == HRESULT.S_OK)
            {
                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// 导入白名单/黑名单
        /// </summary>
        /// <param name="hHandle">设备句柄</param>
        /// <param name="szWhiteNameList">白名单字符串，BMP图片格式存储，为空则默认导入白名单</param>
        /// <param name="iWhiteListLen">白名单长度</param>
        /// <param name="szBlackNameList">黑名单字符串，BMP图片格式存储，为空则默认导入黑名单</param>
        /// <param name="iBlackListLen">黑名单长度</param>
        /// <returns>1 成功|0 失敗 </returns>
        public bool InportNameList(IntPtr hHandle, string szWhiteNameList, int iWhiteListLen, string szBlackNameList, int iBlackListLen)
        {

            // Forwards the lists and their lengths unchanged to the SDK for the given handle;
            // success means S_OK.
            if (HvDeviceSdk.HVAPI_InportNameList(hHandle, szWhiteNameList, iWhiteListLen, szBlackNameList, iBlackListLen) == HRESULT.S_OK)
            {
                return true;
            }
            else
                return false;
        }

        /// <summary> 判断设备类型
        /// </summary>
        /// <param name="hHandle">设备句柄</param>
        /// <returns>true 大型|false 小型 </returns>
        public bool DetermineTheType(IntPtr hHandle)
        {
            // Sends the same combined query as ConnectDevice and returns true only for the exact
            // type name PCC200. A zero handle, a failed command or any other name gives false.
            if (hHandle != IntPtr.Zero)
            {
                string strCmd = "GetDevType;GetWorkModeIndex,WorkModeIndex[0]";
                int nBufferSize = 1024 * 10;
                StringBuilder sbReturn = new StringBuilder(nBufferSize, nBufferSize);
                int nReturnSize = 0;
                if (HvDeviceSdk.HVAPI_ExecCmdEx(hHandle, strCmd, sbReturn, nBufferSize, ref nReturnSize) == HRESULT.S_OK)
                {
                    nBufferSize = 1024;
                    StringBuilder sbRetCmpnt = new StringBuilder(nBufferSize, nBufferSize);
                    HvDeviceSdk.HVAPIUTILS_GetExeCmdRetInfoEx(true, sbReturn.ToString(), "GetDevType", "DevType", sbRetCmpnt);
                    if (sbRetCmpnt.ToString() == "PCC200")
                    {
                        return true;
                    }
                }
            }
            return false;
        }
        /// <summary>
        /// 时间差（秒）
        /// </summary>
        /// <param name="Time1">时间1</param>
        /// <param name="Time2">时间2</param>
        public static int DateDiff(string Time1, string Time2)
        {
            // Both strings are parsed before the try block, so an unparsable value throws to the
            // caller. The result is the absolute difference in whole seconds with fractions
            // dropped: 12:00:00 against 12:01:30.7 gives 90.
            DateTime dt = Convert.ToDateTime(Time1);
            DateTime dt1 = Convert.ToDateTime(Time2);
            string temp = null;
            int nSec = 0;

            try
            {
                TimeSpan ts1 = new TimeSpan(dt.Ticks);
                TimeSpan ts2 = new TimeSpan(dt1.Ticks);
                TimeSpan ts3 = ts1.Subtract(ts2).Duration();
                temp = ts3.Days.ToString() + "天" + ts3.Hours.ToString() + "小时" + ts3.Minutes.ToString() + "分钟" + ts3.Seconds.ToString() + "秒";
                // Days, hours, minutes and seconds recombine into total whole seconds; a span of 1
                // day and 2 hours gives 86400 + 7200 = 93600.
                nSec = ts3.Days * 24 * 60 * 60 + ts3.Hours * 60 * 60 + ts3.Minutes * 60 + ts3.Seconds;
            }

            catch
            {
            }


            return nSec;
        }

        /// <summary>
        /// 数字转换为ip地址
        /// </summary>
        /// <param name="intIPAddress"></param>
        /// <returns></returns>
        private static string NumberToIP(int intIPAddress)
        {
            int n;
            if (intIPAddress < 0)
            {
                n = intIPAddress + 1;
            }
            else
            {
                n = intIPAddress;
            }
            int f4 = n / 256 / 256 / 256;
            int f3 = f4 * 256 * 256 * 256;
            int f2 = (n - f3) / 256 / 256;
            int temp1 = f2 * 256 * 256 + f3;
            int f1 = (n - temp1) / 256;
            int f0 = n - f1 * 256 - temp1;
            if (intIPAddress < 0)
            {
                f4 = 255 + f4;
                f2 = 255 + f2;
                f1 = 255 + f1;
                f0 = 255 + f0;
            }
            string strIP;
            strIP = f4.ToString() + "." + f2.ToString() + "." + f1.ToString() + "." + f0.ToString();
            return strIP;
        }

        /// <summary>
        /// ip地址转换为数字
        /// </summary>
        /// <param name="strIPAddress"></param>
        /// <returns></returns>
        public static int IPToNumber(string strIPAddress)
        {
            string strIP;
            strIP = strIPAddress;
            string[] f;
            f = strIP.Split('.');
            int intIP;
            int f4, f3, f2, f1, f0;
            f4 = System.Int32.Parse(f[0]);
            f3 = System.Int32.Parse(f[1]);
            f2 = System.Int32.Parse(f[2]);
            f1 = System.Int32.Parse(f[3]);
            intIP = f4 * 256 * 256 * 256 + f3 * 256 * 256 + f2 * 256 + f1;
            return intIP;
        }

        /// <summary>
        /// 搜索设备列表
        /// </summary>
        /// <returns>设备列表</returns>
        public static List<HvDeviceInfo> SearchDeviceList()
        {
            //设备列表和结构体列表
            List<HvDeviceInfo> hvlist = new List<HvDeviceInfo>();

            //数据
            int searchCount = 0;
            // The SDK first reports how many devices its search found, and each index from 0 to
            // count-1 is then read with HVAPI_GetDeviceAddr. A count of 0 returns an empty list.
            HvDeviceSdk.HVAPI_SearchDeviceCount(ref searchCount);
            //Array
            int[] group = new int[searchCount];
            string[] temps = new string[searchCount];
            HvDeviceInfo[] net_temp = new HvDeviceInfo[searchCount];
            //初始化
            for (int i = 0; i < group.Length; i++)
            {
                group[i] = i;
                temps[i] = "";
                net_temp[i] = new HvDeviceInfo();
                net_temp[i].strDeviceIP = "";
                net_temp[i].DeviceMac = 0;
                net_temp[i].deviceType = HVDeviceType.DEV_TYPE_UNKNOWN;
            }

            long dwMacAddr;
            int dwIPAddr;
            int dwSubMask;
            int dwGateWay;
            dwMacAddr = 0;
            dwIPAddr = 0;
            dwSubMask = 0;
            dwGateWay = 0;

            // One HvDeviceInfo per index receives the converted IP and the MAC. Its deviceType
            // stays DEV_TYPE_UNKNOWN; GetDevTypeByIp can determine it by opening the device.
            for (int i = 0; i < group.Length; i++)
            {
                HvDeviceSdk.HVAPI_GetDeviceAddr(group[i],
                                                            ref dwMacAddr,
                                                            ref dwIPAddr,
                                                            ref dwSubMask,
                                                            ref dwGateWay
                                                            );
                temps[i] = NumberToIP(dwIPAddr);
                net_temp[i].strDeviceIP = NumberToIP(dwIPAddr);
                net_temp[i].DeviceMac = dwMacAddr;
                hvlist.Add(net_temp[i]);
            }
            return hvlist;
        }

        /// <summary>
        ///   通过IP获取设备类型
        /// </summary>
        /// <param name="strDeviceIP">设备IP</param>
        /// <returns>设备枚举类型</returns>
        public static HVDeviceType GetDevTypeByIp(string strDeviceIP)
        {
            // Opens a temporary handle, runs the same query as ConnectDevice, and closes that
            // handle before returning whenever it opened.
            HVDeviceType emDevType = HVDeviceType.DEV_TYPE_UNKNOWN;
            IntPtr hTmpHvd = HvDeviceSdk.HVAPI_OpenEx(strDeviceIP, null);
            if (hTmpHvd != IntPtr.Zero)
            {
                string strCmd = "GetDevType;GetWorkModeIndex,WorkModeIndex[0]";
                int nBufferSize = 1024 * 10;
                StringBuilder sbReturn = new StringBuilder(nBufferSize, nBufferSize);
                int nReturnSize = 0;
                if (HvDeviceSdk.HVAPI_ExecCmdEx(hTmpHvd, strCmd, sbReturn, nBufferSize, ref nReturnSize) == HRESULT.S_OK)
                {
                    nBufferSize = 1024;
                    StringBuilder sbRetCmpnt = new StringBuilder(nBufferSize, nBufferSize);
                    HvDeviceSdk.HVAPIUTILS_GetExeCmdRetInfoEx(true, sbReturn.ToString(), "GetDevType", "DevType", sbRetCmpnt);
                    if (sbRetCmpnt.ToString() == "Mercury_300W")
                    {
                        emDevType = HVDeviceType.DEV_TYPE_HVMERCURY;
                    }
                    else if (sbRetCmpnt.ToString() == "DM6467_200W_LITE")
                    {
                        emDevType = HVDeviceType.DEV_TYPE_HVCAM_SINGLE;
                    }
                    else if (sbRetCmpnt.ToString() == "PCC200")
                    {
                        emDevType = HVDeviceType.DEV_TYPE_HVCAM_200W;
                    }
                    else if (sbRetCmpnt.ToString() == "DM6467_S")
                    {
                        emDevType = HVDeviceType.DEV_TYPE_HVSIGLE;
                    }
                    else
                    {
                        // When the DevType name is none of the four known ones, the whole reply is
                        // searched for PCC200A, which maps to DEV_TYPE_HVCAMERA.
                        if (sbReturn.ToString().IndexOf("PCC200A") != -1)
                        {
                            emDevType = HVDeviceType.DEV_TYPE_HVCAMERA;
                        }
                        else
                            emDevType = HVDeviceType.DEV_TYPE_UNKNOWN;
                    }
                }
                HvDeviceSdk.HVAPI_CloseEx(hTmpHvd);
            }
            return emDevType;
        }

        /// <summary>
        /// 设置IP地址
        /// </summary>
        /// <param name="Int64MacAddr">设备Mac地址</param>
        /// <param name="IP">设置的IP地址</param>
        /// <param name="Mask">设置的掩码</param>
        /// <param name="GateWay">设置的网关</param>
        /// <returns>成功/失败</returns>
        public static bool SetIPByMacAddr(long Int64MacAddr, string IP, string Mask, string GateWay)
        {
            // IP, mask and gateway are converted with IPToNumber, so each must be a dotted
            // four-part string. The device is addressed by its MAC, and no open handle is needed.
            if (HvDeviceSdk.HVAPI_SetIPByMacAddr(Int64MacAddr, IPToNumber(IP), IPToNumber(Mask), IPToNumber(GateWay)) == HRESULT.S_OK)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 设置OSD
        /// </summary>
        /// <param name="hHandle">The hHandle<see cref="IntPtr"/></param>
        /// <param name="szText">The szText<see cref="string"/></param>
        /// <param name="nFontSize">The nFontSize<see cref="int"/></param>
        /// <returns>The <see cref="bool"/></returns>
        public bool SetOSD(IntPtr hHandle, string szText, int nFontSize)
        {
            int iVideoIndex0 = 0;
            bool bEnable = true;
            // Configures the overlay on video 0 in this order: overlay on, plate overlay on, font
            // size and colour (237, 28, 36), position (10, 10), then text. Every SDK result is
            // ignored, so the method returns true even if all calls fail.
            if (HvDeviceSdk.HVAPI_SetOSDEnable(hHandle, iVideoIndex0, bEnable) != HRESULT.S_OK)
            {
            }
            if (HvDeviceSdk.HVAPI_SetOSDPlateEnable(hHandle, iVideoIndex0, bEnable) != HRESULT.S_OK)
            {
            }
            //字体设置 红色
            int r = 237, g = 28, b = 36;
            if (HvDeviceSdk.HVAPI_SetOSDFont(hHandle, iVideoIndex0, nFontSize, r, g, b) != HRESULT.S_OK)
            {
            }
            //坐标设置
            int nX = 10, nY = 10;
            if (HvDeviceSdk.HVAPI_SetOSDPos(hHandle, iVideoIndex0, nX, nY) != HRESULT.S_OK)
            {
            }
            if (HvDeviceSdk.HVAPI_SetOSDText(hHandle, iVideoIndex0, szText) != HRESULT.S_OK)
            {
            }
            return true;
        }
        #endregion
        #endregion
    }
}
