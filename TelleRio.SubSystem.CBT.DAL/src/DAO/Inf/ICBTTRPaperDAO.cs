/*
 * Declares the paper data-access contract, where single papers are addressed by a testing string
 * together with a paper SID. Import, export, insert and load come in both full and
 * WithoutDataContent forms. The byte[] content can then be read or written on its own through
 * LoadTRPaperDataContentBySID and UpdateTRPaperDataContentBySID.
 */
using System;
using System.Collections.Generic;
using System.Data;
using TelleRio.SubSystem.CBT.DAL.Entity;

namespace TelleRio.SubSystem.CBT.DAL.DAO.Inf
{
    public interface ICBTTRPaperDAO : TelleRio.SubSystem.CBT.DAL.DAO.Common.ICBTRecordImport
    {
        int ImportPaperRecords(IDataReader dataReader);

        int ImportPaperRecordsForBatch(IDataReader dataReader);

        int ImportPaperRecordsWithoutDataContent(IDataReader dataReader);

        IDataReader ExportPaperRecordsByTesting(string testing);

        IDataReader ExportPaperRecordsWithoutDataContentByTesting(string testing);

        /// <summary>
        /// Export by a single paper SID is offered only in the WithoutDataContent form.
        /// </summary>
        IDataReader ExportPaperRecordsWithoutDataContentBySID(string testing, string paperSID);

        int DeletePaperRecordsByTesting(string testing);

        int InsertTRPaper(CBT_TR_PAPER entity);

        int InsertTRPaperWithoutDataContent(CBT_TR_PAPER entity);

        int UpdateTRPaperDataContentBySID(string testing, string paperSID, byte[] dataContent);

        int UpdateTRPaperEffectiveTimeRangeBySID(string testing, string paperSID, DateTime effectiveBeginTime, DateTime effectiveEndTime);

        int DeleteTRPaperBySID(string testing, string paperSID);

        CBT_TR_PAPER LoadTRPaperBySID(string testing, string paperSID);

        CBT_TR_PAPER LoadTRPaperWithoutDataContentBySID(string testing, string paperSID);

        List<CBT_TR_PAPER> LoadTRPapersBySIDs(string testing, IEnumerable<string> paperSIDs);

        /// <summary>
        /// Unlike LoadTRPapersBySIDs, this returns a string-keyed dictionary instead of a list.
        /// </summary>
        Dictionary<string, CBT_TR_PAPER> LoadTRPapersWithoutDataContentBySIDs(string testing, IEnumerable<string> paperSIDs);

        List<CBT_TR_PAPER> LoadTRPapersByTesting(string testing);

        /// <summary>
        /// Returns identifier strings only, not paper entities.
        /// </summary>
        List<string> LoadTRPaperSidsByTesting(string testing);

        List<CBT_TR_PAPER> LoadTRPapersWithoutDataContentByTesting(string testing);

        byte[] LoadTRPaperDataContentBySID(string testing, string paperSID);

        int LoadTRPaperCountBySID(string testing, string paperSID);
    }
}
