/*
 * Declares retrieval of the reply upload context data for one candidate in one testing.
 */
using TelleRio.SubSystem.CBT.TestingRun.Data;

namespace TelleRio.SubSystem.CBT.Service.TestingRun.Testing
{
	public interface ITRTestingReplyUploadDataAccessService
	{
        TRTestingReplyUploadContextData GetTestingReplyUploadContextData(string testingSID, string candidateSID);
	}
}
