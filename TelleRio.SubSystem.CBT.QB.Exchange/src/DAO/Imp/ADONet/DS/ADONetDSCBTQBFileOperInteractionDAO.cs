/*
 * Reads and writes rows of CBT_QB_FILEOPER_INTERACTIONS in the shared DataSet. Every method finds
 * the table through GetDataTableByName(TABLE_NAME). Work by DIV_VAL is handed to the base class.
 * Item-scoped work maps item SIDs to interaction SIDs first, and only then selects rows of this
 * table by SID, so it depends on what the rest of the DataSet holds when it is called.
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
    /// CBT_QB_FILEOPER_INTERACTIONS表的内存数据集(DataSet)实现
    /// </summary>
    public class ADONetDSCBTQBFileOperInteractionDAO : ADONetDSCBTQBDAO, ICBTQBFileOperInteractionDAO
    {
        /// <summary>
        /// Every method here resolves the table through this name.
        /// </summary>
        private const string TABLE_NAME = "CBT_QB_FILEOPER_INTERACTIONS";

        public ADONetDSCBTQBFileOperInteractionDAO(DataSet dataSet)
            : base(dataSet)
        {
        }

        public int ImportFileOperInteractionRecords(IDataReader dataReader)
        {
            // TABLE_CBT_QB_FILEOPER_INTERACTIONS.GetFields() tells the import helper which fields
            // to take from the reader.
            return ImportRecordsForEach(dataReader, TABLE_NAME, TABLE_CBT_QB_FILEOPER_INTERACTIONS.GetFields());
        }

        public IDataReader ExportFileOperInteractionRecordsByDivVal(string divVal)
        {
            return ExportRecordsByStringField(TABLE_NAME, "DIV_VAL", divVal);
        }

        public IDataReader ExportFileOperInteractionRecordsByItemSIDs(string divVal, IEnumerable<string> itemSIDs)
        {
            DataTable table = GetDataTableByName(TABLE_NAME);
            // Matching is on this table's SID column against the interaction SIDs found for the
            // items, never on an item SID directly. An item with no mapped interactions
            // contributes no rows.
            return new DataRowDataReader(table, ADONetDSCBTQBRows.Select(table, divVal, "SID", ADONetDSCBTQBRows.InteractionSIDsByItemSIDs(dataSet, divVal, itemSIDs)).ToArray());
        }

        public int DeleteFileOperInteractionRecordsByDivVal(string divVal)
        {
            return DeleteRecordsByStringField(TABLE_NAME, "DIV_VAL", divVal);
        }

        /// <summary>
        /// Adds one row per entity to the table; returns the number of rows added.
        /// </summary>
        public int InsertFileOperInteractions(IEnumerable<CBT_QB_FILEOPER_INTERACTION> entities)
        {
            return ADONetDSCBTQBRows.Insert(GetDataTableByName(TABLE_NAME), entities);
        }

        public Dictionary<string, Dictionary<string, Dictionary<string, CBT_QB_FILEOPER_INTERACTION>>> LoadFileOperInteractionsByItemSIDs(IEnumerable<string> itemSIDs, string divVal)
        {
            // Same call shape as the other typed interaction DAOs; only the table name and the
            // entity reader differ.
            return ADONetDSCBTQBRows.LoadInteractions(dataSet, TABLE_NAME, itemSIDs, divVal, CBT_QB_FILEOPER_INTERACTION.ReadFromDataReader);
        }
    }
}
