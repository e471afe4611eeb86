/*
 * Declares the publish log of a testing; the contract only appends entries and lists them per
 * testing.
 */
using System.Collections.Generic;
using TALVEVEX.WELSAVIO.CBT.DAL.Entity;

namespace TALVEVEX.WELSAVIO.CBT.DAL.DAO.Inf
{
    public interface INCRECBTTestingPublishLogEntryDAO
    {
        int InsertTestingPublishLogEntry(WELSAVIO_CBT_TESTING_PUBLISH_LOG_ENTRY entity);

        List<WELSAVIO_CBT_TESTING_PUBLISH_LOG_ENTRY> LoadTestingPublishLogEntriesByTesting(string testing);

    }
}
