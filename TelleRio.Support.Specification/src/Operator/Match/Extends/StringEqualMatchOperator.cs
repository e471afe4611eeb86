/*
 * Tests two string spec values for equality after both pass through the same string formatter,
 * whose normalization flags are also what this operator saves and loads.
 */
using System;

namespace TelleRio.Support.Specification.Operator.Match.Extends
{
    using Define;
    using Formatter;
    using Formatter.Extends;
    using System.Diagnostics;

    /// <summary>
    /// 字符串类型的判定。
    /// </summary>
    public class StringEqualMatchOperator:EqualMatchOperator
    {
        /// <summary>
        /// 对应的家族信息。
        /// </summary>
        public static OperatorFamily Family
        {
            get
            {
                // Null when the type is missing from OperatorFamily.Familys; the registry lists it
                // as OPER_FAMI_0001.
                return OperatorFamily.Familys.GetByTypeFullName(typeof(StringEqualMatchOperator).FullName);
            }
        }

        /// <summary>
        /// Every instance starts with the formatter's default settings, which a later
        /// DeserializeFromString overwrites in place.
        /// </summary>
        public StringEqualMatchOperator()
        {
            AttrValueFormatter = new StringSpecAttrValueFormatter();
        }

        /// <summary>
        /// 属性格式化器。
        /// </summary>
        public StringSpecAttrValueFormatter AttrValueFormatter { get; protected set; }

        /// <summary>
        /// value1 等于 value2
        /// </summary>
        /// <param name="value1">值1，作为左值。</param>
        /// <param name="value2">值2，作为右值。</param>
        /// <returns>
        /// true:符合。
        /// false:不符合。
        /// </returns>
        public override bool Equal(ISpecAttrValue value1, ISpecAttrValue value2)
        {
            Debug.Assert(value1 != null);
            Debug.Assert(value2 != null);
            Debug.Assert(TryCalcValueType(value1, typeof(string)));
            Debug.Assert(TryCalcValueType(value2, typeof(string)));

            return string.Equals((string)AttrValueFormatter.Format(value1), (string)AttrValueFormatter.Format(value2));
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
