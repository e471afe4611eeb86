/*
 * Gives a named type to a list of extraction policy options; every list behavior is inherited
 * unchanged.
 */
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
        /// Copies the given items; a null collection makes the List constructor throw
        /// ArgumentNullException.
        /// </summary>
        public TRPaperExtractPolicyOptionList(IEnumerable<TRPaperExtractPolicyOption> collection)
            : base(collection)
        {
        }
    }
}
