using System;
using System.Runtime.InteropServices;

namespace UI.CR
{
    /// <summary>The Vz plate camera SDK (VzLPRSDK.dll): the calls, structs and callbacks the monitoring window uses.</summary>
    public class VzClientSDK
    {
        /// <summary>
        /// Every import below keeps the DllImport defaults: ANSI string marshalling and the
        /// platform calling convention, which is StdCall on 32-bit Windows and so matches the
        /// callback delegates.
        /// </summary>
        const string Dll = "VzLPRSDK.dll";
        /// <summary>
        /// VZ_LPRC_RESULT_TYPE_NUM (6) counts the result types 0-5 rather than naming one.
        /// VZ_LPRC_RESULT_REAL_TIME is an alias that shares value 0 with VZ_LPRC_RESULT_REALTIME.
        /// </summary>
        public enum VZ_LPRC_RESULT_TYPE { VZ_LPRC_RESULT_REALTIME, VZ_LPRC_RESULT_STABLE, VZ_LPRC_RESULT_FORCE_TRIGGER, VZ_LPRC_RESULT_IO_TRIGGER, VZ_LPRC_RESULT_VLOOP_TRIGGER, VZ_LPRC_RESULT_MULTI_TRIGGER, VZ_LPRC_RESULT_TYPE_NUM, VZ_LPRC_RESULT_REAL_TIME = VZ_LPRC_RESULT_REALTIME }
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        public struct TH_PlateResult
        {
            /// <summary>
            /// With CharSet.Ansi each char marshals as one byte, so license and color take 16 and 8
            /// bytes and the five ints start at offset 24. Field order and sizes must match the
            /// native struct.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)] public char[] license;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)] public char[] color;
            public int nColor, nType, nConfidence, nBright, nDirection;
        }
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        public struct VZ_LPR_MSG_PLATE_INFO
        {
            /// <summary>
            /// ByValTStr fields are fixed inline buffers of 64 + 3 × 260 = 844 bytes, so startIndex
            /// sits at offset 844. Longer strings are cut to fit.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)] public string plate;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)] public string Files;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)] public string FilesJpg;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)] public string CPHFilesJpg;
            public int startIndex;
        }
        /// <summary>
        /// C# structs default to sequential layout, so six uints make 24 bytes. SetDateTime takes
        /// an IntPtr, so this struct has to be copied to unmanaged memory before that call.
        /// </summary>
        public struct VZ_DATE_TIME_INFO { public uint uYear, uMonth, uMDay, uHour, uMin, uSec; }
        public struct VZ_DEV_SERIAL_NUM { public uint uHi, uLo; }
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        public delegate int VZLPRC_PLATE_INFO_CALLBACK(int handle, IntPtr pUserData, IntPtr pResult, uint uNumPlates, VZ_LPRC_RESULT_TYPE eResultType, IntPtr pImgFull, IntPtr pImgPlateClip);
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        public delegate void VZLPRC_VIDEO_FRAME_CALLBACK(int handle, IntPtr pUserData, IntPtr pFrame);
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        public delegate void VZDEV_SERIAL_RECV_DATA_CALLBACK(int nSerialHandle, IntPtr pRecvData, int uRecvSize, IntPtr pUserData);

        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        public delegate void VZLPRC_FIND_DEVICE_CALLBACK(string pStrDevName, string pStrIPAddr, ushort usPort1, ushort usType, uint SL, uint SH, string netmask, string gateway, IntPtr pUserData);
        [DllImport(Dll)] public static extern int VZLPRClient_StartFindDevice(VZLPRC_FIND_DEVICE_CALLBACK func, IntPtr pUserData);
        [DllImport(Dll)] public static extern void VZLPRClient_StopFindDevice();
        [DllImport(Dll)] public static extern int VzLPRClient_Setup();
        [DllImport(Dll)] public static extern void VzLPRClient_Cleanup();
        [DllImport(Dll)] public static extern int VzLPRClient_Open(string pStrIP, ushort wPort, string pStrUserName, string pStrPassword);
        [DllImport(Dll)] public static extern int VzLPRClient_Close(int handle);
        [DllImport(Dll)] public static extern int VzLPRClient_ForceTrigger(int handle);
        [DllImport(Dll)] public static extern int VzLPRClient_SetIsShowPlateRect(int handle, int bShow);
        [DllImport(Dll)] public static extern int VzLPRClient_ReadUserData(int handle, IntPtr pBuffer, int uSizeBuf);
        [DllImport(Dll)] public static extern int VzLPRClient_GetSerialNumber(int handle, ref VZ_DEV_SERIAL_NUM pSN);
        [DllImport(Dll)] public static extern int VzLPRClient_StartRealPlay(int handle, IntPtr hWnd);
        [DllImport(Dll)] public static extern int VzLPRClient_StopRealPlay(int hRealHandle);
        [DllImport(Dll)] public static extern int VzLPRClient_SetPlateInfoCallBack(int handle, VZLPRC_PLATE_INFO_CALLBACK func, IntPtr pUserData, int bEnableImage);
        [DllImport(Dll)] public static extern int VzLPRClient_SetOfflineCheck(int handle);
        [DllImport(Dll)] public static extern int VzLPRClient_CancelOfflineCheck(int handle);
        [DllImport(Dll)] public static extern int VzLPRClient_SerialStart(int handle, int nSerialPort, VZDEV_SERIAL_RECV_DATA_CALLBACK func, IntPtr pUserData);
        [DllImport(Dll)] public static extern int VzLPRClient_SerialSend(int nSerialHandle, IntPtr pData, int uSizeData);
        /// <summary>
        /// uSizeData must not exceed pData.Length.
        /// </summary>
        [DllImport(Dll)] public static extern int VzLPRClient_SerialSendbyte(int nSerialHandle, byte[] pData, int uSizeData);
        [DllImport(Dll)] public static extern int VzLPRClient_SetDateTime(int handle, IntPtr pDTInfo);
        [DllImport(Dll)] public static extern int VzLPRClient_GetSnapShootToJpeg2(int hRealHandle, string pFullPathName, int nQuality);
        [DllImport(Dll)] public static extern int VzLPRClient_SetIOOutputAuto(int handle, int uChnId, int nDuration);
        [DllImport(Dll)] public static extern int VzLPRClient_ImageSaveToJpeg(IntPtr pImgInfo, string pFullPathName, int nQuality);
    }
}

namespace UI
{
    /// <summary>The same Vz camera SDK, under the name the lane-command helpers use.</summary>
    public class VzClientSDK : CR.VzClientSDK { }
}
