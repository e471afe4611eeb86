/*
 * Login password wrapper whose instance methods reuse the static checks on Value. Empty means
 * null, empty or only whitespace. Validation turns emptiness into PasswordEmptyException. Matching
 * is an exact ordinal, case-sensitive string comparison in which two nulls match.
 */
using System;
using TelleRio.Support.Functions;
using System.Security.Cryptography;

namespace TelleRio.Biz.DataField
{
    /// <summary>
    /// 登录密码
    /// </summary>
    public class Password
    {
        /// <summary>
        /// Stores the value as given without checking it; call Validate to enforce a non-empty
        /// password.
        /// </summary>
        public Password(string value)
        {
            Value = value;
        }

        #region static method

        /// <summary>
        /// 判断两个登录密码是否匹配
        /// </summary>
        public static bool MatchPassword(string pwd1, string pwd2)
        {
            // Example: MatchPassword(null, null) is true, MatchPassword("abc", "ABC") is false,
            // and MatchPassword("a", null) is false.
            return string.Equals(pwd1, pwd2);
        }

        /// <summary>
        /// 判断登录密码是否为空
        /// </summary>
        public static bool IsEmptyPassword(string password)
        {
            // A value of "   " counts as empty, so a password made only of spaces can never pass
            // ValidatePassword.
            return string.IsNullOrWhiteSpace(password);
        }

        /// <summary>
        /// 检验登录密码
        /// </summary>
        public static void ValidatePassword(string password)
        {
            // Throws instead of returning a result, so callers that need a bool use
            // IsEmptyPassword.
            if (IsEmptyPassword(password))
                throw new PasswordEmptyException();
        }

        #endregion

        #region variable

        /// <summary>
        /// 值
        /// </summary>
        public string Value
        {
            get;
            // The protected setter lets derived classes replace the value after construction.
            protected set;
        }

        #endregion

        #region method

        /// <summary>
        /// 登录密码是否为空
        /// </summary>
        /// <returns></returns>
        public bool IsEmpty()
        {
            return IsEmptyPassword(Value);
        }

        /// <summary>
        /// 登录密码安全级别
        /// </summary>
        /// <returns></returns>
        public PasswordLevel GetLevel()
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// 比较登录密码安全级别
        /// </summary>
        /// <param name="targetLevel"></param>
        /// <returns></returns>
        public int CompareLevel(PasswordLevel targetLevel)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// 检验
        /// </summary>
        /// <returns></returns>
        public void Validate()
        {
            ValidatePassword(Value);
        }

        /// <summary>
        /// 匹配登录密码
        /// </summary>
        /// <param name="targetPwd"></param>
        /// <returns></returns>
        public bool Match(string targetPwd)
        {
            // Value is passed as the first argument, so a Password built from null matches only a
            // null target.
            return MatchPassword(Value, targetPwd);
        }

        #endregion

        #region exception class

        public class PasswordEmptyException : Exception
        {
            public PasswordEmptyException()
            {
            }
        }

        public class PasswordNotMatchedException : Exception
        {
            public PasswordNotMatchedException()
            {
            }
        }

        #endregion
    }
}
