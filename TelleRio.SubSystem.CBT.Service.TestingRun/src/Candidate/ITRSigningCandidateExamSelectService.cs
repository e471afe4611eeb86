/*
 * Declares a parameterless call returning an exam collection.
 */
using TelleRio.SubSystem.CBT.TestingRun.Exam;

namespace TelleRio.SubSystem.CBT.Service.TestingRun.Candidate
{
	public interface ITRSigningCandidateExamSelectService
	{
        ITRExamCollection GetSigningCandidateExams();
	}
}
