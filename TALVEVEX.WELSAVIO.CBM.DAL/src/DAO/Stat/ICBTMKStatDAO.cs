/*
 * Declares statistics loading for items. It loads item SIDs or item entities by paper and testing
 * SID, then passes a list of items to one of two building methods that return a list of the same
 * entity type. The _NoPaperInfo variant has the same signature as the full one.
 */
using System.Collections.Generic;

using TALVEVEX.WELSAVIO.CBM.DAL.Entity.Stat;

namespace TALVEVEX.WELSAVIO.CBM.DAL.DAO.Stat
{
    public interface ICBTMKStatDAO
    {
        /// <summary>
        /// 根据卷SID统计小题SID列表
        /// </summary>
        /// <param name="trPaperSid"></param>
        /// <param name="trTestingSid"></param>
        /// <returns></returns>
        List<string> LoadMKStatItemSidList(
            string trPaperSid, string trTestingSid);

        /// <summary>
        /// 根据卷SID统计小题
        /// </summary>
        /// <param name="trPaperSid"></param>
        /// <param name="trTestingSid"></param>
        /// <returns></returns>
        List<CBT_MK_STAT_ITEM> LoadMKStatItems(
            string trPaperSid, string trTestingSid);

        /// <summary>
        /// Takes and returns List&lt;CBT_MK_STAT_ITEM&gt;, so it can be chained after
        /// LoadMKStatItems.
        /// </summary>
        List<CBT_MK_STAT_ITEM> BuildingMKStatItemsComplete(
            List<CBT_MK_STAT_ITEM> items);

        List<CBT_MK_STAT_ITEM> BuildingMKStatItemsComplete_NoPaperInfo(
            List<CBT_MK_STAT_ITEM> items);
    }
}
