/*
 * Declares an enumerable set of TRPaperExtractor entries that can be added to one at a time and
 * looked up by TRPaper SID.
 */
using System;
using System.Collections.Generic;

namespace TelleRio.SubSystem.CBT.TestingRun.Paper.Extract
{
	public interface ITRPaperExtractorCollection : IEnumerable<TRPaperExtractor>
	{
		TRPaperExtractor GetTRPaperExtractorByTRPaperSID(String trPaperSID);
		void AddTRPaperExtractor(TRPaperExtractor trPaperExtractor);
	}
}
