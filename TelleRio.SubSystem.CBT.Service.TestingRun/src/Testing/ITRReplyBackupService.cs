/*
 * Declares page response backup per applied assessment paper: add a response, load the latest one
 * for a page SID, and update a page's float duration.
 */
using TelleRio.Biz.Model.Paper.Response;

namespace TelleRio.SubSystem.CBT.Service.TestingRun.Testing
{
	public interface ITRReplyBackupService
	{
        PageResponse LoadLatestPageResponse(string applyAssessmentPaperSID, string pageSID);
        void AddPageResponse(string applyAssessmentPaperSID, PageResponse pageResponse);
        void UpdatePageResponseDuration(string applyAssessmentPaperSID, string page, float duration);
	}
}
