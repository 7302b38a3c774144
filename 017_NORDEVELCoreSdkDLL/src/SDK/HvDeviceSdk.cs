using System;
using System.Runtime.InteropServices;
using System.Text;

namespace NORDEVEL.Core.SdkDLL.SDK
{
    /// <summary>
    /// 识别相机 SDK (HvDevice.dll) 接口
    /// </summary>
    public static class HvDeviceSdk
    {
        /// <summary>
        /// Every import loads HvDevice.dll by name on first call, so a missing DLL throws
        /// DllNotFoundException at that call, not at startup.
        /// </summary>
        const string Dll = "HvDevice.dll";

        /// <summary>
        /// Ansi strings are marshaled in the system ANSI code page. Pass the returned handle to
        /// HVAPI_CloseEx when done.
        /// </summary>
        [DllImport(Dll, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        public static extern IntPtr HVAPI_OpenEx(string szAddr, string szApiVer);
        [DllImport(Dll, CallingConvention = CallingConvention.StdCall)]
        public static extern HRESULT HVAPI_CloseEx(IntPtr hHandle);
        /// <summary>
        /// pFunc is a raw function pointer. If it comes from Marshal.GetFunctionPointerForDelegate,
        /// keep that delegate referenced while the callback is registered, or the GC may collect it
        /// under native code.
        /// </summary>
        [DllImport(Dll, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        public static extern HRESULT HVAPI_SetCallBackEx(IntPtr hHandle, IntPtr pFunc, IntPtr pUserData, int iVideoID, uint iCallbackType, string szConnCmd);
        /// <summary>
        /// szRetBuf needs a capacity of at least nBufLen. nRetLen is passed by reference and read
        /// back after the call.
        /// </summary>
        [DllImport(Dll, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        public static extern HRESULT HVAPI_ExecCmdEx(IntPtr hHandle, string szCmd, StringBuilder szRetBuf, int nBufLen, ref int nRetLen);
        [DllImport(Dll, CallingConvention = CallingConvention.StdCall)]
        public static extern HRESULT HVAPI_GetConnStatusEx(IntPtr hHandle, uint nStreamType, out uint pdwConnStatus);
        [DllImport(Dll, CallingConvention = CallingConvention.StdCall)]
        public static extern HRESULT HVAPI_TriggerSignal(IntPtr hHandle, int iVideoID);
        /// <summary>
        /// Both list lengths are passed separately from their strings and must match them.
        /// </summary>
        [DllImport(Dll, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        public static extern HRESULT HVAPI_InportNameList(IntPtr hHandle, string szWhiteNameList, int iWhiteListLen, string szBlackNameList, int iBlackListLen);
        [DllImport(Dll, CallingConvention = CallingConvention.StdCall)]
        public static extern HRESULT HVAPI_SearchDeviceCount(ref int pdwDeviceCount);
        [DllImport(Dll, CallingConvention = CallingConvention.StdCall)]
        public static extern HRESULT HVAPI_GetDeviceAddr(int dwIndex, ref long dw64MacAddr, ref int dwIP, ref int dwMask, ref int dwGateway);
        [DllImport(Dll, CallingConvention = CallingConvention.StdCall)]
        public static extern HRESULT HVAPI_SetIPByMacAddr(long dw64MacAddr, int dwIP, int dwMask, int dwGateway);
        /// <summary>
        /// bool marshals as a 4-byte Win32 BOOL by default, here and in the other OSD calls.
        /// </summary>
        [DllImport(Dll, CallingConvention = CallingConvention.StdCall)]
        public static extern HRESULT HVAPI_SetOSDEnable(IntPtr hHandle, int iStreamId, bool fEnable);
        [DllImport(Dll, CallingConvention = CallingConvention.StdCall)]
        public static extern HRESULT HVAPI_SetOSDPlateEnable(IntPtr hHandle, int iStreamId, bool fEnable);
        [DllImport(Dll, CallingConvention = CallingConvention.StdCall)]
        public static extern HRESULT HVAPI_SetOSDFont(IntPtr hHandle, int iStreamId, int iFontSize, int iR, int iG, int iB);
        [DllImport(Dll, CallingConvention = CallingConvention.StdCall)]
        public static extern HRESULT HVAPI_SetOSDPos(IntPtr hHandle, int iStreamId, int iX, int iY);
        [DllImport(Dll, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        public static extern HRESULT HVAPI_SetOSDText(IntPtr hHandle, int iStreamId, string szText);
        /// <summary>
        /// szInfoValue has no length argument, so give it enough capacity before the call.
        /// </summary>
        [DllImport(Dll, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        public static extern HRESULT HVAPIUTILS_GetExeCmdRetInfoEx(bool fIsRet, string szRetXml, string szCmdName, string szInfoName, StringBuilder szInfoValue);
        [DllImport(Dll, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        public static extern HRESULT HVAPIUTILS_ParsePlateXmlStringEx(string pszXmlPlateInfo, StringBuilder pszPlateInfoBuf, int iPlateInfoBufLen);
        /// <summary>
        /// pbBitmapData is allocated by the caller, and pnBitmapDataLen is passed by reference and
        /// read back.
        /// </summary>
        [DllImport(Dll, CallingConvention = CallingConvention.StdCall)]
        public static extern HRESULT HVAPIUTILS_SmallImageToBitmapEx(IntPtr pbSmallImageData, ushort nSmallImageWidth, ushort nSmallImageHeight, byte[] pbBitmapData, ref int pnBitmapDataLen);
    }

    /// <summary>
    /// 视频显示库 (ShowVideo.dll) 接口
    /// </summary>
    public static class ShowVideoLib
    {
        const string Dll = "ShowVideo.dll";

        [DllImport(Dll, CallingConvention = CallingConvention.StdCall)]
        public static extern int InitShowVideoRunLib();
        [DllImport(Dll, CallingConvention = CallingConvention.StdCall)]
        public static extern IntPtr GetShowVideoObject(int iIndex, IntPtr hWnd);
        [DllImport(Dll, CallingConvention = CallingConvention.StdCall)]
        public static extern int CloseShowVideoObject(IntPtr pShowVideoObj);
        /// <summary>
        /// A ref byte passes one element's address, so pass arr[0] to pin the array. An empty array
        /// fails at the indexing.
        /// </summary>
        [DllImport(Dll, CallingConvention = CallingConvention.StdCall)]
        public static extern int ShowJpegToWindow(IntPtr pShowVideoObj, ref byte pbImage, int iImageLen, int iX, int iY);
        [DllImport(Dll, CallingConvention = CallingConvention.StdCall)]
        public static extern int DSShowVideo(IntPtr hWnd, int iWidth, int iHeight, ref byte pbFrame, int iFrameLen);
        [DllImport(Dll, CallingConvention = CallingConvention.StdCall)]
        public static extern int DSShowReleaseVideo(IntPtr hWnd);
    }
}
