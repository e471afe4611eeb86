/*
 * Resolves pool-item references by paper through two tables of the same DataSet. It first takes
 * the SIDs of the paper's pools from CBT_QB_PAPER_ITEM_POOLS, then picks the
 * CBT_QB_POOL_ITEM_REFERS rows whose POOL_SID is one of them, both within one division.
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
    public partial class ADONetDSCBTQBPoolItemReferDAO
    {
        private const string TABLE_NAME = "CBT_QB_POOL_ITEM_REFERS";

        /// <summary>
        /// Adds one row per entity to the table; returns the number of rows added.
        /// </summary>
        public int InsertPoolItemRefers(IEnumerable<CBT_QB_POOL_ITEM_REFER> entities)
        {
            return ADONetDSCBTQBRows.Insert(GetDataTableByName(TABLE_NAME), entities);
        }

        public Dictionary<string, List<CBT_QB_POOL_ITEM_REFER>> LoadPoolItemRefersByPaperSID(string paperSID, string divVal)
        {
            DataTable table = GetDataTableByName(TABLE_NAME);
            // The pool rows are matched on the same divVal, so a paper's pools in another division
            // are not followed.
            List<string> poolSIDs = ADONetDSCBTQBRows.Values(ADONetDSCBTQBRows.Select(GetDataTableByName("CBT_QB_PAPER_ITEM_POOLS"), divVal, "PAPER_SID", new[] { paperSID }), "SID");
            // Grouped by POOL_SID in row order. A pool with no reference rows gets no key, and a
            // paper with no pools gives an empty dictionary.
            return ADONetDSCBTQBRows.Group(ADONetDSCBTQBRows.Read(table, ADONetDSCBTQBRows.Select(table, divVal, "POOL_SID", poolSIDs), CBT_QB_POOL_ITEM_REFER.ReadFromDataReader), e => e.POOL_SID);
        }

        public List<string> LoadItemSIDsByPaperSID(string paperSID, string divVal)
        {
            DataTable table = GetDataTableByName(TABLE_NAME);
            List<string> poolSIDs = ADONetDSCBTQBRows.Values(ADONetDSCBTQBRows.Select(GetDataTableByName("CBT_QB_PAPER_ITEM_POOLS"), divVal, "PAPER_SID", new[] { paperSID }), "SID");
            // Values does not remove duplicates, so an item referred to by two pools of the paper
            // appears twice, and a DBNull ITEM_SID comes back as null.
            return ADONetDSCBTQBRows.Values(ADONetDSCBTQBRows.Select(table, divVal, "POOL_SID", poolSIDs), "ITEM_SID");
        }
    }
}
