/*
 * Declares how page responses and timing are recorded and read back for one assessment paper being
 * taken. Responses are appended through AddPageResponse and read as final responses in several
 * ways: one page, a set of pages, the whole paper, an answered count, or per-page stats. Most
 * operations come in pairs. One overload takes the loaded TRApplyAssessmentPaper and the other
 * takes only its SID string, so a caller holding either one can use them.
 */
namespace TelleRio.SubSystem.CBT.Service.TestingRun.Apply
{
    using TelleRio.Infrastructure.DataType;
    using TelleRio.Biz.Model.Paper.Response;
    using TelleRio.Biz.Model.Paper.Timing;

    public interface ITRAAPPageResponseService
    {
        /// <summary>
        /// The final response is the one returned for the page: the latest of the responses
        /// added through AddPageResponse.
        /// </summary>
        PageResponse GetFinalPageResponse(TelleRio.SubSystem.CBT.TestingRun.Apply.TRApplyAssessmentPaper applyAssessmentPaper, string pageSID);
        PageResponse GetFinalPageResponse(string applyAssessmentPaperSID, string pageSID);

        PageResponseList GetFinalPageResponses(TelleRio.SubSystem.CBT.TestingRun.Apply.TRApplyAssessmentPaper applyAssessmentPaper, IdentifierList pageSIDs);
        PageResponseList GetFinalPageResponses(string applyAssessmentPaperSID, IdentifierList pageSIDs);

        /// <summary>
        /// Takes only the paper SID and no page list, so its scope is the paper rather than pages
        /// the caller chooses.
        /// </summary>
        PageResponseList GetFinalPageResponsesByPaper(string applyAssessmentPaperSID);

        int GetFinalPageResponseAnsweredCount(string applyAssessmentPaperSID);

        void AddPageResponse(TelleRio.SubSystem.CBT.TestingRun.Apply.TRApplyAssessmentPaper applyAssessmentPaper, PageResponse pageResponse);
        /// <summary>
        /// This SID overload names its parameter assessmentPaperSID, while the other SID overloads
        /// use applyAssessmentPaperSID.
        /// </summary>
        void AddPageResponse(string assessmentPaperSID, PageResponse pageResponse);

        PaperTiming GetPaperTiming(TelleRio.SubSystem.CBT.TestingRun.Apply.TRApplyAssessmentPaper applyAssessmentPaper);
        PaperTiming GetPaperTiming(string applyAssessmentPaperSID);

        PaperTimingResult GetPaperTimingResult(TelleRio.SubSystem.CBT.TestingRun.Apply.TRApplyAssessmentPaper applyAssessmentPaper);
        PaperTimingResult GetPaperTimingResult(string applyAssessmentPaperSID);

        /// <summary>
        /// Has only the paper-object overload, so a caller holding just a SID must obtain the
        /// TRApplyAssessmentPaper first.
        /// </summary>
        TimeValue GetPageRemain(TelleRio.SubSystem.CBT.TestingRun.Apply.TRApplyAssessmentPaper applyAssessmentPaper, string pageSID);

        ///<summary>获得试卷页面集合耗时</summary>
        TimeValue GetPagesDuration(TelleRio.SubSystem.CBT.TestingRun.Apply.TRApplyAssessmentPaper applyAssessmentPaper, IdentifierList pageSIDs);
        ///<summary>获得试卷页面集合耗时</summary>
        TimeValue GetPagesDuration(string applyAssessmentPaperSID, IdentifierList pageSIDs);

        ///<summary>获得试卷耗时</summary>
        TimeValue GetPaperDuration(TelleRio.SubSystem.CBT.TestingRun.Apply.TRApplyAssessmentPaper applyAssessmentPaper);

        /// <summary>
        /// Per-page stats have only the paper-object overload and cover only the page SIDs passed
        /// in.
        /// </summary>
        PageResponseStatList GetFinalPageResponseStats(TelleRio.SubSystem.CBT.TestingRun.Apply.TRApplyAssessmentPaper applyAssessmentPaper, IdentifierList pageSIDs);
    }
}
