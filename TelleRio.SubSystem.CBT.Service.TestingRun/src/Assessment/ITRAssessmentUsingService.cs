/*
 * Declares a getter and setter for the UsingStateValue of one assessment, addressed by testing SID
 * plus assessment SID.
 */
using static TelleRio.Biz.DataField.UsingState;

namespace TelleRio.SubSystem.CBT.Service.TestingRun.Assessment
{
	public interface ITRAssessmentUsingService
	{
		UsingStateValue GetAssessmentUsingState(string testingSID, string assessmentSID);
		void SetAssessmentUsingState(string testingSID, string assessmentSID, UsingStateValue usingState);
	}
}
