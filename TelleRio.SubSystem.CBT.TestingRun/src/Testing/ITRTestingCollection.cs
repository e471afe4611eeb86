/*
 * Declares an enumerable TRTesting set with a count, first access and emptiness checks, including
 * a check for exactly one entry.
 */
using System;
using System.Collections.Generic;

namespace TelleRio.SubSystem.CBT.TestingRun.Testing
{
	/// <summary>
	/// 考试会话集合的接口
	/// </summary>
	public interface ITRTestingCollection : IEnumerable<TRTesting>
	{
		Boolean IsEmpty();
		Int32 GetTRTestingCount();
		TRTesting GetFirstTRTesting();
		Boolean ExistsTRTestings();
		Boolean ExistsOneTRTestingOnly();
	}
}
