/*
 * Defines two flag states, UnFlagging as 0 and Flagging as 1, with static helpers that show a
 * state as English or Chinese text and convert it to and from its integer value. Nothing is
 * stored, and each method depends only on its arguments.
 */
using System;
using TelleRio.Infrastructure.DataType;

namespace TelleRio.Biz.Model.Paper.Flag
{
    /// <summary>
    /// 标记状态的枚举和级联方法
    /// </summary>
    public class FlagState
    {
        /// <summary>
        /// 对于标记状态的枚举
        /// </summary>
        public enum FlagStateValue
        {
            /// <summary>
            /// 未标注
            /// </summary>
            UnFlagging = 0,

            /// <summary>
            /// 已标记
            /// </summary>
            Flagging = 1
        }


        /// <summary>
        /// 将枚举类型以定义好的语言格式化为字符串
        /// </summary>
        /// <param name="flagStateValue"></param>
        /// <param name="languageFamily"></param>
        /// <returns></returns>
        public static String FormatToString(FlagStateValue flagStateValue, LanguageFamily languageFamily = null)
        {
            // A null language falls back to Chinese. Any language other than En, not only Zh, also
            // gets the Chinese strings from the else branch.
            if (languageFamily == null)
            {
                languageFamily = LanguageFamily.Zh;
            }
            if (languageFamily.Equals(LanguageFamily.En))
            {
                switch (flagStateValue)
                {
                    //未标记
                    case FlagStateValue.UnFlagging:
                        return "UnFlagging";

                    //已标记
                    case FlagStateValue.Flagging:
                        return "Flagging";

                    // Reached only for integers cast to the enum that are neither 0 nor 1, such as
                    // ConvertFromInteger(5); those format as an empty string in either language.
                    default:
                        return String.Empty;
                }
            }
            else
            {
                switch (flagStateValue)
                {
                    //未标记
                    case FlagStateValue.UnFlagging:
                        return "未标记";

                    //已标记
                    case FlagStateValue.Flagging:
                        return "已标记";

                    default:
                        return String.Empty;
                }
            }
        }

        /// <summary>
        /// 将标记状态的枚举类型转换为整数
        /// </summary>
        /// <param name="flagStateValue"></param>
        /// <returns></returns>
        public static int ConvertToInteger(FlagStateValue flagStateValue)
        {
            return (int)flagStateValue;
        }

        /// <summary>
        /// 将整数转换为对应的标记状态的枚举类型
        /// </summary>
        /// <param name="flagStateValue"></param>
        /// <returns></returns>
        public static FlagStateValue ConvertFromInteger(int flagStateValue)
        {
            // The cast does not check its input: 7 becomes a FlagStateValue of 7 that matches
            // neither named state.
            return (FlagStateValue)flagStateValue;
        }
    }
}
