using System;
using TelleRio.Infrastructure.DataType;

namespace TelleRio.SubSystem.CBT.TestingRun
{
    /// <summary>
    /// 正式/模拟标识。
    /// </summary>
    public class TRShenYFlag
    {
        /// <summary>
        /// 标识值数据类型。
        /// </summary>
        public enum FlagValue
        {
            /// <summary>
            /// 正式
            /// </summary>
            Normal = 0,

            /// <summary>
            /// 模拟
            /// </summary>
            ShenY = 1
        }

        /// <summary>
        /// 生成一个实例。
        /// </summary>
        /// <param name="flagValue">标识值</param>
        /// <returns>一个实例</returns>
        public static TRShenYFlag Make(FlagValue flagValue)
        {
            return new TRShenYFlag(flagValue);
        }

        /// <summary>
        /// 获取模式名称。
        /// </summary>
        /// <param name="flagValue">标识值。</param>
        /// <param name="languageFamily">语言系列。</param>
        /// <returns>模式名称。</returns>
        public static string FormatToString(FlagValue flagValue, LanguageFamily languageFamily = null)
        {
            // A null language family falls back to Chinese.
            if (languageFamily == null)
            {
                languageFamily = LanguageFamily.Zh;
            }

            // Only En yields English text; every other family gets the Chinese names.
            if (languageFamily.Equals(LanguageFamily.En))
            {
                switch (flagValue)
                {
                    // 正式
                    case FlagValue.Normal:
                        return "Normal";
                    // 模拟
                    case FlagValue.ShenY:
                        return "ShenY";
                }
            }
            else
            {
                switch (flagValue)
                {
                    // 正式
                    case FlagValue.Normal:
                        return "正式";
                    // 模拟
                    case FlagValue.ShenY:
                        return "模拟";
                }
            }

            // Reached only for an integer outside the enum, for example the result of
            // ConvertFromInteger(2).
            return string.Empty;
        }

        /// <summary>
        /// 获取枚举值的有效整数。
        /// </summary>
        /// <param name="flagValue">标识值。</param>
        /// <returns>有效整数值。</returns>
        public static int ConvertToInteger(FlagValue flagValue)
        {
            return (int)flagValue;
        }

        /// <summary>
        /// 将整数转换为标识值。
        /// </summary>
        /// <param name="flagValue">标识值的整数表示。</param>
        /// <returns>标识值。</returns>
        public static FlagValue ConvertFromInteger(int flagValue)
        {
            // The cast does no range check. An input of 2 gives an unnamed value, which
            // FormatToString turns into an empty string.
            return (FlagValue)flagValue;
        }

        /// <summary>
        /// 表示“正式/模拟标识”的全部数据。
        /// </summary>
        public TRShenYFlag()
        {

        }

        /// <summary>
        /// 表示“正式/模拟标识”的全部数据。
        /// </summary>
        /// <param name="value">标识值。</param>
        public TRShenYFlag(FlagValue value)
        {
            // Text stays null, so ToString returns the name of Value for instances built this way
            // or through Make.
            this.Value = value;
        }

        /// <summary>
        /// 表示“正式/模拟标识”的全部数据。
        /// </summary>
        /// <param name="value">标识值。</param>
        /// <param name="text">文字值。</param>
        public TRShenYFlag(FlagValue value, string text)
        {
            this.Value = value;
            this.Text = text;
        }

        /// <summary>
        /// 标识值。
        /// </summary>
        public FlagValue Value
        {
            get;
            set;
        }

        /// <summary>
        /// 文字值。
        /// 
        /// 注意：文字值不是内容数据，只做为值的文本注释。
        /// </summary>
        public string Text
        {
            get;
            set;
        }

        // Overrides

        /// <summary>
        /// 重载方法。
        /// </summary>
        /// <returns>值。</returns>
        public override int GetHashCode()
        {
            // Uses only Value, matching Equals, which ignores Text. Normal hashes to 0 and ShenY
            // to 1.
            return (int)this.Value;
        }

        /// <summary>
        /// 重载方法。
        /// </summary>
        /// <returns>相等否。</returns>
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }
            // Instances of subclasses also pass this check and are compared by Value alone.
            if (!(obj is TRShenYFlag))
            {
                return false;
            }
            return this.Value == (obj as TRShenYFlag).Value;
        }

        /// <summary>
        /// 重载方法。
        /// </summary>
        /// <returns>值的文字表示。</returns>
        public override string ToString()
        {
            return this.Text ?? FormatToString(this.Value);
        }
    }
}
