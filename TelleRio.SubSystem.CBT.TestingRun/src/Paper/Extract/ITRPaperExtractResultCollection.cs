/*
 * Declares an enumerable set of TRPaperExtractResult entries with an existence check and lookup by
 * paper SID.
 */
using System;
using System.Collections.Generic;

namespace TelleRio.SubSystem.CBT.TestingRun.Paper.Extract
{
	public interface ITRPaperExtractResultCollection : IEnumerable<TRPaperExtractResult>
	{
		bool ExistsTRPaperExtractResults();
		TRPaperExtractResult GetTRPaperExtractResultByPaperSID(String paperSID);
	}
}
