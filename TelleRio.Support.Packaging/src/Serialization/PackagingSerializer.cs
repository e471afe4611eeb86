/*
 * Turns objects such as the manifest entities into XML text with XmlSerializer, and turns that
 * text back into objects.
 */
using System.Xml;
using System.Xml.Serialization;
using System.IO;

namespace TelleRio.Support.Packaging.Serialization
{
    public class PackagingSerializer
    {
        /// <summary>
        /// StringWriter reports UTF-16, so the returned XML declares that encoding.
        /// </summary>
        public static string SerializeXml<T>(T obj)
        {
            using (var sw = new StringWriter())
            {
                XmlSerializer xz = new XmlSerializer(typeof(T));
                xz.Serialize(sw, obj);
                sw.Close();
                return sw.ToString();
            }
        }

        public static T DeserializeXml<T>(string text)
        {
            using (StringReader sr = new StringReader(text))
            {
                XmlSerializer xz = new XmlSerializer(typeof(T));
                // DTD processing is prohibited and no resolver is set, so input with a document
                // type declaration throws instead of being expanded, and no external resources are
                // fetched.
                var readerSettings = new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null };
                using (var xr = XmlReader.Create(sr, readerSettings))
                {
                    var result = xz.Deserialize(xr);
                    sr.Close();
                    return (T)result;
                }
            }
        }
    }
}
