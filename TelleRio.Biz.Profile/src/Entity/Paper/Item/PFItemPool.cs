/*
 * Serializable item pool: a list of item sets converted one by one through PFItemSetBase, with XML
 * text serialization done by ProfileSerializer. Loading back needs an IItemSource, which is passed
 * to every item-set conversion so that stored references can be resolved to items.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using TelleRio.Biz.Model.Item.Source;
using TelleRio.Biz.Model.Paper.Item;

namespace TelleRio.Biz.Profile.Entity.Paper.Item
{
    [XmlType(TypeName = "ItemPool")]
    public class PFItemPool
    {
        [XmlArray]
        public List<PFItemSetBase> ItemSets = new List<PFItemSetBase>();

        /// <summary>
        /// 由ItemPool建立PFItemPool对象
        /// </summary>
        /// <param name="itemPool">ItemPool</param>
        /// <returns>PFItemPool</returns>
        public static PFItemPool FromItemPool(ItemPool itemPool)
        {
            var pfItemPool = new PFItemPool();

            // Each enumerated set is cast to ItemSetBase, so a set of another type throws
            // InvalidCastException before it is converted.
            foreach (var itemSet in itemPool.EnumItemSets())
            {
                pfItemPool.ItemSets.Add(PFItemSetBase.FromItemSet((ItemSetBase)itemSet));
            }

            return pfItemPool;
        }

        /// <summary>
        /// 由PFItemPool建立ItemPool对象
        /// </summary>
        /// <param name="pfItemPool">PFItemPool</param>
        /// <param name="itemSource">IItemSource对象</param>
        /// <returns>ItemPool对象</returns>
        public static ItemPool ToItemPool(PFItemPool pfItemPool, IItemSource itemSource)
        {
            // Sets are added in stored order through AddItemSet, and the same itemSource is used
            // for all of them.
            var itemPool = new ItemPool();

            foreach (var pfItemSet in pfItemPool.ItemSets)
            {
                itemPool.AddItemSet(PFItemSetBase.ToItemSet(pfItemSet, itemSource));
            }

            return itemPool;
        }

        /// <summary>
        /// 将文本反序列化为PFItemPool对象
        /// </summary>
        /// <param name="text">序列化对象的文本</param>
        /// <returns>PFItemPool对象实例</returns>
        public static PFItemPool Deserialize(string text)
        {
            // Counterpart of Serialize; the returned object still has to go through ToItemPool
            // with an item source to become a model pool.
            return ProfileSerializer.DeserializeXml<PFItemPool>(text);
        }

        /// <summary>
        /// 将PFItemPool对象实例序列化为文本
        /// </summary>
        /// <param name="obj">PFItemPool对象实例</param>
        /// <returns>序列化后的文本</returns>
        public static string Serialize(PFItemPool obj)
        {
            return ProfileSerializer.SerializeXml(obj);
        }
    }
}
