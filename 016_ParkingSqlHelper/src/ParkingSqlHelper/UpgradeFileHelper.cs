/*
 * Builds and reads upgrade package files that bundle several files, each with a header record,
 * into one stream that ends in an XOR checksum byte. A file starts with a format byte, 0x01 or
 * 0x02. CreateUPKFile_V1 and CreateUPKFile_V2 write entries after that byte and append the
 * checksum. ReadUPKFile checks the checksum, then hands the stream to the matching reader, which
 * returns each entry's UpgradePackInfo mapped to its content in a MemoryStream. The two formats
 * differ only in how the release date is stored: V1 uses a 4-byte yyyyMMdd integer, V2 uses five
 * bit-packed bytes from DateTimeToBytes that ReadReleseDate decodes. Numbers go through
 * BitConverter, so they are in the machine's byte order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using ParkingModel;

namespace ParkingSqlHelper
{
    /// <summary>
    /// 升级文件操作
    /// </summary>
    public class UpgradeFileHelper
    {
        /// <summary>
        /// XOR方式的校验码
        /// </summary>
        /// <param name="stream"></param>
        /// <param name="StartIndex"></param>
        /// <param name="EndIndex"></param>
        /// <returns></returns>
        public static byte GetXorChecksum(System.IO.Stream stream, long StartIndex = 0, long? EndIndex = null)
        {
            // XORs every byte from StartIndex through EndIndex inclusive. It returns 0 when the
            // stream is null or the range holds fewer than two bytes. For example, StartIndex 0
            // and EndIndex 3 read bytes 0 and 1 before the loop, then bytes 2 and 3 on i = 1 and i
            // = 2.
            byte ret = 0; //初始化校验码
            if (stream == null)
                return ret;
            // With no EndIndex the range runs to the last byte, so the stream is read to its end
            // and Position is left at Length. The writers rely on this to append the checksum
            // right after the data.
            if (EndIndex == null)
                EndIndex = stream.Length - 1;
            if (EndIndex <= StartIndex)
                return ret;
            // Position is moved here and the caller's position is lost; ReadUPKFile sets it again
            // afterwards.
            stream.Position = StartIndex;
            ret = (byte)(stream.ReadByte() ^ stream.ReadByte());//两字节异或起始
            for (long i = StartIndex + 1; i < EndIndex.Value; i++)
            {
                ret = (byte)(ret ^ (byte)stream.ReadByte());//继续异或
            }
            return ret;
        }

        /// <summary>
        /// 读取升级文件
        /// </summary>
        /// <param name="FileName"></param>
        /// <returns></returns>
        public static Dictionary<UpgradePackInfo, MemoryStream> ReadUPKFile(string FileName)
        {
            // Returns null for a file shorter than two bytes and throws if the stored checksum
            // does not match. Otherwise it returns the dictionary built by the reader that the
            // first byte selects.
            FileStream frmUp = null;
            Dictionary<UpgradePackInfo, MemoryStream> ret = null;
            try
            {
                frmUp = new FileStream(FileName, FileMode.Open, FileAccess.Read);
                if (frmUp.Length < 2)//检验码占用1个字节
                    return null;
                //检查文件校验码
                frmUp.Position = frmUp.Length - 1;
                byte SaveChecksum = (byte)frmUp.ReadByte();
                // The last byte is the checksum. It covers bytes 0 through Length - 2, which is
                // everything before it, including the format byte.
                if (UpgradeFileHelper.GetXorChecksum(frmUp, 0, frmUp.Length - 2) != SaveChecksum)
                    throw new Exception("Failed to check upgrade file");
                frmUp.Position = 0;
                byte FormatVersion = (byte)frmUp.ReadByte();
                // Any format byte other than 0x02, unknown values included, is read as V1. The
                // chosen reader starts at Position 1, just after this byte.
                switch (FormatVersion)//根据不同文件格式读取
                {
                    case 0x01://V1版格式
                    default:
                        ret = ReadUPKFile_V1(frmUp);
                        break;
                    case 0x02://V2版格式
                        ret = ReadUPKFile_V2(frmUp);
                        break;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // This also runs on the early null return, so the file is closed on every path.
                if (frmUp != null)
                    frmUp.Close();
            }
            return ret;
        }

        /// <summary>
        /// 读取V1版本升级文件，返回升级文件记录和升级内容
        /// </summary>
        /// <param name="stream"></param>
        /// <returns></returns>
        protected static Dictionary<UpgradePackInfo, MemoryStream> ReadUPKFile_V1(Stream stream)
        {
            // Each V1 entry is laid out as: type (1 byte), client type (Int16), release date
            // (Int32), version number (Int32), version text (1-byte length + UTF-8), memo (Int16
            // length + UTF-8), file path (1-byte length + UTF-8), content (Int32 length + bytes).
            byte[] buffer;
            string strDate;
            MemoryStream mstrm = null;
            UpgradePackInfo packInfo;
            //读取升级文件
            Dictionary<UpgradePackInfo, MemoryStream> ret = null;
            ret = new Dictionary<UpgradePackInfo, MemoryStream>();
            // After the last entry, Position equals Length - 1, which is the checksum byte, so
            // this test fails and the loop ends.
            while (stream.Position < stream.Length - 2)//检验码占用1个字节
            {
                packInfo = new UpgradePackInfo();
                packInfo.UpgradeType = (byte)stream.ReadByte();
                buffer = new byte[2];
                stream.Read(buffer, 0, buffer.Length);
                packInfo.ClientType = BitConverter.ToInt16(buffer, 0);
                buffer = new byte[4];
                stream.Read(buffer, 0, buffer.Length);
                // The date is stored as the integer whose digits are yyyyMMdd. Inserting dashes at
                // 4 and 7 turns the eight digits into yyyy-MM-dd for DateTime.Parse.
                strDate = BitConverter.ToInt32(buffer, 0).ToString();
                strDate = strDate.Insert(4, "-");
                strDate = strDate.Insert(7, "-");
                packInfo.ReleaseDate = DateTime.Parse(strDate);
                buffer = new byte[4];
                stream.Read(buffer, 0, buffer.Length);
                packInfo.VersionNO = BitConverter.ToInt32(buffer, 0);
                // ID serves as a scratch length for each variable-length part, so when the entry
                // is added it holds the content length, which is read last.
                packInfo.ID = (byte)stream.ReadByte();
                buffer = new byte[packInfo.ID];
                stream.Read(buffer, 0, buffer.Length);
                packInfo.Version = Encoding.UTF8.GetString(buffer);
                buffer = new byte[2];
                stream.Read(buffer, 0, buffer.Length);
                packInfo.ID = BitConverter.ToInt16(buffer, 0);
                buffer = new byte[packInfo.ID];
                stream.Read(buffer, 0, buffer.Length);
                packInfo.Memo = Encoding.UTF8.GetString(buffer);
                packInfo.ID = (byte)stream.ReadByte();
                buffer = new byte[packInfo.ID];
                stream.Read(buffer, 0, buffer.Length);
                packInfo.FilePath = Encoding.UTF8.GetString(buffer);

                buffer = new byte[4];
                stream.Read(buffer, 0, buffer.Length);
                packInfo.ID = BitConverter.ToInt32(buffer, 0);
                buffer = new byte[packInfo.ID];
                stream.Read(buffer, 0, buffer.Length);
                mstrm = new System.IO.MemoryStream(buffer);
                ret.Add(packInfo, mstrm);

            }
            return ret;
        }

        /// <summary>
        /// 创建V1版本升级文件
        /// </summary>
        /// <param name="lstPackInfo">升级包信息结合，不允许为空</param>
        /// <param name="FileName">升级文件名，不可为空</param>
        /// <param name="dic">升级包信息的需合并的文件，为null时根据升级记录中的文件路径合并文件，优先使用dic中的内容</param>
        public static void CreateUPKFile_V1(List<UpgradePackInfo> lstPackInfo, string FileName, Dictionary<UpgradePackInfo, MemoryStream> dic = null)
        {
            // Every entry is checked first, so invalid input throws before the output file is
            // created or truncated. An empty list returns without writing anything.
            byte[] bytes = null;
            int i = 0;
            if (lstPackInfo.Count <= 0)
                return;
            foreach (UpgradePackInfo item in lstPackInfo)
            {
                if (item.Version == null || item.Version.Trim().Length <= 0)
                    throw new Exception("Version can't be empty");
                // The trimmed Version is stored back into the caller's item, so the list is
                // changed even if a later check throws.
                item.Version = item.Version.Trim();

                bytes = System.Text.Encoding.UTF8.GetBytes(item.Version);
                // The length is written as a single byte, so UTF-8 text longer than 255 bytes is
                // rejected here.
                if (bytes.Length > 255)
                    throw new Exception("Version's length can't more than 255");
                //检查是否需要合并文件，并确认需要合并的文件是否存在
                if (item.UpgradeFileExists == true)
                {
                    // Content comes from disk when UpgradeFileExists is true; otherwise dic must
                    // hold a non-null stream for this item.
                    if (System.IO.File.Exists(item.FilePath) == false)
                        throw new Exception(string.Format("Upgrade file not found: {0}", item.FilePath));
                }
                else//否则检查合并文件内容
                {
                    if (dic == null || dic.ContainsKey(item) == false)
                        throw new Exception("Upgrade file dictionary not found");
                    if (dic[item] == null)
                        throw new Exception("Upgrade file dictionary is empty");
                }
            }
            FileStream frmCombine = null;
            try
            {
                // ReadWrite access is needed because GetXorChecksum reads the written bytes back
                // before the checksum is appended.
                frmCombine = new FileStream(FileName, FileMode.Create, FileAccess.ReadWrite);
                // Format byte 0x01 makes ReadUPKFile choose ReadUPKFile_V1.
                frmCombine.WriteByte(0x01);
                foreach (UpgradePackInfo item in lstPackInfo)
                {
                    frmCombine.WriteByte(item.UpgradeType);
                    frmCombine.Write(BitConverter.GetBytes(item.ClientType), 0, 2);
                    //发布日期
                    i = int.Parse(item.ReleaseDate.ToString("yyyyMMdd"));
                    frmCombine.Write(BitConverter.GetBytes(i), 0, 4);

                    frmCombine.Write(BitConverter.GetBytes(item.VersionNO), 0, 4);

                    bytes = System.Text.Encoding.UTF8.GetBytes(item.Version);
                    frmCombine.WriteByte((byte)bytes.Length);
                    frmCombine.Write(bytes, 0, bytes.Length);

                    // The memo length is written as 2 bytes; ReadUPKFile_V1 reads it back as
                    // Int16.
                    bytes = System.Text.Encoding.UTF8.GetBytes(item.Memo);
                    frmCombine.Write(BitConverter.GetBytes((Int16)bytes.Length), 0, 2);
                    frmCombine.Write(bytes, 0, bytes.Length);

                    // For files on disk only the extension is stored, so a path ending in .dll
                    // gives ".dll". Dictionary entries store FilePath as given.
                    if (item.UpgradeFileExists == true)//需要读取文件时,写入文件名及后缀作为路径部分
                    {
                        bytes = System.Text.Encoding.UTF8.GetBytes(System.IO.Path.GetExtension(item.FilePath));
                    }
                    else//使用文件字典中的文件信息
                    {
                        bytes = System.Text.Encoding.UTF8.GetBytes(item.FilePath);
                    }

                    frmCombine.WriteByte((byte)bytes.Length);
                    frmCombine.Write(bytes, 0, bytes.Length);

                    //内容写入长度为4byte
                    bytes = item.UpgradeFileExists == true ? System.IO.File.ReadAllBytes(item.FilePath) : dic[item].ToArray();//读取文件或读取记录的文件内容
                    // The 4-byte length comes before the content, so the reader knows how many
                    // bytes to take.
                    frmCombine.Write(BitConverter.GetBytes(bytes.Length), 0, 4);
                    frmCombine.Write(bytes, 0, bytes.Length);



                }

                // The checksum covers the whole file so far, starting with the format byte.
                // GetXorChecksum leaves Position at the end, so WriteByte appends it as the final
                // byte.
                frmCombine.WriteByte(UpgradeFileHelper.GetXorChecksum(frmCombine));//写入校验码
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                if (frmCombine != null)
                    frmCombine.Close();//关闭合并文件
            }
        }

        /// <summary>
        /// 读取V2版本升级文件，返回升级文件记录和升级内容
        /// </summary>
        /// <param name="stream"></param>
        /// <returns></returns>
        protected static Dictionary<UpgradePackInfo, MemoryStream> ReadUPKFile_V2(Stream stream)
        {
            // Uses the same entry layout as ReadUPKFile_V1, except that the release date takes 5
            // bit-packed bytes decoded by ReadReleseDate instead of a 4-byte integer.
            byte[] buffer;
            MemoryStream mstrm = null;
            UpgradePackInfo packInfo;
            //读取升级文件
            Dictionary<UpgradePackInfo, MemoryStream> ret = null;
            ret = new Dictionary<UpgradePackInfo, MemoryStream>();
            while (stream.Position < stream.Length - 2)//检验码占用1个字节
            {
                packInfo = new UpgradePackInfo();
                packInfo.UpgradeType = (byte)stream.ReadByte();
                buffer = new byte[2];
                stream.Read(buffer, 0, buffer.Length);
                packInfo.ClientType = BitConverter.ToInt16(buffer, 0);
                buffer = new byte[5];
                stream.Read(buffer, 0, buffer.Length);
                packInfo.ReleaseDate = ReadReleseDate(buffer);
                buffer = new byte[4];
                stream.Read(buffer, 0, buffer.Length);
                packInfo.VersionNO = BitConverter.ToInt32(buffer, 0);
                packInfo.ID = (byte)stream.ReadByte();
                buffer = new byte[packInfo.ID];
                stream.Read(buffer, 0, buffer.Length);
                packInfo.Version = Encoding.UTF8.GetString(buffer);
                buffer = new byte[2];
                stream.Read(buffer, 0, buffer.Length);
                packInfo.ID = BitConverter.ToInt16(buffer, 0);
                buffer = new byte[packInfo.ID];
                stream.Read(buffer, 0, buffer.Length);
                packInfo.Memo = Encoding.UTF8.GetString(buffer);
                packInfo.ID = (byte)stream.ReadByte();
                buffer = new byte[packInfo.ID];
                stream.Read(buffer, 0, buffer.Length);
                packInfo.FilePath = Encoding.UTF8.GetString(buffer);

                buffer = new byte[4];
                stream.Read(buffer, 0, buffer.Length);
                packInfo.ID = BitConverter.ToInt32(buffer, 0);
                buffer = new byte[packInfo.ID];
                stream.Read(buffer, 0, buffer.Length);
                mstrm = new System.IO.MemoryStream(buffer);
                ret.Add(packInfo, mstrm);

            }
            return ret;
        }

        /// <summary>
        /// 创建V2版本升级文件，V2版本发布日期采用自定义格式
        /// </summary>
        /// <param name="lstPackInfo">升级包信息结合，不允许为空</param>
        /// <param name="FileName">升级文件名，不可为空</param>
        /// <param name="dic">升级包信息的需合并的文件，为null时根据升级记录中的文件路径合并文件，优先使用dic中的内容</param>
        public static void CreateUPKFile_V2(List<UpgradePackInfo> lstPackInfo, string FileName, Dictionary<UpgradePackInfo, MemoryStream> dic = null)
        {
            // Uses the same checks and layout as CreateUPKFile_V1, except that the format byte is
            // 0x02 and the release date goes through DateTimeToBytes. Seconds are kept and
            // milliseconds are dropped.
            byte[] bytes = null;
            if (lstPackInfo.Count <= 0)
                return;
            foreach (UpgradePackInfo item in lstPackInfo)
            {
                if (item.Version == null || item.Version.Trim().Length <= 0)
                    throw new Exception("Version can't be empty");
                item.Version = item.Version.Trim();

                bytes = System.Text.Encoding.UTF8.GetBytes(item.Version);
                if (bytes.Length > 255)
                    throw new Exception("Version's length can't more than 255");
                //检查是否需要合并文件，并确认需要合并的文件是否存在
                if (item.UpgradeFileExists == true)
                {
                    if (System.IO.File.Exists(item.FilePath) == false)
                        throw new Exception(string.Format("Upgrade file not found: {0}", item.FilePath));
                }
                else//否则检查合并文件内容
                {
                    if (dic == null || dic.ContainsKey(item) == false)
                        throw new Exception("Upgrade file dictionary not found");
                    if (dic[item] == null)
                        throw new Exception("Upgrade file dictionary is empty");
                }
            }
            FileStream frmCombine = null;
            try
            {
                frmCombine = new FileStream(FileName, FileMode.Create, FileAccess.ReadWrite);
                frmCombine.WriteByte(0x02);//升级文件V2版本
                foreach (UpgradePackInfo item in lstPackInfo)
                {
                    frmCombine.WriteByte(item.UpgradeType);
                    frmCombine.Write(BitConverter.GetBytes(item.ClientType), 0, 2);
                    // Writes five bytes, matching the 5-byte read in ReadUPKFile_V2.
                    bytes = DateTimeToBytes(item.ReleaseDate);
                    frmCombine.Write(bytes, 0, bytes.Length);

                    frmCombine.Write(BitConverter.GetBytes(item.VersionNO), 0, 4);

                    bytes = System.Text.Encoding.UTF8.GetBytes(item.Version);
                    frmCombine.WriteByte((byte)bytes.Length);
                    frmCombine.Write(bytes, 0, bytes.Length);

                    bytes = System.Text.Encoding.UTF8.GetBytes(item.Memo);
                    frmCombine.Write(BitConverter.GetBytes((Int16)bytes.Length), 0, 2);
                    frmCombine.Write(bytes, 0, bytes.Length);

                    if (item.UpgradeFileExists == true)//需要读取文件时,写入文件名及后缀作为路径部分
                    {
                        bytes = System.Text.Encoding.UTF8.GetBytes(System.IO.Path.GetExtension(item.FilePath));
                    }
                    else//使用文件字典中的文件信息
                    {
                        bytes = System.Text.Encoding.UTF8.GetBytes(item.FilePath);
                    }

                    frmCombine.WriteByte((byte)bytes.Length);
                    frmCombine.Write(bytes, 0, bytes.Length);

                    //内容写入长度为4byte
                    bytes = item.UpgradeFileExists == true ? System.IO.File.ReadAllBytes(item.FilePath) : dic[item].ToArray();//读取文件或读取记录的文件内容
                    frmCombine.Write(BitConverter.GetBytes(bytes.Length), 0, 4);
                    frmCombine.Write(bytes, 0, bytes.Length);



                }

                frmCombine.WriteByte(UpgradeFileHelper.GetXorChecksum(frmCombine));//写入校验码
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                if (frmCombine != null)
                    frmCombine.Close();//关闭合并文件
            }
        }

        /// <summary>
        /// 将字节数组解析成DateTime结构
        /// </summary>
        /// <param name="buffer"></param>
        /// <param name="StartIndex"></param>
        /// <returns></returns>
        protected static DateTime ReadReleseDate(byte[] buffer, int StartIndex = 0)
        {

            // Reverses DateTimeToBytes. Bytes 0-1 hold the year in their top 14 bits and the
            // month's high 2 bits in their low 2. Byte 2 holds the month's low 2 bits, 5 bits of
            // day and the hour's high bit. Byte 3 holds the hour's low 4 bits and the minute's
            // high 4. Byte 4 holds the minute's low 2 bits and 6 bits of second.
            ushort year = BitConverter.ToUInt16(buffer, 0);//取前两个字节
            //bitconvert取16位的值（两个字节），月份的高2位在第2byte的低2位，
            byte month = (byte)((year & 0x0003) << 2);
            year = (ushort)(year >> 2);

            byte day = (byte)((buffer[2] & 0x3F) >> 1);
            month = (byte)(month | (buffer[2] >> 6));


            // Example: with hour bit 0 in byte 2, byte 3 = 0xDB and byte 4 = 0x5E, the result is
            // hour (0 << 4) | 0xD = 13, minute (0xB << 2) | 1 = 45 and second 0x5E & 0x3F = 30.
            byte hour = (byte)((buffer[2] & 0x01) << 4);
            hour = (byte)(hour | (buffer[3] >> 4));


            byte minute = (byte)(((buffer[3] & 0x0F) << 2) | (buffer[4] >> 6));

            byte second = (byte)(buffer[4] & 0x3F);

            // Out-of-range fields, such as those from damaged bytes, make the DateTime constructor
            // throw.
            DateTime ret = new DateTime(year, month, day, hour, minute, second);
            return ret;
        }
        
        /// <summary>
        /// 将DateTime结构解析成字节数组，其中，年月日时分秒按位压缩，共占用5个字节
        /// </summary>
        /// <param name="tm"></param>
        /// <returns></returns>
        protected static byte[] DateTimeToBytes(DateTime tm)
        {
            // Packs year (14 bits), month (4), day (5), hour (5), minute (6) and second (6) into
            // 40 bits. Milliseconds are dropped, and years above 16383 do not fit.
            byte[] ret,buffer;
            ushort year = (ushort)tm.Year;
            byte month=(byte)tm.Month,day=(byte)tm.Day;
            byte hour = (byte)tm.Hour,minute=(byte)tm.Minute,second=(byte)tm.Second;

            ret = new byte[5];
            // Month 11 is binary 1011. Its high bits 10 go into the low 2 bits of the year value
            // here, and its low bits 11 go into the top of byte 2 below.
            year= (ushort)((year << 2) | (month >> 2));
            buffer = BitConverter.GetBytes(year);
            Array.Copy(buffer, ret, 2);
            
            // The byte cast keeps only the low 8 bits, so month << 6 leaves just the month's low 2
            // bits, in bits 6-7.
            month = (byte)((month << 6) | (day << 1) | (hour >> 4));
            ret[2] = month;
            // Example: hour 13 and minute 45 give byte 3 = (13 << 4) | (45 >> 2) = 0xDB. With
            // second 30, byte 4 = the low 8 bits of (45 << 6) | 30 = 0x5E.
            hour = (byte)((hour << 4) | (minute >> 2));
            ret[3] = hour;
            second = (byte)((minute << 6) | second);
            ret[4] = second;
            return ret;
        }


        /// <summary>
        /// 字节流转换成十六进制   
        /// </summary>
        /// <param name="bytes">包含要转化的数据字符数组</param>
        /// <param name="idxStart">要转换的起始位置，如果为负数，则从起始位置到结尾的数据</param>
        /// <param name="length">要转换的数据长度，如果为0，则从指定的起始位置到结尾的数据</param>
        /// <returns></returns>
        public static string ByteToHexString(byte[] bytes, int idxStart = 0, int length = 0)
        {
            // Writes each byte as two uppercase hex digits, from idxStart up to idxStart + length,
            // or to the end of the array when length is 0 or less. For example, {0x0A, 0xFF} gives
            // "0AFF". A null array gives an empty string.
            string returnStr = string.Empty;
            if (bytes != null)
            {
                for (int i = idxStart; i < (length>0 ? idxStart + length : bytes.Length); i++)
                {
                    returnStr += bytes[i].ToString("X2");
                }
            }
            return returnStr;
        }

    }
}
