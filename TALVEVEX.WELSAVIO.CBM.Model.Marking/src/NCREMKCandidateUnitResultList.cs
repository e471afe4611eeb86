/*
 * A list of candidate unit results with a lookup by SID.
 */
using System;
using System.Collections.Generic;

namespace TALVEVEX.WELSAVIO.CBM.Model.Marking
{
    public class NCREMKCandidateUnitResultList :
    List<NCREMKCandidateUnitResult>, INCREMKCandidateUnitResultCollection
    {
        public NCREMKCandidateUnitResultList()
            : base()
        {
        }
        public NCREMKCandidateUnitResultList(IEnumerable<NCREMKCandidateUnitResult> collection)
            : base(collection)
        {
        }
        public NCREMKCandidateUnitResult GetMKCandidateUnitResultBySID(string mkCandidateUnitResultSID)
        {
            // Uses ordinal string.Equals rather than Identifier.EqualSID. It returns the first
            // match, or null when none matches; a null SID matches an item whose SID is also null.
            return this.Find(
                item => string.Equals(item.SID, mkCandidateUnitResultSID)
                );
        }
    }
}
