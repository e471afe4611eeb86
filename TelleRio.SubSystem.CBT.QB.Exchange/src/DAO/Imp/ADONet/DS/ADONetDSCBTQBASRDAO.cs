/*
 * DataSet-backed access to the CBT_QB_ASRS table. Rows enter through a reader import or through
 * entity inserts. They leave through an export or delete filtered by DIV_VAL, or through a load
 * that groups entities by SET_SID. Base-class helpers do the table lookup and row handling, so
 * this class supplies only the table name, field list and column names.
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
    /// CBT_QB_ASRS表的内存数据集(DataSet)实现
    /// </summary>
    public class ADONetDSCBTQBASRDAO : ADONetDSCBTQBDAO, ICBTQBASRDAO
    {
        private const string TABLE_NAME = "CBT_QB_ASRS";

        public ADONetDSCBTQBASRDAO(DataSet dataSet)
            : base(dataSet)
        {
        }

        public int ImportASRRecords(IDataReader dataReader)
        {
            // The field list from TABLE_CBT_QB_ASRS decides which reader columns are copied into
            // the table.
            return ImportRecordsForEach(dataReader, TABLE_NAME, TABLE_CBT_QB_ASRS.GetFields());
        }

        public IDataReader ExportASRRecordsByDivVal(string divVal)
        {
            // Rows are matched on the DIV_VAL column, and the same filter drives the delete below.
            return ExportRecordsByStringField(TABLE_NAME, "DIV_VAL", divVal);
        }

        public int DeleteASRRecordsByDivVal(string divVal)
        {
            return DeleteRecordsByStringField(TABLE_NAME, "DIV_VAL", divVal);
        }

        /// <summary>
        /// Adds one row per entity to the table; returns the number of rows added.
        /// </summary>
        public int InsertASRs(IEnumerable<CBT_QB_ASR> entities)
        {
            return ADONetDSCBTQBRows.Insert(GetDataTableByName(TABLE_NAME), entities);
        }

        public Dictionary<string, List<CBT_QB_ASR>> LoadASRsByAttrSetSIDs(IEnumerable<string> attrSetSIDs, string divVal)
        {
            DataTable table = GetDataTableByName(TABLE_NAME);
            // Rows of this division whose SET_SID is in attrSetSIDs are read into entities. The
            // entities are sorted by SEQ and then passed to Group keyed on SET_SID, so the sort
            // happens before the grouping.
            return ADONetDSCBTQBRows.Group(ADONetDSCBTQBRows.Read(table, ADONetDSCBTQBRows.Select(table, divVal, "SET_SID", attrSetSIDs), CBT_QB_ASR.ReadFromDataReader).OrderBy(e => e.SEQ), e => e.SET_SID);
        }
    }
}
