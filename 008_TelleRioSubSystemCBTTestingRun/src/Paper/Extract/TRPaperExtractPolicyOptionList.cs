using System.Collections.Generic;

namespace TelleRio.SubSystem.CBT.TestingRun.Paper.Extract
{
    /// <summary>
    /// A list of paper extraction options.
    /// </summary>
    public class TRPaperExtractPolicyOptionList : List<TRPaperExtractPolicyOption>
    {
        public TRPaperExtractPolicyOptionList()
        {
        }

        /// <summary>
        /// The collection argument is ignored, so this constructor always produces an empty list.
        /// </summary>
        public TRPaperExtractPolicyOptionList(IEnumerable<TRPaperExtractPolicyOption> collection)
        {
        }
    }
}
