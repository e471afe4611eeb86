/*
 * Declares host lookup by SID, with an optional testing source that defaults to null.
 */
using TelleRio.SubSystem.CBT.TestingRun.Host;
using TelleRio.SubSystem.CBT.TestingRun.Testing;

namespace TelleRio.SubSystem.CBT.Service.TestingRun.Host
{
	public interface ITRHostQueryService
	{
        TRHost GetTestingHostBySID(string hostSID, ITRTestingSource testingSource = null);
	}
}
