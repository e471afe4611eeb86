using System;

namespace TelleRio.SubSystem.CBT.Model.Attribute.Value
{
    /// <summary>
/// 属性值调用接口
/// </summary>
public interface IAttributeValue
{
    /// <summary>
    /// 获取属性对象
    /// </summary>
    /// <returns>属性对象</returns>
    AttributeBase GetAttribute();
    /// <summary>
    /// 获取属性值
    /// </summary>
    /// <returns>属性值对象</returns>
    object GetValueObject();
    /// <summary>
    /// 设置属性值
    /// </summary>
    /// <returns>属性值对象</returns>
    void SetValueObject(object valueObject);
    /// <summary>
    /// 保存属性值到字符串
    /// </summary>
    /// <returns>字符串</returns>
    string SaveValueObjectToString();
    /// <summary>
    /// 从字符串加载属性值
    /// </summary>
    /// <param name="s">字符串</param>
    void LoadValueObjectFromString(string s);
    /// <summary>
    /// 保存属性值到byte数组
    /// </summary>
    /// <returns>byte数组</returns>
    byte[] SaveValueObjectToBytes();
    /// <summary>
    /// 从byte数组加载属性值
    /// </summary>
    /// <param name="bytes">byte数组</param>
    void LoadValueObjectFromBytes(byte[] bytes);
}
}
