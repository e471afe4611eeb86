/*
 * Declares access to a data package: its divide list, one DataSegmentBase for each list entry, and
 * deletion of the package directory.
 */
using TelleRio.Support.Packaging.Division;
using TelleRio.Support.Packaging.Segment;

namespace TelleRio.SubSystem.CBT.TestingRun.Package
{
	public interface ITRDataPackageAccess
	{
		void DeleteDataPackageDirectory();
		DataPackageDivideList GetDataPackageDivideList();
		DataSegmentBase GetDataSegment(DataPackageDivideListEntry dataPackageDivideListEntry);
	}
}
