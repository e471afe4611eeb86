/*
 * Exercises the CBT data layer's SQLite DAOs end to end. Each test creates a Package, which copies
 * the embedded template to a new temp file and builds a DAO factory on it, so no test sees
 * another's rows. DAOs come from package.Factory and share that file. A few tests cast them to the
 * concrete EntLib SQLite classes and call members through those types. Beyond per-entity insert,
 * load, update and delete, the tests cover several cases: moving one testing's rows between two
 * packages through an exported IDataReader, batch-importing entity lists, caller SQL with
 * parameters, ambient versus DAO-owned transactions, a file password change, and connection-string
 * formatting.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Transactions;
using TelleRio.SubSystem.CBT.DAL.DAO.Common.NSQLite;
using TelleRio.SubSystem.CBT.DAL.DAO.Imp.EntLib.NSQLite;
using TelleRio.SubSystem.CBT.DAL.DAO.Inf;
using TelleRio.SubSystem.CBT.DAL.Entity;
using TelleRio.SubSystem.CBT.DAL.Util;
using Xunit;

namespace TelleRio.SubSystem.CBT.DAL.Tests
{
    public class DataLayerTests
    {
        /// <summary>
        /// Builds a testing row for exam E1 with using state 1, version 1 and a one-year effective
        /// range. The name is "testing " plus the SID, which the import test reads back as "testing
        /// T1". The exam E1 is what the query by exam and using state filters on.
        /// </summary>
        private static CBT_TR_TESTING Testing(string sid)
        {
            return new CBT_TR_TESTING { SID = sid, EXAM = "E1", NAME = "testing " + sid, CODE = "C" + sid, USING_STATE = 1,
                EFFECTIVE_BEGIN_TIME = new DateTime(2026, 1, 1), EFFECTIVE_END_TIME = new DateTime(2026, 12, 31), VERSION_SEQ = 1 };
        }

        // Exam master data inserted, loaded, updated and deleted.
        [Fact]
        public void ExamIsInsertedLoadedUpdatedAndDeleted()
        {
            using (Package package = new Package())
            {
                ICBTTRExamDAO dao = package.Factory.GetCBTTRExamDAO();
                // InsertTRExam returns the number of rows written, 1 here. The fourth constructor
                // argument is the CODE that is read back and counted by code below.
                Assert.Equal(1, dao.InsertTRExam(new CBT_TR_EXAM("E1", DateTime.Now, "Exam", "EX1", "icon", "me", 1)));
                Assert.Equal("EX1", dao.LoadTRExamBySID("E1").CODE);
                Assert.Equal(1, dao.LoadTRExamCountByCode("EX1"));
                dao.UpdateTRExamUsingStateBySID("E1", 2);
                // The update's own return value is not checked; the new state is read back through
                // the using-state query instead.
                Assert.Equal(2, dao.LoadTRExamUsingStateBySID("E1"));
                Assert.Equal(1, dao.DeleteTRExamBySID("E1"));
                // A SID with no row loads as null rather than throwing, which is how the delete is
                // confirmed.
                Assert.Null(dao.LoadTRExamBySID("E1"));
            }
        }

        // Testings, settings and key/values.
        [Fact]
        public void TestingSettingAndKeyValueAreKept()
        {
            using (Package package = new Package())
            {
                ICBTTRTestingDAO testingDAO = package.Factory.GetCBTTRTestingDAO();
                testingDAO.InsertTRTesting(Testing("T1"));
                testingDAO.UpdateTRTestingUsingStateBySID("T1", 3);
                Assert.Equal(3, testingDAO.LoadTRTestingBySID("T1").USING_STATE);
                // Only T1 exists, with EXAM E1 from Testing() and state 3 after the update, so the
                // query yields exactly that one SID, compared element by element.
                Assert.Equal(new[] { "T1" }, testingDAO.LoadTRTestingsByExamAndUsingState("E1", 3).Select(t => t.SID));

                ICBTTRSettingDAO settingDAO = package.Factory.GetCBTTRSettingDAO();
                settingDAO.InsertTRSettingEntry(new CBT_TR_SETTING_ENTRY("port", "80"));
                // The entry is matched by its param name, so this replaces 80 with 8080 in the
                // same row.
                settingDAO.UpdateTRTestingEntry(new CBT_TR_SETTING_ENTRY("port", "8080"));
                Assert.Equal("8080", settingDAO.LoadTRSettingEntryByParamName("port").PARAM_VALUE);

                ICBTTRKeyValueDAO keyValueDAO = package.Factory.GetCBTTRKeyValueDAO();
                keyValueDAO.InsertKeyValue(new CBT_TR_KEYVALUE { KEY = "k", VALUE = "v1" });
                keyValueDAO.UpdateKeyValueByKey(new CBT_TR_KEYVALUE { KEY = "k", VALUE = "v2" });
                Assert.Equal("v2", keyValueDAO.LoadValueByKey("k"));
                Assert.Equal(1, keyValueDAO.DeleteKeyValueByKey("k"));
            }
        }

        // A testing's version rows keep their sequence and text content.
        [Fact]
        public void TestingVersionKeepsItsSequenceAndContent()
        {
            using (Package package = new Package())
            {
                // The version methods are called through the concrete SQLite testing DAO, so this
                // cast throws InvalidCastException if the factory returns any other type.
                EntLibSQLiteCBTTRTestingDAO dao = (EntLibSQLiteCBTTRTestingDAO)package.Factory.GetCBTTRTestingDAO();
                // The fourth argument, 2, comes back as SEQ and the fifth as CONTENT, stored and
                // returned as the same text.
                Assert.Equal(1, dao.InsertTRTestingVersion(new CBT_TR_TESTING_VERSION("V1", DateTime.Now, "T1", 2, "<testing version='2'/>")));
                // Single() demands exactly one version row for T1, so the fresh package must hold
                // none before the insert.
                CBT_TR_TESTING_VERSION version = dao.LoadTRTestingVersionsByTesting("T1").Single();
                Assert.Equal(2, version.SEQ);
                Assert.Equal("<testing version='2'/>", version.CONTENT);
            }
        }

        // Hosts found by MAC and IP within their testing only.
        [Fact]
        public void HostsAreFoundByMacAndIpWithinTheirTesting()
        {
            using (Package package = new Package())
            {
                ICBTTRHostDAO dao = package.Factory.GetCBTTRHostDAO();
                dao.InsertHost(new CBT_TR_HOST("H1", "pc1", "00:11", "10.0.0.1", "T1"));
                dao.InsertHost(new CBT_TR_HOST("H2", "pc2", "00:22", "10.0.0.2", "T2"));
                // Lookups take the testing SID first, so a MAC or IP is searched only within that
                // testing.
                Assert.Equal("H1", dao.LoadHostByMAC("T1", "00:11").SID);
                Assert.Null(dao.LoadHostByIP("T1", "10.0.0.2"));
                Assert.Equal(1, dao.LoadHostCountByIP("T2", "10.0.0.2"));
                // Each testing holds one host, so the two counts sum to 1 + 1 = 2.
                Assert.Equal(2, dao.LoadHostsByTesting("T1").Count + dao.LoadHostsByTesting("T2").Count);
            }
        }

        // A session's state, token and login are recorded.
        [Fact]
        public void SessionStateTokenAndLoginAreRecorded()
        {
            using (Package package = new Package())
            {
                ICBTTRSessionDAO dao = package.Factory.GetCBTTRSessionDAO();
                dao.InsertSession(new CBT_TR_SESSION { SID = "S1", CREATE_TIME = DateTime.Now, CREATE_ACCOUNT = "C1", SESSION_STATE = 0, USING_STATE = 1, TESTING = "T1", TESTING_VERSION = 1 });
                dao.UpdateSessionState("S1", 2);
                dao.UpdateSessionCurrentToken("S1", "tok");
                dao.UpdateSessionLoginAddress("S1", "10.0.0.9");
                dao.UpdateSessionLoginLastCommTimeWithCurrentTime("S1");
                Assert.Equal("S1", dao.LoadSessionSIDByCurrToken("tok"));
                Assert.Equal(2, dao.LoadSessionBySID("S1").SESSION_STATE);
                // Login address and last-communication time are read from a login record keyed by
                // the session SID, not from the session row.
                CBT_TR_SESSION_LOGIN login = dao.LoadSessionLoginBySessionSID("S1");
                Assert.Equal("10.0.0.9", login.LOGIN_ADDRESS);
                // The time was set from the current time, so it only has to be later than five
                // minutes ago.
                Assert.True(login.LOGIN_LAST_COMM_TIME > DateTime.Now.AddMinutes(-5));
                // The arguments are the testing and creating account the session was inserted
                // with; S1 is the only candidate.
                Assert.Equal("S1", dao.LoadLastSessionSIDByCreateAccountSIDAndMaxCreateTime("T1", "C1"));
            }
        }

        // A testing's records move from one package to another through Export/Import.
        [Fact]
        public void TestingIsExportedAndImported()
        {
            // Two packages, each its own temp file, act as server and local; both files are
            // deleted when the using blocks end.
            using (Package server = new Package())
            using (Package local = new Package())
            {
                server.Factory.GetCBTTRTestingDAO().InsertTRTesting(Testing("T1"));
                server.Factory.GetCBTTRTestingDAO().InsertTRTesting(Testing("T2"));
                server.Factory.GetCBTTRHostDAO().InsertHost(new CBT_TR_HOST("H1", "pc1", "00:11", "10.0.0.1", "T1"));

                // The export yields an open reader over T1's testing rows. The import reads it
                // into the local package and returns 1, so T2 never reaches local.
                using (IDataReader reader = server.Factory.GetCBTTRTestingDAO().ExportTestingRecordsByTesting("T1"))
                {
                    Assert.Equal(1, local.Factory.GetCBTTRTestingDAO().ImportTestingRecords(reader));
                }
                // Hosts move the same way; the reader is disposed only after the batch import has
                // read it.
                using (IDataReader reader = server.Factory.GetCBTTRHostDAO().ExportHostRecordsByTesting("T1"))
                {
                    Assert.Equal(1, local.Factory.GetCBTTRHostDAO().ImportHostRecordsForBatch(reader));
                }
                Assert.Equal("testing T1", local.Factory.GetCBTTRTestingDAO().LoadTRTestingBySID("T1").NAME);
                Assert.Null(local.Factory.GetCBTTRTestingDAO().LoadTRTestingBySID("T2"));
                Assert.Equal("pc1", local.Factory.GetCBTTRHostDAO().LoadHostBySID("H1").NAME);
                // Deleting T1's hosts on the server returns 1 and leaves the local copy alone,
                // since the packages are separate files.
                Assert.Equal(1, server.Factory.GetCBTTRHostDAO().DeleteHostRecordsByTesting("T1"));
            }
        }

        // Entity lists are imported as a batch through the object-list reader.
        [Fact]
        public void EntityListIsImportedAsBatch()
        {
            using (Package package = new Package())
            {
                // The batch import takes the entity list together with the host table name and
                // field list from Struct.TABLE_CBT_TR_HOSTS.
                EntLibSQLiteCBTTRHostDAO dao = (EntLibSQLiteCBTTRHostDAO)package.Factory.GetCBTTRHostDAO();
                List<CBT_TR_HOST> hosts = new List<CBT_TR_HOST> { new CBT_TR_HOST("H1", "pc1", "m1", null, "T1"), new CBT_TR_HOST("H2", "pc2", "m2", "ip2", "T1") };
                Assert.Equal(2, dao.ImportRecordsForBatch(hosts, Struct.TABLE_CBT_TR_HOSTS.NAME, Struct.TABLE_CBT_TR_HOSTS.GetFields()));
                // H1 was built with a null IP and loads back as null.
                Assert.Null(dao.LoadHostBySID("H1").IP);
                Assert.Equal(2, dao.LoadHostsByTesting("T1").Count);
            }
        }

        /// <summary>
        /// FormatParamsToString wraps each value in single quotes, doubles any quote inside, and
        /// joins the values with commas. For example, "o'k" becomes 'o''k', and an empty array
        /// gives an empty string.
        /// </summary>
        [Theory]
        [InlineData(new string[0], "")]
        [InlineData(new[] { "a" }, "'a'")]
        [InlineData(new[] { "a", "o'k" }, "'a','o''k'")]
        public void InListTextQuotesEachValue(string[] values, string expected)
        {
            Assert.Equal(expected, SQLHelper.FormatParamsToString(values));
        }

        // Caller SQL with typed parameters, as reader, scalar, DataSet and count.
        [Fact]
        public void CallerSqlRunsWithParameters()
        {
            using (Package package = new Package())
            {
                ICommandExecuteDAO dao = package.Factory.GetCommandExecuteDAO();
                // The quoted "a'b" is bound to @KEY as a typed parameter, not pasted into the SQL
                // text, so it needs no escaping.
                CommandParameterDictionary parameters = new CommandParameterDictionary()
                    .AddCommandParameter(DBCommandParameter.FromString("KEY", "a'b"))
                    .AddCommandParameter(DBCommandParameter.FromString("VALUE", "1"));
                Assert.Equal(1, dao.ExecuteNonQuery("insert into CBT_TR_KEYVALUES([KEY],[VALUE]) values(@KEY,@VALUE)", parameters));
                CommandParameterDictionary byKey = new CommandParameterDictionary().AddCommandParameter(DBCommandParameter.FromString("KEY", "a'b"));
                // The scalar is the stored VALUE text "1", compared as a string.
                Assert.Equal("1", dao.ExecuteScalar("select [VALUE] from CBT_TR_KEYVALUES where [KEY]=@KEY", byKey));
                Assert.Equal(1, dao.ExecuteDataSet("select * from CBT_TR_KEYVALUES where [KEY]=@KEY", byKey).Tables[0].Rows.Count);
                using (IDataReader reader = dao.ExecuteReader("select count(*) from CBT_TR_KEYVALUES"))
                {
                    Assert.True(reader.Read());
                    // SQLite returns count(*) as a 64-bit integer, so the expected value must be
                    // 1L; an int 1 would not equal the boxed long.
                    Assert.Equal(1L, reader[0]);
                }
            }
        }

        // DAO statements inside an ambient transaction share one connection and roll back
        // together; an explicit Begin/Rollback on a DAO ends its own transaction.
        [Fact]
        public void AmbientTransactionRollsBackEveryStatement()
        {
            using (Package package = new Package())
            {
                // The scope is disposed without Complete, so everything written inside it is
                // rolled back.
                using (TransactionScope scope = TransactionScopeFactory.MakeDefault())
                {
                    package.Factory.GetCBTTRExamDAO().InsertTRExam(new CBT_TR_EXAM("E1", DateTime.Now, "Exam", "EX1", null, null, 1));
                    package.Factory.GetCBTTRTestingDAO().InsertTRTesting(Testing("T1"));
                    Assert.Equal(1, package.Factory.GetCBTTRExamDAO().LoadTRExamCountBySID("E1"));
                }
                // Both the exam and the testing are gone, though different DAO instances wrote
                // them.
                Assert.Equal(0, package.Factory.GetCBTTRExamDAO().LoadTRExamCountBySID("E1"));
                Assert.Equal(0, package.Factory.GetCBTTRTestingDAO().LoadTRTestingCountBySID("T1"));

                EntLibSQLiteCBTTRExamDAO dao = (EntLibSQLiteCBTTRExamDAO)package.Factory.GetCBTTRExamDAO();
                // Begin opens a transaction owned by this DAO; a second Begin while it is open
                // throws InvalidOperationException.
                dao.Begin();
                Assert.True(dao.InTransaction);
                Assert.Throws<InvalidOperationException>(() => dao.Begin());
                // After Rollback the DAO holds no transaction and its connection still validates.
                dao.Rollback();
                Assert.False(dao.InTransaction);
                Assert.True(dao.ValidateConnection());
            }
        }

        // Inside an ambient transaction a DAO holds no transaction of its own, so ending or
        // disposing it there leaves the ambient work to the scope.
        [Fact]
        public void DaoEndedInsideAnAmbientTransactionLeavesItToTheScope()
        {
            using (Package package = new Package())
            {
                using (TransactionScope scope = TransactionScopeFactory.MakeDefault())
                {
                    EntLibSQLiteCBTTRExamDAO dao = (EntLibSQLiteCBTTRExamDAO)package.Factory.GetCBTTRExamDAO();
                    dao.InsertTRExam(new CBT_TR_EXAM("E1", DateTime.Now, "Exam", "EX1", null, null, 1));
                    // Commit and Dispose inside the scope leave the insert pending; only
                    // scope.Complete makes it last, as the count of 1 afterwards shows.
                    dao.Commit();
                    dao.Dispose();
                    scope.Complete();
                }
                Assert.Equal(1, package.Factory.GetCBTTRExamDAO().LoadTRExamCountBySID("E1"));
            }
        }

        // A package file is created from the template and its password changed; it then
        // opens only with the password.
        [Fact]
        public void PackagePasswordIsChanged()
        {
            using (Package package = new Package())
            {
                package.Factory.GetCBTTRExamDAO().InsertTRExam(new CBT_TR_EXAM("E1", DateTime.Now, "Exam", "EX1", null, null, 1));
                // The password is changed on the file itself, while the package's factory keeps
                // its connection string without a password.
                SQLHelper.ChangeDBPassword(package.FilePath, "secret");

                ICBTTRExamDAO withPassword = new EntLibSQLiteCBTTRDAOFactory(NSQLiteDatabase.FormatConnectionString(package.FilePath, "secret")).GetCBTTRExamDAO();
                Assert.Equal("Exam", withPassword.LoadTRExamBySID("E1").NAME);
                // The password-less factory can no longer read the file; ThrowsAny accepts any
                // exception type.
                Assert.ThrowsAny<System.Exception>(() => package.Factory.GetCBTTRExamDAO().LoadTRExamBySID("E1"));
            }
        }

        // The SQL Server family is made from a connection string; with no server a DAO's
        // connection check fails without throwing.
        [Fact]
        public void SqlServerFamilyReportsAnUnreachableServer()
        {
            // The string targets localhost port 1 with a two-second connect timeout, so the check
            // ends quickly when nothing answers.
            ICBTTRDAOFactory factory = new TelleRio.SubSystem.CBT.DAL.DAO.Imp.EntLib.MSSQL.EntLibMSSQLCBTTRDAOFactory("Data Source=localhost,1;Initial Catalog=CBT;Integrated Security=False;User ID=sa;Password=x;Connect Timeout=2");
            Assert.Equal("CBT_TR_CANDIDATES", factory.GetCBTTRCandidateTableName());
            // ValidateConnection is reached through IEntLibDAO and reports the failed connect as
            // false.
            Assert.False(((TelleRio.SubSystem.CBT.DAL.DAO.Common.EntLib.IEntLibDAO)factory.GetCBTTRExamDAO()).ValidateConnection());
        }

        /// <summary>
        /// A password is appended only when it is non-blank, so null and a single space both give
        /// the path alone. The comparison ignores case.
        /// </summary>
        [Theory]
        [InlineData("/data/p.db", null, "data source=/data/p.db")]
        [InlineData("p.db", " ", "data source=p.db")]
        [InlineData("p.db", "pw", "data source=p.db;password=pw")]
        public void ConnectionStringCarriesPasswordOnlyWhenGiven(string path, string password, string expected)
        {
            Assert.Equal(expected, NSQLiteDatabase.FormatConnectionString(path, password), StringComparer.OrdinalIgnoreCase);
        }
    }
}
