/*
 * Maps a three-valued run state of an exam session to display text, and converts it to and from an
 * integer. FormatToString picks a language, defaulting to Zh when none is given. It returns short
 * codes for En and Chinese labels for any other language, and an empty string for unnamed values.
 * The integer conversions are plain casts, which let the state be stored as an int.
 */
using TelleRio.Infrastructure.DataType;

namespace TALVEVEX.WELSAVIO.CBT.Model.Stat
{
    public class WELSAVIOTestingOpenStatState
    {
        /// <summary>
        /// 转换为文本
        /// </summary>
        public static string FormatToString(StateValue stateValue, LanguageFamily languageFamily = null)
        {
            // A null language means Chinese output.
            if (languageFamily == null)
            {
                languageFamily = LanguageFamily.Zh;
            }

            // Only En selects the short codes. Every other language falls through to the Chinese
            // labels.
            if (languageFamily.Equals(LanguageFamily.En))
            {
                switch (stateValue)
                {
                    case StateValue.WKQ:
                        return "WKQ";
                    case StateValue.JXZ:
                        return "JXZ";
                    case StateValue.YJS:
                        return "YJS";
                    default:
                        // Reached by numbers outside 0 to 2. For example, ConvertFromInteger(7)
                        // yields 7, which returns an empty string here.
                        return string.Empty;
                }
            }
            else
            {
                switch (stateValue)
                {
                    case StateValue.WKQ:
                        return "未开启";
                    case StateValue.JXZ:
                        return "进行中";
                    case StateValue.YJS:
                        return "已结束";
                    default:
                        return string.Empty;
                }
            }
        }
        /// <summary>
        /// 转化整数
        /// </summary>
        public static int ConvertToInteger(StateValue stateValue)
        {
            return (int)stateValue;
        }
        /// <summary>
        /// 值-转化为整数
        /// </summary>
        public static StateValue ConvertFromInteger(int stateValue)
        {
            // The cast does no range check, so any int becomes a StateValue, even one with no
            // name.
            return (StateValue)stateValue;
        }
        /// <summary>
        /// The values are WKQ 0, JXZ 1 and YJS 2. Each alias shares one of these numbers, so a
        /// switch case for WKQ also matches Ready and 已暂停. An alias cannot be given its own case
        /// label, because that label would duplicate an existing one.
        /// </summary>
        public enum StateValue
        {
            /// <summary>
            /// 未开启
            /// </summary>
            WKQ = 0,
            /// <summary>
            /// 进行中
            /// </summary>
            JXZ,
            /// <summary>
            /// 已结束
            /// </summary>
            YJS,

            // 两个DAO家族使用的别名：与 WKQ/JXZ/YJS 取值相同
            Ready = WKQ, 已暂停 = WKQ,
            Running = JXZ, 进行中 = JXZ,
            Complete = YJS, 已完成 = YJS
        }
    }
}
