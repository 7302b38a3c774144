/*
 * Converts objects to and from XML text with XmlSerializer and keeps them as UTF-8 files.
 * SaveObjectToFile serializes through Serialize and writes bytes without a BOM. ReadObjectFromFile
 * reads the raw bytes, strips a leading UTF-8 BOM through GetUTF8String and passes the text to
 * Deserialize. A blank or missing path on read returns default(T) instead of throwing, while
 * malformed XML surfaces as an exception from Deserialize.
 */
using System;
using System.Linq;
using System.Text;
using System.IO;
using System.Xml.Serialization;
using System.Xml;


namespace ParkingModel
{
    public class XmlHelper
    {
        public static string Serialize<T>(T t)
        {           
            using (MemoryStream stream = new MemoryStream())
            {
                XmlSerializerNamespaces ns = new XmlSerializerNamespaces();                                
                // Registering an empty prefix for the empty namespace stops the serializer from
                // adding xsi and xsd namespace declarations to the root element.
                ns.Add("","");
                XmlWriterSettings xws = new XmlWriterSettings() { Encoding = new UTF8Encoding(false), Indent = true };
                XmlSerializer serializer = new XmlSerializer(typeof(T));
                using (XmlWriter xw = XmlWriter.Create(stream, xws))
                {
                    serializer.Serialize(xw, t,ns);
                }
                // The writer is disposed before ToArray, so all buffered output is flushed.
                // Decoding with the BOM-less encoding and trimming returns text with no preamble
                // character.
                return xws.Encoding.GetString(stream.ToArray()).Trim();
            }
        }

        public static T Deserialize<T>(string s)
        {
            T t;
            XmlReader xr = XmlReader.Create(new StringReader(s));
            XmlSerializer serializer = new XmlSerializer(typeof(T));
            // Text that is not valid XML for T throws InvalidOperationException;
            // SuTongConfig.GetSuTongConfig catches it and falls back to defaults.
            t = (T)serializer.Deserialize(xr);
            return t;
        }
        /// <summary>
        /// 序列化Bean对象并保存到XML文件中
        /// </summary>
        /// <param name="obj">要序列化的Bean对象</param>
        /// <param name="FilePath">XML文件全名</param>
        public static void SaveObjectToFile<T>(T obj, string FilePath)
        {
            // A null object or a blank path returns without writing anything.
            if (obj == null || FilePath == null || FilePath.Trim().Length <= 0) return;
            if (!System.IO.Directory.Exists(Path.GetDirectoryName(FilePath)))
            {
                System.IO.Directory.CreateDirectory(Path.GetDirectoryName(FilePath));
            }
            // FileMode.Create truncates any existing file before the new content is written; the
            // object is serialized first, and the stream is closed even if Write throws.
            byte[] serializeContent = new UTF8Encoding(false).GetBytes(Serialize<T>(obj));
            using (FileStream fs = new FileStream(FilePath, FileMode.Create, FileAccess.Write, FileShare.Write))
            {
                fs.Write(serializeContent, 0, serializeContent.Length);
            }
        }
        /// <summary>
        /// 从XMl文件中读取指定类型对象
        /// </summary>
        /// <param name="FilePath">XML文件全名</param>
        /// <returns>XML文件内容，并自动转换为指定类型对象</returns>
        public static T ReadObjectFromFile<T>(string FilePath)
        {
            if (FilePath == null || FilePath.Trim().Length <= 0 || !System.IO.File.Exists(FilePath))
            {
                return default(T);
            }
            FileStream fs = new FileStream(FilePath, FileMode.OpenOrCreate, FileAccess.Read, FileShare.Read);  //打开带权限 
            byte[] buffer = new byte[fs.Length];
            fs.Read(buffer, 0, buffer.Length);
            string content = GetUTF8String(buffer); 
            fs.Close();
            return Deserialize<T>(content);
        }
        /// <summary>
        /// 取得UTF8格式String,去除文件的签名BOM
        /// </summary>
        /// <param name="buffer"></param>
        /// <returns></returns>
        protected static string GetUTF8String(byte[] buffer)
        {
            if (buffer == null)
                return null;
            // A buffer of three bytes or fewer cannot hold a BOM plus content, so it is decoded as
            // it is.
            if (buffer.Length <= 3)
                return Encoding.UTF8.GetString(buffer);

            byte[] bomBuffer ={ 0xef, 0xbb, 0xbf };

            // Example: bytes EF BB BF 3C 61 2F 3E are decoded from index 3 with length 4, giving
            // "<a/>". A buffer that does not start with this sequence is decoded whole.
            if (buffer[0] == bomBuffer[0] && buffer[1] == bomBuffer[1] && buffer[2] == bomBuffer[2])
               return new UTF8Encoding(false).GetString(buffer, 3, buffer.Length - 3);
            return Encoding.UTF8.GetString(buffer);
        }
    }
}
