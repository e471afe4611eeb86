/*
 * Converts recycle-log rows between the database entity and the testing-run model, in both
 * directions. Rows become entries one at a time, and a whole row set becomes a log bound to its
 * testing. Going back, the caller must supply the testing SID because the model entry does not
 * carry it.
 */
using TelleRio.SubSystem.CBT.TestingRun.Recycle;
using System;
using System.Collections.Generic;
using TALVEVEX.WELSAVIO.CBT.DAL.Entity;

namespace TALVEVEX.WELSAVIO.CBT.DAL.Adaption
{
    public static class NCRECBTTestingRecycleLogFactory
    {
        public static TestingRunTestingRecycleLogEntry MakeTestingRecycleLogEntryFromEntity(WELSAVIO_CBT_TESTING_RECYCLE_LOG_ENTRY entity)
        {
            if (entity == null)
            {
                return null;
            }
            else
                return new TestingRunTestingRecycleLogEntry(entity.SID, entity.DATA_NAME, entity.CREATE_TIME, entity.HASHCODE, entity.REPORT);
        }

        /// <summary>
        /// Each row goes through the single-row converter in enumeration order, so a null element
        /// becomes a null entry in the log.
        /// </summary>
        public static TRTestingRecycleLog MakeTestingRecycleLogFromEntities(IEnumerable<WELSAVIO_CBT_TESTING_RECYCLE_LOG_ENTRY> entities,
            TelleRio.SubSystem.CBT.Model.Testing.CBTTestingBase testing)
        {
            TRTestingRecycleLog log = new TRTestingRecycleLog(testing);
            foreach (WELSAVIO_CBT_TESTING_RECYCLE_LOG_ENTRY recycleLogEntry in entities)
            {
                log.Entries.Add(MakeTestingRecycleLogEntryFromEntity(recycleLogEntry));
            }
            return log;
        }

        public static WELSAVIO_CBT_TESTING_RECYCLE_LOG_ENTRY MakeEntityFromTestingRecycleLog(TestingRunTestingRecycleLogEntry testingRecycleLogEntry, string testingSID)
        {
            // The object cast forces a reference null test, which bypasses any == operator the
            // entry type may overload.
            if ((object)testingRecycleLogEntry == null)
            {
                return null;
            }
            else
            {
                // The argument order differs from the model constructor above: the testing SID
                // comes second, and CreateTime comes before DataName.
                WELSAVIO_CBT_TESTING_RECYCLE_LOG_ENTRY entity = new WELSAVIO_CBT_TESTING_RECYCLE_LOG_ENTRY(testingRecycleLogEntry.SID, testingSID, testingRecycleLogEntry.CreateTime,
                    testingRecycleLogEntry.DataName, testingRecycleLogEntry.HashCode, testingRecycleLogEntry.Report);
                return entity;
            }
        }
    }
}
