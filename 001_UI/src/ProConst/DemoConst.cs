/*
 * Constants for the voice demo: custom window message numbers above WM_USER, status codes from the
 * voice interface, call states, call end reasons, codec identifiers and the flags passed to
 * Wave.PlaySound. The class has no access modifier, so it is internal to its assembly.
 */
namespace ProConst
{
    class DemoConst
    {

        //自定义windows消息，此应用程序出来csdemo和VC Demo可透传消息，同样，网络语音服务端提供的控件发送过来的消息，
        //最后也有该程序透传到用户VB/VC/C#程序外层，便于用户程序的消息处理
        //此值必须和用户自定义的WM_USER的值不能相冲
        const int WM_USER = 0x0400;

        //从网络语音服务端控件和VB/VC/C#Demo域间传输过来的私有消息
        public const int WM_MSG_SOUNDCARD = (WM_USER + 102);          //声卡采集数据的通知，接受到录制数据以便讲数据发送到网络语音控件
        /// <summary>
        /// With WM_USER = 0x0400 (1024) this is 1024 + 999 + 102 = 2125, and WM_MSG_SND_DATA is
        /// 2126; WM_MSG_SOUNDCARD is 1024 + 102 = 1126.
        /// </summary>
        public const int WM_MSG_RCV_DATA = (WM_USER + 999 + 102);       //网络语音传输接受数据，采集网络声音数据驱动声卡播放
        public const int WM_MSG_SND_DATA = (WM_USER + 999 + 103);     //网络语音传输发送数据，采集的数据发送给做网络语音控件传输数据               
        //用于业务流程处理相关的消息，在事件处理模块内相应业务流程


        public const int WM_MSG_DIAL_IN = (WM_USER + 2000 + 0x001);        //呼叫访问请求
        /// <summary>
        /// The call-flow messages are WM_USER + 2000 plus a small index, so WM_MSG_DIAL_IN is 3025
        /// and this one 3026; index 8 is not assigned.
        /// </summary>
        public const int WM_MSG_COMPLETED = (WM_USER + 2000 + 0x002);       //呼叫完成通知
        public const int WM_MSG_DIAL_ACCEPT = (WM_USER + 2000 + 0x003);     //呼叫请求授权 
        public const int WM_MSG_DIAL_TIMEOUT = (WM_USER + 2000 + 0x004);    //呼叫超时
        public const int WM_MSG_DEV_OFFLINE = (WM_USER + 2000 + 0x005);     //对方离线通知
        public const int WM_MSG_DEV_BUSY = (WM_USER + 2000 + 0x006);        //对方忙线
        public const int WM_MSG_DEV_DATA = (WM_USER + 2000 + 0x007);        //对方数据通知，对方通知，声音数据传递，通知对方成功连接后，通知对方信息
        public const int WM_MSG_DIAL_IN_EX = (WM_USER + 2000 + 0x009);     //呼叫请求，需要确认，不需要确认两种请求服务

        //以下为接口返回的状态值常量
        public const int R_OK = 0;                      //AIP接口函数调用成功执行状态标志
        /// <summary>
        /// Status codes: 0 is success and every error is negative, so any result below zero means
        /// failure.
        /// </summary>
        public const int ERR_PARAM = (-1);              //参数传入出错
        public const int ERR_OPT = (-2);                //状态机系统操作返回错误
        public const int ERR_SOCKET = (-3);             //socket通信错误
        public const int ERR_CODEC = (-4);              //音频CODEC错误
        public const int ERR_FILE_FAULT = (-5);         //文件操作错误
        public const int ERR_HAVE_INIT = (-6);          //已经初始化错误
        public const int ERR_NO_INIT = (-7);            //尚未初始化错误

        //以下为侦听与拨号设置状态值常量
        public const int INIT = 1;
        public const int DIAL = 2;
        public const int LISTEN = 3;
        public const int TALK = 4;
        public const int DESTROY = 5;

        //以下为呼叫结束状态常量
        public const int EXIT_LOCAL_BREAK = 1;      //本地挂机
        /// <summary>
        /// End reasons: positive values are ordinary hang-ups, timeouts or an offline peer, and
        /// negative values mark a call dropped by a network fault.
        /// </summary>
        public const int EXIT_PEER_BREAK = 2;       //对方挂机
        public const int EXIT_TIMEOUT = 3;          //回复超时
        public const int EXIT_OFFLINE = 4;          //对端未上线
        public const int EXIT_SOCKET_ERR = (-1);    //网络通信异常，被迫挂机
        public const int EXIT_LINK_ERR = (-2);      //网络握手异常，被迫挂机

        //数据编码
        public const int CF_PCM = 0;        //未压缩
        public const int CF_ADPCM = 1;      //adpcm压缩格式
        
        //播放声音控制标志常量
        public const int SND_SYNC = 0x0000;         //同步方式播放
        /// <summary>
        /// Flags combine with |: SND_FILENAME | SND_ASYNC is 0x00020001, which plays a file without
        /// blocking. SND_ALIAS_ID contains the SND_ALIAS bit and SND_RESOURCE contains the
        /// SND_MEMORY bit.
        /// </summary>
        public const int SND_ASYNC = 0x0001;        //异步方式播放
        public const int SND_NODEFAULT = 0x0002;    //找不到声音时不播放默认声音
        public const int SND_MEMORY = 0x0004;       //pszSound为内存文件
        public const int SND_LOOP = 0x0008;         //循环播放
        public const int SND_NOSTOP = 0x0010;       //不打断正在播放的声音
        public const int SND_NOWAIT = 0x00002000;   //如声音设备忙则马上返回,不播放
        public const int SND_ALIAS = 0x00010000;    //alias是注册表键，pszSound为系统事件名
        public const int SND_ALIAS_ID = 0x00110000; //alias是预定义的键标识，pszSound为系统事件名
        public const int SND_FILENAME = 0x00020000; //文件名
        public const int SND_RESOURCE = 0x00040004; //资源句柄
        public const int SND_PURGE = 0x0040;        //关闭所有正在播放的声音
        public const int SND_APPLICATION = 0x0080;  //应用程序特定的关联表内搜索alias宏
    }
}
