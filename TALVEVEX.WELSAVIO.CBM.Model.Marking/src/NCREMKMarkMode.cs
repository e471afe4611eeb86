/*
 * Defines the two marking modes and converts them to integers and to display text. Automatic is
 * stored as 1 and Manual as 2. The integer conversions are plain casts in both directions, and
 * FormatToString chooses English or Chinese text by language family.
 */
using System;
using TelleRio.Infrastructure.DataType;
using TelleRio.Support.Functions;

namespace TALVEVEX.WELSAVIO.CBM.Model.Marking
{
    public class NCREMKMarkMode
    {
        public enum MarkModeValue
        {
            /// <summary>
            /// 自动的
            /// </summary>
            Automatic = 1,

            /// <summary>
            /// 手动的
            /// </summary>
            Manual = 2,

            // Names the service variants use for the same two stored values: units that the
            // engine scores, and units left to graders (their score is NaN until marked).
            Normal = Automatic, STD = Automatic, Automation = Automatic, EvaluationMarkMode = Automatic,
            HandMark = Manual, STEP = Manual, ITEM = Manual, AI_2MAN = Manual, OnLine = Manual
        }

        public static int AutomaticIntValue
        {
            get
            {
                return ConvertToInteger(MarkModeValue.Automatic);
            }
        }

        public static int ManualIntValue
        {
            get
            {
                return ConvertToInteger(MarkModeValue.Manual);
            }
        }

        /// <summary>
        /// A null language family is treated as Zh, and any family other than En gets the Chinese
        /// labels. For example, FormatToString(Manual, LanguageFamily.En) returns "Manual". Any
        /// value outside the two defined modes returns an empty string.
        /// </summary>
        public static string FormatToString(MarkModeValue markModeValue, LanguageFamily languageFamily = null)
        {
            if (languageFamily == null)
            {
                languageFamily = LanguageFamily.Zh;
            }

            if (languageFamily.Equals(LanguageFamily.En))
            {
                switch (markModeValue)
                {
                    case MarkModeValue.Automatic:
                        return "Automatic";
                    case MarkModeValue.Manual:
                        return "Manual";
                    default:
                        return string.Empty;
                }
            }

            switch (markModeValue)
            {
                case MarkModeValue.Automatic:
                    return "自动的";
                case MarkModeValue.Manual:
                    return "手动的";
                default:
                    return string.Empty;
            }
        }

        #region 类型转换

        public static int ConvertToInteger(MarkModeValue markModeValue)
        {
            return (int)markModeValue;
        }

        public static MarkModeValue ConvertFromInteger(int markModeValue)
        {
            // There is no range check, so 3 becomes an undefined MarkModeValue of 3, which
            // FormatToString then renders as an empty string.
            return (MarkModeValue)markModeValue;
        }

        #endregion
    }
}
