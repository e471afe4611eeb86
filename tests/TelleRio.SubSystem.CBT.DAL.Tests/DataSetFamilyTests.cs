/*
 * Tests the in-memory DataSet DAO base by subclassing it as a host DAO whose public methods
 * forward to its protected import, export, delete and count helpers on the host table. Each test
 * builds a DataSet holding a host table of string columns named after the TABLE_CBT_TR_HOSTS
 * fields. It fills that table by importing a reader over rows built the same way, then queries by
 * one or several string fields. The cases cover quotes and braces in values, empty value lists, a
 * missing table, an assessment paper's trip through a DataRow, and dBase connection strings.
 */
using System.Collections.Generic;
using System.Data;
using TelleRio.SubSystem.CBT.DAL.DAO.Common.ADONet.Dbf;
using TelleRio.SubSystem.CBT.DAL.DAO.Imp.ADONet.DS;
using TelleRio.SubSystem.CBT.DAL.Entity;
using TelleRio.SubSystem.CBT.DAL.Struct;
using TelleRio.SubSystem.CBT.DAL.Util;
using Xunit;

namespace TelleRio.SubSystem.CBT.DAL.Tests
{
    public class DataSetFamilyTests
    {
        /// <summary>
        /// A host DAO over the in-memory DataSet family, as 030 and the QB DataSet DAOs derive one.
        /// </summary>
        private class HostDSDAO : ADONetDSDAO
        {
            public HostDSDAO(DataSet dataSet) : base(dataSet) { }
            /// <summary>
            /// Reads every row of the reader into the host table and returns how many were added.
            /// </summary>
            public int Import(IDataReader reader) { return ImportRecordsForBatch(reader, TABLE_CBT_TR_HOSTS.NAME, TABLE_CBT_TR_HOSTS.GetFields()); }
            public IDataReader ExportByTesting(string testing) { return ExportRecordsByStringField(TABLE_CBT_TR_HOSTS.NAME, "TESTING", testing); }
            /// <summary>
            /// A field value holding a list matches a row whose MAC equals any listed value, like
            /// an SQL in list.
            /// </summary>
            public IDataReader ExportByMacs(params string[] macs) { return ExportRecordsByStringFields(TABLE_CBT_TR_HOSTS.NAME, new[] { new DataFieldValue<string>("MAC", new List<string>(macs)) }); }
            /// <summary>
            /// With two field values the tests expect a row to match the testing and one of the
            /// MACs, so an empty MAC list matches nothing even when the testing does.
            /// </summary>
            public IDataReader ExportByTestingAndMacs(string testing, params string[] macs) { return ExportRecordsByStringFields(TABLE_CBT_TR_HOSTS.NAME, new[] { new DataFieldValue<string>("TESTING", testing), new DataFieldValue<string>("MAC", new List<string>(macs)) }); }
            public int DeleteByTesting(string testing) { return DeleteRecordsByStringField(TABLE_CBT_TR_HOSTS.NAME, "TESTING", testing); }
            public int DeleteByMacs(params string[] macs) { return DeleteRecordsByStringFields(TABLE_CBT_TR_HOSTS.NAME, new[] { new DataFieldValue<string>("MAC", new List<string>(macs)) }); }
            public int CountByMacs(params string[] macs) { return LoadRecordCountByStringFields(TABLE_CBT_TR_HOSTS.NAME, new[] { new DataFieldValue<string>("MAC", new List<string>(macs)) }); }
            public int CountByTesting(string testing) { return LoadRecordCountByStringField(TABLE_CBT_TR_HOSTS.NAME, "TESTING", testing); }
        }

        /// <summary>
        /// Columns take their names and order from GetFields() and are all typed string, so the
        /// string rows below load without conversion.
        /// </summary>
        private static DataSet MakeHostDataSet()
        {
            DataSet dataSet = new DataSet();
            DataTable table = dataSet.Tables.Add(TABLE_CBT_TR_HOSTS.NAME);
            foreach (DataField field in TABLE_CBT_TR_HOSTS.GetFields())
            {
                table.Columns.Add(field.Name, typeof(string));
            }
            return dataSet;
        }

        /// <summary>
        /// Each row lists values in column order; the tests write them as SID, name, MAC, IP,
        /// testing, which the lookups by SID, MAC and TESTING rely on. Only the throwaway table's
        /// reader is returned.
        /// </summary>
        private static IDataReader Hosts(params string[][] rows)
        {
            DataTable table = MakeHostDataSet().Tables[0];
            foreach (string[] row in rows)
            {
                table.Rows.Add(row);
            }
            return table.CreateDataReader();
        }

