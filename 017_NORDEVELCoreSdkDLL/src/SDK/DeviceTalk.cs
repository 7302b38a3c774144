namespace NORDEVEL.Core.SdkDLL.SDK
{
    /// <summary>
    /// 旧设备通讯对象: 旧设备不回传识别结果和图片, 只有 DeviceBase 的功能 (IO 模块开闸).
    /// </summary>
    public class DeviceTalk : DeviceBase, IDeviceTalk
    {
        /// <summary>
        /// This class never raises these events, so handlers attached on old devices never fire.
        /// </summary>
        public event ResultDelegate EventResult_0;
        public event ResultDelegate2 EventResult2_0;
        public event ResultDelegate EventResult_1;
        public event ResultDelegate2 EventResult2_1;
        public event ResultInfoDelegate EventResultInfo;

        public string GetImageFile(int videoIndex)
        {
            // An empty string means no captured image.
            return "";
        }

        // 旧设备不叠加视频文字.
        public void SetVideoText(string videoTxt, int VideoTextFontSize)
        {
        }
    }

    /// <summary>
    /// 抓图线程参数
    /// </summary>
    public class ThreadParamter
    {
        public int IndexVideo;
        public string FileName;
    }
}
