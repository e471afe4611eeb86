/*
 * Declares testing lookup by candidate test code, with an overload that also takes an exam SID.
 */
using TelleRio.SubSystem.CBT.TestingRun.Testing;

namespace TelleRio.SubSystem.CBT.Service.TestingRun.Candidate
{
	public interface ITRSigningCandidateTestingSelectService
	{
        ITRTestingCollection GetSigningCandidateTestings(string candidateTestCode);
        ITRTestingCollection GetSigningCandidateTestings(string candidateTestCode, string examSID);
	}
}
