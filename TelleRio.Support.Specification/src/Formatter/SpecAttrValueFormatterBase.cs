/*
 * Base class for the formatters that turn a spec attribute value into the form an operator
 * compares, and that carry the operator's saved settings. Serialization writes the runtime type to
 * XML, and the XmlInclude list names the derived types that may appear when XML is handled through
 * the base type. Deserialization reads back a new object through the base type and copies its
 * public properties into this instance. An operator that holds this formatter therefore sees the
 * loaded settings without swapping references.
 */
using System;
using System.Xml.Serialization;
using System.Diagnostics;

namespace TelleRio.Support.Specification.Formatter
{
    using Define;
    using Support.Functions;
    using System.Reflection;


    /// <summary>
    /// spec属性格式化器。
    /// </summary>
    /// <remarks>
    /// 该类作为格式化器基类。 需要派生。该类对于spec attrvalue做出了基础的格式化。<br/>
    /// 派生类必须对此做出重载。XmlInclude允许序列化派生类数据。
    /// </remarks>
    [XmlInclude(typeof(Extends.FloatSpecAttrValueFormatter))]
    [XmlInclude(typeof(Extends.StringListSpecAttrValueFormatter))]
    [XmlInclude(typeof(Extends.StringSpecAttrValueFormatter))]
    [XmlInclude(typeof(Extends.DateTimeSpecAttrValueFormatter))]
    [XmlInclude(typeof(Extends.IntegerSpecAttrValueFormatter))]
    public abstract class SpecAttrValueFormatterBase
    {
        /// <summary>
        /// 格式 spec 属性值。
        /// </summary>
        /// <param name="attrValue">spec属性值。</param>
        /// <returns>返回格式化后的属性值。</returns>
        public abstract object Format(ISpecAttrValue attrValue);

        /// <summary>
        /// 获取家族信息。
        /// </summary>
        /// <returns>返回所在的家族。</returns>
        public virtual SpecAttrValueFormatterFamily GetFamily()
        {
            string fullname = GetType().FullName;
            SpecAttrValueFormatterFamily family = SpecAttrValueFormatterFamily.Familys.GetByTypeFullName(fullname);
            // Unregistered formatter types fall back to a family that MakeFamilyWithNoCode builds
            // from the type full name and the assembly name.
            if (family == null)
            {
                string assemblyName = GetType().Assembly.GetName().Name;
                family = SpecAttrValueFormatterFamily.MakeFamilyWithNoCode(fullname, assemblyName);
            }
            return family;
        }

        /// <summary>
        /// 类型安全的格式化数据。
        /// </summary>
        /// <typeparam name="T">Formatter定义类型。</typeparam>
        /// <param name="attrValue">spec属性值。</param>
        /// <returns>返回格式化后的属性值。</returns>
        public virtual T Format<T>(ISpecAttrValue attrValue)
        {
            // This is an unboxing or reference cast, so a T that does not match the returned
            // object throws InvalidCastException; for example, Format<long> on a formatter
            // returning a boxed int fails.
            return (T)Format(attrValue);
        }

        /// <summary>
        /// 序列化到字符串。
        /// </summary>
        /// <returns>序列化后的字符串。</returns>
        public virtual string SerializeToString()
        {
            return SerializerHelper.SaveXmlFromObj(this);
        }

        /// <summary>
        /// 从指定的字符串加载并反序列化。
        /// </summary>
        /// <param name="s">待反序列化的字符串。</param>
        public virtual void DeserializeFromString(string s)
        {
            SpecAttrValueFormatterBase formatter = SerializerHelper.LoadObjFromXML<SpecAttrValueFormatterBase>(s);
            // Copying rather than replacing keeps existing references to this formatter pointing
            // at the updated settings.
            CopyFrom(formatter);
        }

        /// <summary>
        /// 从指定src复制值到当前对象。
        /// </summary>
        /// <remarks>
        /// 该函数使用反射属性复制资源。<br/>
        /// 派生类如果有其他特殊的属性信息要处理，可以先调用 <c>base.CopyFrom(src)</c>,<br/>
        /// 然后再做派生类自己的属性信息复制。
        /// </remarks>
        /// <param name="src">源对象。</param>
        /// <returns>
        /// 如果复制成功，返回 true。<br/>
        /// 如果失败，返回 FALSE。
        /// </returns>
        public virtual bool CopyFrom(SpecAttrValueFormatterBase src)
        {
            Debug.Assert(src != null);
            Debug.Assert(src.GetType().Equals(this.GetType()));

            // Only public properties of the runtime type are copied, and values are assigned as
            // they are, so reference-typed properties end up shared with src.
            PropertyInfo[] properties = GetType().GetProperties();
            foreach (PropertyInfo pi in properties)
            {
                object v = pi.GetValue(src, null);
                pi.SetValue(this, v, null);
            }

            return true;
        }
    }
}
