/*
 * Declares a parameterless reply upload with no return value.
 */
namespace TelleRio.SubSystem.CBT.Service.TestingRun.Testing
{
	public interface ITRTestingReplyUploadService
	{
		void UploadTestingReply();
	}
}
