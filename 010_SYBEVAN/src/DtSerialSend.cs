/*
 * Serial sender for the Dt_SendBell side, returning a device reply as uppercase hex text or "2" on
 * failure. Its static CommPort and settings are shared by every instance. The constructor takes
 * the port and rate from Dt_SendBell and opens the port. SendData writes the frame, reads up to
 * iBytesToRead bytes, and retries up to Serial_SendBell.rcount times, closing the port after each
 * attempt so the next one reopens it.
 */
namespace SYBEVAN
{
    public class DtSerialSend
    {
        //口号        
        private static int ComPort = Dt_SendBell.Comport;
        //波特率
        private static int Rate = Dt_SendBell.Rate;
        //发送即收到的字符
        private static string strRet = "2";
        //重发次数
        private static int rcounts = Dt_SendBell.rcount;

        //串口
        private static CommPort Commport = new CommPort();

        public DtSerialSend()
        {
            //得到串口配置信息
            ComPort = Dt_SendBell.Comport;
            // Copied again on each construction, because the field initializers read Dt_SendBell
            // only when the type is first used.
            Rate = Dt_SendBell.Rate;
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
            // Closing first means Open always runs on a closed port.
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
                // The bound is Serial_SendBell.rcount rather than Dt_SendBell.rcount; if it is
                // zero or less, "2" is returned without any write.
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
                    System.Collections.Generic.List<string> strlst = new System.Collections.Generic.List<string>();
                    for (int i = 0; i < strByte.Length / 2; i++)
                    {
                        strlst.Add(strByte.Substring(2 * i, 2));
                    }
                    string str = string.Join(" ", strlst);
                    str = str.ToString();
                    //发送指令
                    Commport.Write(data);
                    bool bret = false;
                    //接收指令
                    byte[] bResult = Commport.Read(iBytesToRead, ref bret);
                    // On success the reply is converted to hex and returned at once; otherwise the
                    // result resets to "2" and the loop tries again.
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
                // Any exception from Open, Write or Read ends all retries and returns "2".
                this.ComClose();

                return "2";
            }
        }

        /// <summary>
        /// Each byte becomes two uppercase hex digits, so {0x03} gives "03" and null gives an empty
        /// string.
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
