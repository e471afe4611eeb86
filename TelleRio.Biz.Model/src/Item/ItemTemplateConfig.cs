/*
 * Keeps arbitrary XML setting elements for item templates and syllabus settings, and round-trips
 * them through strings. Both classes expose only an [XmlAnyElement] array, so XmlSerializer
 * captures every child element of the root unchanged. Both classes delegate writing and reading to
 * the shared SettingXml helper.
 */
using System.IO;
using System.Xml;
using System.Xml.Serialization;

namespace TelleRio.Biz.Model.Item
{
    /// <summary>
    /// 题目的模板配置：保存在题目XML的TemplateConfig下的配置元素，原样往返
    /// </summary>
    public class ItemTemplateConfig
    {
        [XmlAnyElement]
        public XmlElement[] Settings { get; set; }

        public string Serialize()
        {
            return SettingXml.Serialize(this);
        }

        public static ItemTemplateConfig Deserialize(string xml)
        {
            return SettingXml.Deserialize<ItemTemplateConfig>(xml);
        }
    }

    /// <summary>
    /// 考试大纲设置：保存在大纲ContentXml中的设置元素，原样往返
    /// </summary>
    public class TestSyllabusSetting
    {
        [XmlAnyElement]
        public XmlElement[] Settings { get; set; }

        public string Serialize()
        {
            return SettingXml.Serialize(this);
        }

        public static TestSyllabusSetting Deserialize(string xml)
        {
            return SettingXml.Deserialize<TestSyllabusSetting>(xml);
        }
    }

    static class SettingXml
    {
        public static string Serialize<T>(T obj)
        {
            using (StringWriter writer = new StringWriter())
            {
                // A new XmlSerializer is built for typeof(T) on each call, and the root element
                // takes the class name, so deserializing ItemTemplateConfig XML as
                // TestSyllabusSetting fails on the root name mismatch.
                new XmlSerializer(typeof(T)).Serialize(writer, obj);
                return writer.ToString();
            }
        }

        public static T Deserialize<T>(string xml)
        {
            // DTD processing is prohibited, so input that carries a DOCTYPE raises an XmlException
            // instead of having its entities expanded.
            using (XmlReader reader = XmlReader.Create(new StringReader(xml), new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit }))
            {
                return (T)new XmlSerializer(typeof(T)).Deserialize(reader);
            }
        }
    }
}
