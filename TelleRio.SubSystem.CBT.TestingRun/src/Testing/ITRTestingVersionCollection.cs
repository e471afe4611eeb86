/*
 * Declares an enumerable TRTestingVersion set with a lookup of the version by maximum Seq.
 */
using System.Collections.Generic;

namespace TelleRio.SubSystem.CBT.TestingRun.Testing
{
	public interface ITRTestingVersionCollection : IEnumerable<TRTestingVersion>
	{
		TRTestingVersion GetTestingVersionByMaxSeq();
	}
}
