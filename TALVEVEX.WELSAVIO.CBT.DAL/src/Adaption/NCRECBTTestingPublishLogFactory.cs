/*
 * Converts testing-publish log entries between the database row type and the testing-run domain
 * types, in both directions. Reading turns each row into a domain entry and gathers the entries
 * under a TRTestingPublishLog built for the given testing. Writing turns one domain entry back
 * into a row and takes the testing SID as a separate argument, because the entry itself does not
 * carry it.
 */
using System;
using System.Collections.Generic;
using TALVEVEX.WELSAVIO.CBT.DAL.Entity;
using TelleRio.SubSystem.CBT.Model.Testing;
using TelleRio.SubSystem.CBT.TestingRun.Publish;
using TelleRio.Biz.Model.Assessment;

namespace TALVEVEX.WELSAVIO.CBT.DAL.Adaption
{
    /// <summary>
    /// 负责NCRECBT的考试发布日志相关领域模型和持久存储模型之间的适配的工厂类。
    /// </summary>
    public static class NCRECBTTestingPublishLogFactory
    {
        /// <summary>
        /// 从数据库实体产生考试运行-考试发布日志条目领域实体。
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public static TestingRunTestingPublishLogEntry MakeTestingPublishLogEntryFromEntity(WELSAVIO_CBT_TESTING_PUBLISH_LOG_ENTRY entity)
        {
            // A null row maps to a null entry instead of throwing.
            if (entity == null)
            {
                return null;
            }
            return new TestingRunTestingPublishLogEntry(entity.SID, entity.NAME, entity.CREATE_TIME, entity.HASHCODE, entity.REPORT);
        }

        /// <summary>
        /// 从数据库实体继续产生考试运行-考试发布日志条目领域实体。
        /// </summary>
        /// <param name="entities"></param>
        /// <returns></returns>
        public static TRTestingPublishLog MakeTestingPublishLogFromEntities(IEnumerable<WELSAVIO_CBT_TESTING_PUBLISH_LOG_ENTRY> entities, CBTTestingBase testing)
        {
            TRTestingPublishLog result = new TRTestingPublishLog(testing);

            // Rows are added in the order the sequence yields them. A null element adds a null
            // entry, and a null sequence makes the foreach throw.
            foreach (var entity in entities)
            {
                result.Entries.Add(MakeTestingPublishLogEntryFromEntity(entity));
            }

            return result;
        }

        /// <summary>
        /// 从考试运行-考试发布日志条目领域实体产生数据库实现。
        /// </summary>
        /// <param name="testingPublishLogEntry">考试运行-考试发布日志条目领域实体。</param>
        /// <param name="testingSID">考试的SID。</param>
        /// <returns></returns>
        public static WELSAVIO_CBT_TESTING_PUBLISH_LOG_ENTRY MakeEntityFromTestingPublishLog(TestingRunTestingPublishLogEntry testingPublishLogEntry, String testingSID)
        {
            if (testingPublishLogEntry == null)
            {
                return null;
            }

            // The row constructor takes the testing SID second and puts create time before name,
            // an order unlike the domain constructor, so the arguments must be matched to it by
            // position.
            return new WELSAVIO_CBT_TESTING_PUBLISH_LOG_ENTRY(testingPublishLogEntry.SID, testingSID, testingPublishLogEntry.CreateTime, testingPublishLogEntry.Name, testingPublishLogEntry.HashCode, testingPublishLogEntry.Report);
        }
    }
}
