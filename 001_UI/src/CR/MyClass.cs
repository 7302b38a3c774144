using System;
using System.Runtime.InteropServices;

namespace UI.CR
{
    /// <summary>
    /// Byte-backed, so the values fit the byte fields ucDayFmt and ucTimeFmt.
    /// </summary>
    public enum DAY_FORMAT_E : byte { DAY_FORMAT_Y_M_D, DAY_FORMAT_M_D_Y, DAY_FORMAT_D_M_Y }
    public enum TIME_FORMAT_E : byte { TIME_FORMAT_24, TIME_FORMAT_12 }

    /// <summary>
    /// ZNYKTY14 相机的网络 SDK（NetSDK.dll）：相机、视频、485 透传、道闸和各项设置。
    /// The Query/Set calls return 0 on success; the structs are byte-packed as the library lays them out.
    /// </summary>
    public class MyClass
    {
        /// <summary>
        /// Every import below resolves this library by file name, so it must be on the DLL search
        /// path.
        /// </summary>
        public const string dllname = "NetSDK.dll";

        /// <summary>
        /// Pack = 1 removes all padding, so T_DCTimeSetup is 2 + 7 = 9 bytes. Adding or reordering
        /// a field shifts everything the library reads after it.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct T_DCTimeSetup { public ushort usYear; public byte ucMonth, ucDay, ucHour, ucMinute, ucSecond, ucDayFmt, ucTimeFmt; }
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct T_Subtitle
        {
            public byte ucIndex, ucEnabled, ucWeekEnabled, ucReserved;
            public ushort usPosX, usPosY;
            /// <summary>
            /// 64 16-bit units, 128 bytes, making T_Subtitle 4 + 4 + 128 = 136 bytes. An assigned
            /// array must have exactly 64 elements.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)] public ushort[] ausContent;
        }
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct T_WhiteListMode { public byte ucMode, ucArmyPoliceEn, ucReserved1, ucReserved2; }
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct T_WLFuzzyMatch { public byte ucMatchMode, ucValue, ucReserved1, ucReserved2; }
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct T_VehicleVAFunSetup
        {
            /// <summary>
            /// With Pack = 1 this struct is 4 + 8 + 4 = 16 bytes.
            /// </summary>
            public uint uiPlateDefaultWord;
            public byte ucLocalCity, ucPlateDirection, ucCpTimeInterval, ucPlateFeature, ucPolicePlate, ucPlateRealTimeShowEn, ucRecRegShowEn, ucReserved;
            public ushort usMinPlateW, usMaxPlateW;
        }
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct T_DetectPlateType { public ushort usTypeBit, usReserved; }
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct T_DetectModeSetup { public byte ucDetectMode, ucReserved1, ucReserved2, ucReserved3; }
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct T_LoopParamSetup { public byte ucMode, ucReserved; public ushort usLoopInterval; }
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct T_Point { public short sX, sY; }
        /// <summary>
        /// Four points of 4 bytes each, 16 bytes. The array must have exactly 4 elements.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct T_VideoDetectParamSetup { [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)] public T_Point[] atPlateRegion; }
        /// <summary>
        /// Fixed 256-byte path buffer: the path goes in as bytes in an encoding the caller chooses,
        /// and the array must be 256 long.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct T_ImportConfigSetup { [MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)] public byte[] aucFilePath; }
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct T_ExportConfigSetup { [MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)] public byte[] aucFilePath; }
        /// <summary>
        /// 2 + 2 + 256 = 260 bytes.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct T_UpdateSetup { public ushort usFileType, usReserved; [MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)] public byte[] aucFilePath; }
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct T_QueVersionRsp
        {
            /// <summary>
            /// Raw bytes, not strings; the caller converts them to text.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)] public byte[] szKernelVersion;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)] public byte[] szFileSystemVersion;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)] public byte[] szAppVersion;
        }
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct T_ControlGate { public byte ucState, ucReserved1, ucReserved2, ucReserved3; }

        /// <summary>
        /// These delegates have no UnmanagedFunctionPointer attribute, so they marshal with the
        /// platform default convention. An instance registered with Net_SetDrawFunCallBack must
        /// stay referenced while registered.
        /// </summary>
        public delegate int FDrawFunCallBack(int tHandle, IntPtr hdc, int width, int height, IntPtr obj);
        public delegate void FNetFindDeviceCallback(IntPtr ptDeviceInfo, IntPtr obj);

