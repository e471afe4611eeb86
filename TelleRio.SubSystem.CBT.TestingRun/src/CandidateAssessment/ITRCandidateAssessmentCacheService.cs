/*
 * Declares a cache of TRCandidateAssessment objects that is read by testing, candidate and
 * assessment SIDs together. Set takes only the object, with no separate key arguments.
 */
using System;

namespace TelleRio.SubSystem.CBT.TestingRun.CandidateAssessment
{
	public interface ITRCandidateAssessmentCacheService
	{
		bool ContainsCandidateAssessment(String testingSID, String candidateSID, String assessmentSID);
		TRCandidateAssessment GetCandidateAssessment(String testingSID, String candidateSID, String assessmentSID);
		void SetCandidateAssessment(TRCandidateAssessment candidateAssessment);
	}
}
