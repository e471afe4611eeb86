/*
 * Declares a source for the current DateTime, so callers need not read the system clock directly.
 */
using System;

namespace TelleRio.SubSystem.CBT.TestingRun.Time
{
	public interface ITRTimeSource
	{
		DateTime GetDateTimeNow();
	}
}
