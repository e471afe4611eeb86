/*
 * Derives a QBDataStateValue from two flags, and the setup flag takes priority over the MoN flag.
 */
namespace TelleRio.SubSystem.CBT.TestingRun
{
    public class TRQB
    {
        //-----------------------------------------------------------------------
        public enum QBDataStateValue
        {
            Setup = 0,
            Formal = 1,
            Simulative = 2,
        }

        public static QBDataStateValue CalcQBDataState(TRSetupFlag.FlagValue setupFlag, TRMoNFlag.FlagValue monFlag)
        {
            // A setup flag of Yes returns Setup even when monFlag is MoN; otherwise MoN gives
            // Simulative, and every other combination gives Formal.
            if (setupFlag == TRSetupFlag.FlagValue.Yes)
            {
                return QBDataStateValue.Setup;
            }
            else if(monFlag==TRMoNFlag.FlagValue.MoN)
            {
                return QBDataStateValue.Simulative;
            }
            return QBDataStateValue.Formal;
        }
    }
}
