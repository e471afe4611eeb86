/*
 * A list of marking candidates that can also report their SIDs.
 */
using System.Collections.Generic;

namespace TALVEVEX.WELSAVIO.CBM.Model.Marking
{
    public class NCREMKCandidateList : List<NCREMKCandidate>, INCREMKCandidateCollection
    {
        public NCREMKCandidateList()
        {
        }
        public IEnumerable<string> GetMKCandidateSIDs()
        {
            // Builds a new list in candidate order. Null SIDs and duplicates are kept, and later
            // changes to the candidates are not reflected.
            List<string> list = new List<string>();
            foreach (NCREMKCandidate candidate in this)
            {
                list.Add(candidate.SID);
            }
            return list;
        }
    }
}
