/*
 * Tests whether a string equals any entry of a newline-separated list. The left value and each
 * list entry are formatted with the same settings before an ordinal comparison.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace TelleRio.Support.Specification.Operator.Match.Extends
{
    using Define;
    using Formatter;
    using Formatter.Extends;
    using System.Diagnostics;

    /// <summary>
    /// 字符串类型的判定—— 等于其中之一。
    /// </summary>
    public class StringEqualInMatchOperator : InMatchOperator
    {
        /// <summary>
        /// 对应的家族信息。
        /// </summary>
        public static OperatorFamily Family
        {
            get { return OperatorFamily.Familys.GetByTypeFullName(typeof(StringEqualInMatchOperator).FullName); }
        }

        /// <summary>
        /// 初始化 StringEqualInMatchOperator 类 的新实例。
        /// </summary>
        public StringEqualInMatchOperator()
        {
            AttrValueFormatter = new StringSpecAttrValueFormatter();
        }

        /// <summary>
        /// 属性格式化器。
        /// </summary>
        public StringSpecAttrValueFormatter AttrValueFormatter { get; protected set; }

        /// <summary>
        /// value1 是否在值value2中。
        /// </summary>
        /// <param name="value1">值1，作为左值。</param>
        /// <param name="value2">值2，作为右值。</param>
        /// <returns>
        /// true:符合。
        /// false:不符合。
        /// </returns>
        public override bool In(ISpecAttrValue value1, ISpecAttrValue value2)
        {
            Debug.Assert(value1 != null);
            Debug.Assert(value2 != null);
            Debug.Assert(TryCalcValueType(value1, typeof(string)));
            Debug.Assert(TryCalcValueType(value2, typeof(string)));

            // Entries are not formatted until they are compared. A null right value throws
            // NullReferenceException here, and an empty one yields a single empty entry, which
            // matches a left value that formats to empty.
            List<string> checkList = (value2.GetCalcValue() as string).Split(SplitChar).ToList<string>();
            string v1 = (string)AttrValueFormatter.Format(value1);

            foreach (string item in checkList)
            {
                // With default settings, the trim step also removes the carriage return of a
                // Windows line ending, so "red" against "red\r\nGreen" matches on the first entry,
                // "red\r", once it is trimmed to "red".
                if (v1.Equals(AttrValueFormatter.Format(item)))
                {
                    // Stops at the first match, so later entries are never formatted.
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// 获取运算的左右数据格式化器。
        /// </summary>
        /// <returns>返回属性格式化器。</returns>
        public override SpecAttrValueFormatterBase GetAttrValueFormatter()
        {
            return AttrValueFormatter;
        }
    }
}
