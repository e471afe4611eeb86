/*
 * Defines what an attribute definition exposes, and a generic base that holds a default value, a
 * value domain and an element constraint for one element type. Subclasses supply the element
 * ordering and the conversion between a value and one string. VerifyValue combines the domain and
 * constraint checks and passes the subclass's CompareElement into the constraint.
 */
using System;
using System.Linq;

namespace TelleRio.Biz.Model.Attribute
{
    /// <summary>
    /// 属性定义
    /// </summary>
    public interface IAttributeDefination : ICloneable
    {
        AttributeValueElementType AllowedValueElementType { get; }
        bool HasElementConstraint { get; }
        bool HasDomain { get; }
        bool HasDefalutValue { get; }
        string CompressDefaultValueToSingleString();
    }

    /// <summary>
    /// 值元素为T的属性定义：默认值、定义域、元素约束，以及值与单个字符串的互转
    /// </summary>
    [Serializable]
    public abstract class AttributeDefination<T> : IAttributeDefination where T : class, IAttributeValueElement
    {
        public abstract AttributeValueElementType AllowedValueElementType { get; }

        public AttributeValue<T> DefaultValue { get; set; }

        public IAttributeElementConstraint<T> ElementConstraint { get; set; }

        public IAttributeValueDomain<T> Domain { get; set; }

        public bool HasElementConstraint
        {
            get { return ElementConstraint != null; }
        }

        public bool HasDomain
        {
            get { return Domain != null; }
        }

        public bool HasDefalutValue
        {
            // A default made only of null or empty elements counts as no default, because
            // AttributeValue.IsEmpty is true for it.
            get { return DefaultValue != null && !DefaultValue.IsEmpty; }
        }

        /// <summary>比较两个值元素，供范围约束使用</summary>
        protected abstract int CompareElement(T x, T y);

        /// <summary>值转为单个字符串</summary>
        public abstract string CompressValueToSingleString(AttributeValue<T> value);

        /// <summary>由单个字符串得到值；不能解析时返回false</summary>
        public abstract bool TryGenerateValueFromSingleString(string str, out AttributeValue<T> value);

        public abstract object Clone();

        public AttributeValue<T> NewValue()
        {
            return new AttributeValue<T>();
        }

        public AttributeValue<T> GetDefaultValue()
        {
            return DefaultValue;
        }

        public IAttributeValueDomain GetDomain()
        {
            return Domain;
        }

        /// <summary>
        /// DefaultValue may be null here, and what comes back then depends on the subclass's
        /// CompressValueToSingleString.
        /// </summary>
        public string CompressDefaultValueToSingleString()
        {
            return CompressValueToSingleString(DefaultValue);
        }

        /// <summary>
        /// 校验值：每个非空元素须在定义域内并满足元素约束
        /// </summary>
        public virtual bool VerifyValue(AttributeValue<T> value, out string errMsg)
        {
            errMsg = string.Empty;
            // A null value passes with an empty message.
            if (value == null)
            {
                return true;
            }
            // Null and empty elements are skipped, so they never fail the domain or the
            // constraint. The domain is checked before the constraint, and the first failing
            // element stops the loop. For example, with domain A, B and value A, null, C: A
            // passes, null is skipped and C fails with the domain message.
            foreach (T element in value.Where(x => x != null && !x.IsEmpty))
            {
                if (HasDomain && !Domain.Contains(element))
                {
                    errMsg = string.Format("错误:值{0}不在定义域内。", element.GetValue());
                    return false;
                }
                // errMsg then holds whatever message the constraint produced.
                if (HasElementConstraint && !ElementConstraint.Verify(element, CompareElement, out errMsg))
                {
                    return false;
                }
            }
            return true;
        }
    }
}
