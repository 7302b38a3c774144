/*
 * Plain data holders carry results between the device layer and its callers. HvDeviceInfo
 * describes one device. HvResult gathers one vehicle record: plate text, a preallocated
 * small-image buffer, and parallel per-slot arrays for up to BIG_IMGE_COUNT big images. SoftResult
 * holds one composited image, and IOParameter holds serial-port settings. DeviceFactory turns an
 * EnumDevictType into the matching IDeviceTalk implementation.
 */
using System;

namespace NORDEVEL.Core.SdkDLL.SDK
{
    /// <summary>
    /// 设备信息
    /// </summary>
    public class HvDeviceInfo
    {
        /// <summary>
        /// The property and the public field strDeviceIP are one value, so writing either changes
        /// both.
        /// </summary>
        public string DeviceIP
        {
            get { return strDeviceIP; }
            set { strDeviceIP = value; }
        }
        public string strDeviceIP = "";             //设备IP
        public long DeviceMac = 0;                  //Mac地址
        public HVDeviceType deviceType = HVDeviceType.DEV_TYPE_UNKNOWN;        //设备类型
    }

    /// <summary>
    /// 抓拍结果信息
    /// </summary>
    public class HvResult
    {
        /// <summary>
        /// 过车记录
        /// </summary>
        public DateTime dtCaputure;                 //采集时间
        public uint carIndex = 0;                   //过车记录序列(00效图时，255为非法值)
        public bool softResult = false;    //软件后处理效图标识
        public string carPlateNo = "";              //车牌号
        public string carPlateColor = "";           //车牌颜色
        public string carAppendInfo = "";           //附加信息:Xml格式
        public uint carPlateIndex = 0;              //车牌识别的帧序列号
        public ulong carPlateTimeMs = 0;            //车牌识别的帧时间 

        /// <summary>
        /// The buffer is allocated once at IMAGE_SMALL_LEN (307200) bytes, and carSmallImgeLen
        /// tells how many of those bytes hold image data.
        /// </summary>
        public byte[] carSmallImg = new byte[HVConstants.IMAGE_SMALL_LEN];           //小图数据
        public int carSmallImgeLen = 0;             //小图长度
        /// <summary>
        /// These five arrays run in parallel, so index i in each one describes the same big image.
        /// For example, slot 2 uses carBigImge[2], carBigImgeLen[2] and carBigImgeTimeMs[2].
        /// </summary>
        public uint[] carBigImageIndex = new uint[HVConstants.BIG_IMGE_COUNT];		//大图帧序列
        /// <summary>
        /// Only the outer array is allocated, so every inner buffer stays null until an image is
        /// stored in that slot.
        /// </summary>
        public Byte[][] carBigImge = new Byte[HVConstants.BIG_IMGE_COUNT][];			//大图数据最多5张
        public int[] carBigImgeLen = new int[HVConstants.BIG_IMGE_COUNT];			//大图长度
        public ulong[] carBigImgeTimeMs = new ulong[HVConstants.BIG_IMGE_COUNT];      //大图时间戳
        /// <summary>
        /// The five literal entries match BIG_IMGE_COUNT by hand, so changing that constant also
        /// requires changing this list.
        /// </summary>
        public string[] carBigImageTime = new string[] { "", "", "", "", "" };  //大图采集时间信息

        /// 帧图像
        public string bigImageFile1 = "";           //大图1文件名路径
        public string bigImageFile2 = "";           //大图2文件名路径 有高清图替皆原始图

        public string smallImageFile = "";          //小图文件名路径
        public string videoExtInfo = "";             //视频抓拍的时候附带的视频信息
        public int RecordType = 1;     //记录类型
        public string RecogniseIP = "";             //识别设备的IP
        public int VideoID = 0;                     //抓拍视频的ID

        //新设备直接从摄像机中提取，已不需要自行保存了
        public string PicFile = "";

        /// <summary>
        /// The constructor reassigns values the field initialisers already set, and it leaves every
        /// big-image slot null.
        /// </summary>
        public HvResult()
        {
            carIndex = 0;
            carPlateNo = "";
            carPlateColor = "";
            carAppendInfo = "";
            carSmallImgeLen = 0;
            carPlateTimeMs = 0;
            carPlateIndex = 0;

            for (int i = 0; i < HVConstants.BIG_IMGE_COUNT; i++)
            {
                carBigImge[i] = null;
            }

            videoExtInfo = "";
        }

    };

    /// <summary>
    /// 软后处理合成的效图结果
    /// </summary>
    public class SoftResult
    {
        public byte[] BigImageBuff;
        public int BigImgeSize;

        /// <summary>
        /// A new instance has no buffer and a size of 0 until an image is assigned.
        /// </summary>
        public SoftResult()
        {
            BigImageBuff = null;
            BigImgeSize = 0;
        }
    }


    /// <summary>
    /// 地感相关的参数
    /// </summary>
    public class IOParameter
    {
        #region 驱摄像机地感

        private short comID;
        /// <summary>
        /// 串口号
        /// </summary>
        public short ComID
        {
            get { return comID; }
            set { comID = value; }
        }

        private short moduleAddress;

        /// <summary>
        /// 模块地址
        /// </summary>
        public short ModuleAddress
        {
            get { return moduleAddress; }
            set { moduleAddress = value; }
        }

        private short portNo;

        /// <summary>
        /// 端口号
        /// </summary>
        public short PortNo
        {
            get { return portNo; }
            set { portNo = value; }
        }


        private uint baudrate;

        /// <summary>
        /// 波特率
        /// </summary>
        public uint Baudrate
        {
            get { return baudrate; }
            set { baudrate = value; }
        }

        #endregion
    }


    /// <summary>
    /// 设备通讯对象工厂
    /// </summary>
    public class DeviceFactory
    {
        /// <summary>
        /// OldDevice yields DeviceTalk and NewDevice yields CameraTalk. Any other value, such as an
        /// integer cast to the enum, returns null, so callers must check the result.
        /// </summary>
        public static IDeviceTalk Creator(EnumDevictType deviceType)
        {
            if (deviceType == EnumDevictType.OldDevice)
            {
                return new DeviceTalk();
            }
            else if (deviceType == EnumDevictType.NewDevice)
            {
                return new CameraTalk();
            }

            return null;
        }
    }


}
