/*
 * Declares get and set of the abend handling ModeValue per candidate and assessment in a testing;
 * both calls put candidateSID before assessmentSID.
 */
using static TelleRio.SubSystem.CBT.TestingRun.TRAbendHandlingMode;

namespace TelleRio.SubSystem.CBT.Service.TestingRun.Candidate
{
	public interface ITRCandidateAssessmentAbendService
	{
        ModeValue GetCandidateAssessmentAbendHandlingMode(string testingSID, string candidateSID, string assessmentSID);
        void SetCandidateAssessmentAbendHandlingMode(string testingSID, string candidateSID, string assessmentSID, ModeValue modeValue);
	}
}
