using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.IO;
using System.Xml;
using System.Xml.Serialization;

namespace TelleRio.Biz.Model.Item
{
    /// <summary>
    /// 图的交互设置
    /// </summary>
    [Serializable]
    [XmlType(AnonymousType = true)]
    [XmlRoot(Namespace = "", IsNullable = false)]
    [DesignerCategory("code")]
    [GeneratedCode("System.Xml", "4.0.30319.17929")]
    public class DiagramInteractionSetting
    {
        private static XmlSerializer serializer;

        /// <summary>
        /// 图的类型
        /// </summary>
        public enum DiagramTypeEnum
        {
            /// <summary>
            /// ER图1
            /// </summary>
            [Description("ER图1")]
            ER1 = 0,
            /// <summary>
            /// ER图2
            /// </summary>
            [Description("ER图2")]
            ER2 = 1,
            /// <summary>
            /// 程序流程图
            /// </summary>
            [Description("程序流程图")]
            ProgramFlow = 2,
            /// <summary>
            /// 控制流程图
            /// </summary>
            [Description("控制流程图")]
            ControlFlow = 3,
            /// <summary>
            /// 状态转换图
            /// </summary>
            [Description("状态转换图")]
            StateTransition = 4,
            /// <summary>
            /// 活动图
            /// </summary>
            [Description("活动图")]
            Activition = 5
        }
        /// <summary>
        /// 图的类型
        /// </summary>
        public DiagramTypeEnum DiagramType
        {
            get { return (DiagramTypeEnum)this.Type; }
            set { this.Type = (int)value; }
        }
        /// <summary>
        /// 图的类型
        /// </summary>
        [XmlAttribute]
        public int Type { get; set; }
        /// <summary>
        /// 高度
        /// </summary>
        [XmlAttribute]
        public int Height { get; set; }

        private static XmlSerializer Serializer
        {
            get
            {
                if (serializer == null)
                {
                    serializer = new XmlSerializer(typeof(DiagramInteractionSetting));
                }
                return serializer;
            }
        }

        /// <summary>
        /// 序列化为XML字符串
        /// </summary>
        public virtual string Serialize()
        {
            using (var memoryStream = new MemoryStream())
            {
                Serializer.Serialize(memoryStream, this);
                memoryStream.Seek(0, SeekOrigin.Begin);
                using (var reader = new StreamReader(memoryStream))
                {
                    return reader.ReadToEnd();
                }
            }
        }

        /// <summary>
        /// 从XML字符串反序列化
        /// </summary>
        public static bool Deserialize(string xml, out DiagramInteractionSetting obj, out Exception exception)
        {
            exception = null;
            obj = null;
            try
            {
                obj = Deserialize(xml);
                return true;
            }
            catch (Exception ex)
            {
                exception = ex;
                return false;
            }
        }

        public static bool Deserialize(string xml, out DiagramInteractionSetting obj)
        {
            Exception exception = null;
            return Deserialize(xml, out obj, out exception);
        }

        public static DiagramInteractionSetting Deserialize(string xml)
        {
            using (var stringReader = new StringReader(xml))
            {
                return (DiagramInteractionSetting)Serializer.Deserialize(XmlReader.Create(stringReader));
            }
        }

        public static DiagramInteractionSetting Deserialize(Stream s)
        {
            return (DiagramInteractionSetting)Serializer.Deserialize(s);
        }

        /// <summary>
        /// 保存到文件
        /// </summary>
        public virtual bool SaveToFile(string fileName, out Exception exception)
        {
            exception = null;
            try
            {
                SaveToFile(fileName);
                return true;
            }
            catch (Exception ex)
            {
                exception = ex;
                return false;
            }
        }

        public virtual void SaveToFile(string fileName)
        {
            string xml = Serialize();
            var fileInfo = new FileInfo(fileName);
            using (StreamWriter writer = fileInfo.CreateText())
            {
                writer.WriteLine(xml);
            }
        }

        /// <summary>
        /// 从文件加载
        /// </summary>
        public static bool LoadFromFile(string fileName, out DiagramInteractionSetting obj, out Exception exception)
        {
            exception = null;
            obj = null;
            try
            {
                obj = LoadFromFile(fileName);
                return true;
            }
            catch (Exception ex)
            {
                exception = ex;
                return false;
            }
        }

        public static bool LoadFromFile(string fileName, out DiagramInteractionSetting obj)
        {
            Exception exception = null;
            return LoadFromFile(fileName, out obj, out exception);
        }

        public static DiagramInteractionSetting LoadFromFile(string fileName)
        {
            string xml;
            using (var fileStream = new FileStream(fileName, FileMode.Open, FileAccess.Read))
            using (var reader = new StreamReader(fileStream))
            {
                xml = reader.ReadToEnd();
            }
            return Deserialize(xml);
        }

        public virtual DiagramInteractionSetting Clone()
        {
            return (DiagramInteractionSetting)this.MemberwiseClone();
        }
    }
}
