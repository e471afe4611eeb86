/*
 * Enumerable page response entries that also expose a count and index-based access for positional
 * loops.
 */
using System;
using System.Collections.Generic;

namespace TelleRio.Biz.Model.Paper.Response
{
    public interface IPageResponseEntryCollection : IEnumerable<PageResponseEntry>
    {
        Int32 GetPageResponseEntryCount();
        PageResponseEntry GetPageResponseEntryByIndex(Int32 index);
    }
}
