/*
 * Builds binary command frames for a door-access controller, sends them, and reads the replies.
 * Most public commands fill a command array with the same layout: three bytes from
 * BytesHeader.dtHeadBytes, a zero, the machine number in byte 4, a zero type, a length byte, two
 * command bytes, then any payload. The frame adds an XOR checksum from Asyncparityz and a final
 * byte 3. Where a flag is taken, 0 sends over UDPSend.DtSend to this instance's endpoint and 1
 * sends through the DtSerialSend held in Send. Replies are hex strings checked by character
 * position, and most exceptions become false or "false".
 */
using Model;
using System;
using System.Collections.Generic;
using System.Linq;

namespace SYBEVAN
{
    /// <summary>
    /// 门禁设备
    /// </summary>
    public class Dt_SendBell
    {
        /// <summary>
        /// Each instance keeps its own endpoint, so instances built for different devices do not
        /// change each other's target.
        /// </summary>
        public string sIPAddress = "192.168.2.116";
        /// <summary>
        /// The host and device ports go, with sIPAddress, into every UDPSend.DtSend call in this
        /// class; the constructors that take no ip keep these defaults.
        /// </summary>
        public int iLocalPort = 10013;
        public int iRemotePort = 10012;

        /// <summary>
        /// Comport is static, so the last serial constructor called decides the port for
        /// every instance.
        /// </summary>
        public static int Comport = 1;
        /// <summary>
        /// These are static like Comport, so they are shared by all instances; the two-argument
        /// serial constructor overwrites rcount for every instance at once.
        /// </summary>
        public static int Rate = 9600;
        public static int rcount = 5;

        /// <summary>
        /// Only the int constructors create the serial sender. On an instance built with the
        /// network or parameterless constructor, flag-1 calls, ReadDevcNumber and LoadDevcNumber
        /// hit a null Send and end in their catch block.
        /// </summary>
        DtSerialSend Send = null;

        /// <summary>
        /// 联网模式
        /// </summary>
        /// <param name="ip">设备ip地址</param>
        /// <param name="lport">主机端口</param>
        /// <param name="sport">设备端口</param>
        public Dt_SendBell(string ip, int lport, int sport)
        {
            // Only the endpoint is set here, so this instance can use flag 0 but not the serial
            // path.
            sIPAddress = ip;
            iLocalPort = lport;
            iRemotePort = sport;
        }

        /// <summary>
        /// Keeps the field defaults for the endpoint and leaves Send null, so only UDP calls and
        /// FindDoorDevc can succeed.
        /// </summary>
        public Dt_SendBell()
        {

        }
        /// <summary>
        ///  联网模式
        /// </summary>
        /// <param name="ip">Ip地址</param>
        public Dt_SendBell(string ip)
        {
            // The ports keep their defaults of 10013 (local) and 10012 (remote).
            sIPAddress = ip;
        }
        /// <summary>
        /// 串口
        /// </summary>
        /// <param name="ComPort">端口号</param>
        public Dt_SendBell(int ComPort)
        {
            // Sets the shared static port for all instances, then creates the serial sender that
            // this instance's flag-1 calls use.
            Comport = ComPort;
            Send = new DtSerialSend();
        }
        public Dt_SendBell(int ComPort, int wcount)
        {
            // rcount is static, so this changes it for every other instance too, not only this
            // one.
            rcount = wcount;
            Comport = ComPort;
            Send = new DtSerialSend();
        } 
        #region 公用部分

