/*
 * Login user name holder whose instance methods reuse the static checks on Value. A name is empty
 * when null, empty or whitespace. Validation turns that into UsernameEmptyException. Matching is
 * an exact ordinal comparison.
 */
using System;

namespace TelleRio.Biz.DataField
{
    /// <summary>
    /// 登录用户名
    /// </summary>
    public class Username
    {
        #region 构造函数

        #endregion

        #region static method

        /// <summary>
        /// 判断登录用户名是否为空
        /// </summary>
        public static bool IsEmptyUsername(string username)
        {
            // Example: "  " counts as empty, while " a " does not and keeps its spaces.
            return string.IsNullOrWhiteSpace(username);
        }

        /// <summary>
        /// 检验登录用户名
        /// </summary>
        public static void ValidateUsername(string username)
        {
            if (IsEmptyUsername(username))
                throw new UsernameEmptyException();
        }
       
        /// <summary>
        /// 判断两个登录用户名是否匹配
        /// </summary>
        public static bool MatchUsername(string urn1, string urn2)
        {
            // The comparison is case-sensitive: MatchUsername("Tom", "tom") is false, and two
            // nulls match.
            return string.Equals(urn1, urn2);
        }

        #endregion

        #region variable
        private string _value;
        /// <summary>
        /// 值
        /// </summary>
        public string Value
        {
            get { return _value; }
            // Only derived classes can set the value, so a plain new Username() has a null Value,
            // IsEmpty returns true and Validate throws.
            protected set { _value = value; }
        }
       
       #endregion

        #region method

        /// <summary>
        /// 登录用户名是否为空
        /// </summary>
        /// <returns></returns>
        public bool IsEmpty()
        {
            return Username.IsEmptyUsername(Value);
        }

        /// <summary>
        /// 检验
        /// </summary>
        /// <returns></returns>
        public void Validate()
        {
            Username.ValidateUsername(Value);
        }

        #endregion

        #region exception class

        public class UsernameEmptyException : Exception
        {
            public UsernameEmptyException()
            {
            }
        }

        #endregion
    }
}
