/*
 * A serializable base for preprocessor results. The family code is written as an XML attribute and
 * Content as an element. The getter and setter of Content call the subclass's string conversion,
 * so the serialized text is whatever each subclass produces. XmlInclude lets XmlSerializer handle
 * the derived result type.
 */
using System;
using System.Xml.Serialization;

namespace TelleRio.SubSystem.CBT.TestingRun.Preprocess.Result
{
    /// <summary>
    /// 试卷预处理器结果基类：以族编码与文本内容保存，内容由各结果类型自行序列化。
    /// </summary>
    [XmlInclude(typeof(SerializableTRPaperPreprocessorResult))]
    public abstract class TRPaperPreprocessorResultBase
    {
        protected TRPaperPreprocessorResultBase() { }

        protected TRPaperPreprocessorResultBase(String preprocessorFamilyCode)
        {
            PreprocessorFamilyCode = preprocessorFamilyCode;
        }

        [XmlAttribute]
        public String PreprocessorFamilyCode { get; set; }

        [XmlElement]
        public String Content
        {
            get { return SerializeToString(); }
            set { DeserializeFromString(value); }
        }

        protected abstract String SerializeToString();

        protected abstract void DeserializeFromString(String text);
    }
}
