using System.Collections.Generic;
using System.Xml.Serialization;
using TelleRio.Biz.Model.Item;
using TelleRio.Infrastructure.DataType;

namespace TelleRio.Biz.Model.Paper.Item
{
    /// <summary>
    /// 题目集合类
    /// </summary>
    [XmlInclude(typeof(StaticItemSet))]
    public abstract class ItemSetBase : IItemSet
    {
        /// <summary>
        /// 获取题目集合的SID
        /// </summary>
        /// <returns></returns>
        public abstract string GetSID();

        /// <summary>
        /// 获取题目集合的名称
        /// </summary>
        /// <returns></returns>
        public abstract string GetName();

        /// <summary>
        /// 生成SID的静态方法
        /// </summary>
        /// <returns></returns>
        public static string MakeSID()
        {
            return SIDObject.NewSID();
        }


        #region IItemSetBase 成员

        /// <summary>
        /// 题目列表是否空
        /// </summary>
        /// <returns></returns>
        public virtual bool IsEmpty()
        {
            // Derived from the abstract count, so subclasses only need to keep GetItemCount
            // correct.
            return GetItemCount() == 0;
        }

        /// <summary>
        /// 题目集合是否满员
        /// </summary>
        /// <returns></returns>
        public abstract bool IsFull();

        /// <summary>
        /// 获取集合填充率[0.0-1.0]
        /// </summary>
        /// <returns></returns>
        public abstract float GetFilledPercent();

        /// <summary>
        /// 判断是否包含题目对象
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public virtual bool ContainItem(Model.Item.Item obj)
        {
            foreach (Model.Item.Item item in EnumItems())
            {
                // Compares SIDs with Equals, which is stricter than the Identifier.EqualSID check
                // used by GetItemByItemSID; the two methods may disagree for the same SID.
                if (item.SID.Equals(obj.SID))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 创建空的题目集对象
        /// </summary>
        /// <returns></returns>
        public abstract IItemSet CopyWithNoneItems();

        /// <summary>
        /// 创建包含完整题目的题目集对象
        /// </summary>
        /// <returns></returns>
        public abstract IItemSet CopyWithAllItems();

        /// <summary>
        /// 创建包含指定题目的题目集对象
        /// （题目SID必须存在于当前题目集中）
        /// </summary>
        /// <param name="itemSIDs"></param>
        /// <returns></returns>
        public abstract IItemSet CopyWithItemSIDs(params string[] itemSIDs);

        /// <summary>
        /// 枚举题目列表
        /// </summary>
        /// <returns></returns>
        public abstract IEnumerable<Model.Item.Item> EnumItems();

        /// <summary>
        /// 获取题目数量
        /// </summary>
        /// <returns></returns>
        public abstract int GetItemCount();

        /// <summary>
        /// 根据索引获取题目
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public abstract Model.Item.Item GetItemByIndex(int index);

        /// <summary>
        /// 根据题目SID获取题目
        /// </summary>
        /// <param name="itemSID"></param>
        /// <returns></returns>
        public virtual Model.Item.Item GetItemByItemSID(string itemSID)
        {
            foreach (Model.Item.Item item in EnumItems())
            {
                // The first item whose SID matches wins; a set holding duplicate SIDs hides the
                // later ones.
                if (Identifier.EqualSID(item.SID, itemSID))
                {
                    return item;
                }
            }
            // Null means not found; ExistsItemByItemSID depends on this.
            return null;
        }

        /// <summary>
        /// 判断是否存在题目
        /// </summary>
        /// <param name="itemSID"></param>
        /// <returns></returns>
        public virtual bool ExistsItemByItemSID(string itemSID)
        {
            return (GetItemByItemSID(itemSID) != null);
        }

        #endregion
    }
}
