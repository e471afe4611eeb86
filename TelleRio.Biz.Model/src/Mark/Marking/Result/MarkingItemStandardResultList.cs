/*
 * A plain list of marking item standard results that also serves as
 * IMarkingItemStandardResultCollection; adding appends in insertion order and keeps duplicates.
 */
using System.Collections.Generic;

namespace TelleRio.Biz.Model.Mark.Marking.Result
{
    public class MarkingItemStandardResultList : List<MarkingItemStandardResultBase>, IMarkingItemStandardResultCollection
    {
        public MarkingItemStandardResultList()
            : base() { }

        public void AddMarkingItemStandardResult(MarkingItemStandardResultBase markingItemStandardResult)
        {
            this.Add(markingItemStandardResult);
        }
    }
}
