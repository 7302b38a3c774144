using System;
using System.Net;
using System.Net.Sockets;

namespace SYBEVAN
{
    /// <summary>
    /// 网络（UDP）发送类：发送指令帧并等待控制器应答，应答以十六进制字符串返回，无应答返回 ""
    /// </summary>
    public class UDPSend
    {
        private static readonly object locker = new object();

        /// <summary>门禁控制器</summary>
        public static string MJSend(byte[] data, string sIPAddress, int iLocalPort, int iRemotePort)
        {
            return DtSend(data, sIPAddress, iLocalPort, iRemotePort, 1000);
        }

        /// <summary>控制器，等待应答 iTimeOut 毫秒</summary>
        public static string DtSend(byte[] data, string sIPAddress, int iLocalPort, int iRemotePort, int iTimeOut)
        {
            // One lock for the whole process, so calls never overlap while each binds its local
            // port.
            lock (locker)
            {
                try
                {
                    using (UdpClient udp = new UdpClient())
                    {
                        // ReuseAddress has to be set before Bind to take effect.
                        udp.Client.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
                        udp.Client.Bind(new IPEndPoint(IPAddress.Any, iLocalPort));
                        udp.Client.ReceiveTimeout = iTimeOut;
                        udp.Send(data, data.Length, new IPEndPoint(IPAddress.Parse(sIPAddress), iRemotePort));
                        IPEndPoint from = new IPEndPoint(IPAddress.Any, 0);
                        // Returns the first datagram that reaches the local port, from any sender.
                        // A timeout, a bad address or a failed bind all end as "".
                        return DtSerialSend.ByteToHexString(udp.Receive(ref from));
                    }
                }
                catch
                {
                    return "";
                }
            }
        }
    }
}
