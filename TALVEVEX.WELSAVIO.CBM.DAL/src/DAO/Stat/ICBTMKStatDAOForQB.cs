/*
 * Declares building statistics items from QB, starting from item entities, from a list of item
 * SIDs, or from a SQL string.
 */
using System.Collections.Generic;

using TALVEVEX.WELSAVIO.CBM.DAL.Entity.Stat;

namespace TALVEVEX.WELSAVIO.CBM.DAL.DAO.Stat
{
    public interface ICBTMKStatDAOForQB
    {
        List<CBT_MK_STAT_ITEM> BuildingMKStatItemsFromQB(
            List<CBT_MK_STAT_ITEM> items);

        List<CBT_MK_STAT_ITEM> BuildingMKStatItemsFromQB_NoPaperInfo(
            List<string> itemSidList);

        /// <summary>
        /// Takes a SQL string named sql_getItemSid instead of a ready list of SIDs.
        /// </summary>
        List<CBT_MK_STAT_ITEM> BuildingMKStatItemsFromQB_NoPaperInfo(
            string sql_getItemSid);
    }
}
