/*
 * Declares a handler, identified by a code string, that processes one resource package entry into
 * a Result<String>.
 */
using System;
using TelleRio.Support.Functions;

namespace TelleRio.SubSystem.CBT.TestingRun.Package.Resource
{
	public interface ITRResourcePackageHandler
	{
		String GetHandlerCode();
		Result<String> HandleResourcePackage(ResourcePackageListEntry rpListEntry);
	}
}
