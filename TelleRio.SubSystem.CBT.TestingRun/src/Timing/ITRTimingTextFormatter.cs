/*
 * Declares formatting of a duration to text, from either a TimeSpan or a TimeValue.
 */
using System;
using TelleRio.Infrastructure.DataType;

namespace TelleRio.SubSystem.CBT.TestingRun.Timing
{
	public interface ITRTimingTextFormatter
	{
		String FormatToTextFromTimeSpan(TimeSpan timeSpan);
		String FormatToTextFromTimeValue(TimeValue timeValue);
	}
}
