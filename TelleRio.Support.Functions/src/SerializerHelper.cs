/*
 * Turns objects into XML or binary form and back. The XML methods use XmlSerializer and UTF-8.
 * Output goes to a string (no BOM, indented), a file, or a caller's stream, and input comes from a
 * string or a file. The binary methods use BinaryFormatter over byte arrays or streams. Clone
 * chains the two binary stream methods through a MemoryStream to make a deep copy. Null input
 * gives null or nothing written, and empty input gives default(T).
 */
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

namespace TelleRio.Support.Functions
{
    public static class SerializerHelper
    {
        public static string SaveXmlFromObj<T>(T obj)
        {
            // A null object yields null instead of an XML document.
            if (obj == null)
            {
                return null;
            }
            string xml = null;

            //执行保存操作
            XmlSerializer xmlser = new XmlSerializer(typeof(T));
            using (MemoryStream ms = new MemoryStream())
            {
                //使用UTF-8编码且不包含BOM
                XmlTextWriter tw = new XmlTextWriter(ms, new UTF8Encoding(false));
                tw.Formatting = Formatting.Indented;
                xmlser.Serialize(tw, obj);
                // Flushing before ToArray makes sure buffered output reaches the MemoryStream.
                tw.Flush();
                tw.Close();
                UTF8Encoding utf8_encoding = new UTF8Encoding(false, true);
                xml = utf8_encoding.GetString(ms.ToArray());    //如果检测到非utf-8编码，那么这里就会抛出异常
            }

            return xml;
        }

        public static void SaveXmlFileFromObj<T>(string filePath, T obj)
        {
            //执行保存操作
            XmlSerializer xmlser = new XmlSerializer(typeof(T));
            // FileMode.Create overwrites an existing file. Encoding.UTF8 writes a BOM, unlike
            // SaveXmlFromObj. Disposing the writer closes the file.
            using (StreamWriter sw = new StreamWriter(File.Open(filePath, FileMode.Create, FileAccess.ReadWrite),
                                                      Encoding.UTF8))
            {
                using (XmlWriter xmlwriter = XmlWriter.Create(sw))
                {
                    xmlser.Serialize(xmlwriter, obj);
                }
            }
        }

        public static void SaveXmlStreamFromObj<T>(Stream stream, T obj)
        {
            //执行保存操作
            XmlSerializer xmlser = new XmlSerializer(typeof(T));
            // Disposing this StreamWriter also closes the caller's stream, so the stream cannot be
            // used after this call.
            using (StreamWriter sw = new StreamWriter(stream, Encoding.UTF8))
            {
                using (XmlWriter xmlwriter = XmlWriter.Create(sw))
                {
                    xmlser.Serialize(xmlwriter, obj);
                }
            }
        }

        public static T LoadObjFromXML<T>(string xml)
        {
            XmlSerializer xmlser = new XmlSerializer(typeof(T));
            using (StringReader stringreader = new StringReader(xml))
            {
                // The XML root must match what XmlSerializer expects for T. Otherwise Deserialize
                // throws InvalidOperationException.
                return (T)xmlser.Deserialize(stringreader);
            }
        }

        public static T LoadObjFromXMLFile<T>(string filePath)
        {
            XmlSerializer xmlser = new XmlSerializer(typeof(T));
            using (StreamReader sr = new StreamReader(File.OpenRead(filePath), Encoding.UTF8))
            {
                using (XmlReader xmlreader = XmlReader.Create(sr))
                {
                    return (T)xmlser.Deserialize(xmlreader);
                }
            }
        }

        #region Binary serialization

        /// <summary>
        /// object->byte[]
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static byte[] SaveBinaryFromObj<T>(T obj)
        {
            if (obj == null)
            {
                return null;
            }
            BinaryFormatter formatter = new BinaryFormatter();
            using (MemoryStream ms = new MemoryStream())
            {
                formatter.Serialize(ms, obj);
                // Rewinds so the read copies the whole serialized buffer from the start.
                ms.Position = 0;
                byte[] buffer = new byte[ms.Length];
                ms.Read(buffer, 0, buffer.Length);
                ms.Close();

                return buffer;
            }
        }

        /// <summary>
        /// byte[]->object
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="buf"></param>
        /// <returns></returns>
        public static T LoadObjFromBinary<T>(byte[] buf)
        {
            // An empty array returns default(T) without deserializing.
            if (buf.Length == 0)
            {
                return default(T);
            }
            BinaryFormatter formatter = new BinaryFormatter();
            using (MemoryStream ms = new MemoryStream())
            {
                ms.Write(buf, 0, buf.Length);
                ms.Position = 0;
                object obj = formatter.Deserialize(ms);
                return (T)obj;
            }
        }

        /// <summary>
        /// object->stream
        /// </summary>
        public static void SaveStreamFromObj<T>(T obj, Stream stream)
        {
            // A null object writes nothing, and the stream's position is left unchanged.
            if (obj == null)
            {
                return;
            }
            BinaryFormatter formatter = new BinaryFormatter();
            formatter.Serialize(stream, obj);
        } 

        /// <summary>
        /// stream -> object
        /// </summary>
        public static T LoadObjFromStream<T>(Stream stream)
        {
            // The stream must be seekable, because Length and Position are used. It is always read
            // from position 0, wherever the caller left it.
            if (stream.Length == 0)
            {
                return default(T);
            }
            BinaryFormatter formatter = new BinaryFormatter();
            stream.Position = 0;
            object obj = formatter.Deserialize(stream);
            return (T) obj;
        }

        /// <summary>
        /// 实现深拷贝
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static T Clone<T>(T obj)
        {
            using (MemoryStream ms = new MemoryStream())
            {
                // Tracing Clone(null): nothing is written, so the stream length is 0 and
                // default(T) is returned. A non-null graph must be serializable by
                // BinaryFormatter.
                SaveStreamFromObj(obj, ms);

                return LoadObjFromStream<T>(ms);
            }
        }

        #endregion
    }
}
