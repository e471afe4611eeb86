/*
 * Declares two manual-mark data exports with identical parameters, a testing and its paper
 * results, one named as appending to the file.
 */
using TALVEVEX.WELSAVIO.CBM.Model.Marking;

namespace TALVEVEX.WELSAVIO.CBM.Service.Marking
{
	public interface INCREMKManualMarkDataExportService
	{
		void ExportManualMarkDataToFile(NCREMKTesting markingTesting, INCREMKCandidatePaperResultCollection markingCandidatePaperResults);
		void ExportManualMarkDataToFileWithAppend(NCREMKTesting markingTesting, INCREMKCandidatePaperResultCollection markingCandidatePaperResults);
	}
}
