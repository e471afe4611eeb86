/*
 * Ordered UI section sheets: a collection reached by index or by seq number, and a separate source
 * that resolves a sheet by SID.
 */
using System;
using System.Collections.Generic;

namespace TelleRio.Biz.Model.Paper.SectionSheet.UI
{
    public interface IUISectionSheetCollection : IEnumerable<UISectionSheet>
    {
        Boolean IsEmpty();
        Int32 GetCount();

        void AddUISectionSheet(UISectionSheet sectionSheet);

        UISectionSheet GetByIndex(Int32 index);
        UISectionSheet GetBySeq(Int32 seq);

        UISectionSheet GetFirst();
    }

    public interface IUISectionSheetSource
    {
        UISectionSheet GetUISectionSheetBySID(String sectionSheetSID);
    }
}
