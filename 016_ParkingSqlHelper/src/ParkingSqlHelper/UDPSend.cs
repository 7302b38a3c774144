using System;
using System.Linq;
using System.Net.Sockets;
using System.Net;
namespace ParkingSqlHelper
{
	public class UDPSend
    {
		/// <summary>
		/// Counts nested calls to Send; the attempt limit below is checked against it and it is
		/// reset to 0 on every return path.
		/// </summary>
		private static int ICount = 0;
		/// <summary>
		/// Holds the last reply as hex text, or "2" when there is no valid reply; Send returns this
		/// shared value, including from the catch path.
		/// </summary>
		private static string lastReply="2";
		private static bool IsSend = false;
        /// <summary>   
        /// 发送消息   
        /// </summary>   
        /// <param name="data">要发送的数据报的缓冲区</param>   
        /// <param name="IP">目标的IP地址</param>   
        /// <param name="LocalPort">本地端口</param>   
        /// <param name="ServerPort">远程端口</param>   
		/// <returns>返回数据为1：成功，为0：失败，为2：无效 </returns>   
		public static string Send(Byte[] data, string IP, int LocalPort, int ServerPort)
		{
			ICount++;
			UdpClient Udp = null;
			try
			{
				if (ICount < 6)
				{
					// The socket is bound to ServerPort on every local address, not to LocalPort,
					// so replies must come back to that same port number.
					Udp = new UdpClient(new IPEndPoint(IPAddress.Any, ServerPort));//起始端口
					IPEndPoint RemotePoint = new IPEndPoint(IPAddress.Parse(IP), ServerPort);//目标端口
					Udp.Send(data, data.Length, RemotePoint);
					IPEndPoint ip = new IPEndPoint(IPAddress.Any, 0);
					// Receive waits at most 500 ms; on timeout it throws a SocketException, which
					// leads into the catch block.
					Udp.Client.ReceiveTimeout = 500;
					byte[] bRet = Udp.Receive(ref ip);
					Udp.Close();
					if (bRet.Length != 0)
					{
						ICount = 0;
						lastReply = ByteToHexString(bRet);
						return lastReply;
					}
					else
					{
						ICount = 0;
						lastReply = "2";
						return lastReply;
					}
				}
				else
				{
					ICount = 0;
					return lastReply = "2";
				}
			}
			catch
			{
				if (Udp != null)
					Udp.Close();
				// Each failure calls Send again, up to 5 tries per run; after that the else branch
				// resets ICount and sets lastReply to "2".
				Send(data, IP, LocalPort, ServerPort);
				// Returns the shared lastReply, which the nested call may already have set.
				return lastReply;
			}
		}

		/// <summary>   
		/// 发送消息(读控制器状态)   
		/// </summary>   
		/// <param name="data">要发送的数据报的缓冲区</param>   
		/// <param name="IP">目标的IP地址</param>   
		/// <param name="LocalPort">本地端口</param>   
		/// <param name="ServerPort">远程端口</param>   
		/// <returns>返回数据为1：成功，为0：失败，为2：无效 </returns>   
		public static string ReadSend(Byte[] data, string IP, int LocalPort, int ServerPort)
		{ 
			UdpClient Udp = null;
			try
			{

				// Unlike Send, this binds LocalPort and makes only one attempt; any exception,
				// including a 500 ms timeout, gives "2".
				Udp = new UdpClient(new IPEndPoint(IPAddress.Any, LocalPort));
				IPEndPoint RemotePoint = new IPEndPoint(IPAddress.Parse(IP), ServerPort);//目标端口
				Udp.Send(data, data.Length, RemotePoint);
				IPEndPoint ip = new IPEndPoint(IPAddress.Any, 0);

				Udp.Client.ReceiveTimeout = 500;
				byte[] bRet = Udp.Receive(ref ip);
				Udp.Close();
				if (bRet.Length != 0)
				{
					return ByteToHexString(bRet);
				}
				else
				{
					return "2";
				}

			}
			catch
			{
				if (Udp != null)
					Udp.Close();
				return "2";
			}
		}
		/// <summary>   
		/// 字节流转换成16进制   
		/// </summary>   
		/// <param name="bytes"></param>   
		/// <returns></returns>   
		public static string ByteToHexString(byte[] bytes)
		{
			string returnStr = string.Empty;
			if (bytes != null)
			{
				for (int i = 0; i < bytes.Length; i++)
				{
					// "X2" writes two upper-case hex digits per byte with no separator, so { 0x0A,
					// 0xFF } becomes "0AFF".
					returnStr += bytes[i].ToString("X2");
				}
			}
			return returnStr;
		}
    }
}
