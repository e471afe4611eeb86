/*
 * A list of marking item standards that also serves as the IMarkingItemStandardCollection handed
 * to callers; AddMarkingItemStandard appends in call order with no duplicate check.
 */
using System.Collections.Generic;
using System.Linq.Expressions;

namespace TelleRio.Biz.Model.Mark.Marking.Unit
{
    public class MarkingItemStandardList : List<MarkingItemStandardBase>, IMarkingItemStandardCollection
    {
        public MarkingItemStandardList() : base()
        {

        }

        public void AddMarkingItemStandard(MarkingItemStandardBase markingItemStandard)
        {
            this.Add(markingItemStandard);
        }
    }
}
