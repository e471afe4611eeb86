/*
 * Enumerable page response statistics that also expose a collection of page response entry
 * statistics.
 */
using System.Collections.Generic;
using TelleRio.Infrastructure.DataType;

namespace TelleRio.Biz.Model.Paper.Response
{
    public interface IPageResponseStatCollection : IEnumerable<PageResponseStat>
    {
        IPageResponseEntryStatCollection GetPageResponseEntryStats();
    }
}
