/*
 * Holds the testing run's setup flag in one shared static property, which the static constructor
 * sets to No before first use. The private constructor means the class is used only through that
 * static property.
 */
namespace TelleRio.SubSystem.CBT.TestingRun
{
    public class TestingRunSetupFlagContext
    {
        private static TRSetupFlag.FlagValue _CurrentFlagValue;
        public static TRSetupFlag.FlagValue CurrentFlagValue { get =>_CurrentFlagValue; set => _CurrentFlagValue = value; }

        static TestingRunSetupFlagContext()
        {
            CurrentFlagValue = TRSetupFlag.FlagValue.No;
        }
        private TestingRunSetupFlagContext()
        {
        }
    }
}
