/*
 * Declares an enumerable set of PaperDataPackageDirPath entries that can be looked up by paper
 * SID.
 */
using System.Collections.Generic;

namespace TelleRio.SubSystem.CBT.TestingRun.Paper.DataPackage
{
	public interface IPaperDataPackageDirPathCollection : IEnumerable<PaperDataPackageDirPath>
	{
		PaperDataPackageDirPath GetPaperDataPackageDirPathByPaperSID(string paperSID);
	}
}
