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
    public partial class ADONetDSCBTQBAttributeValDAO
    {
        private const string TABLE_NAME = "CBT_QB_ATTRIBUTE_VALS";

        /// <summary>
        /// Adds one row per entity to the table; returns the number of rows added.
        /// </summary>
        public int InsertAttributeVals(IEnumerable<CBT_QB_ATTRIBUTE_VAL> entities)
        {
            return ADONetDSCBTQBRows.Insert(GetDataTableByName(TABLE_NAME), entities);
        }

        /// <summary>
        /// Values keyed by RELATE_SID, the SID of the item they belong to.
        /// </summary>
        public Dictionary<string, List<CBT_QB_ATTRIBUTE_VAL>> LoadAttributeValsWithItemByItemSIDs(IEnumerable<string> itemSIDs, string divVal)
        {
            DataTable table = GetDataTableByName(TABLE_NAME);
            return ADONetDSCBTQBRows.Group(ADONetDSCBTQBRows.Read(table, ADONetDSCBTQBRows.Select(table, divVal, "RELATE_SID", itemSIDs), CBT_QB_ATTRIBUTE_VAL.ReadFromDataReader), e => e.RELATE_SID);
        }

        /// <summary>
        /// Values keyed by RELATE_SID, the SID of the subitem they belong to.
        /// </summary>
        public Dictionary<string, List<CBT_QB_ATTRIBUTE_VAL>> LoadAttributeValsWithSubItemByItemSIDs(IEnumerable<string> itemSIDs, string divVal)
        {
            DataTable table = GetDataTableByName(TABLE_NAME);
            return ADONetDSCBTQBRows.Group(ADONetDSCBTQBRows.Read(table, ADONetDSCBTQBRows.Select(table, divVal, "RELATE_SID", ADONetDSCBTQBRows.SubItemSIDsByItemSIDs(dataSet, divVal, itemSIDs)), CBT_QB_ATTRIBUTE_VAL.ReadFromDataReader), e => e.RELATE_SID);
        }

        /// <summary>
        /// Values keyed by RELATE_SID, the SID of the interaction they belong to.
        /// </summary>
        public Dictionary<string, List<CBT_QB_ATTRIBUTE_VAL>> LoadAttributeValsWithInteractionByItemSIDs(IEnumerable<string> itemSIDs, string divVal)
        {
            DataTable table = GetDataTableByName(TABLE_NAME);
            return ADONetDSCBTQBRows.Group(ADONetDSCBTQBRows.Read(table, ADONetDSCBTQBRows.Select(table, divVal, "RELATE_SID", ADONetDSCBTQBRows.InteractionSIDsByItemSIDs(dataSet, divVal, itemSIDs)), CBT_QB_ATTRIBUTE_VAL.ReadFromDataReader), e => e.RELATE_SID);
        }
    }
}