        [DllImport(dllname)] public static extern int Net_Init();
        [DllImport(dllname)] public static extern int Net_UNinit();
        [DllImport(dllname)] public static extern int Net_AddCamera(string ptIp);
        [DllImport(dllname)] public static extern int Net_DelCamera(int tHandle);
        [DllImport(dllname)] public static extern int Net_DisConnCamera(int tHandle);
        [DllImport(dllname)] public static extern int Net_StartVideo(int tHandle, int niStreamType, IntPtr hWnd);
        [DllImport(dllname)] public static extern int Net_StopVideo(int tHandle);
        [DllImport(dllname)] public static extern int Net_ShowPlateRegion(int tHandle, int nType);
        [DllImport(dllname)] public static extern int Net_SetDrawFunCallBack(int tHandle, FDrawFunCallBack fDraw, IntPtr obj);
        /// <summary>
        /// String arguments marshal as ANSI by default, so path characters outside the system code
        /// page do not survive.
        /// </summary>
        [DllImport(dllname)] public static extern int Net_SaveImageToJpeg(int tHandle, string ucPathNmme);
        /// <summary>
        /// ucLen is a byte, so one call carries at most 255 bytes and must not exceed pData's
        /// length.
        /// </summary>
        [DllImport(dllname)] public static extern int Net_TransRS485Data(int tHandle, byte ucIndex, byte[] pData, byte ucLen);
        /// <summary>
        /// Unlike the ref-struct calls, this one takes a raw pointer, so the caller marshals the
        /// 4-byte T_ControlGate into unmanaged memory itself.
        /// </summary>
        [DllImport(dllname)] public static extern int Net_GateSetup(int tHandle, IntPtr ptControlGate);
        [DllImport(dllname)] public static extern int Net_QueryTimeSetup(int tHandle, ref T_DCTimeSetup p);
        [DllImport(dllname)] public static extern int Net_TimeSetup(int tHandle, ref T_DCTimeSetup p);
        [DllImport(dllname)] public static extern int Net_QueryVideoSubtitleSetup(int tHandle, ref T_Subtitle p);
        [DllImport(dllname)] public static extern int Net_VideoSubtitleSetup(int tHandle, ref T_Subtitle p);
        [DllImport(dllname)] public static extern int Net_QueryWhiteListMode(int tHandle, ref T_WhiteListMode p);
        [DllImport(dllname)] public static extern int Net_SetWhiteListMode(int tHandle, ref T_WhiteListMode p);
        [DllImport(dllname)] public static extern int Net_QueryWLFuzzyMatchMode(int tHandle, ref T_WLFuzzyMatch p);
        [DllImport(dllname)] public static extern int Net_SetWLFuzzyMatchMode(int tHandle, ref T_WLFuzzyMatch p);
        [DllImport(dllname)] public static extern int Net_QueryVehicleVAFunSetup(int tHandle, ref T_VehicleVAFunSetup p);
        [DllImport(dllname)] public static extern int Net_VehicleVAFunSetup(int tHandle, ref T_VehicleVAFunSetup p);
        [DllImport(dllname)] public static extern int Net_QueryDetectPlateType(int tHandle, ref T_DetectPlateType p);
        [DllImport(dllname)] public static extern int Net_SetDetectPlateType(int tHandle, ref T_DetectPlateType p);
        [DllImport(dllname)] public static extern int Net_QueryDetectModeSetup(int tHandle, ref T_DetectModeSetup p);
        [DllImport(dllname)] public static extern int Net_DetectModeSetup(int tHandle, ref T_DetectModeSetup p);
        [DllImport(dllname)] public static extern int Net_QueryLoopDetectSetup(int tHandle, ref T_LoopParamSetup p);
        [DllImport(dllname)] public static extern int Net_LoopDetectSetup(int tHandle, ref T_LoopParamSetup p);
        [DllImport(dllname)] public static extern int Net_QueryVideoDetectSetup(int tHandle, ref T_VideoDetectParamSetup p);
        [DllImport(dllname)] public static extern int Net_VideoDetectSetup(int tHandle, ref T_VideoDetectParamSetup p);
        [DllImport(dllname)] public static extern int Net_QuerySysVersion(int tHandle, ref T_QueVersionRsp p);
        [DllImport(dllname)] public static extern int Net_StoreConfig(int tHandle);
        [DllImport(dllname)] public static extern int Net_ReStoreConfig(int tHandle);
        [DllImport(dllname)] public static extern int Net_SetupRestore(int tHandle);
        [DllImport(dllname)] public static extern int Net_ImportConfig(int tHandle, ref T_ImportConfigSetup p);
        [DllImport(dllname)] public static extern int Net_ExportConfig(int tHandle, ref T_ExportConfigSetup p);
        [DllImport(dllname)] public static extern int Net_ExportLog(int tHandle, string ucPathNmme);
        [DllImport(dllname)] public static extern int Net_FileUpdate(int tHandle, ref T_UpdateSetup p);
    }

    /// <summary>The WM_COPYDATA block and the small message parameter the windows send each other.</summary>
    public struct COPYDATASTRUCT { public IntPtr dwData; public int cbData; [MarshalAs(UnmanagedType.LPStr)] public string lpData; }
    public struct My_lParam { public int i; public string s; }
}

namespace UI
{
    /// <summary>The same SDK as <see cref="CR.MyClass"/>, as the device code names it.</summary>
    public class MyClass : CR.MyClass { }
}
