/*
 * Holds one process-wide ShenY flag value that any code can read or replace through
 * CurrentFlagValue, starting as Normal. IsShenY compares a given value against FlagValue.ShenY,
 * and IsCurrentShenY applies that check to the current value, so a change to CurrentFlagValue is
 * seen by every later call.
 */
using TelleRio.Biz.Model.Session;

namespace TelleRio.SubSystem.CBT.TestingRun
{
    /// <summary>
    /// 申诉标识上下文
    /// </summary>
    public class TRShenYFlagContext
    {
        private static TRShenYFlag.FlagValue currentFlagValue;
        /// <summary>
        /// 当前标识值
        /// </summary>
        public static TRShenYFlag.FlagValue CurrentFlagValue { get => currentFlagValue; set => currentFlagValue = value; }

        /// <summary>
        /// 特定标识是否为申诉标识
        /// </summary>
        /// <param name="flagValue"></param>
        /// <returns></returns>
        public static bool IsShenY( TRShenYFlag.FlagValue flagValue)
        {
            return flagValue == TRShenYFlag.FlagValue.ShenY;
        }

        /// <summary>
        /// 当前是否为申诉上下文
        /// </summary>
        /// <returns></returns>
        public static bool IsCurrentShenY()
        {
            return IsShenY(CurrentFlagValue);
        }

        static TRShenYFlagContext()
        {
            CurrentFlagValue = TRShenYFlag.FlagValue.Normal;
        }

        /// <summary>
        /// Private so the class is used only through its static members.
        /// </summary>
        private TRShenYFlagContext()
        {

        }
    }
}