        /// <summary>
        /// 读取设备编号
        /// </summary>
        /// <returns></returns>
        public string ReadDevcNumber()
        {
            // Any exception, including a null Send, returns "false", while a reply that is too
            // short returns "false2", so callers can tell the two failures apart.
            try
            {

                // In this command both machine-number bytes are zero, and the length byte 2 counts
                // the two command bytes 7 and 8 that follow it.
                byte[] byts = new byte[9];

                // setbysa is the frame actually sent: the 9 command bytes, then the checksum at
                // index 9 and the end byte 3 at index 10.
                byte[] setbysa = new byte[11];
                //域
                byts[0] = BytesHeader.dtHeadBytes[0];
                //域
                byts[1] = BytesHeader.dtHeadBytes[1];
                //域
                byts[2] = BytesHeader.dtHeadBytes[2];
                //机号
                byts[3] = 0;
                //机号
                byts[4] = 0;
                //类型
                byts[5] = 0;
                //长度
                byts[6] = 2;
                //，读操作
                byts[7] = 80;
                //操作
                byts[8] = 2;
                string str;

                for (int k = 0; k < 9; k++)
                {
                    setbysa[k] = byts[k];
                }
                // The checksum is taken over byts, so it covers only the command bytes and not the
                // trailer.
                setbysa[9] = Asyncparityz(byts);
                setbysa[10] = 3;

                // This method always uses the serial sender and takes no flag.
                str = Send.SendData(setbysa, 100);
                // The reply must be longer than 20 characters; the two characters that start six
                // from the end go to DoorSedBll.Hex2Ten. For a 22-character reply these are
                // characters 16 and 17.
                if (str.Length > 20)
                {
                    return DoorSedBll.Hex2Ten(str.Substring((str.Length - 6), 2));
                }
                return "false2";
            }
            catch
            {
                return "false";
            }
        }
        /// <summary>
        /// 加载设备编号
        /// </summary>
        /// <param name="oldDevcNum">原设备编号</param>
        /// <param name="newDevcNum">修改后编号</param>
        /// <returns></returns>
        public bool LoadDevcNumber(int oldDevcNum, int newDevcNum)
        {
            try
            {

                // Ten command bytes: the old number goes in byte 4 and the new number in byte 9,
                // and the length byte 3 counts bytes 7 to 9. Convert.ToByte on the decimal text
                // throws OverflowException for numbers outside 0–255, and the catch turns that
                // into false.
                byte[] byts = new byte[10];

                byte[] setbysa = new byte[12];
                //域
                byts[0] = BytesHeader.dtHeadBytes[0];
                //域
                byts[1] = BytesHeader.dtHeadBytes[1];
                //域
                byts[2] = BytesHeader.dtHeadBytes[2];
                //机号
                byts[3] = 0;
                //机号
                byts[4] = System.Convert.ToByte(oldDevcNum.ToString());
                //类型
                byts[5] = 0;
                //长度
                byts[6] = 3;
                //，读操作
                byts[7] = 80;
                //操作
                byts[8] = 3;
                //操作
                byts[9] = System.Convert.ToByte(newDevcNum.ToString());
                string str;

                for (int k = 0; k < 10; k++)
                {
                    setbysa[k] = byts[k];
                }
                setbysa[10] = Asyncparityz(byts);
                setbysa[11] = 3;

                str = Send.SendData(setbysa, 100);
                // Success needs a reply longer than 18 characters whose two characters starting
                // six from the end read "30"; a shorter or different reply gives false.
                if (str.Length > 18)
                {
                    if (str.Substring((str.Length - 6), 2) == "30")
                    {
                        return true;
                    }
                    return false;
                }
                return false;
            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// 读取时间
        /// </summary>
        /// <param name="devnumber"></param>
        /// <returns></returns>
        public string ReadTime(int devnumber, int flag)
        {
            // The machine number goes in byte 4 after a decimal-to-byte conversion, so values
            // outside 0–255 throw and the method returns "false".
            try
            {
                //指令
                byte[] byts = new byte[9];
                //设置指令
                byte[] setbysa = new byte[11];
                //域
                byts[0] = BytesHeader.dtHeadBytes[0];
                //域
                byts[1] = BytesHeader.dtHeadBytes[1];
                //域
                byts[2] = BytesHeader.dtHeadBytes[2];
                //机号
                byts[3] = 0;
                //机号
                byts[4] = System.Convert.ToByte(devnumber.ToString());
                //类型
                byts[5] = 0;
                //长度
                byts[6] = 2;
                //，写操作
                byts[7] = 16;
                //时间读取
                byts[8] = 3;

                string df, str;

                // The 9 command bytes are copied first, so the checksum and end byte can be placed
                // at indices 9 and 10.
                for (int k = 0; k < 9; k++)
                {
                    setbysa[k] = byts[k];
                }
                setbysa[9] = Asyncparityz(byts);
                setbysa[10] = 3;
                df = "";
                // flag selects the transport: 0 sends over UDP to this instance's endpoint, 1 uses
                // the serial port. Any other value leaves the reply empty, so the method returns
                // failure.
                if (flag == 0)
                {
                    df = UDPSend.DtSend(setbysa, sIPAddress, iLocalPort, iRemotePort, 500);
                }
                else if (flag == 1)
                {
                    df = Send.SendData(setbysa, 100);
                }
                str = "";
                // The gate only requires more than 2 characters, but parsing reads up to character
                // 31. A reply of 3 to 31 characters therefore throws and returns "false" through
                // the catch.
                if (df.Length > 2)
                {
                    string wekstr = "";

                    // Character 31 is the weekday digit: '1' to '7' map to Monday through Sunday.
                    // Any other character leaves wekstr empty, and the date text is still
                    // returned.
                    if (df.Substring(31, 1) == "1")
                    {
                        wekstr = "星期一";
                    }
                    if (df.Substring(31, 1) == "2")
                    {
                        wekstr = "星期二";
                    }
                    if (df.Substring(31, 1) == "3")
                    {
                        wekstr = "星期三";
                    }
                    if (df.Substring(31, 1) == "4")
                    {
                        wekstr = "星期四";
                    }
                    if (df.Substring(31, 1) == "5")
                    {
                        wekstr = "星期五";
                    }
                    if (df.Substring(31, 1) == "6")
                    {
                        wekstr = "星期六";
                    }
                    if (df.Substring(31, 1) == "7")
                    {
                        wekstr = "星期天";
                    }
                    // Characters 18 to 29 are read as six two-character text fields in this order:
                    // year (prefixed with "20"), month, day, hour, minute and second. They are not
                    // converted to numbers, so the device's digits appear as sent. Example: if
                    // characters 24 to 29 are "081530", the time part reads 08时15分30秒.
                    str = "20" + df.Substring(18, 2) + "年" + df.Substring(20, 2) + "月" +
                        df.Substring(22, 2) + "日" + df.Substring(24, 2) + "时" + df.Substring(26, 2) + "分" + df.Substring(28, 2) + "秒  " + wekstr;
                }

                // str stays empty only when the reply failed the length gate, so an empty result
                // means no usable reply.
                if (str != "")
                {
                    return str;
                }
                return "false";
            }
            catch
            {
                return "false";
            }
        }

        /// <summary>
        /// 加载设备时间
        /// </summary>
        /// <param name="dt">需要加载的时间</param>
        /// <returns></returns>
        public bool LoadTime(int devinumber, DateTime dt, int flag)
        {
            try
            {
                // This gives 12 digits. GetByte later reads each pair as hex, so decimal digits
                // travel as the same-looking byte: the text "59" becomes 0x59, not 59.
                string str = dt.ToString("yyMMddHHmmss");

                //以周一来判定
                int weekday = Convert.ToInt32(dt.DayOfWeek.ToString("d"));

                string S_str = "";
                // Sunday is sent as 07 and the other days as 01 to 06, so the weekday matches
                // ReadTime's 1–7 reading.
                if (weekday == 0)
                {
                    S_str = str + "07";
                }
                else
                {
                    S_str = str + "0" + weekday.ToString();
                }
                //数据位
                byte[] timebytes = GetByte(S_str);
                // Here msgbytes is the command and byts is the frame, the reverse of the names
                // used in the other methods. The 14 characters become 7 time bytes, so the command
                // is 16 bytes, the frame is 18, and the length byte is 9.
                byte[] msgbytes = new byte[timebytes.Length + 9];
                //指令
                byte[] byts = new byte[timebytes.Length + 11];
                //域
                msgbytes[0] = BytesHeader.dtHeadBytes[0];
                //域
                msgbytes[1] = BytesHeader.dtHeadBytes[1];
                //域
                msgbytes[2] = BytesHeader.dtHeadBytes[2];
                //机号
                msgbytes[3] = 0;
                //机号
                msgbytes[4] = System.Convert.ToByte(devinumber);
                //类型
                msgbytes[5] = 0;
                //长度
                msgbytes[6] = System.Convert.ToByte(timebytes.Length + 2);
                //，写操作
                msgbytes[7] = 16;
                //时间设置
                msgbytes[8] = 2;

                // The time bytes start at index 9, right after the two command bytes.
                for (int j = 9; j < (timebytes.Length + 9); j++)
                {
                    msgbytes[j] = timebytes[j - 9];
                }
                for (int k = 0; k < (timebytes.Length + 9); k++)
                {
                    byts[k] = msgbytes[k];
                }
                // The checksum covers msgbytes, the full command, and the end byte 3 follows it.
                byts[(timebytes.Length + 9)] = Asyncparityz(msgbytes);
                byts[(timebytes.Length + 10)] = 3;

                string df;
                df = "";
                if (flag == 0)
                {
                    df = UDPSend.DtSend(byts, sIPAddress, iLocalPort, iRemotePort, 500);
                }
                else if (flag == 1)
                {
                    df = Send.SendData(byts, 100);
                }
                // A reply of 3 to 5 characters passes this check, but the Substring then throws
                // and the catch returns false.
                if (df.Length > 2)
                {
                    if (df.Substring((df.Length - 6), 2) == "30")
                    {
                        return true;
                    }
                    return false;
                }
                return false;
            }
            catch
            {
                return false;
            }
        }
        #region 高级设置


        /// <summary>
        /// 远程开门时效设置
        /// </summary>
        /// <param name="times">时间</param>
        /// <returns></returns>
        public bool OpenYTimeSet(int devnumber, int times, int flag)
        {
            // This uses the common 10-byte layout, with the time value in byte 9 as a single byte.
            // Values outside 0–255 throw during conversion and return false.
            try
            {
                //宽带指令
                byte[] byts = new byte[10];
                //串口指令
                byte[] setbysa = new byte[12];
                //域
                byts[0] = BytesHeader.dtHeadBytes[0];
                //域
                byts[1] = BytesHeader.dtHeadBytes[1];
                //域
                byts[2] = BytesHeader.dtHeadBytes[2];
                //机号
                byts[3] = 0;
                //机号
                byts[4] = System.Convert.ToByte(devnumber.ToString());
                //类型
                byts[5] = 0;
                //长度
                byts[6] = 3;
                //写操作
                byts[7] = 16;
                //远程开门时间效
                byts[8] = 1;
                //时间
                byts[9] = System.Convert.ToByte(times.ToString());


                // The command is copied into the 12-byte frame, followed by the checksum and the
                // end byte 3.
                for (int k = 0; k < 10; k++)
                {
                    setbysa[k] = byts[k];
                }
                setbysa[10] = Asyncparityz(byts);
                setbysa[11] = 3;
                string df;
                df = "";
                if (flag == 0)
                {
                    df = UDPSend.DtSend(setbysa, sIPAddress, iLocalPort, iRemotePort, 500);
                }
                else if (flag == 1)
                {
                    df = Send.SendData(setbysa, 100);
                }
                // The reply must be longer than 6 characters so that the check six characters from
                // the end cannot throw.
                if (df.Length > 6)
                {
                    if (df.Substring((df.Length - 6), 2) == "30")
                    {
                        return true;
                    }
                    return false;
                }
                return false;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// 韦根脉冲时效设置
        /// </summary>
        /// <param name="times">5ms，10ms</param>
        /// <returns></returns>
        public bool BjTimeSet(int devnumber, int times, int flag)
        {
            // The layout matches OpenYTimeSet except that byte 8 is 5 instead of 1, and times
            // again occupies the single byte 9.
            try
            {
                //指令
                byte[] byts = new byte[10];
                //设置指令
                byte[] setbysa = new byte[12];
                //域
                byts[0] = BytesHeader.dtHeadBytes[0];
                //域
                byts[1] = BytesHeader.dtHeadBytes[1];
                //域
                byts[2] = BytesHeader.dtHeadBytes[2];
                //机号
                byts[3] = 0;
                //机号
                byts[4] = System.Convert.ToByte(devnumber.ToString());
                //类型
                byts[5] = 0;
                //长度
                byts[6] = 3;
                //，写操作
                byts[7] = 16;
                //韦根脉冲时效设置
                byts[8] = 5;
                //时间
                byts[9] = System.Convert.ToByte(times.ToString());


                for (int k = 0; k < 10; k++)
                {
                    setbysa[k] = byts[k];
                }
                setbysa[10] = Asyncparityz(byts);
                setbysa[11] = 3;
                string df;
                df = "";
                if (flag == 0)
                {
                    df = UDPSend.DtSend(setbysa, sIPAddress, iLocalPort, iRemotePort, 500);
                }
                else if (flag == 1)
                {
                    df = Send.SendData(setbysa, 100);
                }
                // The reply must be longer than 6 characters, and "30" six characters from the end
                // means success.
                if (df.Length > 6)
                {
                    if (df.Substring((df.Length - 6), 2) == "30")
                    {
                        return true;
                    }
                    return false;
                }
                return false;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// 节假日常开设置
        /// </summary>
        /// <param name="dt">时间数组</param>
        /// <returns></returns>
        public bool HolidaySet(DateTime[] dt, int jihao, int flag)
        {
            // 137 bytes hold the 9 header bytes plus 128 bytes for 64 month/day pairs. The length
            // byte 130 equals 137 minus the first 7 bytes.
            try
            {
                //指令
                byte[] byts = new byte[137];
                //设置指令
                byte[] setbysa = new byte[139];
                //域
                byts[0] = BytesHeader.dtHeadBytes[0];
                //域
                byts[1] = BytesHeader.dtHeadBytes[1];
                //域
                byts[2] = BytesHeader.dtHeadBytes[2];
                //机号
                byts[3] = 0;
                //机号
                byts[4] = System.Convert.ToByte(jihao.ToString());
                //类型
                byts[5] = 0;
                //长度
                byts[6] = 130;
                //写操作
                byts[7] = 16;
                //日节假日常开设置
                byts[8] = 4;
                // Date j fills bytes 9+2j (month) and 10+2j (day). The two-digit text is parsed as
                // hex, so month "12" becomes 0x12. More than 64 dates run past the array and
                // return false through the catch; with fewer dates the remaining bytes stay zero.
                for (int j = 0; j < dt.Length; j++)
                {
                    //增加月份
                    byts[(8 + ((j * 2) + 1))] = System.Convert.ToByte(dt[j].ToString("MM"), 16);
                    //增加日期
                    byts[(8 + ((j * 2) + 2))] = System.Convert.ToByte(dt[j].ToString("dd"), 16);

                }
                for (int k = 0; k < 137; k++)
                {
                    setbysa[k] = byts[k];
                }
                // Asyncparity XORs a fixed range up to index 136, so for this 137-byte array it
                // gives the same value as Asyncparityz.
                setbysa[137] = Asyncparity(byts);
                setbysa[138] = 3;
                string df;
                df = "";
                if (flag == 0)
                {
                    df = UDPSend.DtSend(setbysa, sIPAddress, iLocalPort, iRemotePort, 500);
                }
                else if (flag == 1)
                {
                    df = Send.SendData(setbysa, 100);
                }
                // There is no length check. An empty reply, or a flag other than 0 or 1, makes
                // Substring throw, and the catch returns false.
                if (df.Substring(df.Length - 6, 2) == "30")
                {
                    return true;
                }
                return false;
            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// 加载时间组设置
        /// </summary>
        /// <param name="TimeteamNum"></param>
        /// <param name="str"></param>
        /// <returns></returns>
        public bool LoadTimeTeamSet(int devcnumber, int TimeteamNum, string str, int flag)
        {
            // The 255-byte command has the group number in byte 9 and raw hex payload from byte
            // 10. The length byte 248 equals 255 minus the first 7 bytes.
            try
            {
                //指令
                byte[] byts = new byte[255];
                //设置指令
                byte[] setbysa = new byte[257];
                //域
                byts[0] = BytesHeader.dtHeadBytes[0];
                //域
                byts[1] = BytesHeader.dtHeadBytes[1];
                //域
                byts[2] = BytesHeader.dtHeadBytes[2];
                //机号
                byts[3] = 0;
                //机号
                byts[4] = System.Convert.ToByte(devcnumber.ToString());
                //类型
                byts[5] = 0;
                //长度
                byts[6] = 248;
                //写操作
                byts[7] = 16;
                //时间组设置
                byts[8] = 24;
                //组号
                byts[9] = System.Convert.ToByte(TimeteamNum.ToString());
                // Each pair of hex characters in str becomes one byte starting at index 10, and
                // GetString drops an odd final character. At most 245 bytes (490 characters) fit,
                // so longer text throws and returns false. Bytes that are not filled stay zero.
                for (int k = 0; k < str.Length / 2; k++)
                {
                    byts[10 + k] = GetByte(str)[k];
                }
                // The checksum and end byte are written before the copy loop, but that loop only
                // writes indices 0 to 254, so both survive.
                setbysa[255] = Asyncparityz(byts);
                setbysa[256] = 3;
                for (int k = 0; k < 255; k++)
                {
                    setbysa[k] = byts[k];
                }
                string df;
                df = "";
                if (flag == 0)
                {
                    df = UDPSend.DtSend(setbysa, sIPAddress, iLocalPort, iRemotePort, 500);
                }
                else if (flag == 1)
                {
                    df = Send.SendData(setbysa, 100);
                }
                // Without a length check, an empty reply throws here, and the catch turns it into
                // false.
                if (df.Substring(df.Length - 6, 2) == "30")
                {
                    return true;
                }
                return false;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// 常开设置
        /// </summary>
        /// <returns></returns>
        public bool NewNormalOpenDoor(int jihao, int flag)
        {
            // This is a 9-byte command with bytes 7 and 8 set to 64 and 2. NewNormalCloseDoor
            // sends the same bytes except for a 3 in byte 8.
            try
            {
                //域
                byte[] byts = new byte[9];

                byts[0] = BytesHeader.dtHeadBytes[0];

                byts[1] = BytesHeader.dtHeadBytes[1];

                byts[2] = BytesHeader.dtHeadBytes[2];

                byts[3] = 0;
                byts[4] = System.Convert.ToByte(jihao.ToString());
                byts[5] = 0;
                byts[6] = 2;
                byts[7] = 64;
                byts[8] = 2;
                //帧
                byte[] opendoor = new byte[11];

                for (int k = 0; k < 9; k++)
                {
                    opendoor[k] = byts[k];
                }

                // The checksum covers the 9 command bytes, and the frame is always 11 bytes.
                opendoor[9] = Asyncparityz(byts);
                opendoor[10] = 3;
                string df;
                df = "";
                if (flag == 0)
                {
                    df = UDPSend.DtSend(opendoor, sIPAddress, iLocalPort, iRemotePort, 500);
                }
                else if (flag == 1)
                {
                    df = Send.SendData(opendoor, 100);
                }
                // An empty or short reply throws in Substring and returns false through the catch.
                if (df.Substring(df.Length - 6, 2) == "30")
                {
                    return true;
                }
                return false;
            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// 常闭设置
        /// </summary>
        /// <returns></returns>
        public bool NewNormalCloseDoor(int jihao, int flag)
        {
            // This is identical to NewNormalOpenDoor except that byte 8 is 3, so the two commands
            // differ only in that byte and its checksum.
            try
            {
                //域
                byte[] byts = new byte[9];

                byts[0] = BytesHeader.dtHeadBytes[0];

                byts[1] = BytesHeader.dtHeadBytes[1];

                byts[2] = BytesHeader.dtHeadBytes[2];

                byts[3] = 0;
                byts[4] = System.Convert.ToByte(jihao.ToString());
                byts[5] = 0;
                byts[6] = 2;
                byts[7] = 64;
                byts[8] = 3;
                //帧
                byte[] opendoor = new byte[11];

                for (int k = 0; k < 9; k++)
                {
                    opendoor[k] = byts[k];
                }

                opendoor[9] = Asyncparityz(byts);
                opendoor[10] = 3;
                string df;
                df = "";
                if (flag == 0)
                {
                    df = UDPSend.DtSend(opendoor, sIPAddress, iLocalPort, iRemotePort, 500);
                }
                else if (flag == 1)
                {
                    df = Send.SendData(opendoor, 100);
                }
                // An empty or short reply throws in Substring, and the catch returns false.
                if (df.Substring(df.Length - 6, 2) == "30")
                {
                    return true;
                }
                return false;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// 常开时间设置（多时间段设置有效）
        /// </summary>
        /// <param name="DicTimes"></param>
        /// <returns></returns>
        public bool NewDoorNormallyOpenSet(int jihao, Dictionary<int, string> DicTimes, int flag)
        {
            // Converts 56 time entries from DicTimes into hour/minute byte pairs and sends them as
            // one 122-byte command with bytes 7 and 8 set to 64 and 1.
            try
            {
                //域
                byte[] byts = new byte[122];

                byts[0] = BytesHeader.dtHeadBytes[0];

                byts[1] = BytesHeader.dtHeadBytes[1];

                byts[2] = BytesHeader.dtHeadBytes[2];

                byts[3] = 0;
                byts[4] = System.Convert.ToByte(jihao.ToString());
                byts[5] = 0;
                byts[6] = 114;
                byts[7] = 64;
                byts[8] = 1;

                // 112 bytes = 7 groups × 8 times × 2 bytes (hour, minute).
                byte[] bytes = new byte[112];
                // Group i uses dictionary keys i*8+1 to i*8+8, so the keys span 1 to 56.
                for (int i = 0; i < 7; i++)
                {
                    for (int j = 1; j < 9; j++)
                    {
                        // Missing keys are added to the caller's own dictionary as "00:00", so the
                        // call changes the dictionary it was given.
                        if (!DicTimes.ContainsKey((i * 8 + j)))
                        {
                            DicTimes.Add((i * 8 + j), "00:00");
                        }
                    }
                    // Each value is parsed with Convert.ToDateTime, formatted as a two-digit hour
                    // and minute, and that text is read as hex: "07:30" gives 0x07 and 0x30. Key
                    // i*8+j lands at bytes 16i+2(j−1). Example: key 10 gives i=1, j=2, so it fills
                    // bytes[18] and bytes[19], which are command bytes 27 and 28. An unparseable
                    // value throws, and the method returns false.
                    bytes[((i * 16) + 0)] = System.Convert.ToByte(System.Convert.ToDateTime(DicTimes[(i * 8 + 1)]).ToString("HH"), 16);
                    bytes[((i * 16) + 1)] = System.Convert.ToByte(System.Convert.ToDateTime(DicTimes[(i * 8 + 1)]).ToString("mm"), 16);
                    bytes[((i * 16) + 2)] = System.Convert.ToByte(System.Convert.ToDateTime(DicTimes[(i * 8 + 2)]).ToString("HH"), 16);
                    bytes[((i * 16) + 3)] = System.Convert.ToByte(System.Convert.ToDateTime(DicTimes[(i * 8 + 2)]).ToString("mm"), 16);
                    bytes[((i * 16) + 4)] = System.Convert.ToByte(System.Convert.ToDateTime(DicTimes[(i * 8 + 3)]).ToString("HH"), 16);
                    bytes[((i * 16) + 5)] = System.Convert.ToByte(System.Convert.ToDateTime(DicTimes[(i * 8 + 3)]).ToString("mm"), 16);
                    bytes[((i * 16) + 6)] = System.Convert.ToByte(System.Convert.ToDateTime(DicTimes[(i * 8 + 4)]).ToString("HH"), 16);
                    bytes[((i * 16) + 7)] = System.Convert.ToByte(System.Convert.ToDateTime(DicTimes[(i * 8 + 4)]).ToString("mm"), 16);
                    bytes[((i * 16) + 8)] = System.Convert.ToByte(System.Convert.ToDateTime(DicTimes[(i * 8 + 5)]).ToString("HH"), 16);
                    bytes[((i * 16) + 9)] = System.Convert.ToByte(System.Convert.ToDateTime(DicTimes[(i * 8 + 5)]).ToString("mm"), 16);
                    bytes[((i * 16) + 10)] = System.Convert.ToByte(System.Convert.ToDateTime(DicTimes[(i * 8 + 6)]).ToString("HH"), 16);
                    bytes[((i * 16) + 11)] = System.Convert.ToByte(System.Convert.ToDateTime(DicTimes[(i * 8 + 6)]).ToString("mm"), 16);
                    bytes[((i * 16) + 12)] = System.Convert.ToByte(System.Convert.ToDateTime(DicTimes[(i * 8 + 7)]).ToString("HH"), 16);
                    bytes[((i * 16) + 13)] = System.Convert.ToByte(System.Convert.ToDateTime(DicTimes[(i * 8 + 7)]).ToString("mm"), 16);
                    bytes[((i * 16) + 14)] = System.Convert.ToByte(System.Convert.ToDateTime(DicTimes[(i * 8 + 8)]).ToString("HH"), 16);
                    bytes[((i * 16) + 15)] = System.Convert.ToByte(System.Convert.ToDateTime(DicTimes[(i * 8 + 8)]).ToString("mm"), 16);
                }

                // The 112 time bytes fill command indices 9 to 120.
                for (int k = 0; k < 112; k++)
                {
                    byts[9 + k] = bytes[k];
                }


                //帧
                byte[] fbyts = new byte[123];

                // The frame copies indices 0 to 120. The checksum at 121 covers all 122 command
                // bytes, but byte 121 is never written, stays zero, and so does not change the
                // XOR.
                for (int k = 0; k < 121; k++)
                {
                    fbyts[k] = byts[k];
                }

                fbyts[121] = Asyncparityz(byts);
                fbyts[122] = 3;
                string df;
                df = "";
                if (flag == 0)
                {
                    df = UDPSend.DtSend(fbyts, sIPAddress, iLocalPort, iRemotePort, 500);
                }
                else if (flag == 1)
                {
                    df = Send.SendData(fbyts, 100);
                }
                // An empty reply, or a flag other than 0 or 1, throws here and returns false.
                if (df.Substring(df.Length - 6, 2) == "30")
                {
                    return true;
                }
                return false;
            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// 常开设置-时间组号
        /// </summary>
        /// <param name="DoorSustr"></param>
        /// <returns></returns>
        public bool DoorNarmallyopenFoor(int jihao, string DoorSustr, int flag)
        {
            try
            {
                //指令
                byte[] byts = new byte[13];
                byts[0] = BytesHeader.dtHeadBytes[0];
                byts[1] = BytesHeader.dtHeadBytes[1];
                byts[2] = BytesHeader.dtHeadBytes[2];
                byts[3] = 0;
                byts[4] = System.Convert.ToByte(jihao.ToString());
                byts[5] = 0;
                byts[6] = 6;
                byts[7] = 64;
                byts[8] = 7;
                // DoorSustr must hold at least 8 hex characters. Its first four bytes are used and
                // the rest is ignored; shorter text throws and returns false. GetByte re-parses
                // the whole string for each of the four bytes.
                byts[9] = GetByte(DoorSustr)[0];
                byts[10] = GetByte(DoorSustr)[1];
                byts[11] = GetByte(DoorSustr)[2];
                byts[12] = GetByte(DoorSustr)[3];

                byte[] opendoor = new byte[15];

                for (int k = 0; k < 13; k++)
                {
                    opendoor[k] = byts[k];
                }

                // The checksum covers the 13 command bytes, and the end byte 3 closes the 15-byte
                // frame.
                opendoor[13] = Asyncparityz(byts);
                opendoor[14] = 3;
                string df;
                df = "";
                if (flag == 0)
                {
                    df = UDPSend.DtSend(opendoor, sIPAddress, iLocalPort, iRemotePort, 500);
                }
                else if (flag == 1)
                {
                    df = Send.SendData(opendoor, 100);
                }
                if (df.Substring(df.Length - 6, 2) == "30")
                {
                    return true;
                }
                return false;
            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// 数据库初始化
        /// </summary>
        /// <returns></returns>
        public bool DatabaseInitialization(int jihao, int flag)
        {
            // This 9-byte command uses bytes 7 and 8 set to 96 and 4 and carries no payload.
            try
            {
                //指令
                byte[] byts = new byte[9];
                byts[0] = BytesHeader.dtHeadBytes[0];
                byts[1] = BytesHeader.dtHeadBytes[1];
                byts[2] = BytesHeader.dtHeadBytes[2];
                byts[3] = 0;
                byts[4] = System.Convert.ToByte(jihao.ToString());
                byts[5] = 0;
                byts[6] = 2;
                byts[7] = 96;
                byts[8] = 4;

                byte[] opendoor = new byte[11];

                for (int k = 0; k < 9; k++)
                {
                    opendoor[k] = byts[k];
                }

                opendoor[9] = Asyncparityz(byts);
                opendoor[10] = 3;
                string df;
                df = "";
                if (flag == 0)
                {
                    df = UDPSend.DtSend(opendoor, sIPAddress, iLocalPort, iRemotePort, 500);
                }
                else if (flag == 1)
                {
                    df = Send.SendData(opendoor, 100);
                }
                // An empty reply throws in Substring, and the catch returns false.
                if (df.Substring(df.Length - 6, 2) == "30")
                {
                    return true;
                }
                return false;
            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// 查找设备
        /// </summary>
        /// <returns></returns>
        public void FindDoorDevc(ref byte[] bytes)
        {
            // Builds a frame but sends nothing and ignores the endpoint and Send. The 11-byte
            // frame is returned through the ref parameter. The machine number is zero, and bytes 7
            // and 8 are both 184.
            try
            {
                //指令
                byte[] byts = new byte[9];
                byts[0] = BytesHeader.dtHeadBytes[0];
                byts[1] = BytesHeader.dtHeadBytes[1];
                byts[2] = BytesHeader.dtHeadBytes[2];
                byts[3] = 0;
                byts[4] = 0;
                byts[5] = 0;
                byts[6] = 2;
                byts[7] = 184;
                byts[8] = 184;
                byte[] opendoor = new byte[11];
                for (int k = 0; k < 9; k++)
                {
                    opendoor[k] = byts[k];
                }

                opendoor[9] = Asyncparityz(byts);
                opendoor[10] = 3;

                bytes = opendoor;
            }
            catch
            {
                // Unlike the sending methods, errors here are rethrown to the caller instead of
                // being turned into a return value.
                throw;
            }
        }
        /// <summary>
        /// 加载设备号广播
        /// </summary>
        /// <param name="newjihao"></param>
        /// <returns></returns>
        public bool LoadDevcnuBroadCast(string newjihao, int flag)
        {
            // The bytes match LoadDevcNumber with the old number fixed at 0, but this version can
            // also go over UDP. newjihao is decimal text, and values outside 0–255 throw and
            // return false.
            try
            {
                byte[] byts = new byte[10];

                byte[] setbysa = new byte[12];
                //域
                byts[0] = BytesHeader.dtHeadBytes[0];
                //域
                byts[1] = BytesHeader.dtHeadBytes[1];
                //域
                byts[2] = BytesHeader.dtHeadBytes[2];
                //机号
                byts[3] = 0;
                //机号
                byts[4] = System.Convert.ToByte(0);
                //类型
                byts[5] = 0;
                //长度
                byts[6] = 3;
                //，读操作
                byts[7] = 80;
                //操作
                byts[8] = 3;
                //操作
                byts[9] = System.Convert.ToByte(newjihao.ToString());

                for (int k = 0; k < 10; k++)
                {
                    setbysa[k] = byts[k];
                }

                setbysa[10] = Asyncparityz(byts);

                setbysa[11] = 3;

                string df;
                df = "";
                if (flag == 0)
                {
                    df = UDPSend.DtSend(setbysa, sIPAddress, iLocalPort, iRemotePort, 500);
                }
                else if (flag == 1)
                {
                    df = Send.SendData(setbysa, 100);
                }
                // An empty reply throws in Substring, and the catch returns false.
                if (df.Substring(df.Length - 6, 2) == "30")
                {
                    return true;
                }
                return false;
            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// 查询刷卡记录
        /// </summary>
        /// <returns></returns>
        public string SelectRecNum(int jihao, int flag)
        {
            try
            {
                //指令
                byte[] byts = new byte[9];
                byts[0] = BytesHeader.dtHeadBytes[0];
                byts[1] = BytesHeader.dtHeadBytes[1];
                byts[2] = BytesHeader.dtHeadBytes[2];
                byts[3] = 0;
                // The machine number is converted from its decimal text, so values outside 0–255
                // return "false" through the catch.
                byts[4] = System.Convert.ToByte(jihao.ToString());
                byts[5] = 0;
                byts[6] = 2;
                byts[7] = 48;
                byts[8] = 2;

                byte[] opendoor = new byte[11];

                for (int k = 0; k < 9; k++)
                {
                    opendoor[k] = byts[k];
                }

                opendoor[9] = Asyncparityz(byts);
                opendoor[10] = 3;
                string df;
                df = "";
                if (flag == 0)
                {
                    df = UDPSend.DtSend(opendoor, sIPAddress, iLocalPort, iRemotePort, 500);
                }
                else if (flag == 1)
                {
                    df = Send.SendData(opendoor, 100);
                }
                // The reply must exceed 18 characters, and characters 14 to 17 must read "3002".
                // That is the request's bytes 7 and 8 written in hex (48 = 0x30, 2 = 0x02).
                if (df.Length > 18)
                {
                    if (df.Substring(14, 4) == "3002")
                    {
                        // Takes the 8 hex characters that end four characters before the end of
                        // the reply. For a 26-character reply these are characters 14 to 21.
                        return DoorSedBll.Hex2Ten(df.Substring((df.Length - 12), 8));
                    }

                }
                return "false";
            }
            catch
            {
                return "false";
            }
        }

        /// <summary>
        /// 查询用户信息（刷卡记录）
        /// </summary>
        /// <returns></returns>
        public string SelectUserInfo(int jihao, int flag)
        {
            try
            {
                //指令
                byte[] byts = new byte[9];
                byts[0] = BytesHeader.dtHeadBytes[0];
                byts[1] = BytesHeader.dtHeadBytes[1];
                byts[2] = BytesHeader.dtHeadBytes[2];
                byts[3] = 0;
                byts[4] = System.Convert.ToByte(jihao.ToString());
                byts[5] = 0;
                byts[6] = 2;
                byts[7] = 48;
                byts[8] = 1;

                byte[] opendoor = new byte[11];

                for (int k = 0; k < 9; k++)
                {
                    opendoor[k] = byts[k];
                }

                opendoor[9] = Asyncparityz(byts);
                opendoor[10] = 3;
                string df;
                df = "";
                if (flag == 0)
                {
                    df = UDPSend.DtSend(opendoor, sIPAddress, iLocalPort, iRemotePort, 500);
                }
                else if (flag == 1)
                {
                    df = Send.SendData(opendoor, 100);
                }
                // The raw reply string is returned without parsing, so the caller must interpret
                // it.
                if (df.Length > 2)
                {
                    return df;
                }
                return "false";
            }
            catch
            {
                return "false";
            }
        }
        /// <summary>
        /// 删除用户信息（刷卡记录）
        /// </summary>
        /// <returns></returns>
        public bool DeleteUserInfo(int jihao, string recType, int flag)
        {
            try
            {
                //指令
                byte[] byts = new byte[10];
                byts[0] = BytesHeader.dtHeadBytes[0];
                byts[1] = BytesHeader.dtHeadBytes[1];
                byts[2] = BytesHeader.dtHeadBytes[2];
                byts[3] = 0;
                byts[4] = System.Convert.ToByte(jihao.ToString());
                byts[5] = 0;
                byts[6] = 3;
                byts[7] = 48;
                byts[8] = 4;
                // recType is decimal text converted to a single byte; values outside 0–255 or
                // non-numeric text return false.
                byts[9] = System.Convert.ToByte(recType);



                byte[] opendoor = new byte[12];

                for (int k = 0; k < 10; k++)
                {
                    opendoor[k] = byts[k];
                }

                opendoor[10] = Asyncparityz(byts);
                opendoor[11] = 3;
                string df;
                df = "";
                if (flag == 0)
                {
                    df = UDPSend.DtSend(opendoor, sIPAddress, iLocalPort, iRemotePort, 500);
                }
                else if (flag == 1)
                {
                    df = Send.SendData(opendoor, 100);
                }
                // A reply of 3 to 5 characters passes this gate but throws in the next Substring,
                // which the catch turns into false.
                if (df.Length > 2)
                {
                    if (df.Substring(df.Length - 6, 2) == "30")
                    {
                        return true;
                    }
                    return false;
                }
                return false;
            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// 门禁控制器输出设置
        /// </summary>
        /// <returns></returns>
        public bool FoorControlOutSet(int jihao, byte[] bysset, string DoorSustr, int flag)
        {
            try
            {
                byte[] byts = new byte[18];
                byts[0] = BytesHeader.dtHeadBytes[0];
                byts[1] = BytesHeader.dtHeadBytes[1];
                byts[2] = BytesHeader.dtHeadBytes[2];
                byts[3] = 0;
                byts[4] = System.Convert.ToByte(jihao.ToString());
                byts[5] = 0;
                byts[6] = 11;
                byts[7] = 64;
                byts[8] = 6;
                // The first 5 bytes of bysset go to indices 9 to 13, and a shorter array throws
                // and returns false. The length byte 11 counts the two command bytes plus 9
                // payload bytes.
                for (int i = 9; i <= 13; i++)
                {
                    byts[i] = bysset[i - 9];
                }
                // As in DoorNarmallyopenFoor, DoorSustr must give at least four bytes, which fill
                // indices 14 to 17.
                byts[14] = GetByte(DoorSustr)[0];
                byts[15] = GetByte(DoorSustr)[1];
                byts[16] = GetByte(DoorSustr)[2];
                byts[17] = GetByte(DoorSustr)[3];

                byte[] setfoor = new byte[20];
                for (int k = 0; k < 18; k++)
                {
                    setfoor[k] = byts[k];
                }

                // The checksum covers all 18 command bytes, and the frame is 20 bytes.
                setfoor[18] = Asyncparityz(byts);
                setfoor[19] = 3;
                string df;
                df = "";
                if (flag == 0)
                {
                    df = UDPSend.DtSend(setfoor, sIPAddress, iLocalPort, iRemotePort, 500);
                }
                else if (flag == 1)
                {
                    df = Send.SendData(setfoor, 100);
                }
                if (df.Substring(df.Length - 6, 2) == "30")
                {
                    return true;
                }
                return false;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// 删除用户权限表
        /// </summary>
        /// <param name="CardNo">卡号</param>
        /// <param name="CardIdIcflag">待删除的卡类型标志 0：M1卡   1：ID卡</param>
        /// <returns></returns>
        public bool DeleteUser(int jihao, string CardNo, string CardIdIcflag, int flag)
        {
            try
            {
                byte[] byts = new byte[17];
                byts[0] = BytesHeader.dtHeadBytes[0];
                byts[1] = BytesHeader.dtHeadBytes[1];
                byts[2] = BytesHeader.dtHeadBytes[2];
                byts[3] = 0;
                byts[4] = System.Convert.ToByte(jihao.ToString());
                byts[5] = 0;
                byts[6] = 10;
                byts[7] = 32;
                byts[8] = 2;
                // Card type "0" writes the marker 0xC0 followed by the decimal card number
                // converted by GetCardNo. Type "1" writes 0xD0 followed by the card text read
                // directly as hex. Any other value leaves bytes 9 to 16 zero, and the frame is
                // still sent.
                if (CardIdIcflag == "0")
                {
                    byts[9] = 0xC0;
                    // M1 numbers are decimal, so "255" becomes the 7 bytes 00 00 00 00 00 00 FF.
                    byte[] cardbyte = GetCardNo(CardNo);
                    byts[10] = cardbyte[0];
                    byts[11] = cardbyte[1];
                    byts[12] = cardbyte[2];
                    byts[13] = cardbyte[3];
                    byts[14] = cardbyte[4];
                    byts[15] = cardbyte[5];
                    byts[16] = cardbyte[6];
                }
                else if (CardIdIcflag == "1")
                {
                    byts[9] = 0xD0;
                    // The ID card text is used as hex digits with no decimal conversion, and
                    // padding it to 14 characters yields 7 bytes. Example: "1A2B" becomes 00 00 00
                    // 00 00 1A 2B. Text longer than 14 characters gives more bytes, and only the
                    // first 7 are used.
                    byte[] idicbyte = GetCardNoId(CardNo.PadLeft(14, '0'));
                    byts[10] = idicbyte[0];
                    byts[11] = idicbyte[1];
                    byts[12] = idicbyte[2];
                    byts[13] = idicbyte[3];
                    byts[14] = idicbyte[4];
                    byts[15] = idicbyte[5];
                    byts[16] = idicbyte[6];
                }
                byte[] addusercard = new byte[19];

                for (int k = 0; k < 17; k++)
                {
                    addusercard[k] = byts[k];
                }

                addusercard[17] = Asyncparityz(byts);
                addusercard[18] = 3;
                string df;
                df = "";
                if (flag == 0)
                {
                    df = UDPSend.DtSend(addusercard, sIPAddress, iLocalPort, iRemotePort, 500);
                }
                else if (flag == 1)
                {
                    df = Send.SendData(addusercard, 100);
                }
                // An empty reply throws in Substring, and the catch returns false.
                if (df.Substring(df.Length - 6, 2) == "30")
                {
                    return true;
                }
                return false;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// 增加用户权限表
        /// </summary>
        /// <param name="Sendstr">发送消息</param>
        /// <returns></returns>
        public bool AddUser(int jihao, string Sendstr, int flag)
        {
            try
            {
                byte[] byts = new byte[64];
                byts[0] = BytesHeader.dtHeadBytes[0];
                byts[1] = BytesHeader.dtHeadBytes[1];
                byts[2] = BytesHeader.dtHeadBytes[2];
                byts[3] = 0;
                byts[4] = System.Convert.ToByte(jihao.ToString());
                byts[5] = 0;
                byts[6] = 57;
                byts[7] = 32;
                byts[8] = 1;
                // Sendstr must yield at least 55 bytes (110 hex characters); only the first 55 are
                // used. The length byte 57 counts the two command bytes plus these 55.
                byte[] valbytes = GetByte(Sendstr);
                for (int k = 0; k < 55; k++)
                {
                    byts[9 + k] = valbytes[k];
                }

                byte[] setbytes = new byte[66];
                for (int k = 0; k < 64; k++)
                {
                    setbytes[k] = byts[k];
                }
                setbytes[64] = Asyncparityz(byts);
                setbytes[65] = 3;
                string df;
                df = "";
                if (flag == 0)
                {
                    df = UDPSend.DtSend(setbytes, sIPAddress, iLocalPort, iRemotePort, 500);
                }
                else if (flag == 1)
                {
                    df = Send.SendData(setbytes, 100);
                }
                // An empty reply throws in Substring, and the catch returns false.
                if (df.Substring(df.Length - 6, 2) == "30")
                {
                    return true;
                }
                return false;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// 查询用户权限表
        /// </summary>
        /// <param name="CardNo">卡号</param>
        /// <returns></returns>
        public string SelectUser(int jihao, string CardNo, string CardIdIcflag, int flag)
        {
            try
            {
                byte[] byts = new byte[17];
                byts[0] = BytesHeader.dtHeadBytes[0];
                byts[1] = BytesHeader.dtHeadBytes[1];
                byts[2] = BytesHeader.dtHeadBytes[2];
                byts[3] = 0;
                byts[4] = System.Convert.ToByte(jihao.ToString());
                byts[5] = 0;
                byts[6] = 10;
                byts[7] = 32;
                byts[8] = 3;
                // The card encoding is the same as in DeleteUser: "0" is a decimal M1 number and
                // "1" is hex ID text. Other values leave bytes 9 to 16 zero.
                if (CardIdIcflag == "0")
                {
                    byts[9] = 0xC0;
                    byte[] cardbyte = GetCardNo(CardNo);
                    byts[10] = cardbyte[0];
                    byts[11] = cardbyte[1];
                    byts[12] = cardbyte[2];
                    byts[13] = cardbyte[3];
                    byts[14] = cardbyte[4];
                    byts[15] = cardbyte[5];
                    byts[16] = cardbyte[6];
                }
                else if (CardIdIcflag == "1")
                {
                    byts[9] = 0xD0;
                    byte[] idicbyte = GetCardNoId(CardNo.PadLeft(14, '0'));
                    byts[10] = idicbyte[0];
                    byts[11] = idicbyte[1];
                    byts[12] = idicbyte[2];
                    byts[13] = idicbyte[3];
                    byts[14] = idicbyte[4];
                    byts[15] = idicbyte[5];
                    byts[16] = idicbyte[6];
                }
                byte[] addusercard = new byte[19];

                for (int k = 0; k < 17; k++)
                {
                    addusercard[k] = byts[k];
                }

                addusercard[17] = Asyncparityz(byts);
                addusercard[18] = 3;
                string df;
                df = "";
                if (flag == 0)
                {
                    df = UDPSend.DtSend(addusercard, sIPAddress, iLocalPort, iRemotePort, 500);
                }
                else if (flag == 1)
                {
                    df = Send.SendData(addusercard, 100);
                }
                // The reply must be longer than 22 characters before its machine number is
                // checked.
                if (df.Length > 22)
                {
                    // Hex characters 8 and 9 are reply byte 4, the machine number. Its hex value
                    // is compared with jihao, and the reply is returned only on a match.
                    if (System.Convert.ToInt32(df.Substring(8, 2), 16) == jihao)
                    {
                        return df;
                    }
                    else
                    {
                        return "false";
                    }
                }
                return "false";
            }
            catch
            {
                return "false";
            }
        }

        /// <summary>
        /// 添加和设置联网控制器网络参数
        /// </summary>
        /// <returns></returns>
        public bool SetPortInterface(int jihao, string serverport, string clientport, string ipadrr, string netmask, string gw)
        {
            // Always sends over UDP and takes no flag. The catch rethrows, so unlike most commands
            // here, errors reach the caller as exceptions.
            try
            {
                byte[] byts = new byte[25];
                byts[0] = BytesHeader.dtHeadBytes[0];
                byts[1] = BytesHeader.dtHeadBytes[1];
                byts[2] = BytesHeader.dtHeadBytes[2];
                byts[3] = 0x00;
                byts[4] = System.Convert.ToByte(jihao.ToString());
                byts[5] = 0x00;
                // 0x12 = 18 counts the two command bytes plus 16 payload bytes: two 2-byte ports
                // and three 4-byte addresses.
                byts[6] = 0x12;
                byts[7] = 0x50;
                byts[8] = 0x0C;

                // Each port becomes two bytes, high byte first. For example, "10012" becomes 0x27
                // 0x1C.
                byte[] portbyte = Getporttobyte(serverport);

                byts[9] = portbyte[0];
                byts[10] = portbyte[1];

                portbyte = Getporttobyte(clientport);

                byts[11] = portbyte[0];
                byts[12] = portbyte[1];

                byte[] ipbytes = new byte[4];

                // The IP address, netmask and gateway each fill four consecutive bytes, in the
                // order GetAddressBytes returns.
                ipbytes = GetIptoByte(ipadrr);

                byts[13] = ipbytes[0];
                byts[14] = ipbytes[1];
                byts[15] = ipbytes[2];
                byts[16] = ipbytes[3];

                ipbytes = GetIptoByte(netmask);

                byts[17] = ipbytes[0];
                byts[18] = ipbytes[1];
                byts[19] = ipbytes[2];
                byts[20] = ipbytes[3];
                ipbytes = GetIptoByte(gw);

                byts[21] = ipbytes[0];
                byts[22] = ipbytes[1];
                byts[23] = ipbytes[2];
                byts[24] = ipbytes[3];

                byte[] setbytes = new byte[27];
                for (int k = 0; k < 25; k++)
                {
                    setbytes[k] = byts[k];
                }
                setbytes[25] = Asyncparityz(byts);
                setbytes[26] = 3;
                string df;
                df = UDPSend.DtSend(setbytes, sIPAddress, iLocalPort, iRemotePort, 500);
                // The reply must be longer than 6 characters, and "30" six characters from the end
                // means success.
                if (df.Length > 6)
                {
                    if (df.Substring((df.Length - 6), 2) == "30")
                    {
                        return true;
                    }
                    return false;
                }
                return false;
            }
            catch (Exception Ex)
            {
                throw Ex;
            }

        }
        #endregion

        #endregion
        #region 方法
        /// <summary>
        /// 转化ip地址为byte
        /// </summary>
        /// <returns></returns>
        public byte[] GetIptoByte(string str)
        {
            byte[] ipbytes = new byte[4];
            // IPAddress.Parse throws on text that is not an address. GetAddressBytes returns the
            // bytes in network order, which is the order SetPortInterface writes them.
            ipbytes = System.Net.IPAddress.Parse(str).GetAddressBytes();
            return ipbytes;
        }

        /// <summary>
        /// 转化端口为byte
        /// </summary>
        /// <returns></returns>
        public byte[] Getporttobyte(string port)
        {
            // The port is parsed as decimal and formatted as hex, padded to 4 digits, then split
            // into a high and a low byte. Example: 10012 gives "271c", which becomes 0x27 and
            // 0x1C. This covers 0 to 65535, the range that fits in four hex digits.
            string reportstr = System.Convert.ToString(int.Parse(port), 16).PadLeft(4, '0');
            byte[] returnbytes = new byte[2];
            returnbytes[0] = System.Convert.ToByte(reportstr.Substring(0, 2), 16);
            returnbytes[1] = System.Convert.ToByte(reportstr.Substring(2, 2), 16);
            return returnbytes;
        }
        /// <summary>
        /// 效验算法 异或操作
        /// </summary>
        /// <returns></returns>
        public byte Asyncparityz(byte[] data)
        {
            // XORs every byte from index 1 to the end, leaving out byte 0. The array needs at
            // least 3 bytes. Example: {any, 1, 2, 4} gives 1^2 = 3, then 3^4 = 7.
            byte retvalue = 0;
            retvalue = ((byte)(data[1] ^ data[2]));
            for (int i = 3; i < data.Length; i++)
            {
                retvalue ^= data[i];
            }
            //format as 8bit hex string
            string reststr = System.Convert.ToString(retvalue, 16);
            // Formatting to two hex digits and parsing back gives the same value, so the returned
            // byte equals retvalue.
            if (reststr.Length < 2)
            {
                reststr = "0" + reststr;
            }
            return System.Convert.ToByte(reststr.ToUpper(), 16);
        }
        /// <summary>
        /// 异或算法（节假日设置指令）
        /// </summary>
        /// <returns></returns>
        public byte Asyncparity(byte[] data)
        {
            byte retvalue = 0;
            retvalue = ((byte)(data[1] ^ data[2]));
            // The upper bound is fixed at 137 rather than data.Length. The array must therefore
            // have at least 137 bytes, and anything past index 136 is ignored.
            for (int i = 3; i < 137; i++)
            {
                retvalue ^= data[i];
            }
            //format as 8bit hex string
            string reststr = System.Convert.ToString(retvalue, 16);
            if (reststr.Length < 2)
            {
                reststr = "0" + reststr;
            }
            return System.Convert.ToByte(reststr.ToUpper(), 16);
        }
        /// <summary>
        /// 将16进制字符串转换为byte
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public byte[] GetByte(string str)
        {
            // Each two-character piece is parsed as hex, so "0A1B" gives 0x0A and 0x1B. A non-hex
            // piece throws FormatException.
            string[] hixstr = GetString(str);
            byte[] returnbytes = new byte[hixstr.Length];
            for (int i = 0; i < hixstr.Length; i++)
            {
                returnbytes[i] = System.Convert.ToByte(hixstr[i].ToString(), 16);
            }
            return returnbytes;
        }
        /// <summary>
        /// 将卡号转为16进制字节
        /// </summary>
        /// <param name="CardNO"></param>
        /// <returns></returns>
        public byte[] GetCardNo(string CardNO)
        {
            // long.Parse needs a decimal string. Negative values produce a long hex form that no
            // longer pads to 7 bytes.
            CardNO = System.Convert.ToString(long.Parse(CardNO), 16);
            // Padding to 14 hex characters fixes the result at 7 bytes, as long as the number
            // fits in 7 bytes.
            CardNO = CardNO.PadLeft(14, '0');
            // The padded hex text is split into pairs and parsed exactly as in GetByte.
            string[] hixstr = GetString(CardNO);
            byte[] returnbytes = new byte[hixstr.Length];
            for (int i = 0; i < hixstr.Length; i++)
            {
                returnbytes[i] = System.Convert.ToByte(hixstr[i].ToString(), 16);
            }
            return returnbytes;
        }
        /// <summary>
        /// 将Id卡号转为16进制
        /// </summary>
        /// <param name="CardNO"></param>
        /// <returns></returns>
        public byte[] GetCardNoId(string CardNO)
        {
            // Unlike GetCardNo, this does no decimal conversion or padding; the caller pads the
            // text to 14 characters first.
            string[] hixstr = GetString(CardNO);
            byte[] returnbytes = new byte[hixstr.Length];
            for (int i = 0; i < hixstr.Length; i++)
            {
                returnbytes[i] = System.Convert.ToByte(hixstr[i].ToString(), 16);
            }
            return returnbytes;
        }
        /// <summary>
        /// 拆分数组
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public string[] GetString(string str)
        {
            List<string> liststr = new List<string>();
            // Cuts the text into two-character pieces and drops an odd final character: "ABC"
            // gives just "AB".
            for (int i = 0; i < str.Length / 2; i++)
            {
                liststr.Add(str.Substring(i * 2, 2));
            }
            // Joining and splitting returns the same pieces as a string array. For empty input,
            // the result is one empty string rather than an empty array.
            return string.Join(",", liststr).Split(',');
        }
        #endregion
    }
}
