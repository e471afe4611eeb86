/*
 * Defines an extension attribute identified only by its name, and a value for it that holds a
 * string. The value can be saved and loaded as text or as UTF-8 bytes.
 */
using System;
using System.Text;

using TelleRio.SubSystem.CBT.Model.Attribute.Value;

namespace TelleRio.SubSystem.CBT.Model.Attribute.Extends.Ext
{
    /// <summary>
    /// 扩展字符串属性：以名称标识。
    /// </summary>
    public class ExtStringAttribute : AttributeBase
    {
        public ExtStringAttribute(string name)
        {
            this.Name = name;
        }

        public string Name { get; protected set; }

        /// <summary>
        /// Name serves as both the SID and the name, so two extension attributes with the same name
        /// count as the same attribute.
        /// </summary>
        public override string GetSID()
        {
            return this.Name;
        }

        public override string GetName()
        {
            return this.Name;
        }
    }

    /// <summary>
    /// 扩展字符串属性的值：属性名称和字符串值。
    /// </summary>
    public class ExtStringAttributeValue : IAttributeValue
    {
        /// <summary>
        /// Starts with a null value. Saving it then gives null both as a string and as bytes.
        /// </summary>
        public ExtStringAttributeValue(string attributeName)
            : this(attributeName, null)
        {
        }

        public ExtStringAttributeValue(string attributeName, string valueObject)
        {
            this.AttributeName = attributeName;
            this.ValueObject = valueObject;
        }

        public string AttributeName { get; protected set; }

        public string ValueObject { get; set; }

        public AttributeBase GetAttribute()
        {
            // Builds a new attribute object on each call from the stored name.
            return new ExtStringAttribute(this.AttributeName);
        }

        public object GetValueObject()
        {
            return this.ValueObject;
        }

        public void SetValueObject(object valueObject)
        {
            // Convert.ToString turns null into an empty string, not null. It formats numbers with
            // the current culture, so 1.5 may be saved as "1,5".
            this.ValueObject = Convert.ToString(valueObject);
        }

        public string SaveValueObjectToString()
        {
            return this.ValueObject;
        }

        public void LoadValueObjectFromString(string s)
        {
            this.ValueObject = s;
        }

        /// <summary>
        /// 字节集是值的UTF-8编码。
        /// </summary>
        public byte[] SaveValueObjectToBytes()
        {
            // A null value stays null instead of becoming an empty array. This keeps the round
            // trip through LoadValueObjectFromBytes lossless.
            return this.ValueObject == null ? null : Encoding.UTF8.GetBytes(this.ValueObject);
        }

        public void LoadValueObjectFromBytes(byte[] bytes)
        {
            this.ValueObject = bytes == null ? null : Encoding.UTF8.GetString(bytes);
        }
    }

    /// <summary>
    /// 扩展属性值集，即扩展字符串属性值集。
    /// </summary>
    public class ExtAttributeValueSet : ExtStringAttributeValueSet
    {
    }
}
