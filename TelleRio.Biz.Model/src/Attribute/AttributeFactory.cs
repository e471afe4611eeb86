/*
 * Builds an attribute object for a definition. Only ListOfCharAttributeDef is supported, yielding
 * a ListOfCharAttribute with the given name.
 */
using System;
using TelleRio.Biz.Model.Attribute.Def;
using TelleRio.Biz.Model.Attribute.Imp;

namespace TelleRio.Biz.Model.Attribute
{
    /// <summary>
    /// 按属性定义创建属性
    /// </summary>
    public static class AttributeFactory
    {
        public static IAttribute Create(IAttributeDefination defination, string name)
        {
            if (defination is ListOfCharAttributeDef)
            {
                return new ListOfCharAttribute(name, defination as ListOfCharAttributeDef);
            }
            // Any other definition, or null, throws NotSupportedException naming the type or null.
            throw new NotSupportedException(defination == null ? "null" : defination.GetType().FullName);
        }
    }
}
