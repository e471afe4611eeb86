/*
 * A typed list of candidate results that also satisfies INCREMKCandidateResultCollection, and the
 * second constructor copies the given items into the new list.
 */
using System.Collections;
using System.Collections.Generic;

namespace TALVEVEX.WELSAVIO.CBM.Model.Marking
{
    public class NCREMKCandidateResultList : List<NCREMKCandidateResult>, INCREMKCandidateResultCollection
    {
        public NCREMKCandidateResultList()
            : base()
        {

        }
        public NCREMKCandidateResultList(IEnumerable<NCREMKCandidateResult> collection)
            : base(collection)
        {

        }
    }
}
