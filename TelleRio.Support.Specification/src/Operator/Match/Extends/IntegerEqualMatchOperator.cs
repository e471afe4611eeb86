/*
 * Tests two integer spec values for equality on their raw calc values; no formatter settings take
 * part, so the operator has no state to save.
 */
namespace TelleRio.Support.Specification.Operator.Match.Extends
{
    using Define;
    using Formatter;
    using Formatter.Extends;
    using System.Diagnostics;

    /// <summary>
    /// 整数判定。
    /// </summary>
    /// <remarks>
    /// 整数判定就是判定两个值是不是相等。
    /// </remarks>
    public class IntegerEqualMatchOperator : EqualMatchOperator
    {
        /// <summary>
        /// 对应的家族信息。
        /// </summary>
        public static OperatorFamily Family
        {
            get
            {
                // Null when the type is missing from the registry; it is listed as OPER_FAMI_0002.
                return OperatorFamily.Familys.GetByTypeFullName(typeof(IntegerEqualMatchOperator).FullName);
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
            Debug.Assert(TryCalcValueType(value1, typeof(int)));
            Debug.Assert(TryCalcValueType(value2, typeof(int)));

            // Unboxing needs each calc value to be exactly an int, and the asserts above check
            // this only in debug builds, so a boxed long throws InvalidCastException here.
            return (int)value1.GetCalcValue() == (int)value2.GetCalcValue();
        }

        /// <summary>
        /// 获取运算的左右数据格式化器。
        /// </summary>
        /// <returns>返回属性格式化器。</returns>
        public override SpecAttrValueFormatterBase GetAttrValueFormatter()
        {
            // A new formatter is made on every call; it has no properties, so serializing through
            // it writes only its type.
            return new IntegerSpecAttrValueFormatter();
        }
    }
}
