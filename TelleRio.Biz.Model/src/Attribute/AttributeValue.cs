/*
 * Models an attribute value as a list of elements, the domain that restricts element values, and
 * the constraint contract that element checks go through. Emptiness, cloning and domain membership
 * all work element by element.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace TelleRio.Biz.Model.Attribute
{
    /// <summary>
    /// 属性值：属性值元素的列表
    /// </summary>
    public interface IAttributeValue : ICloneable
    {
        bool IsEmpty { get; }
        IEnumerable<IAttributeValueElement> GetValueElements();
    }

    [Serializable]
    public class AttributeValue<T> : List<T>, IAttributeValue where T : class, IAttributeValueElement
    {
        /// <summary>
        /// 没有元素或全部元素为空时为空值
        /// </summary>
        public bool IsEmpty
        {
            // All is true on an empty list, so a value with no elements also counts as empty.
            get { return this.All(x => x == null || x.IsEmpty); }
        }

        public IEnumerable<IAttributeValueElement> GetValueElements()
        {
            return this.Cast<IAttributeValueElement>();
        }

        public object Clone()
        {
            AttributeValue<T> value = new AttributeValue<T>();
            // Each element is cloned and nulls are kept in place, so the copy has the same count
            // and order.
            value.AddRange(this.Select(x => x == null ? null : x.Clone() as T));
            return value;
        }
    }

    /// <summary>
    /// 属性值的定义域
    /// </summary>
    public interface IAttributeValueDomain
    {
        bool Contains(IAttributeValueElement valueElement);
    }

    public interface IAttributeValueDomain<T> : IAttributeValueDomain where T : class, IAttributeValueElement
    {
        IList<T> Elements { get; }
    }

    /// <summary>
    /// 列举取值的定义域：元素值须等于其中一个
    /// </summary>
    [Serializable]
    public class ListAttributeValueDomain<T> : IAttributeValueDomain<T>, ICloneable where T : class, IAttributeValueElement
    {
        /// <summary>
        /// Elements hands out this list itself, so adding to it, as
        /// AttributeDefSerializer.Deserialize does, changes the domain.
        /// </summary>
        private readonly List<T> elements = new List<T>();

        public IList<T> Elements
        {
            get { return elements; }
        }

        public bool Contains(IAttributeValueElement valueElement)
        {
            // Membership compares GetValue results with object.Equals, so two distinct element
            // objects holding equal strings match. A null element is never contained.
            return valueElement != null && elements.Any(x => object.Equals(x.GetValue(), valueElement.GetValue()));
        }

        public object Clone()
        {
            ListAttributeValueDomain<T> domain = new ListAttributeValueDomain<T>();
            domain.elements.AddRange(elements.Select(x => x.Clone() as T));
            return domain;
        }
    }

    /// <summary>
    /// 属性值元素的约束
    /// </summary>
    public interface IAttributeElementConstraint<T> where T : class, IAttributeValueElement
    {
        /// <summary>
        /// The caller supplies the ordering, so a constraint can check ranges without knowing how
        /// the element type compares.
        /// </summary>
        bool Verify(T valueElement, Func<T, T, int> elementCompareMethod, out string verifyMsg);
    }
}
