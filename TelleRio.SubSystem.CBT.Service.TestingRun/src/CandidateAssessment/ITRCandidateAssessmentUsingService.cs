/*
 * Declares get and set of the UsingStateValue for a candidate-assessment pair within a testing;
 * candidateSID precedes assessmentSID in both calls.
 */
using static TelleRio.Biz.DataField.UsingState;

namespace TelleRio.SubSystem.CBT.Service.TestingRun.CandidateAssessment
{
	public interface ITRCandidateAssessmentUsingService
	{
		UsingStateValue GetCandidateAssessmentUsingState(string testingSID, string candidateSID, string assessmentSID);
        void SetCandidateAssessmentUsingState(string testingSID, string candidateSID, string assessmentSID, UsingStateValue usingState);
	}
}
