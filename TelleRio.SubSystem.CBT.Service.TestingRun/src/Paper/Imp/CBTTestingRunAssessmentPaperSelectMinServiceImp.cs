/*
 * Picks one paper per call of the base selection loop, favouring the papers chosen least often. It
 * asks the counting service for a count set over the remaining papers. It then finds the smallest
 * count among the papers that set knows and picks at random among the SIDs the set holds with that
 * count. When the set is empty, any remaining paper is picked at random instead. Messages are
 * written before and after each step, so a subscriber can follow where time is spent.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Diagnostics;

using TelleRio.SubSystem.CBT.TestingRun.Paper;
using TelleRio.SubSystem.CBT.TestingRun.Paper.Select;
using TelleRio.Infrastructure.DataType;

namespace TelleRio.SubSystem.CBT.Service.TestingRun.Paper.Imp
{
    /// <summary>
    /// CBTTestingRunAssessmentPaperSelectMinServiceImp
    /// </summary>
    public class CBTTestingRunAssessmentPaperSelectMinServiceImp : CBTTRAssessmentPaperSelectNoPersetServiceImp
    {
        #region CBTTestingRunAssessmentPaperSelectMinServiceImp 成员

        public CBTTestingRunAssessmentPaperSelectMinServiceImp(int selectCount,
            ITRPaperSelectCountingService paperSelectCountingService)
            : base(selectCount)
        {
            // A missing service is rejected at construction, so SelectTRPaper uses the service
            // without further checks.
            if (paperSelectCountingService == null)
                throw new NullReferenceException("paperSelectCountingService");

            this.paperSelectCountingService = paperSelectCountingService;
        }

        private ITRPaperSelectCountingService paperSelectCountingService;

        /// <summary>
        /// This field is static, so every instance and thread shares it, and each Next call below
        /// runs under a lock on it.
        /// </summary>
        private static Random _random = new Random();

        protected override TRPaper SelectTRPaper(ITRPaperCollection papers)
        {
            WriteMessage("开始GetTestingRunPaperSelectCountSet");
            // The count set is fetched again for every pick, so it always covers the collection as
            // already trimmed by the base loop.
            ITRPaperSelectCountSet paperSelectCountSet =
               paperSelectCountingService.GetTRPaperSelectCountSet(papers);
            WriteMessage("结束GetTestingRunPaperSelectCountSet");
            Debug.Assert(paperSelectCountSet != null);

            // With no counts known, a paper is picked at random from the remaining papers.
            if (paperSelectCountSet.GetTestingRunPaperCount() == 0)
            {
                List<TRPaper> remainingPapers = new List<TRPaper>();
                foreach (TRPaper remainingPaper in papers)
                    remainingPapers.Add(remainingPaper);
                lock (_random)
                {
                    return remainingPapers[_random.Next(remainingPapers.Count)];
                }
            }

            // Starting at int.MaxValue lets the first known paper's count become the minimum;
            // counts 4, 2 and 2 give orgMin 2. Papers the set does not hold are skipped and do not
            // affect it.
            int orgMin = int.MaxValue;
            int actSelectCount = int.MinValue;
            //取得选择数量集的最小值
            foreach (TRPaper paper in papers)
            {
                if (!paperSelectCountSet.ExistsTestingRunPaper(paper.SID))
                    continue;
                WriteMessage(String.Format("开始GetTestingRunPaperSelectCount  PaperSID:{0}", paper.SID));
                actSelectCount = paperSelectCountSet.GetTestingRunPaperSelectCount(paper.SID);
                WriteMessage(String.Format("结束GetTestingRunPaperSelectCount  PaperSID:{0}", paper.SID));

                if (actSelectCount < orgMin) orgMin = actSelectCount;
            }
            WriteMessage("开始GetTestingRunPaperSIDsBySelectCount");
            // Every SID the set holds with the minimum count is a candidate; with two papers at
            // count 2, each has an equal chance.
            IdentifierList orgMinPaperSIDs = paperSelectCountSet.GetTestingRunPaperSIDsBySelectCount(orgMin);
            WriteMessage("结束GetTestingRunPaperSIDsBySelectCount");
            //在最小值中选择出一个最小值
            WriteMessage("开始PaperSelecting");
            string orgMinPaperSID;
            lock (_random)
            {
                orgMinPaperSID = orgMinPaperSIDs[_random.Next(orgMinPaperSIDs.Count)];
            }
            Debug.Assert(orgMinPaperSID != null);
            // The chosen SID is looked up in the given collection to return its TRPaper object.
            TRPaper orgMinPaper = papers.GetBySID(orgMinPaperSID);
            WriteMessage("结束PaperSelecting");

            return orgMinPaper;
        }

        #endregion
    }
}
