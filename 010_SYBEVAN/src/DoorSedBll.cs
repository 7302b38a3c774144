/*
 * Builds byte frames for a controller protocol, sends them with UDPSend.MJSend to the IP and two
 * ports held by the instance, and reduces the reply text to a bool or a string. Most command
 * methods lay out a frame the same way: the three BytesHeader.HeadBytes, 0x00, the device number,
 * 0x00, a length byte, two command bytes and a payload, then an XOR checksum from Asyncparityz or
 * Asyncparity and a 0x03 trailer. Setters report success only when the two reply characters
 * starting six from the end read "30", most readers cut fixed substrings from the reply, and
 * nearly all methods catch exceptions and return false or "false". Several setters also hand the
 * built frame back through a ref array. The helpers near the end turn hex, binary, BCD-style and
 * UTF-16 text into bytes and compute the checksums; no call order is required, since the only
 * shared state is the three endpoint fields.
 */
using System;
using System.Collections.Generic;
using System.Net.Sockets;
using System.Net;
using System.Windows.Forms;
using Model;
using System.Net.NetworkInformation;


namespace SYBEVAN
{
    /// <summary>
    /// Each command method builds its own local arrays and makes one call to UDPSend.MJSend, so
    /// methods do not depend on each other's results and can be called in any order.
    /// </summary>
    public class DoorSedBll
    {

        /// <summary>
        /// Each instance keeps its own endpoint, so instances built for different controllers do
        /// not change each other's target.
        /// </summary>
        public string sIPAddress = "192.168.1.190";  //远程IP 
        /// <summary>
        /// sIPAddress and both port fields are read on every MJSend call, so assigning them between
        /// calls retargets later requests made through the same instance.
        /// </summary>
        public int iLocalPort = 10010;//本地端口 
        public int iRemotePort = 10011;//服务端口

        /// <summary>
        /// Sets this instance's IP and both ports.
        /// </summary>
        public DoorSedBll(string ip,int lport,int sport)
        {
            sIPAddress = ip;
            iLocalPort = lport;
            iRemotePort = sport;
        }

        /// <summary>
        /// Sets only this instance's IP. The ports keep their default values.
        /// </summary>
        public DoorSedBll(string ip)
        {
            sIPAddress = ip;
        }
        /// <summary>
        /// Keeps the field defaults for the IP and both ports.
        /// </summary>
        public DoorSedBll()
        {

        }

