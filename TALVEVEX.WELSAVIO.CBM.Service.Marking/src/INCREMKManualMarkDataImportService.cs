/*
 * Declares importing manual-mark data from a file path into a given marking testing.
 */
using TALVEVEX.WELSAVIO.CBM.Model.Marking;

namespace TALVEVEX.WELSAVIO.CBM.Service.Marking
{
	public interface INCREMKManualMarkDataImportService
	{
		void ImportManualMarkDataFromFile(string filePath,NCREMKTesting markingTesting);
	}
}
