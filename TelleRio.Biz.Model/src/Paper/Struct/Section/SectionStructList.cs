/*
 * A list of sections that also answers navigation questions: lookup by SID through
 * Identifier.EqualSID, lookup by 0-based index, and next, prior, first and last relative to a
 * given section. Each SectionStruct overload maps the section to its SID, using null for a null
 * section, and delegates to the string overload, so all comparisons work on SIDs.
 */
using System;
using System.Collections.Generic;
using TelleRio.Infrastructure.DataType;

namespace TelleRio.Biz.Model.Paper.Struct.Section
{
    /// <summary>
    /// 节结构列表，按列表顺序导航。
    /// </summary>
    public class SectionStructList : List<SectionStruct>, ISectionStructCollection
    {
        public SectionStructList() { }

        public SectionStructList(IEnumerable<SectionStruct> collection) : base(collection) { }

        public int GetSectionStructCount() { return this.Count; }

        public IdentifierList GetSectionStructSIDs()
        {
            // SIDs are collected in list order.
            return new IdentifierList(this.ConvertAll(sectionStruct => sectionStruct.SID));
        }

        public int GetIndexBySectionStructSID(string sectionStructSID)
        {
            // Returns -1 when no SID matches, as List.FindIndex does.
            return this.FindIndex(sectionStruct => Identifier.EqualSID(sectionStruct.SID, sectionStructSID));
        }

        public SectionStruct GetSectionStructBySID(string sectionStructSID)
        {
            return this.Find(sectionStruct => Identifier.EqualSID(sectionStruct.SID, sectionStructSID));
        }

        public SectionStruct GetSectionStructByIndex(int index)
        {
            // The List indexer throws ArgumentOutOfRangeException for an index outside 0..Count-1.
            return this[index];
        }

        public SectionStruct GetNextSectionStruct(SectionStruct sectionStruct)
        {
            return GetNextSectionStruct(sectionStruct == null ? null : sectionStruct.SID);
        }

        public SectionStruct GetNextSectionStruct(string sectionStructSID)
        {
            // An empty SID means there is no current section, so navigation starts at the first
            // section, or returns null for an empty list.
            if (Identifier.IsEmpty(sectionStructSID))
            {
                return this.Count > 0 ? this[0] : null;
            }
            int index = GetIndexBySectionStructSID(sectionStructSID);
            // Both the found index and the one after it are range-checked before indexing. E.g.
            // with three sections, the SID at index 1 returns the section at index 2, while for
            // the last section the next index 3 is out of range and the result is null.
            return Index.OutOfRangeWithCount(index, this.Count) || Index.OutOfRangeWithCount(index + 1, this.Count) ? null : this[index + 1];
        }

        public SectionStruct GetPriorSectionStruct(SectionStruct sectionStruct)
        {
            return GetPriorSectionStruct(sectionStruct == null ? null : sectionStruct.SID);
        }

        public SectionStruct GetPriorSectionStruct(string sectionStructSID)
        {
            int index = GetIndexBySectionStructSID(sectionStructSID);
            // Index.IsMinOrEmpty decides when there is no predecessor; otherwise the section just
            // before the found index is returned.
            return Index.IsMinOrEmpty(index) ? null : this[index - 1];
        }

        public bool IsFirstSectionStruct(SectionStruct sectionStruct)
        {
            return IsFirstSectionStruct(sectionStruct == null ? null : sectionStruct.SID);
        }

        public bool IsFirstSectionStruct(string sectionStructSID)
        {
            return this.Count > 0 && this[0].SID == sectionStructSID;
        }

        public bool IsLastSectionStruct(SectionStruct sectionStruct)
        {
            return IsLastSectionStruct(sectionStruct == null ? null : sectionStruct.SID);
        }

        public bool IsLastSectionStruct(string sectionStructSID)
        {
            return this.Count > 0 && this[this.Count - 1].SID == sectionStructSID;
        }

        public IEnumerable<SectionStruct> EnumSectionStructs() { return this; }

        public bool ContainsSectionStruct(SectionStruct sectionStruct)
        {
            return ContainsSectionStruct(sectionStruct == null ? null : sectionStruct.SID);
        }

        public bool ContainsSectionStruct(string sectionStructSID)
        {
            return GetSectionStructBySID(sectionStructSID) != null;
        }
    }
}
