/*
 * Enumerable, growable collection of candidate paper results, offering a count, lookup by SID and
 * adding one result at a time.
 */
using System.Collections.Generic;

namespace TALVEVEX.WELSAVIO.CBM.Model.Marking
{
    public interface INCREMKCandidatePaperResultCollection : IEnumerable<NCREMKCandidatePaperResult>
    {
        int GetMKCandidatePaperResultCount();

        NCREMKCandidatePaperResult GetMKCandidatePaperResultBySID(string mkCandidatePaperResultSID);

        void AddMKCandidatePaperResult(NCREMKCandidatePaperResult mkCandidatePaperResult);
    }
}
