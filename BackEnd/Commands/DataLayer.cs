/*
 * 003 CBT data layer: move one testing's records between a server store and a local SQLite package
 * through the DAOs' Export…/Import…. A store is a SQLite file, or "config" for the server
 * store of App.config:
 * CBTServerStore = SQLite (the file CBTServerSQLiteFile) or MSSQL (connection string CBTServer).
 */
using System;
using System.Collections.Generic;
using System.Data;
using TelleRio.SubSystem.CBT.DAL.DAO.Imp.EntLib.MSSQL;
using TelleRio.SubSystem.CBT.DAL.DAO.Imp.EntLib.NSQLite;
using TelleRio.SubSystem.CBT.DAL.DAO.Inf;

namespace BackEnd
{
    internal static partial class Program
    {
        /// <summary>
        /// export-testing &lt;server&gt; &lt;testing&gt; &lt;package&gt; and import-testing &lt;package&gt; &lt;testing&gt; &lt;server&gt;:
        /// both copy the testing's records from the first store to the last (a missing package file
        /// is made from the template).
        /// </summary>
        private static int CopyTesting(string[] args)
        {
            // CopyTesting serves both export-testing and import-testing, because both take their
            // arguments source first: args[0] is the store to read, args[1] the testing SID and
            // args[2] the store to write. Each store argument goes through MakeTRDAOFactory, so a
            // missing SQLite file is created from the template at either end, the source included.
            return MoveTesting(MakeTRDAOFactory(args[0]), args[1], MakeTRDAOFactory(args[2]));
        }

        /// <summary>
        /// SQLiteStoreFile returns null only for "config" when CBTServerStore is MSSQL. In that
        /// case the MSSQL factory is used with the CBTServer connection string. Otherwise the
        /// factory is a SQLite one over the returned file path.
        /// </summary>
        private static ICBTTRDAOFactory MakeTRDAOFactory(string store)
        {
            // This call can create the file as a side effect, by copying the embedded CBT template
            // to the path.
            string file = SQLiteStoreFile(store);
            if (file == null)
                return new EntLibMSSQLCBTTRDAOFactory(ServerConnectionString);
            return EntLibSQLiteCBTTRDAOFactory.MakeFromFilePath(file);
        }

