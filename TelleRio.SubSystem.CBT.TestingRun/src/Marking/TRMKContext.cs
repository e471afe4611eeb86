/*
 * Keeps marking options and two executable file paths in public static fields shared across the
 * process. Any code may assign the fields directly, and the getters only read them, so setup must
 * run before the getters are called. The two path getters assert that the path is set, while the
 * option getters return whatever value is stored.
 */
using System.Diagnostics;

namespace TelleRio.SubSystem.CBT.TestingRun.Marking
{
    public class TRMKContext
    {
        public static TRMKLocationOption.OptionValue _TRMKLocationOption;
        public static TRMKOccasionOption.OptionValue _TRMKOccasionOption;
        public static TRMKEnvironmentOption.OptionValue _TRMKEnvironmentOption;
        public static TRMKInvokeOption.OptionValue _TRMKInvokeOption;
        public static string _TRMKEXEVMFilePath;
        public static string _TRMKEXEAMFilePath;

        public static TRMKLocationOption.OptionValue GetValidTRMKLocationOption()
        {
            return _TRMKLocationOption;
        }

        public static TRMKOccasionOption.OptionValue GetValidTRMKOccasionOption()
        {
            return _TRMKOccasionOption;
        }

        public static TRMKEnvironmentOption.OptionValue GetValidTRMKEnvironmentOption()
        {
            return _TRMKEnvironmentOption;
        }

        public static TRMKInvokeOption.OptionValue GetValidTRMKInvokeOption()
        {
            return _TRMKInvokeOption;
        }

        /// <summary>
        /// Trace.Assert reports a failure through the trace listeners when this path was never
        /// assigned.
        /// </summary>
        public static string GetValidTRMKVMFilePath()
        {
            Trace.Assert(_TRMKEXEVMFilePath != null);
            return _TRMKEXEVMFilePath;
        }

        public static string GetValidTRMKAMFilePath()
        {
            Trace.Assert(_TRMKEXEAMFilePath != null);
            return _TRMKEXEAMFilePath;
        }
    }
}
