/*
 * Names the two ways of invoking marking, DLL with value 1 and EXE with value 2, and converts them
 * to display text and to and from integers.
 */
using System;

using TelleRio.Infrastructure.DataType;

namespace TelleRio.SubSystem.CBT.TestingRun.Marking
{
    /// <summary>
    /// 评分调用方式选项
    /// </summary>
    public class TRMKInvokeOption
    {
        #region 枚举:调用方式

        /// <summary>
        /// 调用方式选项值
        /// </summary>
        public enum OptionValue
        {
            /// <summary>
            /// DLL
            /// </summary>
            DLL = 1,

            /// <summary>
            /// EXE
            /// </summary>
            EXE = 2,
        };

        #endregion

        #region 类功能函数集

        /// <summary>
        /// 转换调用方式选项值到显示文本
        /// </summary>
        /// <param name="modeValue">调用方式选项值</param>
        /// <param name="languageFamily">语言族</param>
        /// <returns>显示文本</returns>
        public static String FormatToString(OptionValue modeValue, LanguageFamily languageFamily = null)
        {
            // A null language family defaults to Zh; only En takes the first branch, and both
            // branches give the same text.
            if (languageFamily == null) { languageFamily = LanguageFamily.Zh; }
            if (languageFamily.Equals(LanguageFamily.En))
            {
                switch (modeValue)
                {
                    case OptionValue.DLL: { return "DLL"; }
                    case OptionValue.EXE: { return "EXE"; }
                    // Values outside the two named ones, such as one made by
                    // ConvertFromInteger(3), give an empty string.
                    default: { return string.Empty; }
                }
            }
            else
            {
                switch (modeValue)
                {
                    case OptionValue.DLL: { return "DLL"; }
                    case OptionValue.EXE: { return "EXE"; }
                    default: { return string.Empty; }
                }
            }
        }

        /// <summary>
        /// 转换选项值到整数
        /// </summary>
        /// <param name="modeValue">调用方式选项值</param>
        /// <returns>整数</returns>
        public static Int32 ConvertToInteger(OptionValue modeValue)
        {
            return (Int32)modeValue;
        }
        /// <summary>
        /// 从整数转换到选项值
        /// </summary>
        /// <param name="modeValue">整数</param>
        /// <returns>调用方式选项值</returns>
        public static OptionValue ConvertFromInteger(Int32 modeValue)
        {
            // The cast is unchecked: any integer, e.g. 0 or 5, becomes an OptionValue even though
            // no member has that value, and ConvertToInteger gives the same number back.
            return (OptionValue)modeValue;
        }

        #endregion
    }
}
