/*
 * Tracks how often each paper has been picked for one assessment within one testing run: the
 * testing and assessment SIDs fixed at construction scope every DAO call, GetTRPaperSelectCountSet
 * wraps the stored use counts for a selector, and ConfirmSelectTRPaper records a pick by bumping
 * that paper's count in storage.
 */
using System;
using System.Collections.Generic;
using TelleRio.SubSystem.CBT.DAL.DAO.Inf;
using TelleRio.SubSystem.CBT.TestingRun.Paper;
using TelleRio.SubSystem.CBT.TestingRun.Paper.Select;
using TelleRio.SubSystem.CBT.DAL.Exception;

namespace TelleRio.SubSystem.CBT.Service.TestingRun.Paper.Imp
{
    public class CBTTRAssessmentPaperSelectCountingService : ITRPaperSelectCountingService
    {
        string testingSID;
        string assessmentSID;
        ICBTTRAssessmentPaperDAO testingRunAssessmentPaperDAO;

        /// <summary>
        /// Null or empty SIDs and a null DAO are rejected up front, so later calls can rely on all
        /// three being set.
        /// </summary>
        public CBTTRAssessmentPaperSelectCountingService(string testingSID, string assessmentSID, ICBTTRAssessmentPaperDAO testingRunAssessmentPaperDAO)
        {
            if (string.IsNullOrEmpty(testingSID))
                throw new ArgumentNullException("testingSID");
            if (string.IsNullOrEmpty(assessmentSID))
                throw new ArgumentNullException("assessmentSID");
            if (testingRunAssessmentPaperDAO == null)
                throw new ArgumentNullException("testingRunAssessmentPaperDAO");

            this.testingSID = testingSID;
            this.assessmentSID = assessmentSID;
            this.testingRunAssessmentPaperDAO = testingRunAssessmentPaperDAO;
        }

        protected ICBTTRAssessmentPaperDAO GetCBTTestingRunAssessmentPaperDAO()
        {
            return this.testingRunAssessmentPaperDAO;
        }

        #region ITRPaperSelectCountingService 成员

        public ITRPaperSelectCountSet GetTRPaperSelectCountSet(ITRPaperCollection papers)
        {
            if (papers == null)
                throw new ArgumentNullException("papers");

            // Counts are loaded from storage for this testing/assessment pair, keyed by whatever
            // string keys the DAO returns; each call reloads them.
            Dictionary<string, int> paperUsingCounts = GetCBTTestingRunAssessmentPaperDAO().LoadTRPaperUsingCountsByAssessment(this.testingSID, this.assessmentSID);

            return new TestingRunPaperSelectCountDictionary(paperUsingCounts);
        }

        public void ConfirmSelectTRPaper(TRPaper paper)
        {
            if (paper == null)
                throw new ArgumentNullException("paper");

            // The increment happens in storage, matched on testing SID, assessment SID and the
            // paper's SID.
            int affectRowCount = GetCBTTestingRunAssessmentPaperDAO().IncreateTRPaperUsingCount(this.testingSID, this.assessmentSID, paper.GetSID());
            // Zero affected rows means no count row matched the three keys; the pick is then
            // reported as an exception instead of being silently dropped.
            if (affectRowCount == 0)
                throw CBTDBOperateResultNotExpectedException.MakeOneButZero();
        }

        #endregion


    }
}
