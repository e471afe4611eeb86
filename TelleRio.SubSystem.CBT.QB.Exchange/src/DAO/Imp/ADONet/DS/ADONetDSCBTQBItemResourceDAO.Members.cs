/*
 * Inserts item resources into CBT_QB_ITEM_RESOURCES of the shared DataSet and loads them for a set
 * of items, matching each row's ITEM_SID.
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
    public partial class ADONetDSCBTQBItemResourceDAO
    {
        private const string TABLE_NAME = "CBT_QB_ITEM_RESOURCES";

        /// <summary>
        /// Adds one row per entity to the table; returns the number of rows added.
        /// </summary>
        public int InsertItemResources(IEnumerable<CBT_QB_ITEM_RESOURCE> entities)
        {
            return ADONetDSCBTQBRows.Insert(GetDataTableByName(TABLE_NAME), entities);
        }

        public List<CBT_QB_ITEM_RESOURCE> LoadItemResourcesByItemSIDs(IEnumerable<string> itemSIDs, string divVal)
        {
            DataTable table = GetDataTableByName(TABLE_NAME);
            // The filter is on ITEM_SID, so the list holds every resource of each given item under
            // divVal, not one row per SID.
            return ADONetDSCBTQBRows.Read(table, ADONetDSCBTQBRows.Select(table, divVal, "ITEM_SID", itemSIDs), CBT_QB_ITEM_RESOURCE.ReadFromDataReader);
        }
    }
}
