/*
 * Inserts into and loads from CBT_QB_GAPMATCH_INTERACTIONS in the shared DataSet. Loading is
 * handed to ADONetDSCBTQBRows.LoadInteractions together with the entity's row reader. The private
 * helper wraps the item-to-interaction SID mapping that the choice and doc-edit DAOs call inline.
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
    public partial class ADONetDSCBTQBGapMatchInteractionDAO
    {
        /// <summary>
        /// Every member here finds the table through this name.
        /// </summary>
        private const string TABLE_NAME = "CBT_QB_GAPMATCH_INTERACTIONS";

        /// <summary>
        /// Adds one row per entity to the table; returns the number of rows added.
        /// </summary>
        public int InsertGapMatchInteractions(IEnumerable<CBT_QB_GAPMATCH_INTERACTION> entities)
        {
            return ADONetDSCBTQBRows.Insert(GetDataTableByName(TABLE_NAME), entities);
        }

        public Dictionary<string, Dictionary<string, Dictionary<string, CBT_QB_GAPMATCH_INTERACTION>>> LoadGapMatchInteractionsByItemSIDs(IEnumerable<string> itemSIDs, string divVal)
        {
            // The result's three-level nesting is produced by LoadInteractions; this method only
            // supplies the table and the reader.
            return ADONetDSCBTQBRows.LoadInteractions(dataSet, TABLE_NAME, itemSIDs, divVal, CBT_QB_GAPMATCH_INTERACTION.ReadFromDataReader);
        }

        /// <summary>
        /// Forwards to InteractionSIDsByItemSIDs with this DAO's DataSet; note the parameter order,
        /// divVal first and item SIDs second.
        /// </summary>
        private List<string> GetInteractionSIDsByItemSIDs(string divVal, IEnumerable<string> itemSIDs)
        {
            return ADONetDSCBTQBRows.InteractionSIDsByItemSIDs(dataSet, divVal, itemSIDs);
        }
    }
}
