/*
 * Holds a string attribute value on top of AttributeValueElement, and treats null or empty text as
 * empty. SetValue converts any object to text, and Clone copies the text and adds each
 * sub-element's own Clone result to the new element.
 */
using System;
using System.Data.Objects.DataClasses;

namespace TelleRio.Biz.Model.Attribute
{
    [Serializable()]
    public class CharsValueElement : AttributeValueElement
    {
        public CharsValueElement()
            : base()
        { }
        private string _value;

        public string Value
        {
            get { return _value; }
            set { _value = value; }
        }

        /// <summary>
        /// 获取一个值，该值指示属性值是否为空
        /// </summary>
        public override bool IsEmpty
        {
            get { return string.IsNullOrEmpty(this.Value); }
        }

        /// <summary>
        /// 获取属性值(返回类型：string)
        /// </summary>
        /// <returns>返回类型：string</returns>
        public override object GetValue()
        {
            return this.Value;
        }

        /// <summary>
        /// 设置属性值
        /// </summary>
        /// <param name="value">属性值</param>
        public override void SetValue(object value)
        {
            // Convert.ToString turns null into an empty string, so IsEmpty then reports true; a
            // number such as 5 is stored as "5".
            this.Value = Convert.ToString(value);
        }

        /// <summary>
        /// 克隆属性值附件(包含"SubValueElements.Clone()")
        /// </summary>
        /// <returns>属性值附件克隆品(包含"SubValueElements.Clone()")</returns>
        public override object Clone()
        {
            CharsValueElement element = new CharsValueElement
            {
                Value = this.Value == null ? null : (string)this.Value.Clone(),
            };
            foreach (IAttributeValueElement subValueElement in this.SubValueElements)
            {
                // If a sub-element's Clone result is not an IAttributeValueElement, the as cast
                // gives null and that null is added.
                element.SubValueElements.Add((subValueElement.Clone() as IAttributeValueElement));
            }
            return element;
        }

        /// <summary>
        /// 转换为字符串
        /// </summary>
        /// <returns>字符串</returns>
        public override string ToString()
        {
            // Returns null while Value was never set, whereas SetValue(null) leaves an empty
            // string.
            return this.Value;
        }
    }
}
