/*
 * Sends one command frame over a serial port and returns the reply as uppercase hex text, or "2"
 * when no reply is read. The port object and its settings are static, so all instances share one
 * port. The constructor copies the port number and baud rate from DoorSerl_SendBell and opens the
 * port. SendData tries up to Serial_SendBell.rcount times, reopening through ComStart when the
 * port is closed and closing it after every attempt.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace SYBEVAN
{
    /// <summary>
    /// 卡消费，补助机，门卡户，等 串口发生函数
    /// </summary>
    public class DoorSerl_SerialSend
    {
        //口号        
        private static int ComPort = DoorSerl_SendBell.Comport;
        //波特率
        private static int Rate = DoorSerl_SendBell.Rate;
        //发送即收到的字符
        private static string strRet = "2";
        //重发次数
        private static int rcounts = DoorSerl_SendBell.rcount;
        //串口
        private static CommPort Commport = new CommPort();
        public DoorSerl_SerialSend()
        {
            //得到串口配置信息
            ComPort = DoorSerl_SendBell.Comport;
            // Settings are copied again here because the static initializers run only once, the
            // first time the type is used.
            Rate = DoorSerl_SendBell.Rate;
            ComStart();
        }

        /// <summary>
        /// 开启串口
        /// </summary>
        /// <returns></returns>
        public bool ComStart()
        {
            Commport.PortNum = ComPort;//串口号
            Commport.Parity = 2;//奇偶校验 设置为E
            Commport.BaudRate = Rate;//波特率设置为9600
            Commport.ByteSize = 8;//数据位8
            Commport.StopBits = 0;//停止位为1
            Commport.ReadTimeout = 100;//设置超时时间
            // An already open port is closed before Open is called again.
            if (Commport.Opened)
            {
                Commport.Close();
                return Commport.Open();
            }
            else
            {
                return Commport.Open();
            }
        }

        /// <summary>
        /// 关闭串口
        /// </summary>
        public void ComClose()
        {
            if (Commport.Opened)
            {
                Commport.Close();
            }
        }

        /// <summary>
        /// 发送指令并得到返回指令
        /// </summary>
        /// <param name="data">要发送的指令</param>
        /// <param name="iBytesToRead">返回指令长度[接收信息]</param>
        /// <returns></returns>
        public string SendData(byte[] data, int iBytesToRead = 100)
        {
            int icounts = 0;
            strRet = "2";
            try
            {
                // The limit comes from Serial_SendBell, not DoorSerl_SendBell; a value of zero or
                // less skips the loop and returns "2".
                while (icounts < Serial_SendBell.rcount)
                {

                    if (!Commport.Opened)
                    {
                        if (!this.ComStart())
                        {
                            strRet = "2";
                            return strRet;
                        }
                    }
                    string strByte = ByteToHexString(data);

                    List<string> strlst = new List<string>();
                    for (int i = 0; i < strByte.Length / 2; i++)
                    {
                        strlst.Add(strByte.Substring(2 * i, 2));
                    }
                    string str = String.Join(" ", strlst);
                    str = str.ToString();
                    //发送指令
                    Commport.Write(data);
                    bool bret = false;
                    //接收指令
                    byte[] bResult = Commport.Read(iBytesToRead, ref bret);
                    // bret set by Read decides success, and the port is closed on both paths, so
                    // the next attempt or call reopens it.
                    if (bret)
                    {
                        strRet = ByteToHexString(bResult);
                        this.ComClose();
                        return strRet;
                    }
                    else
                    {
                        this.ComClose();
                        strRet = "2";
                    }
                    icounts++;
                }

                return strRet;
            }
            catch
            {
                // An exception gives the same "2" as a read that got no reply, so callers cannot
                // tell the two apart.
                this.ComClose();
                return "2";
            }
        }




        /// <summary>
        /// Writes two uppercase hex digits per byte, so {0x02, 0xAB} gives "02AB"; null gives an
        /// empty string.
        /// </summary>
        public static string ByteToHexString(byte[] bytes)
        {
            string returnStr = string.Empty;
            if (bytes != null)
            {
                for (int i = 0; i < bytes.Length; i++)
                {
                    returnStr += bytes[i].ToString("X2");
                }
            }
            return returnStr;
        }

    }
}
