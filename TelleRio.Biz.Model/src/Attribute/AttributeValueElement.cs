/*
 * Declares the element types an attribute value can hold and the element contract. It also gives
 * an abstract base that adds a list of sub-elements and an IDataErrorInfo that reports no errors.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace TelleRio.Biz.Model.Attribute
{
    /// <summary>
    /// 属性值元素的类型
    /// </summary>
    public enum AttributeValueElementType
    {
        String,
        Num,
        DateTime,
        Binary
    }

    /// <summary>
    /// 属性值元素
    /// </summary>
    public interface IAttributeValueElement : ICloneable
    {
        bool IsEmpty { get; }
        object GetValue();
        void SetValue(object value);
        List<IAttributeValueElement> SubValueElements { get; }
    }

    /// <summary>
    /// 属性值元素基类，带子元素（附件）
    /// </summary>
    [Serializable]
    public abstract class AttributeValueElement : IAttributeValueElement, IDataErrorInfo
    {
        /// <summary>
        /// Created once and exposed as the live list. The base class does not copy it, so whether
        /// Clone carries sub-elements is up to each subclass.
        /// </summary>
        private readonly List<IAttributeValueElement> subValueElements = new List<IAttributeValueElement>();

        public List<IAttributeValueElement> SubValueElements
        {
            get { return subValueElements; }
        }

        public abstract bool IsEmpty { get; }
        public abstract object GetValue();
        public abstract void SetValue(object value);
        public abstract object Clone();

        /// <summary>
        /// Empty strings mean no error is reported for the object or for any column unless a
        /// subclass overrides these.
        /// </summary>
        public virtual string Error
        {
            get { return string.Empty; }
        }

        public virtual string this[string columnName]
        {
            get { return string.Empty; }
        }
    }
}
