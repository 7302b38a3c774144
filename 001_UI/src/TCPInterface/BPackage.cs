using System;
using System.Net;

namespace UI.TCPInterface
{
    /// <summary>
    /// 包处理类
    /// </summary>
    public class BPackage : EventArgs
    {
        /// <summary>
        /// 数据
        /// </summary>
        public byte[] Data;
        /// <summary>
        /// 终端地址
        /// </summary>
        public IPEndPoint Ep;

        /// <summary>
        /// 构造函数
        /// </summary>
        public BPackage()
        {
            Data = null;
            // Ep is never null after this constructor, but Data is null.
            Ep = new IPEndPoint(IPAddress.Any, 0);
        }
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="data">数据</param>
        /// <param name="ep">终端地址</param>
        public BPackage(byte[] data, IPEndPoint ep)
        {
            // Both references are stored as given; the array is not copied.
            Data = data;
            Ep = ep;
        }
    }
}
