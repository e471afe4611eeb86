/*
 * Declares a lookup of a candidate's photo path, taking candidateSID before testingSID.
 */
namespace TelleRio.SubSystem.CBT.Service.TestingRun.Candidate
{
	public interface ITRCandidatePhotoService
	{
		string GetCandidatePhotoPathBySID(string candidateSID, string testingSID);
	}
}
