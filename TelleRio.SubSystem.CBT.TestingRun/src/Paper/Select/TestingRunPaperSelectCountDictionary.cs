/*
 * Maps testing-run paper SIDs to their select counts, using the dictionary itself as storage, so
 * the interface methods read and write its entries directly.
 */
using System.Collections.Generic;
using TelleRio.Infrastructure.DataType;

namespace TelleRio.SubSystem.CBT.TestingRun.Paper.Select
{
    public class TestingRunPaperSelectCountDictionary : Dictionary<string, int>, ITRPaperSelectCountSet
    {
        public TestingRunPaperSelectCountDictionary()
        { }

        public TestingRunPaperSelectCountDictionary(Dictionary<string, int> collection)
            : base(collection)
        { }

        #region ITRPaperSelectCountSet implements

        /// <summary>
        /// Adds a new SID or overwrites an existing count, the same effect as assigning through the
        /// indexer.
        /// </summary>
        public void SetTestingRunPaperCount(string paperSID, int count)
        {
            if (ContainsKey(paperSID))
            {
                this[paperSID] = count;
            }
            else
            {
                this.Add(paperSID, count);
            }
        }

        /// <summary>
        /// Gives the number of distinct papers, not a sum of their counts.
        /// </summary>
        public int GetTestingRunPaperCount()
        {
            return this.Count;
        }

        public bool ExistsTestingRunPaper(string paperSID)
        {
            return ContainsKey(paperSID);
        }

        public int GetTestingRunPaperSelectCount(string paperSID)
        {
            // The indexer throws KeyNotFoundException for an absent SID, so callers should check
            // ExistsTestingRunPaper first.
            return this[paperSID];
        }

        /// <summary>
        /// Scans every entry. Example: {P1:2, P2:0, P3:2} with selectCount 2 gives P1 and P3.
        /// </summary>
        public IdentifierList GetTestingRunPaperSIDsBySelectCount(int selectCount)
        {
            IdentifierList paperSIDList = new IdentifierList();
            foreach (KeyValuePair<string, int> pair in this)
            {
                if (pair.Value == selectCount)
                {
                    paperSIDList.Add(pair.Key);
                }
            }
            return paperSIDList;
        }

        #endregion
    }
}
