using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.IO;
using System.Xml;

namespace TelleRio.SubSystem.CBT.QB.Exchange.Domain
{

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.18408")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public class PaperSetting
    {
        
        private List<PaperSettingRule> globalRulesField;
        
        private PaperSettingSN snField;
        
        private List<PaperSettingSectionPartRelationShip> sectionPartRelationShipsField;
        
        private List<PaperSettingPaperUISectionPartSheet> sectionPartSheetsField;
        
        private PaperSettingStructure structureField;

        public PaperSetting()
        {
            this.structureField = new PaperSettingStructure();
            this.sectionPartSheetsField = new List<PaperSettingPaperUISectionPartSheet>();
            this.sectionPartRelationShipsField = new List<PaperSettingSectionPartRelationShip>();
            this.snField = new PaperSettingSN();
            this.globalRulesField = new List<PaperSettingRule>();
        }
        
        [System.Xml.Serialization.XmlArrayItemAttribute("Rule", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)]
        [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        public List<PaperSettingRule> GlobalRules
        {
            get
            {
                return this.globalRulesField;
            }
            set
            {
                this.globalRulesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=1)]
        public PaperSettingSN SN
        {
            get
            {
                return this.snField;
            }
            set
            {
                this.snField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayItemAttribute("SectionPartRelationShip", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)]
        [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=2)]
        public List<PaperSettingSectionPartRelationShip> SectionPartRelationShips
        {
            get
            {
                return this.sectionPartRelationShipsField;
            }
            set
            {
                this.sectionPartRelationShipsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayItemAttribute("PaperUISectionPartSheet", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)]
        [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=3)]
        public List<PaperSettingPaperUISectionPartSheet> SectionPartSheets
        {
            get
            {
                return this.sectionPartSheetsField;
            }
            set
            {
                this.sectionPartSheetsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=4)]
        public PaperSettingStructure Structure
        {
            get
            {
                return this.structureField;
            }
            set
            {
                this.structureField = value;
            }
        }

        private static XmlSerializer serializer = null;

        private static XmlSerializer Serializer
        {
            get
            {
                if (serializer == null)
                {
                    serializer = new XmlSerializer(typeof(PaperSetting));
                }

                return serializer;
            }
        }

        /// <summary>
        /// 使用默认的序列化方法将当前对象生成为XML字符串
        /// </summary>
        public virtual string Serialize()
        {
            StreamReader sr = null;
            MemoryStream streamer = null;
            try
            {
                streamer = new MemoryStream();
                Serializer.Serialize(streamer, this);
                streamer.Seek(0, SeekOrigin.Begin);
                sr = new StreamReader(streamer);
                return sr.ReadToEnd();
            }
            finally
            {
                if (sr != null)
                {
                    sr.Dispose();
                }
                if (streamer != null)
                {
                    streamer.Dispose();
                }
            }
        }

        /// <summary>
        /// 将输入的 XML 字符串反序列化为相应的对象
        /// </summary>
        /// <param name="xml"></param>
        /// <param name="obj"></param>
        /// <param name="exception"></param>
        /// <returns></returns>
        public static bool Deserialize(string xml, out PaperSetting obj, out System.Exception exception)
        {
            exception = null;
            obj = null;
            try
            {
                obj = Deserialize(xml);
                return true;
            }
            catch (System.Exception ex)
            {
                exception = ex;
                return false;
            }
        }

        public static bool Deserialize(string xml, out PaperSetting obj)
        {
            System.Exception exception = null;
            return Deserialize(xml, out obj, out exception);
        }

        public static PaperSetting Deserialize(string xml)
        {
            StringReader stringReader = null;
            try
            {
                stringReader = new StringReader(xml);
                return ((PaperSetting)(Serializer.Deserialize(XmlReader.Create(stringReader))));
            }
            finally
            {
                if (stringReader != null)
                {
                    stringReader.Dispose();
                }
            }
        }

        /// <summary>
        /// 将当前对象序列化并保存为 XML 文件
        /// </summary>
        /// <param name="fileName"></param>
        /// <param name="exception"></param>
        /// <returns></returns>
        public virtual bool SaveToFile(string fileName, out System.Exception exception)
        {
            exception = null;
            try
            {
                SaveToFile(fileName);
                return true;
            }
            catch (System.Exception ex)
            {
                exception = ex;
                return false;
            }
        }

        /// <summary>
        /// 将当前对象序列化并保存为 XML 文件
        /// </summary>
        /// <param name="fileName"></param>
        public virtual void SaveToFile(string fileName)
        {
            StreamWriter sw = null;
            try
            {
                string xmlString = Serialize();
                System.IO.FileInfo xmlFile = new System.IO.FileInfo(fileName);
                sw = xmlFile.CreateText();
                sw.WriteLine(xmlString);
                sw.Close();
            }
            finally
            {
                if (sw != null)
                {
                    sw.Dispose();
                }
            }
        }

        /// <summary>
        /// 从指定的 XML 文件中读取并反序列化生成相应的对象
        /// </summary>
        /// <param name="fileName"></param>
        /// <param name="obj"></param>
        /// <param name="exception"></param>
        /// <returns></returns>
        public static bool LoadFromFile(string fileName,out PaperSetting obj, out System.Exception exception)
        {
            exception = null;
            obj = null;
            try
            {
                obj = LoadFromFile(fileName);
                return true;
            }
            catch (System.Exception ex)
            {
                exception = ex;
                return false;
            }
        }

        public static bool LoadFromFile(string fileName,out PaperSetting obj)
        {
            System.Exception exception = null;
            return LoadFromFile(fileName, out obj, out exception);
        }

        public static PaperSetting LoadFromFile(string fileName)
        {
            FileStream file = null;
            StreamReader sr = null;
            try
            {
                file = new FileStream(fileName, FileMode.Open, FileAccess.Read);
                sr = new StreamReader(file);
                string xmlString = sr.ReadToEnd();
                sr.Close();
                file.Close();
                return Deserialize(xmlString);
            }
            finally
            {
                if (file != null)
                {
                    file.Dispose();
                }
                if (sr != null)
                {
                    sr.Dispose();
                }
            }
        }

        /// <summary>
        /// 克隆对象
        /// </summary>
        /// <returns></returns>
        public virtual PaperSetting Clone()
        {
            return ((PaperSetting)(this.MemberwiseClone()));
        }
    }
}