        /// <summary>
        /// Sends command bytes 0x50, 0x0B with four payload bytes taken from the first four entries
        /// of Number in order. A list with fewer than four entries throws inside the try and the
        /// method returns false; entries past the fourth are ignored. Each entry must be 0 to 255,
        /// or Convert.ToByte overflows and the result is false.
        /// </summary>
        public bool Set485JieDianNum(int jihao, List<int> Number)
        {
            try
            {
                // Byte 6 holds the count of bytes from index 7 to the end of the unframed array:
                // here indices 7 to 12 give 6. The 0x01 at index 9 is always overwritten by the
                // loop below. Converting jihao through its decimal text turns device 5 into byte
                // 5; values above 255 overflow and end in false.
                byte[] a = new byte[13] { BytesHeader.HeadBytes[0], BytesHeader.HeadBytes[1], BytesHeader.HeadBytes[2], 0x00, Convert.ToByte(jihao.ToString()), 0x00, 0x06, 0x50, 0x0B, 0x01, 0x00, 0x00, 0x00 };
                for (int i = 0; i < 4; i++)
                {
                    a[9 + i] = Convert.ToByte(Number[i]);
                }
                // The sent frame is the 13 bytes of a, then the XOR checksum, then the 0x03
                // trailer, 15 bytes in all.
                byte[] byt = new byte[15];
                for (int i = 0; i < 13; i++)
                {
                    byt[i] = a[i];
                }
                // Asyncparityz folds XOR over every byte of a except a[0], so the checksum is
                // taken over the unframed array, not over byt.
                byt[13] = Asyncparityz(a);
                byt[14] = 0x03;
                // MJSend gets the finished frame plus this instance's IP and both ports; the text
                // it returns is all this method inspects.
                string str = UDPSend.MJSend(byt, sIPAddress, iLocalPort, iRemotePort);
                // Only a reply longer than six characters is inspected; the two characters
                // starting six from its end must read "30" for success, and any other text,
                // including a short reply, gives false.
                if (str.Length > 6)
                {
                    if (str.Substring(str.Length - 6, 2) == "30")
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
                return false; ;
            }
        }

        /// <summary>
        /// Sends 36 payload bytes, one per entry of leibie in order, after command bytes 0x50,
        /// 0x0D; the length byte 0x26 is 38, the count of indices 7 to 44. A list shorter than 36
        /// entries or an entry above 255 throws inside the try and yields false.
        /// </summary>
        public bool SetDoorLeibie(int jihao, List<int> leibie)
        {
            try
            {
                byte[] a = new byte[45];
                // CopyTo fills indices 0 to 8 of the 45-byte array, leaving 9 to 44 for the loop.
                new byte[] { BytesHeader.HeadBytes[0], BytesHeader.HeadBytes[1], BytesHeader.HeadBytes[2], 0x00, Convert.ToByte(jihao.ToString()), 0x00, 0x26, 0x50, 0x0D }.CopyTo(a, 0);
                for (int i = 0; i < 36; i++)
                {
                    a[9 + i] = Convert.ToByte(leibie[i]);
                }
                byte[] byt = new byte[47];
                for (int i = 0; i < 45; i++)
                {
                    byt[i] = a[i];
                }
                byt[45] = Asyncparityz(a);
                byt[46] = 0x03;
                string str = UDPSend.MJSend(byt, sIPAddress, iLocalPort, iRemotePort);
                if (str.Length > 6)
                {
                    if (str.Substring(str.Length - 6, 2) == "30")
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
                return false; ;
            }
        }

        /// <summary>
        /// Writes the same value into all 36 payload slots after command bytes 0x10, 0x01; for
        /// example times = 5 gives 36 bytes of 0x05. The 47-byte frame is stored in bts right after
        /// sending, before the reply is checked, so bts holds it whether the method returns true or
        /// false, but not when building the frame throws.
        /// </summary>
        public bool OpenDoorTimedelaySet(int jihao, int times, ref byte[] bts)
        {
            try
            {
                byte[] a = new byte[45];
                new byte[] { BytesHeader.HeadBytes[0], BytesHeader.HeadBytes[1], BytesHeader.HeadBytes[2], 0x00, Convert.ToByte(jihao.ToString()), 0x00, 0x26, 0x10, 0x01 }.CopyTo(a, 0);
                for (int i = 0; i < 36; i++)
                {
                    // times is converted through its decimal text, so values above 255 or below
                    // zero throw and the method returns false.
                    a[9 + i] = Convert.ToByte(times.ToString());
                }
                byte[] byt = new byte[47];
                for (int i = 0; i < 45; i++)
                {
                    byt[i] = a[i];
                }
                byt[45] = Asyncparityz(a);
                byt[46] = 0x03;
                string str = UDPSend.MJSend(byt, sIPAddress, iLocalPort, iRemotePort);
                // bts is only assigned after MJSend returns, so an exception thrown by the send
                // leaves the caller's array as it was.
                bts = byt;
                if (str.Length > 6)
                {
                    if (str.Substring(str.Length - 6, 2) == "30")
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
                return false; ;
            }
        }

        /// <summary>
        /// Encodes dt as seven BCD-style bytes: two-digit year, month, day, hour, minute, second,
        /// then weekday, with Sunday sent as 7 rather than the 0 that DayOfWeek uses.
        /// </summary>
        public bool LoadTime(int devinumber, DateTime dt)
        {
            try
            {
                // The twelve digits from "yyMMddHHmmss" are later split in pairs and each pair is
                // read as hex, so 45 minutes becomes the byte 0x45.
                string time = dt.ToString("yyMMddHHmmss");
                int k = Convert.ToInt32(dt.DayOfWeek);
                string xq = "";
                // DayOfWeek numbers Sunday 0 through Saturday 6; only Sunday is remapped, giving 1
                // to 7. The leading "0" pads the weekday to two digits, for 14 digits and 7 bytes
                // in total.
                if (k == 0)
                {
                    xq = time + "0" + 7.ToString();
                }
                else
                {
                    xq = time + "0" + k.ToString();
                }

                // GetByte splits the 14 digits into 7 pairs and parses each as hex, so bt always
                // has 7 bytes here.
                byte[] bt = GetByte(xq);

                // With 7 bytes in bt, a is 16 bytes and byt is 18; a[6] becomes 9, the count of
                // indices 7 to 15.
                byte[] a = new byte[bt.Length + 9];
                byte[] byt = new byte[bt.Length + 11];
                a[0] = BytesHeader.HeadBytes[0];
                a[1] = BytesHeader.HeadBytes[1];
                a[2] = BytesHeader.HeadBytes[2];
                a[3] = 0x00;
                a[4] = Convert.ToByte(devinumber);
                a[5] = 0x00;
                a[6] = Convert.ToByte(bt.Length + 2);
                a[7] = 0x10;
                a[8] = 0x02;

                for (int i = 9; i < bt.Length + 9; i++)
                {
                    a[i] = bt[i - 9];
                }

                for (int i = 0; i < bt.Length + 9; i++)
                {
                    byt[i] = a[i];
                }
                // Checksum and trailer go right after the copied bytes, at 16 and 17 for the
                // 7-byte time.
                byt[9 + bt.Length] = Asyncparityz(a);
                byt[10 + bt.Length] = 0x03;

                string str = UDPSend.MJSend(byt, sIPAddress, iLocalPort, iRemotePort);
                // This check only requires more than two characters; a reply of three to five
                // characters makes Substring throw, and the catch turns that into false.
                if (str.Length > 2)
                {
                    if (str.Substring(str.Length - 6, 2) == "30")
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

        /// <summary>
        /// Sends the no-payload command 0x10, 0x03 and returns the 14 characters of the reply
        /// starting at index 18 as they are, or "false" when the reply has at most two characters
        /// or is too short for the substrings taken below.
        /// </summary>
        public string ReadTime(int devnumber)
        {
            try
            {
                byte[] a = new byte[9] { BytesHeader.HeadBytes[0], BytesHeader.HeadBytes[1], BytesHeader.HeadBytes[2], 0x00, Convert.ToByte(devnumber.ToString()), 0x00, 0x02, 0x10, 0x03 };

                byte[] byt = new byte[11];
                for (int i = 0; i < 9; i++)
                {
                    byt[i] = a[i];
                }
                byt[9] = Asyncparityz(a);
                byt[10] = 0x03;

                // The request frame is 11 bytes: 9 unframed bytes, checksum at 9 and trailer at
                // 10.
                string str = UDPSend.MJSend(byt, sIPAddress, iLocalPort, iRemotePort);
                string time = "";
                if (str.Length > 2)
                {
                    string week = "";
                    switch (str.Substring(31, 1))
                    {
                        case "1":
                            week = "星期一";
                            break;
                        case "2":
                            week = "星期二";
                            break;
                        case "3":
                            week = "星期三";
                            break;
                        case "4":
                            week = "星期四";
                            break;
                        case "5":
                            week = "星期五";
                            break;
                        case "6":
                            week = "星期六";
                            break;
                        case "7":
                            week = "星期天";
                            break;
                    }


                    //时间格式化
                    time = "20" + str.Substring(18, 2) + "年" + str.Substring(20, 2) + "月" + str.Substring(22, 2) + "日" +
                        str.Substring(24, 2) + "时" + str.Substring(26, 2) + "分" + str.Substring(28, 2) + "秒  " + week;
                    //返回原始时间数据
                    time = str.Substring(18, 14);

                }
                // time stays empty only when the reply had two characters or fewer, so that case
                // and any exception both return the text "false" rather than null.
                if (time != "")
                {
                    return time;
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

        #region 节假日添加

        /// <summary>
        /// Parses two date strings, measures the whole days between them regardless of which is
        /// later, and writes one month/day pair per day counted forward from t1, starting at byte
        /// 10; byte 9 is fixed at 0x01. Strings that Convert.ToDateTime cannot parse throw and
        /// return false.
        /// </summary>
        public bool HolidaySet(string t1, string t2, int jihao)
        {
            try
            {
                DateTime d1 = Convert.ToDateTime(t1);
                DateTime d2 = Convert.ToDateTime(t2);
                // Wrapping Ticks in TimeSpan lets Subtract and Duration give the absolute gap;
                // Days then truncates, so a gap of two days and some hours counts as 2.
                TimeSpan end = new TimeSpan(d1.Ticks);
                TimeSpan begin = new TimeSpan(d2.Ticks);

                //根据两个定义好的时间变量来求出两个时间之间的时间
                TimeSpan ss = end.Subtract(begin).Duration();
                // The holiday payload holds 64 month/day pairs, so a span longer than 63 days is
                // refused before sending.
                if (ss.Days > 63)
                {
                    return false;
                }
                else
                {
                    // a is 138 bytes: 10 header bytes plus 128 bytes for 64 pairs; the length byte
                    // 0x83 (131) counts indices 7 to 137. Pairs that are not written stay 0x00.
                    byte[] xulie = new byte[140];
                    byte[] a = new byte[138];
                    new byte[] { BytesHeader.HeadBytes[0], 
                    BytesHeader.HeadBytes[1], BytesHeader.HeadBytes[2], 0x00, Convert.ToByte(jihao.ToString()), 0x00, 0x83, 0x10, 0x04,0x01}.CopyTo(a, 0);
                    int m = 64 - ss.Days;
                    if (m >= 0)
                    {
                        // Days 0 to ss.Days inclusive are written, so a gap of 2 fills three pairs
                        // at bytes 10 to 15; the largest accepted gap, 63, fills 64 pairs ending
                        // at bytes 136 and 137, the last two of the 138.
                        for (int i = 0; i <= ss.Days; i++)
                        {
                            // Month and day are written as BCD ("12" gives 0x12), as in the
                            // DateTime[] overload.
                            a[9 + 2 * i + 1] = Convert.ToByte(d1.AddDays(i).ToString("MM"), 16);
                            a[9 + 2 * i + 2] = Convert.ToByte(d1.AddDays(i).ToString("dd"), 16);
                        }
                    }
                    for (int i = 0; i < 138; i++)
                    {
                        xulie[i] = a[i];
                    }
                    // Asyncparity folds XOR over a[1] through a[137], the same result Asyncparityz
                    // gives for a 138-byte array.
                    xulie[138] = Asyncparity(a);
                    xulie[139] = 0x03;
                    string str = UDPSend.MJSend(xulie, sIPAddress, iLocalPort, iRemotePort);
                    // There is no length test before Substring here, so a reply shorter than six
                    // characters throws and the catch returns false.
                    if (str.Substring(str.Length - 6, 2) == "30")
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Sends the same 138-byte holiday command with byte 9 taken from leibie and all 64
        /// month/day pairs left at zero.
        /// </summary>
        public bool HolidaySet(int jihao, int leibie)
        {
            try
            {
                byte[] xulie = new byte[140];
                byte[] a = new byte[138];
                new byte[] { BytesHeader.HeadBytes[0], 
                    BytesHeader.HeadBytes[1], BytesHeader.HeadBytes[2], 0x00, Convert.ToByte(jihao.ToString()), 0x00, 0x83, 0x10, 0x04,
                    Convert.ToByte(leibie.ToString())
                }.CopyTo(a, 0);



                for (int i = 0; i < 138; i++)
                {
                    xulie[i] = a[i];
                }
                xulie[138] = Asyncparity(a);
                // 3 is the same 0x03 trailer the other frames end with.
                xulie[139] = 3;
                string str = UDPSend.MJSend(xulie, sIPAddress, iLocalPort, iRemotePort);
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
        /// Writes one BCD month/day pair per entry of dt in array order, up to 64 entries; a 65th
        /// entry would index byte 138, throw, and return false. Byte 9 comes from leibie, and the
        /// 140-byte frame is returned through byts after the send, on success or failure.
        /// </summary>
        public bool HolidaySet(DateTime[] dt, int jihao, int leibie, ref byte[] byts)
        {
            try
            {
                byte[] xulie = new byte[140];
                byte[] a = new byte[138];
                new byte[] { BytesHeader.HeadBytes[0], 
                    BytesHeader.HeadBytes[1], BytesHeader.HeadBytes[2], 0x00, Convert.ToByte(jihao.ToString()), 0x00, 0x83, 0x10, 0x04,Convert.ToByte(leibie.ToString())
                }.CopyTo(a, 0);


                // Entry i lands at bytes 10 + 2i and 11 + 2i, so entry 0 uses 10 and 11 and entry
                // 63 uses 136 and 137.
                for (int i = 0; i < dt.Length; i++)
                {
                    a[9 + 2 * i + 1] = Convert.ToByte(dt[i].ToString("MM"), 16);
                    a[9 + 2 * i + 2] = Convert.ToByte(dt[i].ToString("dd"), 16);

                }


                for (int i = 0; i < 138; i++)
                {
                    xulie[i] = a[i];
                }
                xulie[138] = Asyncparity(a);
                xulie[139] = 3;
                string str = UDPSend.MJSend(xulie, sIPAddress, iLocalPort, iRemotePort);
                byts=xulie;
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

        #region 时间组

        /// <summary>
        /// Sends one time group: byte 9 is TimeteamNum and the hex text str is decoded two digits
        /// per byte from byte 10 on. At most 245 bytes (490 hex digits) fit; longer text throws and
        /// returns false. The rest of the 255-byte array stays zero, and zeros do not change the
        /// XOR checksum.
        /// </summary>
        public bool LoadTimeTeamSet(int devcnumber, int TimeteamNum, string str, ref byte[] byts)
        {
            try
            {
                byte[] xulie = new byte[257];
                byte[] a = new byte[255];
                new byte[] { BytesHeader.HeadBytes[0], 
                    BytesHeader.HeadBytes[1], BytesHeader.HeadBytes[2], 0x00, Convert.ToByte(devcnumber.ToString()), 0x00, 0xf8, 
                    0x10, 0x18,Convert.ToByte(TimeteamNum.ToString()) }.CopyTo(a, 0);

                // GetByte(str) is rebuilt on each pass; an odd final hex digit is dropped because
                // the loop runs str.Length / 2 times.
                for (int i = 0; i < str.Length / 2; i++)
                {
                    a[10 + i] = GetByte(str)[i];
                }
                // The checksum is computed from a, so taking it before a is copied into xulie
                // still gives the same frame.
                xulie[255] = Asyncparityz(a);
                xulie[256] = 3;
                for (int i = 0; i < 255; i++)
                {
                    xulie[i] = a[i];
                }


                string str2 = UDPSend.MJSend(xulie, sIPAddress, iLocalPort, iRemotePort);
                byts = xulie;
                if (str2.Substring(str2.Length - 6, 2) == "30")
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
        /// Here the hex text str starts at byte 8, right after the single command byte 0x10, so str
        /// supplies what other methods place at byte 8. The length byte is str.Length / 2 + 1,
        /// counting byte 7 plus the decoded bytes; "0301" gives 2 bytes and a length of 3. The
        /// frame is always 52 bytes, with the unused tail of a left at zero.
        /// </summary>
        public bool UpLoadtimeTeam(int devcnumber, string str)
        {
            try
            {
                byte[] xulie = new byte[52];
                byte[] a = new byte[50];
                new byte[] { BytesHeader.HeadBytes[0], 
                    BytesHeader.HeadBytes[1], BytesHeader.HeadBytes[2], 0x00, Convert.ToByte(devcnumber.ToString()), 0x00, 
                    Convert.ToByte((str.Length / 2 + 1).ToString()), 
                    0x10 }.CopyTo(a, 0);

                // At most 42 bytes (84 hex digits) fit between index 8 and the end of the 50-byte
                // array; more throws and returns false.
                for (int i = 0; i < str.Length / 2; i++)
                {
                    a[8 + i] = GetByte(str)[i];
                }
                xulie[50] = Asyncparityz(a);
                xulie[51] = 3;
                for (int i = 0; i < 50; i++)
                {
                    xulie[i] = a[i];
                }


                string str2 = UDPSend.MJSend(xulie, sIPAddress, iLocalPort, iRemotePort);
                if (str2.Substring(str2.Length - 6, 2) == "30")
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
        /// Converts efftime into seven bytes with GetErrftoByte and places them at bytes 9 to 15
        /// after command 0x10, 0x06; efftime needs at least 56 binary digits or indexing throws and
        /// the method returns false. Bytes 16 to 50 stay zero; the length byte 0x2C (44) counts
        /// indices 7 to 50.
        /// </summary>
        public bool EffectTimeTeam(int jihao, string efftime)
        {
            try
            {
                byte[] a = new byte[51];
                new byte[] { BytesHeader.HeadBytes[0], 
                    BytesHeader.HeadBytes[1], BytesHeader.HeadBytes[2], 0x00, Convert.ToByte(jihao.ToString()), 0x00, 
                    0x2C,0x10, 0x06,
                    GetErrftoByte(efftime)[0],GetErrftoByte(efftime)[1],GetErrftoByte(efftime)[2],
                    GetErrftoByte(efftime)[3],GetErrftoByte(efftime)[4],GetErrftoByte(efftime)[5],
                    GetErrftoByte(efftime)[6] }.CopyTo(a, 0);

                // Only indices 0 to 49 are copied, but a[50] is always zero, so byt[50] matches
                // it; the checksum over all 51 bytes of a goes to byt[51] and the trailer to
                // byt[52].
                byte[] byt = new byte[53];
                for (int i = 0; i < 50; i++)
                {
                    byt[i] = a[i];
                }

                byt[51] = Asyncparityz(a);
                byt[52] = 0x03;
                string str = UDPSend.MJSend(byt, sIPAddress, iLocalPort, iRemotePort);
                if (str.Length > 2)
                {
                    if (str.Substring(str.Length - 6, 2) == "30")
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

        /// <summary>
        /// Splits str into 8-character groups of binary digits, reverses each group so its first
        /// character becomes bit 0, and parses it as one byte. "10000000" reverses to "00000001"
        /// and gives 0x01; "11000000" gives 0x03. Characters beyond the last full group of eight
        /// are ignored, and characters other than 0 and 1 throw.
        /// </summary>
        public byte[] GetErrftoByte(string str)
        {
            List<string> ls = new List<string>();
            for (int i = 0; i < str.Length / 8; i++)
            {
                ls.Add(str.Substring(i * 8, 8));

            }
            // Joining with commas and splitting again yields the same groups that ls already
            // holds.
            string[] strArray1 = string.Join(",", ls).Split(new char[] { ',' });
            byte[] byts = new byte[str.Length / 8];
            for (int i = 0; i < str.Length / 8; i++)
            {
                // The group is parsed as base 2, printed as eight hex digits and parsed back from
                // hex, which returns the same value, always 0 to 255 for eight digits.
                string oinstr = Convert.ToInt32(reverseString(strArray1[i]), 2).ToString("x8");
                byts[i] = Convert.ToByte(oinstr, 16);
            }
            return byts;
        }

        #endregion

        #region 增删用户

        /// <summary>
        /// Emits UTF-16 code units high byte first, so "A" gives "0041"; null or empty input
        /// returns an empty string.
        /// </summary>
        private static string ToUnicode(string stringText)
        {
            string text = "";
            if (stringText != null && stringText != "")
            {
                for (int i = 0; i < stringText.Length; i++)
                {
                    // Each character is written as lowercase hex padded to four digits, that is
                    // two bytes.
                    text += System.Convert.ToInt32(stringText[i]).ToString("x4");
                }
            }
            return text;
        }
        /// <summary>
        /// 增加用户
        /// </summary>
        /// <param name="id"></param>
        /// <param name="kalei"></param>
        /// <param name="cishu"></param>
        /// <param name="dt"></param>
        /// <param name="HolidysjzQx">节假日时间祖权限</param>
        /// <returns></returns>
        public bool AddUser(int jiqihao, string id, string kalei, int cishu, DateTime dt, string timt, string HolidysjzQx,
            string psword, string name, string mbiaoshi, string holiday, ref byte[] byts)
        {
            // Every field conversion below runs inside the try, so a malformed argument, such as a
            // non-hex id or a password under six hex digits, makes the method return false without
            // sending.
            try
            {
                byte[] a = new byte[38];
                // 0x1F = 31 = 29 payload + 2. The payload layout is: card id (5 bytes), card type,
                // count, BCD expiry yy MM dd, time group, holiday, holiday group, password (3
                // bytes), name (8 bytes), door bitmap (5 bytes).
                new byte[] { BytesHeader.HeadBytes[0], 
                    BytesHeader.HeadBytes[1], BytesHeader.HeadBytes[2], 0x00, Convert.ToByte(jiqihao.ToString()), 0x00, 
                    0x1F,0x20, 0x01}.CopyTo(a, 0);
                // id is hex text decoded two digits per byte into bytes 9 to 13; up to 10 digits
                // fit, and shorter ids leave the remaining bytes zero, so "0012345678" gives 00 12
                // 34 56 78.
                for (int i = 0; i < id.Length / 2; i++)
                {
                    a[9 + i] = GetByte(id)[i];
                }
                // kalei, cishu and timt are read as decimal, so each must be 0 to 255; holiday and
                // a non-empty HolidysjzQx are read as hex, so "10" becomes 0x10.
                a[14] = Convert.ToByte(kalei.ToString());
                a[15] = Convert.ToByte(cishu.ToString());
                // The expiry date uses the same BCD form as the other dates: year digits 30 become
                // 0x30.
                a[16] = Convert.ToByte(dt.ToString("yy"), 16);
                a[17] = Convert.ToByte(dt.ToString("MM"), 16);
                a[18] = Convert.ToByte(dt.ToString("dd"), 16);
                a[19] = Convert.ToByte(timt.ToString());
                a[20] = Convert.ToByte(holiday.ToString(), 16);
                // An empty HolidysjzQx is sent as 0xff instead of being parsed.
                if (HolidysjzQx == "")
                {
                    a[21] = 0xff;
                }
                else
                {
                    a[21] = Convert.ToByte(HolidysjzQx.ToString(), 16);
                }

                // psword must hold at least six hex digits; only the first three decoded bytes are
                // used, and fewer than three makes the index throw.
                a[22] = GetByte(psword.ToString())[0];
                a[23] = GetByte(psword.ToString())[1];
                a[24] = GetByte(psword.ToString())[2];
                //按uicode输入真实姓名
                int len = name.Length;
                string str = "";
                // Names of four or more characters are cut to the first four, whose eight bytes
                // fill 25 to 32.
                if (len >= 4)
                {
                    str = name.Substring(0, 4);
                    for (int i = 0; i < ToUnicode(str).Length / 2; i++)
                    {
                        a[25 + i] = GetByte(ToUnicode(str))[i];
                    }
                }
                else if (len < 4)
                {
                    // Shorter names are right-aligned: a two-character name starts at 25 + 2 * 2 =
                    // 29 and fills 29 to 32, leaving 25 to 28 zero. An empty name writes nothing.
                    for (int i = 0; i < ToUnicode(name).Length / 2; i++)
                    {
                        a[25 + i + 2 * (4 - len)] = GetByte(ToUnicode(name))[i];
                    }
                }

                // GetMenbiaoByte returns exactly five bytes, written to 33 to 37.
                byte[] bytmb = GetMenbiaoByte(mbiaoshi);
                for (int i = 0; i < 5; i++)
                {
                    a[33 + i] = bytmb[i];
                }

                byte[] byt = new byte[40];
                for (int i = 0; i < 38; i++)
                {
                    byt[i] = a[i];
                }
                // Checksum at 38 and trailer at 39 complete the 40-byte frame, which byts receives
                // after the send whatever the reply says.
                byt[38] = Asyncparityz(a);
                byt[39] = 0x03;
                string str2 = UDPSend.MJSend(byt, sIPAddress, iLocalPort, iRemotePort);
                byts = byt;
                // No length test comes before Substring, so a reply under six characters throws
                // and returns false.
                if (str2.Substring(str2.Length - 6, 2) == "30")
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
                return false; ;
            }
        }

        /// <summary>
        /// Turns a binary digit string into five bytes: four "0" digits are inserted after the
        /// first four characters, the result is parsed as binary and written as ten hex digits,
        /// big-endian. "10000001" becomes "100000000001", then 0x801, "0000000801" and bytes 00 00
        /// 00 08 01. Input under four characters makes Substring throw; a value needing more than
        /// 40 bits gives more than ten hex digits and the loop runs past the array and throws.
        /// </summary>
        private byte[] GetMenbiaoByte(string menbiaoshi)
        {
            byte[] nums = new byte[5];

            menbiaoshi = menbiaoshi.Substring(0, 4) + "0000" + menbiaoshi.Substring(4, menbiaoshi.Length - 4);
            string hex = string.Format("{0:x}", Convert.ToInt64(menbiaoshi, 2)).PadLeft(10, '0');
            for (int i = 0; i < hex.Length / 2; i++)
            {
                nums[i] = Convert.ToByte(hex.Substring(2 * i, 2), 16);
            }
            return nums;
        }

        /// <summary>
        /// 删除用户
        /// </summary>
        /// <returns></returns>
        public bool DeleteUser(string id, int jihao, ref byte[] byts)
        {
            try
            {
                // The payload is the id only, hex decoded into bytes 9 to 13; the length byte 0x07
                // counts indices 7 to 13.
                byte[] a = new byte[14];
                new byte[] { BytesHeader.HeadBytes[0], 
                    BytesHeader.HeadBytes[1], BytesHeader.HeadBytes[2], 0x00, Convert.ToByte(jihao.ToString()), 0x00,
                    0x07,0x20,
                    0x02 }.CopyTo(a, 0);

                for (int i = 0; i < id.Length / 2; i++)
                {
                    a[9 + i] = GetByte(id)[i];
                }
                byte[] byt = new byte[16];
              
                // The checksum reads a, not byt, so filling it before the copy loop gives the same
                // result.
                byt[14] = Asyncparityz(a);
                for (int i = 0; i < 14; i++)
                {
                    byt[i] = a[i];
                }
                byt[15] = 3;
                string str = UDPSend.MJSend(byt, sIPAddress, iLocalPort, iRemotePort);
                byts = byt;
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
        /// 查询用户
        /// </summary>
        /// <returns></returns>
        public string SelectUser(int jihao, string id)
        {
            try
            {
                // Builds the same 14-byte layout as DeleteUser with sub-command 0x03 instead of
                // 0x02, and returns the whole reply text unparsed when it has more than two
                // characters.
                byte[] a = new byte[14];
                new byte[] { BytesHeader.HeadBytes[0],
                    BytesHeader.HeadBytes[1], BytesHeader.HeadBytes[2], 0x00,
                    Convert.ToByte(jihao.ToString()), 0x00,
                    0x07,0x20,
                    0x03 }.CopyTo(a, 0);

                for (int i = 0; i < id.Length / 2; i++)
                {
                    a[9 + i] = GetByte(id)[i];
                }

                byte[] byt = new byte[16];

                for (int i = 0; i < 14; i++)
                {
                    byt[i] = a[i];
                }

                byt[14] = Asyncparityz(a);
                byt[15] = 3;
                string str = UDPSend.MJSend(byt, sIPAddress, iLocalPort, iRemotePort);
                if (str.Length > 2)
                {
                    return str;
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

        /// <summary>
        /// 查询用户数量
        /// </summary>
        /// <param name="jihao"></param>
        /// <returns></returns>
        public string SelectUserNum(int jihao)
        {
            try
            {
                // Returns the four characters that start eight from the end of the reply,
                // unconverted; for a 20-character reply these are characters 12 to 15.
                byte[] a = new byte[9] { BytesHeader.HeadBytes[0], BytesHeader.HeadBytes[1], BytesHeader.HeadBytes[2], 
                    0x00, Convert.ToByte(jihao.ToString()), 0x00,
                    0x02,0x20,
                    0x06 };
                byte[] byt = new byte[11];
                for (int i = 0; i < 9; i++)
                {
                    byt[i] = a[i];
                }
                byt[9] = Asyncparityz(a);
                byt[10] = 0x03;
                string str = UDPSend.MJSend(byt, sIPAddress, iLocalPort, iRemotePort);
                if (str.Length > 2)
                {
                    return str.Substring(str.Length - 8, 4);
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

        /// <summary>
        /// 查询刷卡记录
        /// </summary>
        /// <param name="jihao"></param>
        /// <returns></returns>
        public string SelectUserInfo(int jihao)
        {
            try
            {
                // Command 0x30, 0x01 with no payload; like SelectUser it passes the reply back
                // whole and leaves parsing to the caller.
                byte[] a = new byte[9] { BytesHeader.HeadBytes[0], BytesHeader.HeadBytes[1], BytesHeader.HeadBytes[2], 
                    0x00, Convert.ToByte(jihao.ToString()), 0x00,
                    0x02,0x30,
                    0x01 };
                byte[] byt = new byte[11];
                for (int i = 0; i < 9; i++)
                {
                    byt[i] = a[i];
                }
                byt[9] = Asyncparityz(a);
                byt[10] = 0x03;
                string str = UDPSend.MJSend(byt, sIPAddress, iLocalPort, iRemotePort);
                if (str.Length > 2)
                {
                    return str;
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

        /// <summary>
        /// 删除刷卡记录
        /// </summary>
        /// <param name="jihao"></param>
        /// <returns></returns>
        public bool DeleteUserInfo(int jihao, string recType)
        {
            try
            {
                // recType is read as decimal text, so "1" becomes 0x01, and anything above 255 or
                // non-numeric throws and returns false.
                byte[] a = new byte[10] { BytesHeader.HeadBytes[0], BytesHeader.HeadBytes[1], BytesHeader.HeadBytes[2], 
                    0x00, Convert.ToByte(jihao.ToString()), 0x00,
                    0x03,0x30,0x04
                    ,Convert.ToByte(recType)};
                byte[] byt = new byte[12];
                for (int i = 0; i < 10; i++)
                {
                    byt[i] = a[i];
                }
                byt[10] = Asyncparityz(a);
                byt[11] = 0x03;
                string str = UDPSend.MJSend(byt, sIPAddress, iLocalPort, iRemotePort);
                if (str.Length > 2)
                {
                    if (str.Substring(str.Length - 6, 2) == "30")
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

        /// <summary>
        /// 查询刷卡记录数量
        /// </summary>
        /// <param name="jihao"></param>
        /// <returns></returns>
        public string SelectRecNum(int jihao)
        {
            try
            {
                // Cuts the eight characters that start twelve from the end of the reply and
                // converts them from hex to decimal text with Hex2Ten, so "0000001A" becomes "26".
                byte[] a = new byte[9] { BytesHeader.HeadBytes[0], BytesHeader.HeadBytes[1], BytesHeader.HeadBytes[2], 
                    0x00, Convert.ToByte(jihao.ToString()), 0x00,
                    0x02,0x30,0x02 };
                byte[] byt = new byte[11];
                for (int i = 0; i < 9; i++)
                {
                    byt[i] = a[i];
                }
                byt[9] = Asyncparityz(a);
                byt[10] = 0x03;
                string str = UDPSend.MJSend(byt, sIPAddress, iLocalPort, iRemotePort);
                if (str.Length > 2)
                {
                    return Hex2Ten(str.Substring(str.Length - 12, 8));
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

        #region 开门方式设置

        /// <summary>
        /// 开门方式设置
        /// </summary>
        /// <param name="model"></param>
        /// <param name="doornumber">门号</param>
        /// <returns></returns>
        public bool SetOpenModel(int jihao, string model, string doornumber)
        {
            try
            {
                // The first byte is the literal 0x02 here, where other methods use HeadBytes[0];
                // the checksum never covers byte 0, so it is unaffected. doornumber and model are
                // decimal text turned into single bytes.
                byte[] a = new byte[11] { 0x02, BytesHeader.HeadBytes[1], BytesHeader.HeadBytes[2], 0x00, 
                    Convert.ToByte(jihao.ToString()), 0x00, 0x04,0x40, 
                   0x06,Convert.ToByte(doornumber),Convert.ToByte(model)};
                byte[] byt = new byte[13];
                for (int i = 0; i < 11; i++)
                {
                    byt[i] = a[i];
                }
                byt[11] = Asyncparityz(a);
                byt[12] = 0x03;
                string str = UDPSend.MJSend(byt, sIPAddress, iLocalPort, iRemotePort);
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
        /// Decodes openstr as hex into bytes 9 onward; 32 bytes (64 hex digits) fill the 41-byte
        /// array, shorter text leaves zeros, and longer text throws and returns false. The frame is
        /// returned through byts after the send.
        /// </summary>
        public bool SetOpenModelOver(int jihao, string openstr, ref byte[] byts)
        {
            try
            {
                byte[] a = new byte[41];
                new byte[] { BytesHeader.HeadBytes[0], BytesHeader.HeadBytes[1], BytesHeader.HeadBytes[2], 0x00, 
                    Convert.ToByte(jihao.ToString()), 0x00, 0x22,0x40, 0x06 }.CopyTo(a, 0);

                for (int i = 0; i < openstr.Length / 2; i++)
                {
                    a[9 + i] = GetByte(openstr)[i];
                }
                byte[] byt = new byte[43];
                for (int i = 0; i < 41; i++)
                {
                    byt[i] = a[i];
                }
                byt[41] = Asyncparityz(a);
                byt[42] = 0x03;
                string str = UDPSend.MJSend(byt, sIPAddress, iLocalPort, iRemotePort);
                byts = byt;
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

        #region 门常开常闭设置

        /// <summary>
        /// Sends four start/end time ranges for one door and repeats the same 16 bytes for each of
        /// seven days, so every day gets identical ranges. Each time string goes through
        /// Convert.ToDateTime and only its hour and minute are kept, in BCD form: "08:30" gives
        /// 0x08, 0x30.
        /// </summary>
        public bool DoorNormallyOpenSet(int jihao, string doornumber,
            string dtstart1, string dtend1, string dtstart2, string dtend2,
            string dtstart3, string dtend3, string dtstart4, string dtend4)
        {
            try
            {
                // 122 bytes: 10 header bytes plus 7 * 16 = 112 time bytes; the length byte 0x73
                // (115) counts indices 7 to 121.
                byte[] a = new byte[122];
                new byte[] { BytesHeader.HeadBytes[0], BytesHeader.HeadBytes[1], 
                    BytesHeader.HeadBytes[2], 0x00, Convert.ToByte(jihao.ToString()), 0x00, 0x73,0x40, 0x01,
                   Convert.ToByte(doornumber.ToString()) }.CopyTo(a, 0);
                //主副 四段时间 转成字节
                byte[] byts1 = new byte[] { Convert.ToByte(Convert.ToDateTime(dtstart1).ToString("HH"), 16),
                    Convert.ToByte(Convert.ToDateTime(dtstart1).ToString("mm"), 16),                    
                    Convert.ToByte(Convert.ToDateTime(dtend1).ToString("HH"), 16),
                    Convert.ToByte(Convert.ToDateTime(dtend1).ToString("mm"), 16),

                    Convert.ToByte(Convert.ToDateTime(dtstart2).ToString("HH"), 16),
                    Convert.ToByte(Convert.ToDateTime(dtstart2).ToString("mm"), 16),                    
                    Convert.ToByte(Convert.ToDateTime(dtend2).ToString("HH"), 16),
                    Convert.ToByte(Convert.ToDateTime(dtend2).ToString("mm"), 16),

                    Convert.ToByte(Convert.ToDateTime(dtstart3).ToString("HH"), 16),
                    Convert.ToByte(Convert.ToDateTime(dtstart3).ToString("mm"), 16),
                    Convert.ToByte(Convert.ToDateTime(dtend3).ToString("HH"), 16),
                    Convert.ToByte(Convert.ToDateTime(dtend3).ToString("mm"), 16),

                    Convert.ToByte(Convert.ToDateTime(dtstart4).ToString("HH"), 16),
                    Convert.ToByte(Convert.ToDateTime(dtstart4).ToString("mm"), 16),
                    Convert.ToByte(Convert.ToDateTime(dtend4).ToString("HH"), 16),
                    Convert.ToByte(Convert.ToDateTime(dtend4).ToString("mm"), 16)};

                //根据时间段不同赋值不同星期
                for (int i = 0; i < 7; i++)
                {
                    // Day i occupies bytes 10 + 16i to 25 + 16i, so day 0 uses 10 to 25 and day 6
                    // uses 106 to 121, the last index of a.
                    a[10 + 16 * i] = byts1[0];
                    a[11 + 16 * i] = byts1[1];
                    a[12 + 16 * i] = byts1[2];
                    a[13 + 16 * i] = byts1[3];

                    a[14 + 16 * i] = byts1[4];
                    a[15 + 16 * i] = byts1[5];
                    a[16 + 16 * i] = byts1[6];
                    a[17 + 16 * i] = byts1[7];

                    a[18 + 16 * i] = byts1[8];
                    a[19 + 16 * i] = byts1[9];
                    a[20 + 16 * i] = byts1[10];
                    a[21 + 16 * i] = byts1[11];

                    a[22 + 16 * i] = byts1[12];
                    a[23 + 16 * i] = byts1[13];
                    a[24 + 16 * i] = byts1[14];
                    a[25 + 16 * i] = byts1[15];
                }


                byte[] byt = new byte[124];
                for (int i = 0; i < 122; i++)
                {
                    byt[i] = a[i];
                }
                byt[122] = Asyncparityz(a);
                byt[123] = 0x03;
                string str = UDPSend.MJSend(byt, sIPAddress, iLocalPort, iRemotePort);
                // Like the other methods without a length test, a reply under six characters
                // throws here and is reported as false.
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
        /// 用户自定义门常开时间（门号）
        /// </summary>
        /// <param name="jihao"></param>
        /// <param name="doornumber"></param>
        /// <returns></returns>
        public bool NormalOpenDoorSet(int jihao, string doornumber)
        {
            // Sub-command 0x02 with a one-byte door number; NormalCloseDoorSet sends 0x03 with the
            // same layout.
            try
            {
                byte[] a = new byte[10] { BytesHeader.HeadBytes[0], BytesHeader.HeadBytes[1], 
                    BytesHeader.HeadBytes[2], 0x00, Convert.ToByte(jihao.ToString()), 0x00, 0x03,0x40, 
                    0x02,Convert.ToByte(doornumber.ToString()) };
                byte[] byt = new byte[12];
                for (int i = 0; i < 10; i++)
                {
                    byt[i] = a[i];
                }
                byt[10] = Asyncparityz(a);
                byt[11] = 0x03;
                string str = UDPSend.MJSend(byt, sIPAddress, iLocalPort, iRemotePort);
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

        #region 常开常闭

        /// <summary>
        /// Same frame as NormalOpenDoorSet but the door value is an int, and the built frame is
        /// returned through byts after the send.
        /// </summary>
        public bool NewNormalOpenDoor(int jihao, int Doorlei, ref byte[] byts)
        {
            try
            {
                byte[] a = new byte[10] { BytesHeader.HeadBytes[0], BytesHeader.HeadBytes[1], 
                    BytesHeader.HeadBytes[2], 0x00, Convert.ToByte(jihao.ToString()), 0x00, 0x03, 0x40, 
                    0x02,Convert.ToByte(Doorlei.ToString()) };
                byte[] byt = new byte[12];
                for (int i = 0; i < 10; i++)
                {
                    byt[i] = a[i];
                }
                byt[10] = Asyncparityz(a);
                byt[11] = 0x03;
                string str = UDPSend.MJSend(byt, sIPAddress, iLocalPort, iRemotePort);
                byts = byt;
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
        /// Counterpart of NewNormalOpenDoor using sub-command 0x03, with the same layout and the
        /// same frame hand-back through byts.
        /// </summary>
        public bool NewNormalCloseDoor(int jihao, int Doorlei, ref byte[] byts)
        {
            try
            {
                byte[] a = new byte[10] { BytesHeader.HeadBytes[0], BytesHeader.HeadBytes[1], 
                    BytesHeader.HeadBytes[2], 0x00, Convert.ToByte(jihao.ToString()), 0x00, 0x03, 0x40, 
                    0x03,Convert.ToByte(Doorlei.ToString()) };
                byte[] byt = new byte[12];
                for (int i = 0; i < 10; i++)
                {
                    byt[i] = a[i];
                }

                byt[10] = Asyncparityz(a);
                byt[11] = 0x03;
                string str = UDPSend.MJSend(byt, sIPAddress, iLocalPort, iRemotePort);
                byts = byt;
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


        #region 常开常闭Mysql
        /// <summary>
        /// mysql门常开常闭设置
        /// </summary>
        /// <param name="jihao"></param>
        /// <param name="doorLei">门类</param>
        /// <param name="dtstart1"></param>
        /// <param name="dtend1"></param>
        /// <param name="dtstart2"></param>
        /// <param name="dtend2"></param>
        /// <param name="dtstart3"></param>
        /// <param name="dtend3"></param>
        /// <param name="dtstart4"></param>
        /// <param name="dtend4"></param>
        /// <returns></returns>
        public bool NewDoorNormallyOpenSet(int jihao, int doorLei,
            string dtstart1, string dtend1, string dtstart2, string dtend2,
            string dtstart3, string dtend3, string dtstart4, string dtend4)
        {
            try
            {
                // Builds exactly the frame DoorNormallyOpenSet builds, with the door value given
                // as an int instead of text.
                byte[] a = new byte[122];
                new byte[] { BytesHeader.HeadBytes[0], BytesHeader.HeadBytes[1], 
                    BytesHeader.HeadBytes[2], 0x00, Convert.ToByte(jihao.ToString()), 0x00, 0x73,0x40, 0x01,
                   Convert.ToByte(doorLei.ToString()) }.CopyTo(a, 0);
                //主副 四段时间 转成字节
                byte[] byts1 = new byte[] { Convert.ToByte(Convert.ToDateTime(dtstart1).ToString("HH"), 16),
                    Convert.ToByte(Convert.ToDateTime(dtstart1).ToString("mm"), 16),                    
                    Convert.ToByte(Convert.ToDateTime(dtend1).ToString("HH"), 16),
                    Convert.ToByte(Convert.ToDateTime(dtend1).ToString("mm"), 16),

                    Convert.ToByte(Convert.ToDateTime(dtstart2).ToString("HH"), 16),
                    Convert.ToByte(Convert.ToDateTime(dtstart2).ToString("mm"), 16),                    
                    Convert.ToByte(Convert.ToDateTime(dtend2).ToString("HH"), 16),
                    Convert.ToByte(Convert.ToDateTime(dtend2).ToString("mm"), 16),

                    Convert.ToByte(Convert.ToDateTime(dtstart3).ToString("HH"), 16),
                    Convert.ToByte(Convert.ToDateTime(dtstart3).ToString("mm"), 16),
                    Convert.ToByte(Convert.ToDateTime(dtend3).ToString("HH"), 16),
                    Convert.ToByte(Convert.ToDateTime(dtend3).ToString("mm"), 16),

                    Convert.ToByte(Convert.ToDateTime(dtstart4).ToString("HH"), 16),
                    Convert.ToByte(Convert.ToDateTime(dtstart4).ToString("mm"), 16),
                    Convert.ToByte(Convert.ToDateTime(dtend4).ToString("HH"), 16),
                    Convert.ToByte(Convert.ToDateTime(dtend4).ToString("mm"), 16)};

                //根据时间段不同赋值不同星期
                for (int i = 0; i < 7; i++)
                {
                    a[10 + 16 * i] = byts1[0];
                    a[11 + 16 * i] = byts1[1];
                    a[12 + 16 * i] = byts1[2];
                    a[13 + 16 * i] = byts1[3];

                    a[14 + 16 * i] = byts1[4];
                    a[15 + 16 * i] = byts1[5];
                    a[16 + 16 * i] = byts1[6];
                    a[17 + 16 * i] = byts1[7];

                    a[18 + 16 * i] = byts1[8];
                    a[19 + 16 * i] = byts1[9];
                    a[20 + 16 * i] = byts1[10];
                    a[21 + 16 * i] = byts1[11];

                    a[22 + 16 * i] = byts1[12];
                    a[23 + 16 * i] = byts1[13];
                    a[24 + 16 * i] = byts1[14];
                    a[25 + 16 * i] = byts1[15];
                }


                byte[] byt = new byte[124];
                for (int i = 0; i < 122; i++)
                {
                    byt[i] = a[i];
                }
                byt[122] = Asyncparityz(a);
                byt[123] = 0x03;
                string str = UDPSend.MJSend(byt, sIPAddress, iLocalPort, iRemotePort);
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
        /// Unlike the fixed-argument overloads, each of the seven days gets its own eight times
        /// from DicTimes: day i reads keys 8i + 1 to 8i + 8 in start/end order. Missing keys are
        /// added to the caller's dictionary as "00:00", so afterwards it holds all keys 1 to 56;
        /// keys outside that range are ignored.
        /// </summary>
        public bool NewDoorNormallyOpenSet(int jihao, int doorLei, Dictionary<int, string> DicTimes, ref byte[] byts)
        {
            try
            {
                byte[] a = new byte[122];
                new byte[] { BytesHeader.HeadBytes[0], BytesHeader.HeadBytes[1], 
                    BytesHeader.HeadBytes[2], 0x00, Convert.ToByte(jihao.ToString()), 0x00, 0x73,0x40, 0x01,
                   Convert.ToByte(doorLei.ToString()) }.CopyTo(a, 0);

                //根据时间段不同赋值不同星期
                byte[] byts1 = new byte[112];
                for (int i = 0; i < 7; i++)
                {
                    for (int j = 1; j <= 8; j++)
                    {
                        // The ContainsKey test keeps any time the caller supplied and avoids Add
                        // throwing on an existing key.
                        if (!DicTimes.ContainsKey(i * 8 + j))
                            DicTimes.Add(i * 8 + j, "00:00");
                    }
                    // Day 2, for example, reads keys 17 to 24 and fills byts1[32] to byts1[47],
                    // which land at a[42] to a[57].
                    byts1[i * 16] = Convert.ToByte(Convert.ToDateTime(DicTimes[i * 8 + 1]).ToString("HH"), 16);
                    byts1[i * 16 + 1] = Convert.ToByte(Convert.ToDateTime(DicTimes[i * 8 + 1]).ToString("mm"), 16);
                    byts1[i * 16 + 2] = Convert.ToByte(Convert.ToDateTime(DicTimes[i * 8 + 2]).ToString("HH"), 16);
                    byts1[i * 16 + 3] = Convert.ToByte(Convert.ToDateTime(DicTimes[i * 8 + 2]).ToString("mm"), 16);

                    byts1[i * 16 + 4] = Convert.ToByte(Convert.ToDateTime(DicTimes[i * 8 + 3]).ToString("HH"), 16);
                    byts1[i * 16 + 5] = Convert.ToByte(Convert.ToDateTime(DicTimes[i * 8 + 3]).ToString("mm"), 16);
                    byts1[i * 16 + 6] = Convert.ToByte(Convert.ToDateTime(DicTimes[i * 8 + 4]).ToString("HH"), 16);
                    byts1[i * 16 + 7] = Convert.ToByte(Convert.ToDateTime(DicTimes[i * 8 + 4]).ToString("mm"), 16);

                    byts1[i * 16 + 8] = Convert.ToByte(Convert.ToDateTime(DicTimes[i * 8 + 5]).ToString("HH"), 16);
                    byts1[i * 16 + 9] = Convert.ToByte(Convert.ToDateTime(DicTimes[i * 8 + 5]).ToString("mm"), 16);
                    byts1[i * 16 + 10] = Convert.ToByte(Convert.ToDateTime(DicTimes[i * 8 + 6]).ToString("HH"), 16);
                    byts1[i * 16 + 11] = Convert.ToByte(Convert.ToDateTime(DicTimes[i * 8 + 6]).ToString("mm"), 16);

                    byts1[i * 16 + 12] = Convert.ToByte(Convert.ToDateTime(DicTimes[i * 8 + 7]).ToString("HH"), 16);
                    byts1[i * 16 + 13] = Convert.ToByte(Convert.ToDateTime(DicTimes[i * 8 + 7]).ToString("mm"), 16);
                    byts1[i * 16 + 14] = Convert.ToByte(Convert.ToDateTime(DicTimes[i * 8 + 8]).ToString("HH"), 16);
                    byts1[i * 16 + 15] = Convert.ToByte(Convert.ToDateTime(DicTimes[i * 8 + 8]).ToString("mm"), 16);
                }

                // The 112 time bytes go to indices 10 to 121, filling a exactly.
                for (int i = 0; i < 112; i++)
                {
                    a[10 + i] = byts1[i];
                }

                byte[] byt = new byte[124];
                for (int i = 0; i < 122; i++)
                {
                    byt[i] = a[i];
                }
                byt[122] = Asyncparityz(a);
                byt[123] = 0x03;
                string str = UDPSend.MJSend(byt, sIPAddress, iLocalPort, iRemotePort);
                // byts receives the frame after the send, so it is set on success and on a failed
                // reply alike.
                byts = byt;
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

        /// <summary>
        /// 取消常开门（门号）
        /// </summary>
        /// <param name="jihao"></param>
        /// <param name="doornumber"></param>
        /// <returns></returns>
        public bool NormalCloseDoorSet(int jihao, string doornumber)
        {
            try
            {
                // doornumber is decimal text, so "1" gives 0x01; values outside 0 to 255 throw and
                // return false.
                byte[] a = new byte[10] { BytesHeader.HeadBytes[0], BytesHeader.HeadBytes[1],
                    BytesHeader.HeadBytes[2], 0x00, Convert.ToByte(jihao.ToString()), 0x00, 0x03,0x40,
                    0x03,Convert.ToByte(doornumber.ToString()) };
                byte[] byt = new byte[12];
                for (int i = 0; i < 10; i++)
                {
                    byt[i] = a[i];
                }
                byt[10] = Asyncparityz(a);
                byt[11] = 0x03;
                string str = UDPSend.MJSend(byt, sIPAddress, iLocalPort, iRemotePort);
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
        /// 读取门当前开关状态
        /// </summary>
        /// <param name="jihao"></param>
        /// <returns></returns>
        public string DoorStuats(int jihao)
        {
            try
            {
                // Returns the ten characters starting at index 18 of the reply; a reply longer
                // than two but shorter than 28 characters throws and returns "false".
                byte[] a = new byte[9] { BytesHeader.HeadBytes[0], BytesHeader.HeadBytes[1], BytesHeader.HeadBytes[2], 
                    0x00, Convert.ToByte(jihao.ToString()), 0x00, 0x02,0x40, 
                   0x04};
                byte[] byt = new byte[11];
                for (int i = 0; i < 9; i++)
                {
                    byt[i] = a[i];
                }
                byt[9] = Asyncparityz(a);
                byt[10] = 0x03;
                string str = UDPSend.MJSend(byt, sIPAddress, iLocalPort, iRemotePort);
                if (str.Length > 2)
                {
                    return str.Substring(18, 10);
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

        /// <summary>
        /// PC发命令开门
        /// </summary>
        /// <param name="jihao"></param>
        /// <param name="doornumber"></param>
        /// <returns></returns>
        public bool PcoCmdOpen(int jihao, int doornumber)
        {
            try
            {
                // Sub-command 0x05 with a one-byte door number; success uses the same "30" test as
                // the setters.
                byte[] a = new byte[10] { BytesHeader.HeadBytes[0], BytesHeader.HeadBytes[1], BytesHeader.HeadBytes[2], 
                    0x00, Convert.ToByte(jihao.ToString()), 0x00, 0x03,0x40, 
                    0x05,Convert.ToByte(doornumber.ToString()) };
                byte[] byt = new byte[12];
                for (int i = 0; i < 10; i++)
                {
                    byt[i] = a[i];
                }

                byt[10] = Asyncparityz(a);
                byt[11] = 0x03;
                string str = UDPSend.MJSend(byt, sIPAddress, iLocalPort, iRemotePort);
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
        /// 发送命令关闭电磁锁
        /// </summary>
        /// <param name="jihao"></param>
        /// <param name="DoorBytes"></param>
        /// <returns></returns>
        public bool PcoCmdCloeDoor(int jihao, byte[] DoorBytes)
        {
            try
            {
                // Copies the first 36 bytes of DoorBytes unchanged into bytes 9 to 44; a shorter
                // array throws and returns false, and extra bytes are ignored.
                byte[] a = new byte[45];
                new byte[] { BytesHeader.HeadBytes[0], BytesHeader.HeadBytes[1], BytesHeader.HeadBytes[2], 
                    0x00, Convert.ToByte(jihao.ToString()), 0x00, 0x26,0x40, 0x07}.CopyTo(a, 0);
                for (int i = 0; i < 36; i++)
                {
                    a[9 + i] = DoorBytes[i];
                }
                byte[] byt = new byte[47];
                for (int i = 0; i < 45; i++)
                {
                    byt[i] = a[i];
                }

                byt[45] = Asyncparityz(a);
                byt[46] = 0x03;
                string str = UDPSend.MJSend(byt, sIPAddress, iLocalPort, iRemotePort);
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

        #region 通讯检查
        /// <summary>
        /// 控制器通讯检测
        /// </summary>
        /// <param name="jihao"></param>
        /// <param name="doornumber"></param>
        /// <returns></returns>
        public bool CheckCommun(int jihao, string doornumber)
        {
            try
            {
                // Command 0x50, 0x01 with one door byte; true needs "30" at the status position,
                // so a send that throws also reads as false.
                byte[] a = new byte[10] { BytesHeader.HeadBytes[0], BytesHeader.HeadBytes[1], 
                    BytesHeader.HeadBytes[2], 0x00, Convert.ToByte(jihao.ToString()), 0x00, 
                    0x03,0x50, 
                    0x01,Convert.ToByte(doornumber.ToString()) };
                byte[] byt = new byte[12];
                for (int i = 0; i < 10; i++)
                {
                    byt[i] = a[i];
                }

                byt[10] = Asyncparityz(a);
                byt[11] = 0x03;
                string str = UDPSend.MJSend(byt, sIPAddress, iLocalPort, iRemotePort);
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
        /// 读取控制器的组号
        /// </summary>
        /// <returns></returns>
        public string ReadDevcNumber()
        {
            try
            {
                // Uses 0x00 in the device-number position; the two reply characters six from the
                // end are converted from hex to decimal text, so "1A" gives "26".
                byte[] a = new byte[9] { BytesHeader.HeadBytes[0], BytesHeader.HeadBytes[1], 
                    BytesHeader.HeadBytes[2], 0x00, 0x00, 0x00, 0x02,0x50, 
                   0x02};
                byte[] byt = new byte[11];
                for (int i = 0; i < 9; i++)
                {
                    byt[i] = a[i];
                }
                byt[9] = Asyncparityz(a);
                byt[10] = 0x03;
                string str = UDPSend.MJSend(byt, sIPAddress, iLocalPort, iRemotePort);
                if (str.Length > 2)
                {
                    return Hex2Ten(str.Substring(str.Length - 6, 2));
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

        /// <summary>
        /// Takes a complete frame from the caller and overwrites only its second-to-last byte with
        /// the checksum; AsyncparityzAllpull skips byte 0 and the last two bytes, so the checksum
        /// and trailer slots stay out of the sum. The caller's array is changed in place and its
        /// last byte is sent as given.
        /// </summary>
        public bool SendDataCopyFlash(Byte[] bytes)
        {
            try
            {
                bytes[bytes.Length - 2] = AsyncparityzAllpull(bytes);

                string str = UDPSend.MJSend(bytes, sIPAddress, iLocalPort, iRemotePort);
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
        /// 设置控制器的组号
        /// </summary>
        /// <returns></returns>
        public bool LoadDevcNumber(string oldjihao, string newjihao)
        {
            try
            {
                // The request carries oldjihao in the device byte and newjihao as its one-byte
                // payload; both are decimal text.
                byte[] a = new byte[10] { BytesHeader.HeadBytes[0], BytesHeader.HeadBytes[1], 
                    BytesHeader.HeadBytes[2], 0x00, Convert.ToByte(oldjihao.ToString()), 0x00, 0x03,0x50, 
                    0x03,Convert.ToByte(newjihao.ToString()) };
                byte[] byt = new byte[12];
                for (int i = 0; i < 10; i++)
                {
                    byt[i] = a[i];
                }
                byt[10] = Asyncparityz(a);
                byt[11] = 0x03;
                string str = UDPSend.MJSend(byt, sIPAddress, iLocalPort, iRemotePort);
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
        /// 通过IP广播修改控制器编号
        /// </summary>
        /// <returns></returns>
        public bool LoadDevcnuBroadCast(string newjihao)
        {
            try
            {
                // Same frame as LoadDevcNumber but with 0x00 in the device byte, as ReadDevcNumber
                // uses; it is still sent to sIPAddress and the configured ports.
                byte[] a = new byte[10] { BytesHeader.HeadBytes[0], BytesHeader.HeadBytes[1], 
                    BytesHeader.HeadBytes[2], 0x00, 0x00, 0x00, 0x03,0x50, 
                    0x03,Convert.ToByte(newjihao.ToString()) };
                byte[] byt = new byte[12];
                for (int i = 0; i < 10; i++)
                {
                    byt[i] = a[i];
                }
                byt[10] = Asyncparityz(a);
                byt[11] = 0x03;
                string str = UDPSend.MJSend(byt, sIPAddress, iLocalPort, iRemotePort);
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

        public bool OutTimeSets(int jihao, string timestr, ref byte[] byts)
        {
            try
            {
                byte[] a = new byte[11];
                new byte[] { BytesHeader.HeadBytes[0], BytesHeader.HeadBytes[1], BytesHeader.HeadBytes[2], 
                    0x00, Convert.ToByte(jihao.ToString()), 0x00, 0x04,0x50,
                    0x0A}.CopyTo(a, 0);
                // timestr is left-padded with zeros to four characters, so "130" becomes "0130"
                // and then the bytes 0x01, 0x30.
                string str = timestr.PadLeft(4, '0');

                // Characters after the fourth are ignored; non-hex characters throw and return
                // false.
                a[9] = Convert.ToByte(str.Substring(0, 2).ToString(), 16);
                a[10] = Convert.ToByte(str.Substring(2, 2).ToString(), 16);
                byte[] byt = new byte[13];
                for (int i = 0; i < 11; i++)
                {
                    byt[i] = a[i];
                }

                byt[11] = Asyncparityz(a);
                byt[12] = 0x03;
                string str2 = UDPSend.MJSend(byt, sIPAddress, iLocalPort, iRemotePort);
                byts = byt;
                if (str2.Substring(str2.Length - 6, 2) == "30")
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

        public bool DatabaseInitialization(int jihao, ref byte[] byts)
        {
            try
            {
                // Command 0x60, 0x04 with no payload; the frame is returned through byts after the
                // send.
                byte[] a = new byte[9] { BytesHeader.HeadBytes[0], BytesHeader.HeadBytes[1], 
                    BytesHeader.HeadBytes[2], 0x00, Convert.ToByte(jihao.ToString()), 0x00, 
                    0x02,0x60, 
                    0x04};
                byte[] byt = new byte[11];
                for (int i = 0; i < 9; i++)
                {
                    byt[i] = a[i];
                }
                byt[9] = Asyncparityz(a);
                byt[10] = 0x03;
                string str = UDPSend.MJSend(byt, sIPAddress, iLocalPort, iRemotePort);
                byts = byt;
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

        public bool SetPublicPsword(int jihao, string psword, int doornumber, ref byte[] byts)
        {
            try
            {
                // psword is decoded as hex and its first three bytes are sent, followed by the
                // door number byte; fewer than six hex digits throws and returns false.
                byte[] a = new byte[13] { BytesHeader.HeadBytes[0], BytesHeader.HeadBytes[1], BytesHeader.HeadBytes[2], 
                    0x00, Convert.ToByte(jihao.ToString()), 0x00, 0x06,0x50,0x05,
                    GetByte(psword)[0],GetByte(psword)[1],GetByte(psword)[2],
                    Convert.ToByte(doornumber.ToString())  };
                byte[] byt = new byte[15];
                for (int i = 0; i < 13; i++)
                {
                    byt[i] = a[i];
                }
                byt[13] = Asyncparityz(a);
                byt[14] = 0x03;
                string str = UDPSend.MJSend(byt, sIPAddress, iLocalPort, iRemotePort);
                byts = byt;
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

        public bool AntistressPsword(int jihao, string psword, ref byte[] byts)
        {
            try
            {
                // Same three-byte password encoding as SetPublicPsword under sub-command 0x06,
                // without a door byte.
                byte[] a = new byte[12] { BytesHeader.HeadBytes[0], BytesHeader.HeadBytes[1], BytesHeader.HeadBytes[2], 
                    0x00, Convert.ToByte(jihao.ToString()), 0x00, 0x05,0x50,
                    0x06,
                    GetByte(psword)[0],GetByte(psword)[1],GetByte(psword)[2]  };
                byte[] byt = new byte[14];
                for (int i = 0; i < 12; i++)
                {
                    byt[i] = a[i];
                }

                byt[12] = Asyncparityz(a);
                byt[13] = 0x03;
                string str = UDPSend.MJSend(byt, sIPAddress, iLocalPort, iRemotePort);
                byts = byt;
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
        /// Sends the same command 0x50, 0x0A as OutTimeSets, taking the two bytes from dt's hour
        /// and minute in BCD form instead of from text, and does not hand back the frame.
        /// </summary>
        public bool OverTimerePort(int jihao, DateTime dt)
        {
            try
            {
                byte[] a = new byte[11] { BytesHeader.HeadBytes[0], BytesHeader.HeadBytes[1], BytesHeader.HeadBytes[2], 
                    0x00, Convert.ToByte(jihao.ToString()), 0x00, 0x04,0x50,
                    0x0A, 
                    Convert.ToByte(dt.ToString("HH"), 16),Convert.ToByte(dt.ToString("mm"), 16)  };

                byte[] byt = new byte[13];
                for (int i = 0; i < 11; i++)
                {
                    byt[i] = a[i];
                }

                byt[11] = Asyncparityz(a);
                byt[12] = 0x03;
                string str = UDPSend.MJSend(byt, sIPAddress, iLocalPort, iRemotePort);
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
        /// 设置面板的路数和节点数
        /// </summary>
        /// <param name="jihao"></param>
        /// <param name="lushu"></param>
        /// <param name="jiedianshu"></param>
        /// <returns></returns>
        public bool SetPanelPointNumber(int jihao, int lushu, int jiedianshu)
        {
            try
            {
                // Uses command 0x50, 0x0B like Set485JieDianNum but with two payload bytes, so the
                // length byte is 4 instead of 6.
                byte[] a = new byte[11] { BytesHeader.HeadBytes[0], BytesHeader.HeadBytes[1], BytesHeader.HeadBytes[2], 
                    0x00, Convert.ToByte(jihao.ToString()), 0x00, 0x04,0x50,
                    0x0B,Convert.ToByte(lushu.ToString()),
                    Convert.ToByte(jiedianshu.ToString()) };
                byte[] byt = new byte[13];
                for (int i = 0; i < 11; i++)
                {
                    byt[i] = a[i];
                }
                byt[11] = Asyncparityz(a);
                byt[12] = 0x03;
                string str = UDPSend.MJSend(byt, sIPAddress, iLocalPort, iRemotePort);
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
        /// 设置端口对应的通讯端口与IP
        /// </summary>
        /// <param name="jihao"></param>
        /// <returns></returns>
        public bool SetPortInterface(int jihao, string serverport, string clientport, string ipadrr, string netmask, string gw)
        {
            // Unlike the other setters, exceptions are rethrown instead of becoming false, so a
            // bad port or address string reaches the caller.
            try
            {
                byte[] byt;
                byte[] a = new byte[25];
                // The payload is 16 bytes: server port and client port as two big-endian bytes
                // each, then IP address, netmask and gateway as four bytes each; 0x12 (18) counts
                // indices 7 to 24.
                new byte[] { BytesHeader.HeadBytes[0], BytesHeader.HeadBytes[1], BytesHeader.HeadBytes[2], 
                    0x00, Convert.ToByte(jihao.ToString()), 0x00, 0x12,0x50,
                    0x0C}.CopyTo(a, 0);

                byte[] port1 = this.Getporttobyte(serverport);
                a[9] = port1[0];
                a[10] = port1[1];

                port1 = this.Getporttobyte(clientport);
                a[11] = port1[0];
                a[12] = port1[1];

                byte[] ipbyt = new byte[4];
                // GetIptoByte returns the address in network order, so a.b.c.d gives a, b, c, d in
                // bytes 13 to 16.
                ipbyt = this.GetIptoByte(ipadrr);
                a[13] = ipbyt[0];
                a[14] = ipbyt[1];
                a[15] = ipbyt[2];
                a[16] = ipbyt[3];

                ipbyt = this.GetIptoByte(netmask);//子网掩码
                a[17] = ipbyt[0];
                a[18] = ipbyt[1];
                a[19] = ipbyt[2];
                a[20] = ipbyt[3];

                ipbyt = this.GetIptoByte(gw);//网关
                a[21] = ipbyt[0];
                a[22] = ipbyt[1];
                a[23] = ipbyt[2];
                a[24] = ipbyt[3];

                byt = new byte[27];
                for (int i = 0; i < 25; i++)
                {
                    byt[i] = a[i];
                }
                byt[25] = Asyncparityz(a);
                byt[26] = 0x03;

                string str = UDPSend.MJSend(byt, sIPAddress, iLocalPort, iRemotePort);
                if (str.Length > 6)
                {
                    if (str.Substring(str.Length - 6, 2) == "30")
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
            catch (Exception exp)
            {
                throw exp;
            }
        }


        /// <summary>
        ///TCP读取面板版本号
        /// </summary>
        /// <returns></returns>
        public string ReadVersion(int jihao)
        {
            // A reply equal to "1" is returned as it is; any other reply yields the six characters
            // starting ten from its end, and a reply shorter than ten characters throws and
            // returns "false".
            try
            {
                byte[] a = new byte[9] { BytesHeader.HeadBytes[0], BytesHeader.HeadBytes[1], BytesHeader.HeadBytes[2],
                    0x00, Convert.ToByte(jihao.ToString()), 0x00, 0x02,0x60, 
                   0x05};
                byte[] byt = new byte[11];

                for (int i = 0; i < 9; i++)
                {
                    byt[i] = a[i];
                }
                byt[9] = Asyncparityz(a);
                byt[10] = 0x03;

                string str = UDPSend.MJSend(byt, sIPAddress, iLocalPort, iRemotePort);
                if (str != "1")
                {
                    return str.Substring(str.Length - 10, 6);
                }
                else
                {
                    return str;
                }
            }
            catch
            {
                return "false";
            }
        }

        /// <summary>
        /// 广播发送UTP1.0
        /// </summary>
        /// <param name="bytes"></param>
        public void FindDoorDevc( ref byte[] bytes)
        {
            // Only builds the 11-byte frame with 0xb8, 0xb8 as command bytes and 0x00 as device
            // number and returns it through bytes; nothing is sent here, and any exception is
            // rethrown.
            try
            {
                byte[] a = new byte[9] { BytesHeader.HeadBytes[0], BytesHeader.HeadBytes[1], 
                    BytesHeader.HeadBytes[2], 0x00, (byte)0x00, 0x00, 0x02,0xb8, 
                   0xb8};
                byte[] byt = new byte[11];
                for (int i = 0; i < 9; i++)
                {
                    byt[i] = a[i];
                }
                byt[9] = Asyncparityz(a);
                byt[10] = 0x03;
                bytes = byt;
            }
            catch
            {
                throw;
            }
        }

        #region  其他方法
        //ip地址装换为byte
        public byte[] GetIptoByte(string str)
        {
            // IPAddress.Parse throws FormatException on text that is not an address; an IPv4
            // address gives four bytes and an IPv6 address sixteen.
            byte[] address = new byte[4];
            address = System.Net.IPAddress.Parse(str).GetAddressBytes();
            return address;
        }

        //port装换为byte
        public byte[] Getporttobyte(string port)
        {
            // Formats the port as at least four hex digits and splits the first four big-endian:
            // 10010 is 0x271A, giving 0x27 then 0x1A.
            string hexvalue = Convert.ToString(int.Parse(port), 16).PadLeft(4, '0');
            byte[] by = new byte[2];
            by[0] = Convert.ToByte(hexvalue.Substring(0, 2), 16);
            by[1] = Convert.ToByte(hexvalue.Substring(2, 2), 16);
            return by;
        }

        #endregion

        /// <summary>
        /// Prepends each character in turn, so "abc" becomes "cba"; GetErrftoByte uses this to make
        /// the first binary digit the least significant bit.
        /// </summary>
        private string reverseString(string str)
        {
            char[] arrayChar = str.ToCharArray();
            string reverseStr = "";

            foreach (char var in arrayChar)
            {
                reverseStr = System.Convert.ToString(var) + reverseStr;
            }

            return reverseStr;

        }

        /// <summary> 
        /// 十六进制转换成十 
        /// </summary> 
        /// <param name="hex"></param> 
        /// <returns></returns> 
        public static string Hex2Ten(string hex)
        {
            // Sums each digit times 16 to the power of its position from the right: "1A" gives 1 *
            // 16 + 10 = 26. Characters HexChar2Value does not know count as 0.
            int ten = 0;
            for (int i = 0, j = hex.Length - 1; i < hex.Length; i++)
            {
                ten += HexChar2Value(hex.Substring(i, 1)) * (int)System.Math.Pow(16, j);
                j--;
            }
            return ten.ToString();
        }

        /// <summary>
        /// Accepts upper and lower case a to f; any other text, including multi-character or empty
        /// strings, returns 0 instead of throwing.
        /// </summary>
        public static int HexChar2Value(string hexChar)
        {
            switch (hexChar)
            {
                case "0":
                    return Convert.ToInt32("0");

                case "1":
                    return Convert.ToInt32("1"); ;

                case "2":
                    return Convert.ToInt32("2");

                case "3":
                    return Convert.ToInt32("3");

                case "4":
                    return Convert.ToInt32("4");

                case "5":
                    return Convert.ToInt32("5");
                case "6":
                    return Convert.ToInt32("6");

                case "7":
                    return Convert.ToInt32("7");

                case "8":
                    return Convert.ToInt32("8");
                case "9":
                    return Convert.ToInt32("9");

                case "a":
                case "A":
                    return 10;

                case "b":
                case "B":
                    return 11;
                case "c":
                case "C":
                    return 12;

                case "d":
                case "D":
                    return 13;

                case "e":
                case "E":
                    return 14;

                case "f":
                case "F":
                    return 15;

                default:
                    return 0;
            }
        }

        /// <summary>
        /// 获取设备号低字节和高字节
        /// </summary>
        /// <param name="dvenumber"></param>
        /// <returns></returns>
        public byte[] GetDvenum(int dvenumber)
        {
            // Returns a zero byte followed by the device number, the same pair the frames carry at
            // bytes 3 and 4; the number must be 0 to 255.
            byte[] a = new byte[2];
            a[0] = 0x00;
            a[1] = Convert.ToByte(dvenumber.ToString());
            return a;
        }

        /// <summary>
        /// Cuts str into two-character pieces; an odd last character is dropped. The join and split
        /// return the same pieces, except that input under two characters yields one empty piece
        /// rather than none.
        /// </summary>
        public String[] GetString(string str)
        {
            List<string> ls = new List<string>();
            for (int i = 0; i < str.Length / 2; i++)
            {
                ls.Add(str.Substring(i * 2, 2));
            }

            string[] premiArr = string.Join(",", ls).Split(new char[] { ',' });
            return premiArr;
        }

        /// <summary>
        /// Parses each two-character piece as hex, so "0A1B" gives 0x0A, 0x1B; non-hex pieces throw
        /// FormatException, which the command methods catch and report as failure.
        /// </summary>
        public byte[] GetByte(string str)
        {
            string[] sionids = GetString(str);
            byte[] bytes = new byte[sionids.Length];
            for (int i = 0; i < sionids.Length; i++)
            {
                bytes[i] = Convert.ToByte(sionids[i].ToString(), 16);
            }
            return bytes;
        }

        /// <summary>
        /// 异或运算
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public byte Asyncparity(byte[] data)
        {
            // Folds XOR over data[1] to data[137] only, so the array needs at least 138 bytes and
            // anything past index 137 is ignored; data[0] is never included.
            byte code = 0x00;
            code = (byte)(data[1] ^ data[2]);     //从第二位开始异或
            for (int i = 3; i < 138; i++)
            {
                code = (byte)(code ^ data[i]);
            }

            // Printing the byte as hex, padding, upper-casing and parsing it again returns the
            // same value as code.
            string str = Convert.ToString(code, 16);
            if (str.Length < 2)
            {
                str = "0" + str;
            }
            return Convert.ToByte(str.ToUpper(), 16);
        }

        /// <summary>
        /// 异或运算
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public byte Asyncparityz(byte[] data)
        {
            // Same fold as Asyncparity but over data[1] to the last element, whatever the length,
            // so trailing zeros leave the result unchanged. For 1, 2, 3, 4 the result is 2 ^ 3 ^ 4
            // = 5.
            byte code = 0x00;
            code = (byte)(data[1] ^ data[2]);     //从第二位开始异或
            for (int i = 3; i < data.Length; i++)
            {
                code = (byte)(code ^ data[i]);
            }

            string str = Convert.ToString(code, 16);

            if (str.Length < 2)
            {
                str = "0" + str;
            }
            return Convert.ToByte(str.ToUpper(), 16);
        }

        public byte AsyncparityzAllpull(byte[] data)
        {
            // Stops two bytes before the end, so for a finished frame it skips the checksum slot
            // and the trailer and matches what Asyncparityz gives for the frame without them.
            byte code = 0x00;
            code = (byte)(data[1] ^ data[2]);     //从第二位开始异或
            for (int i = 3; i < data.Length - 2; i++)
            {
                code = (byte)(code ^ data[i]);
            }

            string str = Convert.ToString(code, 16);

            if (str.Length < 2)
            {
                str = "0" + str;
            }
            return Convert.ToByte(str.ToUpper(), 16);
        }

        /// <summary>
        /// Takes hex text instead of bytes and, unlike the byte versions, starts at the first pair:
        /// "01020304" gives 1 ^ 2 ^ 3 ^ 4 = 4. It needs at least two pairs, or indexing premiArr[1]
        /// throws.
        /// </summary>
        public byte Asyncparity(string str)
        {
            byte code = 0x00;

            List<string> ls = new List<string>();
            for (int i = 0; i < str.Length / 2; i++)
            {
                ls.Add(str.Substring(i * 2, 2));
            }
            string strrr = string.Join(",", ls);
            string[] premiArr = strrr.Split(new char[] { ',' });
            code = (byte)(Convert.ToByte(premiArr[0], 16) ^ Convert.ToByte(premiArr[1], 16));     //从第二位开始异或
            for (int i = 2; i < premiArr.Length; i++)
            {
                code = (byte)(code ^ Convert.ToByte(premiArr[i], 16));
            }

            string str2 = Convert.ToString(code, 16);
            if (str2.Length < 2)
            {
                str2 = "0" + str2;
            }
            return Convert.ToByte(str2.ToUpper(), 16);

        }

        #endregion
    }
}
