// Stand-ins of the HIK (HCNetSDK) and Dahua (dhnetsdk) camera SDKs, with no camera on the network:
// every call fails.
using System;

namespace UI.Parking
{
    public static class CHCNetSDK
    {
        public struct NET_DVR_DEVICEINFO_V30 { public byte byChanNum, byStartChan; }
        public delegate void MSGCallBack(int lCommand, IntPtr pAlarmer, IntPtr pAlarmInfo, uint dwBufLen, IntPtr pUser);
        public static bool NET_DVR_SetCapturePictureMode(uint mode) => false;
        public static bool NET_DVR_CapturePicture(int lRealHandle, string sPicFileName) => false;
        public static bool NET_DVR_StopRealPlay(int lRealHandle) => false;
        public static bool NET_DVR_Cleanup() => true;
    }
    public delegate int fAnalyzerDataCallBack(int lAnalyzerHandle, uint dwAlarmType, IntPtr pAlarmInfo, IntPtr pBuffer, uint dwBufSize, IntPtr dwUser, int nSequence, IntPtr reserved);
    public delegate void fDisConnect(int lLoginID, IntPtr pchDVRIP, int nDVRPort, IntPtr dwUser);
    public delegate void fHaveReConnect(int lLoginID, IntPtr pchDVRIP, int nDVRPort, IntPtr dwUser);
    public struct NET_RECORDFILE_INFO { public uint ch, size; }
    public struct NET_DEVICEINFO { public byte byChanNum; }
}

namespace UI.CR
{
    /// <summary>Stand-in of the Dahua camera SDK wrapper: no camera, every call fails.</summary>
    public static class DHClient
    {
        public static bool DHCapturePicture(IntPtr hPlay, string file) => false;
        public static bool DHStopRealPlay(IntPtr hPlay) => false;
        public static bool DHStopLoadPic(IntPtr hLoad) => false;
        public static void DHCleanup() { }
    }
}

namespace UI.Parking
{
    /// <summary>Stand-in of the ICE (ZNYKTY13) camera SDK: no camera, every call fails.</summary>
    public static class ZNYKTY13
    {
        public static uint ICE_IPCSDK_Capture(IntPtr uid, byte[] buf, int size, ref uint len) { len = 0; return 0; }
        public static void ICE_IPCSDK_Close(IntPtr uid) { }
        public static void ICE_IPCSDK_Fini() { }
    }
}
