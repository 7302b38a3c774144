/*
 * Builds command frames for a serial-attached device, sends them through DoorSerl_SerialSend and
 * reads fields back out of the hex reply. The port number, baud rate and retry count are static
 * fields. The constructors set them before creating the sender, because the sender's constructor
 * reads them and opens the port straight away. A frame is a three-byte header, address and code
 * bytes, a length byte, command bytes and payload, then an XOR check byte from Asyncparityz and a
 * closing 0x03.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace SYBEVAN
{
    /// <summary>
    /// 系统发送数据
    /// </summary>
    public class DoorSerl_SendBell
    {
        /// <summary>
        /// Static, so every instance shares it; any constructor that takes a port overwrites it for
        /// all instances.
        /// </summary>
        public static int Comport = 1;//端口
        public static int Rate = 9600;//波特率
        public static int rcount = 5;//重发次数

        DoorSerl_SerialSend Send = null;
        /// <summary>
        /// Send stays null here, so ReadDevcNumber and LoadDevcNumber throw inside their try blocks
        /// and return "false" or false.
        /// </summary>
        public DoorSerl_SendBell()
        {
        }

        public DoorSerl_SendBell(int ComPort)
        {
            // Must be assigned before the sender is created, since the DoorSerl_SerialSend
            // constructor copies it and opens the port.
            Comport = ComPort;
            Send = new DoorSerl_SerialSend();
        }

        public DoorSerl_SendBell(int ComPort,int wcount)
        {
            rcount = wcount;
            Comport = ComPort;
            Send = new DoorSerl_SerialSend();
        }

        /// <summary>
        /// 读取机号
        /// </summary>
        /// <returns></returns>
        public string ReadDevcNumber()
        {
            try
            {
                byte[] b = new byte[9];
                byte[] newB = new byte[11];
                b[0] = BytesHeader.DoorSerHeadBytes[0];
                b[1] = BytesHeader.DoorSerHeadBytes[1];
                b[2] = BytesHeader.DoorSerHeadBytes[2];
                b[3] = 0x00;   //源机号
                b[4] = 0x00;  //源机子机号
                b[5] = 0x00;  //源代码
                // Counts the bytes from P to the end of the payload: 2 here (P and F), and 3 in
                // LoadDevcNumber (P, F and the new number).
                b[6] = 0x02;  //长度L
                b[7] = 0x50;  //指令P
                b[8] = 0x02;  //指令F

                for (int i = 0; i < 9; i++)
                {
                    newB[i] = b[i];
                }
                // The check byte covers b[1] onward, followed by the 0x03 trailer, which makes an
                // 11-byte frame.
                newB[9] = this.Asyncparityz(b);
                newB[10] = 0x03;
                string strReceive = Send.SendData(newB,100);
                // The reply is hex text with two characters per byte. A failed send returns "2",
                // which fails this test and gives "false2". Substring(Length - 6, 2) is the third
                // byte from the end.
                if (strReceive.Length > 20)
                {
                    return DoorSedBll.Hex2Ten(strReceive.Substring(strReceive.Length - 6, 2));
                }
                return "false2";
            }
            catch
            {
                return "false";
            }
        }


        /// <summary>
        /// 修改机号
        /// </summary>
        /// <param name="oldDevcNum">原机号</param>
        /// <param name="newDevcNum">修改后的机号</param>
        /// <returns></returns>
        public bool LoadDevcNumber(int oldDevcNum, int newDevcNum)
        {
            try
            {
                byte[] b = new byte[10];
                byte[] newB = new byte[12];
                b[0] = BytesHeader.DoorSerHeadBytes[0];
                b[1] = BytesHeader.DoorSerHeadBytes[1];
                b[2] = BytesHeader.DoorSerHeadBytes[2];
                b[3] = 0x00;   //源机号
                // Convert.ToByte on the decimal text throws for values outside 0–255, and the
                // catch turns that into false.
                b[4] = Convert.ToByte(oldDevcNum.ToString());  //源机子机号
                b[5] = 0x00;  //源代码
                b[6] = 0x03;  //长度L
                b[7] = 0x50;  //指令P
                b[8] = 0x03;  //指令F
                b[9] = Convert.ToByte(newDevcNum.ToString());  //新机号

                for (int i = 0; i < 10; i++)
                {
                    newB[i] = b[i];
                }
                newB[10] = this.Asyncparityz(b);
                newB[11] = 0x03;
                string strReceive = Send.SendData(newB,100);
                if (strReceive.Length > 18)
                {
                    // Succeeds only when the reply is longer than 9 bytes and its third byte from
                    // the end is 0x30.
                    if (strReceive.Substring(strReceive.Length - 6, 2) == "30")
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                return false;
            }
            catch
            {
                return false;
            }
        }
      
       


        /// <summary>
        /// 验证位
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public byte Asyncparityz(byte[] data)
        {
            // XOR of every byte from data[1] to the end, leaving out data[0]. For example, {x,
            // 0x01, 0x02, 0x04} gives 0x07. Formatting as two hex digits and parsing back returns
            // the same value.
            byte verify = 0;
            verify = (byte)(data[1] ^ data[2]);
            for (int i = 3; i < data.Length; i++)
            {
                verify = (byte)(verify ^ data[i]);
            }
            string strByte = Convert.ToString(verify, 16);
            if (strByte.Length < 2)
            {
                strByte = "0" + strByte;
            }
            return Convert.ToByte(strByte.ToUpper(), 16);
        }
        public byte Asyncparity(byte[] data)
        {
            // Same XOR over the fixed range data[1]..data[136], so data needs at least 137 bytes;
            // any later bytes are ignored.
            byte verify = 0;
            verify = (byte)(data[1] ^ data[2]);
            for (int i = 3; i < 137; i++)
            {
                verify = (byte)(verify ^ data[i]);
            }
            string strByte = Convert.ToString(verify, 16);
            if (strByte.Length < 2)
            {
                strByte = "0" + strByte;
            }
            return Convert.ToByte(strByte.ToUpper(), 16);
        }
        /// <summary>
        /// 字符串转换为字节数组
        /// </summary> 
        public byte[] GetByte(string str) 
        { 
            // Each hex pair becomes one byte, so "0A1B" gives {0x0A, 0x1B}.
            string[] sValue = GetString(str); 
            byte[] bt = new byte[sValue.Length]; 
            for (int i = 0; i < sValue.Length; i++) 
            { 
                bt[i] = Convert.ToByte(sValue[i].ToString(), 16); 
            } 
            return bt; 
        }

        public byte[] GetCardNo(string CardNO)
        {
            // The decimal card number becomes hex padded to 14 digits, which is 7 bytes. For
            // example, "255" becomes "ff", then "000000000000ff", then six 0x00 bytes followed by
            // 0xFF. long.Parse limits the input to the long range.
            CardNO = Convert.ToString(long.Parse(CardNO), 16);
            // PadLeft never trims, so a value longer than 14 hex digits gives 8 bytes.
            CardNO = CardNO.PadLeft(14, '0');
            string[] sValue = GetString(CardNO);
            byte[] bt = new byte[sValue.Length];
            for (int i = 0; i < sValue.Length; i++)
            {
                bt[i] = Convert.ToByte(sValue[i].ToString(), 16);
            }
            return bt;
        }

        public byte[] GetCardNoId(string CardNO)
        {
            // The input is taken as hex text already, with no padding.
            string[] sValue = GetString(CardNO);
            byte[] bt = new byte[sValue.Length];
            for (int i = 0; i < sValue.Length; i++)
            {
                bt[i] = Convert.ToByte(sValue[i].ToString(), 16);
            }
            return bt;
        }

        /// <summary>
        /// 拆分字符串为字符数组
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public string[] GetString(string str)
        {
            List<string> sValue = new List<string>();
            for (int i = 0; i < str.Length / 2; i++)
            {
                sValue.Add(str.Substring(i * 2, 2));
            }
            // A trailing odd character is dropped. Input shorter than two characters comes back as
            // one empty string, not an empty array.
            return string.Join(",", sValue).Split(',');
        }
    }
}
