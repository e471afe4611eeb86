/*
 * Holds the CBT_QB_PAPER_RESOURCES table in an in-memory DataSet, with the same division-based
 * import, export and delete through the ADONetDSCBTQBDAO base. Inserts copy entity properties into
 * columns by name, and loads filter rows by division and paper before reading them back into
 * entities, both through ADONetDSCBTQBRows.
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
    /// CBT_QB_PAPER_RESOURCES表的内存数据集(DataSet)实现
    /// </summary>
    public class ADONetDSCBTQBPaperResourceDAO : ADONetDSCBTQBDAO, ICBTQBPaperResourceDAO
    {
        private const string TABLE_NAME = "CBT_QB_PAPER_RESOURCES";

        public ADONetDSCBTQBPaperResourceDAO(DataSet dataSet)
            : base(dataSet)
        {
        }

        public int ImportPaperResourceRecords(IDataReader dataReader)
        {
            return ImportRecordsForEach(dataReader, TABLE_NAME, TABLE_CBT_QB_PAPER_RESOURCES.GetFields());
        }

        public IDataReader ExportPaperResourceRecordsByDivVal(string divVal)
        {
            return ExportRecordsByStringField(TABLE_NAME, "DIV_VAL", divVal);
        }

        public int DeletePaperResourceRecordsByDivVal(string divVal)
        {
            return DeleteRecordsByStringField(TABLE_NAME, "DIV_VAL", divVal);
        }

        /// <summary>
        /// Adds one row per entity to the table; returns the number of rows added.
        /// </summary>
        public int InsertPaperResources(IEnumerable<CBT_QB_PAPER_RESOURCE> entities)
        {
            // Each property is converted to its column's DataType, so a value that
            // Convert.ChangeType cannot convert throws. Rows already added by then stay in the
            // table.
            return ADONetDSCBTQBRows.Insert(GetDataTableByName(TABLE_NAME), entities);
        }

        public List<CBT_QB_PAPER_RESOURCE> LoadPaperResourcesByPaperSID(string paperSID, string divVal)
        {
            DataTable table = GetDataTableByName(TABLE_NAME);
            // A paper with no resource rows in the division gives an empty list. Rows come back in
            // table order, because Select neither sorts nor removes duplicates.
            return ADONetDSCBTQBRows.Read(table, ADONetDSCBTQBRows.Select(table, divVal, "PAPER_SID", new[] { paperSID }), CBT_QB_PAPER_RESOURCE.ReadFromDataReader);
        }
    }
}
