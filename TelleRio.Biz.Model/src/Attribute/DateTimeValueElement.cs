namespace TelleRio.Biz.Model.Attribute {
    using System;

    /// <summary>
    /// 日期时间数据元素类
    /// </summary>
    [Serializable]
    public sealed class DateTimeValueElement : AttributeValueElement {
        /// <summary>
        /// 构造日期时间数据元素实例
        /// </summary>
        public DateTimeValueElement() {
        }

        /// <summary>
        /// 获取或设置数据值部分
        /// </summary>
        public System.Nullable<DateTime> Value {
            get { return nu; }
            set { nu = value; }
        }

	    private System.Nullable<DateTime> nu;

        /// <summary>
        /// 获取当前值成员是否为空，具体表现为Value属性是否为null值
        /// </summary>
        public override Boolean IsEmpty {
            // Only a null Value counts as empty; any date, including DateTime.MinValue, is treated
            // as a present value.
            get { return !this.Value.HasValue; }
        }

        /// <summary>
        /// 获取数据值部分，封装的Value属性值
        /// </summary>
        /// <returns>日期时间对象(可能为null值)</returns>
        public override Object GetValue() {
            return this.Value;
        }

        /// <summary>
        /// 设置属性值，调用时使用不要强制转换属性对象，在设置的内部会自动进行类型转换
        /// </summary>
        /// <param name="value">属性对象</param>
        /// <remarks>
        /// <para>建议调用时不要强制转换value，设置操作内部会自动进行类型转换，否则可能导致异常</para>
        /// <para>比如以下代码：
        /// <code>
        /// Decimal item1 = 123;
        /// element.SetValue(item1);  // 正确，因为传进去的是Object
        /// element.SetValue((Object)item1);  // 正确的
        /// element.SetValue(item1 as Object);  // 正确的
        /// element.SetValue((Object)(item1 as Object));  // 不正确的
        /// </code></para>
        /// </remarks>
        public override void SetValue(Object value) {
            // A null argument clears Value. Unconvertible input throws.
            this.Value = value == null ? (System.Nullable<DateTime>)null : Convert.ToDateTime(value);
        }

        public override object Clone()
        {
            DateTimeValueElement ele = new DateTimeValueElement();
            // DateTime is a value type, so the nullable date is copied, not shared with the clone.
            ele.Value = Value;
            // Sub-elements are cloned one by one so the copy shares no child element with the
            // source.
            foreach (IAttributeValueElement ele2 in SubValueElements)
            {
                ele.SubValueElements.Add(ele2.Clone() as IAttributeValueElement);
            }
            return ele;
        }
    }
}
