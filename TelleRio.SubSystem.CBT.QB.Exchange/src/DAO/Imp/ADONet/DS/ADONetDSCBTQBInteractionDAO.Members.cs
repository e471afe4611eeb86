/*
 * Inserts generic interaction rows into CBT_QB_INTERACTIONS and loads them grouped first by item
 * SID, then by sub-item SID. Loading walks CBT_QB_SUBITEMS of the same DataSet to find each item's
 * sub-items. For each sub-item it reads the interactions whose SUBITEM_SID matches and sorts them
 * by SEQ.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;

using TelleRio.SubSystem.CBT.DAL.DAO.Common.ADONetDS;
using TelleRio.SubSystem.CBT.DAL.Reader;
using TelleRio.SubSystem.CBT.QB.Exchange.DAL.DAO.Inf;
using TelleRio.SubSystem.CBT.QB.Exchange.DAL.Entity;
using TelleRio.SubSystem.CBT.QB.Exchange.DAL.Struct;

namespace TelleRio.SubSystem.CBT.QB.Exchange.DAL.DAO.Imp.ADONet.DS
{
    public partial class ADONetDSCBTQBInteractionDAO
    {
        private const string TABLE_NAME = "CBT_QB_INTERACTIONS";

        /// <summary>
        /// Adds one row per entity to the table; returns the number of rows added.
        /// </summary>
        public int InsertInteractions(IEnumerable<CBT_QB_INTERACTION> entities)
        {
            return ADONetDSCBTQBRows.Insert(GetDataTableByName(TABLE_NAME), entities);
        }

        public Dictionary<string, Dictionary<string, List<CBT_QB_INTERACTION>>> LoadInteractionsByItemSIDs(IEnumerable<string> itemSIDs, string divVal)
        {
            DataTable table = GetDataTableByName(TABLE_NAME);
            var result = new Dictionary<string, Dictionary<string, List<CBT_QB_INTERACTION>>>();
            // Sub-items are chosen by ITEM_SID and divVal; each sub-item's SID is what links it to
            // SUBITEM_SID in the interaction table.
            foreach (DataRow subItem in ADONetDSCBTQBRows.Select(GetDataTableByName("CBT_QB_SUBITEMS"), divVal, "ITEM_SID", itemSIDs))
            {
                string itemSID = subItem["ITEM_SID"] as string, subItemSID = subItem["SID"] as string;
                // One Select and Read per sub-item. OrderBy on SEQ fixes the list order whatever
                // the row order in the table is.
                List<CBT_QB_INTERACTION> list = ADONetDSCBTQBRows.Read(table, ADONetDSCBTQBRows.Select(table, divVal, "SUBITEM_SID", new[] { subItemSID }), CBT_QB_INTERACTION.ReadFromDataReader).OrderBy(e => e.SEQ).ToList();
                // Sub-items without interactions add nothing, so an item whose sub-items all have
                // none gets no key at all.
                if (list.Count == 0)
                {
                    continue;
                }
                if (!result.ContainsKey(itemSID))
                {
                    result.Add(itemSID, new Dictionary<string, List<CBT_QB_INTERACTION>>());
                }
                // Example: item I1 has sub-items S1, with interactions at SEQ 2 and SEQ 1, and S2,
                // with none. The result is {I1: {S1: [SEQ 1, SEQ 2]}}. The indexer means a
                // repeated sub-item SID replaces the earlier list instead of throwing.
                result[itemSID][subItemSID] = list;
            }
            return result;
        }

        private List<string> GetInteractionSIDsByItemSIDs(string divVal, IEnumerable<string> itemSIDs)
        {
            return ADONetDSCBTQBRows.InteractionSIDsByItemSIDs(dataSet, divVal, itemSIDs);
        }
    }
}
