/*
 * Holds process-wide defaults for section group picking: a pick provider, a filter that passes
 * every group, and the MinCountThenRandom mode. TRPaperPIGPick.MakeFromTRPaper falls back to the
 * provider here when none is given. The fields are public and writable, so they can be replaced at
 * any time.
 */
using System.Diagnostics;

namespace TelleRio.SubSystem.CBT.TestingRun.Paper.Extract
{
    public class TRPaperExtractContext
    {
        #region member

        public static ITRSectionPIGPickProvider _DefaultSectionPIGPickProvider;
        public static TRSectionPIGFilterBase _DefaultSectionPIGFilter;
        public static TRSectionPIGPickMode _DefaultSectionPIGPickMode;

        static TRPaperExtractContext()
	    {
            _DefaultSectionPIGPickProvider = new TRSectionPIGPickProvider();
            _DefaultSectionPIGFilter = new TRSectionPIGFilterAll();
            _DefaultSectionPIGPickMode = TRSectionPIGPickMode.MinCountThenRandom;
	    } 

        #endregion member

        public static ITRSectionPIGPickProvider GetValidDefaultSectionPIGPickProvider()
        {
            // The check runs only in Debug builds; in Release a null assigned to the public field
            // is returned as is.
            Debug.Assert(_DefaultSectionPIGPickProvider != null);

            return _DefaultSectionPIGPickProvider;
        }

        /// <summary>
        /// Same rule as the provider getter: asserted in Debug only.
        /// </summary>
        public static TRSectionPIGFilterBase GetValidDefaultSectionPIGFilter()
        {
            Debug.Assert(_DefaultSectionPIGFilter != null);

            return _DefaultSectionPIGFilter;
        }

        public static TRSectionPIGPickMode GetValidDefaultSectionPIGPickMode()
        {
            //不判断，因为是enum，必须要赋初始值，所以一定非空了
            Debug.Assert(true);
            return _DefaultSectionPIGPickMode;
        }

    }

}
