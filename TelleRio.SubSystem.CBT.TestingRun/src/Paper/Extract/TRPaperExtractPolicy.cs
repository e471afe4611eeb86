/*
 * Builds, and stores as XML, how a paper's sections are extracted: one TRSectionExtractPolicy per
 * section, each pairing a section reference with a PIG filter and a pick mode. The factories walk
 * the paper's sections in order and append one policy each. They take the filter and pick mode
 * from the TRPaperExtractContext defaults or, in the option overload, from the user's per-section
 * options. SaveToXml and LoadFromXml round-trip the object through SerializerHelper.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Xml.Serialization;
using TelleRio.Support.Functions;
using TelleRio.Biz.Model.Paper.Struct.Section;
using TelleRio.Biz.Model.Paper.Struct.Section.Refer;

#endregion

namespace TelleRio.SubSystem.CBT.TestingRun.Paper.Extract
{
    [XmlType]
    public class TRPaperExtractPolicy
    {
        #region Public Methods

        /// <summary>
        /// Only rejects null, empty or whitespace text; the string is not parsed, so malformed XML
        /// still passes.
        /// </summary>
        public static Boolean IsValidXml(String xml)
        {
            return !String.IsNullOrWhiteSpace(xml);
        }

        public static String SaveToXml(TRPaperExtractPolicy trPaperExtractPolicy)
        {
            return SerializerHelper.SaveXmlFromObj<TRPaperExtractPolicy>(
                trPaperExtractPolicy);
        }

        public static TRPaperExtractPolicy LoadFromXml(String xml)
        {
            return SerializerHelper.LoadObjFromXML<TRPaperExtractPolicy>(xml);
        }

        /// <summary>
        /// Delegates to the single-argument MakeFromTRPaper, so both give the same result.
        /// </summary>
        public static TRPaperExtractPolicy MakeFromTRPaperWithDefault(TRPaper trPaper)
        {
            return MakeFromTRPaper(trPaper);
        }

        /// <summary>
        /// 完全从试卷提取信息构造拾取策略。
        /// </summary>
        /// <param name="trPaper"></param>
        /// <returns></returns>
        public static TRPaperExtractPolicy MakeFromTRPaper(TRPaper trPaper)
        {
            var policy = new TRPaperExtractPolicy();
            var sections = trPaper.PaperStruct.GetAllSectionStructs();
            foreach (var section in sections)
            {
                // Each section is referenced by SID and gets the context's default filter and pick
                // mode, fetched afresh on every iteration.
                policy.SectionExtractPolicys.Add(new TRSectionExtractPolicy(
                    new SectionStructIdentifierRefer(section.GetSID()),
                    TRPaperExtractContext.GetValidDefaultSectionPIGFilter(),
                    TRPaperExtractContext.GetValidDefaultSectionPIGPickMode()));
            }
            return policy;
        }

        /// <summary>
        /// 完全从试卷提取信息构造拾取策略。使用序号描述分段提取政策。
        /// </summary>
        /// <param name="trPaper"></param>
        /// <returns></returns>
        public static TRPaperExtractPolicy MakeFromTRPaperWithSeq(TRPaper trPaper)
        {
            var policy = new TRPaperExtractPolicy();
            SectionStructList sections = trPaper.PaperStruct.GetAllSectionStructs();
            Int32 seq;
            TRSectionExtractPolicy sectionExtractPolicy;
            // Sections are numbered from their list index plus one, so the first section has seq
            // 1.
            foreach (var section in sections)
            {
                // 策略中分段序号从1 计数
                seq = sections.GetIndexBySectionStructSID(section.SID) + 1;
                sectionExtractPolicy =
                    new TRSectionExtractPolicy(
                        new SectionStructSeqRefer(seq), // 以序号为分段引用，不用ID或GUID，因为是用于存储的，需要精简
                        TRPaperExtractContext
                            .GetValidDefaultSectionPIGFilter(),
                        TRPaperExtractContext
                            .GetValidDefaultSectionPIGPickMode());
                // For a third section named Reading, Desc becomes "Seq:3  Name:Reading", with two
                // spaces before Name.
                sectionExtractPolicy.Desc =
                    String.Format("Seq:{0}  Name:{1}",
                        seq,
                        section.Name);
                policy.SectionExtractPolicys.Add(sectionExtractPolicy);
            }
            return policy;
        }

        /// <summary>
        /// 从试卷和提取用户配置中构造提取政策。
        /// </summary>
        /// <param name="trPaper"></param>
        /// <param name="trPaperExtractPolicyOption"></param>
        /// <returns></returns>
        public static TRPaperExtractPolicy MakeFromTRPaper(TRPaper trPaper,
            TRPaperExtractPolicyOption trPaperExtractPolicyOption)
        {
            var policy = new TRPaperExtractPolicy();
            TRSectionExtractPolicyOption trSEPolicyOption;
            foreach (var section in trPaper.PaperStruct.GetAllSectionStructs())
            {
                trSEPolicyOption = trPaperExtractPolicyOption.GetTRSEPolicyOptionBySectionSID(
                    section.SID);
                // The assert is compiled only into debug builds; in release builds a section
                // without an option throws NullReferenceException when PIGSeqs is read.
                Debug.Assert(trSEPolicyOption != null);
                // Only the PIG sequences listed in the section's option are kept, and every
                // section in this overload is picked at random.
                policy.SectionExtractPolicys.Add(new TRSectionExtractPolicy(
                    new SectionStructIdentifierRefer(section.GetSID()),
                    new TRSectionPIGFilterSeqsInclude(trSEPolicyOption.PIGSeqs),
                    TRSectionPIGPickMode.Random));
            }
            return policy;
        }

        #endregion Public Methods

        #region Public Constructors

        public TRPaperExtractPolicy()
        {
            // Starts with an empty list so the factories can append without a null check.
            SectionExtractPolicys = new List<TRSectionExtractPolicy>();
        }

        #endregion Public Constructors

        #region Public Properties

        [XmlArray]
        public List<TRSectionExtractPolicy> SectionExtractPolicys { get { return _sectionExtractPolicys; } set { _sectionExtractPolicys = value; } }

        #endregion Public Properties

        #region Public Methods

        public TRSectionExtractPolicy GetTRSectionExtractPolicyBySeq(Int32 seq)
        {
            // Seq is one-based: seq 1 reads the first policy, and seq 0 or a value above the count
            // throws ArgumentOutOfRangeException.
            return SectionExtractPolicys[seq - 1];
        }

        #endregion Public Methods

        #region Private Fields

        private List<TRSectionExtractPolicy> _sectionExtractPolicys;

        #endregion Private Fields
    }
}
