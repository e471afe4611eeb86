/*
 * Loads the sub-item families of a division from the CBT_QB_SUBITEM_FAMILYS table of the DataSet,
 * keyed by their CODE. It also inserts entities as rows through the shared ADONetDSCBTQBRows
 * helpers.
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
    public partial class ADONetDSCBTQBSubItemFamilyDAO
    {
        private const string TABLE_NAME = "CBT_QB_SUBITEM_FAMILYS";

        /// <summary>
        /// Adds one row per entity to the table; returns the number of rows added.
        /// </summary>
        public int InsertSubItemFamilys(IEnumerable<CBT_QB_SUBITEM_FAMILY> entities)
        {
            return ADONetDSCBTQBRows.Insert(GetDataTableByName(TABLE_NAME), entities);
        }

        public Dictionary<string, CBT_QB_SUBITEM_FAMILY> LoadSubItemFamilys(string divVal)
        {
            DataTable table = GetDataTableByName(TABLE_NAME);
            Dictionary<string, CBT_QB_SUBITEM_FAMILY> result = new Dictionary<string, CBT_QB_SUBITEM_FAMILY>();
            // Select without a field keeps every row of the division, whatever its other columns
            // hold.
            foreach (CBT_QB_SUBITEM_FAMILY entity in ADONetDSCBTQBRows.Read(table, ADONetDSCBTQBRows.Select(table, divVal), CBT_QB_SUBITEM_FAMILY.ReadFromDataReader))
            {
                // The indexer overwrites, so when two rows share a CODE the one later in table
                // order is kept. For example, rows with CODE "A" then "A" leave the second.
                result[entity.CODE] = entity;
            }
            return result;
        }
    }
}
