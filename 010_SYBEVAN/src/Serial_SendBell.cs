/*
 * Builds fixed-layout command frames for a device on a serial line, sends them through a
 * SerialSend instance and reads the reply string. Each frame starts with the three
 * BytesHeader.SerHeadBytes, then 0, the device number, 0, a length byte equal to the count of
 * bytes after it up to the checksum, and two bytes that differ between operations; any payload
 * follows. Asyncparityz (or Asyncparity for the holiday frame) appends an XOR checksum over the
 * body, and a closing byte 3 ends the frame. Most setters report success only when the two reply
 * characters starting six from the end equal "30"; any exception is caught and becomes false or
 * "false".
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace SYBEVAN
{
    /// <summary>
    /// 串口连接指纹机等等
    /// </summary>
    public class Serial_SendBell
    {
        /// <summary>
        /// Only the constructors that take a port create this; after the parameterless constructor
        /// it stays null, so every command method throws inside its try and returns false or
        /// "false".
        /// </summary>
        private SerialSend Send = null;
        /// <summary>
        /// These three fields are static, so they are shared by every instance; each constructor
        /// with a port overwrites Comport, and the last one constructed wins.
        /// </summary>
        public static int Comport = 1;
        public static int Rate = 9600;
        /// <summary>
        /// Only the two-argument constructor changes this value; nothing shown here reads it.
        /// </summary>
        public static int rcount = 5;
        /// <summary>
        /// Leaves Send null, so this instance can only use the helpers such as GetByte and
        /// Asyncparityz.
        /// </summary>
        public Serial_SendBell()
        {

        }
        /// <summary>
        /// 串口通讯
        /// </summary>
        /// <param name="ComPort">串口</param>
        public Serial_SendBell(int ComPort)
        {
            Comport = ComPort;
            Send = new SerialSend();
        }

        /// <summary>
        /// Like the one-argument constructor, but also stores wcount in the shared static rcount.
        /// </summary>
        public Serial_SendBell(int ComPort, int wcount)
        {
            rcount = wcount;
            Comport = ComPort;
            Send = new SerialSend();
        }

        #region//读设备时间
        /// <summary> 
        /// 获取时间
        /// </summary>
        public string ReadTime(int devnumber)
        {

            // Frame is the 9-byte body plus checksum and end byte, 11 bytes in all; the length
            // byte 2 counts the two bytes after it.
            try
            {
                byte[] data = new byte[9];
                byte[] rebyte = new byte[11];
                data[0] = BytesHeader.SerHeadBytes[0];
                data[1] = BytesHeader.SerHeadBytes[1];
                data[2] = BytesHeader.SerHeadBytes[2];
                data[3] = 0;
                // Goes through the decimal text, so a device number above 255 or below 0 throws
                // and the method returns "false".
                data[4] = Convert.ToByte(devnumber.ToString());
                data[5] = 0;
                data[6] = 2;
                data[7] = 16;
                data[8] = 3;
                // The body is copied first so the checksum can be computed over data alone and
                // placed after it.
                for (int i = 0; i < 9; i++)
                {
                    rebyte[i] = data[i];
                }
                // The checksum covers bytes 1 through 8 of the body and never includes byte 0.
                rebyte[9] = Asyncparityz(data);
                rebyte[10] = 3;
                string da = Send.SendData(rebyte, 100);
                string newda = "";
                // A reply shorter than 32 characters makes Substring(31, 1) throw, which the catch
                // turns into "false".
                if (da.Length > 2)
                {
                    string week = "";
                    if (da.Substring(31, 1) == "1")
                    {
                        week = "星期一";
                    }
                    if (da.Substring(31, 1) == "2")
                    {
                        week = "星期二";
                    }
                    if (da.Substring(31, 1) == "3")
                    {
                        week = "星期三";
                    }
                    if (da.Substring(31, 1) == "4")
                    {
                        week = "星期四";
                    }
                    if (da.Substring(31, 1) == "5")
                    {
                        week = "星期五";
                    }
                    if (da.Substring(31, 1) == "6")
                    {
                        week = "星期六";
                    }
                    if (da.Substring(31, 1) == "7")
                    {
                        week = "星期天";
                    }
                    newda = "20" + da.Substring(18, 2) + "年" + da.Substring(20, 2) + "月" + da.Substring(22, 2) + "日" + da.Substring(24, 2) + "时" + da.Substring(26, 2) + "分" + da.Substring(28, 2) + "秒" + "  " + week;
                    // The returned value is the raw 14 characters starting at offset 18 of the
                    // reply, not the formatted text built on the line before.
                    newda = da.Substring(18, 14);
                }
                // An empty newda here means the reply had 2 or fewer characters.
                if (newda != "")
                {
                    return newda;
                }
                else
                {
                    return "false";
                }
            }
            catch
            {

                return "false";
            }

        }
        #endregion


        #region//读设备编号
        /// <summary> 
        /// 读设备编号
        /// 性质不见米
        /// </summary>
        public string ReadDevcNumber()
        {
            // The device number byte is 0 here, unlike the other commands that take a device
            // number.
            try
            {
                //整型数组 01 17 17 00 00 00 02 50 02 15 0d 0a
                byte[] data = new byte[9];
                byte[] rebyte = new byte[11];
                data[0] = BytesHeader.SerHeadBytes[0];
                data[1] = BytesHeader.SerHeadBytes[1];
                data[2] = BytesHeader.SerHeadBytes[2];
                data[3] = 0;
                data[4] = 0;
                data[5] = 0;
                data[6] = 2;
                data[7] = 80;
                data[8] = 2;
                for (int i = 0; i < 9; i++)
                {
                    rebyte[i] = data[i];
                }
                rebyte[9] = Asyncparityz(data);
                rebyte[10] = 3;
                string da = Send.SendData(rebyte, 100);
                // Replies of 20 characters or fewer give "false2", while exceptions give "false",
                // so callers can tell the two apart.
                if (da.Length > 20)
                {
                    // The two characters starting six from the end are handed to
                    // DoorSedBll.Hex2Ten and its result is returned as is.
                    return DoorSedBll.Hex2Ten(da.Substring(da.Length - 6, 2));
                }
                else
                {
                    return "false2";
                }

            }
            catch
            {
                return "false";
            }

        }
        #endregion

        #region//写设备编号
        /// <summary> 
        /// 更改设备编号
        /// 性质不见米
        /// </summary>
        public bool LoadDevcNumber(int oldDevcNum, int newDevcNum)
        {
            // The frame is addressed to oldDevcNum and carries newDevcNum as its single payload
            // byte, so the length byte is 3.
            try
            {
                //整型数组 01 17 17 00 01 00 03 50 03 02
                byte[] data = new byte[10];
                byte[] rebyte = new byte[12];
                data[0] = BytesHeader.SerHeadBytes[0];
                data[1] = BytesHeader.SerHeadBytes[1];
                data[2] = BytesHeader.SerHeadBytes[2];
                data[3] = 0;
                data[4] = Convert.ToByte(oldDevcNum.ToString());
                data[5] = 0;
                data[6] = 3;
                data[7] = 80;
                data[8] = 3;
                // Both numbers go through decimal text, so values outside 0 to 255 throw and the
                // method returns false.
                data[9] = Convert.ToByte(newDevcNum.ToString());
                for (int i = 0; i < 10; i++)
                {
                    rebyte[i] = data[i];
                }
                rebyte[10] = Asyncparityz(data);
                rebyte[11] = 3;
                string da = Send.SendData(rebyte, 100);
                // A reply of 18 characters or fewer is treated as failure before the status
                // characters are read.
                if (da.Length > 18)
                {
                    if (da.Substring(da.Length - 6, 2) == "30")
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
            catch
            {
                return false;
            }

        }
        #endregion

        #region//设置设备时间
        /// <summary>
        /// 设备时间更改
        /// </summary>
        public bool LoadTime(int devinumber, DateTime dt)
        {
            try
            {
                // Two-digit year, month, day, hour, minute and second, 12 digits that GetByte
                // later reads in pairs as hex, so each decimal pair becomes one BCD byte, for
                // example minute 05 becomes 0x05 and hour 14 becomes 0x14.
                string yintimes = dt.ToString("yyMMddHHmmss");
                Int32 xingqi = (Int32)dt.DayOfWeek;
                string strtime = "";
                // DayOfWeek numbers Sunday as 0, but the device value here is 07 for Sunday and 01
                // to 06 for Monday to Saturday.
                if (xingqi == 0)
                {
                    strtime = yintimes + "07";
                }
                else
                {
                    strtime = yintimes + "0" + xingqi.ToString();
                }
                // strtime is always 14 digits, so this gives 7 bytes and the frame body is 16
                // bytes.
                byte[] datetime = GetByte(strtime);
                byte[] data = new byte[9 + datetime.Length];
                byte[] rebyte = new byte[9 + datetime.Length + 1 + 1];
                data[0] = BytesHeader.SerHeadBytes[0];
                data[1] = BytesHeader.SerHeadBytes[1];
                data[2] = BytesHeader.SerHeadBytes[2];
                data[3] = 0;
                data[4] = Convert.ToByte(devinumber);
                data[5] = 0;
                // With 7 time bytes the length byte is 9: the two operation bytes plus the
                // payload.
                data[6] = Convert.ToByte(datetime.Length + 2);
                data[7] = 16;
                data[8] = 2;
                // Copies the time bytes into positions 9 to 15 of the body.
                for (int i = 9; i < datetime.Length + 9; i++)
                {
                    data[i] = datetime[i - 9];
                }
                for (int i = 0; i < datetime.Length + 9; i++)
                {
                    rebyte[i] = data[i];
                }
                // The checksum sits right after the payload, at 16, and the end byte at 17.
                rebyte[9 + datetime.Length] = Asyncparityz(data);
                rebyte[10 + datetime.Length] = 3;
                string da = Send.SendData(rebyte, 100);
                if (da.Length > 2)
                {
                    if (da.Substring(da.Length - 6, 2) == "30")
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
            catch
            {
                return false;
            }

        }
        #endregion

        #region//常规控制继电器延时开门设置
        /// <summary>
        /// 常规控制继电器延时开门设置
        /// </summary>
        public bool OpenDoorTimedelaySet(int jihao, int times)
        {
            try
            {
                // The 13-byte body holds the operation bytes and four payload bytes; length byte 6
                // counts them.
                byte[] data = new byte[13];
                data[0] = BytesHeader.SerHeadBytes[0];
                data[1] = BytesHeader.SerHeadBytes[1];
                data[2] = BytesHeader.SerHeadBytes[2];
                data[3] = 0;
                data[4] = Convert.ToByte(jihao.ToString());
                data[5] = 0;
                data[6] = 6;
                data[7] = 16;
                data[8] = 1;
                // The same times value is written to all four payload positions; it must fit in a
                // byte or the conversion throws.
                for (int i = 0; i < 4; i++)
                {
                    data[9 + i] = Convert.ToByte(times.ToString());
                }
                byte[] rebyte = new byte[13 + 2];
                for (int i = 0; i < 13; i++)
                {
                    rebyte[i] = data[i];
                }
                rebyte[13] = Asyncparityz(data);
                rebyte[14] = 3;
                string da = Send.SendData(rebyte, 100);
                if (da.Length > 6)
                {
                    if (da.Substring(da.Length - 6, 2) == "30")
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
            catch
            {
                return false;
            }

        }
        #endregion

        #region//节假日设置
        /// <summary>
        /// 节假日设置
        /// </summary>
        public bool HolidaySet(DateTime[] dt, int jihao, int Doorid)
        {
            try
            {

                // rebyte is the 138-byte body and data the full 140-byte frame with checksum and
                // end byte.
                byte[] data = new byte[140];
                byte[] rebyte = new byte[138];
                rebyte[0] = BytesHeader.SerHeadBytes[0];
                rebyte[1] = BytesHeader.SerHeadBytes[1];
                rebyte[2] = BytesHeader.SerHeadBytes[2];
                rebyte[3] = 0;
                rebyte[4] = Convert.ToByte(jihao.ToString());
                rebyte[5] = 0;
                // 131 is 138 minus 7, the count of body bytes after the length byte.
                rebyte[6] = 131;
                rebyte[7] = 16;
                rebyte[8] = 4;
                // Doorid is sent unchanged here, unlike NewNormalOpenDoor, which adds 1.
                rebyte[9] = Convert.ToByte(Doorid.ToString());
                // Each date takes two bytes starting at index 10, so at most 64 dates fit in the
                // 138-byte body; a 65th writes past it, throws and the method returns false.
                // Unused slots stay 0.
                for (int i = 0; i < dt.Length; i++)
                {
                    // Month and day text are parsed as hex, giving BCD: month 03 and day 25 become
                    // 0x03 and 0x25.
                    rebyte[9 + (2 * i + 1)] = Convert.ToByte(dt[i].ToString("MM"), 16); ;//月
                    rebyte[9 + (2 * i + 2)] = Convert.ToByte(dt[i].ToString("dd"), 16);//日
                }
                for (int i = 0; i < 138; i++)
                {
                    data[i] = rebyte[i];
                }
                // Asyncparity always XORs exactly 138 bytes, matching the size of this body.
                data[138] = Asyncparity(rebyte);
                data[139] = 3;
                string da = Send.SendData(data, 100);
                // Without a length check, a reply shorter than 6 characters throws and the method
                // returns false.
                if (da.Substring(da.Length - 6, 2) == "30")
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch
            {
                return false;
            }

        }
        #endregion

        #region//加密时段设置
        /// <summary>
        /// 加密时段设置
        /// </summary>
        public bool LoadTimeTeamSet(int devcnumber, int TimeteamNum, string str)
        {
            try
            {
                // Always a 255-byte body with 248 in the length byte, whatever the length of str.
                byte[] data = new byte[257];
                byte[] rebyte = new byte[255];
                rebyte[0] = BytesHeader.SerHeadBytes[0];
                rebyte[1] = BytesHeader.SerHeadBytes[1];
                rebyte[2] = BytesHeader.SerHeadBytes[2];
                rebyte[3] = 0;
                rebyte[4] = Convert.ToByte(devcnumber.ToString());
                rebyte[5] = 0;
                rebyte[6] = 248;
                rebyte[7] = 16;
                rebyte[8] = 24;
                rebyte[9] = Convert.ToByte(TimeteamNum.ToString());
                // str is read as hex pairs into the body from index 10; an odd last character is
                // dropped, and more than 490 characters write past the body, throw and give false.
                for (int i = 0; i < str.Length / 2; i++)
                {
                    rebyte[10 + i] = GetByte(str)[i];
                }
                // The checksum is computed over rebyte before the copy into data; the copy loop
                // does not touch indexes 255 and 256.
                data[255] = Asyncparityz(rebyte);
                data[256] = 3;
                for (int i = 0; i < 255; i++)
                {
                    data[i] = rebyte[i];
                }
                string da = Send.SendData(data, 100);
                if (da.Substring(da.Length - 6, 2) == "30")
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch
            {
                return false;
            }
        }
        #endregion


        #region//常开用
        public bool NewNormalOpenDoor(int jihao, int doorid)
        {
            try
            {
                byte[] data1 = new byte[10];
                data1[0] = BytesHeader.SerHeadBytes[0];
                data1[1] = BytesHeader.SerHeadBytes[1];
                data1[2] = BytesHeader.SerHeadBytes[2];
                data1[3] = 0;
                data1[4] = Convert.ToByte(jihao.ToString());
                data1[5] = 0;
                data1[6] = 3;
                data1[7] = 64;
                data1[8] = 2;
                // The caller's door index is sent plus 1, so door 0 goes out as 1.
                data1[9] = Convert.ToByte((doorid + 1).ToString());
                byte[] data2 = new byte[10 + 1 + 1];
                for (int i = 0; i < 10; i++)
                {
                    data2[i] = data1[i];
                }
                data2[10] = Asyncparityz(data1);
                data2[11] = 3;
                string da = Send.SendData(data2, 100);
                if (da.Substring(da.Length - 6, 2) == "30")
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch
            {
                return false;
            }

        }
        #endregion

        #region//常闭用
        public bool NewNormalCloseDoor(int jihao, int doorid)
        {
            try
            {
                byte[] data1 = new byte[10];
                data1[0] = BytesHeader.SerHeadBytes[0];
                data1[1] = BytesHeader.SerHeadBytes[1];
                data1[2] = BytesHeader.SerHeadBytes[2];
                data1[3] = 0;
                data1[4] = Convert.ToByte(jihao.ToString());
                data1[5] = 0;
                data1[6] = 3;
                data1[7] = 64;
                // Identical to NewNormalOpenDoor except for this operation byte, 3 instead of 2.
                data1[8] = 3;
                data1[9] = Convert.ToByte((doorid + 1).ToString());
                byte[] data2 = new byte[10 + 1 + 1];
                for (int i = 0; i < 10; i++)
                {
                    data2[i] = data1[i];
                }
                data2[10] = Asyncparityz(data1);
                data2[11] = 3;
                string da = Send.SendData(data2, 100);
                if (da.Substring(da.Length - 6, 2) == "30")
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch
            {
                return false;
            }

        }
        #endregion




        #region//门的常开时段设置
        /// <summary>
        /// 门的常开时段设置
        /// 继电器控制
        /// </summary>
        public bool NewDoorNormallyOpenSet(int jihao, int doorid, Dictionary<int, string> DicTimes)
        {
            try
            {

                // 10 header and door bytes plus 112 time bytes fill indexes 0 to 121; index 122 is
                // never written and stays 0.
                byte[] data = new byte[123];
                data[0] = BytesHeader.SerHeadBytes[0];
                data[1] = BytesHeader.SerHeadBytes[1];
                data[2] = BytesHeader.SerHeadBytes[2];
                data[3] = 0;
                data[4] = Convert.ToByte(jihao.ToString());
                data[5] = 0;
                // 115 counts bytes 7 through 121, the part of the body that is sent.
                data[6] = 115;
                data[7] = 64;
                data[8] = 1;
                data[9] = Convert.ToByte((doorid + 1).ToString());
                byte[] onedata = new byte[112];


                // Seven groups of eight times, keyed 1 to 56 in DicTimes: group i uses keys i*8+1
                // to i*8+8.
                for (int i = 0; i < 7; i++)
                {
                    for (int j = 1; j < 9; j++)
                    {
                        // Missing keys are added to the caller's dictionary as "00:00", so
                        // DicTimes is changed by this call.
                        if (!DicTimes.ContainsKey(i * 8 + j))
                        {
                            DicTimes.Add(i * 8 + j, "00:00");
                        }
                    }
                    // Each entry is parsed as a time, and its hour and minute text are read as
                    // hex, giving BCD: "08:30" becomes 0x08 then 0x30. Group i fills onedata[i*16]
                    // to onedata[i*16+15].
                    onedata[i * 16 + 0] = (Convert.ToByte((Convert.ToDateTime(DicTimes[i * 8 + 1])).ToString("HH"), 16));
                    onedata[i * 16 + 1] = (Convert.ToByte((Convert.ToDateTime(DicTimes[i * 8 + 1])).ToString("mm"), 16));

                    onedata[i * 16 + 2] = (Convert.ToByte((Convert.ToDateTime(DicTimes[i * 8 + 2])).ToString("HH"), 16));
                    onedata[i * 16 + 3] = (Convert.ToByte((Convert.ToDateTime(DicTimes[i * 8 + 2])).ToString("mm"), 16));

                    onedata[i * 16 + 4] = (Convert.ToByte((Convert.ToDateTime(DicTimes[i * 8 + 3])).ToString("HH"), 16));
                    onedata[i * 16 + 5] = (Convert.ToByte((Convert.ToDateTime(DicTimes[i * 8 + 3])).ToString("mm"), 16));

                    onedata[i * 16 + 6] = (Convert.ToByte((Convert.ToDateTime(DicTimes[i * 8 + 4])).ToString("HH"), 16));
                    onedata[i * 16 + 7] = (Convert.ToByte((Convert.ToDateTime(DicTimes[i * 8 + 4])).ToString("mm"), 16));

                    onedata[i * 16 + 8] = (Convert.ToByte((Convert.ToDateTime(DicTimes[i * 8 + 5])).ToString("HH"), 16));
                    onedata[i * 16 + 9] = (Convert.ToByte((Convert.ToDateTime(DicTimes[i * 8 + 5])).ToString("mm"), 16));

                    onedata[i * 16 + 10] = (Convert.ToByte((Convert.ToDateTime(DicTimes[i * 8 + 6])).ToString("HH"), 16));
                    onedata[i * 16 + 11] = (Convert.ToByte((Convert.ToDateTime(DicTimes[i * 8 + 6])).ToString("mm"), 16));

                    onedata[i * 16 + 12] = (Convert.ToByte((Convert.ToDateTime(DicTimes[i * 8 + 7])).ToString("HH"), 16));
                    onedata[i * 16 + 13] = (Convert.ToByte((Convert.ToDateTime(DicTimes[i * 8 + 7])).ToString("mm"), 16));

                    onedata[i * 16 + 14] = (Convert.ToByte((Convert.ToDateTime(DicTimes[i * 8 + 8])).ToString("HH"), 16));
                    onedata[i * 16 + 15] = (Convert.ToByte((Convert.ToDateTime(DicTimes[i * 8 + 8])).ToString("mm"), 16));
                }

                for (int i = 0; i < 112; i++)
                {
                    data[10 + i] = onedata[i];
                }

                // Only the first 122 body bytes are sent; the checksum over all 123 is the same
                // because data[122] is 0.
                byte[] messagi = new byte[124];
                for (int i = 0; i < 122; i++)
                {
                    messagi[i] = data[i];
                }
                messagi[122] = Asyncparityz(data);
                messagi[123] = 3;
                string str = Send.SendData(messagi, 100);
                if (str.Substring(str.Length - 6, 2) == "30")
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch
            {
                return false;
            }

        }
        #endregion

        #region//发CMD指令开门
        /// <summary>
        /// 发CMD指令开门
        /// </summary>
        /// <param name="jihao">机号</param>
        /// <param name="doornumber">门的编号</param>
        /// <returns></returns>
        public bool PcoCmdOpen(int jihao, int doornumber)
        {
            try
            {
                byte[] messagi = new byte[10];
                messagi[0] = BytesHeader.SerHeadBytes[0];
                messagi[1] = BytesHeader.SerHeadBytes[1];
                messagi[2] = BytesHeader.SerHeadBytes[2];
                messagi[3] = 0;
                messagi[4] = Convert.ToByte(jihao.ToString());
                messagi[5] = 0;
                messagi[6] = 3;
                messagi[7] = 64;
                messagi[8] = 5;
                // Unlike the normally-open and normally-closed commands, the door number is sent
                // without adding 1.
                messagi[9] = Convert.ToByte(doornumber.ToString());

                byte[] getmessagi = new byte[12];
                for (int i = 0; i < 10; i++)
                {
                    getmessagi[i] = messagi[i];
                }
                getmessagi[10] = Asyncparityz(messagi);
                getmessagi[11] = 3;
                string str = Send.SendData(getmessagi, 100);
                if (str.Substring(str.Length - 6, 2) == "30")
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch
            {
                return false;
            }

        }
        #endregion


        #region//门常开方式设置
        /// <summary>
        /// 门常开方式设置
        /// </summary>
        /// <returns></returns>
        public bool PcoOpenModeSet(int jihao, string[] strin)
        {
            try
            {
                byte[] data = new byte[29];
                data[0] = BytesHeader.SerHeadBytes[0];
                data[1] = BytesHeader.SerHeadBytes[1];
                data[2] = BytesHeader.SerHeadBytes[2];
                data[3] = 0;
                data[4] = Convert.ToByte(jihao.ToString());
                data[5] = 0;
                data[6] = 22;
                data[7] = 64;
                data[8] = 6;
                // strin needs at least four entries; each gives five bytes, filling indexes 9 to
                // 28.
                byte[] bytes = GetJilianStrbyt(strin[0]);
                data[9] = bytes[0];
                data[10] = bytes[1];
                data[11] = bytes[2];
                data[12] = bytes[3];
                data[13] = bytes[4];
                bytes = GetJilianStrbyt(strin[1]);
                data[14] = bytes[0];
                data[15] = bytes[1];
                data[16] = bytes[2];
                data[17] = bytes[3];
                data[18] = bytes[4];
                bytes = GetJilianStrbyt(strin[2]);
                data[19] = bytes[0];
                data[20] = bytes[1];
                data[21] = bytes[2];
                data[22] = bytes[3];
                data[23] = bytes[4];
                bytes = GetJilianStrbyt(strin[3]);
                data[24] = bytes[0];
                data[25] = bytes[1];
                data[26] = bytes[2];
                data[27] = bytes[3];
                data[28] = bytes[4];


                byte[] rebyte = new byte[31];
                for (int i = 0; i < 29; i++)
                {
                    rebyte[i] = data[i];
                }
                rebyte[29] = Asyncparityz(data);
                rebyte[30] = 3;
                string str = Send.SendData(rebyte, 100);
                if (str.Substring(str.Length - 6, 2) == "30")
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch
            {

                return false;
            }

        }
        /// <summary>
        /// 将键联参数转为字符数组
        /// </summary>
        private byte[] GetJilianStrbyt(string str)
        {
            // Splits on single spaces and reads each token as hex, so "01 02  04" gives tokens 01,
            // 02, empty, 04 and bytes 01 02 00 04 00.
            string[] strarr = str.Split(new char[] { ' ' });
            byte[] bytarr = new byte[5];
            for (int i = 0; i < strarr.Length; i++)
            {
                // An empty token from doubled or edge spaces becomes 0; fewer than five tokens
                // leave the rest at 0, and more than five throw.
                if (strarr[i] == "")
                {
                    strarr[i] = "00";
                }
                bytarr[i] = Convert.ToByte(strarr[i].ToString(), 16);
            }
            return bytarr;
        }
        #endregion

        #region//特权方式设置

        /// <summary>
        /// 特权方式设置
        /// </summary>
        /// <returns></returns>
        public bool TeQuanModeSet(int jihao, string[] strin)
        {
            try
            {
                byte[] data = new byte[13];
                data[0] = BytesHeader.SerHeadBytes[0];
                data[1] = BytesHeader.SerHeadBytes[1];
                data[2] = BytesHeader.SerHeadBytes[2];
                data[3] = 0;
                data[4] = Convert.ToByte(jihao.ToString());
                data[5] = 0;
                data[6] = 6;
                data[7] = 80;
                data[8] = 7;
                // strin needs at least four entries, one hex byte each for indexes 9 to 12.
                data[9] = GetByteTeQuan(strin[0]);
                data[10] = GetByteTeQuan(strin[1]);
                data[11] = GetByteTeQuan(strin[2]);
                data[12] = GetByteTeQuan(strin[3]);
                byte[] rebyte = new byte[15];
                for (int i = 0; i < 13; i++)
                {
                    rebyte[i] = data[i];
                }
                rebyte[13] = Asyncparityz(data);
                rebyte[14] = 3;
                string da = Send.SendData(rebyte, 100);
                if (da.Substring(da.Length - 6, 2) == "30")
                {
                    return true;
                }
                else
                {
                    return false;
                }

            }
            catch
            {

                return false;
            }

        }
        private byte GetByteTeQuan(string str)
        {
            // An empty string gives 0; any other text must be a hex number from 0 to FF or the
            // conversion throws.
            if (str == "")
            {
                str = "00";
            }
            byte value = Convert.ToByte(str, 16);
            return value;
        }
        #endregion
        #region//设置强制关门参数
        /// <summary>
        /// 设置强制关门参数
        /// </summary>
        /// <returns></returns>
        public bool PcoCmdCloeDoor(int jihao, byte[] DoorBytes)
        {

            try
            {
                byte[] data = new byte[13];
                data[0] = BytesHeader.SerHeadBytes[0];
                data[1] = BytesHeader.SerHeadBytes[1];
                data[2] = BytesHeader.SerHeadBytes[2];
                data[3] = 0;
                data[4] = Convert.ToByte(jihao.ToString());
                data[5] = 0;
                data[6] = 6;
                data[7] = 64;
                data[8] = 7;
                // DoorBytes needs at least four bytes; only the first four are sent, at indexes 9
                // to 12.
                for (int i = 0; i < 4; i++)
                {
                    data[i + 9] = DoorBytes[i];
                }
                byte[] rebyte = new byte[15];
                for (int i = 0; i < 13; i++)
                {
                    rebyte[i] = data[i];
                }
                rebyte[13] = Asyncparityz(data);
                rebyte[14] = 3;
                string da = Send.SendData(rebyte, 100);
                if (da.Substring(da.Length - 6, 2) == "30")
                {
                    return true;
                }
                else
                {
                    return false;
                }

            }
            catch
            {

                return false;
            }

        }
        #endregion

        #region//数据初始化
        /// <summary>
        /// 作用:数据初始化
        /// </summary>
        /// <returns></returns>
        public bool DatabaseInitialization(int jihao)
        {
            try
            {
                // A payload-free command, so the length byte is 2, like ReadTime and
                // ReadDevcNumber.
                byte[] data0 = new byte[9];

                data0[0] = BytesHeader.SerHeadBytes[0];
                data0[1] = BytesHeader.SerHeadBytes[1];
                data0[2] = BytesHeader.SerHeadBytes[2];
                data0[3] = 0;
                data0[4] = Convert.ToByte(jihao.ToString());
                data0[5] = 0;
                data0[6] = 2;
                data0[7] = 96;
                data0[8] = 4;
                byte[] data4 = new byte[9 + 1 + 1];
                for (int i = 0; i < 9; i++)
                {
                    data4[i] = data0[i];
                }
                data4[9] = Asyncparityz(data0);
                data4[10] = 3;
                string da = Send.SendData(data4, 100);
                if (da.Substring(da.Length - 6, 2) == "30")
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch
            {
                return false;
            }

        }
        #endregion

        #region//离线保护超时设置
        /// <summary>
        /// 作用:离线保护超时设置
        /// </summary>
        /// <returns></returns>
        public bool OutTimeSets(int jihao, string timestr)
        {
            try
            {
                byte[] data0 = new byte[11];

                data0[0] = BytesHeader.SerHeadBytes[0];
                data0[1] = BytesHeader.SerHeadBytes[1];
                data0[2] = BytesHeader.SerHeadBytes[2];
                data0[3] = 0;
                data0[4] = Convert.ToByte(jihao.ToString());
                data0[5] = 0;
                data0[6] = 4;
                data0[7] = 80;
                data0[8] = 10;
                // Left-padding makes "130" into "0130", which gives bytes 1 and 30; the two halves
                // are read as decimal, not hex.
                string id = timestr.PadLeft(4, '0');
                // A string longer than four characters is not cut by PadLeft; only its first four
                // characters are used.
                data0[9] = Convert.ToByte(id.Substring(0, 2).ToString());
                data0[10] = Convert.ToByte(id.Substring(2, 2).ToString());
                byte[] data4 = new byte[11 + 1 + 1];
                for (int i = 0; i < 11; i++)
                {
                    data4[i] = data0[i];
                }
                data4[11] = Asyncparityz(data0);
                data4[12] = 3;
                string da = Send.SendData(data4, 100);
                if (da.Substring(da.Length - 6, 2) == "30")
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch
            {
                return false;
            }

        }
        #endregion


        #region//添加用户

        /// <summary>
        /// Each character is written as its code in lowercase hex, padded to 4 digits. For example
        /// "张" becomes "5f20", and a code below 0x1000 such as "A" becomes "0041".
        /// </summary>
        private static string ToUnicode(string stringText)
        {
            // An empty or null input returns an empty string, which the caller then writes as no
            // bytes.
            string uName = "";
            if (!String.IsNullOrEmpty(stringText))
            {
                for (int i = 0; i < stringText.Length; i++)
                {
                    uName += ((int)stringText[i]).ToString("x4");
                }
            }

            return uName;
        }
        /// <summary>
        /// 作用：用户添加
        ///   Byte[7] = 1Ch            '命令
        /// 卡号
        /// 卡类别
        /// 进门次数
        /// 有效开始日期
        ///   数据(7) = nF1            '年-2000  F1=2021
        ///   数据(8) = nDate          '月
        ///   数据(9) = nTime          '日
        /// 进门时间
        ///    数据(10) = 255
        ///   holiday 直接加密方式 25
        ///   节假日时段权限
        ///   卡密码
        /// 3
        /// 用户名字
        /// 5 卡标识
        /// </summary>
        /// <param name="CaseCade">下发级联逻辑卡片类型</param>
        /// <returns></returns>
        public bool AddUser(int jiqihao, string id, string kalei, int cishu, DateTime dt, string timt, string HolidysjzQx, string psword, string name, string mbiaoshi, string holiday, string CaseCade)
        {
            try
            {
                byte[] data1 = new byte[35];
                data1[0] = BytesHeader.SerHeadBytes[0];
                data1[1] = BytesHeader.SerHeadBytes[1];
                data1[2] = BytesHeader.SerHeadBytes[2];
                data1[3] = 0;
                data1[4] = Convert.ToByte(jiqihao.ToString());
                data1[5] = 0;
                data1[6] = 28;
                data1[7] = 32;
                data1[8] = 1;
                // The card id is read as hex pairs into indexes 9 to 13, so 10 hex characters fill
                // all five slots; a longer id overruns into index 14 and beyond.
                for (int i = 0; i < id.Length / 2; i++)
                {
                    data1[9 + i] = GetByte(id)[i];
                }
                // kalei, cishu and timt are parsed as decimal, while holiday, HolidysjzQx and
                // mbiaoshi are parsed as hex.
                data1[14] = Convert.ToByte(kalei.ToString());
                data1[15] = Convert.ToByte(cishu.ToString());
                // Year, month and day text is read as hex, giving BCD bytes: month 12 becomes
                // 0x12.
                data1[16] = Convert.ToByte((dt).ToString("yy"), 16);
                data1[17] = Convert.ToByte((dt).ToString("MM"), 16);
                data1[18] = Convert.ToByte((dt).ToString("dd"), 16); ;
                data1[19] = Convert.ToByte(timt.ToString());
                data1[20] = Convert.ToByte(holiday.ToString(), 16);
                // An empty value sends 255 instead of a parsed number.
                if (HolidysjzQx == "")
                {
                    data1[21] = 255;
                }
                else
                {
                    data1[21] = Convert.ToByte(HolidysjzQx.ToString(), 16);//一卡通次数
                }
                // The password must hold at least six hex characters; the first three bytes are
                // used and anything shorter throws, making the method return false.
                data1[22] = GetByte(psword.ToString())[0];
                data1[23] = GetByte(psword.ToString())[1];
                data1[24] = GetByte(psword.ToString())[2];
                //卡字符
                int newnameLength = name.Length;
                string newname = "";
                // Each character becomes two bytes in indexes 25 to 32. Names over four characters
                // are cut to their first four; null throws and gives false.
                if (newnameLength > 4)
                {
                    newname = name.Substring(0, 4);
                    for (int i = 0; i < ToUnicode(newname).Length / 2; i++)
                    {
                        data1[25 + i] = GetByte(ToUnicode(newname))[i];
                    }
                }
                else if (newnameLength <= 4)
                {
                    for (int i = 0; i < ToUnicode(name).Length / 2; i++)
                    {
                        // Shorter names are right-aligned in the eight bytes: a two-character name
                        // starts at 25 + 2*(4-2) = 29 and fills 29 to 32, leaving 25 to 28 as 0.
                        data1[25 + i + 2 * (4 - newnameLength)] = GetByte(ToUnicode(name))[i];
                    }
                }
                // The last two payload bytes are the hex mbiaoshi value and the decimal CaseCade
                // value.
                data1[33] = Convert.ToByte(mbiaoshi, 16);
                data1[34] = Convert.ToByte(CaseCade);
                byte[] data2 = new byte[35 + 2];
                for (int i = 0; i < 35; i++)
                {
                    data2[i] = data1[i];
                }
                data2[35] = Asyncparityz(data1);
                data2[36] = 3;
                string da = Send.SendData(data2, 100);
                if (da.Substring(da.Length - 6, 2) == "30")
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch
            {
                return false;
            }

        }
        #endregion

        #region//删除用户

        /// <summary>
        /// 作用：删除用户
        /// </summary>
        /// <returns></returns>
        public bool DeleteUser(string id, int jihao)
        {
            try
            {
                byte[] data8 = new byte[9 + 5];
                data8[0] = BytesHeader.SerHeadBytes[0];
                data8[1] = BytesHeader.SerHeadBytes[1];
                data8[2] = BytesHeader.SerHeadBytes[2];
                data8[3] = 0;
                data8[4] = Convert.ToByte(jihao.ToString());
                data8[5] = 0;
                data8[6] = 7;
                data8[7] = 32;
                data8[8] = 2;
                for (int i = 0; i < id.Length / 2; i++)
                {
                    data8[9 + i] = GetByte(id)[i];
                }
                byte[] newdata8 = new byte[9 + 5 + 2];
                // Writing the checksum before copying the body is harmless here because the copy
                // fills only indexes 0 to 13.
                newdata8[14] = Asyncparityz(data8);
                for (int i = 0; i < 9 + 5; i++)
                {
                    newdata8[i] = data8[i];
                }
                newdata8[9 + 5 + 1] = 3;
                string da = Send.SendData(newdata8, 100);
                if (da.Substring(da.Length - 6, 2) == "30")
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch
            {
                return false;
            }

        }
        #endregion

        #region//查询用户
        /// <summary>
        /// 查询用户
        /// </summary>
        /// <returns></returns>
        public string SelectUser(int jihao, string id)
        {
            try
            {
                byte[] data8 = new byte[9 + 5];
                data8[0] = BytesHeader.SerHeadBytes[0];
                data8[1] = BytesHeader.SerHeadBytes[1];
                data8[2] = BytesHeader.SerHeadBytes[2];
                data8[3] = 0;
                data8[4] = Convert.ToByte(jihao.ToString());
                data8[5] = 0;
                data8[6] = 7;
                data8[7] = 32;
                data8[8] = 3;
                for (int i = 0; i < id.Length / 2; i++)
                {
                    data8[9 + i] = GetByte(id)[i];
                }
                byte[] newdata8 = new byte[9 + 5 + 2];
                for (int i = 0; i < 9 + 5; i++)
                {
                    newdata8[i] = data8[i];
                }
                newdata8[14] = Asyncparityz(data8);
                newdata8[9 + 5 + 1] = 3;
                // The same layout as DeleteUser; only operation byte 8 differs, 3 instead of 2.
                string da = Send.SendData(newdata8, 100);
                if (da.Length > 2)
                {

                    // The raw reply string is returned for the caller to parse; no status check is
                    // made.
                    return da;
                }
                else
                {
                    return "false";
                }
            }
            catch
            {
                return "false";
            }

        }
        #endregion

        #region//查看刷卡信息
        /// <summary>
        /// 查看刷卡信息
        /// </summary>
        public string SelectUserInfo(int jihao)
        {
            try
            {
                byte[] data8 = new byte[9];
                data8[0] = BytesHeader.SerHeadBytes[0];
                data8[1] = BytesHeader.SerHeadBytes[1];
                data8[2] = BytesHeader.SerHeadBytes[2];
                data8[3] = 0;
                data8[4] = Convert.ToByte(jihao.ToString());
                data8[5] = 0;
                data8[6] = 2;
                data8[7] = 48;
                data8[8] = 1;
                byte[] newdata8 = new byte[9 + 2];
                for (int i = 0; i < 9; i++)
                {
                    newdata8[i] = data8[i];
                }
                newdata8[9] = Asyncparityz(data8);
                newdata8[10] = 3;
                // The raw reply is returned as long as it is longer than two characters.
                string da = Send.SendData(newdata8, 30);
                if (da.Length > 2)
                {
                    return da;
                }
                else
                {
                    return "false";
                }
            }
            catch
            {
                return "false";
            }

        }
        #endregion

        #region//读取刷卡记录个数
        /// <summary>
        /// 读取刷卡记录个数
        /// </summary>
        public string SelectRecNum(int jihao)
        {
            try
            {
                byte[] data8 = new byte[9];
                data8[0] = BytesHeader.SerHeadBytes[0];
                data8[1] = BytesHeader.SerHeadBytes[1];
                data8[2] = BytesHeader.SerHeadBytes[2];
                data8[3] = 0;
                data8[4] = Convert.ToByte(jihao.ToString());
                data8[5] = 0;
                data8[6] = 2;
                data8[7] = 48;
                data8[8] = 2;
                byte[] newdata8 = new byte[9 + 2];
                for (int i = 0; i < 9; i++)
                {
                    newdata8[i] = data8[i];
                }
                newdata8[9] = Asyncparityz(data8);
                newdata8[10] = 3;
                string da = Send.SendData(newdata8, 20);
                if (da.Length > 2)
                {
                    // The eight characters starting twelve from the end go to DoorSedBll.Hex2Ten
                    // and its result is returned; a reply of 3 to 11 characters throws and gives
                    // "false".
                    return DoorSedBll.Hex2Ten(da.Substring(da.Length - 12, 8));
                }
                else
                {
                    return "false";
                }
            }
            catch
            {
                return "false";
            }

        }
        #endregion

        #region//清刷卡记录
        public bool DeleteUserInfo(int jihao, string recType)
        {
            try
            {
                byte[] data8 = new byte[10];
                data8[0] = BytesHeader.SerHeadBytes[0];
                data8[1] = BytesHeader.SerHeadBytes[1];
                data8[2] = BytesHeader.SerHeadBytes[2];
                data8[3] = 0;
                data8[4] = Convert.ToByte(jihao.ToString());
                data8[5] = 0;
                data8[6] = 3;
                data8[7] = 48;
                data8[8] = 4;
                // recType is parsed as decimal text and must fit in a byte.
                data8[9] = Convert.ToByte(recType);
                byte[] newdata8 = new byte[10 + 2];
                for (int i = 0; i < 10; i++)
                {
                    newdata8[i] = data8[i];
                }
                newdata8[10] = Asyncparityz(data8);
                newdata8[11] = 3;
                string da = Send.SendData(newdata8, 20);
                if (da.Length > 2)
                {
                    if (da.Substring(da.Length - 6, 2) == "30")
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
            catch
            {
                return false;
            }

        }
        #endregion


        #region//基本运用类函数

        /// <summary>
        /// Two bytes: 0 then the device number, which must fit in a byte.
        /// </summary>
        public byte[] GetDvenum(int dvenumber)
        {
            byte[] bt1 = new byte[2];
            bt1[0] = 0;
            bt1[1] = System.Convert.ToByte(dvenumber.ToString());
            return bt1;
        }

        /// <summary>
        /// 将字符串变成一个个值
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public string[] GetString(string str)
        {
            List<String> fingerp = new List<String>();
            // Cuts the string into two-character pieces; an odd final character is dropped, so
            // "ABC" gives just "AB".
            for (int i = 0; i < str.Length / 2; i++)
            {
                fingerp.Add(str.Substring(i * 2, 2));
            }
            // For an empty input the join gives an empty string and the split returns one empty
            // element rather than an empty array, which GetByte then tries to parse as hex.
            return (string.Join(",", fingerp)).Split(new char[] { ',' });
        }
        /// <summary>
        /// 将字符串变成byte数组
        /// </summary>
        /// <returns></returns>
        public byte[] GetByte(string str)
        {
            string[] sa = GetString(str);
            Byte[] Bytesva = new Byte[sa.Length];
            for (int i = 0; i < sa.Length; i++)
            {
                // Each pair is read as hex, so "1F" becomes 31.
                Bytesva[i] = System.Convert.ToByte(sa[i].ToString(), 16);
            }
            return Bytesva;

        }

        /// <summary>
        /// 异或校验
        /// </summary>
        public byte Asyncparityz(byte[] data)
        {
            // XORs every byte from index 1 to the end, leaving out index 0: for bytes {x, 0x01,
            // 0x02, 0x04} the result is 0x07.
            byte code = 0;
            code = (byte)(data[1] ^ data[2]);
            for (int i = 3; i < data.Length; i++)
            {
                code = (byte)(code ^ data[i]);
            }
            // The conversion through a hex string and back returns the same value as code.
            string a = System.Convert.ToString(code, 16);
            if (a.Length < 2)
            {
                a = "0" + a;
            }
            return System.Convert.ToByte(a.ToUpper(), 16);
        }

        /// <summary>
        /// 异或校验
        /// </summary>
        public byte Asyncparity(byte[] data)
        {
            byte code = 0;
            code = (byte)(data[1] ^ data[2]);
            // Same checksum as Asyncparityz but with a fixed end at index 137, so data must hold
            // at least 138 bytes; later bytes are ignored.
            for (int i = 3; i < 138; i++)
            {
                code = (byte)(code ^ data[i]);
            }
            string a = System.Convert.ToString(code, 16);
            if (a.Length < 2)
            {
                a = "0" + a;
            }
            return System.Convert.ToByte(a.ToUpper(), 16);
        }

        #endregion
    }



}
