/*
 * Defines the enumerable collection of attribute values and a List-backed implementation of it.
 */
using System.Collections.Generic;

namespace TelleRio.SubSystem.CBT.Model.Attribute.Value
{
    /// <summary>
    /// 属性值集合接口
    /// </summary>
    public interface IAttributeValueCollection : IEnumerable<IAttributeValue>
    {
    }

    /// <summary>
    /// 属性值列表
    /// </summary>
    public class AttributeValueList : List<IAttributeValue>, IAttributeValueCollection
    {
        public AttributeValueList() : base() { }

        /// <summary>
        /// Copies the given values into the new list; later changes to the source do not reach it.
        /// </summary>
        public AttributeValueList(IEnumerable<IAttributeValue> collection) : base(collection) { }
    }
}
