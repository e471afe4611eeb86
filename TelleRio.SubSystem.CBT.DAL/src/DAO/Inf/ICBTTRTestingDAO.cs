/*
 * Declares the testing data-access contract: bulk import from an IDataReader, export and delete by
 * testing, and single-record insert, using-state update, delete and lookup by SID.
 */
using System.Collections.Generic;
using System.Data;
using TelleRio.SubSystem.CBT.DAL.Entity;

namespace TelleRio.SubSystem.CBT.DAL.DAO.Inf
{
    public interface ICBTTRTestingDAO : TelleRio.SubSystem.CBT.DAL.DAO.Common.ICBTRecordImport
    {
        int ImportTestingRecords(IDataReader dataReader);

        int ImportTestingRecordsForBatch(IDataReader dataReader);

        IDataReader ExportTestingRecordsByTesting(string testing);

        int DeleteTestingRecordsByTesting(string testing);

        int InsertTRTesting(CBT_TR_TESTING entity);

        int UpdateTRTestingUsingStateBySID(string testingSID, int usingState);

        int DeleteTRTestingBySID(string testingSID);

        CBT_TR_TESTING LoadTRTestingBySID(string testingSID);

        List<CBT_TR_TESTING> LoadTRTestingsBySIDs(IEnumerable<string> testingSIDs);

        /// <summary>
        /// These overloads also filter by exam SID, narrowing the SID or using-state selection to
        /// one exam.
        /// </summary>
        List<CBT_TR_TESTING> LoadTRTestingsByExamAndSIDs(string examSID, IEnumerable<string> testingSIDs);

        List<CBT_TR_TESTING> LoadTRTestingsByUsingState(int usingState);

        List<CBT_TR_TESTING> LoadTRTestingsByExamAndUsingState(string examSID, int usingState);

        /// <summary>
        /// Returns the using state as an int rather than the whole entity.
        /// </summary>
        int LoadTRTestingUsingStateBySID(string testingSID);

        int LoadTRTestingCountBySID(string testingSID);
    }
}
