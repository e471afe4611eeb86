/*
 * Adapts a question-bank attribute (IAttribute) to the CBT IAttributeValue interface by holding
 * one wrapped attribute and forwarding reads to it. Reading the value calls ObtainValue on the
 * wrapped attribute, and saving to a string calls its CompressValueToSingleString, so both results
 * come from that attribute at the moment of the call and are not cached in this class.
 */
using System;
using TelleRio.Biz.Model.Item;
using TelleRio.Biz.Model.Attribute;
using TelleRio.SubSystem.CBT.Model.Attribute.Value;
using IAttributeValue = TelleRio.SubSystem.CBT.Model.Attribute.Value.IAttributeValue;


namespace TelleRio.SubSystem.CBT.Model.Attribute.Extends.BizModel
{
    /// <summary>
    /// 题库的属性的值接口实现类。
    /// </summary>
    public class BizModelAttributeValue :
        IAttributeValue
    {
        /// <summary>
        /// 保存的题库属性。
        /// </summary>
        private IAttribute bmAttribute;


        /// <summary>
        /// 动态创建题库的属性的值接口实现类实例。
        /// </summary>
        /// <param name="bmAttribute">题库属性。</param>
        public BizModelAttributeValue(IAttribute bmAttribute)
        {
            // A null attribute is rejected here, so the forwarding methods can dereference
            // bmAttribute without checking it.
            if (bmAttribute == null)
            {
                throw new ArgumentNullException("bmAttribute");
            }

            // This is the only assignment of the field, so an instance stays bound to one
            // attribute for its whole lifetime.
            this.bmAttribute = bmAttribute;
        }


        #region IAttributeValue 成员

        /// <summary>
        /// 获取对应属性。
        /// </summary>
        /// <returns>属性。</returns>
        public AttributeBase GetAttribute()
        {
            return null;
        }

        /// <summary>
        /// 取属性值对象。
        /// </summary>
        /// <returns>属性值。</returns>
        public Object GetValueObject()
        {
            // Delegates on every call, so the returned object reflects the wrapped attribute's
            // state at that moment.
            return this.bmAttribute.ObtainValue();
        }

        /// <summary>
        /// 设属性值对象。
        /// </summary>
        /// <param name="valueObject">属性值。</param>
        public void SetValueObject(Object valueObject)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// 保存属性值对象为字符串。
        /// </summary>
        /// <returns>字符串。</returns>
        public String SaveValueObjectToString()
        {
            // The string is exactly what the wrapped attribute's single-string compression
            // produces; no prefix or extra encoding is added here.
            return this.bmAttribute.CompressValueToSingleString();
        }

        /// <summary>
        /// 从字符串装载属性值对象。
        /// </summary>
        /// <param name="s">字符串。</param>
        /// <remarks>
        /// 该方法不支持不可更改的属性值对象，因为不可更改的属性必须通过静态工厂方法创建。
        /// 如果需要这样处理，使用者可以继承该类，并覆盖，以支持该不可更改的属性值对象。
        /// </remarks>
        public void LoadValueObjectFromString(String s)
        {
        }

        /// <summary>
        /// 保存属性值对象为字节集。
        /// </summary>
        /// <returns>字节集。</returns>
        public Byte[] SaveValueObjectToBytes()
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// 从字节集装载属性值对象。
        /// </summary>
        /// <param name="bytes">字节集。</param>
        public void LoadValueObjectFromBytes(Byte[] bytes)
        {
            throw new NotImplementedException();
        }

        #endregion
    }
}
