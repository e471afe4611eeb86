/*
 * Turns an object of any type XmlSerializer can handle into XML text and back, using in-memory
 * string writers and readers.
 */
using System.Xml;
using System.Xml.Serialization;
using System.IO;

namespace TelleRio.Biz.Profile
{
    public static class ProfileSerializer
    {
        public static string SerializeXml<T>(T obj)
        {
            using (TextWriter textWriter = new StringWriter())
            {
                // A new XmlSerializer is built for T on each call.
                XmlSerializer serializer = new XmlSerializer(typeof(T));
                serializer.Serialize(textWriter, obj);
                textWriter.Close();
                // ToString still returns the written text after Close, because StringWriter keeps
                // its buffer.
                return textWriter.ToString();
            }
        }

        public static T DeserializeXml<T>(string text)
        {
            using (TextReader textReader = new StringReader(text))
            {
                XmlSerializer deserializer = new XmlSerializer(typeof(T));
                XmlReaderSettings settings = new XmlReaderSettings();
                // DTDs are refused and no resolver is set, so parsing neither expands nor fetches
                // external entities.
                settings.DtdProcessing = DtdProcessing.Prohibit;
                settings.XmlResolver = null;
                T obj;
                using (XmlReader xmlReader = XmlReader.Create(textReader, settings))
                {
                    obj = (T)deserializer.Deserialize(xmlReader);
                }
                textReader.Close();
                return obj;
            }
        }
    }
}
