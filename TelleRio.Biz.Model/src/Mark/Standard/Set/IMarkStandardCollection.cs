/*
 * Declares a sequence of marking standards that can also be looked up by SID.
 */
using System.Collections.Generic;

namespace TelleRio.Biz.Model.Mark.Standard.Set
{
    public interface IMarkStandardCollection : IEnumerable<MarkStandardBase>
    {
        MarkStandardBase GetMarkStandardBySID(string markStandardSID);
    }
}
