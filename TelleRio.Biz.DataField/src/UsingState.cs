/*
 * An enabled/disabled state held as an enum nested in a class with only static members, which
 * converts it to and from integers and to display text. The XmlEnum names "0" and "1" make XML
 * serialization write each state as the same digits as its integer value, Disable 0 and Enable 1.
 * The XML and integer forms therefore agree.
 */
using TelleRio.Infrastructure.DataType;
using System.Xml.Serialization;

namespace TelleRio.Biz.DataField
{
    /// <summary>
    /// 启用状态
    /// </summary>
    [XmlType]
    public sealed class UsingState
    {
        /// <summary>
        /// 状态值
        /// </summary>
        [XmlType]
        public enum UsingStateValue
        {
            /// <summary>
            /// 禁用
            /// </summary>
            [XmlEnum(Name = "0")]
            Disable,
            /// <summary>
            /// 可用
            /// </summary>
            [XmlEnum(Name = "1")]
            Enable,

            // 调用方使用的别名：与 Disable(0) / Enable(1) 取值相同，读写同样的整数
            Enabled = Enable, ENABLED = Enable, Using = Enable, InUsing = Enable, Serving = Enable, Valid = Enable,
            UsingNotFinished = Enable, 使用中 = Enable,
            Disabled = Disable, DISABLED = Disable, NotUsing = Disable, UnUsed = Disable, CanNotUse = Disable,
            UsingNotReady = Disable, 暂停使用 = Disable
        }

        /// <summary>
        /// 可用的整型值
        /// </summary>
        public static int EnableIntValue
        {
            // Enable is the second member and has no explicit value, so this returns 1;
            // DisableIntValue returns 0.
            get { return ConvertToInteger(UsingStateValue.Enable); }
        }
        /// <summary>
        /// 禁用的整型值
        /// </summary>
        public static int DisableIntValue
        {
            get { return ConvertToInteger(UsingStateValue.Disable); }
        }

        /// <summary>
        /// 将指定的枚举值格式化成相应的字符串值
        /// </summary>
        /// <param name="usingStateValue"></param>
        /// <returns></returns>
        public static string FormatToString(UsingStateValue usingStateValue, LanguageFamily languageFamily=null)
        {
            // A null language defaults to Chinese.
            if (languageFamily == null)
            {
                languageFamily = LanguageFamily.Zh;
            }

            // Only English gets English text; every other language falls through to the Chinese
            // switch below.
            if (languageFamily.Equals(LanguageFamily.En))
            {
                switch (usingStateValue)
                {
                    case UsingStateValue.Disable:
                        return "Disable";
                    case UsingStateValue.Enable:
                        return "Enable";
                    // Reached only for integers cast to the enum outside 0 and 1, such as
                    // ConvertFromInteger(5), which give an empty string.
                    default:
                        return string.Empty;
                }
            }

            switch (usingStateValue)
            {
                case UsingStateValue.Disable:
                    return "禁用";
                case UsingStateValue.Enable:
                    return "可用";
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// 将指定的枚举值转换成相应的整型值
        /// </summary>
        /// <param name="usingStateValue"></param>
        /// <returns></returns>
        public static int ConvertToInteger(UsingStateValue usingStateValue)
        {
            return (int)usingStateValue;
        }
        /// <summary>
        /// 将指定的整型值转换成相应的枚举值
        /// </summary>
        /// <param name="usingStateValue"></param>
        /// <returns></returns>
        public static UsingStateValue ConvertFromInteger(int usingStateValue)
        {
            // No range check: ConvertFromInteger(5) gives an undefined value 5, which
            // FormatToString turns into an empty string and ConvertToInteger turns back into 5.
            return (UsingStateValue)usingStateValue;
        }
    }
}
