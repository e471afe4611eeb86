/*
 * Declares the host data-access contract: bulk import, export by testing and delete by testing,
 * and single-host lookup by SID, or by MAC or IP within a testing.
 */
using System.Collections.Generic;
using System.Data;
using TelleRio.SubSystem.CBT.DAL.Entity;

namespace TelleRio.SubSystem.CBT.DAL.DAO.Inf
{
    public interface ICBTTRHostDAO : TelleRio.SubSystem.CBT.DAL.DAO.Common.ICBTRecordImport
    {
        int ImportHostRecords(IDataReader dataReader);

        int ImportHostRecordsForBatch(IDataReader dataReader);

        IDataReader ExportHostRecordsByTesting(string testing);

        int DeleteHostRecordsByTesting(string testing);

        int InsertHost(CBT_TR_HOST entity);

        CBT_TR_HOST LoadHostBySID(string hostSID);

        /// <summary>
        /// MAC and IP lookups, and their count variants, also take a testing argument, so the same
        /// address is queried per testing.
        /// </summary>
        CBT_TR_HOST LoadHostByMAC(string testing, string mac);

        CBT_TR_HOST LoadHostByIP(string testing, string ip);

        List<CBT_TR_HOST> LoadHostsByTesting(string testing);

        int LoadHostCountByMAC(string testing, string mac);

        int LoadHostCountByIP(string testing, string ip);
    }
}
