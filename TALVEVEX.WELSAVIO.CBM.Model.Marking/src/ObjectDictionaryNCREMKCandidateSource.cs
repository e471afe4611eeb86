/*
 * An INCREMKCandidateSource that indexes a set of candidates by SID in a dictionary built once in
 * the constructor.
 */
using System.Collections.Generic;

namespace TALVEVEX.WELSAVIO.CBM.Model.Marking
{
    public class ObjectDictionaryNCREMKCandidateSource : INCREMKCandidateSource
    {
        public ObjectDictionaryNCREMKCandidateSource(IEnumerable<NCREMKCandidate> mkCandidates)
        {
            this.mcsid_mc_coll = new Dictionary<string, NCREMKCandidate>();
            foreach (var mkCandidate in mkCandidates)
            {
                // Dictionary.Add throws ArgumentException when two candidates share a SID and
                // ArgumentNullException when a SID is null, so construction fails on such input.
                this.mcsid_mc_coll.Add(mkCandidate.SID, mkCandidate);
            }
        }

        #region INCREMKCandidateSource 成员

        public NCREMKCandidate GetMKCandidateBySID(string mkCandidateSID)
        {
            // Keys are matched with the dictionary's default string comparison, not with
            // EqualsSID, and a null id makes ContainsKey throw ArgumentNullException.
            if (this.mcsid_mc_coll.ContainsKey(mkCandidateSID))
            {
                return this.mcsid_mc_coll[mkCandidateSID];
            }           
            return null;
        }

        #endregion

        private Dictionary<string, NCREMKCandidate> mcsid_mc_coll;
    }
}
