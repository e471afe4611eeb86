/*
 * A list of running papers that also serves as ITRPaperCollection, adding lookups over
 * List<TRPaper>. GetBySID uses Identifier.EqualSID and returns the first match or null. GetFirst
 * returns null on an empty list, while GetTRPaperByIndex throws for an out-of-range index, as the
 * list indexer does.
 */
using System;
using System.Collections.Generic;
using TelleRio.Biz.Model.Paper;
using TelleRio.Infrastructure.DataType;

namespace TelleRio.SubSystem.CBT.TestingRun.Paper
{
    /// <summary>
    /// 运行试卷列表
    /// </summary>
    public class TRPaperList : List<TRPaper>, ITRPaperCollection
    {
        public TRPaperList() : base() { }

        public TRPaperList(IEnumerable<TRPaper> collection) : base(collection) { }

        public int GetTRPaperCount()
        {
            return this.Count;
        }

        public TRPaper GetTRPaperByIndex(int index)
        {
            return this[index];
        }

        public TRPaper GetBySID(String paperSID)
        {
            return this.Find((paper) => { return Identifier.EqualSID(paper.SID, paperSID); });
        }

        public TRPaper GetFirst()
        {
            return (this.Count > 0) ? this[0] : null;
        }

        public IdentifierList GetSIDs()
        {
            IdentifierList result = new IdentifierList();
            foreach (TRPaper paper in this)
            {
                result.Add(paper.SID);
            }
            return result;
        }

        public IPaperCollection ToBasePapers()
        {
            // Copies the references into a new PaperList, so later adds or removes on this list
            // leave the result unchanged.
            PaperList result = new PaperList();
            foreach (TRPaper paper in this)
            {
                result.Add(paper);
            }
            return result;
        }

        public bool IsEmpty()
        {
            return (this.Count == 0);
        }

        /// <summary>
        /// 按试卷SID去重（同SID保留首个）后的试卷集合
        /// </summary>
        public ITRPaperCollection ToDictionary()
        {
            // Deduplication keys use exact string equality, unlike GetBySID, so SIDs that EqualSID
            // treats as equal but spell differently both survive. A null SID makes the Dictionary
            // throw.
            var papers = new Dictionary<string, TRPaper>();
            foreach (TRPaper paper in this)
            {
                if (!papers.ContainsKey(paper.SID))
                    papers.Add(paper.SID, paper);
            }
            return new TRPaperList(papers.Values);
        }
    }
}
