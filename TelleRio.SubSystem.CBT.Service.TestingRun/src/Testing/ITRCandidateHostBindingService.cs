/*
 * Declares a bool check of a candidate against a testing host within a testing.
 */
namespace TelleRio.SubSystem.CBT.Service.TestingRun.Testing
{
	public interface ITRCandidateHostBindingService
	{
		bool IsCandidateHostUsable(string testingSID, string candidateSID, string testingHostSID);
	}
}
