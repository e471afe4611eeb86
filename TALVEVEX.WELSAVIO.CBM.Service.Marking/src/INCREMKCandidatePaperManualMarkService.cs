/*
 * Declares exporting a candidate's TR paper, with its paper result, to image output under a given
 * directory.
 */
using TelleRio.SubSystem.CBT.TestingRun.Paper;
using TALVEVEX.WELSAVIO.CBM.Model.Marking;

namespace TALVEVEX.WELSAVIO.CBM.Service.Marking
{
	public interface INCREMKCandidatePaperManualMarkService
	{
		void ExportCandidatePaperToImageFile(string destDirPath,
			NCREMKCandidatePaperResult markingCandidatePaperResult, TRPaper candidatePaper);
	}
}
