/*
 * Gender values and a language-aware label for them. For Zh the extension returns fixed Chinese
 * words, and for any other language family it returns the enum member name.
 */
using System;
using TelleRio.Infrastructure.DataType;

namespace TelleRio.Biz.DataField
{
    #region Gender

    /// <summary>
    /// 性别
    /// </summary>
    public enum Gender
    {
        /// <summary>
        /// 男
        /// </summary>
        Male,
        /// <summary>
        /// 女
        /// </summary>
        Female,
        /// <summary>
        /// 未知
        /// </summary>
        Unknown
    }

    #endregion

    #region GenderExtentsionMethod

    public static class GenderExtentsionMethod
    {
        /// <summary>
        /// 转化为特定语种的字符串
        /// </summary>
        public static string ToString(this Gender gender, LanguageFamily lf)
        {
            if (LanguageFamily.Zh.Equals(lf))
            {
                switch (gender)
                {
                    case Gender.Male:
                        return "男";
                    case Gender.Female:
                        return "女";
                    case Gender.Unknown:
                        return "未知";
                    // Reached only for an integer cast to Gender outside 0 to 2. For example,
                    // (Gender)5 gives an empty string here, while the else branch would give "5".
                    default:
                        return "";
                }
            }
            else
            {
                // For defined values this is the member name, so Gender.Female with an English
                // family gives "Female".
                return gender.ToString();
            }
        }
    }

    #endregion
}
