/*
 * Declares the attribute contracts. The untyped IAttribute works with any attribute through its
 * definition, its value and its single-string form, while IAttribute<T> gives typed access to the
 * value, default, constraint and domain. The file also holds small shared types for owners of
 * AttributeVal records, filter targets and name-value pairs.
 */
namespace TelleRio.Biz.Model.Attribute
{
    /// <summary>
    /// 扩展属性
    /// </summary>
    public interface IAttribute
    {
        string Name { get; set; }
        bool HasValue { get; }
        string DisplayText { get; }
        bool HasElementConstraint { get; }
        bool HasDomain { get; }
        bool HasDefalutValue { get; }
        IAttributeDefination ObtainDefination();
        IAttributeValue ObtainValue();
        void InitilizeValue(bool isSetDefault = false);
        void CleanValue();
        bool Verify(out string errMsg);
        string CompressValueToSingleString();
        string CompressDefaultValueToSingleString();
        bool InitValueFromSingleString(string str);
    }

    /// <summary>
    /// 值元素为T的扩展属性
    /// </summary>
    public interface IAttribute<T> where T : class, IAttributeValueElement
    {
        AttributeValue<T> Value { get; }
        AttributeDefination<T> GetDefination();
        AttributeValue<T> GetDefaultValue();
        IAttributeElementConstraint<T> GetElementConstraint();
        IAttributeValueDomain<T> GetDomain();
    }

    /// <summary>
    /// 拥有属性值记录（AttributeVal）的对象：题、小题、交互
    /// </summary>
    public interface IAttributeValsOwner
    {
        /// <summary>
        /// Settable as a whole, so an owner's collection can be replaced and not only filled.
        /// </summary>
        System.Collections.Generic.ICollection<TelleRio.Biz.Model.Item.AttributeVal> AttributeVals { get; set; }
    }

    /// <summary>
    /// 属性过滤的目标值
    /// </summary>
    public enum AttributesFilterTargetType
    {
        AttributeVal,
        AttributeDateVal,
        AttributeTimeVal
    }

    /// <summary>
    /// 属性名与值
    /// </summary>
    public class AttributeValueEntry
    {
        /// <summary>
        /// Both the name and the value are stored as given, with no check for null.
        /// </summary>
        public AttributeValueEntry(string attrName, string attrValue)
        {
            AttrName = attrName;
            AttrValue = attrValue;
        }

        public string AttrName { get; set; }
        public string AttrValue { get; set; }
    }
}
