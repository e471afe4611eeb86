/*
 * Integration tests for the marking data-access layer. Each test instance creates a temporary
 * SQLite file with the shipped marking tables and opens it through an SQLite DAO factory. AddPaper
 * seeds one marking paper with its units, items and standards, and AddResult seeds a candidate's
 * results against it. Tests that read results call AddPaper first, because the entry view reports
 * paper-level fields. Three nested subclasses redirect SQL Server DAOs onto the same SQLite file,
 * so their SQL runs without a SQL Server, against tables each test creates by hand. Read drains
 * and disposes the entry-view readers.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using Microsoft.Practices.EnterpriseLibrary.Data;
using TALVEVEX.WELSAVIO.CBM.DAL.DAO.Imp.ADONet.DS;
using TALVEVEX.WELSAVIO.CBM.DAL.DAO.Imp.EntLib.MSSQL;
using TALVEVEX.WELSAVIO.CBM.DAL.DAO.Imp.EntLib.NSQLite;
using TALVEVEX.WELSAVIO.CBM.DAL.DAO.Inf;
using TALVEVEX.WELSAVIO.CBM.DAL.DAO.Stat.Imp.EntLib.MSSQL;
using TALVEVEX.WELSAVIO.CBM.DAL.Entity;
using TALVEVEX.WELSAVIO.CBM.DAL.Resource;
using TALVEVEX.WELSAVIO.CBM.DAL.Struct.ADONet.DS;
using TelleRio.Biz.Model.Mark.Answer.Extends;
using TelleRio.Biz.Model.Mark.Coefficient;
using TelleRio.Biz.Model.Mark.Feedback.Extends;
using TelleRio.Biz.Model.Mark.Rule.Extends;
using TelleRio.Biz.Model.Mark.Standard;
using TelleRio.Biz.Model.Mark.Standard.Extends;
using TelleRio.Biz.Profile;
using TelleRio.SubSystem.CBT.DAL.DAO.Common.EntLib;
using TelleRio.SubSystem.CBT.DAL.DAO.Common.NSQLite;
using TelleRio.Support.Specification.Operator.Match.Extends;
using Xunit;

namespace TALVEVEX.WELSAVIO.CBM.DAL.Tests
{
    /// <summary>
    /// xUnit builds a new instance for every test, so each test starts with a fresh file, and
    /// Dispose removes it afterwards.
    /// </summary>
    public class MarkingStoreTests : IDisposable
    {
        /// <summary>
        /// A GUID-named file keeps the stores of separate test instances apart.
        /// </summary>
        private readonly string file = Path.Combine(Path.GetTempPath(), "cbm_" + Guid.NewGuid().ToString("N") + ".db");
        /// <summary>
        /// Every DAO taken from this factory works on the same file through the same connection
        /// string.
        /// </summary>
        private readonly INCRECBMMKDAOFactory factory;

        public MarkingStoreTests()
        {
            // The store the test makes: a SQLite file with the shipped marking tables.
            NCRECBMEmbeddedResource.CreateSQLiteTables(file);
            factory = new EntLibSQLiteNCRECBMMKDAOFactory(NSQLiteDatabase.FormatConnectionString(file));
        }

        public void Dispose()
        {
            // Only the main store is removed here. A second store made inside a test is deleted by
            // that test.
            File.Delete(file);
        }

        /// <summary>
        /// Marking paper MP1 of test paper P1 in testing MT1: unit U1 (items I1, I2), unit U2 (item I3),
        /// one standard per item.
        /// </summary>
        private void AddPaper()
        {
            // The testing row links MT1 to test-run testing T1. Together with the paper's PAPER
            // value P1, this is the pair the "by TR paper" queries later filter on.
            factory.GetCBMMarkingTestingDAO().InsertMarkingTesting(new WELSAVIO_CBM_MARKING_TESTING { SID = "MT1", MK_EXAM = "ME1", NAME = "T", CODE = "01", TR_TESTING_SID = "T1" });
            factory.GetCBMMarkingPaperDAO().InsertMarkingPaper(new WELSAVIO_CBM_MARKING_PAPER { SID = "MP1", MK_TESTING = "MT1", PAPER = "P1", PAPER_NAME = "Paper", PAPER_CODE = "A" });
            var units = factory.GetCBMMarkingUnitDAO();
            units.InsertMarkingUnit(new WELSAVIO_CBM_MARKING_UNIT("U1", "MP1", "Choice", 1, 1, "1", "01", "", ""));
            units.InsertMarkingUnit(new WELSAVIO_CBM_MARKING_UNIT("U2", "MP1", "Essay", 2, 2, "2", "02", "", ""));
            // Each entry pairs a unit SID with an item SID. Splitting "U1:I1" gives ["U1", "I1"].
            foreach (var item in new[] { "U1:I1", "U1:I2", "U2:I3" })
            {
                string[] p = item.Split(':');
                // Marking item SIDs are "M" plus the item, so I3's marking item is MI3, the key
                // read back in the first test.
                factory.GetCBMMarkingItemDAO().InsertMarkingItem(new WELSAVIO_CBM_MARKING_ITEM { SID = "M" + p[1], UNIT = p[0], SEQ = 1, ITEM = p[1], ITEM_NAME = p[1] });
                // Standard SIDs are "S" plus the item and MARK_STANDARD is "STD" plus the item, so
                // I3 yields STDI3.
                factory.GetCBMMarkingItemStandardDAO().InsertMarkingItemStandard(new WELSAVIO_CBM_MARKING_ITEM_STANDARD { SID = "S" + p[1], MARKING_ITEM = "M" + p[1], MARK_STANDARD = "STD" + p[1], SEQ = 1, SN = "1" });
            }
        }

        /// <summary>
        /// Candidate C1's paper result R1 in assessment A1: unit results R1U1 (2 points, one answer
        /// entry) and R1U2.
        /// </summary>
        private void AddResult(string candidate, string sid)
        {
            // Of these positional values, 2f is later read back as EMFS and "11" as the view's
            // PROVINCE_CODE. A and MT1 place the result in assessment A1 of testing MT1.
            factory.GetCBMMarkingCandidatePaperResultDAO().InsertMarkingCandidatePaperResult(new WELSAVIO_CBM_MARKING_CANDIDATE_PAPER_RESULT(
                sid, candidate, "MT1", "A1", "MP1", null, 1, new DateTime(2026, 1, 2), 2f, "AC", "11", null, null, null, "P1", "TA1", "T1", "E1"));
            // Each paper result gets two unit results. The second has a NaN score, which must be
            // storable alongside a real one.
            factory.GetCBMMarkingCandidateUnitResultDAO().InsertMarkingCandidateUnitResult(new List<WELSAVIO_CBM_MARKING_CANDIDATE_UNIT_RESULT>
            {
                new WELSAVIO_CBM_MARKING_CANDIDATE_UNIT_RESULT { SID = sid + "U1", CANDIDATE_PAPER_RESULT = sid, UNIT = "U1", CANDIDATE_UNIT_SEQ = 1, SCORE = 2f, ANSWER_STATE = 1 },
                new WELSAVIO_CBM_MARKING_CANDIDATE_UNIT_RESULT { SID = sid + "U2", CANDIDATE_PAPER_RESULT = sid, UNIT = "U2", CANDIDATE_UNIT_SEQ = 2, SCORE = float.NaN, ANSWER_STATE = 0 },
            });
            // Only the U1 result gets an answer entry (item I1, interaction X1, content "B"), so
            // each candidate adds exactly one entry row.
            factory.GetCBMMarkingCandidateUnitResultEntryDAO().InsertMarkingCandidateUnitResultEntry(new WELSAVIO_CBM_MARKING_CANDIDATE_UNIT_RESULT_ENTRY
            {
                SID = sid + "E1", CANDIDATE_UNIT_RESULT = sid + "U1", ITEM = "I1", INTERACTION = "X1", ANSWER_CONTENT = "B"
            });
        }

        /// <summary>
        /// The SQL Server unit-result DAO with its commands run over a SQLite file that holds the
        /// SQL Server table (no SQL Server runs here).
        /// </summary>
        private class SqlServerUnitResultDAOOverSQLite : EntLibMSSQLNCRECBMMKCandidateUnitResultDAO
        {
            /// <summary>
            /// Caches the database object, so the DAO creates it only once.
            /// </summary>
            private Database db;

            public SqlServerUnitResultDAOOverSQLite(string connectionString) : base(connectionString) { }

            protected override Database Database
            {
                // The ?? creates the SQLite database on first access and returns the cached one
                // afterwards.
                get { return db ?? (db = EntLibDatabaseGenerator.CreateDatabase(ConnectionString, EntLibDatabaseProvider.SQLite)); }
            }
        }

        /// <summary>
        /// The SQL Server province DAO over a SQLite file, as the unit-result DAO above.
        /// </summary>
        private class SqlServerProvinceDAOOverSQLite : EntLibMSSQLNCRECBMMKProvinceDAO
        {
            private Database db;

            public SqlServerProvinceDAOOverSQLite(string connectionString) : base(connectionString) { }

            protected override Database Database
            {
                get { return db ?? (db = EntLibDatabaseGenerator.CreateDatabase(ConnectionString, EntLibDatabaseProvider.SQLite)); }
            }
        }

        /// <summary>
        /// The SQL Server item-bank stat DAO over a SQLite file, as the unit-result DAO above.
        /// </summary>
        private class SqlServerStatDAOForQBOverSQLite : EntLibMSSQLCBTMKStatDAOForQB
        {
            private Database db;

            public SqlServerStatDAOForQBOverSQLite(string connectionString) : base(connectionString) { }

            protected override Database Database
            {
                get { return db ?? (db = EntLibDatabaseGenerator.CreateDatabase(ConnectionString, EntLibDatabaseProvider.SQLite)); }
            }
        }

        /// <summary>
        /// Takes ownership of the reader and disposes it. Callers must not use it again after this
        /// returns.
        /// </summary>
        private static List<VIEW_WELSAVIO_CBM_MARKING_CANDIDATE_UNIT_RESULT_ENTRY> Read(ViewNCRECBMMarkingCandidateUnitResultEntryEntityDataReaderBase reader)
        {
            var list = new List<VIEW_WELSAVIO_CBM_MARKING_CANDIDATE_UNIT_RESULT_ENTRY>();
            using (reader)
            {
                VIEW_WELSAVIO_CBM_MARKING_CANDIDATE_UNIT_RESULT_ENTRY entry;
                // The loop stops either when the reader has no more rows or when a row yields no
                // object. The && skips ReadObject once Read returns false.
                while (reader.Read() && (entry = (VIEW_WELSAVIO_CBM_MARKING_CANDIDATE_UNIT_RESULT_ENTRY)reader.ReadObject()) != null)
                {
                    list.Add(entry);
                }
            }
            return list;
        }

        // A marking paper, its units, items and standards kept, read by test paper and removed.
        [Fact]
        public void MarkingPaperAndUnitsAreStoredReadAndDeleted()
        {
            AddPaper();
            Assert.Equal("MP1", factory.GetCBMMarkingPaperDAO().LoadMarkingPaperByPaper("MT1", "P1").SID);
            // The load order is not relied on, so units are sorted by SEQ (1 and 2) before
            // comparing.
            Assert.Equal(new[] { "U1", "U2" }, factory.GetCBMMarkingUnitDAO().LoadMarkingUnitsByMarkingPaper("MP1").OrderBy(u => u.SEQ).Select(u => u.SID));
            var items = factory.GetCBMMarkingItemDAO().LoadMarkingItemsByUnits(new[] { "U1", "U2" });
            Assert.Equal(2, items["U1"].Count);
            // The result is keyed first by unit SID, then by marking item SID, with a list of
            // standards under each item.
            Assert.Equal("STDI3", factory.GetCBMMarkingItemStandardDAO().LoadMarkingItemStandardsByUnits(new[] { "U2" })["U2"]["MI3"].Single().MARK_STANDARD);
            // Counting by T1 and P1 reaches all three items through testing MT1 and paper MP1.
            Assert.Equal(3, factory.GetCBMMarkingItemDAO().LoadMKItemRecordCountByTRPaperSID("T1", "P1"));
            Assert.Equal(3, factory.GetCBMMarkingItemStandardDAO().LoadMKItemStandardRecordCountByTRPaperSID("T1", "P1"));

            // Deletes run children first: standards, then items, units and the paper. Each returns
            // its row count: 3, 3, 2, 1.
            Assert.Equal(3, factory.GetCBMMarkingItemStandardDAO().DeleteMarkingItemStandardsByMKPaperSID("MP1"));
            Assert.Equal(3, factory.GetCBMMarkingItemDAO().DeleteMarkingItemsByMKPaperSID("MP1"));
            Assert.Equal(2, factory.GetCBMMarkingUnitDAO().DeleteMarkingUnitByMKPaperSID("MP1"));
            Assert.Equal(1, factory.GetCBMMarkingPaperDAO().DeleteMarkingPaperBySID("MP1"));
            Assert.Equal(0, factory.GetCBMMarkingPaperDAO().LoadMKPaperRecordCountByTRPaperSID("T1", "P1"));
        }

        // Paper, unit and entry results stored, read through the entry view, topic-numbered
        // and deleted for one candidate.
        [Fact]
        public void ResultsAreStoredQueriedTopicNumberedAndDeleted()
        {
            AddPaper();
            AddResult("C1", "R1");
            AddResult("C2", "R2");
            var entries = factory.GetCBMMarkingCandidateUnitResultEntryDAO();
            // R1 has one entry, on its U1 result. Single also proves that C2's entry is not mixed
            // in.
            var byPaperResult = Read(entries.LoadViewMKCandidateUnitResultEntriesByCPRSID("R1")).Single();
            // The view joins each entry to its unit and paper result, so it can return the
            // province, assessment and testing alongside the answer content.
            Assert.Equal(new[] { "R1U1", "R1", "11", "A1", "MT1", "B" },
                new[] { byPaperResult.CANDIDATE_UNIT_RESULT, byPaperResult.CANDIDATE_PAPER_RESULT, byPaperResult.PROVINCE_CODE, byPaperResult.ASSESSMENT, byPaperResult.TESTING, byPaperResult.ANSWER_CONTENT });
            Assert.Equal("R2E1", Read(entries.LoadViewMKCandidateUnitResultEntriesByCURSID("R2U1")).Single().SID);
            // Both candidates in A1/MT1 have one entry each, giving 2.
            Assert.Equal(2, Read(entries.LoadViewMKCandidateUnitResultEntriesByCandidateSIDs(new[] { "C1", "C2" }, "A1", "MT1")).Count);

            var papers = factory.GetCBMMarkingCandidatePaperResultDAO();
            // The return value is the number of paper results updated: both R1 and R2.
            Assert.Equal(2, papers.UpdateMKCPRTopicNosWithTrans(new[] { new KeyValuePair<string, string>("R1", "0103"), new KeyValuePair<string, string>("R2", "0210") }));
            using (var reader = papers.LoadMKCandidatePaperResultsByCandidateSID("C1", "A1", "MT1"))
            {
                Assert.True(reader.Read());
                var result = (WELSAVIO_CBM_MARKING_CANDIDATE_PAPER_RESULT)reader.ReadObject();
                Assert.Equal("0103", result.TOPICNO);
                // EMFS carries the 2f given positionally in AddResult.
                Assert.Equal(2f, result.EMFS);
            }

            // Deletes for C1 go from entries to unit results to paper results, with counts 1, 2
            // and 1 matching AddResult.
            Assert.Equal(1, entries.DeleteMKCandidateUnitResultEntriesByCandidateSID("C1", "A1", "MT1"));
            Assert.Equal(2, factory.GetCBMMarkingCandidateUnitResultDAO().DeleteMKCandidateUnitResultsByCandidateSID("C1", "A1", "MT1"));
            Assert.Equal(1, papers.DeleteMKCandidatePaperResultsByCandidateSID("C1", "A1", "MT1"));
            Assert.Empty(Read(entries.LoadViewMKCandidateUnitResultEntriesByCPRSID("R1")));
            // Only C2's paper result remains in MT1/A1.
            Assert.Equal(1, papers.LoadMarkingCandidatePaperResultCountByAssessment("MT1", "A1"));
        }

        // One unit result inserted through the SQL Server DAO keeps its details.
        [Fact]
        public void SqlServerUnitResultKeepsItsDetails()
        {
            // The SQL Server DAO expects its own table, so the test creates it in SQLite by hand,
            // with the columns the insert and load use.
            NSQLiteDatabase.ExecuteScript(file, "CREATE TABLE WELSAVIO_CBM_MARKING_CANDIDATE_UNIT_RESULTS (SID TEXT PRIMARY KEY, CANDIDATE_PAPER_RESULT TEXT, UNIT TEXT, CANDIDATE_UNIT_SEQ INTEGER, SCORE REAL, DETAILS TEXT, PARAMETERS TEXT, XF_BUNDLE INTEGER, ANSWER_STATE INTEGER, ERROR_CODE INTEGER);");
            var dao = new SqlServerUnitResultDAOOverSQLite(NSQLiteDatabase.FormatConnectionString(file));
            // DETAILS is stored as text and must come back unchanged.
            Assert.Equal(1, dao.InsertMarkingCandidateUnitResult(new WELSAVIO_CBM_MARKING_CANDIDATE_UNIT_RESULT { SID = "R1U1", CANDIDATE_PAPER_RESULT = "R1", UNIT = "U1", CANDIDATE_UNIT_SEQ = 1, SCORE = 2f, DETAILS = "1:2;2:0", ANSWER_STATE = 1 }));
            using (var reader = dao.LoadMKCandidateUnitResultsByCPRSID("R1"))
            {
                Assert.True(reader.Read());
                Assert.Equal("1:2;2:0", ((WELSAVIO_CBM_MARKING_CANDIDATE_UNIT_RESULT)reader.ReadObject()).DETAILS);
            }
        }

        // Province rows imported through the SQL Server DAO land in its province table.
        [Fact]
        public void SqlServerProvincesAreImportedFromAProvinceReader()
        {
            NSQLiteDatabase.ExecuteScript(file, "CREATE TABLE WELSAVIO_CBM_MARKING_PROVINCES (CODE TEXT PRIMARY KEY, NAME TEXT);");
            var rows = new DataTable();
            rows.Columns.Add("CODE");
            rows.Columns.Add("NAME");
            rows.Rows.Add("11", "北京");
            var dao = new SqlServerProvinceDAOOverSQLite(NSQLiteDatabase.FormatConnectionString(file));
            // Import takes any IDataReader. Here it is a DataTable reader holding one row.
            Assert.Equal(1, dao.ImportMKProvinceRecords(rows.CreateDataReader()));
            Assert.Equal("北京", dao.LoadMarkingProvincesOrderByCode().Single().NAME);
        }

        // An item-level joint standard over interactions X2 and X1 of item I1 is filed under X1,
        // the earlier one, and every interaction of the item is a key, whether or not X2 has a
        // mark row of its own.
        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void SqlServerStatItemsFileAJointStandardUnderItsEarliestInteraction(bool ownMarkRowForX2)
        {
            // A minimal item bank: item I1 with one sub-item SI1 and two interactions, X1 at Seq 1
            // and X2 at Seq 2.
            NSQLiteDatabase.ExecuteScript(file, "CREATE TABLE Item (SID TEXT, Code TEXT, PlainText TEXT, FamilyCode TEXT, Body TEXT, SubCount INTEGER);"
                + "CREATE TABLE SubItem (SID TEXT, ItemSID TEXT, Seq INTEGER);"
                + "CREATE TABLE Interaction (SID TEXT, SubItemSID TEXT, Seq INTEGER);"
                + "CREATE TABLE Interaction_ChoiceInteraction (SID TEXT, MaxChoices INTEGER, Prompt TEXT, Body TEXT);"
                + "CREATE TABLE ItemMark (SID TEXT, ItemSID TEXT, SubItemSID TEXT, InteractionSID TEXT, MarkXml TEXT);"
                + "INSERT INTO Item VALUES ('I1', 'C1', 'Q', '01', '<p>Q</p>', 1);"
                + "INSERT INTO SubItem VALUES ('SI1', 'I1', 1);"
                + "INSERT INTO Interaction VALUES ('X1', 'SI1', 1);"
                + "INSERT INTO Interaction VALUES ('X2', 'SI1', 2);");
            // J1 holds one rule per interaction, added X2 first. That order is kept in its
            // interaction list even though the standard is keyed under X1.
            var joint = new EvaluationMarkStandard("J1", new MarkCoefficientFeedback(MarkCoefficient.Zero));
            var own = new EvaluationMarkStandard("S2", new MarkCoefficientFeedback(MarkCoefficient.Zero));
            foreach (string interaction in new[] { "X2", "X1" })
            {
                joint.MarkRules.Add(new SimpleMarkCoefficientRule(new MarkCoefficientFeedback(MarkCoefficient.Make(1)), new StringMarkAnswer(interaction, "A"), new StringEqualMatchOperator()));
            }
            // S2 concerns only X2 and is stored in a separate mark row, when the theory case asks
            // for one.
            own.MarkRules.Add(new SimpleMarkCoefficientRule(new MarkCoefficientFeedback(MarkCoefficient.Make(1)), new StringMarkAnswer("X2", "B"), new StringEqualMatchOperator()));
            Database db = EntLibDatabaseGenerator.CreateDatabase(NSQLiteDatabase.FormatConnectionString(file), EntLibDatabaseProvider.SQLite);
            // Row M1 is item-level: its sub-item and interaction are null, and its XML is a list
            // holding the joint standard.
            var marks = new List<object[]> { new object[] { "M1", null, null, ProfileFacade.SaveMarkStandardListToString(new List<MarkStandardBase> { joint }) } };
            if (ownMarkRowForX2)
            {
                marks.Add(new object[] { "M2", "SI1", "X2", ProfileFacade.SaveMarkStandardToString(own) });
            }
            foreach (object[] mark in marks)
            {
                // The mark XML is passed as a parameter, which avoids quoting the serialized
                // standard inside the SQL text.
                var insert = db.GetSqlStringCommand("INSERT INTO ItemMark VALUES (@SID, 'I1', @SubItemSID, @InteractionSID, @MarkXml)");
                db.AddInParameter(insert, "SID", DbType.String, mark[0]);
                db.AddInParameter(insert, "SubItemSID", DbType.String, mark[1]);
                db.AddInParameter(insert, "InteractionSID", DbType.String, mark[2]);
                db.AddInParameter(insert, "MarkXml", DbType.String, mark[3]);
                db.ExecuteNonQuery(insert);
            }

            // Stats are built for item I1 alone and without paper info. The test keeps only the
            // map from interaction to standard SID to that standard's interactions.
            var points = new SqlServerStatDAOForQBOverSQLite(NSQLiteDatabase.FormatConnectionString(file)).BuildingMKStatItemsFromQB_NoPaperInfo(new List<string> { "I1" }).Single().Dic_Interaction_MarkStandard_InteractionList;

            // X2 is a key even when no standard is filed under it.
            Assert.Equal(new[] { "X1", "X2" }, points.Keys);
            Assert.Equal(new[] { "X2", "X1" }, points["X1"]["J1"]);
            // X2's map holds S2 only when its own mark row exists, and is otherwise empty.
            Assert.Equal(ownMarkRowForX2 ? new[] { "S2" } : new string[0], points["X2"].Keys);
        }

        // The metadata of a paper copied from the SQLite store into the in-memory DataSet
        // store, where it is found again by test paper.
        [Fact]
        public void MetadataIsCopiedIntoTheDataSetCache()
        {
            AddPaper();
            // The cache is an in-memory DataSet database named MT1_P1, with its own DAO factory.
            var cache = new ADONetDSNCRECBMMKDAOFactory(ADONetDSNCRECBMMKDatabase.CreateDatabase("MT1_P1").DataSet);
            // Each export reader is disposed after its import, before the next table is read.
            using (IDataReader reader = factory.GetCBMMarkingPaperDAO().ExportMKPaperRecordsByTRPaperSID("T1", "P1"))
            {
                Assert.Equal(1, cache.GetCBMMarkingPaperDAO().ImportMKPaperRecords(reader));
            }
            using (IDataReader reader = factory.GetCBMMarkingUnitDAO().ExportMKUnitRecordsByTRPaperSID("T1", "P1"))
            {
                Assert.Equal(2, cache.GetCBMMarkingUnitDAO().ImportMKUnitRecords(reader));
            }
            using (IDataReader reader = factory.GetCBMMarkingItemDAO().ExportMKItemRecordsByTRPaperSID("T1", "P1"))
            {
                Assert.Equal(3, cache.GetCBMMarkingItemDAO().ImportMKItemRecords(reader));
            }
            Assert.Equal(3, cache.GetCBMMarkingItemDAO().LoadMKItemRecordCountByTRPaperSID("T1", "P1"));
            // The unknown paper P9 gives 0 rather than an error.
            Assert.Equal(0, cache.GetCBMMarkingUnitDAO().LoadMKUnitRecordCountByTRPaperSID("T1", "P9"));
            Assert.Equal(3, cache.GetCBMMarkingItemDAO().DeleteMKItemRecordsByTRPaperSID("T1", "P1"));
        }

        // The assessment list of a testing is split by whether manual-marking data exists.
        [Theory]
        [InlineData(true, "A1")]
        [InlineData(false, "A2")]
        public void AssessmentsAreFilteredByManualState(bool manual, string expected)
        {
            var dao = factory.GetCBMMarkingAssessmentDAO();
            dao.InsertMarkingAssessment(new WELSAVIO_CBM_MARKING_ASSESSMENT { SID = "A1", MK_TESTING = "MT1", NAME = "a", CODE = "1", MANUAL_EXIST_STATE = true, TR_ASSESSMENT_SID = "TA1" });
            dao.InsertMarkingAssessment(new WELSAVIO_CBM_MARKING_ASSESSMENT { SID = "A2", MK_TESTING = "MT1", NAME = "b", CODE = "2", MANUAL_EXIST_STATE = false, TR_ASSESSMENT_SID = "TA2" });
            // Single also checks that exactly one assessment matches each flag value.
            Assert.Equal(expected, dao.LoadMarkingAssessmentsByManualExistState("MT1", manual).Single().SID);
        }

        // Export and delete by test-run assessment touch only that assessment's row.
        [Fact]
        public void AssessmentRecordsAreExportedAndDeletedByTestRunAssessment()
        {
            var dao = factory.GetCBMMarkingAssessmentDAO();
            dao.InsertMarkingAssessment(new WELSAVIO_CBM_MARKING_ASSESSMENT { SID = "A1", MK_TESTING = "MT1", TR_ASSESSMENT_SID = "TA1" });
            dao.InsertMarkingAssessment(new WELSAVIO_CBM_MARKING_ASSESSMENT { SID = "A2", MK_TESTING = "MT1", TR_ASSESSMENT_SID = "TA2" });
            using (IDataReader reader = dao.ExportMKAssessmentRecordsByTRAssessmentSID("T1", "TA2"))
            {
                // Only TA2's row is exported, even though both rows share testing MT1.
                Assert.Equal("A2", WELSAVIO_CBM_MARKING_ASSESSMENT.MakeAllFromDataReader(reader).Single().SID);
            }
            Assert.Equal(1, dao.DeleteMKAssessmentRecordsByTRAssessmentSID("T1", "TA1"));
            // Deleting TA1 leaves the single A2 row.
            Assert.Equal(1, dao.LoadMKAssessmentRecordCountByAll());
        }

        // An empty candidate list reads no entries rather than building an empty IN list.
        [Fact]
        public void NoCandidatesReadNoEntries()
        {
            AddPaper();
            AddResult("C1", "R1");
            // An empty array is passed, so the reader must still be valid and yield no rows.
            var reader = factory.GetCBMMarkingCandidateUnitResultEntryDAO().LoadViewMKCandidateUnitResultEntriesByCandidateSIDs(new string[0], "A1", "MT1");
            Assert.Empty(Read(reader));
        }

        // The topic-number job builds raw SQL from the factory's table-name getters and runs it through the command
        // DAO: every name must be a table of the store.
        [Fact]
        public void CommandDAORunsSqlOverTheFactoryTableNames()
        {
            AddPaper();
            AddResult("C1", "R1");
            var command = factory.GetCommandExecuteDAO();
            // The getters' order matches the expected counts below: paper results, unit results,
            // entries, units, items and standards.
            var names = new[] { factory.GetTableName_MKCPRS(), factory.GetTableName_MKCURS(), factory.GetTableName_MKCURES(), factory.GetTableName_MKUS(), factory.GetTableName_MKIS(), factory.GetTableName_MKISS() };
            // Counts trace the seed data: 1 paper result, 2 unit results and 1 entry from
            // AddResult, then 2 units, 3 items and 3 standards from AddPaper. ExecuteScalar
            // returns an object, so each count is converted to long before comparing.
            Assert.Equal(new long[] { 1, 2, 1, 2, 3, 3 }, names.Select(n => Convert.ToInt64(command.ExecuteScalar("select count(*) from " + n))));
        }

        // The config store's connection string names the config database.
        [Fact]
        public void ConfigDatabaseConnectionStringNamesTheConfigDatabase()
        {
            // The template's {0} is filled with the config database's name.
            Assert.Equal("Initial Catalog=TALVEVEX_WELSAVIO_CBM_CONFIG", NCRECBMDatabaseName.GetCBMConfigDbConnectionString(new CBMDatabaseConnectionStringTemplate("Initial Catalog={0}")));
        }

        // A paper's metadata copied by test paper into a second SQLite store, then removed
        // there by test paper again, children first.
        [Fact]
        public void MetadataIsCopiedBetweenStoresAndRemovedByTestPaper()
        {
            AddPaper();
            // A second store with its own GUID name. The finally block removes it even when an
            // assert fails.
            string destFile = Path.Combine(Path.GetTempPath(), "cbm_" + Guid.NewGuid().ToString("N") + ".db");
            try
            {
                NCRECBMEmbeddedResource.CreateSQLiteTables(destFile);
                var dest = new EntLibSQLiteNCRECBMMKDAOFactory(NSQLiteDatabase.FormatConnectionString(destFile));
                using (IDataReader reader = factory.GetCBMMarkingPaperDAO().ExportMKPaperRecordsByTRPaperSID("T1", "P1"))
                {
                    // Copy order is paper, units, items, standards, the same parent-before-child
                    // order used elsewhere.
                    dest.GetCBMMarkingPaperDAO().ImportMKPaperRecordsForBatch(reader);
                }
                using (IDataReader reader = factory.GetCBMMarkingUnitDAO().ExportMKUnitRecordsByTRPaperSID("T1", "P1"))
                {
                    dest.GetCBMMarkingUnitDAO().ImportMKUnitRecordsForBatch(reader);
                }
                using (IDataReader reader = factory.GetCBMMarkingItemDAO().ExportMKItemRecordsByTRPaperSID("T1", "P1"))
                {
                    dest.GetCBMMarkingItemDAO().ImportMKItemRecordsForBatch(reader);
                }
                using (IDataReader reader = factory.GetCBMMarkingItemStandardDAO().ExportMKItemStandardRecordsByTRPaperSID("T1", "P1"))
                {
                    dest.GetCBMMarkingItemStandardDAO().ImportMKItemStandardRecordsForBatch(reader);
                }
                // Only the unit SIDs are read, and they are sorted since their order is not relied
                // on.
                Assert.Equal(new[] { "U1", "U2" }, dest.GetCBMMarkingUnitDAO().LoadMarkingUnitSIDsByMarkingPaper("MP1").OrderBy(x => x));
                // Removal in the copy runs children first, with counts 3, 3, 2 and 1 matching what
                // was copied.
                Assert.Equal(3, dest.GetCBMMarkingItemStandardDAO().DeleteMKItemStandardRecordsByTRPaperSID("T1", "P1"));
                Assert.Equal(3, dest.GetCBMMarkingItemDAO().DeleteMKItemRecordsByTRPaperSID("T1", "P1"));
                Assert.Equal(2, dest.GetCBMMarkingUnitDAO().DeleteMKUnitRecordsByTRPaperSID("T1", "P1"));
                Assert.Equal(1, dest.GetCBMMarkingPaperDAO().DeleteMKPaperRecordsByTRPaperSID("T1", "P1"));
            }
            finally
            {
                File.Delete(destFile);
            }
        }
    }
}
