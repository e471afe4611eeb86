/*
 * A paper result source that indexes the given results by SID once, at construction, and
 * afterwards looks them up by exact key.
 */
using System.Collections.Generic;

namespace TALVEVEX.WELSAVIO.CBM.Model.Marking
{
    public class ObjectDictionaryNCREMKCandidatePaperResultSource : INCREMKCandidatePaperResultSource
    {
        private Dictionary<string, NCREMKCandidatePaperResult> mcsid_mc_coll;
        public ObjectDictionaryNCREMKCandidatePaperResultSource(
            IEnumerable<NCREMKCandidatePaperResult> mkCandidatePaperResults)
        {
            mcsid_mc_coll = new Dictionary<string, NCREMKCandidatePaperResult>();
            // The input is read only once, so later changes to it are not seen. Dictionary.Add
            // throws ArgumentException on a repeated SID and ArgumentNullException on a null SID.
            // A null input sequence throws as well.
            foreach (NCREMKCandidatePaperResult candidate in mkCandidatePaperResults)
            {
                this.mcsid_mc_coll.Add(candidate.SID, candidate);
            }
        }
        public NCREMKCandidatePaperResult GetMKCandidatePaperResultBySID(string mkCandidatePaperResultSID)
        {
            // Matches the exact string key with the default comparer, unlike the single-object
            // source, which uses EqualsSID. A null SID makes ContainsKey throw
            // ArgumentNullException.
            if (mcsid_mc_coll.ContainsKey(mkCandidatePaperResultSID))
            {
                return mcsid_mc_coll[mkCandidatePaperResultSID];
            }
            return null;

        }
    }
}
