/*
 * Declares deletion of a testing by its SID.
 */
namespace TelleRio.SubSystem.CBT.Service.TestingRun.Testing
{
	public interface ITRTestingDeleteService
	{
		void DeleteTestingBySID(string testingSID);
	}
}
