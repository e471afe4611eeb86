/*
 * Checks and slices a 16-character exam number into fixed-position code fields. The static Read
 * methods take a raw string, check its length with VerifyLength, and return a fixed placeholder
 * word instead of throwing when the length is wrong. The instance Get methods pass the stored
 * Value to those Read methods. Setting Value calls Verify, which throws on bad input, so any
 * stored value is exactly 16 characters. A new instance's Value stays null until it is set, and
 * the Get methods then return the placeholders. For "ABCDEFGHIJKLMNOP" the fields are AB, CD, EF,
 * EFGHIJ and KLMN.
 */
using System;

namespace TALVEVEX.WELSAVIO.CBT.Model.Candidate
{
    public class WELSAVIOTestCode
    {
        /// <summary>
        /// Every length check in this type compares against exactly this value: both shorter and
        /// longer strings fail.
        /// </summary>
        private const int LENGTH_STD = 16;

        private string value;

        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        public WELSAVIOTestCode()
        {

        }
        #endregion

        #region 内部静态方法
        /// <summary>
        /// 读取科目代码
        /// </summary>
        public static string ReadKmdm(string testCodeValue)
        {
            // A null or wrong-length input returns the literal placeholder text, not an exception.
            // The placeholder is four letters, which is longer than the real two-character slice.
            if (!VerifyLength(testCodeValue))
                return "kmdm";

            // Characters 0 and 1.
            return testCodeValue.Substring(0, 2);
        }

        /// <summary>
        /// 读取科次代码
        /// </summary>
        public static string ReadKch(string testCodeValue)
        {
            if (!VerifyLength(testCodeValue))
                return "kch";

            // Characters 2 and 3.
            return testCodeValue.Substring(2, 2);
        }

        /// <summary>
        /// 读取身份代码
        /// </summary>
        public static string ReadSfdm(string testCodeValue)
        {
            if (!VerifyLength(testCodeValue))
                return "sfdm";

            // Characters 4 and 5.
            return testCodeValue.Substring(4, 2);
        }

        /// <summary>
        /// 读取考点代码
        /// </summary>
        public static string ReadKddm(string testCodeValue)
        {
            if (!VerifyLength(testCodeValue))
                return "kddm";

            // Characters 4 to 9. This range includes the two characters that ReadSfdm returns.
            return testCodeValue.Substring(4, 6);
        }

        /// <summary>
        /// 读取考场代码
        /// </summary>
        public static string ReadKcdm(string testCodeValue)
        {
            if (!VerifyLength(testCodeValue))
                return "kcdm";

            // Characters 10 to 13. No method here reads characters 14 and 15.
            return testCodeValue.Substring(10, 4);
        }

        /// <summary>
        /// 验证
        /// </summary>
        public static void Verify(string testCodeValue)
        {
            // The null or empty test runs first and short-circuits, so Length is never read on a
            // null string.
            if (String.IsNullOrEmpty(testCodeValue) || testCodeValue.Length != LENGTH_STD)
            {
                // The exception is a plain Exception, so a catch must target Exception rather than
                // an argument-exception type.
                throw new Exception("考号无效");
            }
        }

        /// <summary>
        /// 验证长度
        /// </summary>
        public static bool VerifyLength(string testCodeValue)
        {
            // An empty string fails here without a separate check, because its length 0 is not 16.
            return (testCodeValue != null) && testCodeValue.Length == LENGTH_STD;
        }

        /// <summary>
        /// 是否有效，检查准考证号是否有效（不抛出异常）
        /// </summary>
        /// <param name="testCodeValue">要检查的准考证号值</param>
        /// <returns>准考证号值是否有效</returns>
        public static bool IsValid(string testCodeValue)
        {
            // IsValid gives the same results as VerifyLength. It is the non-throwing form of
            // Verify.
            if (String.IsNullOrEmpty(testCodeValue))
            {
                return false;
            }

            if (testCodeValue.Length != LENGTH_STD)
            {
                return false;
            }

            return true;
        }
        #endregion

        #region 提供的属性
        /// <summary>
        /// 值
        /// </summary>
        public string Value
        {
            get
            {
                return value;
            }
            set
            {
                // Validation runs before assignment, so an invalid value throws and leaves the
                // previous value unchanged.
                Verify(value);

                this.value = value;
            }
        }
        #endregion

        #region 内部实例方法
        /// <summary>
        /// 获取科目代码
        /// </summary>
        public string GetKmdm()
        {
            // When Value was never set it is null, and the placeholder is returned instead of a
            // code.
            return ReadKmdm(Value);
        }

        /// <summary>
        /// 获取科次代码
        /// </summary>
        public string GetKch()
        {
            return ReadKch(Value);
        }

        /// <summary>
        /// 获取身份代码
        /// </summary>
        public string GetSfdm()
        {
            return ReadSfdm(Value);
        }

        /// <summary>
        /// 获取考点代码
        /// </summary>
        public string GetKddm()
        {
            return ReadKddm(Value);
        }

        /// <summary>
        /// 获取考场代码
        /// </summary>
        public string GetKcdm()
        {
            return ReadKcdm(Value);
        }
        #endregion
    }
}
