/*
 * Defines section-structure references that resolve to a SectionStruct within a given collection,
 * either by SID or by 1-based sequence. The XmlInclude attributes let XmlSerializer write and read
 * both derived types wherever the base type is declared.
 */
using System;
using System.Xml.Serialization;
using TelleRio.Infrastructure.DataType;

namespace TelleRio.Biz.Model.Paper.Struct.Section.Refer
{
    /// <summary>
    /// 节结构引用基类
    /// </summary>
    [XmlInclude(typeof(SectionStructIdentifierRefer))]
    [XmlInclude(typeof(SectionStructSeqRefer))]
    public abstract class SectionStructReferBase : ISectionStructRefer
    {
        public abstract SectionStruct GetReferSectionStruct(ISectionStructCollection sectionStructs);

        public abstract bool MatchRefer(ISectionStructRefer obj);
    }

    /// <summary>
    /// 以节结构标识引用节结构
    /// </summary>
    public class SectionStructIdentifierRefer : SectionStructReferBase
    {
        /// <summary>
        /// Parameterless constructor, as XmlSerializer requires for deserialization.
        /// </summary>
        public SectionStructIdentifierRefer()
        {
        }

        public SectionStructIdentifierRefer(string sectionStructSID)
        {
            this.SectionStructSID = sectionStructSID;
        }

        public string SectionStructSID { get; set; }

        public override SectionStruct GetReferSectionStruct(ISectionStructCollection sectionStructs)
        {
            return sectionStructs.GetSectionStructBySID(this.SectionStructSID);
        }

        public override bool MatchRefer(ISectionStructRefer obj)
        {
            SectionStructIdentifierRefer refer = obj as SectionStructIdentifierRefer;
            // Matches only another identifier refer with an equal SID; a sequence refer pointing
            // at the same section does not match.
            return refer != null && Identifier.EqualSID(refer.SectionStructSID, this.SectionStructSID);
        }
    }
}
