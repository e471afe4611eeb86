using System;

namespace TelleRio.SubSystem.CBT.Model.Attribute.Value
{
    /// <summary>
/// 属性值集合接口
/// </summary>
public interface IAttributeValueSet : IAttributeValueCollection
{
    /// <summary>
    /// 获取属性值数量
    /// </summary>
    /// <returns>属性值数量</returns>
    int GetAttributeValueCount();
    /// <summary>
    /// 获取属性值
    /// </summary>
    /// <param name="attribute">属性</param>
    /// <returns>属性值列表</returns>
    IAttributeValue GetAttributeValue(AttributeBase attribute);
    /// <summary>
    /// 设置属性值
    /// </summary>
    /// <param name="attributeValue">属性值</param>
    void SetAttributeValue(IAttributeValue attributeValue);
    /// <summary>
    /// 保存属性值到字符串
    /// </summary>
    /// <returns>按照格式将属性和属性值的键值对保存到字符串</returns>
    string SaveToString();
    /// <summary>
    /// 加载属性值从字符串
    /// </summary>
    /// <param name="s">字符串</param>
    void LoadFromString(string s);
}
}
