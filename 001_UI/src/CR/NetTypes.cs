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
    /// 支付方式（数值即记录中的支付类型编码，说明即记录中的支付方式）
    /// </summary>
    public enum EnumPayType
    {
        /// <summary>
        /// These numbers are stored as the payment type code, so existing values must not change;
        /// new types go after 79026.
        /// </summary>
        [System.ComponentModel.Description("线下现金")] OfflineCash = 79001,
        [System.ComponentModel.Description("云平台现金支付")] PlatformCash = 79002,
        [System.ComponentModel.Description("云平台微信支付")] PlatformWX = 79003,
        [System.ComponentModel.Description("Android端支付")] AndroidTerminal = 79004,
        [System.ComponentModel.Description("IOS端支付")] IOSTerminal = 79005,
        [System.ComponentModel.Description("终端设备")] DeviceTerminal = 79006,
        [System.ComponentModel.Description("云平台支付宝支付")] PlatformAllipay = 79007,
        [System.ComponentModel.Description("钱包支付")] WalletPay = 79008,
        [System.ComponentModel.Description("第三方支付")] ThirdPartyPay = 79009,
        [System.ComponentModel.Description("线下微信")] OfflineWX = 79010,
        [System.ComponentModel.Description("线下支付宝")] OfflineAllipay = 79011,
        [System.ComponentModel.Description("支付宝无感支付")] NoFeelingAllipay = 79012,
        [System.ComponentModel.Description("微信无感支付")] NoFeelingWX = 79013,
        [System.ComponentModel.Description("建行支付")] CCBPay = 79014,
        [System.ComponentModel.Description("招行一网通支付")] CMBPay = 79015,
        [System.ComponentModel.Description("银联无感支付")] NoFeelingUnionPay = 79016,
        [System.ComponentModel.Description("建行无感支付")] NoFeelingCCB = 79017,
        [System.ComponentModel.Description("威富通支付")] SwiftPass = 79018,
        [System.ComponentModel.Description("招行无感支付")] NoFeelingCMB = 79019,
        [System.ComponentModel.Description("工行无感支付")] NoFeelingICBC = 79020,
        [System.ComponentModel.Description("工行支付")] ICBCPay = 79021,
        [System.ComponentModel.Description("农行无感支付")] NoFeelingABC = 79022,
        [System.ComponentModel.Description("农行支付")] ABCPay = 79023,
        [System.ComponentModel.Description("ETC支付")] ETCInductive = 79024,
        [System.ComponentModel.Description("中行支付")] BOCPay = 79025,
        [System.ComponentModel.Description("中行无感支付")] NoFeelingBOC = 79026,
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
        /// <summary>
        /// Binds the local port at once and throws SocketException if the port is in use.
        /// </summary>
        public BUdp(int port) { client = new UdpClient(port); }
        /// <summary>
        /// Sends the whole array as one datagram and returns the byte count.
        /// </summary>
        public int Send(byte[] data, IPEndPoint ep) { return client.Send(data, data.Length, ep); }
    }

    /// <summary>
    /// 渠道机TCP服务端
    /// </summary>
    public partial class AsyncTCPServer
    {
        /// <summary>
        /// Only records the port; nothing listens here.
        /// </summary>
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
