/*
 * Comparison options read by StringCompareUtils: a CompareType code from 0 to 3, case and
 * whitespace flags, and the split character used for list answers.
 */
namespace TALVEVEX.DorsaLin.DorsaLinRule.BaseClass
{
    /// <summary>
    /// 文本比较的规则参数：比较方式、是否忽略大小写与空白、列表答案的分隔符号
    /// </summary>
    public class StringOperatorParams : IScoringRuleOperator
    {
        /// <summary>相等</summary>
        public const int Equal = 0;
        /// <summary>考生作答包含标准答案</summary>
        public const int Contain = 1;
        /// <summary>不相等</summary>
        public const int NotEqual = 2;
        /// <summary>按数值比较</summary>
        public const int NumberEqual = 3;

        public int CompareType { get; set; }

        public bool IgnoreCase { get; set; }

        public bool IgnoreSpace { get; set; }

        /// <summary>
        /// 标准答案是单个文本而考生作答为列表时，用来切分标准答案
        /// </summary>
        public string SplitChar { get; set; } = ",";

        public string GetScoringRuleOperDesc()
        {
            string[] names = { "相等", "包含", "不相等", "数值相等" };
            // Out-of-range codes are shown as the number itself; CompareType 1 with IgnoreCase
            // gives "包含,忽略大小写".
            string desc = CompareType >= 0 && CompareType < names.Length ? names[CompareType] : CompareType.ToString();
            return desc + (IgnoreCase ? ",忽略大小写" : "") + (IgnoreSpace ? ",忽略空白" : "");
        }
    }
}
