using System;
using System.Net;
using System.Net.Sockets;
using System.Runtime.InteropServices;

namespace UI.CR
{
    /// <summary>
    /// 滚动字幕移动方向
    /// </summary>
    public enum MoveMode { RightToLeft, LeftToRight, BottomToTop, TopToLBottom }

    /// <summary>
    /// 支付方式（数值即记录中的支付类型编码）
    /// </summary>
    public enum EnumPayType
    {
        OfflineCash = 0, OfflineWX, OfflineAllipay, PlatformCash, PlatformWX, PlatformAllipay, NoFeelingWX, NoFeelingAllipay,
        NoFeelingCCB, NoFeelingICBC, NoFeelingABC, NoFeelingCMB, NoFeelingUnionPay, CCBPay, ICBCPay, ABCPay, CMBPay,
        SwiftPass, ThirdPartyPay, WalletPay, AndroidTerminal, IOSTerminal, DeviceTerminal
    }

    /// <summary>
    /// 对讲平台回调
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate void PE_REGCALLBACK(int nType, IntPtr pData, IntPtr pUser);

    /// <summary>
    /// 缴费机UDP收发
    /// </summary>
    public partial class BUdp
    {
        private readonly UdpClient client;
        public BUdp(int port) { client = new UdpClient(port); }
        public int Send(byte[] data, IPEndPoint ep) { return client.Send(data, data.Length, ep); }
    }

    /// <summary>
    /// 渠道机TCP服务端
    /// </summary>
    public partial class AsyncTCPServer
    {
        public AsyncTCPServer(int port) { Port = port; }
        public int Port { get; }
    }

    /// <summary>
    /// 渠道机TCP客户端连接
    /// </summary>
    public partial class TCPClientState
    {
        public TcpClient TcpClient { get; set; }
    }

    /// <summary>
    /// 支付宝蓝盒TCP接口
    /// </summary>
    public partial class RemoteTCPInterface
    {
    }
}
