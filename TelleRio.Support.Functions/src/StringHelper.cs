using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace TelleRio.Support.Functions
{
    public static class StringHelper
    {
        /// <summary>
        /// 将换行统一为Windows换行（\r\n）。
        /// </summary>
        public static string ConvertToWinNewLine(string input)
        {
            if (input == null) return null;
            return Regex.Replace(input, "\r\n|\r|\n", "\r\n");
        }

        /// <summary>
        /// 将全角字符转换为半角字符。
        /// </summary>
        public static string IgnoreFullWidth(string input)
        {
            if (input == null) return null;
            StringBuilder sb = new StringBuilder(input.Length);
            foreach (char c in input)
            {
                if (c == '\u3000') sb.Append(' ');
                else if (c >= '\uFF01' && c <= '\uFF5E') sb.Append((char)(c - 0xFEE0));
                else sb.Append(c);
            }
            return sb.ToString();
        }

        /// <summary>
        /// 去掉标点符号。
        /// </summary>
        public static string NoPunctuation(string input)
        {
            if (input == null) return null;
            return new string(input.Where(c => !char.IsPunctuation(c)).ToArray());
        }

        /// <summary>
        /// 连续的空白只保留一个空格。
        /// </summary>
        public static string OnlyOneWhitespace(string input)
        {
            if (input == null) return null;
            return Regex.Replace(input, @"\s{2,}", " ");
        }
    }
}
