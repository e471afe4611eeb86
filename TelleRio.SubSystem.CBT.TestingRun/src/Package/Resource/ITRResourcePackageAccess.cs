/*
 * Declares a resource package list and retrieval of a string result for each list entry.
 */
using System;

namespace TelleRio.SubSystem.CBT.TestingRun.Package.Resource
{
	public interface ITRResourcePackageAccess
	{
		ResourcePackageList GetResourcePackageList();
		String GetResourcePackage(ResourcePackageListEntry resourcePackageListEntry);
	}
}
