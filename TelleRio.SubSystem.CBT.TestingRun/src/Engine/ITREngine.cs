/*
 * Declares the testing engine's surface: queries for the current position, submission of page
 * responses and flags, navigation commands, reads scoped to the current page, and Start, Stop and
 * StartNavigate. Page moves and the ends of section, paper, assessment and testing each come in
 * three forms: Validate, the plain command and Force.
 */
using System;
using System.Collections.Generic;
using TelleRio.Biz.Model.Assessment;
using TelleRio.Biz.Model.External.Application;
using TelleRio.Biz.Model.Item;
using TelleRio.Biz.Model.Paper.Flag;
using TelleRio.Biz.Model.Paper.Page;
using TelleRio.Biz.Model.Paper.Response;
using TelleRio.Biz.Model.Paper.Struct.Section;
using TelleRio.Infrastructure.DataType;
using TelleRio.SubSystem.CBT.Model.Paper;
using TelleRio.SubSystem.CBT.Model.Paper.SN.Mapping;
using TelleRio.SubSystem.CBT.TestingRun.Assessment;
using TelleRio.SubSystem.CBT.TestingRun.Data;
using TelleRio.SubSystem.CBT.TestingRun.Paper;
using TelleRio.SubSystem.CBT.TestingRun.Timeline;

namespace TelleRio.SubSystem.CBT.TestingRun.Engine
{
	public interface ITREngine
	{
		/// <summary>
		/// These getters report the engine's current assessment, paper, page and section, together
		/// with the paper-level element query and timeline runtime manager.
		/// </summary>
		TRAssessment GetCurrentAssessment();
		TRPaper GetCurrentPaper();
		PageBase GetCurrentPage();
		SectionStruct GetCurrentSection();
		ICBTPaperElementQuery GetCurrentPaperElementQuery();
		TestingTimelineRuntimeManager GetCurrentPaperTimelineRuntimeManager();
		TRAssessmentStatContextData LoadTestingAssessmentStatContext();

		/// <summary>
		/// A response is submitted as one whole PageResponse, while flags go in as an entry
		/// collection; neither call returns a result.
		/// </summary>
		void SubmitPageResponse(PageResponse pageResponse);
		void SubmitPageFlag(IPageFlagEntryCollection pageFlagEntries);

		// Page Navigation
		void SubmitResponseCommand();
		/// <summary>
		/// Every navigation and end command returns void, so the caller learns nothing from a
		/// return value about whether the move took place.
		/// </summary>
		void ValidateBackPageCommand();
		void BackPageCommand();
		void ForceBackPageCommand();
		void ValidateNextPageCommand();
		void NextPageCommand();
		void ForceNextPageCommand();
		/// <summary>
		/// The goto forms name the destination page by SID, whereas the back and next forms take no
		/// argument.
		/// </summary>
		void ValidateGotoPageCommand(String pageSID);
		void GotoPageCommand(String pageSID);
		void ForceGotoPageCommand(String pageSID);

		// Testing Navigation Operation
		void BeginSectionCommand(String sectionSID);
		void ValidateEndSectionCommand();
		void EndSectionCommand();
		void ForceEndSectionCommand();
		/// <summary>
		/// Unlike BeginSectionCommand, the paper, assessment and testing begin commands default
		/// their SID to null, so they can be called with no argument.
		/// </summary>
		void BeginPaperCommand(String paperSID = null);
		void ValidateEndPaperCommand();
		void EndPaperCommand();
		void ForceEndPaperCommand();
		void BeginAssessmentCommand(String assessmentSID = null);
		void ValidateEndAssessmentCommand();
		void EndAssessmentCommand();
		void ForceEndAssessmentCommand();
		void BeginTestingCommand(String testingSID = null);
		void ValidateEndTestingCommand();
		void EndTestingCommand();
		void ForceEndTestingCommand();

		// 读取数据
		TimeValue GetTimingRemainByCurrentPage();
		/// <summary>
		/// The signatures alone do not distinguish the By and In variants of the SN mapping reads:
		/// both return an SNMappingList for the current page.
		/// </summary>
		SNMappingList GetSNMappingsByCurrentPage();
		SNMappingList GetSNMappingsInCurrentPage();
		PageResponse GetPageResponseByCurrentPage();
		/// <summary>
		/// The Rel reads of responses, response stats and flags sit beside the plain current-page
		/// reads and return collection interfaces.
		/// </summary>
		IPageResponseEntryCollection GetRelPageResponseEntriesByCurrentPage();
		IPageResponseEntryStatCollection GetRelPageResponseEntryStatsByCurrentPage();
		IPageFlagEntryCollection GetPageFlagEntriesByCurrentPage();
		IPageFlagEntryCollection GetRelPageFlagEntriesByCurrentPage();
		Boolean ExistsAudioCapturesByCurrentPage();
		Boolean ExistsAudioPlaysByCurrentPage();
		Boolean ExistsVideoPlaysByCurrentPage();
		/// <summary>
		/// Back, Next and EndSection each have separate Enabled and Visible queries, so a view can
		/// set each control's visibility and enabled state independently.
		/// </summary>
		Boolean IsBackEnabledByCurrentPage();
		Boolean IsBackVisibleByCurrentPage();
		Boolean IsNextEnabledByCurrentPage();
		Boolean IsNextVisibleByCurrentPage();
		Boolean IsEndSectionEnabledByCurrentPage();
		Boolean IsEndSectionVisibleByCurrentPage();

		/// <summary>
		/// StartNavigate is a separate call from Start; the signatures impose no order on Start,
		/// Stop and StartNavigate.
		/// </summary>
		void Start();
		void Stop();
		void StartNavigate();

		/// <summary>
		/// 提交答卷
		/// </summary>
		/// <returns>返回SID</returns>
		String MarkPageResponse(PageResponse pageResponse);

		/// <summary>
		/// 获取当前界面下全部题项
		/// </summary>
		List<Item> GetItemsByCurrentPage();

		/// <summary>
		/// 获取当前界面全部互动
		/// </summary>
		List<T> GetInteractionsByCurrentPage<T>() where T : Interaction;

		/// <summary>
		/// 获取当前页面下外部应用族群列表
		/// </summary>
		ExternalAPPFamilyList GetExternalAPPFamiliesByCurrentPage();

		/// <summary>
		/// 获取全部页面下外部应用族群列表
		/// </summary>
		ExternalAPPFamilyList GetExternalAPPFamiliesByAllPages();
	}
}
