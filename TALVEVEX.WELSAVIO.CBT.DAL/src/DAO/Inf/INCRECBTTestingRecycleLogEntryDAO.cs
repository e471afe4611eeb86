/*
 * Declares the recycle log of a testing; the contract only appends entries and lists them per
 * testing.
 */
using System.Collections.Generic;
using TALVEVEX.WELSAVIO.CBT.DAL.Entity;

namespace TALVEVEX.WELSAVIO.CBT.DAL.DAO.Inf
{
    public interface INCRECBTTestingRecycleLogEntryDAO
    {
        int InsertTestingRecycleLogEntry(WELSAVIO_CBT_TESTING_RECYCLE_LOG_ENTRY entity);

        List<WELSAVIO_CBT_TESTING_RECYCLE_LOG_ENTRY> LoadTestingRecycleLogEntriesByTesting(string testing);
    }
}
