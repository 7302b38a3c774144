using System;

namespace ParkingModel
{
    /// <summary>
    /// 升级信息
    /// </summary>
    public class UpgradeInfo
    {
        /// <summary>
        /// 序号
        /// </summary>
        public int? ID { get; set; }
        /// <summary>
        /// 当前程序版本号（兼容老版本）
        /// </summary>
        public String CurrentVersion { get; set; }
        /// <summary>
        /// 当前程序子版本号（兼容老版本）
        /// </summary>
        public String CurrentSubVersion { get; set; }
        /// <summary>
        /// 升级版本号（兼容老版本）
        /// </summary>
        public String UpgradeVersion { get; set; }
        /// <summary>
        /// 升级子版本号（兼容老版本）
        /// </summary>
        public String UpgradeSubVersion { get; set; }
        /// <summary>
        /// 升级文件下载URL
        /// </summary>
        public String UpgradeFileDownUrl { get; set; }
        /// <summary>
        /// 下载时间
        /// </summary>
        public DateTime? DownTime { get; set; }
        /// <summary>
        /// 升级状态（0-无版本升级,1-需要升级,2-升级成功,3-升级失败）
        /// </summary>
        public int? UpgradeStatus { get; set; }
        /// <summary>
        /// 升级完成时间
        /// </summary>
        public DateTime? UpgradeCompleteTime { get; set; }
        /// <summary>
        /// 同步标志：0需要同步到中心（兼容老版本）
        /// </summary>
        public int? Synflag { get; set; }
    }
    /// <summary>
    /// 更新包信息(动态分类升级)
    /// </summary>
    public class UpgradePackInfo
    {
        /// <summary>
        /// ReleaseDate defaults to the local current time, so an instance built without one looks
        /// freshly released. memoryStream is only held here; this type never disposes it.
        /// </summary>
        public UpgradePackInfo()
        {
            ReleaseDate = DateTime.Now;
        }
        /// <summary>
        /// UPK版本文件是否存在
        /// </summary>
        public bool UpgradeFileExists { get; set; }
        /// <summary>
        /// 发布时间
        /// </summary>
        public DateTime ReleaseDate { get; set; }
        /// <summary>
        /// 升级类型(1-中心,2-车场,3-计费终端4-升级客户端)
        /// </summary>
        public Byte UpgradeType { get; set; }
        /// <summary>
        /// 客户端类型，参考KeyCode_ClientType定义【如果是升级客户端则此字段代表升级类型】
        /// </summary>
        public Int16 ClientType { get; set; }
        /// <summary>
        /// 版本号（1001代表版本1.01未知按1100模式标识x.xx）
        /// </summary>
        public Int32 VersionNO { get; set; }
        /// <summary>
        /// 更新包文件目录(云平台)
        /// </summary>
        public String FilePath { get; set; }
        /// <summary>
        /// 版本(X.X.X 显示用)
        /// </summary>
        public String Version { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public String Memo { get; set; }
        /// <summary>
        /// 序号
        /// </summary>
        public long ID { get; set; }
        /// <summary>
        /// UPK版本内存流
        /// </summary>
        public System.IO.MemoryStream memoryStream { get; set; }
        /// <summary>
        /// 升级文件名称(DLMS_HF_TC_V1.0.0.0.upk)
        /// </summary>
        public String UpkFile { get; set; }
        /// <summary>
        /// 升级文件全路径(/data/trafficcenter/5/DLMS_HF_TC_V1.0.0.0/DLMS_HF_TC_V1.0.0.0.upk)
        /// </summary>
        public String FileFullPath { get; set; }
    }
}
