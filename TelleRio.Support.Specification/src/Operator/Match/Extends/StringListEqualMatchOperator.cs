/*
 * Tests two string spec values for equality as unordered lists. The list formatter turns each
 * value into a List<string>; the two lists must then have the same count, and every left item must
 * match its own item of the right list, so repeated items count.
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
    /// 字符串列表的判定。
    /// </summary>
    /// <remarks>
    /// 比较两个字符串列表中的各个字符串是否都在另一个列表中。
    /// </remarks>
    public class StringListEqualMatchOperator : EqualMatchOperator
    {
        /// <summary>
        /// 对应的家族信息。
        /// </summary>
        public static OperatorFamily Family
        {
            get
            {
                return OperatorFamily.Familys.GetByTypeFullName(typeof(StringListEqualMatchOperator).FullName);
            }
        }

        /// <summary>
        /// 初始化 StringListEqualMatchOperator。
        /// </summary>
        public StringListEqualMatchOperator()
        {
            // The formatter is kept on the instance, so its settings are what the operator
            // serializes and what DeserializeFromString updates.
            AttrValueFormatter = new StringListSpecAttrValueFormatter();
        }

        /// <summary>
        /// 属性格式化器。
        /// </summary>
        public StringListSpecAttrValueFormatter AttrValueFormatter { get; protected set; }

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

            // The direct cast needs the formatter's Format to return a List<string>; anything else
            // throws InvalidCastException.
            List<string> list1 = (List<string>)AttrValueFormatter.Format(value1);
            List<string> list2 = (List<string>)AttrValueFormatter.Format(value2);

            //2014.07.02 添加判断两个Spec参数的个数，相同的才可判定
            if (list1.Count != list2.Count)
                return false;

            // Order is ignored: ["a", "b"] against ["b", "a"] matches every item and
            // returns true, while ["a", "b"] against ["a", "c"] returns false at "b". Remove
            // uses default string equality, so any leniency must come from the formatter.
            List<string> remaining = new List<string>(list2);
            foreach (string s in list1)
            {
                if (!remaining.Remove(s))
                {
                    return false;
                }
            }

            return true;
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
