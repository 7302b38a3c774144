using System;
using System.IO.Ports;

namespace SYBEVAN
{
    /// <summary>
    /// 串口操作类（基于 System.IO.Ports.SerialPort）
    /// </summary>
    public class CommPort
    {
        public int PortNum = 1;
        public int BaudRate = 9600;
        public byte ByteSize = 8;
        /// <summary>0无 1奇 2偶 3标记 4空格</summary>
        public byte Parity = 0;
        /// <summary>0:1位 1:1.5位 2:2位</summary>
        public byte StopBits = 0;
        public int ReadTimeout = 100;
        private SerialPort port;

        public bool Opened { get { return port != null && port.IsOpen; } }

        public bool Open()
        {
            try
            {
                // Parity maps straight onto the Parity enum (0 None .. 4 Space). StopBits values
                // other than 1 and 2 give one stop bit.
                port = new SerialPort("COM" + PortNum, BaudRate, (Parity)Parity, ByteSize,
                    StopBits == 1 ? System.IO.Ports.StopBits.OnePointFive : StopBits == 2 ? System.IO.Ports.StopBits.Two : System.IO.Ports.StopBits.One)
                { ReadTimeout = ReadTimeout, WriteTimeout = ReadTimeout };
                port.Open();
                return true;
            }
            catch
            {
                // A failed open leaves the object closed, so Opened reads false.
                port = null;
                return false;
            }
        }

        public void Close()
        {
            if (port != null) port.Close();
            port = null;
        }

        public void Write(byte[] data)
        {
            // Valid only after Open returned true; before that port is null.
            port.Write(data, 0, data.Length);
        }

        /// <summary>
        /// 读取最多 NumBytes 个字节，超时结束；bOk 表示是否收到数据
        /// </summary>
        public byte[] Read(int NumBytes, ref bool bOk)
        {
            byte[] buf = new byte[NumBytes];
            int n = 0;
            // ReadTimeout applies to each Read call, so the loop keeps going while bytes keep
            // arriving. It ends at NumBytes or at the first gap longer than ReadTimeout. Only a
            // timeout is swallowed; other errors propagate.
            try
            {
                while (n < NumBytes) n += port.Read(buf, n, NumBytes - n);
            }
            catch (TimeoutException) { }
            bOk = n > 0;
            // Example: NumBytes 100 with 7 bytes and then silence gives a 7-byte array and bOk
            // true.
            Array.Resize(ref buf, n);
            return buf;
        }
    }
}