        // Rows imported into the DataSet store, exported and deleted by string fields.
        [Fact]
        public void DataSetStoreImportsExportsAndDeletesByStringField()
        {
            HostDSDAO dao = new HostDSDAO(MakeHostDataSet());
            // H2's name and MAC hold single quotes, which the export by MAC must match literally.
            Assert.Equal(3, dao.Import(Hosts(new[] { "H1", "pc1", "m1", "ip1", "T1" }, new[] { "H2", "pc'2", "m'2", "ip2", "T1" }, new[] { "H3", "pc3", "m3", "ip3", "T2" })));

            using (IDataReader reader = dao.ExportByTesting("T1"))
            {
                // T1 holds H1 and H2, and H1 comes first in import order.
                Assert.True(reader.Read());
                Assert.Equal("H1", reader["SID"]);
                Assert.True(reader.Read());
                Assert.False(reader.Read());
            }
            // m'2 and m3 match H2 and H3, two rows from different testings.
            using (IDataReader reader = dao.ExportByMacs("m'2", "m3"))
            {
                int count = 0;
                while (reader.Read()) count++;
                Assert.Equal(2, count);
            }
            // Deleting T1 removes its two rows and leaves H3 in T2.
            Assert.Equal(2, dao.DeleteByTesting("T1"));
            Assert.Equal(0, dao.CountByTesting("T1"));
            Assert.Equal(1, dao.CountByTesting("T2"));
        }

        // A value holding braces, such as a braced GUID, is matched as it is.
        [Fact]
        public void ExportMatchesAValueHoldingBraces()
        {
            HostDSDAO dao = new HostDSDAO(MakeHostDataSet());
            dao.Import(Hosts(new[] { "H1", "pc1", "{0A1B}", "ip1", "T1" }, new[] { "H2", "pc2", "m2", "ip2", "T1" }));
            // Only H1 comes back, so the braced MAC is compared as plain text.
            using (IDataReader reader = dao.ExportByMacs("{0A1B}"))
            {
                Assert.True(reader.Read());
                Assert.Equal("H1", reader["SID"]);
                Assert.False(reader.Read());
            }
        }

        // An empty value list matches no row, as an empty "in" list does in SQL: nothing is
        // exported, counted or deleted, alone or beside another field's values.
        [Fact]
        public void EmptyValueListMatchesNoRow()
        {
            HostDSDAO dao = new HostDSDAO(MakeHostDataSet());
            dao.Import(Hosts(new[] { "H1", "pc1", "m1", "ip1", "T1" }, new[] { "H2", "pc2", "m2", "ip2", "T1" }));
            using (IDataReader reader = dao.ExportByMacs())
            {
                Assert.False(reader.Read());
            }
            using (IDataReader reader = dao.ExportByTestingAndMacs("T1"))
            {
                Assert.False(reader.Read());
            }
            Assert.Equal(0, dao.CountByMacs());
            Assert.Equal(0, dao.DeleteByMacs());
            // The empty-list delete removed nothing, so both T1 rows remain.
            Assert.Equal(2, dao.CountByTesting("T1"));
        }

        // An assessment paper added to a data table keeps its testing.
        [Fact]
        public void ApplyAssessmentPaperAddedToATableKeepsItsTesting()
        {
            // Columns added without a type are strings, mirroring the assessment paper table's
            // fields.
            DataTable table = new DataTable();
            foreach (DataField field in TABLE_CBT_TR_APPLY_ASSESSMENT_PAPERS.GetFields())
            {
                table.Columns.Add(field.Name);
            }
            CBT_TR_APPLY_ASSESSMENT_PAPER.AddToDataRow(new CBT_TR_APPLY_ASSESSMENT_PAPER("AAP1", "AA1", "P1", "T1"), table);
            using (IDataReader reader = table.CreateDataReader())
            {
                // MakeFromDataReader is handed the reader before any Read call; the TESTING it
                // yields is the fourth constructor argument.
                Assert.Equal("T1", CBT_TR_APPLY_ASSESSMENT_PAPER.MakeFromDataReader(reader).TESTING);
            }
        }

        [Fact]
        public void MissingTableIsReported()
        {
            // The DataSet has no host table, so the count throws KeyNotFoundException.
            HostDSDAO dao = new HostDSDAO(new DataSet());
            Assert.Throws<KeyNotFoundException>(() => dao.CountByTesting("T1"));
        }

        // dBase connection strings for the Jet and ODBC drivers.
        [Fact]
        public void DbaseConnectionStringsNameTheFileOrItsFolder()
        {
            // The Jet OLE DB string names the folder holding the .dbf file, while the ODBC string
            // names the file itself.
            Assert.Contains("Data Source=/data;", ADONetOleDbDbfDatabase.FormatConnectionString("/data/bmk.dbf"));
            Assert.Contains("Data Source=/data/bmk.dbf;", ADONetOdbcDbfDatabase.FormatConnectionString("/data/bmk.dbf"));
        }
    }
}
