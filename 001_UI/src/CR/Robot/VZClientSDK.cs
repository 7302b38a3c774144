using System;
using System.Runtime.InteropServices;

namespace UI.CR.Robot
{
    public class VZClientSDK
    {
        /// <summary>
        /// Relative path, so the DLL is resolved against the process working directory; it must sit
        /// in a Robot subfolder there.
        /// </summary>
        private const string LoadDllPath = "Robot\\SzLPRSDK.dll";

        /// <summary>
        /// Field order and the fixed sizes must match the native struct exactly; each string is a
        /// fixed inline buffer, 24 characters except des at 128, and longer values are truncated.
        /// </summary>
        public struct SZ_LPRC_NETCFG
        {
            public int dhcp_enable;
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
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
            public string des;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 24)]
            public string expiretime;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 24)]
            public string userId;
            public int http_port;
        };

        /// <param name="netCfg">机器端相关参数</param>
        /// <param name="obj">用户参数</param>
        public delegate int FindDeviceCallback(IntPtr netCfg, IntPtr obj);

        /// <param name="lpContext">用户参数</param>
        public delegate int RecognitionCallBack(int handle, IntPtr RetBuf, int RetLet, IntPtr lpContext);

        /// <param name="msgType">报文类型(参照10000开始的枚举)</param>
        /// <param name="lpStruct">报文内容</param>
        /// <param name="len">报文内容长度</param>
        /// <param name="lpContext">用户参数</param>
        public delegate int MessageCallBack(int handle, int msgType, [MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 3)] byte[] lpStruct, int len, IntPtr lpContext);

        public delegate int DeviceSendMsgToPc(int handle, IntPtr RetBuf, int RetLet, IntPtr lpContext);

        public delegate int UpdateStatusFunCallBack(int handle, int percent, IntPtr obj);

        ///<summary> 
        ///启动设备搜索
        ///重复调用无影响
        ///回调中返回的所有信息需要用户自己检查指针
        ///回调函数不要进行阻塞操作,视为主线程,否则会影响系统处理消息
        ///</summary>
        ///<param name="func">回调函数</param>
        ///<param name="pUserData">用户参数</param> 
        ///<return>-1失败 >= 0 标识,可量用来停止设备搜索</return>
        [DllImport(LoadDllPath)]
        public static extern int SzLPRClient_StartFindRobot(FindDeviceCallback func, IntPtr pUserData);//RETURN_FUNC(int)

        ///<summary>
        ///停止设备搜索
        ///重复调用无影响
        ///回调函数不要进行阻塞操作,视为主线程,否则会影响系统处理消息
        ///</summary>
        ///<param name="handle">启动设备搜索时返回的值</param>
        ///<return>-1未搜索 0停止搜索成功 1还在搜索中</return>
        [DllImport(LoadDllPath)]
        public static extern int SzLPRClient_StopFindRobot(int handle);

        ///<summary>
        ///初始化客户端设备SDK实例
        ///<return>-1初始化失败 >= 0 设备句柄</return>
        [DllImport(LoadDllPath)]
        public static extern int SzLPRClient_SDKInit();

        ///<summary>
        ///释放客户端机器SDK实例
        [DllImport(LoadDllPath)]
        public static extern void SzLPRClient_SDKEnd();

        ///<summary>
        ///设置SDK输出日志开关（注释掉，默认sdk在算法开了什么日志，sdk的就打开什么日志，打印过多日志晚上会影响读写本地硬盘导致崩溃）
        ///如果传入TRUE，那么SDK不管处于什么样的日志级别都会将日志打印到本地。如果想上传日志，请关闭突破田日志打印
        ///调用此函数后，会自动影响日志备份，即程序初始化后是按照最大备份数或最大备份时间来回滚一次日志。
        ///注意：如果想上传日志，请关闭日志打印。还有该函数只影响net.log文件，不影响netack.log文件
        /// </summary>
        ///<param name="bOpen"> true 打开日志，会生成net.log文件，还会生成netack.log文件,他们的级别由SDK进行配置，目前为DEBUG</param>
        ///<return>-1表示参数错误</return>
        [DllImport(LoadDllPath)]
        public static extern int SzLPRClient_SDKLog(bool bOpen);

        ///<summary>
        ///连接设备
        ///</summary>
        ///<param name="pStrIP">ipaddress</param>
        ///<param name="wPort">http端口</param>
        ///<param name="pStrUserName">用户名，保留字段</param>
        ///<param name="pStrPassword">密码，保留字段</param>
        ///<return>-1表示下发连接失败 >= 0 句柄 代表连接， 每个句柄用在后面所有的接口上用于确定连接，调用停止函数后无法使用以前的句柄，只能重新连接</return>
        [DllImport(LoadDllPath)]
        public static extern int SzLPRClient_ConnectRobot(byte[] pStrIP, int wPort, string pStrUserName, string pStrPassword);

        ///<summary>
        ///断开与设备的连接
        ///<param name="handle">连接设备时返回的值</param>
        ///<return>-1表示DLL中找不到该句柄 0断开成功 1断开中</return>
        [DllImport(LoadDllPath)]
        public static extern int SzLPRClient_ConnectRobotStop(int handle);

        ///<summary>
        ///设置识别回调 (设备基于http实现，长连接定期状态检测)
        ///</summary>
        ///<param name="handle">连接设备时返回的值</param>l
        ///<param name="func">回调函数</param>
        ///<param name="pUserData">用户参数</param>
        ///<return>-1表示参数不正确,0成功 </return>
        [DllImport(LoadDllPath)]
        public static extern int SzLPRClient_SetRecognitionCallBack(int handle, RecognitionCallBack func, IntPtr pUserData);

        /// <summary>
        /// Messages arrive through MessageCallBack with a type code and a byte payload.
        /// </summary>
        [DllImport(LoadDllPath)]
        public static extern int SzLPRClient_SetRobotStateCallBack(int handle, MessageCallBack func, IntPtr pUserData);

        [DllImport(LoadDllPath)]
        public static extern int SzLPRClient_SetDeviceSendMsgToPcCallBack(int handle, DeviceSendMsgToPc func, IntPtr pUserData);

        // 固定线程调用，一个SDK客户端对象，一个UpgradeRobotCmd过程（循环执行多次此函数会带来意想不到的后果，所以SDK中特意禁止了）
        // 不可以放到连接回调内部执行，连接回调的线程做心跳包消息回应，如果放入此函数则设备会掉线
        // 注意: .net平台提供的缓冲区不能共用会出现残留数据，指针大都是char型的，如果缓冲不足可能会导致.net崩溃
        // 基于HTTP协议，框架内部为同步执行，执行到结果后此函数返回
        ///<summary>
        ///下发程序
        ///</summary>
        ///<param name="handle">连接设备时返回的值</param>
        ///<param name="filePath">本地文件路径文件名（本地绝对路径受SDK限制请使用相对路径如：x.dat）</param>
        ///<return>-1已经开启升级线程不可再次下发,0成功</return>
        [DllImport(LoadDllPath)]
        public static extern int SzLPRClient_UpgradeRobotCMD(int handle, byte[] pFullPathName);

        ///<summary>
        ///回调上述函数的升级状态
        ///</summary>
        ///<param name="handle">连接设备时返回的值</param>
        ///<param name="pUpdateStatusFun"></param>
        ///<param name="pUserData">用户参数</param>
        ///<return>-1参数错误,0成功</return>
        [DllImport(LoadDllPath)]
        public static extern int SzLPRClient_UpgradeRobotCallBackStatus(int handle, UpdateStatusFunCallBack pUpdateStatusFun, IntPtr pUserData);

        ///<summary>
        ///获取机器CPU信息
        ///</summary>
        ///<param name="handle">连接设备的句柄</param>
        ///<param name="outInfo">输出参数，获取json 字符串，传入eg：char* unknow = new char[400]; </param>
        ///<param name="OutInfoLen">输出参数长度</param>
        ///<return>小于0失败，0成功</return>
        [DllImport(LoadDllPath)]
        public static extern int SzLPRClient_GetRobotCpuInfo(int handle,byte[]  outInfo, int OutInfoLen);

        ///<summary>
        ///获取设备时间
        ///</summary>
        ///<param name="handle">连接设备的句柄</param>
        ///<param name="outInfo">输出参数，获取json 字符串，传入eg：char* unknow = new char[400];</param>
        ///<param name="OutInfoLen">输出参数长度</param>
        ///<return>小于0失败，0成功</return>
        [DllImport(LoadDllPath)]
        public static extern int SzLPRClient_GetRobotTime(int handle,byte[]  outInfo, int OutInfoLen);

        ///<summary>
        ///设置设备时间
        ///</summary>
        ///<param name="handle">连接设备的句柄</param>
        ///<param name="outInfo">输出参数，获取json 字符串，传入eg：char* unknow = new char[400]; </param>
        ///<param name="OutInfoLen">输出参数长度</param>
        ///<return></return>
        [DllImport(LoadDllPath)]
        public static extern int SzLPRClient_SetRobotTime(int handle, string SetTime, int SetLen,byte[]  retBuf, int retBufLen);


        ///<summary>
        ///删除设备白名单
        ///</summary>
        ///<param name="handle">连接设备的句柄</param>
        ///<param name="retBuf">输出参数，获取json 字符串，传入eg：char* unknow = new char[400];</param>
        ///<param name="retBufLen">输出参数长度</param>
        ///<return></return>
        [DllImport(LoadDllPath)]
        public static extern int SzLPRClient_DeleteWhiteList(int handle,byte[]  retBuf, int retBufLen);
        
        ///<summary>
        ///设置设备白名单数据
        ///</summary>
        ///<param name="handle">连接设备的句柄</param>
        ///<param name="parmBuf">输入参数，传入json 字符串，具体格式查看手册</param>
        ///<param name="parmBufLen">输入参数长度</param>
        ///<param name="retBuf">输出参数，获取json 字符串，传入eg：char* unknow = new char[400]; </param>
        ///<param name="retBufLen">输出参数长度</param>
        ///<return></return>
        [DllImport(LoadDllPath)]
        public static extern int SzLPRClient_SetWhiteList(int handle, byte[] SetBuf, int SetLen, byte[]  retBuf, int retBufLen);

        ///<summary>
        ///获取删除设备广告图片数据
        ///</summary>
        ///<param name="handle">连接设备的句柄</param>
        ///<param name="json_buf">输出参数，获取json 字符串，传入eg：char* unknow = new char[400]; </param>
        ///<param name="iholdbuf">输出参数长度</param>
        ///<return></return>
        [DllImport(LoadDllPath)]
        public static extern int SzLPRClient_DeleteRobotAdvertPic(int handle, byte[]  retBuf, int retBufLen);

        ///<summary>
        ///设置广告图片数据
        ///</summary>
        ///<param name="handle">连接设备的句柄</param>
        ///<param name="parmBuf">输入参数，传入json 字符串，具体格式查看手册</param>
        ///<param name="parmBufLen">输入参数长度</param>
        ///<param name="json_buf">输出参数，获取json 字符串，传入eg：char* unknow = new char[400];</param>
        ///<param name="iholdbuf">输出参数长度</param>
        ///<return></return>
        [DllImport(LoadDllPath)]
        public static extern int SzLPRClient_SetRobotAdvertPic(int handle, byte[] SetBuf, int SetLen, byte[]  retBuf, int retBufLen);

        ///<summary>
        ///下发远程开门命令
        ///</summary>
        ///<param name="handle">连接设备的句柄</param>
        ///<param name="json_buf">输出参数，获取json 字符串，传入eg：char* unknow = new char[400];</param>
        ///<param name="iholdbuf">输出参数长度</param>
        ///<return></return>
        [DllImport(LoadDllPath)]
        public static extern int SzLPRClient_RobotOpenDoor(int handle,byte[]  retBuf, int retBufLen);

        ///<summary>
        ///获取设备参数
        ///</summary>
        ///<param name="handle">连接设备的句柄</param>
        ///<param name="parmBuf">输入参数，传入json 字符串，具体格式查看手册</param>
        ///<param name="parmBufLen">输入参数长度</param>
        ///<param name="json_buf"">输出参数，获取json 字符串，传入eg：char* unknow = new char[400]; </param>
        ///<param name="iholdbuf">输出参数长度</param>
        ///<return></return>
        [DllImport(LoadDllPath)]
        public static extern int SzLPRClient_GetRobotPara(int handle, byte[]  retBuf, int retBufLen);

        ///<summary>
        ///设置设备参数数据
        ///</summary>
        ///<param name="handle">连接设备的句柄</param>
        ///<param name="parmBuf">输入参数，传入json 字符串，具体格式查看手册</param>
        ///<param name="parmBufLen">输入参数长度</param>
        ///<param name="json_buf">输出参数，获取json 字符串，传入eg：char* unknow = new char[400]; </param>
        ///<param name="iholdbuf"">输出参数长度</param>
        ///<return></return>
        [DllImport(LoadDllPath)]
        public static extern int SzLPRClient_SetRobotPara(int handle, byte[] SetBuf, int SetLen,byte[]  retBuf, int retBufLen);

        ///<summary>
        ///设备重启
        ///</summary>
        ///<param name="handle">连接设备的句柄</param>
        ///<param name="parmBuf">输入参数，传入json 字符串，具体格式查看手册</param>
        ///<param name="parmBufLen">输入参数长度</param>
        ///<param name="json_buf">输出参数，获取json 字符串，传入eg：char* unknow = new char[400]; </param>
        ///<param name="iholdbuf">输出参数长度</param>
        ///<return></return>
        [DllImport(LoadDllPath)]
        public static extern int SzLPRClient_RobotReset(int handle, string SetBuf, int SetLen,byte[]  retBuf, int retBufLen);

        ///<summary>
        ///设备恢复出厂参数
        ///</summary>
        ///<param name="handle">连接设备的句柄</param>
        ///<param name="json_buf">输出参数，获取json 字符串，传入eg：char* unknow = new char[400]; </param>
        ///<param name="iholdbuf">输出参数长度</param>
        ///<return></return>
        [DllImport(LoadDllPath)]
        public static extern int SzLPRClient_RobotParaRestoreFactorySettings(int handle, byte[]  retBuf, int retBufLen);


        ///<summary>
        ///下发通用命令
        ///### json输入格式(非根目录):
        ///<param name="handle">连接设备的句柄</param>
        ///<param name="CmdStr">参数，传入json 字符串，具体格式查看手册</param>
        ///<param name="CmdStrLen"参数长度</param>
        ///<param name="json_buf">输出参数，获取json 字符串，传入eg：char* unknow = new char[400];</param>
        ///<param name="iholdbuf">输出参数长度</param>
        ///<return></return>
        [DllImport(LoadDllPath)]
        public static extern int SzLPRClient_RobotCommonCMD(int handle, byte[] SetBuf, int SetLen,byte[]  retBuf, int retBufLen);

        ///<summary>
        ///获取设备拍摄的图片日志
        ///</summary>
        ///<param name="handle">连接设备的句柄</param>
        ///<param name="getLogInfo">要获取日志，必须传入的文件名称</param>
        ///<param name="getLogInfoLen">文件名称长度</param>
        ///<param name="json_buf">输出参数，获取json 字符串，传入eg：char* unknow = new char[400]; </param>
        ///<param name="iholdbuf">输出参数长度
        ///<return></return>
        [DllImport(LoadDllPath)]
        public static extern int SzLPRClient_GetRobotLog(int handle, string SetBuf, int SetLen,byte[]  retBuf, int retBufLen);
        
        ///<summary>
        ///删除设备拍摄的图片日志
        ///</summary>
        ///<param name="handle">连接设备的句柄</param>
        ///<param name="json_buf">输出参数，获取json 字符串，传入eg：char* unknow = new char[400];</param>
        ///<param name="iholdbuf">输出参数长度</param>
        ///<return></return>
        [DllImport(LoadDllPath)]
        public static extern int SzLPRClient_DeleteRobotLog(int handle,byte[]  retBuf, int retBufLen);

        ///<summary>
        ///修改机器网络参数
        ///</summary>
        ///<param name="netCfg">结构体参数</param>
        ///<return>-1参数错误</return>
        [DllImport(LoadDllPath)]
        public static extern int SzLPRClient_ChangeRobotNetworkParam(IntPtr netCfg);

        ///<summary>
        ///获取设备版本
        ///</summary>
        ///<param name="handle">连接设备的句柄</param>
        ///<param name="json_buf">输出参数，获取json 字符串，传入eg：char* unknow = new char[400];</param>
        ///<param name="iholdbuf">输出参数长度</param>
        ///<return></return>
        [DllImport(LoadDllPath)]
        public static extern int SzLPRClient_GetRobotVersionInfo(int handle,byte[]  retBuf, int retBufLen);

        ///<summary>
        ///向设备下载个性化文件
        ///</summary>
        ///<param name="handle">连接设备的句柄</param>
        ///<param name="pFullPathName">传入上传文件的相对路径如：qqqq.exe</param>
        ///<param name="pFullPathName">外部传入本地文件信息JSON格式，格式如下：strJson = "{\"filename\":\"Update.dat\"}";</param>
        ///<param name="pFullPathName"<返回参数，获取json 字符串，传入eg：char* unknow = new char[400]; </param>
        ///<param name="iholdbuf">返回参数长度</param>
        ///<return></return>
        [DllImport(LoadDllPath)]
        public static extern int SzLPRClient_TransferFileCMD(int handle, string strPath, string strJson);

        ///<summary>
        ///设置日志开关
        ///</summary>
        ///<param name="isTrue">True开启日志，false关闭日志</param>
        ///<return></return>
        [DllImport(LoadDllPath)]
        public static extern void SzLPRClient_OpenLog(bool isTrue);
    }
}
