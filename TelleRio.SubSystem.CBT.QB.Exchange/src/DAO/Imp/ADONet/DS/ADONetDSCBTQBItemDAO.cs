/*
 * Reads and writes rows of CBT_QB_ITEMS in the shared DataSet. Import, export and delete by
 * DIV_VAL go through the base class. Item-scoped methods match the given SIDs directly against
 * this table's SID column, with no mapping step. Besides loading whole items, it can list the
 * distinct attribute-set SIDs the chosen items refer to.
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
    /// <summary>
    /// CBT_QB_ITEMS表的内存数据集(DataSet)实现
    /// </summary>
    public class ADONetDSCBTQBItemDAO : ADONetDSCBTQBDAO, ICBTQBItemDAO
    {
        private const string TABLE_NAME = "CBT_QB_ITEMS";

        public ADONetDSCBTQBItemDAO(DataSet dataSet)
            : base(dataSet)
        {
        }

        public int ImportItemRecords(IDataReader dataReader)
        {
            return ImportRecordsForEach(dataReader, TABLE_NAME, TABLE_CBT_QB_ITEMS.GetFields());
        }

        public IDataReader ExportItemRecordsByDivVal(string divVal)
        {
            return ExportRecordsByStringField(TABLE_NAME, "DIV_VAL", divVal);
        }

        public IDataReader ExportItemRecordsByItemSIDs(string divVal, IEnumerable<string> itemSIDs)
        {
            DataTable table = GetDataTableByName(TABLE_NAME);
            // Unlike the interaction DAOs, item SIDs are this table's own keys, so they go
            // straight into Select on SID.
            return new DataRowDataReader(table, ADONetDSCBTQBRows.Select(table, divVal, "SID", itemSIDs).ToArray());
        }

        public int DeleteItemRecordsByDivVal(string divVal)
        {
            return DeleteRecordsByStringField(TABLE_NAME, "DIV_VAL", divVal);
        }

        /// <summary>
        /// Adds one row per entity to the table; returns the number of rows added.
        /// </summary>
        public int InsertItems(IEnumerable<CBT_QB_ITEM> entities)
        {
            return ADONetDSCBTQBRows.Insert(GetDataTableByName(TABLE_NAME), entities);
        }

        public List<CBT_QB_ITEM> LoadItemsBySIDs(IEnumerable<string> itemSIDs, string divVal)
        {
            DataTable table = GetDataTableByName(TABLE_NAME);
            // SIDs with no row under divVal are simply absent from the returned list.
            return ADONetDSCBTQBRows.Read(table, ADONetDSCBTQBRows.Select(table, divVal, "SID", itemSIDs), CBT_QB_ITEM.ReadFromDataReader);
        }

        public List<string> LoadAttrSetSIDsWithDistinctByItemSIDs(IEnumerable<string> itemSIDs, string divVal)
        {
            DataTable table = GetDataTableByName(TABLE_NAME);
            // Values takes ATTRIBUTE_SET_SID from each selected row, and Distinct drops repeats.
            // For example, three items sharing one attribute set and one item with another yield
            // two entries.
            return ADONetDSCBTQBRows.Values(ADONetDSCBTQBRows.Select(table, divVal, "SID", itemSIDs), "ATTRIBUTE_SET_SID").Distinct().ToList();
        }
    }
}
