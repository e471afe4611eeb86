/*
 * Holds a paper's marking settings as a list of per-item marks and finds the mark for an item by
 * its SID.
 */
using System.Collections.Generic;
using TelleRio.Biz.Model.Mark;
using TelleRio.Infrastructure.DataType;

namespace TelleRio.Biz.Model.Paper.Mark
{
    /// <summary>
    /// 试卷评分：各题的评分设置。
    /// </summary>
    public class PaperMark
    {
        public PaperMark()
        {
            // Starts empty, so lookups made before any item mark is added return null.
            this.ItemMarks = new List<ItemMark>();
        }

        public List<ItemMark> ItemMarks { get; protected set; }

        /// <summary>
        /// 题目的评分设置；没有时返回 null。
        /// </summary>
        public ItemMark GetItemMarkByItemSID(string itemSID)
        {
            // Items are matched with Identifier.EqualSID, and the first hit in list order is
            // returned.
            return this.ItemMarks.Find(itemMark => Identifier.EqualSID(itemMark.ItemSID, itemSID));
        }
    }
}
