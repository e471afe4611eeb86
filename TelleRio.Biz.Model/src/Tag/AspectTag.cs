/*
 * A tag is a name and a value, and its concrete subclass also counts as part of what it is. Match
 * compares all three. The type's full name and assembly name give what is needed to rebuild the
 * same subclass later.
 */
using System.Collections.Generic;

namespace TelleRio.Biz.Model.Tag
{
    /// <summary>
    /// 切面标签：名称与值。子类以 (name, value) 构造，按类型名保存与重建
    /// </summary>
    public class AspectTag
    {
        public AspectTag(string name, string value)
        {
            Name = name;
            Value = value;
        }

        public string Name { get; private set; }
        public string Value { get; set; }

        /// <summary>
        /// 同类型、同名、同值的两个标签相匹配
        /// </summary>
        public static bool Match(AspectTag tag, AspectTag objTag)
        {
            // A null tag never matches, not even another null. A base tag and a subclass tag with
            // equal name and value do not match. Two null values do match.
            return tag != null && objTag != null && tag.GetType() == objTag.GetType()
                && string.Equals(tag.Name, objTag.Name) && string.Equals(tag.Value, objTag.Value);
        }

        public string GetTypeFullName()
        {
            return GetType().FullName;
        }

        public string GetTypeAssemblyName()
        {
            return GetType().Assembly.GetName().Name;
        }
    }

    public interface IAspectTagCollection : IEnumerable<AspectTag>
    {
    }
}
