/*
 * Declares computing the image file path for one unit result under a destination directory.
 */
using TALVEVEX.WELSAVIO.CBM.Model.Marking;

namespace TALVEVEX.WELSAVIO.CBM.Service.Marking
{
	public interface INCREMKManualMarkImagePathService
	{
		string GetExportMarkingManualMarkImageFilePath(string destDirPath,
			NCREMKCandidateUnitResult markingCandidateUnitResult);
	}
}
