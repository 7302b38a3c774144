/*
 * Declares P/Invoke bindings to the native library SzLPRSDK.dll: a network configuration struct,
 * callback delegate types and static extern functions. There is no managed logic here, and each
 * call goes straight to native code. Many functions take an int handle as their first argument,
 * and many exchange data through caller-allocated byte arrays passed with their lengths.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime;

namespace ParkingClient.Robot
{
    public class VZClientSDK
    {
        #region 结构体
        /// <summary>
        /// Sequential Ansi layout: fields sit in declaration order and each string is an inline
        /// single-byte character array. The size is 4 + 5×24 + 128 + 24 + 24 + 4 + 32 = 336 bytes.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        public struct SZ_LPRC_NETCFG// 参数
        {
            public int dhcp_enable;
            /// <summary>
            /// ByValTStr with SizeConst 24 reserves 24 bytes inline and one goes to the terminator,
            /// so at most 23 characters survive. Longer strings are cut when marshalled to native
            /// code.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 24)]
            public string ipaddr;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 24)]
            public string netmask;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 24)]
            public string gateway;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 24)]
            public string dns;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 24)]
            public string mac;
            /// <summary>
            /// des is the widest field at 128 bytes, which leaves room for 127 characters.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
            public string des;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 24)]
            public string expiretime;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 24)]
            public string userId;
            /// <summary>
            /// This 4-byte int sits at offset 300, right after userId, which ends at byte 299.
            /// </summary>
            public int http_port;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
            public string devtype;
        };

        #endregion

        #region 委托定义
        /// <summary>
        /// 回调
        /// </summary>    
        /// <param name="handle"></param>
        /// <param name="RetBuf"></param>  
        /// <param name="RetLet"></param>
        /// <param name="lpContext"></param>
        /// <returns></returns>
        public delegate int RecognitionCallBack(int handle, IntPtr RetBuf, int RetLet, IntPtr lpContext);
        /// <summary>
        /// SizeParamIndex 3 points at len, counting parameters from zero (handle, msgType,
        /// lpStruct, len), so the marshaller builds lpStruct as a len-byte array copied from native
        /// memory.
        /// </summary>
        public delegate int MessageCallBack(int handle, int msgType, [MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 3)] Byte[] lpStruct, int len, IntPtr lpContext);
        /// <summary>
        /// Both arguments arrive as raw pointers, so nothing is marshalled into managed types for
        /// the handler automatically.
        /// </summary>
        public delegate int FindDeviceCallback(IntPtr netCfg, IntPtr obj);
        public delegate int DeviceSendMsgToPc(int handle, IntPtr RetBuf, int RetLet, IntPtr lpContext);
        /// <summary>
        /// 回调
        /// </summary>
        /// <param name="percent"> 当前的进度</param>
        /// <param name="obj"> 上层运用程序的上下文参数</param>
        /// <returns></returns>
        public delegate int UpdateStatusFunCallBack(int handle, int percent, IntPtr obj);
        #endregion

        #region SDK 方法

        /// <summary>
        /// A relative path, one directory up and then into Robot; every import below resolves
        /// through this single constant.
        /// </summary>
        private const string LoadDllPath = @"..\Robot\SzLPRSDK.dll";

        /// <summary>
        /// CharSet.Ansi makes string parameters pass as single-byte, null-terminated text.
        /// </summary>
        [DllImport(LoadDllPath, CharSet = CharSet.Ansi)]
        public static extern int SzLPRClient_StartFindRobot(VZClientSDK.FindDeviceCallback func, IntPtr pUserData);
        [DllImport(LoadDllPath, CharSet = CharSet.Ansi)]
        public static extern int SzLPRClient_StartFindFaceSeriesDevice(VZClientSDK.FindDeviceCallback func, IntPtr pUserData);
        [DllImport(LoadDllPath, CharSet = CharSet.Ansi)]
        public static extern int SzLPRClient_StopFindRobot(int handle);
        [DllImport(LoadDllPath, CharSet = CharSet.Ansi)]
        public static extern int SzLPRClient_SDKInit();
        [DllImport(LoadDllPath, CharSet = CharSet.Ansi)]
        public static extern void SzLPRClient_SDKEnd();
        [DllImport(LoadDllPath, CharSet = CharSet.Ansi)]
        public static extern int SzLPRClient_SDKLog(bool bOpen);
        /// <summary>
        /// The IP goes in as a raw byte array whose encoding the caller chooses, while user name
        /// and password are strings marshalled as ANSI text.
        /// </summary>
        [DllImport(LoadDllPath, CharSet = CharSet.Ansi)]
        public static extern int SzLPRClient_ConnectRobot(Byte[] pStrIP, int wPort, string pStrUserName, string pStrPassword);
        [DllImport(LoadDllPath, CharSet = CharSet.Ansi)]
        public static extern int SzLPRClient_ConnectRobotStop(int handle);
        /// <summary>
        /// A delegate instance handed to native code has to stay referenced from managed code for
        /// as long as the library may call it, or the garbage collector can reclaim it.
        /// </summary>
        [DllImport(LoadDllPath, CharSet = CharSet.Ansi)]
        public static extern int SzLPRClient_SetRecognitionCallBack(int handle, VZClientSDK.RecognitionCallBack func, IntPtr pUserData);
        [DllImport(LoadDllPath, CharSet = CharSet.Ansi)]
        public static extern int SzLPRClient_SetRobotStateCallBack(int handle, VZClientSDK.MessageCallBack func, IntPtr pUserData);
        [DllImport(LoadDllPath, CharSet = CharSet.Ansi)]
        public static extern int SzLPRClient_SetDeviceSendMsgToPcCallBack(int handle, VZClientSDK.DeviceSendMsgToPc func, IntPtr pUserData);

        /// <summary>
        /// The file path is a Byte[] rather than a string, so the caller controls its encoding and
        /// terminator.
        /// </summary>
        [DllImport(LoadDllPath, CharSet = CharSet.Ansi)]
        public static extern int SzLPRClient_UpgradeRobotCMD(int handle, Byte[] pFullPathName);
        [DllImport(LoadDllPath, CharSet = CharSet.Ansi)]
        public static extern int SzLPRClient_UpgradeRobotCallBackStatus(int handle, VZClientSDK.UpdateStatusFunCallBack pUpdateStatusFun, IntPtr pUserData);

        /// <summary>
        /// Output calls like this one write into the caller's Byte[] and receive its length in the
        /// next argument, so the array must exist before the call, for example new byte[1024]
        /// passed with 1024.
        /// </summary>
        [DllImport(LoadDllPath, CharSet = CharSet.Ansi)]
        public static extern int SzLPRClient_GetRobotCpuInfo(int handle, Byte[] outInfo, int OutInfoLen);
        [DllImport(LoadDllPath, CharSet = CharSet.Ansi)]
        public static extern int SzLPRClient_GetRobotTime(int handle, Byte[] outInfo, int OutInfoLen);
        /// <summary>
        /// The input is a string passed with an explicit length, and any reply lands in retBuf,
        /// sized by retBufLen.
        /// </summary>
        [DllImport(LoadDllPath, CharSet = CharSet.Ansi)]
        public static extern int SzLPRClient_SetRobotTime(int handle, string SetTime, int SetLen, Byte[] retBuf, int retBufLen);
        [DllImport(LoadDllPath, CharSet = CharSet.Ansi)]
        public static extern int SzLPRClient_DeleteWhiteList(int handle, Byte[] retBuf, int retBufLen);
        /// <summary>
        /// Byte arrays are pinned for the duration of the call and passed as a pointer to their
        /// first element, with SetLen passed alongside.
        /// </summary>
        [DllImport(LoadDllPath, CharSet = CharSet.Ansi)]
        public static extern int SzLPRClient_SetWhiteList(int handle, Byte[] SetBuf, int SetLen, Byte[] retBuf, int retBufLen);
        [DllImport(LoadDllPath, CharSet = CharSet.Ansi)]
        public static extern int SzLPRClient_DeleteRobotAdvertPic(int handle, Byte[] retBuf, int retBufLen);
        [DllImport(LoadDllPath, CharSet = CharSet.Ansi)]
        public static extern int SzLPRClient_SetRobotAdvertPic(int handle, Byte[] SetBuf, int SetLen, Byte[] retBuf, int retBufLen);
        [DllImport(LoadDllPath, CharSet = CharSet.Ansi)]
        public static extern int SzLPRClient_RobotOpenDoor(int handle,Byte[] retBuf, int retBufLen);

        [DllImport(LoadDllPath, CharSet = CharSet.Ansi)]
        public static extern int SzLPRClient_GetRobotPara(int handle, Byte[] retBuf, int retBufLen);
        [DllImport(LoadDllPath, CharSet = CharSet.Ansi)]
        public static extern int SzLPRClient_SetRobotPara(int handle, Byte[] SetBuf, int SetLen, Byte[] retBuf, int retBufLen);
        [DllImport(LoadDllPath, CharSet = CharSet.Ansi)]
        public static extern int SzLPRClient_RobotReset(int handle, string SetBuf, int SetLen, Byte[] retBuf, int retBufLen);
        [DllImport(LoadDllPath, CharSet = CharSet.Ansi)]
        public static extern int SzLPRClient_RobotParaRestoreFactorySettings(int handle, Byte[] retBuf, int retBufLen);

        [DllImport(LoadDllPath, CharSet = CharSet.Ansi)]
        public static extern int SzLPRClient_RobotCommonCMD(int handle, Byte[] SetBuf, int SetLen, Byte[] retBuf, int retBufLen);
        [DllImport(LoadDllPath, CharSet = CharSet.Ansi)]
        public static extern int SzLPRClient_GetRobotLog(int handle, string SetBuf, int SetLen, Byte[] retBuf, int retBufLen);
        [DllImport(LoadDllPath, CharSet = CharSet.Ansi)]
        public static extern int SzLPRClient_DeleteRobotLog(int handle, Byte[] retBuf, int retBufLen);
        /// <summary>
        /// Takes a raw pointer, so a caller holding an SZ_LPRC_NETCFG value has to marshal it to
        /// unmanaged memory first, for example with Marshal.StructureToPtr.
        /// </summary>
        [DllImport(LoadDllPath, CharSet = CharSet.Ansi)]
        public static extern int SzLPRClient_ChangeRobotNetworkParam(IntPtr netCfg);
        [DllImport(LoadDllPath, CharSet = CharSet.Ansi)]
        public static extern int SzLPRClient_GetRobotVersionInfo(int handle, Byte[] retBuf, int retBufLen);
        /// <summary>
        /// Both the path and the JSON are marshalled as ANSI strings, so characters missing from
        /// the system's ANSI code page do not survive the conversion.
        /// </summary>
        [DllImport(LoadDllPath, CharSet = CharSet.Ansi)]
        public static extern int SzLPRClient_TransferFileCMD(int handle, string strPath, string strJson);

        /// <summary>
        /// Returns void, unlike SzLPRClient_SDKLog, which takes the same kind of bool flag and
        /// returns an int.
        /// </summary>
        [DllImport(LoadDllPath, CharSet = CharSet.Ansi)]
        public static extern void SzLPRClient_OpenLog(bool isTrue);

        #endregion
    }
}
