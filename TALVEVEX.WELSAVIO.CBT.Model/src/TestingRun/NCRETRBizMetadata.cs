/*
 * Business metadata for the paper UI of a testing run. A root object holds per-assessment entries
 * looked up by Code. Each entry has UI scheme, navigation, extension-app and setting sections,
 * each created empty when an entry is constructed. The root round-trips through XML via
 * SerializerHelper. The root type and the assessment type each keep a static Current slot shared
 * by all code in the application domain. GetValidCurrent only asserts that the slot was assigned,
 * so Current must be set before callers rely on it. Lookups use List.Find and return null when
 * nothing matches.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;
using System.Diagnostics;
using TelleRio.Biz.Model.Paper.SectionSheet.UI;
using TelleRio.Support.Functions;
using static TelleRio.Biz.Model.Paper.SectionSheet.UI.UISectionSheet;

namespace TALVEVEX.WELSAVIO.CBT.Model.TestingRun
{
    /// <summary>
    /// UI试卷应用业务数据元数据
    /// </summary>
    public class NCRETRBizMetadata
    {
        //当前业务元数据
        public static NCRETRBizMetadata Current;

        /// <summary>
        /// 获取有效的当前业务元数据
        /// </summary>
        public static NCRETRBizMetadata GetValidCurrent()
        {
            // The assertion flags an unset Current. The method does no further check and returns
            // the field as it is.
            Trace.Assert(Current != null);

            return Current;
        }

        //考试元数据列表
        public List<NCRETRAssessmentBizMetadata> AssessmentBizMetadatas = new List<NCRETRAssessmentBizMetadata>();

        /// <summary>
        /// 构造函数
        /// </summary>
        public NCRETRBizMetadata()
        {
        }

        /// <summary>
        /// 获取考试元数据
        /// </summary>
        public NCRETRAssessmentBizMetadata GetAssessmentBizMetadata(string assessmentCode)
        {
            // The static string.Equals handles null on either side, so a null code matches an
            // entry whose Code is null. Find returns the first match, so a later entry with a
            // duplicate Code is never returned.
            return AssessmentBizMetadatas.Find(item => string.Equals(item.Code, assessmentCode));
        }
        public static string SaveToXml(NCRETRBizMetadata metadata)
        {
            // Serializes the root and all nested assessment metadata into one XML string.
            return SerializerHelper.SaveXmlFromObj<NCRETRBizMetadata>(metadata);
        }
        public static NCRETRBizMetadata LoadFromXml(string xml)
        {
            // Rebuilds a root object from XML produced by SaveToXml. The result is not stored in
            // Current.
            return SerializerHelper.LoadObjFromXML<NCRETRBizMetadata>(xml);
        }
    }

    /// <summary>
    /// 考试业务元数据
    /// </summary>
    public class NCRETRAssessmentBizMetadata
    {
        //当前考试业务元数据
        public static NCRETRAssessmentBizMetadata Current;

        /// <summary>
        /// 获取有效的当前考试业务元数据
        /// </summary>
        public static NCRETRAssessmentBizMetadata GetValidCurrent()
        {
            // This slot is separate from NCRETRBizMetadata.Current, and each slot must be assigned
            // on its own.
            Trace.Assert(Current != null);

            return Current;
        }

        //考试编号
        [XmlAttribute]
        public string Code;

        //考试界面方案元数据
        public AssessmentUISSMetadata AssUISSMetadata = new AssessmentUISSMetadata();

        //考试导航设置元数据
        public AssessmentNavMetadata AssNavMetadata = new AssessmentNavMetadata();

        //考试扩展应用元数据
        public AssessmentExtAPPMetadata AssExtAPPMetadata = new AssessmentExtAPPMetadata();

        //考试设置元数据
        public AssessmentSettingMetadata AssSettingMetadata = new AssessmentSettingMetadata();

        //作答说明
        public string Instruction;

        //作答要求
        public string Requirement;

        /// <summary>
        /// 构造函数
        /// </summary>
        public NCRETRAssessmentBizMetadata()
        {
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public NCRETRAssessmentBizMetadata(string code, string instruction, string requirement)
        {
            // Only the code and the two texts are set. The four metadata sections keep their newly
            // created default instances.
            Code = code;
            Instruction = instruction;
            Requirement = requirement;
        }

        /// <summary>
        /// 存在扩展应用配置
        /// </summary>
        public bool ExistsAssExtAPPMetadata()
        {
            // True for any object built by a constructor here, because the field is initialized.
            // It is false only after the field has been set to null.
            return AssExtAPPMetadata != null;
        }

        /// <summary>
        /// 存在考试设置配置
        /// </summary>
        public bool ExistsAssSettingMetadata()
        {
            // Same rule as ExistsAssExtAPPMetadata, applied to the setting section.
            return AssSettingMetadata != null;
        }

        /// <summary>
        /// 考试界面方案元数据
        /// </summary>
        public class AssessmentUISSMetadata
        {
            //界面方案元数据列表
            public List<UISSMetadata> UISSMetadatas = new List<UISSMetadata>();

            /// <summary>
            /// 构造函数
            /// </summary>
            public AssessmentUISSMetadata()
            {
            }

            /// <summary>
            /// 获取界面方案元数据
            /// </summary>
            public UISSMetadata GetUISSMetadataBySeq(int seq)
            {
                // object.Equals boxes both ints and compares them by value. The first scheme with
                // a matching Seq is returned, or null if none matches.
                return UISSMetadatas.Find(item => object.Equals(item.Seq, seq));
            }
        }

        /// <summary>
        /// 界面方案元数据
        /// </summary>
        public class UISSMetadata
        {
            //顺序号，考试中同一份试卷只下载一次，可能引用若干个界面方案，这些界面方案有唯一的顺序号
            [XmlAttribute]
            public int Seq;

            //界面方案设置对象
            [XmlElement]
            public Setting Setting;

            /// <summary>
            /// 构造函数
            /// </summary>
            public UISSMetadata()
            {
                // The parameterless constructor creates a Setting, so an instance built this way
                // never starts with a null Setting.
                Setting = new Setting();
            }

            /// <summary>
            /// 构造函数
            /// </summary>
            public UISSMetadata(int seq, Setting setting)
            {
                // The given setting is stored as passed, so it may be null.
                Seq = seq;
                Setting = setting;
            }
        }

        /// <summary>
        /// 考试导航设置元数据
        /// </summary>
        public class AssessmentNavMetadata
        {
            //选项导航设置
            [XmlAttribute]
            public int OptionNavTo;

            /// <summary>
            /// 构造函数
            /// </summary>
            public AssessmentNavMetadata()
            {

            }

            /// <summary>
            /// 构造函数
            /// </summary>
            public AssessmentNavMetadata(int optionNavTo)
            {
                OptionNavTo = optionNavTo;  
            }
        }

        /// <summary>
        /// 考试扩展应用元数据
        /// </summary>
        public class AssessmentExtAPPMetadata
        {
            //扩展应用元数据列表
            public List<ExtAPPMetadata> ExtAPPMetadatas = new List<ExtAPPMetadata>();

            /// <summary>
            /// 构造函数
            /// </summary>
            public AssessmentExtAPPMetadata()
            {

            }
        }

        /// <summary>
        /// 扩展应用元数据
        /// </summary>
        public class ExtAPPMetadata
        {
            //扩展应用组件编号
            [XmlAttribute]
            public string EIFCode;

            /// <summary>
            /// 构造函数
            /// </summary>
            public ExtAPPMetadata()
            {

            }

            /// <summary>
            /// 构造函数
            /// </summary>
            public ExtAPPMetadata(string eifCode)
            {
                EIFCode = eifCode;
            }
        }

        /// <summary>
        /// 考试设置元数据
        /// </summary>
        public class AssessmentSettingMetadata
        {
            //标记场景
            [XmlAttribute]
            public int MarkOccasion;

            /// <summary>
            /// 构造函数
            /// </summary>
            public AssessmentSettingMetadata()
            {

            }

            /// <summary>
            /// 构造函数
            /// </summary>
            public AssessmentSettingMetadata(int markOccasion)
            {
                MarkOccasion = markOccasion;
            }
        }
    }
}
