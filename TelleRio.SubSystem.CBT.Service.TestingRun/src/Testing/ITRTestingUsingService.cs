/*
 * Declares get and set of a testing's UsingStateValue by testing SID.
 */
using static TelleRio.Biz.DataField.UsingState;

namespace TelleRio.SubSystem.CBT.Service.TestingRun.Testing
{
	public interface ITRTestingUsingService
	{
		UsingStateValue GetTestingUsingState(string testingSID);
		void SetTestingUsingState(string testingSID, UsingStateValue usingState);
	}
}
