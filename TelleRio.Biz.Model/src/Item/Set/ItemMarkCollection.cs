/*
 * Holds the mark records of one item in a plain list and answers lookups at three levels, chosen
 * by which SIDs a record carries. A record with neither a sub-item SID nor an interaction SID is
 * item level, one with only a sub-item SID is sub-item level, and one with both is interaction
 * level. Each Exist method only checks whether its matching Get finds something. Each Get returns
 * the first match in list order, so a later duplicate is never returned.
 */
using System.Collections.Generic;
using System.Linq;

namespace TelleRio.Biz.Model.Item.Set
{
    /// <summary>
    /// 一道题的评分记录：题级（无小题、无交互）、小题级（无交互）与交互级
    /// </summary>
    public interface IItemMarkCollection : IList<ItemMark>
    {
        bool ExistItemMark();
        ItemMark GetItemMark();
        bool ExistSubItemMark(string subItemSID);
        ItemMark GetSubItemMark(string subItemSID);
        bool ExistInteractionMark(string subItemSID, string interactionSID);
        ItemMark GetInteractionMark(string subItemSID, string interactionSID);
        IEnumerable<ItemMark> GetInteractionMarks(string subItemSID);
    }

    public class ItemMarkCollection : List<ItemMark>, IItemMarkCollection
    {
        public ItemMarkCollection() { }

        public ItemMarkCollection(IEnumerable<ItemMark> collection) : base(collection) { }

        public bool ExistItemMark()
        {
            return GetItemMark() != null;
        }

        public ItemMark GetItemMark()
        {
            return this.FirstOrDefault(x => string.IsNullOrEmpty(x.SubItemSID) && string.IsNullOrEmpty(x.InteractionSID));
        }

        public bool ExistSubItemMark(string subItemSID)
        {
            return GetSubItemMark(subItemSID) != null;
        }

        public ItemMark GetSubItemMark(string subItemSID)
        {
            // The match uses ==, so null and "" differ here: passing null matches records whose
            // SubItemSID is null, and these are the item-level records when their InteractionSID
            // is empty as well.
            return this.FirstOrDefault(x => x.SubItemSID == subItemSID && string.IsNullOrEmpty(x.InteractionSID));
        }

        public bool ExistInteractionMark(string subItemSID, string interactionSID)
        {
            return GetInteractionMark(subItemSID, interactionSID) != null;
        }

        public ItemMark GetInteractionMark(string subItemSID, string interactionSID)
        {
            return this.FirstOrDefault(x => x.SubItemSID == subItemSID && x.InteractionSID == interactionSID);
        }

        public IEnumerable<ItemMark> GetInteractionMarks(string subItemSID)
        {
            // ToList materializes the result, so changing the collection afterwards does not alter
            // the returned sequence.
            return this.Where(x => x.SubItemSID == subItemSID && !string.IsNullOrEmpty(x.InteractionSID)).ToList();
        }

        /// <summary>
        /// 按题目顺序排列：题级在前，再按小题、交互的序号
        /// </summary>
        public void SortWithItemSeq()
        {
            // A record without a sub-item gets key 0, and one without an interaction gets 0 on the
            // second key. Since OrderBy is stable, ties keep their list order. For example,
            // records with (sub-item, interaction) seqs (2,1), (none), (1,none) become (none),
            // (1,none), (2,1).
            List<ItemMark> sorted = this.OrderBy(x => x.SubItem == null ? 0 : x.SubItem.Seq)
                .ThenBy(x => x.Interaction == null ? 0 : x.Interaction.Seq).ToList();
            // The sorted copy is taken before Clear, because clearing first would leave nothing to
            // sort.
            Clear();
            AddRange(sorted);
        }
    }
}
