/*
 * Turns objects into UTF-8 XML text without a byte order mark using XmlSerializer, turns such text
 * back into objects, and stores them in files. SaveObjectToFile runs Serialize and writes the
 * resulting bytes. ReadObjectFromFile reads the bytes, strips a leading byte order mark through
 * GetUTF8String, then runs Deserialize.
 */
using System;
using System.Text;
using System.Linq.Expressions;
using System.IO;
using System.Xml.Serialization;
using System.Xml;

namespace ParkingSqlHelper
{
    /// <summary>
    /// XML文件读取、写入、序列化和反序列化操作类
    /// </summary>
    public class XmlHelper
    {
        /// <summary>
        /// 序列化
        /// </summary>
        /// <typeparam name="T">可序列化类</typeparam>
        /// <param name="t">对象</param>
        /// <returns>串行化之后的字符串</returns>
        public static string Serialize<T>(T t)
        {
            using (MemoryStream ms = new MemoryStream())
            {
                // Mapping an empty prefix to an empty namespace stops the serializer from adding
                // the default xsi and xsd namespace declarations to the root element.
                XmlSerializerNamespaces ns = new XmlSerializerNamespaces();
                ns.Add("", "");
                XmlWriterSettings settings = new XmlWriterSettings();
                settings.Encoding = new UTF8Encoding(false);
                settings.Indent = true;
                XmlSerializer xmlser = new XmlSerializer(typeof(T));
                // The writer is disposed before ms is read, so all buffered output has been
                // flushed into the stream.
                using (XmlWriter writer = XmlWriter.Create(ms, settings))
                {
                    xmlser.Serialize(writer, t, ns);
                }
                // Decoding with the same BOM-less encoding means the string starts at the XML
                // declaration.
                return settings.Encoding.GetString(ms.ToArray()).Trim();// 去掉返回的字符串中开始和结尾的空格
            }
        }

        /// <summary>
        /// 反序列化
        /// </summary>
        /// <typeparam name="T">类型</typeparam>
        /// <param name="s">待解序列的字符串</param>
        /// <returns>对象</returns>
        public static T Deserialize<T>(string s)
        {
            T t;
            // The XML's root element must match what XmlSerializer expects for T, or Deserialize
            // throws.
            XmlReader reader = XmlReader.Create(new StringReader(s));
            XmlSerializer xmlser = new XmlSerializer(typeof(T));
            t = (T)xmlser.Deserialize(reader);
            return t;
        }

        /// <summary>
        /// 序列化对象保存到文件
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="obj"></param>
        /// <param name="FilePath"></param>
        public static void SaveObjectToFile<T>(T obj, string FilePath)
        {
            // A null object or blank path returns without writing anything and without error.
            if (obj == null || FilePath == null || FilePath.Trim().Length <= 0)
                return;
            // Missing folders are created only for a path with a directory part; a bare file name
            // is written relative to the current directory.
            if (string.IsNullOrEmpty(Path.GetDirectoryName(FilePath)) == false && Directory.Exists(Path.GetDirectoryName(FilePath)) == false)
            {
                Directory.CreateDirectory(Path.GetDirectoryName(FilePath));
            }
            // FileMode.Create truncates any existing file. The stream is closed even if Write
            // throws.
            Byte[] bytes = new UTF8Encoding(false).GetBytes(Serialize<T>(obj));//不包含UTF8的标记          
            using (FileStream fileWriter = new FileStream(FilePath, FileMode.Create, FileAccess.Write, FileShare.Write))
            {
                fileWriter.Write(bytes, 0, bytes.Length);
                fileWriter.Close();
            }
        }

        /// <summary>
        /// 读取文件内序列化的对象
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="FilePath"></param>
        /// <returns></returns>
        public static T ReadObjectFromFile<T>(string FilePath)
        {
            // A missing file or blank path gives default(T), which is null for reference types,
            // rather than an exception.
            if (FilePath == null || FilePath.Trim().Length <= 0 || File.Exists(FilePath) == false)
                return default(T);
            FileStream fileReader = new FileStream(FilePath, FileMode.OpenOrCreate, FileAccess.Read, FileShare.Read);
            byte[] bytes = new byte[fileReader.Length];
            fileReader.Read(bytes, 0, bytes.Length);
            // Any leading UTF-8 byte order mark is dropped by GetUTF8String before parsing.
            string strXmlConfig = GetUTF8String(bytes);
            fileReader.Close();
            return Deserialize<T>(strXmlConfig);
        }

        /// <summary>
        /// 将指定的byte[]转成UTF8编码的字符串，不包含BOM
        /// </summary>
        /// <param name="buffer"></param>
        /// <returns></returns>
        protected static string GetUTF8String(byte[] buffer)
        {
            if (buffer == null) return null;
            // Buffers of three bytes or fewer are decoded as they are, without the byte order mark
            // check.
            if (buffer.Length <= 3)
            {
                return Encoding.UTF8.GetString(buffer);
            }
            // Encoding.UTF8.GetString keeps a leading mark as the character U+FEFF, so the three
            // mark bytes are skipped explicitly.
            byte[] UTF8_BOM = new byte[] { 0xef, 0xbb, 0xbf };//UTF8的BOM为0xef,0xbb,0xbf
            if (buffer[0] == UTF8_BOM[0] && buffer[1] == UTF8_BOM[1] && buffer[2] == UTF8_BOM[2])
                return new UTF8Encoding(false).GetString(buffer, 3, buffer.Length - 3);
            return Encoding.UTF8.GetString(buffer);
        }
    }
}
