/*
 * Builds command frames for a door controller, sends them over UDP and turns the replies into
 * bools or hex strings. Each public command in newSendBell fills a frame in this order: 0x02, two
 * fixed bytes, a zero, the device address, a zero, a length byte, two bytes that select the
 * command, the data, an XOR checksum and 0x03. The frame then goes to newUdpSend.UdpSendr.
 * UdpSendr sends through one static UdpClient to the address and port held in newSendBell's static
 * fields and returns the reply as uppercase hex text, or "1" when anything fails. Setting commands
 * report success when the byte before the checksum is 0x30.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Net.Sockets;
using System.Net;

namespace SYBEVAN
{
   public  class newSendBell
   {
       /// <summary>
       /// All three fields are static, so every instance and newUdpSend share one target. Any
       /// constructor call overwrites the target for all instances.
       /// </summary>
       public static string ipadress = "192.168.1.190";
       /// <summary>
       /// localport is read only once, when newUdpSend first binds its client. Changing it after
       /// the first send has no effect on the socket.
       /// </summary>
       public static int localport = 4;
       public static int serport = 7;
       /// <summary>
       /// Sets the shared static target rather than per-instance state. Construct with these values
       /// before the first send so that the local port is used for the binding.
       /// </summary>
       public newSendBell(string ip,int lport,int sport)
       {
           ipadress = ip;
           localport = lport;
           serport = sport;
       }
       /// <summary>
       /// Leaves the shared target as it is: either the field defaults or whatever an earlier
       /// constructor call set.
       /// </summary>
       public newSendBell()
       {


       }
       // 设置控制器日期时间与工位机的时间同步

       public bool LoadTime(int devinumber, DateTime dt)
       {
           // The time is formatted as yyMMddHHmmss plus a two-digit weekday, and GetByte packs
           // each digit pair as hex. So an hour of 12 is sent as 0x12 and a minute of 45 as 0x45.
           string str = dt.ToString("yyMMddHHmmss");
           int weeknumer = (int)dt.DayOfWeek;
           string tstr = "";
           // DayOfWeek gives 0 for Sunday. The controller receives 07 for Sunday and 01 to 06 for
           // Monday to Saturday.
           if (weeknumer == 0)
           {
               tstr = str + "07";
           }
           else
           {
               tstr = str + "0" + weeknumer.ToString();
           }
           byte[] childbyte = GetByte(tstr);
           // The 14 digits become 7 bytes. Adding 9 header bytes, the checksum and 0x03 gives an
           // 18-byte frame. The length byte, childbyte.Length + 2 = 9, counts the two bytes at 7
           // and 8 plus the 7 data bytes.
           byte[] bytelist = new byte[childbyte.Length + 11];
           bytelist[0] = 0x2;
           bytelist[1] = 0x53;
           bytelist[2] = 0x4D;
           bytelist[3] = 0;
           // The device address is parsed as decimal text into one byte. An address above 255 or
           // below 0 throws OverflowException before anything is sent.
           bytelist[4] = Convert.ToByte(devinumber.ToString());
           bytelist[5] = 0;
           bytelist[6] = Convert.ToByte(childbyte.Length + 2);
           bytelist[7] = 0x10;
           bytelist[8] = 0x02;
           for (int i = 9; i < childbyte.Length + 9; i++)
           {
               bytelist[i] = childbyte[i - 9];
           }

           // Checksum is taken over a hex string whose device number and length match the bytes
           // above, and excludes the leading 0x02; changing the header bytes without this string
           // breaks the check.
           byte testtem = Asyncparity("534D00" + devinumber.ToString("X2") + "00091002" + tstr);
           bytelist[9 + childbyte.Length] = testtem;
           bytelist[10 + childbyte.Length] = 0x3;
           string testr = newUdpSend.UdpSendr(bytelist);

           // The reply is hex text with two characters per byte. The pair six characters from the
           // end is the byte before the checksum and 0x03, and 0x30 there gives true. A failed
           // send returns "1", which is too short and gives false.
           if (testr.Length > 2)
           {
               if (testr.Substring(testr.Length - 6, 2) == "30")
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


       /// <summary>
       /// 读取门禁控制器的日期时间
       /// </summary>
       /// <param name="devnumber"></param>

       public string ReadTime(int devnumber)
       {
           // This query carries no data. Its length byte 0x02 counts only the two bytes at 7 and
           // 8, so the frame is 9 bytes, then the checksum, then 0x03.
           byte[] bytelist = new byte[11];
           bytelist[0] = 0x2;
           bytelist[1] = 0x53;
           bytelist[2] = 0x4D;
           bytelist[3] = 0;
           bytelist[4] = Convert.ToByte(devnumber.ToString());
           bytelist[5] = 0;
           bytelist[6] = 0x2;
           bytelist[7] = 0x10;
           bytelist[8] = 0x03;
           // Checksum string carries the same device number as byte 4 of the frame.
           byte tempr = Asyncparity("534D00" + devnumber.ToString("X2") + "00021003");
           bytelist[9] = tempr;
           bytelist[10] = 0x3;
           string testr = newUdpSend.UdpSendr(bytelist);

           string str = "";
           if (testr.Length > 29)
           {
               // The reply repeats the 9 header bytes (18 hex characters), then carries yy, MM,
               // dd, HH, mm, ss, formatted as a date with a 20 century prefix; an empty string is
               // returned when the send failed or the reply is too short to hold the time.
               str = "20" + testr.Substring(18, 2) + "年" + testr.Substring(20, 2) + "月" + testr.Substring(22, 2) + "日" + testr.Substring(24, 2) + "时" + testr.Substring(26, 2) + "分" + testr.Substring(28, 2) + "秒";
           }

           return str;
       }


       /// <summary>
       /// 设置节假日功能
       /// </summary>
       /// <param name="t1"></param>
       /// <param name="t2"></param>
       /// <returns></returns>
       public bool Holidayset(string t1, string t2, int jihao)
       {

           // Both strings are parsed by Convert.ToDateTime using the current culture. Text that
           // cannot be parsed throws before the frame is built.
           DateTime dt1 = Convert.ToDateTime(t1);
           DateTime dt2 = Convert.ToDateTime(t2);
           TimeSpan ts1 = new TimeSpan(dt1.Ticks);
           TimeSpan ts2 = new TimeSpan(dt2.Ticks);
           // Duration makes the size check independent of which date comes first, but the days are
           // counted forward from t1 in every case. Days counts whole days only, so a span of 2
           // days and 23 hours counts as 2.
           TimeSpan tss = ts1.Subtract(ts2).Duration();
           // At most 64 days fit: the payload holds 64 data pairs after the flag byte, so a span
           // of more than 63 days is rejected before anything is sent.
           if (tss.Days > 63)
           {
               return false;
           }
           else
           {


               // holidaylist is the 138-byte frame body: 9 header bytes, a flag byte at 9, and 64
               // month/day pairs from 10 on. Pairs not filled stay zero. bytelist adds the
               // checksum at 138 and 0x03 at 139.
               byte[] bytelist = new byte[140];
               byte[] holidaylist = new byte[138];
               //初始信息

               holidaylist[0] = 0x2;
               holidaylist[1] = 0x53;
               holidaylist[2] = 0x4D;
               holidaylist[3] = 0;
               // jihao is the device address and goes through the same decimal byte conversion as
               // in the other commands.
               holidaylist[4] = Convert.ToByte(jihao.ToString());
               holidaylist[5] = 0;
               // 0x83 = 131, the count of bytes from index 7 to 137.
               holidaylist[6] = 0x83;
               holidaylist[7] = 0x10;
               holidaylist[8] = 0x04;

               holidaylist[9] = 0x01;
               int headlen = 64 - tss.Days;

               if (headlen >= 0)
               {
                   // The loop bound is inclusive. A span of 3 days writes 4 pairs, at bytes 10-11,
                   // 12-13, 14-15 and 16-17.
                   for (int i = 0; i <= tss.Days; i++)
                   {
                       // Month and day are sent as BCD ("12" gives 0x12).
                       holidaylist[9 + 2 * (i) + 1] = Convert.ToByte(dt1.AddDays(i).ToString("MM"), 16);
                       holidaylist[9 + 2 * (i) + 2] = Convert.ToByte(dt1.AddDays(i).ToString("dd"), 16);
                   }
               }
               //数据赋值成138位data

               for (int i = 0; i < 138; i++)
               {
                   bytelist[i] = holidaylist[i];
               }
               // Asyncparity(byte[]) XORs bytes 1 to 137, which is the whole body except the
               // leading 0x02.
               bytelist[138] = Asyncparity(holidaylist);
               bytelist[139] = 0x3;
               string a = newUdpSend.UdpSendr(bytelist);
               // A failed send returns "1", which is too short to hold a status and gives false.
               if (a.Length > 2 && a.Substring(a.Length - 6, 2) == "30")
               {
                   return true;

               }
               return false;
           }

       }

       /// <summary>
       /// 门禁控制器上传时间组
       /// </summary>
       /// <param name="devcnumber">控制器端口地址</param>
       /// <param name="str">读头上传时间数据70位</param>
       /// <returns></returns>


       public bool upLoadtimeTe(int devcnumber, string str)
       {

           // teambyte is the 50-byte body and str is hex text copied in from index 8. It can hold
           // at most 42 bytes, 84 hex characters. Anything longer indexes past the end and throws.
           byte[] bytelist = new byte[52];
           byte[] teambyte = new byte[50];


           //初始化

           teambyte[0] = 0x02;

           teambyte[1] = 0x53;

           teambyte[2] = 0x4d;

           teambyte[3] = 0x00;

           teambyte[4] = Convert.ToByte(devcnumber.ToString());

           teambyte[5] = 0x00;

           // Length byte: the bytes from index 7 on, that is 0x10 and the bytes of str.
           teambyte[6] = Convert.ToByte((str.Length / 2 + 1).ToString());

           teambyte[7] = 0x10;


           for (int i = 0; i < str.Length / 2; i++)

           {

               // An odd final hex character in str is dropped, because the loop and GetString both
               // work in whole pairs.
               teambyte[8 + i] = this.GetByte(str)[i];

           }
           // Zero bytes after the data do not change an XOR, so this checksum equals the one over
           // the bytes actually filled.
           bytelist[50] = Asyncparityz(teambyte);
           bytelist[51] = 0x03;
           for (int i = 0; i < 50; i++)
           {
               bytelist[i] = teambyte[i];

           }


           // A reply counts as success only when its status byte, the byte before the checksum, is
           // 0x30.
           string data = newUdpSend.UdpSendr(bytelist);
           // A failed send ("1") gives false.
           if (data.Length > 2 && data.Substring(data.Length - 6, 2) == "30")
           {
               return true;

           }
           else
           {
               return false;
           }



       }

       /// <summary>
       /// 门禁控制器时段设置


       /// </summary>
       /// <param name="jihao">端口地址</param>
       /// <param name="efftime">便签纸中的35位数据</param>
       /// <returns></returns>
       public bool Effecttimeteam(int jihao, string efftime)
       {

           // The body is 51 bytes: the header, 7 period bytes from efftime at 9 to 15, and 35 zero
           // bytes from 16 on. The length byte 0x2C = 44 counts bytes 7 to 50.
           byte[] bytelist = new byte[51];
           //初始信息

           bytelist[0] = 0x2;
           bytelist[1] = 0x53;
           bytelist[2] = 0x4D;
           bytelist[3] = 0;
           bytelist[4] = Convert.ToByte(jihao.ToString());
           bytelist[5] = 0;
           bytelist[6] = 0x2c;
           bytelist[7] = 0x10;
           bytelist[8] = 0x06;

           // efftime is a string of '0' and '1' characters at least 56 long. GetErrftobyte turns
           // each group of 8 characters into one byte, and a shorter string makes the indexing
           // throw.
           bytelist[9] = this.GetErrftobyte(efftime)[0];
           bytelist[10] = this.GetErrftobyte(efftime)[1];
           bytelist[11] = this.GetErrftobyte(efftime)[2];
           bytelist[12] = this.GetErrftobyte(efftime)[3];
           bytelist[13] = this.GetErrftobyte(efftime)[4];
           bytelist[14] = this.GetErrftobyte(efftime)[5];
           bytelist[15] = this.GetErrftobyte(efftime)[6];
           for (int i = 0; i < 35; i++)
           {
               bytelist[16 + i] = 0x00;
           }



           //校验位计算并赋值
           byte[] bytelist1 = new byte[53];
           // bytelist1 holds the frame that is sent: the copied body, the checksum at 51 and 0x03
           // at 52.
           for (int i = 0; i < 50; i++)
           {
               bytelist1[i] = bytelist[i];
           }
           // Asyncparityz XORs from byte 1 through the last byte of the array it is given. Here
           // that covers the whole 51-byte body, where the zero padding adds nothing.
           bytelist1[51] = Asyncparityz(bytelist);
           bytelist1[52] = 0x03;
           string data = newUdpSend.UdpSendr(bytelist1);

           // As with the other setting commands, only a reply whose byte before the checksum is
           // 0x30 gives true, and "1" from a failed send gives false.
           if (data.Length > 2)
           {
               if (data.Substring(data.Length - 6, 2) == "30")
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

       /// <summary>
       /// 时段二进制字符串转换为byte


       /// </summary>
       /// <param name="str"></param>
       /// <returns></returns>
       public byte[] GetErrftobyte(string str)
       {
           // The string is cut into groups of 8 characters. Characters left over that do not fill
           // a group are dropped, and an empty string gives an empty array.
           List<string> li = new List<string>();
           for (int i = 0; i < str.Length / 8; i++)
           {
               li.Add(str.Substring(i * 8, 8));
           }
           string childstr = String.Join(",", li);

           string[] sarr = childstr.Split(',');
           byte[] tempbyte = new Byte[str.Length / 8];


           for (int i = 0; i < str.Length / 8; i++)
           {
               // Each group is reversed before it is parsed in base 2, so its first character
               // becomes the least significant bit: "10000000" gives 1 and "00000011" gives 192.
               // Going through x8 hex text and back returns the same value. A character other than
               // 0 or 1 throws FormatException.
               string s = Convert.ToInt32(this.reverseString(sarr[i]), 2).ToString("x8");
               tempbyte[i] = Convert.ToByte(s, 16);
           }
           return tempbyte;
       }


       //添加脚印人员
       public bool AddUser(int jiqihao, string id, string kalei, int cishu, DateTime dt, string timt, string psword, string name, string mbiaoshi)
       {
           // The 37-byte body holds the ID at 9 to 13, the ID type at 14, a count at 15, year,
           // month and day at 16 to 18, the period at 19, a fixed 0x01 at 20, the password at 21
           // to 23, name at 24 to 31 and mbiaoshi at 32 to 36. The length byte 30 counts bytes 7
           // to 36.
           byte[] temparr = new byte[37];
           //初始化

           temparr[0] = 0x02;
           temparr[1] = 0x53;
           temparr[2] = 0x4D;
           temparr[3] = 0;
           temparr[4] = Convert.ToByte(jiqihao.ToString());
           temparr[5] = 0;
           temparr[6] = 30;
           temparr[7] = 0x20;
           temparr[8] = 01;


           //ID部分

           for (int i = 0; i < id.Length / 2; i++)
           {

               // id is hex text, 10 characters, packed two per byte into bytes 9 to 13.
               temparr[9 + i] = GetByte(id)[i];
           }
           //ID类别

           temparr[14] = Convert.ToByte(kalei.ToString());
           //次数灌入次数
           temparr[15] = Convert.ToByte(cishu.ToString());

           // The date parts go as decimal values, not as packed hex like in Holidayset, so month
           // 12 is sent as 0x0C.
           temparr[16] = Convert.ToByte(dt.ToString("yy"));
           temparr[17] = Convert.ToByte(dt.ToString("MM"));
           temparr[18] = Convert.ToByte(dt.ToString("dd"));
           //时段

           temparr[19] = Convert.ToByte(timt.ToString());
           //执行方式
           temparr[20] = 0x01;
           //密码
           temparr[21] = GetByte(psword.ToString())[0];
           // The password is 6 hex digits packed two per byte into bytes 21 to 23. Fewer than 6
           // digits makes GetByte return a shorter array, and the index throws.
           temparr[22] = GetByte(psword.ToString())[1];
           temparr[23] = GetByte(psword.ToString())[2];


           //姓名

           for (int i = 0; i < name.Length / 2; i++)
           {
               // name is already hex text, up to 16 characters for bytes 24 to 31. A shorter name
               // leaves the remaining bytes zero. mbiaoshi is handled the same way with up to 10
               // characters.
               temparr[24 + i] = GetByte(name)[i];
           }

           for (int i = 0; i < mbiaoshi.Length / 2; i++)
           {
               temparr[32 + i] = GetByte(mbiaoshi)[i];
           }

           byte[] templisr = new byte[39];
           for (int i = 0; i < 37; i++)
           {
               templisr[i] = temparr[i];
           }

           // The checksum covers the whole 37-byte body. It becomes byte 37, followed by 0x03.
           templisr[37] = Asyncparityz(temparr);
           templisr[38] = 0x3;


           string relist = newUdpSend.UdpSendr(templisr);
           // A failed send ("1") gives false.
           if (relist.Length > 2 && relist.Substring(relist.Length - 6, 2) == "30")
           {
               return true;

           }
           else
           {
               return false;
           }
       }

       //删除脚印人员

       public bool DeleteUser(string id, int jihao)
       {

           // The 14-byte body is the header plus a 5-byte ID at 9 to 13. The length byte 0x07
           // counts bytes 7 to 13.
           byte[] temparr = new byte[14];

           temparr[0] = 0x02;
           temparr[1] = 0x53;
           temparr[2] = 0x4D;
           temparr[3] = 0;
           temparr[4] = Convert.ToByte(jihao.ToString());
           temparr[5] = 0;
           temparr[6] = 0x07;
           temparr[7] = 0x20;
           temparr[8] = 0x02;


           //ID部分

           for (int i = 0; i < id.Length / 2; i++)
           {

               temparr[9 + i] = GetByte(id)[i];
           }


           byte[] templisr = new byte[16];
           // The checksum is taken from temparr itself, so its value does not depend on the copy
           // into templisr that follows.
           templisr[14] = Asyncparityz(temparr);


           for (int i = 0; i < 14; i++)
           {
               templisr[i] = temparr[i];
           }
           templisr[15] = 0x3;

           string relist = newUdpSend.UdpSendr(templisr);
           if (relist.Length > 2 && relist.Substring(relist.Length - 6, 2) == "30")
           {
               return true;

           }
           else
           {
               return false;
           }

       }


       /// <summary>
       ///查询脚印人员数量


       /// </summary>
       /// <param name="jihao">从端口地址</param>
       /// <returns></returns>

       public string SelectUserNum(int jihao)
       {
           // A query with no data, laid out like the other parameterless queries. Only bytes 7 and
           // 8 differ.
           byte[] temparr = new byte[9];
           temparr[0] = 0x02;
           temparr[1] = 0x53;
           temparr[2] = 0x4D;
           temparr[3] = 0;
           temparr[4] = Convert.ToByte(jihao.ToString());
           temparr[5] = 0;
           temparr[6] = 0x02;
           temparr[7] = 0x20;
           temparr[8] = 0x06;
           byte[] bytelist = new byte[11];
           for (int i = 0; i < 9; i++)
           {
               bytelist[i] = temparr[i];
           }
           bytelist[9] = Asyncparityz(temparr);
           bytelist[10] = 0x3;
           string resust = newUdpSend.UdpSendr(bytelist);
           // Count is the two bytes before the checksum and 0x03, returned as four hex characters;
           // a failed send returns "1" itself.
           return resust != "1" ? resust.Substring(resust.Length - 8, 4) : resust;
       }

       public string SelectUserInfo(int jihao)
       {
           byte[] temparr = new byte[9];
           temparr[0] = 0x02;
           temparr[1] = 0x53;
           temparr[2] = 0x4D;
           temparr[3] = 0;
           temparr[4] = Convert.ToByte(jihao.ToString());
           temparr[5] = 0;
           temparr[6] = 0x02;
           temparr[7] = 0x30;
           temparr[8] = 0x01;
           byte[] bytelist = new byte[11];
           for (int i = 0; i < 9; i++)
           {
               bytelist[i] = temparr[i];
           }
           bytelist[9] = Asyncparityz(temparr);
           bytelist[10] = 0x3;
           string resust = newUdpSend.UdpSendr(bytelist);
           // The whole reply is returned as hex text, or "1" on failure, and any parsing is left
           // to the caller.
           return resust;
       }
       //查询记录数



       public string SelectRecNum(int jihao)
       {
           byte[] temparr = new byte[9];
           temparr[0] = 0x02;
           temparr[1] = 0x53;
           temparr[2] = 0x4D;
           temparr[3] = 0;
           temparr[4] = Convert.ToByte(jihao.ToString());
           temparr[5] = 0;
           temparr[6] = 0x02;
           temparr[7] = 0x30;
           temparr[8] = 0x02;
           byte[] bytelist = new byte[11];
           for (int i = 0; i < 9; i++)
           {
               bytelist[i] = temparr[i];
           }
           bytelist[9] = Asyncparityz(temparr);
           bytelist[10] = 0x3;
           string resust = newUdpSend.UdpSendr(bytelist);
           // Same slice as SelectUserNum: the two bytes before the checksum and 0x03, as four hex
           // characters. A reply shorter than 8 characters throws.
           return resust != "1" ? resust.Substring(resust.Length - 8, 4) : resust;
       }


       //设置开门模式
       public bool Setopenmodel(int jihao, string model, string doornumber)
       {
           // The 11-byte body carries the door number at 9 and the mode at 10. The length byte 4
           // counts bytes 7 to 10.
           byte[] temparr = new byte[11];
           temparr[0] = 0x02;
           temparr[1] = 0x53;
           temparr[2] = 0x4D;
           temparr[3] = 0;
           temparr[4] = Convert.ToByte(jihao.ToString());
           temparr[5] = 0;
           temparr[6] = 04;
           temparr[7] = 0x40;
           temparr[8] = 0x06;
           // doornumber and model are decimal text, each stored as one byte. Values outside 0 to
           // 255 throw OverflowException.
           temparr[9] = Convert.ToByte(doornumber);
           temparr[10] = Convert.ToByte(model);
           byte[] bytelist = new byte[13];
           for (int i = 0; i < 11; i++)
           {
               bytelist[i] = temparr[i];
           }
           bytelist[11] = Asyncparityz(temparr);
           bytelist[12] = 0x3;

           string resust = newUdpSend.UdpSendr(bytelist);
           if (resust.Length > 2 && resust.Substring(resust.Length - 6, 2) == "30")
           {
               return true;
           }
           else
           {
               return false;
           }
       }

       /// <summary>
       ///门常开查询设置


       /// </summary>
       /// <param name="jihao">从端口地址</param>
       /// <returns></returns>

       public bool Doornormallyopenset(int jihao, string doornumber, string dtstart1, string dtend1, string dtstart2, string dtend2)
       {
           // The 18-byte body carries the door number and two periods. The length byte 11 counts
           // bytes 7 to 17.
           byte[] temparr = new byte[18];
           temparr[0] = 0x02;
           temparr[1] = 0x53;
           temparr[2] = 0x4D;
           temparr[3] = 0;
           temparr[4] = Convert.ToByte(jihao.ToString());
           temparr[5] = 0;
           temparr[6] = 11;
           temparr[7] = 0x40;
           temparr[8] = 0x01;
           temparr[9] = Convert.ToByte(doornumber.ToString());

           // Each period is sent as start hour, start minute, end hour and end minute, parsed by
           // Convert.ToDateTime and sent as decimal values. For example, 18:30 gives bytes 18 and
           // 30, that is 0x12 and 0x1E.
           temparr[10] = Convert.ToByte(Convert.ToDateTime(dtstart1).ToString("HH"));
           temparr[11] = Convert.ToByte(Convert.ToDateTime(dtstart1).ToString("mm"));

           temparr[12] = Convert.ToByte(Convert.ToDateTime(dtend1).ToString("HH"));
           temparr[13] = Convert.ToByte(Convert.ToDateTime(dtend1).ToString("mm"));

           temparr[14] = Convert.ToByte(Convert.ToDateTime(dtstart2).ToString("HH"));
           temparr[15] = Convert.ToByte(Convert.ToDateTime(dtstart2).ToString("mm"));

           temparr[16] = Convert.ToByte(Convert.ToDateTime(dtend2).ToString("HH"));
           temparr[17] = Convert.ToByte(Convert.ToDateTime(dtend2).ToString("mm"));

           byte[] bytelist = new byte[20];
           for (int i = 0; i < 18; i++)
           {
               bytelist[i] = temparr[i];
           }
           bytelist[18] = Asyncparityz(temparr);
           bytelist[19] = 0x3;

           string resust = newUdpSend.UdpSendr(bytelist);
           if (resust.Length > 2 && resust.Substring(resust.Length - 6, 2) == "30")
           {
               return true;
           }
           else
           {
               return false;
           }

       }
       /// <summary>
       /// 常开方式开门


       /// </summary>
       /// <param name="jihao"></param>
       /// <param name="doornumber"></param>
       /// <returns></returns>
       public bool normalopendoorset(int jihao, string doornumber)
       {
           // The 10-byte body has a single data byte, the door number, at 9. The length byte 3
           // counts bytes 7 to 9.
           byte[] temparr = new byte[10];
           temparr[0] = 0x02;
           temparr[1] = 0x53;
           temparr[2] = 0x4D;
           temparr[3] = 0;
           temparr[4] = Convert.ToByte(jihao.ToString());
           temparr[5] = 0;
           temparr[6] = 03;
           temparr[7] = 0x40;
           temparr[8] = 0x02;
           temparr[9] = Convert.ToByte(doornumber.ToString());

           byte[] bytelist = new byte[12];
           for (int i = 0; i < 10; i++)
           {
               bytelist[i] = temparr[i];
           }
           bytelist[10] = Asyncparityz(temparr);
           bytelist[11] = 0x3;

           string resust = newUdpSend.UdpSendr(bytelist);
           if (resust.Length > 2 && resust.Substring(resust.Length - 6, 2) == "30")
           {
               return true;
           }
           else
           {
               return false;
           }
       }


       /// <summary>
       /// 常关方式设置
       /// </summary>
       /// <param name="jihao"></param>
       /// <param name="doornumber"></param>
       /// <returns></returns>
       public bool normalclosedoorset(int jihao, string doornumber)
       {
           byte[] temparr = new byte[10];
           temparr[0] = 0x02;
           temparr[1] = 0x53;
           temparr[2] = 0x4D;
           temparr[3] = 0;
           temparr[4] = Convert.ToByte(jihao.ToString());
           temparr[5] = 0;
           temparr[6] = 03;
           temparr[7] = 0x40;
           // The frame is built like the one in normalopendoorset; only byte 8 differs.
           temparr[8] = 0x03;
           temparr[9] = Convert.ToByte(doornumber.ToString());
           byte[] bytelist = new byte[12];
           for (int i = 0; i < 10; i++)
           {
               bytelist[i] = temparr[i];
           }
           bytelist[10] = Asyncparityz(temparr);
           bytelist[11] = 0x3;
           string resust = newUdpSend.UdpSendr(bytelist);
           if (resust.Length > 2 && resust.Substring(resust.Length - 6, 2) == "30")
           {
               return true;
           }
           else
           {
               return false;
           }
       }
       //查询门禁点状态（门磁速状态、 与门常开状态）
       public string Doorstuats(int jihao)
       {
           // Status query with no data. The reply slice it uses is described at its return.
           byte[] temparr = new byte[9];
           temparr[0] = 0x02;
           temparr[1] = 0x53;
           temparr[2] = 0x4D;
           temparr[3] = 0;
           temparr[4] = Convert.ToByte(jihao.ToString());
           temparr[5] = 0;
           temparr[6] = 02;
           temparr[7] = 0x40;
           temparr[8] = 0x04;
           byte[] bytelist = new byte[11];
           for (int i = 0; i < 9; i++)
           {
               bytelist[i] = temparr[i];
           }
           bytelist[9] = Asyncparityz(temparr);
           bytelist[10] = 0x3;
           string resust = newUdpSend.UdpSendr(bytelist);

           // Status is the five bytes starting at reply byte 9; a failed send returns "1" itself,
           // a short reply throws.
           return resust != "1" ? resust.Substring(18, 10) : resust;
       }
       //远程开门
       public bool Pcocmdpen(int jihao, string doornumber)
       {
           byte[] temparr = new byte[10];
           temparr[0] = 0x02;
           temparr[1] = 0x53;
           temparr[2] = 0x4D;
           temparr[3] = 0;
           temparr[4] = Convert.ToByte(jihao.ToString());
           temparr[5] = 0;
           temparr[6] = 03;
           temparr[7] = 0x40;
           // Same frame shape as the door-mode commands, with byte 8 set to 0x05 and the door
           // number at 9.
           temparr[8] = 0x05;
           temparr[9] = Convert.ToByte(doornumber.ToString());
           byte[] bytelist = new byte[12];
           for (int i = 0; i < 10; i++)
           {
               bytelist[i] = temparr[i];
           }
           bytelist[10] = Asyncparityz(temparr);
           bytelist[11] = 0x3;
           string resust = newUdpSend.UdpSendr(bytelist);
           if (resust.Length > 2 && resust.Substring(resust.Length - 6, 2) == "30")
           {
               return true;
           }
           else
           {
               return false;
           }
       }

       /// <summary>
       ///控制器与上位机通讯检测


       /// </summary>
       /// <param name="jihao">从端口地址</param>
       /// <returns></returns>
       public bool Checkcommun(int jihao, string doornumber)
       {
           byte[] temparr = new byte[10];
           temparr[0] = 0x02;
           temparr[1] = 0x53;
           temparr[2] = 0x4D;
           temparr[3] = 0;
           temparr[4] = Convert.ToByte(jihao.ToString());
           temparr[5] = 0;
           temparr[6] = 03;
           // The reply is judged like the setting commands, so any reply whose status byte is 0x30
           // counts as a passed check.
           temparr[7] = 0x50;
           temparr[8] = 0x01;
           temparr[9] = Convert.ToByte(doornumber.ToString());
           byte[] bytelist = new byte[12];
           for (int i = 0; i < 10; i++)
           {
               bytelist[i] = temparr[i];
           }
           bytelist[10] = Asyncparityz(temparr);
           bytelist[11] = 0x3;
           string resust = newUdpSend.UdpSendr(bytelist);
           if (resust.Length > 2 && resust.Substring(resust.Length - 6, 2) == "30")
           {
               return true;
           }
           else
           {
               return false;
           }
       }

       /// <summary>
       ///读取控制器端口号


       /// </summary>
       /// <returns></returns>

       public string Readdevcnumber()
       {
           byte[] temparr = new byte[9];

           temparr[0] = 0x02;
           temparr[1] = 0x53;
           temparr[2] = 0x4D;
           temparr[3] = 0;
           // The address byte is fixed at 0 and the method takes no address parameter.
           temparr[4] = 0;
           temparr[5] = 0;
           temparr[6] = 0x02;
           temparr[7] = 0x50;
           temparr[8] = 0x02;

           //计算效验值

           byte[] bytelist = new byte[11];

           for (int i = 0; i < 9; i++)
           {
               bytelist[i] = temparr[i];
           }
           bytelist[9] = Asyncparityz(temparr);
           bytelist[10] = 0x3;

           string resust = newUdpSend.UdpSendr(bytelist);
           // The answer is the single byte before the checksum and 0x03, returned as two hex
           // characters. A failed send returns "1".
           return resust != "1" ? resust.Substring(resust.Length - 6, 2) : resust;
       }

       /// <summary>
       ///  设置控制器的端口地址


       /// </summary>
       /// <param name="oldjihao">灌入的端口地址</param>
       /// <param name="newjihao">需要改</param>
       /// <returns></returns>
       public bool loaddevcnumber(string oldjihao, string newjihao)
       {
           byte[] temparr = new byte[10];
           temparr[0] = 0x02;
           temparr[1] = 0x53;
           temparr[2] = 0x4D;
           temparr[3] = 0;
           // The frame goes to the address oldjihao, and newjihao at byte 9 is the value written.
           // Both are decimal text that must be 0 to 255.
           temparr[4] = Convert.ToByte(oldjihao.ToString());
           temparr[5] = 0;
           temparr[6] = 03;
           temparr[7] = 0x50;
           temparr[8] = 0x03;
           temparr[9] = Convert.ToByte(newjihao.ToString());

           byte[] bytelist = new byte[12];
           for (int i = 0; i < 10; i++)
           {
               bytelist[i] = temparr[i];
           }
           bytelist[10] = Asyncparityz(temparr);
           bytelist[11] = 0x3;
           string resust = newUdpSend.UdpSendr(bytelist);
           if (resust.Length > 2 && resust.Substring(resust.Length - 6, 2) == "30")
           {
               return true;
           }
           else
           {
               return false;
           }
       }

       /// <summary>
       /// 广播设置端口地址


       /// </summary>
       /// <param name="newjihao"></param>
       /// <returns></returns>
       public bool loaddevcnubroadcast(string newjihao)
       {
           byte[] temparr = new byte[10];
           temparr[0] = 0x02;
           temparr[1] = 0x53;
           temparr[2] = 0x4D;
           temparr[3] = 0; ;
           // The address byte is 0 instead of a target address; otherwise the frame matches
           // loaddevcnumber.
           temparr[4] = 0;
           temparr[5] = 0;
           temparr[6] = 03;
           temparr[7] = 0x50;
           temparr[8] = 0x03;
           temparr[9] = Convert.ToByte(newjihao.ToString());

           byte[] bytelist = new byte[12];
           for (int i = 0; i < 10; i++)
           {
               bytelist[i] = temparr[i];
           }
           bytelist[10] = Asyncparityz(temparr);
           bytelist[11] = 0x3;
           string resust = newUdpSend.UdpSendr(bytelist);
           if (resust.Length > 2 && resust.Substring(resust.Length - 6, 2) == "30")
           {
               return true;
           }
           else
           {
               return false;
           }
       }


       public bool Databaseinitialization()
       {

           byte[] temparr = new byte[9];
           temparr[0] = 0x02;
           temparr[1] = 0x53;
           temparr[2] = 0x4D;
           temparr[3] = 0; ;
           // The address is fixed at 0x01 here rather than taken from a parameter. The frame
           // carries no data.
           temparr[4] = 0x01;
           temparr[5] = 0x00;
           temparr[6] = 0x02;
           temparr[7] = 0x60;
           temparr[8] = 0x04;
           byte[] bytelist = new byte[11];
           for (int i = 0; i < 9; i++)
           {
               bytelist[i] = temparr[i];
           }
           bytelist[9] = Asyncparityz(temparr);
           bytelist[10] = 0x3;
           string resust = newUdpSend.UdpSendr(bytelist);
           if (resust.Length > 2 && resust.Substring(resust.Length - 6, 2) == "30")
           {
               return true;
           }
           else
           {
               return false;
           }
       }

       /// <summary>
       /// 设置公共密码

       /// </summary>
       /// <param name="jihao"></param>
       /// <param name="psword"></param>
       /// <param name="doornumber"></param>
       /// <returns></returns>
       public bool Setpublicpsword(int jihao, string psword, string doornumber)
       {
           byte[] temparr = new byte[13];
           temparr[0] = 0x02;
           temparr[1] = 0x53;
           temparr[2] = 0x4D;
           temparr[3] = 0;
           temparr[4] = Convert.ToByte(jihao.ToString());
           temparr[5] = 0;
           temparr[6] = 06;
           temparr[7] = 0x50;
           temparr[8] = 0x05;
           // The password is six hex digits packed two per byte at 9 to 11, followed by the door
           // number at 12. The length byte 6 counts bytes 7 to 12.
           temparr[9] = GetByte(psword)[0];
           temparr[10] = GetByte(psword)[1];
           temparr[11] = GetByte(psword)[2];
           temparr[12] = Convert.ToByte(doornumber.ToString());
           byte[] bytelist = new byte[15];
           for (int i = 0; i < 13; i++)
           {
               bytelist[i] = temparr[i];
           }
           bytelist[13] = Asyncparityz(temparr);
           bytelist[14] = 0x3;
           string resust = newUdpSend.UdpSendr(bytelist);
           if (resust.Length > 2 && resust.Substring(resust.Length - 6, 2) == "30")
           {
               return true;
           }
           else
           {
               return false;
           }
       }
       //胁迫密码设置
       public bool Antistresspsword(int jihao, string psword)
       {
           byte[] temparr = new byte[12];
           temparr[0] = 0x02;
           temparr[1] = 0x53;
           temparr[2] = 0x4D;
           temparr[3] = 0;
           temparr[4] = Convert.ToByte(jihao.ToString());
           temparr[5] = 0;
           temparr[6] = 05;
           temparr[7] = 0x50;
           temparr[8] = 0x06;
           // The same three password bytes as Setpublicpsword but no door byte, so the length is 5
           // and the body is 12 bytes.
           temparr[9] = GetByte(psword)[0];
           temparr[10] = GetByte(psword)[1];
           temparr[11] = GetByte(psword)[2];
           byte[] bytelist = new byte[14];
           for (int i = 0; i < 12; i++)
           {
               bytelist[i] = temparr[i];
           }
           bytelist[12] = Asyncparityz(temparr);
           bytelist[13] = 0x3;
           string resust = newUdpSend.UdpSendr(bytelist);
           if (resust.Length > 2 && resust.Substring(resust.Length - 6, 2) == "30")
           {
               return true;
           }
           else
           {
               return false;
           }
       }

       /// <summary>
       /// 脚印超时上报设置


       /// </summary>
       /// <param name="jihao"></param>
       /// <param name="dt"></param>
       /// <returns></returns>
       public bool Overtimereport(int jihao, DateTime dt)
       {
           byte[] temparr = new byte[11];
           temparr[0] = 0x02;
           temparr[1] = 0x53;
           temparr[2] = 0x4D;
           temparr[3] = 0;
           temparr[4] = Convert.ToByte(jihao.ToString());
           temparr[5] = 0;
           temparr[6] = 04;
           temparr[7] = 0x50;
           temparr[8] = 0x0a;
           // Only the hour and minute of dt are sent, as decimal values, so 07:05 gives 0x07 and
           // 0x05.
           temparr[9] = Convert.ToByte(dt.ToString("HH"));
           temparr[10] = Convert.ToByte(dt.ToString("mm"));
           byte[] bytelist = new byte[13];
           for (int i = 0; i < 11; i++)
           {
               bytelist[i] = temparr[i];
           }
           bytelist[11] = Asyncparityz(temparr);
           bytelist[12] = 0x3;
           string resust = newUdpSend.UdpSendr(bytelist);
           if (resust.Length > 2 && resust.Substring(resust.Length - 6, 2) == "30")
           {
               return true;
           }
           else
           {
               return false;
           }
       }

       /// <summary>
       /// 设置面板点位数量


       /// </summary>
       /// <param name="jihao"></param>
       /// <param name="lushu"></param>
       /// <param name="jiedianshu"></param>
       /// <returns></returns>
       public bool Setpanelpointnumber(int jihao, int lushu, int jiedianshu)
       {
           byte[] temparr = new byte[11];
           temparr[0] = 0x02;
           temparr[1] = 0x53;
           temparr[2] = 0x4D;
           temparr[3] = 0;
           temparr[4] = Convert.ToByte(jihao.ToString());
           temparr[5] = 0;
           temparr[6] = 04;
           temparr[7] = 0x50;
           temparr[8] = 0x0b;
           // Both counts go as single bytes and must be 0 to 255, or the conversion throws before
           // sending.
           temparr[9] = Convert.ToByte(lushu.ToString());
           temparr[10] = Convert.ToByte(jiedianshu.ToString());
           byte[] bytelist = new byte[13];
           for (int i = 0; i < 11; i++)
           {
               bytelist[i] = temparr[i];
           }
           bytelist[11] = Asyncparityz(temparr);
           bytelist[12] = 0x3;
           string resust = newUdpSend.UdpSendr(bytelist);
           if (resust.Length > 2 && resust.Substring(resust.Length - 6, 2) == "30")
           {
               return true;
           }
           else
           {
               return false;
           }
       }

       /// <summary>
       /// 设置控制器通讯相关参数
       /// </summary>
       /// <param name="jihao"></param>
       /// <param name="serverport">上位机端口</param>
       /// <param name="clientport">门禁控制器端口</param>
       /// <param name="ipadrr">门禁控制器IP地址</param>
       /// <param name="netmask">门禁控制器子网掩码</param>
       /// <param name="gw">门禁控制器网关</param>
       public void Setportinterface(int jihao, string serverport, string clientport, string ipadrr, string netmask, string gw)
       {

           // Ports are sent as two bytes, high byte first; addresses must be IPv4 so
           // GetAddressBytes yields four bytes.
           byte[] temparr = new byte[25];
           temparr[0] = 0x02;
           temparr[1] = 0x53;
           temparr[2] = 0x4D;
           temparr[3] = 0;
           temparr[4] = Convert.ToByte(jihao.ToString());
           temparr[5] = 0;
           // The length 18 counts bytes 7 to 24: two bytes at 7 and 8, two two-byte ports and
           // three four-byte IPv4 addresses.
           temparr[6] = 18;
           temparr[7] = 0x50;
           temparr[8] = 0x0c;
           temparr[9] = Getporttobyte(serverport)[0];
           temparr[10] = Getporttobyte(serverport)[1];

           temparr[11] = Getporttobyte(clientport)[0];
           temparr[12] = Getporttobyte(clientport)[1];

           temparr[13] = Getiptobyte(ipadrr)[0];
           temparr[14] = Getiptobyte(ipadrr)[1];
           temparr[15] = Getiptobyte(ipadrr)[2];
           temparr[16] = Getiptobyte(ipadrr)[3];

           temparr[17] = Getiptobyte(netmask)[0];
           temparr[18] = Getiptobyte(netmask)[1];
           temparr[19] = Getiptobyte(netmask)[2];
           temparr[20] = Getiptobyte(netmask)[3];

           temparr[21] = Getiptobyte(gw)[0];
           temparr[22] = Getiptobyte(gw)[1];
           temparr[23] = Getiptobyte(gw)[2];
           temparr[24] = Getiptobyte(gw)[3];
           byte[] bytelist = new byte[27];
           for (int i = 0; i < 25; i++)
           {
               bytelist[i] = temparr[i];
           }
           bytelist[25] = Asyncparityz(temparr);
           bytelist[26] = 0x3;
           string resust = newUdpSend.UdpSendr(bytelist);
       }

       /// <summary>
       /// 读取控制器版本
       /// </summary>
       /// <param name="jihao"></param>
       /// <returns></returns>
       public string Readversion(int jihao)
       {
           byte[] temparr = new byte[9];
           temparr[0] = 0x02;
           temparr[1] = 0x53;
           temparr[2] = 0x4D;
           temparr[3] = 0;
           temparr[4] = Convert.ToByte(jihao.ToString());
           temparr[5] = 0;
           temparr[6] = 02;
           temparr[7] = 0x60;
           temparr[8] = 0x05;
           byte[] bytelist = new byte[11];
           for (int i = 0; i < 9; i++)
           {
               bytelist[i] = temparr[i];
           }
           bytelist[9] = Asyncparityz(temparr);
           bytelist[10] = 0x3;
           string resust = newUdpSend.UdpSendr(bytelist);
           if (resust != "1")
           {

               // The version is the three bytes before the checksum and 0x03, six hex characters.
               // A reply shorter than 10 characters throws.
               return resust.Substring(resust.Length - 10, 6);
           }

           else
           {
               return resust;
           }
       }

       //通用方法

       /// <summary>
       /// 门禁控制器IP地址转byte
       /// </summary>
       /// <param name="str"></param>
       /// <returns></returns>
       public byte[] Getiptobyte(string str)
       {
           byte[] ip = new byte[4];
           // IPAddress.Parse throws FormatException for text that is not an IP address.
           ip = IPAddress.Parse(str).GetAddressBytes();
           return ip;

       }
       /// <summary>
       /// 门禁控制器上位机端口地址


       /// </summary>
       /// <param name="port"></param>
       /// <returns></returns>
       public byte[] Getporttobyte(string port)
       {
           byte[] portbyte = new byte[2];
           // High byte first, so 10012 = 0x271C becomes 0x27, 0x1C.
           portbyte[0] = Convert.ToByte(Convert.ToInt32(port) / 256);
           // A port above 65535 makes the high byte exceed 255, and Convert.ToByte throws
           // OverflowException.
           portbyte[1] = Convert.ToByte(Convert.ToInt32(port) % 256);
           return portbyte;
       }
       //反转字符床

       private string reverseString(string str)
       {

           char[] arrstr = str.ToCharArray();
           string result = "";
           foreach (char s in arrstr)
           {
               // Each character is put in front of the ones before it, so "abc" becomes "cba".
               result = s + result;
           }
           return result;
       }

       /// <summary>
       /// 门禁控制器地址转换


       /// </summary>
       /// <param name="dvenumber"></param>
       /// <returns></returns>
       public byte[] GetDvenum(int dvenumber)
       {
           byte[] dvebyte = new byte[2];
           dvebyte[0] = 0x00;
           // The address becomes a zero high byte and a low byte parsed as decimal: 5 gives 0x00
           // and 0x05.
           dvebyte[1] = Convert.ToByte(dvenumber.ToString());
           return dvebyte;
       }
       /// <summary>
       /// 字符串切成整数位 
       /// </summary>
       /// <param name="str"></param>
       /// <returns></returns>
       public string[] GetString(string str)
       {
           List<string> strr = new List<string>();
           // Splits the text into two-character pieces and drops an odd last character. An empty
           // or one-character string gives a single empty element, because splitting an empty
           // string returns one entry.
           for (int i = 0; i < str.Length / 2; i++)
           {
               strr.Add(str.Substring(i * 2, 2));
           }
           string childstr = String.Join(",", strr);

           return childstr.Split(',');
       }
       /// <summary>
       /// 字符串转hex
       /// </summary>
       /// <param name="str"></param>
       /// <returns></returns>
       public byte[] GetByte(string str)
       {
           string[] childstrarr = this.GetString(str);
           byte[] childerbyte = new byte[childstrarr.Length];
           for (int i = 0; i < childstrarr.Length; i++)
           {
               // Each pair is read as hex, so "1A" becomes 0x1A and "12" becomes 0x12. A non-hex
               // pair, or the single empty element from a too-short string, throws.
               childerbyte[i] = Convert.ToByte(childstrarr[i].ToString(), 16);
           }
           return childerbyte;

       }
       /// <summary>
       /// 计算校验值
       /// </summary>
       /// <param name="data"></param>
       /// <returns></returns>
       public byte Asyncparity(byte[] data)
       {

           byte resust = 0;

           // Starting at byte 1 leaves out the leading 0x02. The fixed bound of 138 matches
           // Holidayset's frame body, and a shorter array throws IndexOutOfRangeException.
           resust = (byte)(data[1] ^ data[2]);

           for (int i = 3; i < 138; i++)
           {

               resust = (byte)(resust ^ data[i]);

           }

           // Converting to hex text and back returns the same value as resust.
           string s = Convert.ToString(resust, 16);
           if (s.Length < 2)
           {
               s = "0" + s;
           }
           return Convert.ToByte(s.ToUpper(), 16);

       }

       /// <summary>
       /// 计算可变长度数据的校验值


       /// </summary>
       /// <param name="data"></param>
       /// <returns></returns>
       public byte Asyncparityz(byte[] data)
       {

           byte resust = 0;

           // XOR of every byte from index 1 to the end of the array, so trailing zero padding does
           // not change it. An array shorter than 3 bytes throws.
           resust = (byte)(data[1] ^ data[2]);

           for (int i = 3; i < data.Length; i++)
           {

               resust = (byte)(resust ^ data[i]);

           }

           // Converting to hex text and back returns the same byte.
           string s = Convert.ToString(resust, 16);
           if (s.Length < 2)
           {
               s = "0" + s;
           }
           return Convert.ToByte(s.ToUpper(), 16);

       }

       //计算校验值


       public byte Asyncparity(string str)
       {

           byte resust = 0;
           List<string> li = new List<string>();
           // Takes hex text without the leading 02, as LoadTime and ReadTime pass it. It needs at
           // least 4 characters, two bytes, or sarr[1] throws.
           for (int i = 0; i < str.Length / 2; i++)
           {
               li.Add(str.Substring(i * 2, 2));
           }
           string childstr = String.Join(",", li);

           string[] sarr = childstr.Split(',');
           // For example, "534D" gives 0x53 ^ 0x4D = 0x1E. Each further pair is then XORed in
           // turn.
           resust = (byte)(Convert.ToByte(sarr[0], 16) ^ Convert.ToByte(sarr[1], 16));

           for (int i = 2; i < sarr.Length; i++)
           {
               resust = (byte)(resust ^ Convert.ToByte(sarr[i], 16));
           }

           string s = Convert.ToString(resust, 16);
           if (s.Length < 2)
           {
               s = "0" + s;
           }
           return Convert.ToByte(s.ToUpper(), 16);

       }






   }

   public class newUdpSend
   {
       /// <summary>
       /// Created when newUdpSend is first used and bound to newSendBell.localport at that moment.
       /// If that port is already taken, creation fails and the type cannot be used.
       /// </summary>
       public static UdpClient Client = new UdpClient(newSendBell.localport);

       /// <summary>
       /// Counts sends since the last reply; after five sends without a reply the next call
       /// returns "1" without sending and starts the count again.
       /// </summary>
       private static int Sendcount = 0;
       /// <summary>
       /// Sends one frame and waits for one datagram. The target IP and port are read from
       /// newSendBell on every call, so changing them takes effect on the next send.
       /// </summary>
       public static string UdpSendr(byte[] Data)
       {
           Sendcount = Sendcount + 1;

           try
           {
               if (Sendcount < 6)
               {
                   // Parsing the IP happens inside the try, so malformed text in
                   // newSendBell.ipadress also ends as "1".
                   IPEndPoint remoteEndPoint = new IPEndPoint(IPAddress.Parse(newSendBell.ipadress), newSendBell.serport);
                   Client.Send(Data, Data.Length, remoteEndPoint);
                   string oldstr = ByteToHexString(Data);
                   IPEndPoint ipep = new IPEndPoint(IPAddress.Any, 0);
                   // Receive blocks for up to 500 ms. A timeout throws SocketException, which the
                   // catch turns into "1" without resetting Sendcount.
                   Client.Client.ReceiveTimeout = 500;
                   byte[] recvBuffer = Client.Receive(ref ipep);
                   if (recvBuffer.Length == 0)
                   {
                       return "1";
                   }
                   else
                   {
                       // Only a non-empty reply resets the count of sends without an answer.
                       Sendcount = 0;
                       return ByteToHexString(recvBuffer);
                   }
               }
               else
               {
                   Sendcount = 0;
                   return "1";
               }
           }
           catch
           {

               // Every exception ends as "1", the same value callers get when sending is skipped.
               return "1";
           }

       }


       /// <summary>
       /// 字节转换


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
                   // Two uppercase hex digits per byte, so 0x03 becomes "03" and 0x1E becomes
                   // "1E". A null array gives an empty string.
                   returnStr += bytes[i].ToString("X2");
               }
           }
           return returnStr;
       }


   }
}
