/*
 * Declares conversion of a TRAbendHandlingMode.ModeValue into display text.
 */
using System;

namespace TelleRio.SubSystem.CBT.TestingRun
{
	public interface ITestingRunAbendHandlingModeValueTextFormatter
	{
		String FormatToString(TRAbendHandlingMode.ModeValue value);
	}
}
