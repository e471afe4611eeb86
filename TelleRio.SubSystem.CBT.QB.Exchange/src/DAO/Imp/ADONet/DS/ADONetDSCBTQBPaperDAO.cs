/*
 * Reads and writes rows of CBT_QB_PAPERS in the shared DataSet. Import, export and delete by
 * DIV_VAL go through base-class helpers. Single-paper export, delete and load select by SID and
 * divVal through ADONetDSCBTQBRows. Delete by SID removes the matching rows from the table at once
 * and returns how many were removed.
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
    /// CBT_QB_PAPERS表的内存数据集(DataSet)实现
    /// </summary>
    public class ADONetDSCBTQBPaperDAO : ADONetDSCBTQBDAO, ICBTQBPaperDAO
    {
        private const string TABLE_NAME = "CBT_QB_PAPERS";

        public ADONetDSCBTQBPaperDAO(DataSet dataSet)
            : base(dataSet)
        {
        }

        public int ImportPaperRecords(IDataReader dataReader)
        {
            return ImportRecordsForEach(dataReader, TABLE_NAME, TABLE_CBT_QB_PAPERS.GetFields());
        }

        public IDataReader ExportPaperRecordsByDivVal(string divVal)
        {
            return ExportRecordsByStringField(TABLE_NAME, "DIV_VAL", divVal);
        }

        public int DeletePaperRecordsByDivVal(string divVal)
        {
            return DeleteRecordsByStringField(TABLE_NAME, "DIV_VAL", divVal);
        }

        /// <summary>
        /// Adds one row per entity to the table; returns the number of rows added.
        /// </summary>
        public int InsertPapers(IEnumerable<CBT_QB_PAPER> entities)
        {
            return ADONetDSCBTQBRows.Insert(GetDataTableByName(TABLE_NAME), entities);
        }

        public IDataReader ExportPaperRecordsBySID(string paperSID, string divVal)
        {
            DataTable table = GetDataTableByName(TABLE_NAME);
            // The SID is wrapped in an array for Select, so the reader yields every row matching
            // that SID and divVal, zero if none.
            return new DataRowDataReader(table, ADONetDSCBTQBRows.Select(table, divVal, "SID", new[] { paperSID }).ToArray());
        }

        public int DeletePaperBySID(string paperSID, string divVal)
        {
            DataTable table = GetDataTableByName(TABLE_NAME);
            // Select returns a List, so the matching rows are gathered before any is removed.
            List<DataRow> rows = ADONetDSCBTQBRows.Select(table, divVal, "SID", new[] { paperSID });
            // DataRowCollection.Remove takes the row out of the table at once, rather than leaving
            // it with RowState Deleted.
            rows.ForEach(r => table.Rows.Remove(r));
            // The count is of rows matched and removed; 0 means no paper had this SID under
            // divVal.
            return rows.Count;
        }

        public CBT_QB_PAPER LoadPaperBySID(string paperSID, string divVal)
        {
            DataTable table = GetDataTableByName(TABLE_NAME);
            // FirstOrDefault gives null when nothing matches; if several rows match, only the
            // first one read is returned.
            return ADONetDSCBTQBRows.Read(table, ADONetDSCBTQBRows.Select(table, divVal, "SID", new[] { paperSID }), CBT_QB_PAPER.ReadFromDataReader).FirstOrDefault();
        }
    }
}
