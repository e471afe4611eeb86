/*
 * Models a two-valued setup flag, where No is 0 and Yes is 1, with static helpers that create a
 * flag, render a value as English or Chinese text, and convert between the enum and an integer.
 * Instances carry a Value and an optional display Text. Equality and hashing use Value alone, and
 * ToString prefers Text over the generated label.
 */
using System;

using TelleRio.Infrastructure.DataType;

namespace TelleRio.SubSystem.CBT.TestingRun
{
    /// <summary>
    /// 测试试行实例初始化标志
    /// </summary>
    /// <remarks>
    /// 每次测试试行实例第一次执行时，初始化标志为“初始模式”，
    /// 表示该实例需要进行一系列初始化操作，初始化操作成功后再将标志改为“非初始模式”，
    /// 这样后续重复执行同一实例时不再重新进行该实例的初始化。
    /// </remarks>
    public class TRSetupFlag
    {
        /// <summary>
        /// 标志值
        /// </summary>
        public enum FlagValue
        {
            /// <summary>
            /// No is 0 and Yes is 1 by declaration order, and ConvertToInteger, ConvertFromInteger
            /// and GetHashCode all rely on these numbers.
            /// </summary>
            No,
            Yes,
        }

        public static TRSetupFlag Make(FlagValue flagValue)
        {
            return new TRSetupFlag(flagValue);
        }

        public static string FormatToString(FlagValue flagValue, LanguageFamily languageFamily = null)
        {
            // A null language falls back to Chinese, and any language other than En also gets the
            // Chinese labels.
            if (null == languageFamily)
                languageFamily = LanguageFamily.Zh;

            if (languageFamily.Equals(LanguageFamily.En))
            {
                switch (flagValue)
                {
                    case FlagValue.No:
                        return "No";
                    case FlagValue.Yes:
                        return "Yes";
                    // Values outside the enum, such as one made by ConvertFromInteger(5), render
                    // as an empty string.
                    default:
                        return string.Empty;
                }
            }
            else
            {
                switch (flagValue)
                {
                    case FlagValue.No:
                        return "非初始模式";
                    case FlagValue.Yes:
                        return "初始模式";
                    default:
                        return string.Empty;
                }
            }
        }

        public static int ConvertToInteger(FlagValue flagValue)
        {
            return (int)flagValue;
        }

        public static FlagValue ConvertFromInteger(int flagValue)
        {
            // The cast does not check the range, so ConvertFromInteger(7) returns an undefined
            // FlagValue rather than failing.
            return (FlagValue)flagValue;
        }

        //---------------------------------------------

        public TRSetupFlag() { }

        public TRSetupFlag(FlagValue value)
        {
            this.Value = value;
        }

        public TRSetupFlag(FlagValue value, string text)
        {
            this.Value = value;
            this.Text = text;
        }

        public FlagValue Value { get; set; }

        public string Text { get; set; }

        public override int GetHashCode()
        {
            // The hash is the flag's integer value, which matches Equals comparing Value only.
            return (int)this.Value;
        }

        public override bool Equals(object obj)
        {
            if (null == obj)
                return false;

            if (!(obj is TRSetupFlag))
                return false;

            // Text is ignored here, so a Yes flag with text "A" equals a Yes flag with text "B".
            return (this.Value == (obj as TRSetupFlag).Value);
        }

        public override string ToString()
        {
            // Text is used even when it is an empty string; only a null Text falls back to the
            // Chinese label from FormatToString.
            return this.Text ?? FormatToString(this.Value);
        }
    }
}
