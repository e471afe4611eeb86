/*
 * Exercises the CBT data access layer against Package stores. Each test opens its own Package and
 * disposes it through using. Areas covered are assessments with settings, paper links and blobs,
 * candidates with and without photos, a candidate's full run from session to final progress, and
 * final page responses. Every DAO comes from package.Factory, and the assertions read back through
 * other load paths what the inserts stored. One theory runs the SQL Server page-response DAO over
 * the same SQLite file, reaching the response table under its SQL Server name through a view.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using TelleRio.Biz.Model.Paper.Response;
using TelleRio.SubSystem.CBT.DAL.Adaption;
using TelleRio.SubSystem.CBT.DAL.DAO.Common.EntLib;
using TelleRio.SubSystem.CBT.DAL.DAO.Common.NSQLite;
using TelleRio.SubSystem.CBT.DAL.DAO.Inf;
using TelleRio.SubSystem.CBT.DAL.Entity;
using Xunit;

namespace TelleRio.SubSystem.CBT.DAL.Tests
{
    public class AssessmentRunTests
    {
        // An assessment, its paper link (using count raised) and the paper blob with and
        // without its data.
        [Fact]
        public void AssessmentPaperLinkAndPaperBlobAreKept()
        {
            using (Package package = new Package())
            {
                ICBTTRAssessmentDAO assessmentDAO = package.Factory.GetCBTTRAssessmentDAO();
                // The maximum duration of 90 is set on insert; the setting is written afterwards
                // by a separate update.
                assessmentDAO.InsertTRAssessment(new CBT_TR_ASSESSMENT { ASSESSMENT_SID = "A1", TESTING = "T1", NAME = "Word", CODE = "W", USING_STATE = 1, TIMING_MAX_DURATION = 90f });
                assessmentDAO.UpdateTRAssessmentSetting(new CBT_TR_ASSESSMENT_SETTING { ASSESSMENT_SID = "A1", TESTING = "T1", SETTING_TIP_TIMING_REMAIN = 5f });
                // Loads take the testing SID first and then the assessment SID.
                Assert.Equal(90f, assessmentDAO.LoadTRAssessmentTimingMaxDurationBySID("T1", "A1"));
                Assert.Equal(5f, assessmentDAO.LoadTRAssessmentSettingBySID("T1", "A1").SETTING_TIP_TIMING_REMAIN);

                ICBTTRAssessmentPaperDAO linkDAO = package.Factory.GetCBTTRAssessmentPaperDAO();
                linkDAO.InsertTRAssessmentPaper(new CBT_TR_ASSESSMENT_PAPER { PAPER = "P1", ASSESSMENT = "A1", TESTING = "T1", USING_STATE = 1, USING_COUNT = 0 });
                // A single increase takes USING_COUNT from its inserted 0 to 1.
                linkDAO.IncreateTRPaperUsingCount("T1", "A1", "P1");
                // The using counts come back as a dictionary keyed by paper SID.
                Assert.Equal(1, linkDAO.LoadTRPaperUsingCountsByAssessment("T1", "A1")["P1"]);
                Assert.Equal(new[] { "P1" }, linkDAO.LoadTRPaperSIDsByAssessment("T1", "A1"));

                ICBTTRPaperDAO paperDAO = package.Factory.GetCBTTRPaperDAO();
                paperDAO.InsertTRPaper(new CBT_TR_PAPER { PAPER_SID = "P1", TESTING = "T1", NAME = "paper", USING_STATE = 1, DATA_CONTENT = new byte[] { 1, 2, 3 } });
                Assert.Equal(new byte[] { 1, 2, 3 }, paperDAO.LoadTRPaperDataContentBySID("T1", "P1"));
                // The update replaces the blob, and the full load shows only the new byte.
                paperDAO.UpdateTRPaperDataContentBySID("T1", "P1", new byte[] { 9 });
                Assert.Equal(new byte[] { 9 }, paperDAO.LoadTRPaperBySID("T1", "P1").DATA_CONTENT);
                // The load without content still fills the other columns, such as NAME.
                Assert.Equal("paper", paperDAO.LoadTRPaperWithoutDataContentBySID("T1", "P1").NAME);
            }
        }

        // A paper read with its content carries the creation time the store gave it.
        [Fact]
        public void PaperReadWithItsContentCarriesItsCreationTime()
        {
            using (Package package = new Package())
            {
                ICBTTRPaperDAO dao = package.Factory.GetCBTTRPaperDAO();
                dao.InsertTRPaper(new CBT_TR_PAPER { PAPER_SID = "P1", TESTING = "T1", NAME = "paper", USING_STATE = 1, DATA_CONTENT = new byte[] { 1 } });
                // The inserted entity sets no CREATE_TIME, so a value other than MinValue must
                // come from the store.
                DateTime created = dao.LoadTRPaperWithoutDataContentBySID("T1", "P1").CREATE_TIME;
                Assert.NotEqual(DateTime.MinValue, created);
                // All four load paths return that same creation time.
                Assert.Equal(created, dao.LoadTRPaperBySID("T1", "P1").CREATE_TIME);
                Assert.Equal(created, dao.LoadTRPapersBySIDs("T1", new[] { "P1" }).Single().CREATE_TIME);
                Assert.Equal(created, dao.LoadTRPapersByTesting("T1").Single().CREATE_TIME);
            }
        }

        // Candidate records loaded, exported or imported without the photo leave the photo out.
        [Fact]
        public void CandidateRecordsWithoutThePhotoLeaveItOut()
        {
            // The server store is the export source and the local store is the import target.
            using (Package server = new Package())
            using (Package local = new Package())
            {
                ICBTTRCandidateDAO dao = server.Factory.GetCBTTRCandidateDAO();
                dao.InsertCandidate(new CBT_TR_CANDIDATE { CANDIDATE_SID = "C1", TESTING = "T1", XM = "Li", TEST_CODE = "110101", PHOTO_DATA_CONTENT = new byte[] { 7 } });
                // Photo bytes {7} are stored, yet every load without the photo returns
                // PHOTO_DATA_CONTENT as null.
                Assert.Null(dao.LoadCandidateWithoutPhotoDataContentBySID("C1", "T1").PHOTO_DATA_CONTENT);
                Assert.Null(dao.LoadCandidateWithoutPhotoDataContentByTestCode("110101", "T1").PHOTO_DATA_CONTENT);
                Assert.Equal("Li", dao.LoadCandidatesWithoutPhotoDataContentByAll().Single().XM);
                using (IDataReader reader = dao.ExportCandidateRecordsWithoutPhotoDataContentByTesting("T1"))
                {
                    // The export without the photo has no photo column at all.
                    Assert.DoesNotContain("PHOTO_DATA_CONTENT", Enumerable.Range(0, reader.FieldCount).Select(reader.GetName));
                }
                // A full export, photo included, is fed into an import without the photo; it
                // reports one record imported and drops the photo.
                using (IDataReader reader = dao.ExportCandidateRecordsByTesting("T1"))
                {
                    Assert.Equal(1, local.Factory.GetCBTTRCandidateDAO().ImportCandidateRecordsWithoutPhotoDataContent(reader));
                }
                CBT_TR_CANDIDATE imported = local.Factory.GetCBTTRCandidateDAO().LoadCandidateBySID("C1", "T1");
                Assert.Equal("Li", imported.XM);
                Assert.Null(imported.PHOTO_DATA_CONTENT);
            }
        }

        // A candidate with a photo, read through the candidate reader and found by test code.
        [Fact]
        public void CandidateIsKeptAndReadThroughTheCandidateReader()
        {
            using (Package package = new Package())
            {
                ICBTTRCandidateDAO dao = package.Factory.GetCBTTRCandidateDAO();
                // The factory reports the candidate table's name as "CBT_TR_CANDS".
                Assert.Equal("CBT_TR_CANDS", package.Factory.GetCBTTRCandidateTableName());
                dao.InsertCandidate(new CBT_TR_CANDIDATE { CANDIDATE_SID = "C1", TESTING = "T1", XM = "Li", TEST_CODE = "110101", ATTR_VALS_REGION = "11", PHOTO_DATA_CONTENT = new byte[] { 7 } });
                Assert.Equal(new byte[] { 7 }, dao.LoadCandidatePhotoDataContentBySID("C1", "T1"));
                Assert.Equal("Li", dao.LoadCandidateByTestCode("110101", "T1").XM);
                package.Factory.GetCBTTRCandidateAssessmentDAO().InsertCandidateAssessment(new CBT_TR_CANDIDATE_ASSESSMENT { CANDIDATE = "C1", ASSESSMENT = "A1", TESTING = "T1", USING_STATE = 1 });
                // The candidate is found through its candidate-assessment link to A1. Read moves
                // to a row, ReadCandidate maps it, and the second Read returning false shows there
                // is exactly one.
                using (CBTTestingRunCandidateEntityDataReaderBase reader = dao.LoadCandidatesByAssessmentSID("T1", "A1"))
                {
                    Assert.True(reader.Read());
                    Assert.Equal("C1", reader.ReadCandidate().CANDIDATE_SID);
                    Assert.False(reader.Read());
                }
                // The DAO only builds query text here; running it through the command execute DAO
                // yields the one candidate row.
                string query = dao.BuildCandidateQueryByRegionProvinceAndAssessments("T1", "11", "('11')");
                Assert.Equal(1, package.Factory.GetCommandExecuteDAO().ExecuteDataSet(query).Tables[0].Rows.Count);
            }
        }

        // A candidate's run through an assessment: apply assessment, paper, timing
        // bundles, pages and flags, page responses with DES-encrypted answers, and the final
        // progress read back.
        [Fact]
        public void CandidateRunIsRecordedWithEncryptedAnswers()
        {
            using (Package package = new Package())
            {
                ICBTTRDAOFactory f = package.Factory;
                f.GetCBTTRSessionDAO().InsertSession(new CBT_TR_SESSION { SID = "S1", CREATE_TIME = DateTime.Now, CREATE_ACCOUNT = "C1", TESTING = "T1" });
                f.GetCBTTRApplyAssessmentDAO().InsertApplyAssessment(new CBT_TR_APPLY_ASSESSMENT { SID = "AA1", OWNER = "S1", ASSESSMENT = "A1", TIMING_MAX_DURATION = 90f, USING_STATE = 1, TESTING = "T1" });
                // The process update sets the current paper, page, section and apply assessment
                // paper, which the final DAO reads back further down.
                f.GetCBTTRApplyAssessmentDAO().UpdateApplyAssessmentProcess(new CBT_TR_APPLY_ASSESSMENT_PROCESS { APPLY_ASSESSMENT = "AA1", CURRENT_PAPER = "P1", CURRENT_PAGE = "PG2", CURRENT_SECTION = "SEC", CURRENT_APPLY_ASSESSMENT_PAPER = "AAP1" });
                // After one increase of 2.5 the duration sum reads 2.5.
                f.GetCBTTRApplyAssessmentDAO().IncreaseAATimingDurationSumByAA("AA1", 2.5f);
                Assert.Equal(2.5f, f.GetCBTTRApplyAssessmentDAO().LoadAATimingDurationSumByAA("AA1"));

                f.GetCBTTRApplyAssessmentPaperDAO().InsertApplyAssessmentPaper(new CBT_TR_APPLY_ASSESSMENT_PAPER("AAP1", "AA1", "P1", "T1"));
                // The bundle is tied to AAP1 and named "all"; only the name is checked on the way
                // back.
                f.GetCBTTRAAPTimingBundleDAO().InsertTimingBundle(new CBT_TR_AAP_TIMING_BUNDLE("TB1", "AAP1", 1, "all", 60f, 0f, 60f, "PG1,PG2", "", 0f));
                Assert.Equal("all", f.GetCBTTRAAPTimingBundleDAO().LoadTimingBundlesByApplyAssessmentPaper("AAP1").Single().NAME);

                ICBTTRAAPPageDAO pageDAO = f.GetCBTTRAAPPageDAO();
                // The page starts with a duration sum of 0 and no final response; one increase of
                // 3 makes the sum 3.
                pageDAO.InsertAAPPage(new CBT_TR_AAP_PAGE("AAP1", "PG1", 1, 0f, null));
                pageDAO.IncreaseAAPPageDurationSum("AAP1", "PG1", 3f);
                Assert.Equal(3f, pageDAO.LoadAAPPageDurationSumsByApplyAssessmentPaper("AAP1")["PG1"]);
                f.GetCBTTRAAPPageFlagEntryDAO().InsertPageFlagEntry(new CBT_TR_AAP_PAGE_FLAG_ENTRY { APPLY_ASSESSMENT_PAPER = "AAP1", PAGE = "PG1", ITEM = "I1", STATE = 1 });
                Assert.Single(f.GetCBTTRAAPPageFlagEntryDAO().LoadPageFlagEntriesByApplyAssessmentPaperAndPage("AAP1", "PG1"));

                // Response R1 for page PG1 has usage 3, and its single entry below answers "B".
                PageResponse pageResponse = PageResponse.MakeWithStatUsage("R1", "PG1", 3f, DateTime.Now, "submit");
                pageResponse.AddPageResponseEntry(new PageResponseEntry("I1", "SI1", "IT1", new PageResponseAnswer("B", "b", "")));
                // The response row is written first, then its entries, which the factory makes
                // from the same PageResponse.
                f.GetCBTTRAAPPageResponseDAO().InsertPageResponse(CBTTRAAPPageResponseFactory.MakeEntiryFromPageResponse(pageResponse, "AAP1"));
                foreach (CBT_TR_AAP_PAGE_RESPONSE_ENTRY entry in CBTTRAAPPageResponseFactory.MakeEntitiesFromPageResponseEntries(pageResponse.EnumPageResponseEntries(), pageResponse))
                {
                    f.GetCBTTRAAPPageResponseEntryDAO().InsertPageResponseEntry(entry);
                }
                // Marking R1 as PG1's final response is what the final-response load below
                // returns.
                pageDAO.UpdateAAPPageResponseFinalByAAPAndPage("AAP1", "PG1", "R1");

                CBT_TR_AAP_PAGE_RESPONSE_ENTRY stored = f.GetCBTTRAAPPageResponseEntryDAO().LoadPageResponseEntriesByPageResponseSID("R1").Single();
                // The stored ANSWER_CONTENT is not the plain "B"; GetAnswerContentWithDESDecrypt
                // turns it back into "B".
                Assert.NotEqual("B", stored.ANSWER_CONTENT);
                Assert.Equal("B", stored.GetAnswerContentWithDESDecrypt());
                Assert.Equal("R1", f.GetCBTTRAAPPageResponseDAO().LoadFinalPageResponseByApplyAssessmentPaper("AAP1", "PG1").SID);

                // The dictionary is keyed by apply assessment paper SID, and the PaperResponse
                // built from it carries the answer as plain text.
                PaperResponse paperResponse = f.GetCBTTRAAPPageResponseEntryDAO().GetDic_ApplyAssessmentPaperSID_PaperResponse(new[] { "AAP1" })["AAP1"];
                Assert.Equal("B", paperResponse.PageResponses.Single().Entries.Single().Answer.Content);
                // The export with decryption puts the plain answer into its ANSWER_CONTENT column.
                using (IDataReader reader = f.GetCBTTRAAPPageResponseEntryDAO().ExportPageResponseEntryRecordsWithDecryptionByTesting("T1"))
                {
                    Assert.True(reader.Read());
                    Assert.Equal("B", reader["ANSWER_CONTENT"]);
                }

                // Progress is looked up by the session's owner S1 and assessment A1 and reflects
                // the earlier process update.
                CBT_TR_APPLY_ASSESSMENT_PROCESS process = f.GetCBTTRApplyAssessmentFinalDAO().LoadApplyAssessmentProcessByOwnerAndAssessment("S1", "A1");
                Assert.Equal("PG2", process.CURRENT_PAGE);
                Assert.Equal("AAP1", process.CURRENT_APPLY_ASSESSMENT_PAPER);

                // The session's CREATE_ACCOUNT is "C1", the same value as this candidate's SID;
                // the candidate is then linked to A1.
                f.GetCBTTRCandidateDAO().InsertCandidate(new CBT_TR_CANDIDATE { CANDIDATE_SID = "C1", TESTING = "T1", TEST_CODE = "110101", ATTR_VALS_REGION = "1101" });
                f.GetCBTTRCandidateAssessmentDAO().InsertCandidateAssessment(new CBT_TR_CANDIDATE_ASSESSMENT { CANDIDATE = "C1", ASSESSMENT = "A1", TESTING = "T1", USING_STATE = 1 });
                // Lookups by test code return a dictionary keyed by candidate SID.
                Assert.Equal("PG2", f.GetCBTTRApplyAssessmentFinalDAO().LoadApplyAssessmentProcessByCandidateTestCode("110101")["C1"].CURRENT_PAGE);
                // The province argument is "11" while the candidate's region is "1101", and the
                // candidate is still found.
                Assert.Equal("AAP1", f.GetCBTTRApplyAssessmentFinalDAO().LoadApplyAssessmentProcessByProvinceAndAssessment("T1", "A1", "11")["C1"].CURRENT_APPLY_ASSESSMENT_PAPER);
            }
        }

        // A testing's candidate-assessment links are read by assessment.
        [Fact]
        public void CandidateAssessmentsAreReadByAssessment()
        {
            using (Package package = new Package())
            {
                ICBTTRCandidateAssessmentDAO dao = package.Factory.GetCBTTRCandidateAssessmentDAO();
                dao.InsertCandidateAssessment(new CBT_TR_CANDIDATE_ASSESSMENT { CANDIDATE = "C1", ASSESSMENT = "A1", TESTING = "T1", USING_STATE = 1 });
                dao.InsertCandidateAssessment(new CBT_TR_CANDIDATE_ASSESSMENT { CANDIDATE = "C2", ASSESSMENT = "A2", TESTING = "T1", USING_STATE = 1 });
                // Only the link to A1 comes back; C2's link to A2 is left out.
                Assert.Equal(new[] { "C1" }, dao.LoadCandidateAssessmentsByAssessment("T1", "A1").Select(ca => ca.CANDIDATE));
            }
        }

        // Final page responses are read for the asked pages only.
        [Fact]
        public void FinalPageResponsesAreReadForTheAskedPagesOnly()
        {
            using (Package package = new Package())
            {
                ICBTTRAAPPageResponseDAO dao = package.Factory.GetCBTTRAAPPageResponseDAO();
                // Each response belongs to a different page, and each page row below records its
                // own response as final.
                dao.InsertPageResponse(new CBT_TR_AAP_PAGE_RESPONSE("R1", "AAP1", "PG1", 1f, DateTime.Now, "submit", null));
                dao.InsertPageResponse(new CBT_TR_AAP_PAGE_RESPONSE("R2", "AAP1", "PG2", 1f, DateTime.Now, "submit", null));
                ICBTTRAAPPageDAO pageDAO = package.Factory.GetCBTTRAAPPageDAO();
                pageDAO.InsertAAPPage(new CBT_TR_AAP_PAGE("AAP1", "PG1", 1, 0f, "R1"));
                pageDAO.InsertAAPPage(new CBT_TR_AAP_PAGE("AAP1", "PG2", 2, 0f, "R2"));

                // Only PG2 is asked for, so only its final response R2 is returned.
                Assert.Equal(new[] { "R2" }, dao.LoadFinalPageResponsesByApplyAssessmentPaper("AAP1", new[] { "PG2" }).Select(r => r.SID));
            }
        }

        /// <summary>
        /// The SQL Server page-response DAO with its commands run over the SQLite package, which
        /// reads the response table under its SQL Server name through a view (no SQL Server runs here).
        /// </summary>
        private class SqlServerPageResponseDAOOverSQLite : TelleRio.SubSystem.CBT.DAL.DAO.Imp.EntLib.MSSQL.EntLibMSSQLCBTTRAAPPageResponseDAO
        {
            /// <summary>
            /// The SQLite database is cached here on first use.
            /// </summary>
            private Microsoft.Practices.EnterpriseLibrary.Data.Database db;

            /// <summary>
            /// The connection string is the SQLite file's, built by
            /// NSQLiteDatabase.FormatConnectionString in the theory below.
            /// </summary>
            public SqlServerPageResponseDAOOverSQLite(string connectionString) : base(connectionString) { }

            /// <summary>
            /// Overriding Database sends the base DAO's SQL Server command text to the SQLite file
            /// instead.
            /// </summary>
            protected override Microsoft.Practices.EnterpriseLibrary.Data.Database Database
            {
                // The database is created on first access and then reused.
                get { return db ?? (db = EntLibDatabaseGenerator.CreateDatabase(ConnectionString, EntLibDatabaseProvider.SQLite)); }
            }
        }

        // The final responses of a whole paper are those the pages record as final, even when a
        // later response was submitted on the page.
        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void FinalPageResponsesAreTheRecordedOnesNotTheLatest(bool sqlServer)
        {
            using (Package package = new Package())
            {
                ICBTTRAAPPageResponseDAO dao = package.Factory.GetCBTTRAAPPageResponseDAO();
                // R2 is an hour later than R1 on the same page, but the page row below records R1
                // as final.
                dao.InsertPageResponse(new CBT_TR_AAP_PAGE_RESPONSE("R1", "AAP1", "PG1", 1f, new DateTime(2026, 5, 1, 10, 0, 0), "submit", null));
                dao.InsertPageResponse(new CBT_TR_AAP_PAGE_RESPONSE("R2", "AAP1", "PG1", 1f, new DateTime(2026, 5, 1, 11, 0, 0), "submit", null));
                package.Factory.GetCBTTRAAPPageDAO().InsertAAPPage(new CBT_TR_AAP_PAGE("AAP1", "PG1", 1, 0f, "R1"));
                if (sqlServer)
                {
                    // The view lets the SQL Server table name resolve against the SQLite response
                    // table.
                    NSQLiteDatabase.ExecuteScript(package.FilePath, "CREATE VIEW CBT_TR_AAP_PAGE_RESPONSES AS SELECT * FROM CBT_TR_AAP_PAGE_RESPS;");
                    // Only the SQL Server case swaps in that DAO; the other case keeps the
                    // Package's own DAO.
                    dao = new SqlServerPageResponseDAOOverSQLite(NSQLiteDatabase.FormatConnectionString(package.FilePath));
                }

                // Both DAOs return R1, the response the page records, and not the later R2.
                Assert.Equal(new[] { "R1" }, dao.LoadFinalPageResponsesByApplyAssessmentPaper("AAP1").Select(r => r.SID));
            }
        }

        // The progress read back carries the end time that the progress update stored.
        [Fact]
        public void ProgressCarriesTheStoredEndTime()
        {
            using (Package package = new Package())
            {
                DateTime ended = new DateTime(2026, 5, 1, 10, 30, 0);
                package.Factory.GetCBTTRSessionDAO().InsertSession(new CBT_TR_SESSION { SID = "S1", CREATE_TIME = DateTime.Now, CREATE_ACCOUNT = "C1", TESTING = "T1" });
                ICBTTRApplyAssessmentDAO dao = package.Factory.GetCBTTRApplyAssessmentDAO();
                dao.InsertApplyAssessment(new CBT_TR_APPLY_ASSESSMENT { SID = "AA1", OWNER = "S1", ASSESSMENT = "A1", TIMING_MAX_DURATION = 90f, USING_STATE = 1, TESTING = "T1" });
                // Progress state 2 runs from an hour before the end until the end, with the last
                // submit at the end time.
                dao.UpdateApplyAssessmentProgress(new CBT_TR_APPLY_ASSESSMENT_PROGRESS { APPLY_ASSESSMENT = "AA1", PROGRESS_STATE = 2, BEGIN_TIME = ended.AddHours(-1), END_TIME = ended, LAST_SUBMIT_TIME = ended });

                // Both the plain DAO and the final DAO return the stored END_TIME.
                Assert.Equal(ended, dao.LoadApplyAssessmentProcessByApplyAssessmentSID("AA1").END_TIME);
                Assert.Equal(ended, package.Factory.GetCBTTRApplyAssessmentFinalDAO().LoadApplyAssessmentProcessByOwnerAndAssessment("S1", "A1").END_TIME);
            }
        }

        // A candidate who took two assessments in one session still has final progress.
        [Fact]
        public void FinalProgressIsReadForACandidateWithTwoAssessments()
        {
            using (Package package = new Package())
            {
                ICBTTRDAOFactory f = package.Factory;
                f.GetCBTTRSessionDAO().InsertSession(new CBT_TR_SESSION { SID = "S1", CREATE_TIME = DateTime.Now, CREATE_ACCOUNT = "C1", TESTING = "T1" });
                f.GetCBTTRCandidateDAO().InsertCandidate(new CBT_TR_CANDIDATE { CANDIDATE_SID = "C1", TESTING = "T1", TEST_CODE = "110101", ATTR_VALS_REGION = "1101" });
                // Session S1 owns two apply assessments, for A1 and for A2.
                f.GetCBTTRApplyAssessmentDAO().InsertApplyAssessment(new CBT_TR_APPLY_ASSESSMENT { SID = "AA1", OWNER = "S1", ASSESSMENT = "A1", TIMING_MAX_DURATION = 90f, USING_STATE = 1, TESTING = "T1" });
                f.GetCBTTRApplyAssessmentDAO().InsertApplyAssessment(new CBT_TR_APPLY_ASSESSMENT { SID = "AA2", OWNER = "S1", ASSESSMENT = "A2", TIMING_MAX_DURATION = 90f, USING_STATE = 1, TESTING = "T1" });

                // The candidate appears once as a key even though it has progress for two
                // assessments.
                Assert.Equal(new[] { "C1" }, f.GetCBTTRApplyAssessmentFinalDAO().LoadApplyAssessmentProcessByCandidateSidList(new List<string> { "C1" }).Keys);
                Assert.Equal(new[] { "C1" }, f.GetCBTTRApplyAssessmentFinalDAO().LoadApplyAssessmentProcessByCandidateTestCode("110101").Keys);
            }
        }
    }
}
