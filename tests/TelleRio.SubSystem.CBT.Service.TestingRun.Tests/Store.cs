/*
 * The constructor works in a fixed order: it copies the file first, then opens the factory, then
 * inserts the exam, then the testing, then the candidate and the assessment. Each later row names
 * the SID of an earlier one. The helpers tie each new testing to exam E1 and each new assessment
 * to candidate K1. Both set their effective windows relative to the current clock, so tests can
 * make a row expired or effective just by passing an end date.
 */
using System;
using System.IO;
using TelleRio.SubSystem.CBT.DAL.DAO.Imp.EntLib.NSQLite;
using TelleRio.SubSystem.CBT.DAL.DAO.Inf;
using TelleRio.SubSystem.CBT.DAL.Entity;
using TelleRio.SubSystem.CBT.DAL.Resource;

namespace TRServiceTests
{
    /// <summary>
    /// A fresh SQLite testing-run store made from the shipped template, with one exam, testing,
    /// candidate (test code C1) and assessment filled in; deleted on Dispose.
    /// </summary>
    public sealed class Store : IDisposable
    {
        /// <summary>
        /// The "N" GUID format is 32 hex digits with no hyphens, so every Store instance gets its
        /// own file name in the temp folder.
        /// </summary>
        public readonly string FilePath = Path.Combine(Path.GetTempPath(), "cbttr_" + Guid.NewGuid().ToString("N") + ".db");
        public readonly ICBTTRDAOFactory Factory;

        public Store()
        {
            // Both streams are disposed at the end of this using block, before the factory is made
            // from the file path, so the copied database is fully written first.
            using (Stream template = CBTDALEmbeddedResource.GetCBTDBFileTemplate())
            using (FileStream file = File.Create(FilePath))
                template.CopyTo(file);
            Factory = EntLibSQLiteCBTTRDAOFactory.MakeFromFilePath(FilePath);
            DateTime now = DateTime.Now;
            Factory.GetCBTTRExamDAO().InsertTRExam(new CBT_TR_EXAM("E1", now, "Exam one", "E1", "", "", 1));
            AddTesting("T1", 1, now.AddDays(1));
            Factory.GetCBTTRCandidateDAO().InsertCandidateWithoutPhotoDataContent(new CBT_TR_CANDIDATE("K1", "T1", "Li", "C1", "ID1", "", "", "", "", 0));
            AddAssessment("T1", "A1", 1);
        }

        public void AddTesting(string sid, int usingState, DateTime effectiveEnd)
        {
            // The effective window always starts yesterday. A past effectiveEnd makes the testing
            // expired, and a future one makes it effective. The tests pass 1 or 0 as usingState to
            // get an enabled or a disabled testing.
            Factory.GetCBTTRTestingDAO().InsertTRTesting(new CBT_TR_TESTING(sid, "E1", DateTime.Now, "Testing " + sid, sid, "", usingState, DateTime.Now.AddDays(-1), effectiveEnd, 1));
        }

        public void AddAssessment(string testing, string sid, int usingState)
        {
            Factory.GetCBTTRAssessmentDAO().InsertTRAssessment(new CBT_TR_ASSESSMENT(sid, testing, DateTime.Now, "Assessment " + sid, sid, "", usingState, DateTime.Now.AddDays(-1), DateTime.Now.AddDays(1), 60));
            // Each assessment also gets a K1 candidate-assessment row carrying the same using
            // state, so a state of 0 applies to both rows.
            Factory.GetCBTTRCandidateAssessmentDAO().InsertCandidateAssessment(new CBT_TR_CANDIDATE_ASSESSMENT("K1", sid, testing, DateTime.Now, usingState));
        }

        public void Dispose()
        {
            // File.Delete does not throw when the file is already gone.
            File.Delete(FilePath);
        }
    }
}
