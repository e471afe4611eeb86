/*
 * A refer resolves to a section structure only when given a collection to look in, and MatchRefer
 * compares two refers. The refer collection exposes whether it is empty and its first refer.
 */
using System;
using System.Collections.Generic;
using TelleRio.Infrastructure.DataType;

namespace TelleRio.Biz.Model.Paper.Struct.Section.Refer
{
    public interface ISectionStructRefer
    {
        SectionStruct GetReferSectionStruct(ISectionStructCollection sectionStructs);

        Boolean MatchRefer(ISectionStructRefer obj);
    }

    public interface ISectionStructReferCollection : IEnumerable<ISectionStructRefer>
    {
        Boolean IsEmpty();
        void AddSectionStructRefer(ISectionStructRefer sectionStructRefer);
        ISectionStructRefer GetFirstSectionStructRefer();
    }
}
