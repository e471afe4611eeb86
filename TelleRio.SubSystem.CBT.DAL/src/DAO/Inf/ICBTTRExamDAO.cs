/*
 * Declares the exam data-access contract: bulk import from an IDataReader, export back out as a
 * reader, and single-record insert, using-state update, delete and lookup by SID or code, plus the
 * members inherited from ICBTRecordImport.
 */
using System.Collections.Generic;
using System.Data;
using TelleRio.SubSystem.CBT.DAL.Entity;

namespace TelleRio.SubSystem.CBT.DAL.DAO.Inf
{
    public interface ICBTTRExamDAO : TelleRio.SubSystem.CBT.DAL.DAO.Common.ICBTRecordImport
    {
        int ImportExamRecords(IDataReader dataReader);

        int ImportExamRecordsForBatch(IDataReader dataReader);

        /// <summary>
        /// The returned IDataReader is IDisposable, so the caller should read it and then dispose
        /// it.
        /// </summary>
        IDataReader ExportExamRecords();

        int DeleteExamRecords();

        int InsertTRExam(CBT_TR_EXAM entity);

        int UpdateTRExamUsingStateBySID(string examSID, int usingState);

        int DeleteTRExamBySID(string examSID);

        CBT_TR_EXAM LoadTRExamBySID(string examSID);

        List<CBT_TR_EXAM> LoadTRExamsBySIDs(IEnumerable<string> examSIDs);

        List<CBT_TR_EXAM> LoadTRExamsByUsingState(int usingState);

        int LoadTRExamUsingStateBySID(string examSID);

        int LoadTRExamCountBySID(string examSID);

        int LoadTRExamCountByCode(string code);
    }
}
