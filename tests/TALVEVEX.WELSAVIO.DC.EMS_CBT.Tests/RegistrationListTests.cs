/*
 * Exercises the SQLite registration-list access objects against a throwaway database built from
 * the table script embedded in the data-access assembly. Rows are fed in through an IDataReader
 * over an in-memory DataTable whose columns follow the table's field list. The tests import a
 * registration list and a reference list for one or two testings. They then check keyword search,
 * deletion, and the per-province and per-center counts of missing, extra and differently named
 * candidates.
 */
using System;
using System.Data;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using TALVEVEX.WELSAVIO.DC.EMS_CBT.DAL.DAO.Imp.EntLib.NSQLite;
using TALVEVEX.WELSAVIO.DC.EMS_CBT.DAL.DAO.Inf;
using TALVEVEX.WELSAVIO.DC.EMS_CBT.DAL.Entity;
using TALVEVEX.WELSAVIO.DC.EMS_CBT.DAL.Struct;
using TelleRio.SubSystem.CBT.DAL.DAO.Common.NSQLite;
using Xunit;

namespace TALVEVEX.WELSAVIO.DC.EMS_CBT.Tests
{
    public class RegistrationListTests : IDisposable
    {
        /// <summary>
        /// Each instance gets a fresh GUID-named file, and xUnit builds a new instance for each
        /// test, so every test starts from empty tables.
        /// </summary>
        private readonly string file = Path.Combine(Path.GetTempPath(), "bmk_" + Guid.NewGuid().ToString("N") + ".db");
        private readonly INCREODIDAOFactory factory;

        public RegistrationListTests()
        {
            // The store the test makes: a SQLite file with the shipped registration tables.
            NSQLiteDatabase.CreateFile(file);
            string script;
            // The table script ships as an embedded resource of the assembly that defines
            // WELSAVIO_BMK.
            using (Stream stream = typeof(WELSAVIO_BMK).Assembly.GetManifestResourceStream("TALVEVEX.WELSAVIO.DC.EMS_CBT.Resource.SQLite.WELSAVIO_BMK_TABLES.sql"))
            using (StreamReader reader = new StreamReader(stream))
            {
                script = reader.ReadToEnd();
            }
            using (SQLiteConnection connection = new SQLiteConnection(NSQLiteDatabase.FormatConnectionString(file)))
            {
                connection.Open();
                // The whole script runs as one command, so every table exists before the factory
                // opens its own connections.
                new SQLiteCommand(script, connection).ExecuteNonQuery();
            }
            factory = new NSQLiteNCREODIDAOFactory(NSQLiteDatabase.FormatConnectionString(file));
        }

        public void Dispose()
        {
            File.Delete(file);
        }

        /// <summary>
        /// Registration rows (ZKZH, XM) of testing T1; characters 5-10 of ZKZH are the center code.
        /// </summary>
        private static IDataReader Rows(params string[] zkzhAndName)
        {
            return RowsOf("T1", zkzhAndName);
        }

        /// <summary>
        /// The same rows for the given testing.
        /// </summary>
        private static IDataReader RowsOf(string testing, params string[] zkzhAndName)
        {
            // Columns come from the table's field list, so the reader exposes every column.
            // Columns not set below stay DBNull.
            DataTable table = new DataTable();
            foreach (var field in TABLE_WELSAVIO_BMK.GetFields())
            {
                table.Columns.Add(field.Name);
            }
            for (int i = 0; i < zkzhAndName.Length; i += 2)
            {
                DataRow row = table.NewRow();
                row["ZKZH"] = zkzhAndName[i];
                row["XM"] = zkzhAndName[i + 1];
                row["SFZH"] = "ID" + i;
                row["SJKCH"] = "1";
                row["SJPC"] = "1";
                // Arguments alternate number and name, two per row. Seat numbers run 1, 2, 3 in
                // that order, and SFZH uses the even index, giving ID0, ID2, ID4.
                row["ZWH"] = (i / 2 + 1).ToString();
                row["TESTING"] = testing;
                table.Rows.Add(row);
            }
            return table.CreateDataReader();
        }

