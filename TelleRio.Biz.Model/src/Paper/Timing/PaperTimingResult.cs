/*
 * Looks up summed durations for pages in a dictionary keyed by page name, as a raw float or
 * converted through TimeValue.FromStandard.
 */
using System.Collections.Generic;
using TelleRio.Infrastructure.DataType;

namespace TelleRio.Biz.Model.Paper.Timing
{
    // 试卷计时结果类
    public class PaperTimingResult
	{
        private Dictionary<string, float> page_durationSum_coll;

		// Constructors
		public PaperTimingResult(Dictionary<string, float> page_durationSum_coll)
		{
			// Stores the caller's dictionary itself, so later changes to it are visible here.
			this.page_durationSum_coll = page_durationSum_coll;
		}

		// Methods 
		public float GetDurationSumValue(string page)
		{
			// A page missing from the dictionary makes the indexer throw KeyNotFoundException.
			return page_durationSum_coll[page];
		}

		public TimeValue GetDurationSum(string page)
		{
			return TimeValue.FromStandard(GetDurationSumValue(page));
		}
	}

}
