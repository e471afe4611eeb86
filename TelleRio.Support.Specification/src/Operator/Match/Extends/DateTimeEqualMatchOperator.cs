/*
 * Tests two date-time spec values for equality on their raw calc values; no formatter settings are
 * involved, so the operator saves no state.
 */
using System;

namespace TelleRio.Support.Specification.Operator.Match.Extends
{
    using Define;
    using Formatter;
    using Formatter.Extends;
    using System.Diagnostics;

    /// <summary>
    /// 日期时间比较。
    /// </summary>
    public class DateTimeEqualMatchOperator : EqualMatchOperator
    {
        /// <summary>
        /// 对应的家族信息。
        /// </summary>
        public static OperatorFamily Family
        {
            get
            {
                // Null when the type is missing from the registry; it is listed as OPER_FAMI_0004.
                return OperatorFamily.Familys.GetByTypeFullName(typeof(DateTimeEqualMatchOperator).FullName);
            }
        }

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
            Debug.Assert(TryCalcValueType(value1, typeof(DateTime)));
            Debug.Assert(TryCalcValueType(value2, typeof(DateTime)));

            // DateTime equality compares ticks and ignores Kind, so 12:00 UTC and 12:00 local time
            // on the same day count as equal; unboxing needs exact DateTime values.
            return (DateTime)value1.GetCalcValue() == (DateTime)value2.GetCalcValue();
        }

        /// <summary>
        /// 获取运算的左右数据格式化器。
        /// </summary>
        /// <returns>返回属性格式化器。</returns>
        public override SpecAttrValueFormatterBase GetAttrValueFormatter()
        {
            return new DateTimeSpecAttrValueFormatter();
        }
    }
}
