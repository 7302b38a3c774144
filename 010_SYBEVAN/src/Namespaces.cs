// 设备通讯类（BytesHeader、UDPSend）在 SYBEVAN 命名空间中；以下命名空间为引用它们的文件保留。
namespace DAL { }
namespace Gl_Data { }
