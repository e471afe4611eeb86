/*
 * String checks used in scoring: ASCII letter and digit tests, integer and numeric-equality
 * parsing with the invariant culture, and extraction of the text between two markers across joined
 * lines.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace TALVEVEX.DorsaLin.CommonUtils
{
    public static class StringUtils
    {
        /// <summary>
        /// 非空且全部是英文字母
        /// </summary>
        public static bool IsAlpha(this string str)
        {
            return !string.IsNullOrEmpty(str) && str.All(c => (c >= 'a' && c <= 'z') || (c >= 'A' && c <= 'Z'));
        }

        /// <summary>
        /// 非空且全部是数字字符
        /// </summary>
        public static bool IsNumberic(this string str)
        {
            // Only ASCII 0 to 9 count, so "-1" and "1.5" return false.
            return !string.IsNullOrEmpty(str) && str.All(c => c >= '0' && c <= '9');
        }

        /// <summary>
        /// 可转换为整数(允许符号)
        /// </summary>
        public static bool IsInteger(this string str)
        {
            int value;
            return int.TryParse(str, NumberStyles.Integer, CultureInfo.InvariantCulture, out value);
        }

        /// <summary>
        /// 两个文本都是数值且数值相等
        /// </summary>
        public static bool IsEqualOfNumberic(string a, string b)
        {
            double da, db;
            if (double.TryParse((a ?? "").Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out da)
                && double.TryParse((b ?? "").Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out db))
            {
                // Values within 1e-6 count as equal, so "1.0" matches "1" and "1e2" matches "100";
                // if either text fails to parse, the result is false.
                return Math.Abs(da - db) < 1e-6;
            }
            return false;
        }

        public static int SetFindParam(string param)
        {
            return ScoringConst.SetFindParam(param);
        }

        /// <summary>
        /// 取各行连接成的文本中，开始标记与结束标记之间的文本；找不到标记时为空
        /// </summary>
        public static string SubTextByFlag(List<string> lines, string beginFlag, string endFlag)
        {
            // Lines are joined with CRLF, so a marker may span a line break and the returned text
            // keeps CRLF between lines.
            string text = string.Join("\r\n", lines.ToArray());
            int begin = text.IndexOf(beginFlag);
            if (begin < 0)
                return string.Empty;
            begin += beginFlag.Length;
            // The end marker is searched only after the begin marker, so lines ["[a]"] with "["
            // and "]" give "a".
            int end = text.IndexOf(endFlag, begin);
            return end < 0 ? string.Empty : text.Substring(begin, end - begin);
        }
    }
}
