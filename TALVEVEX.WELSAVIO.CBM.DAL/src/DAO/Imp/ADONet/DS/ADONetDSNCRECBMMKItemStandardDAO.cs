/*
 * Gives import, export, delete and count access to the marking item standards table held in a
 * DataSet, passing the table name and its typed column list to the base-class helpers. The
 * paper-scoped variants first take the item SIDs that the inherited paper, unit and item lookup
 * chain yields. They then act only on standards whose MARKING_ITEM column is in that list. Import
 * comes in two forms, row by row and in batch, and both read from a caller-supplied IDataReader.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using TelleRio.SubSystem.CBT.DAL.Util;
using TALVEVEX.WELSAVIO.CBM.DAL.DAO.Inf;
using TALVEVEX.WELSAVIO.CBM.DAL.Entity;
using TALVEVEX.WELSAVIO.CBM.DAL.Struct;

namespace TALVEVEX.WELSAVIO.CBM.DAL.DAO.Imp.ADONet.DS
{
    /// <summary>
    /// Inherits the paper-to-item lookups and implements the item standard DAO interface for the
    /// DataSet store.
    /// </summary>
    public class ADONetDSNCRECBMMKItemStandardDAO : ADONetDSNCRECBMMKDAO, INCRECBMMKItemStandardDAO
    {
        /// <summary>
        /// One table name shared by every operation in this class, so all of them act on the same
        /// DataTable.
        /// </summary>
        private const string TABLE_NAME_MARKING_ITEM_STANDARDS = "WELSAVIO_CBM_MARKING_ITEM_STANDARDS";

        public ADONetDSNCRECBMMKItemStandardDAO(DataSet dataSet)
            : base(dataSet)
        {
        }

        #region MarkingItemStandard

        public int ImportMKItemStandardRecords(IDataReader dataReader)
        {
            // The column list from the table struct gives the helper each column's name and type.
            // ImportMKItemStandardRecordsForBatch below differs only in the base helper it calls.
            return ImportRecordsForEach(dataReader,
                TABLE_NAME_MARKING_ITEM_STANDARDS,
                TABLE_WELSAVIO_CBM_MK_ITEM_STANDARDS.GetFields()
                );
        }

        public int ImportMKItemStandardRecordsForBatch(IDataReader dataReader)
        {
            return ImportRecordsForBatch(dataReader,
                TABLE_NAME_MARKING_ITEM_STANDARDS,
                TABLE_WELSAVIO_CBM_MK_ITEM_STANDARDS.GetFields()
                );
        }

        public IDataReader ExportMKItemStandardRecords()
        {
            // Exports every row of the table with no filter.
            return ExportRecordsByAll(TABLE_NAME_MARKING_ITEM_STANDARDS);
        }

        public IDataReader ExportMKItemStandardRecordsByTRPaperSID(string trTestingSID, string trPaperSID)
        {
            // The item list may be empty here, for example for an unknown paper, and it is passed
            // on to the export filter unchanged.
            var itemSIDs = FindMKItemSIDsByTRPaperSID(trTestingSID, trPaperSID);

            return ExportRecordsByStringFields(TABLE_NAME_MARKING_ITEM_STANDARDS, new DataFieldValue<String>[] {
                new DataFieldValue<String>(TABLE_WELSAVIO_CBM_MK_ITEM_STANDARDS.FIELD_NAME_MARKING_ITEM, itemSIDs)
            });
        }

        public int DeleteMKItemStandardRecords()
        {
            return DeleteRecordsByAll(TABLE_NAME_MARKING_ITEM_STANDARDS);
        }

        public int DeleteMKItemStandardRecordsByTRPaperSID(string trTestingSID, string trPaperSID)
        {
            var itemSIDs = FindMKItemSIDsByTRPaperSID(trTestingSID, trPaperSID);
            // When the paper has no items, this returns 0 without touching the standards table.
            // For example, an unknown paper id gives a null marking paper, then an empty unit
            // list, then an empty item list, and so 0.
            if (itemSIDs.Count() == 0) { return 0; }

            return DeleteRecordsByStringFields(TABLE_NAME_MARKING_ITEM_STANDARDS, new DataFieldValue<String>[] {
                new DataFieldValue<String>(TABLE_WELSAVIO_CBM_MK_ITEM_STANDARDS.FIELD_NAME_MARKING_ITEM, itemSIDs)
            });
        }

        public int LoadMKItemStandardRecordCountByTRPaperSID(string trTestingSID, string trPaperSID)
        {
            var itemSIDs = FindMKItemSIDsByTRPaperSID(trTestingSID, trPaperSID);
            // Same early zero as the delete above, so a paper with no items is counted as having
            // no standards.
            if (itemSIDs.Count() == 0) { return 0; }

            return LoadRecordCountByStringFields(
                TABLE_NAME_MARKING_ITEM_STANDARDS, new DataFieldValue<String>[] {
                new DataFieldValue<String>(TABLE_WELSAVIO_CBM_MK_ITEM_STANDARDS.FIELD_NAME_MARKING_ITEM, itemSIDs)
            });
        }
        #endregion MarkingItemStandard

        public int InsertMarkingItemStandard(WELSAVIO_CBM_MARKING_ITEM_STANDARD entity)
        {
            throw new NotImplementedException();
        }

        public int DeleteMarkingItemStandardsByTRPaperSID(string trTestingSID, string trPaperSID)
        {
            throw new NotImplementedException();
        }

        public int DeleteMarkingItemStandardsByMKPaperSID(string mkPaperSID)
        {
            throw new NotImplementedException();
        }

        public List<WELSAVIO_CBM_MARKING_ITEM_STANDARD> LoadMarkingItemStandardsByMKPaperSID(string mkPaperSID)
        {
            throw new NotImplementedException();
        }

        public Dictionary<string, Dictionary<string, List<WELSAVIO_CBM_MARKING_ITEM_STANDARD>>> LoadMarkingItemStandardsByUnits(IEnumerable<string> units)
        {
            throw new NotImplementedException();
        }
    }
}