        // The registration list of a testing kept, searched and partly removed.
        [Fact]
        public void RegistrationListIsKeptSearchedAndDeleted()
        {
            INCREODIBmkDAO dao = factory.GetNCREODIBmkDAO();
            // The first two numbers share center 110101, and the third falls in center 120201.
            Assert.Equal(3, dao.ImportBmkRecords(Rows("2401110101001", "Zhang San", "2401110101002", "Li Si", "2401120201001", "Wang Wu")));

            using (IDataReader reader = dao.ExportBmkRecordsByKeyword("Li", "T1"))
            {
                // Only Li Si's row matches the keyword.
                Assert.Equal("2401110101002", WELSAVIO_BMK.MakeAllFromDataReader(reader).Single().ZKZH);
            }
            // Deleting by number returns the count removed, which leaves two T1 rows.
            Assert.Equal(1, dao.DeleteBmksByZkzhs("T1", new[] { "2401110101001" }));
            using (IDataReader reader = dao.ExportBmkRecordsByTesting("T1"))
            {
                Assert.Equal(2, WELSAVIO_BMK.MakeAllFromDataReader(reader).Count);
            }
            Assert.Equal(2, dao.DeleteBmkRecordsByTesting("T1"));
        }

        // The registration list checked against the reference list: one missing, one
        // extra and one whose name differs, counted per province and per center.
        [Theory]
        [InlineData("", "11", 1, 0, 1)]
        [InlineData("", "12", 0, 1, 0)]
        [InlineData("11", "110101", 1, 0, 1)]
        public void RegistrationListIsCheckedAgainstTheReference(string province, string org, int lose, int more, int noSame)
        {
            // Registration holds 001 in center 110101 and one row in 120201. The reference list
            // holds 001 under a different name, plus 002, which registration lacks.
            factory.GetNCREODIBmkDAO().ImportBmkRecords(Rows("2401110101001", "Zhang San", "2401120201001", "Wang Wu"));
            INCREODIBmkCheckDAO check = factory.GetNCREODIBmkCheckDAO();
            check.ImportBmkCheckRecords(Rows("2401110101001", "Zhang  Shan", "2401110101002", "Li Si"));

            // With an empty province, the rows are per province and keyed by the two-digit code;
            // with province 11, they are per center. Province 11 has one missing row (002) and one
            // differing name (001), and province 12 has the one extra row.
            DataRow row = check.LoadCheckData("T1", province).Select("org='" + org + "'").Single();

            Assert.Equal(new object[] { lose, more, noSame }, new[] { row["losecount"], row["morecount"], row["nosamecount"] });
            Assert.Equal("2401110101002", check.LoadBMKLoseAnswer("T1").Single().ZKZH);
            Assert.Equal("2401120201001", check.LoadBMKMoreAnswer("T1").Single().ZKZH);
            // XM1 carries the reference list's name for the row whose names differ.
            Assert.Equal("Zhang  Shan", check.LoadNoSameBMK("T1").Rows.Cast<DataRow>().Single()["XM1"]);
        }

        // Names that differ only in blanks are the same name; keyword paging counts the reference
        // list; the missing rows can be removed from it.
        [Fact]
        public void BlanksDoNotMakeANameDifferAndMissingRowsAreRemoved()
        {
            factory.GetNCREODIBmkDAO().ImportBmkRecords(Rows("2401110101001", "Zhang San"));
            INCREODIBmkCheckDAO check = factory.GetNCREODIBmkCheckDAO();
            check.ImportBmkCheckRecords(Rows("2401110101001", "Zhang San ", "2401110101002", "Li Si", "2401110101003", "Li Wu"));

            // The trailing blank on the reference name does not count as a difference.
            Assert.Equal(0, check.LoadNoSameBMK("T1").Rows.Count);
            // Li Si and Li Wu both match in the reference list under province 11.
            Assert.Equal(2, check.ExportBmkCheckRecordsCountByKeyword("Li", "T1", "11", ""));
            // Both reference rows that are absent from registration are removed, which leaves only
            // 001.
            Assert.Equal(2, check.DeleteBMKLoseAnswer("T1"));
            Assert.Equal(new[] { "110101" }, check.LoadCenterListByBMKCheck("T1"));
        }

        // Removing the missing rows of one testing leaves another testing's reference rows with
        // the same numbers.
        [Fact]
        public void MissingRowsAreRemovedOnlyFromTheirOwnTesting()
        {
            INCREODIBmkCheckDAO check = factory.GetNCREODIBmkCheckDAO();
            // The same number goes into the reference lists of both T1 and T2. With no
            // registration rows, it is missing in each.
            check.ImportBmkCheckRecords(Rows("2401110101002", "Li Si"));
            check.ImportBmkCheckRecords(RowsOf("T2", "2401110101002", "Li Si"));

            Assert.Equal(1, check.DeleteBMKLoseAnswer("T1"));
            // The T2 copy survives the T1 deletion.
            Assert.Equal("2401110101002", check.LoadBMKLoseAnswer("T2").Single().ZKZH);
        }
    }
}
