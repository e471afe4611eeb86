/*
 * A DataSet-backed DAO for the marking testings table. Its bulk import, export, delete and count
 * methods pass the table name and field list from TABLE_WELSAVIO_CBM_MK_TESTINGS to helpers
 * inherited from ADONetDSNCRECBMMKDAO. Those helpers act on the DataSet given to the constructor.
 * Every marking-testing entity operation throws NotSupportedException, so callers of this class
 * can use only the bulk record methods.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data;

using TelleRio.SubSystem.CBT.DAL.DAO.Inf;
using TelleRio.SubSystem.CBT.DAL.Util;
using TelleRio.Biz.Model.Status;

using TALVEVEX.WELSAVIO.CBM.DAL.Struct;
using TALVEVEX.WELSAVIO.CBM.DAL.DAO.Inf;
using TALVEVEX.WELSAVIO.CBM.DAL.Entity;

namespace TALVEVEX.WELSAVIO.CBM.DAL.DAO.Imp.ADONet.DS
{
    public class ADONetDSNCRECBMMKTestingDAO : ADONetDSNCRECBMMKDAO, INCRECBMMKTestingDAO
    {
        #region INCRECBMMKTestingDAO Members

        /// <summary>
        /// The DataSet goes straight to the base class, and every record method reads or changes it
        /// through base helpers.
        /// </summary>
        public ADONetDSNCRECBMMKTestingDAO(DataSet dataSet)
            : base(dataSet)
        {
        }

        public int ImportMKTestingRecords(IDataReader dataReader)
        {
            // This imports row by row through ImportRecordsForEach. The batch variant below passes
            // the same table name and field list, so either path fills the same columns.
            return base.ImportRecordsForEach(dataReader, TABLE_WELSAVIO_CBM_MK_TESTINGS.TABLE_NAME, TABLE_WELSAVIO_CBM_MK_TESTINGS.GetFields());
        }

        public int ImportMKTestingRecordsForBatch(IDataReader dataReader)
        {
            return base.ImportRecordsForBatch(dataReader, TABLE_WELSAVIO_CBM_MK_TESTINGS.TABLE_NAME,
                TABLE_WELSAVIO_CBM_MK_TESTINGS.GetFields());
        }

        public IDataReader ExportMKTestingRecords()
        {
            return base.ExportRecordsByAll(TABLE_WELSAVIO_CBM_MK_TESTINGS.TABLE_NAME);
        }

        public IDataReader ExportMKTestingRecordsByTRTestingSID(string trTestingSID)
        {
            // The single SID is wrapped in a one-element value array inside a DataFieldValue, so
            // only rows whose TR_TESTING_SID equals it are exported.
            return base.ExportRecordsByStringFields(TABLE_WELSAVIO_CBM_MK_TESTINGS.TABLE_NAME,
                new DataFieldValue<string>[] { new DataFieldValue<string>(TABLE_FIELD_WELSAVIO_CBM_MK_TESTINGS.TR_TESTING_SID, new string[] { trTestingSID }) });
        }

        public int DeleteMKTestingRecords()
        {
            return base.DeleteRecordsByAll(TABLE_WELSAVIO_CBM_MK_TESTINGS.TABLE_NAME);
        }

        public int DeleteMKTestingRecordsByTRTestingSID(string trTestingSID)
        {
            // Unlike the export above, the single-field delete helper takes the value directly
            // rather than a DataFieldValue array.
            return base.DeleteRecordsByStringField(TABLE_WELSAVIO_CBM_MK_TESTINGS.TABLE_NAME, TABLE_FIELD_WELSAVIO_CBM_MK_TESTINGS.TR_TESTING_SID, trTestingSID);
        }

        public int LoadMKTestingRecordCountByAll()
        {
            return base.LoadRecordCountByAll(TABLE_WELSAVIO_CBM_MK_TESTINGS.TABLE_NAME);
        }

        #endregion

        #region INCRECBMMarkingTestingDAO Members


        public int InsertMarkingTesting(WELSAVIO_CBM_MARKING_TESTING entity)
        {
            // The entity methods have no DataSet implementation, so any call ends in
            // NotSupportedException.
            throw new NotSupportedException();
        }

        public int DeleteMarkingTestingBySID(string markingTestingSID)
        {
            throw new NotSupportedException();
        }

        public WELSAVIO_CBM_MARKING_TESTING LoadMarkingTestingBySID(string markingTestingSID)
        {
            throw new NotSupportedException();
        }

        public List<WELSAVIO_CBM_MARKING_TESTING> LoadMarkingTestingsByExam(string exam)
        {
            throw new NotSupportedException();
        }

        public int LoadMarkingTestingCountBySID(string markingTestingSID)
        {
            throw new NotSupportedException();
        }

        public int LoadMarkingTestingCountByCode(string exam, string code)
        {
            throw new NotSupportedException();
        }


        public string LoadTRTestingSIDBySID(string mkTestingSID)
        {
            throw new NotSupportedException();
        }

        #endregion
    }
}
