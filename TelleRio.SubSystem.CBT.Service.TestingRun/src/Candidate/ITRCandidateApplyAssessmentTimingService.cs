/*
 * Reads and writes the maximum timing duration of one candidate's applied assessment, keyed by
 * four SIDs; the getter returns TimingMaxDurationData but the setter takes a bare float.
 */
using TelleRio.SubSystem.CBT.TestingRun.Timing;

namespace TelleRio.SubSystem.CBT.Service.TestingRun.Candidate
{
	public interface ITRCandidateApplyAssessmentTimingService
	{
		TimingMaxDurationData GetCandidateApplyAssessmentTimingMaxDuration(string testingSID, string assessmentSID, string candidateSID, string applyAssessmentSID);
		void SetCandidateApplyAssessmentTimingMaxDuration(string testingSID, string assessmentSID, string candidateSID, string applyAssessmentSID, float timingMaxDurationValue);
	}
}
