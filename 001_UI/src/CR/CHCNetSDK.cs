using System;
using System.Runtime.InteropServices;

namespace UI.CR
{
    /// <summary>硬盘录像机（NVR）的网络 SDK（HCNetSDK.dll）：登录、IP 通道参数和按时间回放。</summary>
    public static class CHCNetSDK
    {
        /// <summary>
        /// Resolved by file name on first call, so HCNetSDK.dll must be on the DLL search path or
        /// every import below throws DllNotFoundException.
        /// </summary>
        const string Dll = "HCNetSDK.dll";
        public const uint NET_DVR_GET_IPPARACFG = 1048;
        /// <summary>
        /// Control codes for the dwControlCode argument of NET_DVR_PlayBackControl_V40.
        /// </summary>
        public const uint NET_DVR_PLAYSTART = 1, NET_DVR_PLAYPAUSE = 3, NET_DVR_PLAYRESTART = 4, NET_DVR_PLAYFAST = 5, NET_DVR_PLAYSLOW = 6, NET_DVR_PLAYNORMAL = 7;

        /// <summary>
        /// These structs use sequential layout with default packing. Field order and each SizeConst
        /// must match the native struct, or every field after a mismatch is read at a shifted
        /// offset.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct NET_DVR_DEVICEINFO_V30
        {
            /// <summary>
            /// An array assigned here before a call must hold exactly 48 bytes, because it is
            /// copied inline into the native struct.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 48)] public byte[] sSerialNumber;
            public byte byAlarmInPortNum, byAlarmOutPortNum, byDiskNum, byDVRType, byChanNum, byStartChan, byAudioChanNum, byIPChanNum;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 24)] public byte[] byRes1;
        }
        [StructLayout(LayoutKind.Sequential)]
        public struct NET_DVR_IPADDR
        {
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)] public string sIpV4;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 128)] public byte[] byIPv6;
        }
        [StructLayout(LayoutKind.Sequential)]
        public struct NET_DVR_IPDEVINFO
        {
            public uint dwEnable;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)] public byte[] sUserName;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)] public byte[] sPassword;
            public NET_DVR_IPADDR struIP;
            public ushort wDVRPort;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 34)] public byte[] byRes;
        }
        [StructLayout(LayoutKind.Sequential)]
        public struct NET_DVR_IPCHANINFO
        {
            public byte byEnable, byIPID, byChannel, byIPIDHigh;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)] public byte[] byRes;
        }
        [StructLayout(LayoutKind.Sequential)]
        public struct NET_DVR_IPPARACFG
        {
            public uint dwSize;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)] public NET_DVR_IPDEVINFO[] struIPDevInfo;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)] public byte[] byAnalogChanEnable;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)] public NET_DVR_IPCHANINFO[] struIPChanInfo;
        }
        [StructLayout(LayoutKind.Sequential)]
        public struct NET_DVR_TIME { public uint dwYear, dwMonth, dwDay, dwHour, dwMinute, dwSecond; }
        [StructLayout(LayoutKind.Sequential)]
        public struct NET_DVR_STREAM_INFO
        {
            public int dwSize;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)] public byte[] byID;
            public int dwChannel;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)] public byte[] byRes;
        }
        [StructLayout(LayoutKind.Sequential)]
        public struct NET_DVR_VOD_PARA
        {
            public int dwSize;
            public NET_DVR_STREAM_INFO struIDInfo;
            public NET_DVR_TIME struBeginTime, struEndTime;
            public IntPtr hWnd;
            public byte byDrawFrame, byVolumeType, byVolumeNum, byStreamType;
            public uint dwFileIndex;
            public byte byAudioFile, byCourseFile, byDownload, byOptimalStreamType;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)] public byte[] byRes2;
        }
        /// <summary>
        /// A delegate handed to native code must stay referenced from managed code for as long as
        /// the library may call it, or the GC can collect it.
        /// </summary>
        public delegate void REALDATACALLBACK(int lRealHandle, uint dwDataType, IntPtr pBuffer, uint dwBufSize, IntPtr pUser);

        [DllImport(Dll)] public static extern bool NET_DVR_Init();
        [DllImport(Dll)] public static extern int NET_DVR_Login_V30(string sDVRIP, int wDVRPort, string sUserName, string sPassword, ref NET_DVR_DEVICEINFO_V30 lpDeviceInfo);
        /// <summary>
        /// lpOutBuffer must be unmanaged memory of at least dwOutBufferSize bytes, for example
        /// Marshal.SizeOf(typeof(NET_DVR_IPPARACFG)) from Marshal.AllocHGlobal. The result is read
        /// back with Marshal.PtrToStructure.
        /// </summary>
        [DllImport(Dll)] public static extern bool NET_DVR_GetDVRConfig(int lUserID, uint dwCommand, int lChannel, IntPtr lpOutBuffer, uint dwOutBufferSize, ref uint lpBytesReturned);
        /// <summary>
        /// The returned handle is the lPlayHandle for PlayBackControl_V40 and StopPlayBack.
        /// </summary>
        [DllImport(Dll)] public static extern int NET_DVR_PlayBackByTime_V40(int lUserID, ref NET_DVR_VOD_PARA pVodPara);
        [DllImport(Dll)] public static extern bool NET_DVR_PlayBackControl_V40(int lPlayHandle, uint dwControlCode, IntPtr lpInBuffer, uint dwInValue, IntPtr lpOutBuffer, IntPtr lpOutValue);
        [DllImport(Dll)] public static extern bool NET_DVR_StopPlayBack(int lPlayHandle);
    }
}
