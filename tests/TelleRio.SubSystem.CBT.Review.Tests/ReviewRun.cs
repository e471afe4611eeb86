/*
 * Drives one review run through the review engine from test code. Run loads the paper chosen in
 * the current review context along with its SN mapping, and fills the static selecting contexts
 * for testing, candidate, assessment and paper. Only after that does it start the engine with a
 * ReviewRun as its view. It then visits every page, submits, ends the paper, and returns the
 * running apply-assessment paper SID. The engine gets its response through GetTestingPageResponse,
 * which hands back the one PageResponse given to Run every time.
 */
using System;
using TelleRio.Biz.Model.Paper.Response;
using TelleRio.Infrastructure.DataType;
using TelleRio.SubSystem.CBT.Review.BLL;
using TelleRio.SubSystem.CBT.Review.BLL.Engine;
using TelleRio.SubSystem.CBT.Review.BLL.Service;
using TelleRio.SubSystem.CBT.TestingRun.Assessment;
using TelleRio.SubSystem.CBT.TestingRun.Candidate;
using TelleRio.SubSystem.CBT.TestingRun.Engine;
using TelleRio.SubSystem.CBT.TestingRun.Paper;
using TelleRio.SubSystem.CBT.TestingRun.Paper.SN;
using TelleRio.SubSystem.CBT.Model.Paper.SN.Mapping;
using TelleRio.SubSystem.CBT.TestingRun.Testing;
using static TelleRio.Biz.DataField.UsingState;

namespace TelleRio.SubSystem.CBT.Review.Tests
{
    /// <summary>
    /// The host's part of a review run: the testing-run contexts for the signed-in reviewer and the
    /// chosen paper, and a view that hands the engine the page's response.
    /// </summary>
    internal sealed class ReviewRun : ITREngineView
    {
        private readonly PageResponse response;

        private ReviewRun(PageResponse response)
        {
            this.response = response;
        }

        public PageResponse GetTestingPageResponse()
        {
            return response;
        }

        /// <summary>
        /// Runs the chosen paper's first page and ends the paper; returns the attempt's paper SID.
        /// </summary>
        public static string Run(PageResponse response)
        {
            RVContext rv = RVContext.GetValidCurrent();
            TRPaper paper = new RVTRPaperLoadService(RVBLL._cbtQBDAOFactory).LoadTRPaperByPaperSID(rv.GetValidRVPaper().QBDivVal, rv.GetValidRVPaper().GetSID());
            // The mappings are made from the loaded paper and set on it before the paper joins the
            // assessment.
            paper.PaperSNMapping = new PaperSNMapping(new STDSNMappingFactory().MakeSNMappings(paper));
            // The testing SID rv_testing is the same one BeginTestingCommand starts below.
            TRTestingContext.Selecting.Testing = new TRTesting("rv_testing", DateTime.Now, "Review", "review", UsingStateValue.Using, DateTime.MinValue, DateTime.MinValue, 0);
            TRCandidateContext.Selecting.Candidate = new TRCandidate(rv.MakeTRCandidateSID(), rv.GetValidRVUser().GetName(), rv.GetValidRVUser().GetUsername(), string.Empty, string.Empty, null);
            TRAssessment assessment = new TRAssessment(rv.MakeTRAssessmentSID(), DateTime.Now, rv.GetValidRVAssessment().Name, rv.GetValidRVAssessment().Name, UsingStateValue.Using, DateTime.MinValue, DateTime.MaxValue, TimeValue.Zero);
            assessment.Papers.Add(paper);
            // The same assessment, holding the loaded paper, is both the selecting and the running
            // one.
            TRAssessmentContext.Selecting.Assessment = TRAssessmentContext.Running.Assessment = assessment;
            TRAssessmentContext.Selecting.ApplyAssessmentSID = rv.MakeTRAASID();
            TRPaperContext.Selecting.Paper = paper;
            TRPaperContext.Selecting.ApplyAssessmentPaperSID = rv.MakeTRAAPSID();

            RVTREngine engine = RVTREngine.GetInstance();
            engine.SetEngineContext(new RVTREngineContext(RVBLL.GetRVTRBLLService(), null, new ReviewRun(response), null));
            engine.BeginTestingCommand("rv_testing");
            // Every page of the page set is visited, in enumeration order, before the single
            // submit.
            foreach (var page in paper.PaperPage.GetPageSet().EnumPages())
            {
                engine.GotoPageCommand(page.GetSID());
            }
            engine.SubmitResponseCommand();
            engine.EndPaperCommand();
            // Read after EndPaperCommand, from the running paper context.
            return TRPaperContext.GetValidRunningApplyAssessmentPaperSID();
        }
    }
}
