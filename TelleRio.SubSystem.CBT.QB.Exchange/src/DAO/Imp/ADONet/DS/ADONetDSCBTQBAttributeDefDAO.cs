/*
 * DataSet-backed access to the CBT_QB_ATTRIBUTE_DEFS table, with reader import, entity insert, and
 * export or delete by DIV_VAL. Loading definitions for attribute sets goes through the CBT_QB_ASRS
 * table in the same DataSet: the rows there link each set to its definitions. Both tables must
 * therefore be present in the DataSet passed to the constructor.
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
    /// CBT_QB_ATTRIBUTE_DEFS表的内存数据集(DataSet)实现
    /// </summary>
    public class ADONetDSCBTQBAttributeDefDAO : ADONetDSCBTQBDAO, ICBTQBAttributeDefDAO
    {
        private const string TABLE_NAME = "CBT_QB_ATTRIBUTE_DEFS";

        public ADONetDSCBTQBAttributeDefDAO(DataSet dataSet)
            : base(dataSet)
        {
        }

        public int ImportAttributeDefRecords(IDataReader dataReader)
        {
            // The field list from TABLE_CBT_QB_ATTRIBUTE_DEFS decides which reader columns are
            // copied into the table.
            return ImportRecordsForEach(dataReader, TABLE_NAME, TABLE_CBT_QB_ATTRIBUTE_DEFS.GetFields());
        }

        public IDataReader ExportAttributeDefRecordsByDivVal(string divVal)
        {
            // Export and delete both filter rows on DIV_VAL.
            return ExportRecordsByStringField(TABLE_NAME, "DIV_VAL", divVal);
        }

        public int DeleteAttributeDefRecordsByDivVal(string divVal)
        {
            return DeleteRecordsByStringField(TABLE_NAME, "DIV_VAL", divVal);
        }

        /// <summary>
        /// Adds one row per entity to the table; returns the number of rows added.
        /// </summary>
        public int InsertAttributeDefs(IEnumerable<CBT_QB_ATTRIBUTE_DEF> entities)
        {
            return ADONetDSCBTQBRows.Insert(GetDataTableByName(TABLE_NAME), entities);
        }

        public List<CBT_QB_ATTRIBUTE_DEF> LoadAttributeDefsByAttrSetSIDs(IEnumerable<string> attrSetSIDs, string divVal)
        {
            DataTable table = GetDataTableByName(TABLE_NAME);
            // The lookup runs in two steps through CBT_QB_ASRS. First, the ASR rows of this
            // division whose SET_SID is in attrSetSIDs give their DEF_SID values. Second,
            // definition rows whose SID is among those values are read. For sets S1 and S2 with
            // ASR rows pointing at D1 and D2, the result is definitions D1 and D2.
            List<string> defSIDs = ADONetDSCBTQBRows.Values(ADONetDSCBTQBRows.Select(GetDataTableByName("CBT_QB_ASRS"), divVal, "SET_SID", attrSetSIDs), "DEF_SID");
            return ADONetDSCBTQBRows.Read(table, ADONetDSCBTQBRows.Select(table, divVal, "SID", defSIDs), CBT_QB_ATTRIBUTE_DEF.ReadFromDataReader);
        }
    }
}
