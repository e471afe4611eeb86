/*
 * Builds a pair of SQLite databases in a fresh temporary folder for each test. The question-bank
 * file gets one reviewer, one domain, two libraries and two papers, and RVBLL and a new RVContext
 * are pointed at both files. RVBLL, RVContext and the testing contexts are static, so construction
 * must finish before any review service call, and each instance should be disposed before the next
 * is built; the assembly attribute runs tests one at a time for this reason. Exec writes to the
 * question-bank file, and AddQBPaper writes QB-exchange rows into the CBT file. Dispose releases
 * pooled connections and deletes the folder.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.IO;
using TelleRio.SubSystem.CBT.DAL.DAO.Common.NSQLite;
using TelleRio.SubSystem.CBT.DAL.DAO.Imp.EntLib.NSQLite;
using TelleRio.SubSystem.CBT.DAL.Resource;
using TelleRio.SubSystem.CBT.QB.Exchange.DAL.DAO.Imp.EntLib.NSQLite;
using TelleRio.SubSystem.CBT.QB.Exchange.DAL.Entity;
using TelleRio.SubSystem.CBT.QB.Exchange.Domain;
using TelleRio.SubSystem.CBT.QB.Exchange.Resource;
using TelleRio.SubSystem.CBT.Review.BLL;
using TelleRio.SubSystem.CBT.Review.DAL.DAO.Imp.SQLite;
using TelleRio.SubSystem.CBT.Review.Resource;

// RVBLL, RVContext and the testing-run contexts are process-wide.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace TelleRio.SubSystem.CBT.Review.Tests
{
    /// <summary>
    /// The review's stores made by the test: the question-bank file (reviewers, domains, libraries,
    /// papers) and the CBT file (testing-run tables and QB tables), both SQLite, joined by InitBLL.
    /// </summary>
    internal sealed class Stores : IDisposable
    {
        /// <summary>
        /// A GUID suffix gives each instance its own folder, so files from different runs never
        /// collide.
        /// </summary>
        public readonly string Dir = Path.Combine(Path.GetTempPath(), "rv_" + Guid.NewGuid().ToString("N"));
        public string QB { get { return Path.Combine(Dir, "qb.db"); } }
        public string CBT { get { return Path.Combine(Dir, "cbt.db"); } }

        public Stores()
        {
            // The folder must exist before either SQLite file is created in it.
            Directory.CreateDirectory(Dir);
            // The host sets the answers' DES key.
            TelleRio.Support.Functions.Security.DES.DefaultKey = "k3y0f8rv";
            TelleRio.Support.Functions.Security.DES.DefaultIV = "1v0f8rvw";
            // The QB file gets its tables from the review's embedded schema. The CBT file starts
            // as a copy of the embedded template database and then has the QB-exchange tables
            // added.
            RVEmbeddedResource.CreateSQLiteTables(QB);
            using (Stream template = CBTDALEmbeddedResource.GetCBTDBFileTemplate())
            using (FileStream file = System.IO.File.Create(CBT))
                template.CopyTo(file);
            CBTQBEmbeddedResource.CreateSQLiteTables(CBT);
            // Values are positional. The tests sign in with li and pw; both libraries belong to
            // D1, with L2's 01 sorting ahead of L1's 02; P1 sits in L1 and P2 in L2.
            Exec("insert into QBUser values(@p0,@p1,@p2,@p3)", "U1", "Reviewer", "li", "pw");
            Exec("insert into QBDomain values(@p0,@p1)", "D1", "Domain1");
            Exec("insert into Lib values(@p0,@p1,@p2,@p3)", "L1", "Lib1", "02", "D1");
            Exec("insert into Lib values(@p0,@p1,@p2,@p3)", "L2", "Lib2", "01", "D1");
            Exec("insert into paper values(@p0,@p1,@p2,@p3,@p4)", "P1", "Paper1", "C1", "L1", "D1");
            Exec("insert into paper values(@p0,@p1,@p2,@p3,@p4)", "P2", "Paper2", "C2", "L2", "D1");
            // The review DAO factory reads the QB file, while the QB-exchange, testing-run and
            // clock DAOs all use the CBT file.
            RVBLL.InitBLL(EntLibSQLiteCBTRVDAOFactory.MakeFromFilePath(QB),
                new EntLibSQLiteCBTQBDAOFactory(NSQLiteDatabase.FormatConnectionString(CBT)),
                EntLibSQLiteCBTTRDAOFactory.MakeFromFilePath(CBT),
                new EntLibSQLiteCBTClockingDAO(NSQLiteDatabase.FormatConnectionString(CBT)));
            // A new context drops any user or chosen paper left over from an earlier test.
            RVContext.Current = new RVContext();
        }

        /// <summary>
        /// One question-bank paper of the division in the CBT file: one section holding one page.
        /// </summary>
        public void AddQBPaper(string divVal)
        {
            // The paper, its page family and its page all carry divVal, so loading by that
            // division finds all three together.
            var setting = new PaperSetting();
            // S1 holds one section set with no items, so the runnable paper has one section and no
            // item structures.
            setting.Structure.Section.Add(new SectionPart { SID = "S1", Name = "Section one", SectionSet = new List<SectionSetPart> { new SectionSetPart { SID = "SS1", Item = new List<ItemPart>() } } });
            setting.SN.ItemSNBunch = new PaperSettingSNItemSNBunch { Code = "02", Suffix = "." };
            setting.SN.SubItemSNBunch = new PaperSettingSNSubItemSNBunch { Code = "03", Suffix = "" };
            setting.SN.InteractionSNBunch = new PaperSettingSNInteractionSNBunch { Code = "04", Suffix = "" };
            RVBLL._cbtQBDAOFactory.GetCBTQBPaperDAO().InsertPapers(new[] { new CBT_QB_PAPER { SID = "P1", NAME = "Paper1", PAGE_COUNT = 1, SECTION_COUNT = 1, SETTING_XML = setting.Serialize(), DIV_VAL = divVal } });
            RVBLL._cbtQBDAOFactory.GetCBTQBPageFamilyDAO().InsertPageFamilys(new[] { new CBT_QB_PAGE_FAMILY { CODE = "F1", NAME = "Page", TEMPLATE = PageTemplate, DIV_VAL = divVal } });
            RVBLL._cbtQBDAOFactory.GetCBTQBPageDAO().InsertPages(new[] { new CBT_QB_PAGE { SID = "PG1", FAMILY_CODE = "F1", SEQ = 1, PAPER_SID = "P1", SECTION_SID = "S1", DIV_VAL = divVal } });
        }

        /// <summary>
        /// Public so that tests can compare a loaded page's template with the family template
        /// stored here.
        /// </summary>
        public const string PageTemplate = "<xsl:stylesheet version=\"1.0\" xmlns:xsl=\"http://www.w3.org/1999/XSL/Transform\"><xsl:template match=\"/\"><html><body>Page one</body></html></xsl:template></xsl:stylesheet>";

        public void Exec(string sql, params object[] values)
        {
            using (SQLiteConnection connection = new SQLiteConnection(NSQLiteDatabase.FormatConnectionString(QB)))
            using (SQLiteCommand command = new SQLiteCommand(sql, connection))
            {
                for (int i = 0; i < values.Length; i++)
                    command.Parameters.AddWithValue("@p" + i, values[i]);
                connection.Open();
                command.ExecuteNonQuery();
            }
        }

        public void Dispose()
        {
            // Pooled connections can keep the database files open, so the pools are cleared before
            // deleting. An IOException during delete is swallowed, so failed cleanup does not fail
            // the test.
            SQLiteConnection.ClearAllPools();
            try { Directory.Delete(Dir, true); } catch (IOException) { }
        }
    }
}
