namespace SYBEVAN
{
    /// <summary>
    /// 串口发送类：端口设置取自 Serial_SendBell（端口、波特率、重发次数）
    /// </summary>
    public class SerialSend
    {
        private static CommPort Commport = new CommPort();

        /// <summary>
        /// 发送指令并得到返回指令（十六进制字符串），失败返回 "2"
        /// </summary>
        public string SendData(byte[] data, int iBytesToRead = 100)
        {
            try
            {
                // rcount is the number of tries; zero or less sends nothing and returns "2".
                for (int i = 0; i < Serial_SendBell.rcount; i++)
                {
                    Commport.PortNum = Serial_SendBell.Comport;
                    Commport.BaudRate = Serial_SendBell.Rate;
                    // Settings are reapplied on every try, with even parity forced whatever the
                    // caller set.
                    Commport.Parity = 2;
                    if (!Commport.Opened && !Commport.Open())
                        return "2";
                    Commport.Write(data);
                    bool bret = false;
                    byte[] bResult = Commport.Read(iBytesToRead, ref bret);
                    // Closed after each try so the next try reopens with the current
                    // Serial_SendBell values.
                    Commport.Close();
                    if (bret)
                        return DtSerialSend.ByteToHexString(bResult);
                }
                return "2";
            }
            catch
            {
                Commport.Close();
                return "2";
            }
        }
    }
}
