using System;


using TelleRio.Infrastructure.DataType;

using TelleRio.Support.Functions;

using TelleRio.Biz.Contract.Item;

using TelleRio.Biz.Model.Item;

using TelleRio.SubSystem.CBT.Model.Attribute.Value;
using TelleRio.Biz.Model.Value;

namespace TelleRio.SubSystem.CBT.Model.Attribute.Extends.BizModel
{
    using Item = TelleRio.Biz.Model.Item.Item;

    /// <summary>
    /// 题库(试题库)定义的原生试题属性的值接口的基类。
    /// </summary>
    public abstract class BizModelItemInnateAttributeValueBase :
        IAttributeValue
    {
        /// <summary>
        /// 保存的题目。
        /// </summary>
        protected Item item;


        /// <summary>
        /// 动态创建属性字典试题模型原生属性值接口实例。
        /// </summary>
        /// <param name="item">题目。</param>
        public BizModelItemInnateAttributeValueBase(Item item)
        {
            // The item is required because derived classes read their values from it, as with
            // item.Help.
            if (item == null)
            {
                throw new ArgumentNullException("item");
            }

            this.item = item;
        }


        /// <summary>
        /// 保存属性值对象为字符串。
        /// </summary>
        /// <returns>字符串。</returns>
        public abstract String SaveValueObjectToString();


        #region IAttributeValue 成员

        /// <summary>
        /// 获取对应属性。
        /// </summary>
        /// <returns>属性。</returns>
        public virtual AttributeBase GetAttribute()
        {
            // 返回空值
            // 使用时请覆盖。

            return null;
        }

        /// <summary>
        /// 取属性值对象。
        /// </summary>
        /// <returns>属性值。</returns>
        public Object GetValueObject()
        {
            // Only string saving is provided; the object and byte accessors throw
            // NotImplementedException.
            throw new NotImplementedException();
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
        /// 从字符串装载属性值对象。
        /// </summary>
        /// <param name="s">字符串。</param>
        /// <remarks>
        /// 该方法不支持不可更改的属性值对象，因为不可更改的属性必须通过静态工厂方法创建。
        /// 子类朋友如继承此类实现，需要继承覆盖此方。
        /// </remarks>
        public virtual void LoadValueObjectFromString(String s)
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

    /// <summary>
    /// 题目(题库试题)的帮助属性的值接口实现类。
    /// </summary>
    public class BizModelItemHelpAttributeValue :
        BizModelItemInnateAttributeValueBase
    {
        /// <summary>
        /// 动态创建属性字典试题模型原生属性值接口实现类实例。
        /// </summary>
        /// <param name="item">题目(题库试题)。</param>
        public BizModelItemHelpAttributeValue(Item item)
            : base(item)
        {
        }


        /// <summary>
        /// 保存属性值对象为字符串。
        /// </summary>
        /// <returns>字符串。</returns>
        public override String SaveValueObjectToString()
        {
            // The saved string is the item's Help text exactly as stored, with no conversion, so a
            // null Help gives a null result.
            return item.Help;
        }
    }
}
