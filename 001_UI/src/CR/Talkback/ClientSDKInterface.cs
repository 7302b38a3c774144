using System;
using System.Text;
using System.Runtime.InteropServices;

namespace UI.CR.Talkback
{
    public class ClientSDKInterface
    {
        /// <summary>
        /// Every entry point here uses the Cdecl convention; dropping it on a new import would
        /// unbalance the native stack.
        /// </summary>
        public const string dllname = "DDPlatform.dll";

        /// <summary>
        /// 卸载DD平台SDK
        /// </summary>
        /// <returns></returns>
        [DllImport(dllname, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool DDPlat_Fini();
        /// <summary>
        /// 获得报警代号名称,前提是DD平台初始化成功
        /// </summary>
        /// <param name="pSzName"> 用于存储报警代号的名称缓冲区,len >= 32个字节</param>
        /// <param name="ulALCHandle">报警代号句柄</param>
        /// <returns></returns>
        [DllImport(dllname, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool DDPlat_GetALCName([MarshalAs(UnmanagedType.LPStr)] StringBuilder pSzName, uint ulALCHandle);
        /// <summary>
        /// 获得报警代号状态
        /// </summary>
        /// <param name="ulALCHandle"></param>
        /// <returns></returns>
        [DllImport(dllname, CallingConvention = CallingConvention.Cdecl)]
        public static extern uint DDPlat_GetALCState(uint ulALCHandle);
        /// <summary>
        /// 获得摄像机名称,前提是DD平台已经登录成功
        /// </summary>
        /// <param name="pSzName">>用于存储源的名称缓冲区,len >= 32 个字节</param>
        /// <param name="ulCameraID">CameraID,用于标识某个 Camera</param>
        /// <param name="ulUserHandle">登录后得到的用户句柄</param>
        /// <returns></returns>
        [DllImport(dllname, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool DDPlat_GetCameraName([MarshalAs(UnmanagedType.LPStr)] StringBuilder pSzName, uint ulCameraID, uint ulUserHandle);
        /// <summary>
        /// 获得camera的父Group的编号
        /// </summary>
        /// <param name="ulCameraID">CameraID,用于标识某个 Camera</param>
        /// <param name="ulUserHandle">登录后得到的用户句柄</param>
        /// <returns></returns>
        [DllImport(dllname, CallingConvention = CallingConvention.Cdecl)]
        public static extern uint DDPlat_GetCameraParent(uint ulCameraID, uint ulUserHandle);
        /// <summary>
        /// 获得Camera状态,前提是DD平台已经登录成功
        /// </summary>
        /// <param name="ulCameraID">CameraID,用于标识某个 Camera</param>
        /// <param name="ulUserHandle">登录后得到的用户句柄</param>
        /// <returns></returns>
        [DllImport(dllname, CallingConvention = CallingConvention.Cdecl)]
        public static extern uint DDPlat_GetCameraState(uint ulCameraID, uint ulUserHandle);
        /// <summary>
        /// 获得Camera类型,前提是DD平台已经登录成功
        /// </summary>
        /// <param name="ulCameraID">CameraID,用于标识某个 Camera</param>
        /// <param name="ulUserHandle">登录后得到的用户句柄</param>
        /// <returns></returns>
        [DllImport(dllname, CallingConvention = CallingConvention.Cdecl)]
        public static extern uint DDPlat_GetCameraType(uint ulCameraID, uint ulUserHandle);
        /// <summary>
        /// 获得CLI名称,前提是DD平台已经登录成功
        /// </summary>
        /// <param name="pSzName">用于存储CLI的名称缓冲区,len >= 32 个字节</param>
        /// <param name="ulUserHandle">登录后得到的用户句柄</param>
        /// <returns></returns>
        [DllImport(dllname, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool DDPlat_GetCLIName([MarshalAs(UnmanagedType.LPStr)] StringBuilder pSzName, uint ulUserHandle);
        /// <summary>
        /// 获得CLI状态,前提是DD平台已经登录成功
        /// </summary>
        /// <param name="ulUserHandle">登录后得到的用户句柄</param>
        /// <returns></returns>
        [DllImport(dllname, CallingConvention = CallingConvention.Cdecl)]
        public static extern uint DDPlat_GetCLIState(uint ulUserHandle);
        /// <summary>
        /// 获得Group名称,前提是DD平台已经登录成功
        /// </summary>
        /// <param name="pSzName"> 用于存储组的名称缓冲区,len >= 32 个字节</param>
        /// <param name="ulGroupID">Group ID</param>
        /// <param name="ulUserHandle">登录后得到的用户句柄</param>
        /// <returns></returns>
        [DllImport(dllname, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool DDPlat_GetGroupName([MarshalAs(UnmanagedType.LPStr)] StringBuilder pSzName, uint ulGroupID, uint ulUserHandle);
        /// <summary>
        /// 获得Group的父Group
        /// </summary>
        /// <param name="ulGroupID">Group ID</param>
        /// <param name="ulUserHandle">登录后得到的用户句柄</param>
        /// <returns></returns>
        [DllImport(dllname, CallingConvention = CallingConvention.Cdecl)]
        public static extern uint DDPlat_GetGroupParent(uint ulGroupID, uint ulUserHandle);
        /// <summary>
        /// 获得Group的类型,前提是DD平台已经登录成功
        /// </summary>
        /// <param name="ulGroupID">Group ID</param>
        /// <param name="ulUserHandle">登录后得到的用户句柄</param>
        /// <returns></returns>
        [DllImport(dllname, CallingConvention = CallingConvention.Cdecl)]
        public static extern uint DDPlat_GetGroupType(uint ulGroupID, uint ulUserHandle);
        /// <summary>
        /// 获得某时间段录像数据, 前提是DD平台已经登录成功
        /// </summary>
        /// <param name="ulCameraID">Camera ID</param>
        /// <param name="ulBeginTime">开始时间</param>
        /// <param name="ulEndTime">结束时间</param>
        /// <param name="ulUserHandle">登录后得到的用户句柄</param>
        /// <returns></returns>
        [DllImport(dllname, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool DDPlat_GetRecordList(uint ulCameraID, uint ulBeginTime, uint ulEndTime, uint ulUserHandle);
        /// <summary>
        /// 初始化DD平台SDK
        /// </summary>
        /// <param name="szDllPath">szDllPath不为空，则szDllPath为DD平台SDK所在的路径, 若为空则SDK在默认路径下</param>
        /// <returns></returns>
        [DllImport(dllname, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool DDPlat_Init(string szDllPath = null);
        /// <summary>
        /// DD平台登录
        /// </summary>
        /// <param name="szIP">DD服务器所在主机的IP</param>
        /// <param name="usPort">DD服务器监听的端口</param>
        /// <param name="szUser">希望登录的用户名</param>
        /// <param name="szPasswd">希望登录的用户的密码</param>
        /// <returns></returns>
        [DllImport(dllname, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool DDPlat_Login(string szIP, UInt16 usPort, string szUser, string szPasswd);
        /// <summary>
        /// DD平台登出
        /// </summary>
        /// <param name="ulUserHandle">登录后得到的用户句柄</param>
        /// <returns></returns>
        [DllImport(dllname, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool DDPlat_Logout(uint ulUserHandle);
        /// <summary>
        /// 对指定的Camera进行远程打开DO操作,前提是DD平台已经登录成功
        /// 由IP设备上的 DO 口控制外围设备
        /// </summary>
        /// <param name="ulCameraID">CameraID</param>
        /// <param name="ulDoIndex">DO 口索引，从 0 开始计数</param>
        /// <param name="ulUserHandle">登录后得到的用户句柄</param>
        /// <returns></returns>
        [DllImport(dllname, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool DDPlat_OpenDO(uint ulCameraID, uint ulDoIndex, uint ulUserHandle);
        /// <summary>
        /// 回放
        /// </summary>
        /// <param name="ulCameraID">CameraID</param>
        /// <param name="hWnd">用于指定显示视频的窗口句柄</param>
        /// <param name="ulUserHandle">登录后得到的用户句柄</param>
        /// <param name="ulStartTime">起始时间</param>
        /// <returns></returns>
        [DllImport(dllname, CallingConvention = CallingConvention.Cdecl)]
        public static extern uint DDPlat_PlayBack(uint ulCameraID, IntPtr hWnd, uint ulUserHandle, uint ulStartTime);
        /// <summary>
        /// 视频预览
        /// </summary>
        /// <param name="ulCameraID">CameraID</param>
        /// <param name="hWnd">用于指定显示视频的窗口句柄</param>
        /// <param name="ulUserHandle">登录后得到的用户句柄</param>
        /// <param name="nPreview">能被sdk内部动态调整清晰度,值越小，越清晰(0,1,2)</param>
        /// <returns></returns>
        [DllImport(dllname, CallingConvention = CallingConvention.Cdecl)]
        public static extern uint DDPlat_PlayVideo(uint ulCameraID, IntPtr hWnd, uint ulUserHandle, int nPreview = 0);
        /// <summary>
        /// 注册回调函数
        /// 可利用的回调函数有：
        /// PE_CBALC_STATECHANGED，PE_CBCAMERA_STATECHANGED，PE_CBCLI_STATECHANGED，
        /// PE_CBGROUP_STATECHANGED，PE_CBDD_PLAYEND，PE_CBDD_PLAYPOS，
        /// PE_CBDD_PLAYBEGIN，PE_CBDD_VIDEORESOLUTIONCHANGED，PE_CBDD_RECORDLIST，
        /// PE_CBDD_CLOSE
        /// 注意：回调函数PE_CBDD_PLAYEND，它是在播放模块的一个线程中调用，也就是说，回调函数的
        /// 执行直接影响播放，所以在回调函数里面不能做耗时的操作，其他回调函数都是在一个公共
        /// 线程中调用。
        /// </summary>
        /// <param name="cb">回调函数</param>
        /// <returns></returns>
        [DllImport(dllname, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool DDPlat_RegisterCallback(PE_REGCALLBACK cb);
        /// <summary>
        /// 发送用户语音对讲
        /// 如果这是一个语音通道，有可能sdk内部会自动混音，如果想听到语音，有些设备还需要特殊设置. </summary>
        /// <param name="ulPlayHandle">DDPlat_PlayVideo返回的播放句柄</param>
        /// <param name="ulUserHandle">DD平台登录句柄</param>
        /// <param name="pData">发送的数据缓冲区. 对于新东方三元 8KHz ADPCM 压缩格式，
        /// 8KHz 比特率=32Kbps, 发送数据长度必须是 8000Byte, 会发送1000Byte，8次.</param>
        /// <param name="ulLen">数据长度</param>
        /// <returns></returns>
        [DllImport(dllname, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool DDPlat_SendUserAudioData(uint ulPlayHandle, uint ulUserHandle, byte[] pData, uint ulLen);

        /// <summary>
        /// 停止回放
        /// </summary>
        /// <param name="ulPlayHandle">DDPlat_PlayBack返回的播放句柄</param>
        /// <param name="ulUserHandle">DD平台登录句柄</param>
        /// <returns></returns>
        [DllImport(dllname, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool DDPlat_StopBack(uint ulPlayHandle, uint ulUserHandle);
        /// <summary>
        /// 停止视频预览
        /// </summary>
        /// <param name="ulPlayHandle">DDPlat_PlayBack返回的播放句柄</param>
        /// <param name="ulUserHandle">DD平台登录句柄</param>
        /// <returns></returns>
        [DllImport(dllname, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool DDPlat_StopVideo(uint ulPlayHandle, uint ulUserHandle);
    }
}
