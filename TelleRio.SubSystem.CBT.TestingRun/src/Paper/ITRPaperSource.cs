/*
 * Declares a lookup that resolves a TRPaper from its SID string.
 */
using System;

namespace TelleRio.SubSystem.CBT.TestingRun.Paper
{
	public interface ITRPaperSource
	{
		TRPaper GetTRPaperBySID(String trPaperSID);
	}
}
