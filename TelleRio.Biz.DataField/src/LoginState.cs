/*
 * Login status as a nested enum with fixed integer values, plus static helpers that give a Zh or
 * En label and convert to and from int. The class holds no instance data.
 */
using System;

using TelleRio.Infrastructure.DataType;

namespace TelleRio.Biz.DataField
{
    /// <summary>
    /// 登录用户 状态
    /// </summary>
    public sealed class LoginState
    {
        #region 登录用户 状态

        /// <summary>
        /// 登录用户 状态
        /// </summary>
        public enum LoginStateValue
        {
            /// <summary>
            /// 离线
            /// </summary>
            Offline = 0,

            /// <summary>
            /// 在线
            /// </summary>
            Online = 1

        }

        #endregion

        #region 静态使用方法

        /// <summary>
        /// 登录用户状态转字符串
        /// </summary>
        /// <param name="loginStateValue">登录用户状态</param>
        /// <param name="languageFamily">语种</param>
        /// <returns></returns>
        public static string FormatToString(LoginState.LoginStateValue loginStateValue, LanguageFamily languageFamily = null)
        {
            // A null or omitted language falls back to Zh.
            if (languageFamily == null)
            {
                languageFamily = LanguageFamily.Zh;
            }

            // Only En gives English labels; any other language family gets the Zh text.
            if (languageFamily.Equals(LanguageFamily.En))
            {
                switch (loginStateValue)
                {
                    case LoginState.LoginStateValue.Offline:
                        // The English labels equal the enum member names.
                        return "Offline";
                    case LoginState.LoginStateValue.Online:
                        return "Online";
                    default:
                        // Undefined values, such as (LoginStateValue)2, return an empty string
                        // instead of throwing.
                        return string.Empty;
                }
            }
            else
            {
                switch (loginStateValue)
                {
                    case LoginState.LoginStateValue.Offline:
                        return "离线";
                    case LoginState.LoginStateValue.Online:
                        return "在线";
                    default:
                        return string.Empty;
                }
            }
        }

        /// <summary>
        /// 转换为整数
        /// </summary>
        /// <param name="loginStateValue">登录用户状态</param>
        /// <returns></returns>
        public static int ConvertToInteger(LoginState.LoginStateValue loginStateValue)
        {
            // Offline gives 0 and Online gives 1, as declared in the enum.
            return (int)loginStateValue;
        }

        /// <summary>
        /// 转换为登录用户状态
        /// </summary>
        /// <param name="loginStateValue">登录用户状态</param>
        /// <returns></returns>
        public static LoginState.LoginStateValue ConvertFromInteger(int loginStateValue)
        {
            // No range check is made: ConvertFromInteger(3) returns an undefined LoginStateValue,
            // which FormatToString turns into an empty string in either language.
            return (LoginStateValue)loginStateValue;
        }


        #region 实例使用方法



        #endregion

        #endregion
    }
}
