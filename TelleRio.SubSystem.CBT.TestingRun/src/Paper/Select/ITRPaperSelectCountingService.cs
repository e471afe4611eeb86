/*
 * Declares paper selection counting: obtaining an ITRPaperSelectCountSet for a paper collection,
 * and confirming that a given paper was selected.
 */
using TelleRio.SubSystem.CBT.TestingRun;
using TelleRio.SubSystem.CBT.TestingRun.Paper;

namespace TelleRio.SubSystem.CBT.TestingRun.Paper.Select
{
	public interface ITRPaperSelectCountingService
	{
		ITRPaperSelectCountSet GetTRPaperSelectCountSet(ITRPaperCollection papers);
        void ConfirmSelectTRPaper(TRPaper paper);
	}
}
