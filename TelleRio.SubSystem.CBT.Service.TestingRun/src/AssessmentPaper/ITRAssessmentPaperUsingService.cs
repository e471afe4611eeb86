/*
 * Declares get and set of the UsingStateValue for one paper within one assessment of one testing,
 * keyed by three SIDs.
 */
using static TelleRio.Biz.DataField.UsingState;

namespace TelleRio.SubSystem.CBT.Service.TestingRun.AssessmentPaper
{
	public interface ITRAssessmentPaperUsingService
	{
		UsingStateValue GetAssessmentPaperUsingState(string testingSID, string assessmentSID, string paperSID);
		void SetAssessmentPaperUsingState(string testingSID, string assessmentSID, string paperSID, UsingStateValue usingState);
	}
}
