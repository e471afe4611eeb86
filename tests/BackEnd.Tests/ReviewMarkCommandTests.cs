/*
 * Runs the review-mark command against two SQLite files and a one-shot HTTP server, then checks
 * three lines of its output. The test first fills the review store with a user, domain, library,
 * paper and role, and builds Paper1's package in package.db with MakePaperPackage. Only after both
 * files exist does it start an HttpListener on the host of ReviewPaperPackageV2Url, with a
 * background thread that returns package.db's bytes to the first request. Every insert goes
 * through Exec, which opens its own connection for each statement, so each row is committed before
 * the next call and before the command reads the files.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data.SQLite;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using TelleRio.Biz.Model.Mark.Answer.Extends;
using TelleRio.Biz.Model.Mark.Coefficient;
using TelleRio.Biz.Model.Mark.Feedback.Extends;
using TelleRio.Biz.Model.Mark.Rule.Extends;
using TelleRio.Biz.Model.Mark.Standard;
using TelleRio.Biz.Model.Mark.Standard.Extends;
using TelleRio.Biz.Profile;
using TelleRio.SubSystem.CBT.DAL.DAO.Common.NSQLite;
using TelleRio.SubSystem.CBT.QB.Exchange.Domain;
using TelleRio.SubSystem.CBT.QB.Exchange.Resource;
using TelleRio.SubSystem.CBT.Review.Resource;
using TelleRio.Support.Specification.Operator.Match.Extends;
using Xunit;

namespace BackEnd.Tests
{
    public class ReviewMarkCommandTests : CommandTestBase
    {
        /// <summary>
        /// Passed as the last value of every package insert in MakePaperPackage, so each CBT_QB row
        /// carries the same value in its final column.
        /// </summary>
        private const string Div = "rv_tr_Paper1_li";
        private static void Exec(string file, string sql, params object[] values)
        {
            using (var connection = new SQLiteConnection(NSQLiteDatabase.FormatConnectionString(file)))
            using (var command = new SQLiteCommand(sql, connection))
            {
                for (int i = 0; i < values.Length; i++)
                    command.Parameters.AddWithValue("@p" + i, values[i] ?? DBNull.Value);
                // The connection opens only after all parameters are bound and is disposed right
                // after the statement, so no connection stays open on the file between calls.
                connection.Open();
                command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// The question-bank package of Paper1: one page over choice items I1 and I2, right when answered
        /// B and C; the page's private timing line plays WAV resource R1 (a second of silence).
        /// </summary>
        private static void MakePaperPackage(string file)
        {
            // The tables must exist before the inserts below. Every later statement gives values
            // by position only, so they must follow each table's column order.
            CBTQBEmbeddedResource.CreateSQLiteTables(file);
            // The paper's structure is one section S1 with one section set holding item parts IP1
            // and IP2, bound to items I1 and I2; it is serialized into the CBT_QB_PAPES row.
            var setting = new PaperSetting();
            var items = new List<ItemPart> { new ItemPart { SID = "IP1", BoundItemSID = "I1" }, new ItemPart { SID = "IP2", BoundItemSID = "I2" } };
            setting.Structure.Section.Add(new SectionPart { SID = "S1", Name = "Section one", SectionSet = new List<SectionSetPart> { new SectionSetPart { SID = "SS1", Item = items } } });
            setting.SN.ItemSNBunch = new PaperSettingSNItemSNBunch { Code = "02", Suffix = "." };
            setting.SN.SubItemSNBunch = new PaperSettingSNSubItemSNBunch { Code = "03", Suffix = "" };
            setting.SN.InteractionSNBunch = new PaperSettingSNInteractionSNBunch { Code = "04", Suffix = "" };
            Exec(file, "insert into CBT_QB_PAPES values(@p0,@p1,@p2,@p3,@p4,@p5)", "P1", "Paper1", 1, 1, setting.Serialize(), Div);
            // Page family F1's stylesheet renders the Section's first Item and then its second,
            // giving the page both items in that order.
            Exec(file, "insert into CBT_QB_PAGE_FAMIS values(@p0,@p1,@p2,@p3,@p4)", "F1", "Two items", "", "<xsl:stylesheet version=\"1.0\" xmlns:xsl=\"http://www.w3.org/1999/XSL/Transform\">"
                + "<xsl:template match=\"/\"><xsl:apply-templates select=\"Section/Item[1]\"/><xsl:apply-templates select=\"Section/Item[2]\"/></xsl:template></xsl:stylesheet>", Div);
            Exec(file, "insert into CBT_QB_PAGES values(@p0,@p1,@p2,@p3,@p4,@p5,@p6,@p7)", "PG1", "F1", null, 1, 1, "P1", "S1", Div);
            Exec(file, "insert into CBT_QB_PAPE_ITEM_POOLS values(@p0,@p1,@p2,@p3)", "POOL1", "P1", "Pool", Div);
            // the display view maps item families 01 and 02
            Exec(file, "insert into CBT_QB_ITEM_FAMIS values(@p0,@p1,@p2,@p3,@p4)", "01", "Choice", 1, "", Div);
            Exec(file, "insert into CBT_QB_ITEM_FAMIS values(@p0,@p1,@p2,@p3,@p4)", "02", "Essay", 1, "", Div);
            Exec(file, "insert into CBT_QB_SUBITEM_FAMIS values(@p0,@p1,@p2,@p3)", "01", "Choice", "", Div);
            // Builds items I1 and I2 the same way. Each sits in pool POOL1 with family 01, one
            // sub-item SIn, one interaction Xn and a choice-interaction row, so item n and
            // interaction Xn share the index.
            for (int i = 1; i <= 2; i++)
            {
                Exec(file, "insert into CBT_QB_POOL_ITEM_REFS values(@p0,@p1,@p2)", "POOL1", "I" + i, Div);
                Exec(file, "insert into CBT_QB_ITEMS values(@p0,@p1,@p2,@p3,@p4,@p5,@p6,@p7,@p8,@p9)", "I" + i, "01", "C" + i, "<p>Q</p>", "Q", 1, 1.0, null, null, Div);
                Exec(file, "insert into CBT_QB_SUBITEMS values(@p0,@p1,@p2,@p3,@p4,@p5,@p6,@p7)", "SI" + i, "I" + i, "01", 1, "", "", 1, Div);
                Exec(file, "insert into CBT_QB_INTERACTIONS values(@p0,@p1,@p2,@p3)", "X" + i, 1, "SI" + i, Div);
                Exec(file, "insert into CBT_QB_CHOC_ITRCS values(@p0,@p1,@p2,@p3,@p4,@p5,@p6,@p7)", "X" + i, 1, "", "", 4, false, 0, Div);
                // The rule gives coefficient 1 when interaction Xn's answer equals B for I1 or C
                // for I2; the standard falls back to coefficient zero. With the command answering
                // B to both, I1 scores 1 and I2 scores 0, the total of 1 asserted below.
                var rule = new UnionMarkCoefficientRule(new MarkCoefficientFeedback(MarkCoefficient.Make(1)));
                rule.simpleRules.Add(new SimpleMarkCoefficientRule(new MarkCoefficientFeedback(MarkCoefficient.Make(1)), new StringMarkAnswer("X" + i, i == 1 ? "B" : "C"), new StringEqualMatchOperator()));
                var standard = new EvaluationMarkStandard("STD" + i, new MarkCoefficientFeedback(MarkCoefficient.Zero));
                standard.MarkRules.Add(rule);
                Exec(file, "insert into CBT_QB_ITEM_MARKS values(@p0,@p1,@p2,@p3,@p4,@p5)", "M" + i, "I" + i, null, null, ProfileFacade.SaveMarkStandardListToString(new List<MarkStandardBase> { standard }), Div);
            }
            // Builds a RIFF/WAVE file in memory: a 44-byte header for mono 8-bit PCM at 8000
            // samples per second, followed by 8000 zero sample bytes. Its length is therefore 8044
            // bytes and it lasts 8000 / 8000 = 1.0 s, the duration the output must show.
            var wav = new MemoryStream();
            using (var writer = new BinaryWriter(wav))
            {
                writer.Write(Encoding.ASCII.GetBytes("RIFF")); writer.Write(36 + 8000); writer.Write(Encoding.ASCII.GetBytes("WAVEfmt "));
                writer.Write(16); writer.Write((short)1); writer.Write((short)1); writer.Write(8000); writer.Write(8000); writer.Write((short)1); writer.Write((short)8);
                writer.Write(Encoding.ASCII.GetBytes("data")); writer.Write(8000); writer.Write(new byte[8000]);
            }
            // MemoryStream.ToArray still returns the bytes after the writer has closed the stream;
            // the stored size of 8044 matches that count.
            Exec(file, "insert into CBT_QB_PAPE_RESS values(@p0,@p1,@p2,@p3,@p4,@p5,@p6,@p7)", "R1", wav.ToArray(), ".wav", "P1", "silence.wav", DateTime.Now, 8044, Div);
            // Resource R1 plays on timing line TL1, which belongs to paper P1 and is tied to page
            // PG1 through the private-page row.
            Exec(file, "insert into CBT_QB_PR_PLAYS values(@p0,@p1,@p2,@p3,@p4)", "R1", 0, "TL1", null, Div);
            Exec(file, "insert into CBT_QB_PR_PLAY_AUDIS values(@p0,@p1)", "R1", Div);
            Exec(file, "insert into CBT_QB_TIMG_LINES values(@p0,@p1,@p2)", "TL1", "P1", Div);
            Exec(file, "insert into CBT_QB_TL_PAGE_PRIVS values(@p0,@p1,@p2)", "TL1", "PG1", Div);
        }

        /// <summary>
        /// review-mark starts reviewer li's sitting of Paper1 through 029 on the SQLite stores (the
        /// package served at ReviewPaperPackageV2Url), plays the page's timeline, answers both items B and
        /// prints the paper's score.
        /// </summary>
        [Fact]
        public void ReviewMarkPrintsTheScoreOfTheSitting()
        {
            // Both the review store's file name and the package URL come from the appSettings of
            // the configuration opened here.
            KeyValueConfigurationCollection settings = ConfigurationManager.OpenExeConfiguration(exe).AppSettings.Settings;
            string qb = Path.Combine(dir, settings["RVQBSQLiteFile"].Value), package = Path.Combine(dir, "package.db");
            RVEmbeddedResource.CreateSQLiteTables(qb);
            // Reviewer li with password pw; the command line below passes these same two values.
            Exec(qb, "insert into QBUser values(@p0,@p1,@p2,@p3)", "U1", "Reviewer", "li", "pw");
            Exec(qb, "insert into QBDomain values(@p0,@p1)", "D1", "Domain1");
            Exec(qb, "insert into Lib values(@p0,@p1,@p2,@p3)", "L1", "Lib1", "01", "D1");
            Exec(qb, "insert into paper values(@p0,@p1,@p2,@p3,@p4)", "P1", "Paper1", "C1", "L1", "D1");
            // UserRole ties U1 to library L1, which holds paper P1 in domain D1.
            Exec(qb, "insert into UserRole values(@p0,@p1)", "U1", "L1");
            MakePaperPackage(package);

            string output;
            using (var server = new HttpListener())
            {
                // GetLeftPart(UriPartial.Authority) keeps only the scheme, host and port, so the
                // listener answers any path the command asks for on that host. HttpListener
                // prefixes must end in a slash.
                server.Prefixes.Add(new Uri(settings["ReviewPaperPackageV2Url"].Value).GetLeftPart(UriPartial.Authority) + "/");
                server.Start();
                // The handler serves one request with the whole of package.db and then closes the
                // response. Being a background thread, it does not keep the process alive if no
                // request comes.
                new Thread(() =>
                {
                    HttpListenerContext request = server.GetContext();
                    byte[] data = File.ReadAllBytes(package);
                    request.Response.OutputStream.Write(data, 0, data.Length);
                    request.Response.Close();
                }) { IsBackground = true }.Start();
                // Run happens inside the using block while the listener is started, so the server
                // stops only after the command has returned.
                output = Run("review-mark P1 li pw B");
            }

            // 1.0 s is the length of the 8000-byte WAV built in MakePaperPackage, at 8000 bytes
            // per second.
            Assert.Contains("timeline R1.wav: position 0.0 / 1.0 s", output);
            Assert.Contains("sitting of P1: candidate rv_cand_li", output);
            // Score 1: the answer B matches I1's rule but not I2's, which wants C.
            Assert.Contains("paper rv_mk_Paper1_li\tscore 1", output);
        }
    }
}
