/*
 * Declares loading of a TRPaper by its paper SID alone.
 */
using TelleRio.SubSystem.CBT.TestingRun.Paper;

namespace TelleRio.SubSystem.CBT.Service.TestingRun.Assessment
{
	public interface ITRPaperLoadService
	{
        TRPaper LoadTRPaperBySID(string paperSID);
	}
}
