/*
 * Declares an enumerable set of TRCandidatePaperBinding entries with access to the first entry.
 */
using System.Collections.Generic;

namespace TelleRio.SubSystem.CBT.TestingRun.CandidatePaper
{
	public interface ITRCandidatePaperBindingCollection : IEnumerable<TRCandidatePaperBinding>
	{
		TRCandidatePaperBinding GetFirstTestingRunCandidatePaperBinding();
	}
}
