/*
 * A paper source that indexes the given papers twice at construction, once by marking SID and once
 * by TRPaperSID. Either key finds the same paper object.
 */
using System.Collections.Generic;

namespace TALVEVEX.WELSAVIO.CBM.Model.Marking
{
    public class ObjectDictionaryNCREMKPaperSource : INCREMKPaperSource
    {
        private Dictionary<string, NCREMKPaper> mpsid_mp_coll;
        private Dictionary<string, NCREMKPaper> mppid_mp_coll;

        public ObjectDictionaryNCREMKPaperSource(IEnumerable<NCREMKPaper> mkPapers)
        {
            mpsid_mp_coll = new Dictionary<string, NCREMKPaper>();
            mppid_mp_coll = new Dictionary<string, NCREMKPaper>();
            // Both keys must be non-null and unique across the input. A repeated SID or TRPaperSID
            // throws ArgumentException, and a null one throws ArgumentNullException. This rules
            // out papers made by the parameterless constructor unless their SIDs are set first. If
            // the second Add throws, the first dictionary already holds that paper.
            foreach (NCREMKPaper paper in mkPapers)
            {
                this.mpsid_mp_coll.Add(paper.SID, paper);
                this.mppid_mp_coll.Add(paper.TRPaperSID, paper);
            }
        }
        public NCREMKPaper GetMKPaperBySID(string mkPaperSID)
        {
            // Exact key lookup; a null SID throws ArgumentNullException.
            if (mpsid_mp_coll.ContainsKey(mkPaperSID))
            {
                return mpsid_mp_coll[mkPaperSID];
            }
            return null;
        }
        public NCREMKPaper GetMKPaperByTRPaperSID(string trPaperSID)
        {
            // Keyed by TRPaperSID, so two papers can only be told apart here if their testing
            // paper SIDs differ.
            if (mppid_mp_coll.ContainsKey(trPaperSID))
            {
                return mppid_mp_coll[trPaperSID];
            }
            return null;
        }
    }
}
