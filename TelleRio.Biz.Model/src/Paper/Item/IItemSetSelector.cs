/*
 * Declares how an item is picked out of an item set, and how a selector reports its family and is
 * saved to or restored from a string. It also gives one selector that picks an item by its SID.
 * IdentifierItemSetSelector keeps a single non-null SID, and SelectItem asks the set for the item
 * with that SID. SaveToString and LoadFromString round-trip the SID itself as the string. The
 * family is built once in the static constructor, and every instance reports that same shared
 * object.
 */
using System;
using TelleRio.Biz.Model.Item;

namespace TelleRio.Biz.Model.Paper.Item
{
    /// <summary>
    /// 项目集合选择器接口
    /// </summary>
    public interface IItemSetSelector
    {
        /// <summary>
        /// 通过选择器的选择结果再项目集合中选取项目
        /// </summary>
        /// <param name="itemSet">待选项目的项目集合</param>
        /// <returns></returns>
        Biz.Model.Item.Item SelectItem(IItemSet itemSet);

        /// <summary>
        /// 读取此选择器的家族
        /// </summary>
        /// <returns></returns>
        ItemSetSelectorFamily GetFamily();

        /// <summary>
        /// 从字符串加载对象的属性
        /// </summary>
        /// <param name="s"></param>
        void LoadFromString(string s);

        /// <summary>
        /// 保存选择器的属性到字符串
        /// </summary>
        /// <returns></returns>
        string SaveToString();

    }


    /// <summary>
    /// 项目集合标识选择器
    /// </summary>
    public class IdentifierItemSetSelector:IItemSetSelector
    {
        /// <summary>
        /// 构造方法
        /// </summary>
        /// <param name="itemSID">依据项目的唯一标识选择</param>
        public IdentifierItemSetSelector(string itemSID)
        {
            this.ItemSID = itemSID;
        }

        /// <summary>
        /// 对于这个类型的选择器的家族
        /// </summary>
        public static ItemSetSelectorFamily Family
        {
            get { return family; }
            private set { family = value; }
        }

        static IdentifierItemSetSelector()
        {
            // The family pairs the type's full name with its assembly's simple name, which is the
            // name without version or public key.
            IdentifierItemSetSelector.Family = new ItemSetSelectorFamily(typeof(IdentifierItemSetSelector).FullName, typeof(IdentifierItemSetSelector).Assembly.GetName().Name);
        }

        private string itemSID;

        /// <summary>
        /// 项目的唯一标识谓词
        /// </summary>
        public string ItemSID
        {
            get { return itemSID; }
            set
            {
                // Null is rejected here, so the constructor and LoadFromString also throw
                // ArgumentNullException on null, and SaveToString never returns null; an empty
                // string is still accepted.
                if (value == null)
                {
                    throw new ArgumentNullException();
                }
                itemSID = value;
            }
        }
        public Biz.Model.Item.Item SelectItem(IItemSet itemSet)
        {
            return itemSet.GetItemByItemSID(ItemSID);
        }

        public ItemSetSelectorFamily GetFamily()
        {
            return IdentifierItemSetSelector.Family;
        }

        private static ItemSetSelectorFamily family;
        public void LoadFromString(string s)
        {
            this.ItemSID = s;
        }

        public string SaveToString()
        {
            return this.ItemSID;
        }
    }
}
