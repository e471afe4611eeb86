/*
 * Defines the common base for comparison operators: each operator exposes a value formatter, and
 * its saved state is whatever that formatter serializes to. Saving and loading an operator
 * therefore always goes through the formatter's XML, and family lookup maps the runtime type to
 * its registry entry.
 */
using System;

namespace TelleRio.Support.Specification.Operator
{
    using Define;
    using Formatter;
    using System.Diagnostics;

    /// <summary>
    /// 比较符运算器基本类。
    /// </summary>
    public abstract class OperatorBase
    {
        /// <summary>
        /// 获取运算的左右数据格式化器。
        /// </summary>
        /// <returns>返回属性格式化器。</returns>
        public abstract SpecAttrValueFormatterBase GetAttrValueFormatter();

        /// <summary>
        /// 检查传入的值，符合运算器的数据类型。
        /// </summary>
        /// <param name="specAttrValue">合乎运算的spec属性值。</param>
        /// <param name="refType">参考的数据类型。用于比较spec的值与引用类型是否相符合。</param>
        /// <returns>true:合符运算输入的数据类型。false: 不符合运算输入的数据类型。</returns>
        protected virtual bool TryCalcValueType(ISpecAttrValue specAttrValue, Type refType)
        {
            // Compares exact runtime types, so a derived or differently boxed type fails the test,
            // and a null calc value throws NullReferenceException.
            return specAttrValue.GetCalcValue().GetType().Equals(refType);
        }

        /// <summary>
        /// 获取该项运算器对应的家族信息。
        /// </summary>
        /// <returns>返回对应的家族信息。</returns>
        public virtual OperatorFamily GetFamily()
        {
            // Returns null when this operator's type full name is not registered in
            // OperatorFamily.Familys.
            return OperatorFamily.Familys.GetByTypeFullName(GetType().FullName);
        }

        /// <summary>
        /// 序列化为字符串。
        /// </summary>
        /// <returns>返回序列化后的字符串。</returns>
        public virtual string SerializeToString()
        {
            SpecAttrValueFormatterBase formatter = GetAttrValueFormatter();
            Debug.Assert(formatter != null);
            return formatter.SerializeToString();
        }

        /// <summary>
        /// 从字符串加载并反序列化。
        /// </summary>
        /// <param name="s">待反序列化的字符串。</param>
        public virtual void DeserializeFromString(string s)
        {
            SpecAttrValueFormatterBase formatter = GetAttrValueFormatter();
            Debug.Assert(formatter != null);
            // The formatter updates itself in place, so this only changes the operator when
            // GetAttrValueFormatter returns an instance the operator keeps.
            formatter.DeserializeFromString(s);
        }
    }
}
