/*
 * Declares the storage operations the engine relies on: looking up and loading assessments and
 * papers, start and finish markers for both, context loads for assessment stats, paper and page,
 * and reading and writing page responses and flags. Several operations come in two overloads, one
 * taking model objects and one taking SID strings such as aaSID and aapSID.
 */
using System;
using TelleRio.Biz.Model.Assessment;
using TelleRio.Biz.Model.Paper;
using TelleRio.Biz.Model.Paper.Flag;
using TelleRio.Biz.Model.Paper.Page;
using TelleRio.Biz.Model.Paper.Response;
using TelleRio.Infrastructure.DataType;
using TelleRio.SubSystem.CBT.TestingRun.Assessment;
using TelleRio.SubSystem.CBT.TestingRun.Data;
using TelleRio.SubSystem.CBT.TestingRun.Paper;

namespace TelleRio.SubSystem.CBT.TestingRun.Engine
{
	public interface ITREngineDataAccess
	{
		/// <summary>
		/// 根据考试会话编号获取TRAssessment
		/// </summary>
		TRAssessment LookupAssessment(String testingSID);

		/// <summary>
		/// 根据测试任务编号获得当前计划
		/// </summary>
		/// <param name="assessmentSID">计划编号</param>
		TRAssessment LoadAssessmentBySID(string assessmentSID);

		/// <summary>
		/// Start and finish are separate calls for assessments and for papers, each receiving the
		/// model objects it concerns.
		/// </summary>
		void StartAssessment(AssessmentBase assessment);

		void FinishAssessment(AssessmentBase assessment);

		TRAssessmentStatContextData LoadTestingAssessmentStatContext(AssessmentBase assessment, PaperBase paper);

		/// <summary>
		/// 查找试卷
		/// </summary>
		TRPaper LookupPaper(AssessmentBase assessment);

		void StartPaper(AssessmentBase assessment, PaperBase paper);

		void FinishPaper(AssessmentBase assessment, PaperBase paper);

		/// <summary>
		/// A separate operation from FinishPaper and FinishAssessment, taking both the assessment
		/// and the paper in one call.
		/// </summary>
		void FinishPaperWithAssessment(AssessmentBase assessment, PaperBase paper);

		TRPaperContextData LoadPaperContext(AssessmentBase assessment, PaperBase paper);

		/// <summary>
		/// 加载指定试卷的答题情况
		/// </summary>
		PageResponseList LoadFinalPageResponseByPaper(String aapSID);

		/// <summary>
		/// 加载指定试卷的所有表态信息
		/// </summary>
		PageFlagEntryList LoadFinalPageFlagEntriesByPaper(String aapSID);

		TRPageContextData LoadPageContext(AssessmentBase assessment, PaperBase paper, PageBase page);

		/// <summary>
		/// Returns void, so the verdict on whether a move from fromPage to toPage is allowed cannot
		/// come back as a return value.
		/// </summary>
		void ValidateTestingPageNavigatable(AssessmentBase assessment, PaperBase paper, PageBase fromPage, PageBase toPage);

		/// <summary>
		/// Both overloads return the apply-assessment SID as a string, from either a model object
		/// or an assessment SID.
		/// </summary>
		String LoadApplyAssessmentSID(AssessmentBase assessment);

		String LoadApplyAssessmentSID(String assessmentSID);

		/// <summary>
		/// The second overload takes an aaSID with a paper SID in place of the model objects,
		/// letting SID-only callers resolve an aapSID.
		/// </summary>
		String LoadApplyAssessmentPaperSID(AssessmentBase assessment, PaperBase paper);

		String LoadApplyAssessmentPaperSID(String aaSID, String paperSID);

		PageResponse LoadResponse(AssessmentBase assessment, PaperBase paper, PageBase page);

		PageResponse LoadResponse(String aapSID, String pageSID);

		void SubmitResponse(AssessmentBase assessment, PaperBase paper, PageBase page, PageResponse pageResponse);

		void SubmitResponse(String assessmentSID, String paperSID, String pageSID, PageResponse pageResponse);

		/// <summary>
		/// Takes both aaSID and aapSID, whereas the other string overload of SubmitResponse takes
		/// assessment, paper and page SIDs.
		/// </summary>
		void SubmitResponseWithAA(String aaSID, String aapSID, String pageSID, PageResponse pageResponse);

		/// <summary>
		/// Records a float duration for one page, keyed by aapSID and page SID.
		/// </summary>
		void SubmitResponseDuration(String aapSID, String pageSID, float duration);

		PaperFlag LoadPaperFlag(AssessmentBase assessment, PaperBase paper);

		PaperFlag LoadPaperFlag(String aapSID);

		/// <summary>
		/// Loads flags for several pages at once, with the pages given as an IdentifierList of page
		/// SIDs.
		/// </summary>
		PageFlagEntryList LoadPageFlagsByPages(AssessmentBase assessment, PaperBase paper, IdentifierList pageSIDs);

		PageFlagEntryList LoadPageFlagsByPages(String aapSID, IdentifierList pageSIDs);

		/// <summary>
		/// Writes a whole PageFlagEntryList for a single page, addressed either by model objects or
		/// by aaSID, aapSID and page SID.
		/// </summary>
		void SubmitPageFlag(AssessmentBase assessment, PaperBase paper, PageBase page, PageFlagEntryList pageFlagEntries);

		void SubmitPageFlag(String aaSID, String aapSID, String pageSID, PageFlagEntryList pageFlagEntries);
	}
}
