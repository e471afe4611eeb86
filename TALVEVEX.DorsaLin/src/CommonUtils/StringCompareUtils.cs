/*
 * Compares candidate answers with standard answers using StringOperatorParams and returns the
 * outcome with a short description. Both public comparisons turn the standard answer into a list
 * through GetStdValues. They test each value with IsMatch, which applies the whitespace and case
 * options before the chosen comparison, and wrap the outcome with BuildResult.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using TALVEVEX.DorsaLin.DorsaLinRule;
using TALVEVEX.DorsaLin.DorsaLinRule.BaseClass;
using TALVEVEX.DorsaLin.DorsaLinRule.KsAnswer;
using TALVEVEX.DorsaLin.DorsaLinRule.StdAnswer;

namespace TALVEVEX.DorsaLin.CommonUtils
{
    /// <summary>
    /// 比较结果及比较过程说明
    /// </summary>
    public class CompareResultInfo
    {
        public bool Result { get; set; }

        public string CompareDetails { get; set; }
    }

    /// <summary>
    /// 考生作答与标准答案的文本比较
    /// </summary>
    public class StringCompareUtils
    {
        /// <summary>
        /// 单个作答与标准答案比较；标准答案是列表时，与其中任一值相符即满足
        /// </summary>
        public static CompareResultInfo IsEqualStdAnswer(StringOperatorParams p, string ksAnswer, IStdAnswer stdAnswer)
        {
            // No split character is passed here, so a text standard answer stays a single value;
            // an empty StdAnswerLst makes Any false and the rule fails.
            List<string> stdValues = GetStdValues(stdAnswer, null);
            bool result = stdValues.Any(std => IsMatch(p, ksAnswer, std));
            return BuildResult(p, result);
        }

        /// <summary>
        /// 列表作答与标准答案逐项比较：项数相同且每项都满足才满足。
        /// 标准答案是单个文本时按规则的分隔符号切分
        /// </summary>
        public static CompareResultInfo IsEqualStdAnswerLst(StringOperatorParams p, KsAnswerOfStringList ksAnswer, IStdAnswer stdAnswer)
        {
            List<string> stdValues = GetStdValues(stdAnswer, p.SplitChar);
            List<string> ksValues = ksAnswer.LstResult ?? new List<string>();
            // The counts must match before any item is compared; ["a","b"] against the text "a,b"
            // split on "," compares pairwise and passes, while ["a"] fails on count.
            bool result = ksValues.Count == stdValues.Count;
            // The loop stops at the first failing pair because result is part of its condition.
            for (int i = 0; result && i < ksValues.Count; i++)
            {
                result = IsMatch(p, ksValues[i], stdValues[i]);
            }
            return BuildResult(p, result);
        }

        /// <summary>
        /// 源文本是否包含查找文本(都不为空)
        /// </summary>
        public static bool IsContainsString(string src, string find)
        {
            return !string.IsNullOrEmpty(src) && !string.IsNullOrEmpty(find) && src.Contains(find);
        }

        private static List<string> GetStdValues(IStdAnswer stdAnswer, string splitChar)
        {
            // A list answer is returned whole and never split; other answers use
            // OfficeStdAnswer.StdAnswerText when available, and GetStdAnswerToString otherwise.
            StringListStdAnswer lst = stdAnswer as StringListStdAnswer;
            if (lst != null)
                return lst.StdAnswerLst ?? new List<string>();
            OfficeStdAnswer office = stdAnswer as OfficeStdAnswer;
            string text = office != null ? office.StdAnswerText : stdAnswer.GetStdAnswerToString();
            if (string.IsNullOrEmpty(splitChar))
                return new List<string> { text ?? "" };
            // StringSplitOptions.None keeps empty parts, so "a,,b" yields three values, one of
            // them empty.
            return (text ?? "").Split(new[] { splitChar }, StringSplitOptions.None).ToList();
        }

        private static bool IsMatch(StringOperatorParams p, string ks, string std)
        {
            ks = ks ?? "";
            std = std ?? "";
            if (p.IgnoreSpace)
            {
                // \s removes every whitespace character, inner ones included, so "a b" and "ab"
                // compare equal.
                ks = Regex.Replace(ks, @"\s", "");
                std = Regex.Replace(std, @"\s", "");
            }
            StringComparison cmp = p.IgnoreCase ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal;
            switch (p.CompareType)
            {
                case StringOperatorParams.Contain:
                    // Contain checks that the standard value occurs in the candidate answer, not
                    // the reverse.
                    return ks.IndexOf(std, cmp) >= 0;
                case StringOperatorParams.NotEqual:
                    return !string.Equals(ks, std, cmp);
                case StringOperatorParams.NumberEqual:
                    // The numeric comparison does not use the case setting, but it still sees
                    // whitespace-stripped text when IgnoreSpace is set.
                    return StringUtils.IsEqualOfNumberic(ks, std);
                default:
                    // Any CompareType other than 1, 2 or 3, including undefined codes, falls back
                    // to equality.
                    return string.Equals(ks, std, cmp);
            }
        }

        private static CompareResultInfo BuildResult(StringOperatorParams p, bool result)
        {
            return new CompareResultInfo
            {
                Result = result,
                CompareDetails = "比较方式：" + p.GetScoringRuleOperDesc() + "，" + (result ? "满足规则" : "不满足规则") + "\r\n"
            };
        }
    }
}
