/*
 * Enumerable set of marking candidates that can also list their SIDs.
 */
using System.Collections.Generic;

namespace TALVEVEX.WELSAVIO.CBM.Model.Marking
{
    public interface INCREMKCandidateCollection : IEnumerable<NCREMKCandidate>
    {
        IEnumerable<string> GetMKCandidateSIDs();
    }
}
