/*
 * Resolves a section by position, mapping the 1-based Seq to a 0-based collection index.
 */
using System;

namespace TelleRio.Biz.Model.Paper.Struct.Section.Refer
{
    /// <summary>
    /// 以节结构序号（从1起）引用节结构
    /// </summary>
    public class SectionStructSeqRefer : SectionStructReferBase
    {
        public SectionStructSeqRefer()
        {
        }

        public SectionStructSeqRefer(int seq)
        {
            this.Seq = seq;
        }

        public int Seq { get; set; }

        public override SectionStruct GetReferSectionStruct(ISectionStructCollection sectionStructs)
        {
            // E.g. Seq 1 reads index 0; the target depends on the collection's current order, so
            // reordering the collection changes which section is returned.
            return sectionStructs.GetSectionStructByIndex(this.Seq - 1);
        }

        public override bool MatchRefer(ISectionStructRefer obj)
        {
            SectionStructSeqRefer refer = obj as SectionStructSeqRefer;
            return refer != null && refer.Seq == this.Seq;
        }
    }
}
