/*
 * Ordered collection of section structures with the same contract as the item structure
 * collection. It offers a count, the SID list, index lookup, prior and next navigation, first and
 * last checks and containment, and each navigation query takes either the object or its SID.
 * Lookup by SID comes from ISectionStructSource, kept separate so that code needing only that
 * lookup can depend on the narrower interface.
 */
using System;
using System.Collections.Generic;
using TelleRio.Infrastructure.DataType;

namespace TelleRio.Biz.Model.Paper.Struct.Section
{
    public interface ISectionStructCollection : IEnumerable<SectionStruct>, ISectionStructSource
    {
        Int32 GetSectionStructCount();

        IdentifierList GetSectionStructSIDs();

        Int32 GetIndexBySectionStructSID(String sectionStructSID);
        SectionStruct GetSectionStructByIndex(Int32 index);

        SectionStruct GetNextSectionStruct(SectionStruct sectionStruct);
        SectionStruct GetNextSectionStruct(String sectionStructSID);

        SectionStruct GetPriorSectionStruct(SectionStruct sectionStruct);
        SectionStruct GetPriorSectionStruct(String sectionStructSID);

        Boolean IsFirstSectionStruct(SectionStruct sectionStruct);
        Boolean IsFirstSectionStruct(String sectionStructSID);

        Boolean IsLastSectionStruct(SectionStruct sectionStruct);
        Boolean IsLastSectionStruct(String sectionStructSID);

        IEnumerable<SectionStruct> EnumSectionStructs();

        Boolean ContainsSectionStruct(SectionStruct sectionStruct);
        Boolean ContainsSectionStruct(String sectionStructSID);
    }

    public interface ISectionStructSource
    {
        SectionStruct GetSectionStructBySID(String sectionStructSID);
    }
}