        /// <summary>
        /// Each table is described by a label, an export thunk on the source and an import method
        /// on the target. The export is a lambda, so its reader is opened only when the loop
        /// reaches that table. The import is a method group, so the C# conversion calls
        /// to.GetCBTTR...DAO() while the list is built, and every target DAO is obtained before any
        /// copying starts.
        /// </summary>
        private static int MoveTesting(ICBTTRDAOFactory from, string testing, ICBTTRDAOFactory to)
        {
            // List order is copy order, and each table is fully exported and imported before the
            // next one starts. Adding a table takes one more tuple with the same three parts and
            // the DAO's ByTesting export.
            var tables = new List<Tuple<string, Func<IDataReader>, Func<IDataReader, int>>>
            {
                Tuple.Create<string, Func<IDataReader>, Func<IDataReader, int>>("testings", () => from.GetCBTTRTestingDAO().ExportTestingRecordsByTesting(testing), to.GetCBTTRTestingDAO().ImportTestingRecords),
                Tuple.Create<string, Func<IDataReader>, Func<IDataReader, int>>("assessments", () => from.GetCBTTRAssessmentDAO().ExportAssessmentRecordsByTesting(testing), to.GetCBTTRAssessmentDAO().ImportAssessmentRecords),
                Tuple.Create<string, Func<IDataReader>, Func<IDataReader, int>>("assessment papers", () => from.GetCBTTRAssessmentPaperDAO().ExportAssessmentPaperRecordsByTesting(testing), to.GetCBTTRAssessmentPaperDAO().ImportAssessmentPaperRecords),
                Tuple.Create<string, Func<IDataReader>, Func<IDataReader, int>>("papers", () => from.GetCBTTRPaperDAO().ExportPaperRecordsByTesting(testing), to.GetCBTTRPaperDAO().ImportPaperRecords),
                Tuple.Create<string, Func<IDataReader>, Func<IDataReader, int>>("candidates", () => from.GetCBTTRCandidateDAO().ExportCandidateRecordsByTesting(testing), to.GetCBTTRCandidateDAO().ImportCandidateRecords),
                Tuple.Create<string, Func<IDataReader>, Func<IDataReader, int>>("candidate assessments", () => from.GetCBTTRCandidateAssessmentDAO().ExportCandidateAssessmentRecordsByTesting(testing), to.GetCBTTRCandidateAssessmentDAO().ImportCandidateAssessmentRecords),
                Tuple.Create<string, Func<IDataReader>, Func<IDataReader, int>>("candidate papers", () => from.GetCBTTRCandidatePaperBindingDAO().ExportCandidatePaperBindingRecordsByTesting(testing), to.GetCBTTRCandidatePaperBindingDAO().ImportCandidatePaperBindingRecords),
                Tuple.Create<string, Func<IDataReader>, Func<IDataReader, int>>("candidate hosts", () => from.GetCBTTRCandidateHostBindingDAO().ExportCandidateHostBindingRecordsByTesting(testing), to.GetCBTTRCandidateHostBindingDAO().ImportCandidateHostBindingRecords),
                Tuple.Create<string, Func<IDataReader>, Func<IDataReader, int>>("hosts", () => from.GetCBTTRHostDAO().ExportHostRecordsByTesting(testing), to.GetCBTTRHostDAO().ImportHostRecords),
                Tuple.Create<string, Func<IDataReader>, Func<IDataReader, int>>("sessions", () => from.GetCBTTRSessionDAO().ExportSessionRecordsByTesting(testing), to.GetCBTTRSessionDAO().ImportSessionRecords),
                Tuple.Create<string, Func<IDataReader>, Func<IDataReader, int>>("session traces", () => from.GetCBTTRSessionTraceDAO().ExportSessionTraceRecordsByTesting(testing), to.GetCBTTRSessionTraceDAO().ImportSessionTraceRecords),
                Tuple.Create<string, Func<IDataReader>, Func<IDataReader, int>>("session actions", () => from.GetCBTTRSessionActionDAO().ExportSessionActionRecordsByTesting(testing), to.GetCBTTRSessionActionDAO().ImportSessionActionRecords),
                Tuple.Create<string, Func<IDataReader>, Func<IDataReader, int>>("apply assessments", () => from.GetCBTTRApplyAssessmentDAO().ExportApplyAssessmentRecordsByTesting(testing), to.GetCBTTRApplyAssessmentDAO().ImportApplyAssessmentRecords),
                Tuple.Create<string, Func<IDataReader>, Func<IDataReader, int>>("apply assessment papers", () => from.GetCBTTRApplyAssessmentPaperDAO().ExportApplyAssessmentPaperRecordsByTesting(testing), to.GetCBTTRApplyAssessmentPaperDAO().ImportApplyAssessmentPaperRecords),
                Tuple.Create<string, Func<IDataReader>, Func<IDataReader, int>>("timing bundles", () => from.GetCBTTRAAPTimingBundleDAO().ExportPaperResponseTimingBundleRecordsByTesting(testing), to.GetCBTTRAAPTimingBundleDAO().ImportPaperResponseTimingBundleRecords),
                Tuple.Create<string, Func<IDataReader>, Func<IDataReader, int>>("pages", () => from.GetCBTTRAAPPageDAO().ExportAAPPageRecordsByTesting(testing), to.GetCBTTRAAPPageDAO().ImportAAPPageRecords),
                Tuple.Create<string, Func<IDataReader>, Func<IDataReader, int>>("page flags", () => from.GetCBTTRAAPPageFlagEntryDAO().ExportPageFlagEntryRecordsByTesting(testing), to.GetCBTTRAAPPageFlagEntryDAO().ImportPageFlagEntryRecords),
                Tuple.Create<string, Func<IDataReader>, Func<IDataReader, int>>("page responses", () => from.GetCBTTRAAPPageResponseDAO().ExportPageResponseRecordsByTesting(testing), to.GetCBTTRAAPPageResponseDAO().ImportPageResponseRecords),
                Tuple.Create<string, Func<IDataReader>, Func<IDataReader, int>>("page response entries", () => from.GetCBTTRAAPPageResponseEntryDAO().ExportPageResponseEntryRecordsByTesting(testing), to.GetCBTTRAAPPageResponseEntryDAO().ImportPageResponseEntryRecords),
            };
            // No transaction wraps this loop. If one table throws, the tables copied before it
            // stay in the target and the later ones are not reached.
            foreach (var table in tables)
            {
                // The using block disposes the source reader after the import has consumed it. The
                // printed count is the import's return value, for example "papers: 3".
                using (IDataReader reader = table.Item2())
                    Console.WriteLine("{0}: {1}", table.Item1, table.Item3(reader));
            }
            // Returns 0 whenever it completes. Failures surface only as exceptions from the DAOs.
            return 0;
        }
    }
}
