/*
 * Declares exporting one testing's mark results for a province code.
 */
using TALVEVEX.WELSAVIO.CBM.Model.Marking;

namespace TALVEVEX.WELSAVIO.CBM.Service.Marking
{
	public interface INCREMKMarkResultExportSJCJKService
	{
		void ExportByProvince(NCREMKTesting testing,string provinceCode);
	}
}
