/*
 * Read-only view over page responses: lookup by SID, the full SID list, and entries filtered by an
 * item key.
 */
using System;
using System.Collections.Generic;
using TelleRio.Infrastructure.DataType;

namespace TelleRio.Biz.Model.Paper.Response
{
    public interface IPageResponseCollection : IEnumerable<PageResponse>
    {
        PageResponse GetPageResponseBySID(String sid);

        IdentifierList GetSIDs();

        IPageResponseEntryCollection GetPageResponseEntriesByItem(String item);
    }
}
