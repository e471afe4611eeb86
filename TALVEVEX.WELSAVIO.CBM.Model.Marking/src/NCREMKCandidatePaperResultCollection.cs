/*
 * Two containers for candidate paper results behind INCREMKCandidatePaperResultCollection: a list
 * that keeps insertion order and allows repeated SIDs, and a dictionary keyed by SID. Callers can
 * count, add and look up by SID without knowing which one they hold; a missing SID yields null
 * from each.
 */
using System.Collections.Generic;

namespace TALVEVEX.WELSAVIO.CBM.Model.Marking
{
    public class NCREMKCandidatePaperResultList : List<NCREMKCandidatePaperResult>, INCREMKCandidatePaperResultCollection
    {
        public NCREMKCandidatePaperResultList()
        {
        }

        public int GetMKCandidatePaperResultCount()
        {
            return Count;
        }

        public NCREMKCandidatePaperResult GetMKCandidatePaperResultBySID(string mkCandidatePaperResultSID)
        {
            // Linear scan with ordinal string.Equals; returns the first match or null, so later
            // results with the same SID are never found.
            return Find(delegate(NCREMKCandidatePaperResult item) {
                return string.Equals(item.SID, mkCandidatePaperResultSID);
            });
        }

        public void AddMKCandidatePaperResult(NCREMKCandidatePaperResult mkCandidatePaperResult)
        {
            Add(mkCandidatePaperResult);
        }
    }

    public class NCREMKCandidatePaperResultDictionary : Dictionary<string, NCREMKCandidatePaperResult>, INCREMKCandidatePaperResultCollection
    {
        public NCREMKCandidatePaperResultDictionary()
        {
        }

        public int GetMKCandidatePaperResultCount()
        {
            return Count;
        }

        public NCREMKCandidatePaperResult GetMKCandidatePaperResultBySID(string mkCandidatePaperResultSID)
        {
            // Returns null for an unknown SID; a null SID throws ArgumentNullException.
            NCREMKCandidatePaperResult result;
            TryGetValue(mkCandidatePaperResultSID, out result);
            return result;
        }

        public void AddMKCandidatePaperResult(NCREMKCandidatePaperResult mkCandidatePaperResult)
        {
            // Adding a second result with the same SID throws ArgumentException.
            Add(mkCandidatePaperResult.SID, mkCandidatePaperResult);
        }

        /// <summary>
        /// Hides Dictionary's enumerator, so foreach over this type yields results; through a
        /// base-type reference it yields key/value pairs.
        /// </summary>
        public new IEnumerator<NCREMKCandidatePaperResult> GetEnumerator()
        {
            return Values.GetEnumerator();
        }
    }
}
