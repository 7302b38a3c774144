/*
 * Declares the managed side of a native plate-recognition camera library: integer constants and
 * enums whose values go straight to the device, sequential structs that mirror native parameter
 * blocks, delegates for native callbacks, and DllImport entry points. Getter imports take a struct
 * by ref, so the marshaller copies it out and back. Most setter imports take an IntPtr, which
 * StoInptr builds by copying a struct into unmanaged memory that the caller then owns and must
 * free. Callback delegates handed to the library must stay referenced from managed code for as
 * long as the library may call them. ValidText is a standalone helper that tests one character
 * against an allowed or excluded set.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;

namespace UI.CR
{
    /// <summary>
    /// Nothing here needs an instance: the imports and helpers are static and the types are nested,
    /// so callers write ZNYKTY6.SomeType or ZNYKTY6.SomeImport.
    /// </summary>
    public class ZNYKTY6
    {

        /// <summary>
        /// This is a relative path with a subfolder, and every DllImport below names this const.
        /// The runtime and the Windows loader must therefore be able to resolve the library file
        /// inside a ZNYKTY6 folder, or the first imported call throws DllNotFoundException.
        /// </summary>
        public const string dllname = "ZNYKTY6\\SzLPRSDK.dll";

        /// <summary>
        /// These are integer copies of the NET_LPRC_PLATETYPE_OFFT enum members further down, with
        /// identical values 0 to 12. If one side changes without the other, the const and the enum
        /// disagree.
        /// </summary>
        public const int NET_LPRC_PLATETYPE_OFFT_INDIVIDUAL = 0;
        public const int NET_LPRC_PLATETYPE_OFFT_TWOROWYELLOW = 1;
        public const int NET_LPRC_PLATETYPE_OFFT_ARMPOLICE = 2;
        public const int NET_LPRC_PLATETYPE_OFFT_TWOROWARMY = 3;
        public const int NET_LPRC_PLATETYPE_OFFT_TRACTOR = 4;
        public const int NET_LPRC_PLATETYPE_OFFT_ONLY_TWOROWYELLOW = 5;
        public const int NET_LPRC_PLATETYPE_OFFT_EMBASSY = 6;
        public const int NET_LPRC_PLATETYPE_OFFT_ONLY_LOCATION = 7;
        public const int NET_LPRC_PLATETYPE_OFFT_ARMPOLICE2 = 8;
        public const int NET_LPRC_PLATETYPE_OFFT_CHANGNEI = 9;
        public const int NET_LPRC_PLATETYPE_OFFT_MINHANG = 10;
        public const int NET_LPRC_PLATETYPE_OFFT_CONSULATE = 11;
        public const int NET_LPRC_PLATETYPE_OFFT_NEWENERGY = 12;

        /// <summary>
        /// Unlike the OFFT values, each of these is a distinct single bit, so they can be
        /// OR-combined and tested with &amp;. For example, SZ_YELLOW2 | SZ_NEWENERGY = 0x1002, and
        /// (0x1002 &amp; SZ_TRACTOR) == 0.
        /// </summary>
        public const int SZ_YELLOW2 = 0x0002;         // 双行单层黄牌
        public const int SZ_ARMPOLICE = 0x0004;         // 警车
        public const int SZ_ARMPOLICE2 = 0x0100;         // 警车
        public const int SZ_TWOROWARMY = 0x0008;         // 双层军牌
        public const int SZ_TRACTOR = 0x0010;         // 拖拉机
        public const int SZ_MINHANG = 0x0400;         // 民航
        public const int SZ_EMBASSY = 0x0040;         // 使馆
        public const int SZ_CONSULATE = 0x0800;        // 领馆
        public const int SZ_NEWENERGY = 0x1000;        // 新能源

        /// <summary>
        /// The enums in this class declare no underlying type, so each is a 32-bit int and occupies
        /// 4 bytes inside the marshalled structs. A trailing _MAX member equals the number of valid
        /// values, e.g. 3 here for AUTO, OPEN and CLOSE.
        /// </summary>
        public enum NET_FAN_CTRLMODE
        {
            NET_FAN_CTRLMODE_AUTO  = 0,
            NET_FAN_CTRLMODE_OPEN  = 1,
            NET_FAN_CTRLMODE_CLOSE = 2,
            NET_FAN_CTRLMODE_MAX   = 3
        };

        /// <summary>
        /// Read back in TagNetDeviceInfo.activestatus. Any value other than 0 or 1 falls outside
        /// the named states.
        /// </summary>
        public enum NET_ACTIVESTATUS            // 授权状态
        {
            NET_ACTIVESTATUS_OK        = 0,
            NET_ACTIVESTATUS_ERR       = 1,
            NET_ACTIVESTATUS_MAX       = 2
        };

        /// <summary>
        /// Carried in TNetPush_LprResult.nColor. 0 means no colour was determined, and MAX (6) is a
        /// count rather than a colour.
        /// </summary>
        public enum NET_LPRC_PLATECOLOR            // 车牌底色
        {
            NET_LPRC_PLATECOLOR_UNKNOWN      = 0,
            NET_LPRC_PLATECOLOR_BLUE         = 1,
            NET_LPRC_PLATECOLOR_YELLOW       = 2,
            NET_LPRC_PLATECOLOR_WHITE        = 3,
            NET_LPRC_PLATECOLOR_BLACK        = 4,
            NET_LPRC_PLATECOLOR_GREEN        = 5,
            NET_LPRC_PLATECOLOR_MAX          = 6
        };

        /// <summary>
        /// The numbering is separate from NET_LPRC_PLATETYPE_OFFT: here BLUE is 1 and NEWENERGY is
        /// 17, while OFFT starts at INDIVIDUAL = 0 and has NEWENERGY = 12. A value of one enum
        /// therefore cannot simply be cast to the other.
        /// </summary>
        public enum NET_LPRC_PLATETYPE         // 车牌类型
        {
            NET_LPRC_PLATETYPE_UNKNOWN      = 0,
            NET_LPRC_PLATETYPE_BLUE         = 1,
            NET_LPRC_PLATETYPE_BLACK        = 2,
            NET_LPRC_PLATETYPE_YELLOW       = 3,
            NET_LPRC_PLATETYPE_YELLOW2      = 4,
            NET_LPRC_PLATETYPE_POLICE       = 5,
            NET_LPRC_PLATETYPE_ARMPOL       = 6,
            NET_LPRC_PLATETYPE_INDIVI       = 7,
            NET_LPRC_PLATETYPE_ARMY         = 8,
            NET_LPRC_PLATETYPE_ARMY2        = 9,
            NET_LPRC_PLATETYPE_EMBASSY      = 10,
            NET_LPRC_PLATETYPE_HONGKONG     = 11,
            NET_LPRC_PLATETYPE_TRACTOR      = 12,
            NET_LPRC_PLATETYPE_MACAU        = 13,
            NET_LPRC_PLATETYPE_CHANGNEI     = 14,
            NET_LPRC_PLATETYPE_MINHANG      = 15,    //民航车牌
            NET_LPRC_PLATETYPE_CONSULATE    = 16,    //领馆车牌
            NET_LPRC_PLATETYPE_NEWENERGY    = 17,    //新能源车牌
            NET_LPRC_PLATETYPE_MAX          = 18,
        };

        /// <summary>
        /// TNetLprcPlateType.nPlateType is a plain int, so a caller stores
        /// (int)NET_LPRC_PLATETYPE_OFFT_NEWENERGY, i.e. 12. MAX (13) is the count of entries.
        /// </summary>
        public enum NET_LPRC_PLATETYPE_OFFT
        {
            NET_LPRC_PLATETYPE_OFFT_INDIVIDUAL = 0,               //个人车辆车牌
            NET_LPRC_PLATETYPE_OFFT_TWOROWYELLOW = 1,             //双层单行黄牌(两行黄)
            NET_LPRC_PLATETYPE_OFFT_ARMPOLICE = 2,                //警车车牌
            NET_LPRC_PLATETYPE_OFFT_TWOROWARMY = 3,               //双层军牌
            NET_LPRC_PLATETYPE_OFFT_TRACTOR = 4,                  //拖拉机车牌
            NET_LPRC_PLATETYPE_OFFT_ONLY_TWOROWYELLOW = 5,      //两行黄牌：含个人小车，大车
            NET_LPRC_PLATETYPE_OFFT_EMBASSY = 6,                //使馆车牌
            NET_LPRC_PLATETYPE_OFFT_ONLY_LOCATION = 7,            //港澳侨回国定位车牌
            NET_LPRC_PLATETYPE_OFFT_ARMPOLICE2 = 8,               //武警车牌
            NET_LPRC_PLATETYPE_OFFT_CHANGNEI = 9,                 //常规车牌
            NET_LPRC_PLATETYPE_OFFT_MINHANG = 10,                 //民航车牌
            NET_LPRC_PLATETYPE_OFFT_CONSULATE = 11,               //领馆车牌
            NET_LPRC_PLATETYPE_OFFT_NEWENERGY = 12,              //新能源车牌
            NET_LPRC_PLATETYPE_OFFT_MAX = 13
        };

        /// <summary>
        /// Wrapped by TNetLprcDrawRealTimeResualt. Only 0 and 1 are states; 2 marks the end of the
        /// range.
        /// </summary>
        public enum NET_LPRC_DRAW_REALTIMERESUALT
        {
           NET_LPRC_DRAW_REALTIMERESUALT_OFF         = 0,
           NET_LPRC_DRAW_REALTIMERESUALT_ON          = 1,
           NET_LPRC_DRAW_REALTIMERESUALT_MAX         = 2
        };

        /// <summary>
        /// Wrapped by TNetLprcDrawPlateRect, which is read through SzLPRClient_GetChePaiFrame.
        /// </summary>
        public enum NET_LPRC_DRAW_PLATERECT
        {
           NET_LPRC_DRAW_PLATERECT_OFF         = 0,
           NET_LPRC_DRAW_PLATERECT_ON          = 1,
           NET_LPRC_DRAW_PLATERECT_MAX         = 2
        };
        
        /// <summary>
        /// Wrapped by TNetLprcSnapNoPlate, which is read through SzLPRClient_GetCheckChePaiExist.
        /// </summary>
        public enum NET_LPRC_SNAPNOPLATE
        {
            NET_LPRC_SNAPNOPLATE_OFF         = 0,
            NET_LPRC_SNAPNOPLATE_ON          = 1,
            NET_LPRC_SNAPNOPLATE_MAX         = 2
        };

        /// <summary>
        /// Passed by value as the mode argument of SzLPRClient_ImageSaveToJpegEx, marshalled as a
        /// 4-byte int.
        /// </summary>
        public enum IMG_SIZE_MODE            // Picture Size
        {
            IMG_MODE_NONE   = 0,
            IMG_MODE_CIF    = 1,
            IMG_MODE_D1     = 2,
            IMG_MODE_720P   = 3,
            IMG_MODE_1080P  = 4
        };

        /// <summary>
        /// Same four-int, 16-byte layout as the Win32 RECT. DrawFunCallBack receives it by value,
        /// so the field order must stay left, top, right, bottom.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct RECT
        {
            public int left;
            public int top;
            public int right;
            public int bottom;
        }


        /// <summary>
        /// Equals the SizeConst of 4 used for both vertex arrays in TagNetLprcTriggerPara.
        /// SizeConst needs a compile-time literal, so changing this field does not resize those
        /// arrays.
        /// </summary>
        private int NET_LPRC_REGAREA_COUNT = 4;

        /// <summary>
        /// Type of TagNetLprcTriggerPara.byEnable, which marshals as a 4-byte int like every other
        /// enum field here.
        /// </summary>
        public enum NET_LPRC_ENABLE                 // 使能属性
        {
           NET_LPRC_ENABLE_OFF                  = 0,
           NET_LPRC_ENABLE_ON                   = 1,
           NET_LPRC_ENABLE_MAX                  = 2      // 避免输入非法数据（只有 0或1 为合法值）
        };

        /// <summary>
        /// Stored in TagNetLprcTriggerPara.eCrossDir. Value 0 is the both-ways member.
        /// </summary>
        public enum NET_LPRC_DIR                // 车流方向
        {
           NET_LPRC_DIR_BIDIR                   = 0,
           NET_LPRC_DIR_UP2DOWN                 = 1,
           NET_LPRC_DIR_DOWN2UP                 = 2
        };

        /// <summary>
        /// Selected through TagNetLprcTriggerPara.nTrigMode. Values 0 to 3 are modes, and
        /// NET_LPRC_TRIG_MAX (4) is their count.
        /// </summary>
        public enum NET_LPRC_TRIG_MODE          // 触发方式
        {
            NET_LPRC_EXTIO_0_TRIG = 0,      // EXTIO_0 触发
            NET_LPRC_EXTIO_1_TRIG = 1,      // EXTIO_1 触发
            NET_LPRC_EXTIO_MUX_TRIG = 2,    // EXTIO_D 或逻辑电平触发 （这种模式下，只有一个EXTIO_0或EXTIO_1有电平输入时有效，二者同时有电平输入时无效）
            NET_LPRC_VERTEX_TRIG = 3,       // 虚拟线圈触发，该方式下对应 SZ_LPRC_TRIGGER_PARA 的四个顶点有效
            NET_LPRC_TRIG_MAX = 4
        };
       


        private int MAX_HOST_LEN = 128;

        /// 客户端连接参数信息
        [StructLayout(LayoutKind.Sequential)]
        public struct CHANNEL_CLIENTINFO
        { 
	        /**
	         * @brief 服务器主机地址
	         */
	        public string host;
	        /**
	         * @brief 服务器端口号
	         */
	        public uint port;
	        /**
	         * @brief 视频流逻辑通道号
	         */
	        public ulong stream;
	        /**
	         * @brief 访问服务器时是否需要提供身份验证
	         */		
	        public string username;
	        /**
	         * @brief 访问服务器时身份验证密码
	         */		
	        public string password;
	        /**
	         * @brief 视频预览窗口句柄
	         */
	        public IntPtr hVideoWnd;
	        /**
	         * @brief 接收视频流所使用的传输协议    0: TCP(默认)  1: UDP   2: UDP-broadcast
	         */
	        public byte protocol;
	        /**
	         * @brief 是否不播放视频流(0:不是  1:是)
	         */
	        public byte notPlay;
	        /**
	         * @brief 是否尝试使用RGB视频数据渲染视频图像(0:不是  1:是)
	         */
	        public byte tryRGBfirst;
	        /**
	         * @brief 客户端建立连接被限定在局域网还是外网(0:局域网  1:外网)
	         */		
	        public byte model;
	        /**
	         * @brief 是否需要使用覆盖表面渲染视频图像
	         */		
	        public byte tryOverlay;
	        /**
	         * @brief 保留字节
	         */		
	        public byte res;
	        /**
	         * @brief WEB服务的端口
	         */
	        public Int16 webport;
	        /**
	         * @brief 视频播放窗口透明色
	         */
	        public ulong nColorKey;
	        /**
	         * @brief 用户关联的上下文数据	
	         */
	        public IntPtr lpContext;
	        /**
	         * @brief 视频通道状态回调函数	
	         */
            public MessageCallBack msgFun;
        }

        /// <summary>
        /// The port index is zero-based: NET_SERIAL_PORT_1 is 0 and NET_SERIAL_PORT_2 is 1.
        /// SzLPRClient_GetSerialParameter takes it as a plain int nSerialPort.
        /// </summary>
        public enum NET_SERIAL_PORT          // 端口
        {
           NET_SERIAL_PORT_1                   = 0,
           NET_SERIAL_PORT_2                   = 1,
           NET_SERIAL_PORT_MAX                 = 2
        };

        /// <summary>
        /// These serial enums are indices, not physical values. The device receives
        /// NET_BAUDRATE_9600 as 5 and NET_BAUDRATE_300 as 0, so a raw 9600 must never be cast into
        /// this type.
        /// </summary>
        public enum NET_SERIAL_BAUDRATE     // 波特率
        {
           NET_BAUDRATE_300                    = 0,
           NET_BAUDRATE_600                    = 1,
           NET_BAUDRATE_1200                    = 2,
           NET_BAUDRATE_2400                    = 3,
           NET_BAUDRATE_4800                    = 4,
           NET_BAUDRATE_9600                    = 5,
           NET_BAUDRATE_MAX                    = 6
        };

        public enum NET_SERIAL_PARITY      // 奇偶校验
        {
           NET_PARITY_NONE                    = 0,        //无校验
           NET_PARITY_ODD                    = 1,        //奇校验
           NET_PARITY_EVEN                    = 2,        //偶校验
           NET_PARITY_MAX                    = 3
        };

        /// <summary>
        /// Indices as with baud rate: NET_DATABIT_7 is 0 and NET_DATABIT_8 is 1, and below,
        /// NET_STOPBIT_1 is 0 and NET_STOPBIT_2 is 1.
        /// </summary>
        public enum NET_SERIAL_DATABIT          // 数据位
        {
           NET_DATABIT_7                       = 0,
           NET_DATABIT_8                       = 1,
           NET_DATABIT_MAX                     = 2
        };

        public enum NET_SERIAL_STOPBIT           //停止位
        {
          NET_STOPBIT_1                     = 0,
          NET_STOPBIT_2                     = 1,
          NET_STOPBIT_MAX                   = 2
        };

        public enum NET_SERIAL_CTRLMODE     // 控制方式
        {
           NET_SERIAL_CTRLMODE_SOFT            = 0,      // 既有上位机控制
           NET_SERIAL_CTRLMODE_CAMERA          = 1,      // 自动输出  
           NET_SERIAL_CTRLMODE_MAX             = 2
        };

        /// <summary>
        /// Type of the three enable fields in TNetOSDPara (dstampenable, tstampenable,
        /// nTextEnable).
        /// </summary>
        public enum NET_OSD_ENABLE                 // 使能属性
        {
           NET_OSD_ENABLE_OFF                  = 0,
           NET_OSD_ENABLE_ON                   = 1,
           NET_OSD_ENABLE_MAX                  = 2      // 避免输入非法数据（只有 0或1 为合法值）
        };

        public enum NET_OSD_TYPETIME                   // 时间类型
        {
           NET_OSD_TYPETIME_12H                  = 0,
           NET_OSD_TYPETIME_24H                  = 1,
           NET_OSD_TYPETIME_MAX                  = 2   // 避免输入非法数据（只有 0或1 为合法值）
        };

        /// <summary>
        /// Field dateFormat in TNetOSDPara. MDY is 1 and DMY is 2; 3 is the count.
        /// </summary>
        public enum NET_OSD_TYPEDATE           // 日期类型
        {
           NET_OSD_TYPEDATE_YMD                  = 0,
           NET_OSD_TYPEDATE_MDY                  = 1,
           NET_OSD_TYPEDATE_DMY                  = 2,
           NET_OSD_TYPEDATE_MAX                  = 3
        };

        /// <summary>
        /// Type of TNetWiredPara.dhcpenable, 4 bytes wide.
        /// </summary>
        public enum NET_DHCP                    //dhcp        
        {
           NET_DHCP_DISABLE                    = 0,
           NET_DHCP_ENABLE                     = 1,
           NET_DHCP_MAX                        = 2   // 避免输入非法数据（只有 0或1 为合法值）
        };

        /// <summary>
        /// Reported in TNetTFCardInfo.status, which SzLPRClient_GetTFCardInfo fills by ref.
        /// </summary>
        public enum NET_TFCARD_STATUS       // TF信息
        {
    	    NET_TFCARD_STATUS_INOK              = 0,
            NET_TFCARD_STATUS_INERR             = 1,
            NET_TFCARD_STATUS_OUT               = 2,
    	    NET_TFCARD_STATUS_MAX               = 3,
        };

        /// <summary>
        /// Mode field of TagNetLedPara, which is read by ref through
        /// SzLPRClient_GetLedLightControl.
        /// </summary>
        public enum NET_LED_CTRLMODE                     // 补光灯模式
        {
           NET_LED_CTRLMODE_AUTO                       = 0,
           NET_LED_CTRLMODE_OPEN                       = 1,
           NET_LED_CTRLMODE_CLOSE                       = 2,
           NET_LED_CTRLMODE_MAX                        = 3
        };

        /// <summary>
        /// Level field of TagNetResetSetting. 0 to 2 are levels and 3 is the count.
        /// </summary>
        public enum NET_RESETSETTING
        {
           NET_RESETSETTING_LEVEL_LIGHT           = (0),
	       NET_RESETSETTING_LEVEL_WEIGHT          = (1),
	       NET_RESETSETTING_LEVEL_ALL             = (2),
           NET_RESETSETTING_LEVEL_MAX             = (3)
        };


        /// <summary>
        /// Two 4-byte unsigned values, 8 bytes per vertex. Four vertices sit inline in each vertex
        /// array of TagNetLprcTriggerPara, 32 bytes per array.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct TNet_LPRC_VERTEX
        {
            public uint X_1000;
            public uint Y_1000;
        };

        // 端口
        [StructLayout(LayoutKind.Sequential)]
        public struct TNetSerialPara
        {
            /// <summary>
            /// Six 4-byte enum fields, 24 bytes in all, each holding an index as described for the
            /// serial enums above.
            /// </summary>
            public NET_SERIAL_PORT uPort;
            public NET_SERIAL_BAUDRATE uBaudRate;
            public NET_SERIAL_PARITY uParity;
            public NET_SERIAL_DATABIT uDataBits;
            public NET_SERIAL_STOPBIT uStopBit;
            public NET_SERIAL_CTRLMODE ctrlMode;
        };

        // 日期
        [StructLayout(LayoutKind.Sequential)]
        public struct DATE_PARAM
        {
            public uint year;
            public uint month;
            public uint day;
        };

        // 时间
        [StructLayout(LayoutKind.Sequential)]
        public struct TIME_PARAM
        {
            public uint hour;
            public uint min;
            public uint sec;
        };

        /// <summary>
        /// The two nested structs are laid out inline, giving six consecutive uints (year, month,
        /// day, hour, min, sec) and 24 bytes in all. It is read by ref through
        /// SzLPRClient_GetDevDateTime.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public  struct TNetDateTime
        {
            public DATE_PARAM p_date_param;
            public TIME_PARAM p_time_param;
        };

        // TF信息
        [StructLayout(LayoutKind.Sequential)]
        public struct TNetTFCardInfo
        {
	        public NET_TFCARD_STATUS status;
	        /// <summary>
	        /// totalsize and used are signed 32-bit values, so they cannot hold anything above
	        /// int.MaxValue in whatever unit the device reports.
	        /// </summary>
	        public int totalsize;
	        public int used;
        };

        /// <summary>
        /// Read by ref with SzLPRClient_GetNetConfig. Each address array is marshalled as 16
        /// one-byte characters (I1). A non-null array must therefore have exactly 16 elements when
        /// marshalled, e.g. 12 text characters followed by four '\0'. http_port is a signed Int16,
        /// so a port above 32767 reads negative here; casting it to ushort recovers it, e.g. -1
        /// becomes 65535.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct TNetWiredPara
        {
	        public NET_DHCP dhcpenable; // USE: [0, 1]
	        // 文本类型，存放字符串
	        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16, ArraySubType = UnmanagedType.I1)]
	        public char[] ipaddr;
	        // 文本类型，存放字符串
	        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16, ArraySubType = UnmanagedType.I1)]
	        public char[] netmask;
	        // 文本类型，存放字符串
	        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16, ArraySubType = UnmanagedType.I1)]
	        public char[] gateway;
	        // 文本类型，存放字符串
	        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16, ArraySubType = UnmanagedType.I1)]
	        public char[] dns;
	        // RANGE: [0, 65535]
	        public Int16 http_port;
        };

        /// <summary>
        /// CharSet.Unicode has no effect on a byte[] field. strProvinces is always 128 raw bytes
        /// followed by the 4-byte nCurrIndex, 132 bytes in all, and decoding those bytes is left to
        /// the caller.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public struct TagNetLprDefProvince       //默认省份顺序
        {
            /// <summary>
            /// When this struct is marshalled toward native code, a non-null array must hold
            /// exactly 128 bytes, or marshalling throws ArgumentException.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst=128)]
            public byte[] strProvinces;
            public uint nCurrIndex;
        }

        /// <summary>
        /// Three ints, 12 bytes, exchanged through the _EX province imports. CharSet changes
        /// nothing because there are no string or char fields.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public struct TNetLprDefProvinceEx
        {
            public int nIndexFirst;
            public int nIndexSecond;
            public int nIndexThird;
        }

        /// <summary>
        /// Values are steps, not percentages: quality = 100 - 10 × value. For example,
        /// NET_JPEGQUALITY_70 is 3, and 100 - 30 = 70.
        /// </summary>
        public enum NET_JPEGQUALITY           // Jpeg 压缩倍率
        {
           NET_JPEGQUALITY_100  = 0,
           NET_JPEGQUALITY_90   = 1,
           NET_JPEGQUALITY_80   = 2,
           NET_JPEGQUALITY_70   = 3,
           NET_JPEGQUALITY_60   = 4,
           NET_JPEGQUALITY_50   = 5,
           NET_JPEGQUALITY_40   = 6,
           NET_JPEGQUALITY_30   = 7,
           NET_JPEGQUALITY_20   = 8,
           NET_JPEGQUALITY_10   = 9,
           NET_JPEGQUALITY_MAX  = 10
        };

        /// <summary>
        /// The underlying type is uint, which is still 4 bytes, so TNetLensAction marshals the same
        /// way as the structs that use int-based enums.
        /// </summary>
        public enum NET_LENS_ACTION : uint         // 镜头调节
        {
           NET_LENS_ACTION_FOCUSADD        = 0,   // 自动对焦 (相当于FOCUSADD短按5次)
           NET_LENS_ACTION_FOCUSSUB        = 1,
           NET_LENS_ACTION_ZOOMADD         = 2,
           NET_LENS_ACTION_ZOOMSUB         = 3,
           NET_LENS_ACTION_MAX             = 4
        }
         
        /// <summary>
        /// Used for both nGainCtrlMode and nShutrCtrlMode in TNetExpGain. AUTO is 0 and MENU is 1.
        /// </summary>
        public enum NET_EXPGAIN_MODE     // 曝光/增益 模式
        {
           NET_EXPGAIN_MODE_AUTO              = 0,
           NET_EXPGAIN_MODE_MENU              = 1,
           NET_EXPGAIN_MODE_MAX               = 2
        }

        /// <summary>
        /// A single 4-byte enum, read by ref through SzLPRClient_GetBLCPara, while
        /// SzLPRClient_SetBLCPara takes an IntPtr. Its field type NET_BLC_ENABLE is declared
        /// further down, which C# allows.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct TNetBLCPara
        {
            public NET_BLC_ENABLE enblc;
        }
        //车牌检测方式
        public enum NET_LPRC_PLATEDETECT
        {
           NET_LPRC_PLATEDETECT_DEFAULT           = 0,      // 上电缺省值
           NET_LPRC_PLATEDETECT_VLOOP             = 1,      // 预设的虚拟线圈
           NET_LPRC_PLATEDETECT_EXTIO_0_INVALID   = 2,      // EXTIO_0消失
           NET_LPRC_PLATEDETECT_EXTIO_0           = 3,      // EXTIO_0出现
           NET_LPRC_PLATEDETECT_EXTIO_1_INVALID   = 4,      // EXTIO_1消失
           NET_LPRC_PLATEDETECT_EXTIO_1           = 5,      // EXTIO_1出现
           NET_LPRC_PLATEDETECT_FORCE_INVALID     = 6,      // 强制触发结束
           NET_LPRC_PLATEDETECT_FORCE             = 7       // 强制触发开始
        };  

        public enum NET_BLC_ENABLE
        {
           NET_BLC_ENABLE_OFF                 = 0,
           NET_BLC_ENABLE_ON                  = 1,
           NET_BLC_ENABLE_MAX                 = 2,
        }
         
        /// <summary>
        /// Unsigned counterpart of RECT (16 bytes), embedded in TNetPush_LprResult as rcLocation.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct TNetPush_Rect
        {
            public uint left;
            public uint top;
            public uint right;
            public uint bottom;
        }

        /// <summary>
        /// The fields before pBuffer take 4 + 16 + 4 + 4 + 16 + 4 + 28 = 76 bytes. pBuffer then
        /// aligns to 8 in a 64-bit process, so Marshal.SizeOf gives 88 there and 80 in a 32-bit
        /// process. license holds 16 one-byte characters, so its text ends at the first '\0'.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct TNetPush_LprResult
        {
            public NET_LPRC_PLATEDETECT lprDetectFlag;              //检测方式(对应NET_LPRC_PLATEDETECT)
            [MarshalAs(UnmanagedType.ByValArray, SizeConst=16, ArraySubType = UnmanagedType.I1)]
            public char[] license;                                  //车牌号码
            public NET_LPRC_PLATECOLOR nColor;                      //车牌底色(对应NET_LPRC_PLATECOLOR)
            public NET_LPRC_PLATETYPE nType;                        //车牌类型(对应NET_LPRC_PLATETYPE)
            public TNetPush_Rect rcLocation;                        //车牌坐标
            public int nImageSize;                                  //车牌图片大小
	        /// <summary>
	        /// Seven unsigned 32-bit values marshalled inline as U4, 28 bytes in all. A non-null
	        /// array needs exactly 7 elements when sent toward native code.
	        /// </summary>
	        [MarshalAs(UnmanagedType.ByValArray, SizeConst=7, ArraySubType = UnmanagedType.U4)]
            public uint[] time;                                     //识别时间
            public IntPtr pBuffer;
        }

        /// <summary>
        /// The underlying type is uint. VZ_LPRC_RESULT_TYPE_NUM has no explicit value, so it takes
        /// 6, one past MULTI_TRIGGER, and counts the result kinds.
        /// </summary>
        public enum SZ_LPRC_RESULT_TYPE : uint
        {
            VZ_LPRC_RESULT_REALTIME               = 0,        // 表示这是一次“实时识别”结果. realtimeresult   
            VZ_LPRC_RESULT_STABLE                 = 1,        // 表示这是一次“最终识别”结果. LPRC_RESULT_JPEG.pJpegData 中包含了车牌小图的JPEG图像
            VZ_LPRC_RESULT_FORCE_TRIGGER          = 2,
            VZ_LPRC_RESULT_IO_TRIGGER             = 3,
            VZ_LPRC_RESULT_VLOOP_TRIGGER          = 4,
            VZ_LPRC_RESULT_MULTI_TRIGGER          = 5,        // 多线圈触发
            VZ_LPRC_RESULT_TYPE_NUM
        };

        /// <summary>
        /// Parameters arrive as raw pointers, so pResult and the image pointers have to be read
        /// with Marshal.PtrToStructure into structs that match their native layout. No
        /// calling-convention attribute is given, so the runtime's platform default applies.
        /// </summary>
        public delegate void  LprcInfoCallBack(
            IntPtr pUserData,               // typePara2中传入的用户数据。
            IntPtr pResult,                 // pResult->uResultType 字段标识当前是哪种结果回调
            uint uNumPlates,                // uResultType=VZ_LPRC_RESULT_REALTIME 时有效（= pResult->uNumPlates）
            SZ_LPRC_RESULT_TYPE eResultType,             // 回调结果类型
            IntPtr pImgFull,                // uResultType=VZ_LPRC_RESULT_STABLE 时 pImgFull 有效
            IntPtr pImgPlateClip            // uResultType=VZ_LPRC_RESULT_STABLE 时 pImgFull 有效
        );


        /// <summary>
        /// Registered with SzLPRClient_SetPlateInfoCallBack. The native side keeps only a function
        /// pointer, so the delegate instance must stay referenced, e.g. in a field, for as long as
        /// the registration lasts; otherwise the garbage collector can reclaim it and the next
        /// callback fails. pImgBmpPlateClip is commented as an SZ_LPRC_IMAGE_INFO pointer, so
        /// Marshal.PtrToStructure&lt;SZ_LPRC_IMAGE_INFO&gt; reads it.
        /// </summary>
        public delegate int SZLPRC_PLATE_INFO_CALLBACK(
            int handle,
            IntPtr pUserData,                 //理论上结构体类型，这里做IntPtr容错
            IntPtr pResult,                  //SZ_LPRC_RESULT（识别结果）
            IntPtr pImgFull,                 //原始图像 SZ_LPRC_IMAGE_INFO 结构体
            IntPtr pImgPlateClip,             // 仅做分配内存的作用  SZ_LPRC_IMAGE_INFO 结构体，可以忽略
            IntPtr pImgBmpPlateClip              //小图 SZ_LPRC_IMAGE_INFO 结构体含有BMP图（车牌图像，小图）
        );

        /// <summary>
        /// Follows the same lifetime rule as the plate callback: keep the delegate referenced while
        /// the library may invoke it.
        /// </summary>
        public delegate int SZLPRC_VIDEO_FRAME_CALLBACK(int handle, IntPtr pUserData, IntPtr pFrame);

        /// <summary>
        /// Taken by SzLPRClient_SetMsgCallBack and used as the msgFun field of CHANNEL_CLIENTINFO.
        /// In both places the marshaller turns the delegate into a function pointer, so the
        /// keep-alive rule applies.
        /// </summary>
        public delegate void MessageCallBack(int handle, int msgType, IntPtr lpStruct, int len, IntPtr lpContext);


        /// <summary>
        /// There is no StructLayout attribute, but C# structs default to sequential layout with
        /// ANSI strings. Each ByValTStr is therefore a fixed inline buffer: 32 bytes for plate and
        /// 260 for each path, 1080 bytes with the two ints. A longer string is truncated on the way
        /// to native code so the terminator still fits.
        /// </summary>
        public struct  SZ_LPR_MSG_PLATE_INFO
        {
          [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
          public string plate;
          /// <summary>
          /// 260 matches the Windows MAX_PATH limit, so full paths longer than that are cut short
          /// in this buffer.
          /// </summary>
          [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
          public string Files;
          [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
          public string FilesJpg;
          [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
          public string CPHFilesJpg;
          public int startIndex;
          [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
          public string img_path;
          public int iCPHWhith;//0为黑底白字灰底黑字。1为白底黑字。2为黄底黑字。3为蓝底白字。4为黄白底白字。5为浅灰底黑字
        }

        /// <summary>
        /// This layout differs from TNetWiredPara. It has an int dhcp flag, 24-byte byte buffers
        /// instead of 16-byte char arrays, an extra mac buffer and a 32-bit http_port, for 4 + 5 ×
        /// 24 + 4 = 128 bytes. The buffers are raw bytes, so turning them into strings is up to the
        /// reader.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct SZ_LPRC_NETCFG
        {
            public int dhcp_enable;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 24, ArraySubType = UnmanagedType.I1)]
            public byte[] ipaddr;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 24, ArraySubType = UnmanagedType.I1)]
            public byte[] netmask;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 24, ArraySubType = UnmanagedType.I1)]
            public byte[] gateway;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 24, ArraySubType = UnmanagedType.I1)]
            public byte[] dns;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 24, ArraySubType = UnmanagedType.I1)]
            public byte[] mac;
            public int http_port;
        };

        /// <summary>
        /// Five uints (20 bytes) come before the two pointers. In a 64-bit process the pointers
        /// start at offset 24 after 4 padding bytes, giving 40 bytes; a 32-bit process gives 28.
        /// CharSet.Ansi changes nothing here because there are no string fields.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        public struct SZ_LPRC_IMAGE_INFO
        {
            public uint uWidth;
            public uint uHeight;
            public uint uPitch;
            public uint uPixFmt;                // 当前只使用 {LPRC_IMAGE_FORMAT_BMP 或 LPRC_IMAGE_FORMAT_YUV_422}
            public uint uSize;
   	        public IntPtr   pJpegBuf;
            public IntPtr    pBuffer;
        }

        /// <summary>
        /// 84 bytes in total: three 4-byte fields, two 32-byte vertex arrays, then eCrossDir and
        /// uTriggerTimeGap. It is read by ref with SzLPRClient_GetTriggerLoopEx. Before StoInptr
        /// builds a pointer for SzLPRClient_SetTriggerLoopEx, any non-null vertex array must have
        /// exactly 4 elements.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct TagNetLprcTriggerPara
        {
            public NET_LPRC_ENABLE byEnable;             //0-关闭 1-打开
            public NET_LPRC_TRIG_MODE nTrigMode;           // 触发模式(对应 NET_LPRC_TRIG_MODE)
            public uint uNumVertex;                      // 固定为 SZ_LPRC_REGAREA_COUNT
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4, ArraySubType = UnmanagedType.Struct)]
            public TNet_LPRC_VERTEX[] struRoiVertex;        //ROI区域
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4, ArraySubType = UnmanagedType.Struct)]
            public TNet_LPRC_VERTEX[] struVloopVertex;      // 后续可设定四个顶点 当前只支持前两个
            public NET_LPRC_DIR eCrossDir;                 // 路口类型
	        public uint uTriggerTimeGap;                // 两次识别之间的间隔时间，单位: 毫秒 (范围 [100, 2000])，如果设置小于100将使用100，大于2000将使用2000
        };

        // LED
        [StructLayout(LayoutKind.Sequential)]
        public struct TagNetLedPara
        {
	        // 补光模式
	        public NET_LED_CTRLMODE mode;  // USE: [0, 2]
	        // 补光等级
	        public uint level;  // RANGE: [0, Max_Led]
	        // 最大补光等级
	        public uint maxlevel;  // RANGE: [0, 10]
        };

        // 设备信息
        [StructLayout(LayoutKind.Sequential)]
        public struct TagNetDeviceInfo
        {
	        // 设备类型， 如："SC-6270LF"
	        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32, ArraySubType = UnmanagedType.I1)]
	        public char[] devicetype;
	        // 物理MAC地址 ，MAC地址格式为 XX-XX-XX-XX-XX-XX
	        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 18, ArraySubType = UnmanagedType.I1)]
	        public char[] phymac;
	        // 授权状态， 正常 或 失败
	        public NET_ACTIVESTATUS activestatus;  
	        // 产品序列号
	        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32, ArraySubType = UnmanagedType.I1)]
	        public char[] sn;  
	        // 硬件版本， 例如 "1.0"
	        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32, ArraySubType = UnmanagedType.I1)]
	        public char[] hwversion;
	        // 系统软件版本， 例如 "2.0.0alpha2"
	        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32, ArraySubType = UnmanagedType.I1)]
	        public char[] swversion;  
	        // 识别算法版本， 例如 "1.55"
	        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32, ArraySubType = UnmanagedType.I1)]
	        public char[] lpralgversion;
        };


        // 图像
        [StructLayout(LayoutKind.Sequential)]
        public struct TNetImageBasePara
        {
	        // 亮度， 
	        public uint Brightness;  // RANGE: [0, 100]
	        // 对比度，
	        public uint nContrast;  // RANGE: [0, 100]
	        // 饱和度，
	        public uint nSaturation;  // RANGE: [0, 100]
	        // 锐度
	        public uint nSharpness;  // RANGE: [0, 100]
        };

        // OSD 字符叠加
        [StructLayout(LayoutKind.Sequential)]
        public struct TNetOSDPara
        {
	        // 时间日期显示 使能
	        public NET_OSD_ENABLE dstampenable;  // USE: [0, 1]
	        // 日期类型 ，USA:月/日/年；Europe:日/月/年
	        public NET_OSD_TYPEDATE dateFormat;  // USE: [0, 2]
	        // X坐标，
	        public uint datePosX;  // RANGE: [0, nHorOsd-16], nHorOsd:非CTRLHOST值宽
	        // Y坐标
	        public uint datePosY;  // RANGE: [0, nVerOsd-16], nVerOsd:非CTRLHOST值高
	        // 时间显示 使能
	        public NET_OSD_ENABLE tstampenable;  // USE: [0, 1]
	        // 时间类型 ，12小时和24小时
	        public NET_OSD_TYPETIME timeFormat;  // USE: [0, 1]
	        // X坐标，
	        public uint timePosX; // RANGE: [0, nHorOsd-16], nHorOsd:非CTRLHOST值宽
	        // Y坐标， 
	        public uint timePosY;  // RANGE: [0, nVerOsd-16], nVerOsd:非CTRLHOST值高
	        // 自定义标识 使能 
	        public NET_OSD_ENABLE nTextEnable;  // USE: [0, 1]
	        // X坐标， 
	        public uint nTextPositionX;  // RANGE: [0, nHorOsd-16], nHorOsd:非CTRLHOST值宽
	        // Y坐标，
	        public uint nTextPositionY;  // RANGE: [0, nVerOsd-16], nVerOsd:非CTRLHOST值高
	        // 标识文本，
	        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 60, ArraySubType = UnmanagedType.I1)]
	        public byte[] overlaytext;   // MAX: nLen >= 60
        };

        // 曝光/增益 参数
        [StructLayout(LayoutKind.Sequential)]
        public struct TNetExpGain
        {
           // 增益控制模式
	        public NET_EXPGAIN_MODE nGainCtrlMode;  // USE: [0, 1]
	        // 控制模式为自动时， 最大增益
	        public uint nMaxGainAuto;  // RANGE: 取决于 机型
	        // 控制模式为手动时， 设置增益
	        public uint nFixGainManu;  // RANGE: 取决于 机型
	        // 曝光控制模式 ， USE: [0, 1]
	        public NET_EXPGAIN_MODE nShutrCtrlMode;	
	        // 控制模式为自动， 最大曝光率
	        public uint nMaxShutrAuto;  // RANGE: 取决于 机型
	        // 控制模式为手动， 设置曝光率
	        public uint nFixShutrManu;  // RANGE: 取决于 机型
        };


        // JPEG编码图像质量
        [StructLayout(LayoutKind.Sequential)]
        public struct TNetJpegQuality
        {
	        // JPEG 图像压缩 （100最大 ==> 10最小）
	        public NET_JPEGQUALITY quality;  // USE: [0, 9]
        }

        // 镜头调整
        [StructLayout(LayoutKind.Sequential)]
        public struct TNetLensAction
        {
	        // 镜头调节方式 放大/缩小/对焦
	        public NET_LENS_ACTION action;  // USE: [0, 3]
        }

        // 车牌识别结果上报
        [StructLayout(LayoutKind.Sequential)]
        public struct TNetLprcPlateType
        {
            /// <summary>
            /// Read by ref through SzLPRClient_GetSupportedLprcPlateType, while
            /// SzLPRClient_SetSupportedLprcPlateType takes an IntPtr. The field is a plain int, so
            /// an OFFT enum value needs an explicit cast.
            /// </summary>
            public int nPlateType;               //车牌显示格式，具体格式查询NET_LPRC_PLATETYPE_OFFT，比如民航 领馆 新能源车牌如果不是该格式所定义的，识别不出来
        }

        // 文字识别结果上报
        [StructLayout(LayoutKind.Sequential)]
        public struct TNetLprcDrawRealTimeResualt
        {
            /// <summary>
            /// Read by ref with SzLPRClient_GetChePaiResult. SzLPRClient_SetSaveChePaiResult takes
            /// an IntPtr instead, such as one built by StoInptr.
            /// </summary>
            public NET_LPRC_DRAW_REALTIMERESUALT enable;  //实时识别结果上报控制
        }
        
        // 结果检测车牌框
        [StructLayout(LayoutKind.Sequential)]
        public struct TNetLprcDrawPlateRect
        {
            /// <summary>
            /// Read by ref with SzLPRClient_GetChePaiFrame. The IntPtr parameter of
            /// SzLPRClient_SetSaveChePaiFrame is named PlateRect.
            /// </summary>
            public NET_LPRC_DRAW_PLATERECT enable;  //识别到车牌为止在图片中画框
        }

        // 抓拍检测到车但无识别结果
        [StructLayout(LayoutKind.Sequential)]
        public struct TNetLprcSnapNoPlate
        {
            /// <summary>
            /// Read by ref with SzLPRClient_GetCheckChePaiExist. SzLPRClient_SetCheckChePaiExist
            /// takes an IntPtr.
            /// </summary>
            public NET_LPRC_SNAPNOPLATE enable;  //识别不到车牌，是否对该情况抓拍
        }


        /// <summary>
        /// Two uints, 8 bytes. Read by ref with SzLPRClient_GetLprsMaxPlateSize, while
        /// SzLPRClient_SetLprsMaxPlateSize takes an IntPtr.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct TagNetLprcMaxPlateSize
        {
	        public uint nMax;  // USE: [0, 100]
	        public uint nMin;  // USE: [0, 100]
        };

        /// <summary>
        /// Same field names as TagNetLprDefProvince, but the array is char[] and there is no
        /// StructLayout, so default ANSI marshalling stores each char in one byte. The province
        /// imports here take TagNetLprDefProvince instead.
        /// </summary>
        public struct GetTagNetLprDefProvince
        {
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 128)]
            public char[] strProvinces;
            public uint nCurrIndex;
        }

        [StructLayout(LayoutKind.Sequential)]
        public struct TagNetRebootDevice
        {
	        // 秒
	        public uint delaysec;
        }

        [StructLayout(LayoutKind.Sequential)]
        public struct TagNetResetSetting
        {
            /// <summary>
            /// One 4-byte enum. A pointer to it can be built with StoInptr, which allocates 4 bytes
            /// for this struct.
            /// </summary>
            public NET_RESETSETTING level;
        }
        
        // 固件升级
        [StructLayout(LayoutKind.Sequential)]
        public struct TNetUpgradeData
        {
	        // 升级包存放的绝对路径加文件名   例如 :"E:\\Mobile_Upgrade_V2.0.0alpha2_R10853.zip"
	        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
            public string pUpgradeData;
        };


        /// <summary>
        /// Read by ref with SzLPRClient_GetFanSanControl. The setter SzLPRClient_SetFanSanControl
        /// takes a plain bool instead, which marshals as a 4-byte BOOL.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct TNetFanPara
        {
	        public NET_FAN_CTRLMODE mode;  // USE: [0, 2]
        };

        /// <summary>
        /// 328 bytes: two ints and a 320-byte buffer. SzLPRClient_SetPlateFilter takes it by ref,
        /// so no StoInptr allocation is involved. A non-null str must be exactly 320 bytes, or
        /// marshalling throws.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct TNetLprcPlateFilter
        {
            public int enable;
            public int type;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 320, ArraySubType = UnmanagedType.I1)]
            public byte[] str;
        };


        /// <summary>
        /// The RECT parameter arrives by value (16 bytes). Register the delegate with
        /// SzLPRClient_SetDrawFunCallBack and keep it referenced while registered.
        /// </summary>
        public delegate void DrawFunCallBack(int tHandle, IntPtr hdc, RECT height, IntPtr obj);
        /// <summary>
        /// Registered through SzLPRClient_StartFindDevice, which takes no device handle. netCfg is
        /// a raw pointer that must be read with Marshal.PtrToStructure to get at its contents.
        /// </summary>
        public delegate int FindDeviceCallback(IntPtr netCfg, IntPtr obj);
        /// <summary>
        /// Registered per handle with SzLPRClient_UpgradeStatusCallBack. It follows the same
        /// keep-alive rule as the other callbacks.
        /// </summary>
        public delegate void UpdateStatusFunCallBack(int handle, int percent, IntPtr obj);

        /// <summary>
        /// A library-wide call with no handle. These imports use the default DllImport settings, so
        /// string arguments go as ANSI and the platform's default calling convention applies.
        /// </summary>
        [DllImport(dllname)]
        public static extern int SzLPRClient_Setup();
        [DllImport(dllname)]
        public static extern int SzLPRClient_Cleanup();
        /// <summary>
        /// Takes address, port and credentials and returns an int. The per-device imports below all
        /// take an int handle as their first argument. wPort is unsigned 16-bit, so it accepts 0 to
        /// 65535.
        /// </summary>
        [DllImport(dllname)]
        public static extern int SzLPRClient_OpenEx(string pStrIP, UInt16 wPort, string pStrUserName, string pStrPassword);
        [DllImport(dllname)]
        public static extern int SzLPRClient_Stop(int handle);
        /// <summary>
        /// StartRealPlay and SetDisPlayWnd both take a window handle as IntPtr, e.g. a WinForms
        /// Control.Handle.
        /// </summary>
        [DllImport(dllname)]
        public static extern int SzLPRClient_StartRealPlay(int handle, IntPtr hWnd);
        [DllImport(dllname)]
        public static extern int SzLPRClient_SetDisPlayWnd(int handle, IntPtr hWnd);
        /// <summary>
        /// bEnableImage is a plain int flag rather than a bool, so pass 0 or 1. func must follow
        /// the keep-alive rule described at SZLPRC_PLATE_INFO_CALLBACK.
        /// </summary>
        [DllImport(dllname)]
        public static extern int SzLPRClient_SetPlateInfoCallBack(int handle, SZLPRC_PLATE_INFO_CALLBACK func, IntPtr pUserData, int bEnableImage);
        [DllImport(dllname)]
        public static extern int SzLPRClient_ForceTrigger(int handle);
        /// <summary>
        /// The path is marshalled as ANSI, so characters outside the system code page may not
        /// survive. nQuality is a plain int here, unlike the NET_JPEGQUALITY steps used by
        /// Get/SetJpegQuality.
        /// </summary>
        [DllImport(dllname)]
        public static extern int SzLPRClient_GetSnapShootToJpeg(int handle, string pFullPathName, int nQuality);

        [DllImport(dllname)]
        public static extern int SzLPRClient_ImageSaveToJpegEx(IntPtr pImgFull, string pFullPathName, int nQuality, IMG_SIZE_MODE mode);

        /// <summary>
        /// C# bool is marshalled by default as a 4-byte Win32 BOOL, where any nonzero value means
        /// true.
        /// </summary>
        [DllImport(dllname)]
        public static extern int SzLPRClient_ShowStaticVLoops(int handle, bool bShow);
        /// <summary>
        /// Returns void, so no status code comes back. pLensAction is an IntPtr, e.g. one built by
        /// StoInptr from a TNetLensAction.
        /// </summary>
        [DllImport(dllname)]
        public static extern void SzLPRClient_LensAction(int handle, IntPtr pLensAction);
        /// <summary>
        /// A ref parameter passes the address of the managed struct, and whatever the library
        /// writes is copied back on return. Array fields in these structs must be null or exactly
        /// their SizeConst length before the call.
        /// </summary>
        [DllImport(dllname)]
        public static extern int SzLPRClient_GetTFCardInfo(int handle, ref TNetTFCardInfo pTfCardInfo);
        [DllImport(dllname)]
        public static extern int SzLPRClient_FormatTFCard(int handle);
        /// <summary>
        /// nSerialPort is a plain int. Pass (int)NET_SERIAL_PORT_1, i.e. 0, for the first port.
        /// </summary>
        [DllImport(dllname)]
        public static extern int SzLPRClient_GetSerialParameter(int handle, int nSerialPort, ref TNetSerialPara pSerialPara);
        [DllImport(dllname)]
        public static extern int SzLPRClient_SetSerialParameter(int handle, IntPtr pSerialPara);
        [DllImport(dllname)]
        public static extern int SzLPRClient_GetTriggerLoopEx(int handle, ref TagNetLprcTriggerPara pSerialPara);
        [DllImport(dllname)]
        public static extern int SzLPRClient_SetTriggerLoopEx(int handle, IntPtr pVirtualLoop);
        [DllImport(dllname)]
        public static extern int SzLPRClient_GetNetConfig(int handle, ref TNetWiredPara netcfg);
        [DllImport(dllname)]
        public static extern int SzLPRClient_SetNetConfig(int handle, IntPtr netcfg);
        [DllImport(dllname)]
        public static extern int SzLPRClient_GetDevDateTime(int handle, ref TNetDateTime datetimecfg);
        [DllImport(dllname)]
        public static extern int SzLPRClient_SetDevDateTime(int handle, IntPtr datetimecfg);
        [DllImport(dllname)]
        public static extern int SzLPRClient_GetOsdParam(int handle, ref TNetOSDPara pParam);
        [DllImport(dllname)]
        public static extern int SzLPRClient_SetOsdParam(int handle, IntPtr datetimecfg);
        [DllImport(dllname)]
        public static extern int SzLPRClient_GetExpGain(int handle, ref TNetExpGain ispExpParams);
        [DllImport(dllname)]
        public static extern int SzLPRClient_SetExpGain(int handle, IntPtr ispExpParams);
        [DllImport(dllname)]
        public static extern int SzLPRClient_GetImgBase(int handle, ref TNetImageBasePara imgEnhanceParams);
        [DllImport(dllname)]
        public static extern int SzLPRClient_SetImgBase(int handle, IntPtr imgEnhanceParams);
        [DllImport(dllname)]
        public static extern int SzLPRClient_GetLedLightControl(int handle, ref TagNetLedPara pledCtrl);
        [DllImport(dllname)]
        public static extern int SzLPRClient_SetLedLightControl(int handle, IntPtr pledCtrl);
        /// <summary>
        /// Each char array in TagNetDeviceInfo arrives as one-byte characters. Cutting an array at
        /// its first '\0' gives the text without trailing padding.
        /// </summary>
        [DllImport(dllname)]
        public static extern int SzLPRClient_GetDeviceInfo(int handle, ref TagNetDeviceInfo pDeviceInfo);
        [DllImport(dllname)]
        public static extern int SzLPRClient_ResetSettingDev(int handle, IntPtr pResetSetting);
        [DllImport(dllname)]
        public static extern int SzLPRClient_RebootDevice(int handle, IntPtr pResetSetting);
        /// <summary>
        /// Takes the package path directly as an ANSI string rather than a TNetUpgradeData.
        /// Progress reports arrive through whatever is registered with
        /// SzLPRClient_UpgradeStatusCallBack.
        /// </summary>
        [DllImport(dllname)]
        public static extern int SzLPRClient_UpgradeRequest(int handle, string pUpgradeData);
        [DllImport(dllname)]
        public static extern int SzLPRClient_UpgradeStatusCallBack(int handle, UpdateStatusFunCallBack pUpdateStatusFun, IntPtr pUserData);
        /// <summary>
        /// Exchanges NET_JPEGQUALITY step values (0 means 100 down to 9 meaning 10), not
        /// percentages.
        /// </summary>
        [DllImport(dllname)]
        public static extern int SzLPRClient_GetJpegQuality(int handle, ref TNetJpegQuality pParameter);
        [DllImport(dllname)]
        public static extern int SzLPRClient_SetJpegQuality(int handle, IntPtr pParameter);
        [DllImport(dllname)]
        public static extern int SzLPRClient_GetSupportedProvinces(int handle, ref TagNetLprDefProvince pProvInfo);
        [DllImport(dllname)]
        public static extern int SzLPRClient_SetSupportedProvinces(int handle, IntPtr pProvInfo);
        [DllImport(dllname)]
        public static extern int SzLPRClient_GetSupportedProvinces_EX(int handle, ref TNetLprDefProvinceEx pProvInfo);
        [DllImport(dllname)]
        public static extern int SzLPRClient_SetSupportedProvinces_EX(int handle, IntPtr pProvInfo);
        [DllImport(dllname)]
        public static extern int SzLPRClient_GetLprsMaxPlateSize(int handle, ref TagNetLprcMaxPlateSize pMaxPlateSize);
        [DllImport(dllname)]
        public static extern int SzLPRClient_SetLprsMaxPlateSize(int handle, IntPtr pMaxPlateSize);
        [DllImport(dllname)]
        public static extern int SzLPRClient_GetSupportedLprcPlateType(int handle, ref TNetLprcPlateType pLprcPlateType);
        /// <summary>
        /// Takes no handle but returns an int. SzLPRClient_StopFindDevice is the shown import that
        /// takes an int handle for device search.
        /// </summary>
        [DllImport(dllname)]
        public static extern int SzLPRClient_StartFindDevice(FindDeviceCallback func, IntPtr pUserData);
        [DllImport(dllname)]
        public static extern int SzLPRClient_StopFindDevice(int handle);
        /// <summary>
        /// Takes only a pointer and no device handle, unlike the per-device setters.
        /// </summary>
        [DllImport(dllname)]
        public static extern int SzLPRClient_UpdateNetworkParam(IntPtr netCfg);
        [DllImport(dllname)]
        public static extern int SzLPRClient_SetSupportedLprcPlateType(int handle, IntPtr pLprcPlateType);
        [DllImport(dllname)]
        public static extern int SzLPRClient_SetDrawFunCallBack(int tHandle, DrawFunCallBack fCb, IntPtr obj);
        /// <summary>
        /// func follows the same keep-alive requirement as the plate callback.
        /// </summary>
        [DllImport(dllname)]
        public static extern int SzLPRClient_SetMsgCallBack(int handle, MessageCallBack func, IntPtr pUserData);
        [DllImport(dllname)]
        public static extern void SzLPRLoadInfo(string name, string pwd, byte[] id);

        [DllImport(dllname)]
        public static extern int SzLPRClient_SetSaveChePaiResult(int handle, IntPtr Res);

        [DllImport(dllname)]
        public static extern int SzLPRClient_GetChePaiResult(int handle, ref TNetLprcDrawRealTimeResualt Res);

        [DllImport(dllname)]
        public static extern int SzLPRClient_SetSaveChePaiFrame(int handle, IntPtr PlateRect);

        [DllImport(dllname)]
        public static extern int SzLPRClient_GetChePaiFrame(int handle, ref TNetLprcDrawPlateRect PlateRect);

        /// <summary>
        /// Export and Import both take the device handle plus a file path marshalled as ANSI.
        /// </summary>
        [DllImport(dllname)]
        public static extern int SzLPRClient_Export_Config(int handle, string Path);
  
        [DllImport(dllname)]
        public static extern int SzLPRClient_Import_Config(int handle, string Path);

        #region

        /// <summary>
        /// A library-wide switch with no handle. bool marshals as a 4-byte BOOL.
        /// </summary>
        [DllImport(dllname)]
        public static extern int SzLPRClient_OpenLog(bool bOpen);

        [DllImport(dllname)]
        public static extern int SzLPRClient_SetCheckChePaiExist(int handle, IntPtr value);

        [DllImport(dllname)]
        public static extern int SzLPRClient_GetCheckChePaiExist(int handle, ref TNetLprcSnapNoPlate value);

        [DllImport(dllname)]
        public static extern int SzLPRClient_SetFanSanControl(int handle, bool value);

        [DllImport(dllname)]
        public static extern int SzLPRClient_GetFanSanControl(int handle, ref TNetFanPara FanSanCtrl);

        /// 从SDK中读取当前SDK的版本信息
        [DllImport(dllname)]
        public static extern int SzLPRClient_ReadSDKVersion(byte[] Version, int nlen);

        /// 获取主从ID
        [DllImport(dllname)]
        public static extern int SzLPRClient_GetID(int handle,  ref byte nMasterID, ref byte nSlaveID);

        [DllImport(dllname)]
        public static extern int SzLPRClient_GetBLCPara(int handle, ref TNetBLCPara info);

        [DllImport(dllname)]
        public static extern int SzLPRClient_SetBLCPara(int handle, IntPtr info);

        /// <summary>
        /// Because the struct goes by ref, the marshaller copies it in and back, and there is no
        /// unmanaged block to free afterwards.
        /// </summary>
        [DllImport(dllname)]
        public static extern int SzLPRClient_SetPlateFilter(int handle, ref TNetLprcPlateFilter info);

        #endregion

        /// <summary>
        /// Allocates Marshal.SizeOf(ob) bytes with AllocHGlobal and copies the boxed struct into
        /// them, e.g. 4 bytes for a TNetFanPara or 84 for a TagNetLprcTriggerPara. The pointer is
        /// not tracked anywhere, so the caller owns it and must release it with Marshal.FreeHGlobal
        /// once the native call has returned. ob must be a struct or formatted class instance, or
        /// SizeOf throws.
        /// </summary>
        public static IntPtr StoInptr(Object ob)
        {
            int intsize = Marshal.SizeOf(ob);
            IntPtr pte = Marshal.AllocHGlobal(intsize);
            Marshal.StructureToPtr(ob, pte, true);
            return pte;
        }
        /// <summary>
        /// With bExclude false, the character must occur in sValidText; with bExclude true, it must
        /// not. For example, with "0123456789", '7' gives true and 'a' gives false, while 'a' with
        /// bExclude gives true. A null sValidText makes Contains throw, and the catch turns that
        /// into false.
        /// </summary>
        public static bool ValidText(char charKey, string sValidText, bool bExclude = false)
        {
            try
            {
                string sKeyChar = charKey.ToString();

                // Checked before the set test, so backspace passes even in exclude mode or when
                // sValidText is null.
                if (sKeyChar == "\b")
                {
                    return true;
                }

                bool bResult;
                if (bExclude == false)
                    bResult = sValidText.Contains(sKeyChar);
                else
                    bResult = !sValidText.Contains(sKeyChar);

                return bResult;
            }
            catch (Exception ex)
            {
                // Any exception, such as the null case, yields false instead of propagating to the
                // caller.
                return false;
            }
        }

    }

}
