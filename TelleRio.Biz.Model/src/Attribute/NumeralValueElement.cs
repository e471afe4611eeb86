using System;

namespace TelleRio.Biz.Model.Attribute
{
    /// <summary>
    /// 柔性分类属性值数值类，保存分类属性的数值型值及相关的子属性。
    /// </summary>
    [Serializable()]
    public class NumeralValueElement : AttributeValueElement
    {
        private decimal? numeralValue = null;

        #region 构造函数

        /// <summary>
        /// 柔性分类属性值数值类构造函数，初始对象用例。
        /// </summary>
        public NumeralValueElement()
        {
        }

        #endregion

        #region 属性

        /// <summary>
        /// 柔性分类属性值成员，保存分类属性具体值。
        /// </summary>
        public decimal? Value
        {
            get { return numeralValue; }
            set { numeralValue = value; }
        }

        #endregion

        #region 处理方法

        /// <summary>
        /// 柔性分类属性值成员，判定属性值内容是否为空。
        /// </summary>
        public override bool IsEmpty
        {
            get
            {
                // Zero is a set value; only null counts as empty.
                return !Value.HasValue;
            }
        }

        /// <summary>
        /// 柔性分类属性值数值成员方法，返回对应属性对象值。
        /// </summary>
        /// <returns>返回对应的属性值。</returns>
        public override object GetValue()
        {
            return Value;
        }

        /// <summary>
        /// 柔性分类属性值数值成员方法，设置指定属性对象值。
        /// </summary>
        /// <param name="value">指定设置的属性值。</param>
        public override void SetValue(object value)
        {
            // A null argument clears the value, so after SetValue(null) IsEmpty is true; text
            // that cannot be parsed as a number throws instead.
            Value = value == null ? (decimal?)null : Convert.ToDecimal(value);
        }

        /// <summary>
        /// 柔性分类属性值数值成员方法，克隆当前对象，包括子属性对象处理。
        /// </summary>
        /// <returns>返回当前属性对象的深度拷贝对象。</returns>
        public override object Clone()
        {
            NumeralValueElement element = new NumeralValueElement()
            {
                Value = this.Value
            };
            // Each sub element is cloned itself, so the copy shares no sub elements with this
            // object.
            foreach (IAttributeValueElement ele in this.SubValueElements)
            {
                element.SubValueElements.Add(ele.Clone() as IAttributeValueElement);
            }
            return element;
        }

        #endregion

        #region IDataErrorInfo 成员

        /// <summary>
        /// Validation always reports no error for this element or any column.
        /// </summary>
        public override string Error
        {
            get { return string.Empty; }
        }

        public override string this[string columnName]
        {
            get { return string.Empty; }
        }

        #endregion
    }
}
