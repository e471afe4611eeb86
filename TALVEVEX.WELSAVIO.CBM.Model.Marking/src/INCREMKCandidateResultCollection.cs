/*
 * Enumerable set of candidate marking results.
 */
using System.Collections.Generic;

namespace TALVEVEX.WELSAVIO.CBM.Model.Marking
{
    public interface INCREMKCandidateResultCollection : IEnumerable<NCREMKCandidateResult>
    {
    }
}
