/*
 * Exposes marking-exam records held in a data set through the exam data access interface. It does
 * so by passing a fixed table name, and for imports a field list, to bulk helpers inherited from
 * the base class. Each import, export, delete and count member makes one such call and returns its
 * result unchanged. The single-entity members for inserting, deleting or loading one exam are not
 * supported and throw, so callers must use the bulk members.
 */
using System;
using System.Collections.Generic;
using System.Data;

using TelleRio.SubSystem.CBT.DAL.Util;

using TALVEVEX.WELSAVIO.CBM.DAL.Struct;
using TALVEVEX.WELSAVIO.CBM.DAL.Entity;
using TALVEVEX.WELSAVIO.CBM.DAL.DAO.Inf;

namespace TALVEVEX.WELSAVIO.CBM.DAL.DAO.Imp.ADONet.DS
{
    /// <summary>
    /// Data-set-backed access to marking-exam records; every bulk operation works on the in-memory
    /// table named "WELSAVIO_CBM_MARKING_EXAMS", which must already be present in the data set.
    /// </summary>
    public class ADONetDSNCRECBMMKExamDAO :
        ADONetDSNCRECBMMKDAO, INCRECBMMKExamDAO
    {
        #region construction methods

        public ADONetDSNCRECBMMKExamDAO(DataSet dataSet) :
            base(dataSet)
        { }

        #endregion

        #region INCRECBMMKExamDAO Members

        public int ImportMKExamRecords(IDataReader dataReader)
        {
            // TABLE_WELSAVIO_CBM_MK_EXAMS here resolves to the type in the Struct namespace, not
            // to the same-named SQLite string constant, and its GetFields supplies the columns to
            // import.
            return ImportRecordsForEach(
                dataReader,
                @"WELSAVIO_CBM_MARKING_EXAMS",
                TABLE_WELSAVIO_CBM_MK_EXAMS.GetFields()
            );
        }

        public int ImportMKExamRecordsForBatch(IDataReader dataReader)
        {
            // Makes the same call with the same arguments as ImportMKExamRecords.
            return ImportRecordsForEach(
                dataReader,
                @"WELSAVIO_CBM_MARKING_EXAMS",
                TABLE_WELSAVIO_CBM_MK_EXAMS.GetFields()
            );
        }

        public IDataReader ExportMKExamRecords()
        {
            return ExportRecordsByAll(@"WELSAVIO_CBM_MARKING_EXAMS");
        }

        public IDataReader ExportMKExamRecordsByTRExamSID(string trExamSID)
        {
            // The filter is a single TR_EXAM_SID field matched against a one-element value array
            // holding the given identifier.
            return ExportRecordsByStringFields(
                @"WELSAVIO_CBM_MARKING_EXAMS",
                new DataFieldValue<string>[]{
                    new DataFieldValue<string>(
                        @"TR_EXAM_SID",
                        new string[] { trExamSID }
                    )
                }
            );
        }

        public int DeleteMKExamRecords()
        {
            return DeleteRecordsByAll(@"WELSAVIO_CBM_MARKING_EXAMS");
        }

        public int DeleteMKExamRecordsByTRExamSID(string trExamSID)
        {
            return DeleteRecordsByStringField(
                @"WELSAVIO_CBM_MARKING_EXAMS",
                @"TR_EXAM_SID",
                trExamSID
            );
        }

        public int LoadMKExamRecordCountByAll()
        {
            return LoadRecordCountByAll(@"WELSAVIO_CBM_MARKING_EXAMS");
        }

        public int InsertMarkingExam(WELSAVIO_CBM_MARKING_EXAM entity)
        {
            // Entity-level access is not available on this data-set implementation; this member
            // and the next three all throw NotSupportedException.
            throw new NotSupportedException();
        }

        public int DeleteMarkingExamBySID(string markingExamSID)
        {
            throw new NotSupportedException();
        }

        public WELSAVIO_CBM_MARKING_EXAM LoadMarkingExamBySID(string markingExamSID)
        {
            throw new NotSupportedException();
        }

        public List<WELSAVIO_CBM_MARKING_EXAM> LoadMarkingExams()
        {
            throw new NotSupportedException();
        }

        #endregion
    }
}
