/*
 * Declares retrieval of an assessment collection for one candidate within one testing.
 */
using TelleRio.SubSystem.CBT.TestingRun.Assessment;

namespace TelleRio.SubSystem.CBT.Service.TestingRun.Candidate
{
	public interface ITRSigningCandidateAssessmentSelectService
	{
        ITRAssessmentCollection GetSigningCandidateAssessments(string testingSID, string candidateSID);
	}
}
