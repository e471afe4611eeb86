/*
 * Declares an enumerable sequence of directory path strings used for paper lookup.
 */
using System;
using System.Collections.Generic;

namespace TelleRio.SubSystem.CBT.TestingRun.Paper.Lookup
{
	public interface ITRPaperLookupPathCollection
	{
		IEnumerable<String> GetTestingRunPaperLookupDirPaths();
	}
}
