/*
 * Declares a lookup that resolves a TRTesting from its SID string.
 */
using System;

namespace TelleRio.SubSystem.CBT.TestingRun.Testing
{
	public interface ITRTestingSource
	{
		TRTesting GetTRTestingBySID(String testingSID);
	}
}
