/*
 * Exercises the review subsystem over temporary SQLite stores: sign-in, the role-filtered paper
 * tree, choosing a paper, loading a question-bank paper as a runnable paper, storing and reading
 * attempt responses and flags, running a paper in review mode, creating the working directory, and
 * reading item-bank attribute values. Every test except the attribute one opens a fresh Stores.
 * Its constructor initialises RVBLL and resets RVContext.Current, so each test starts with no user
 * or paper, and disposing it deletes the files. Order inside a test matters: sign-in comes before
 * choosing a paper, and the chosen paper and selected testing and candidate contexts must be set
 * before SIDs are derived from RVContext.
 */
using System;
using System.IO;
using System.Linq;
using TelleRio.Biz.Model.Item;
using TelleRio.Biz.Model.Paper.Flag;
using TelleRio.Biz.Model.Paper.Response;
using TelleRio.Infrastructure.DataType;
using TelleRio.SubSystem.CBT.DAL.Entity;
using TelleRio.SubSystem.CBT.QB.Exchange.Domain;
using TelleRio.SubSystem.CBT.Review.BLL;
using TelleRio.SubSystem.CBT.Review.BLL.Service;
using TelleRio.SubSystem.CBT.Review.Contract.Directory;
using TelleRio.SubSystem.CBT.Review.Model;
using TelleRio.SubSystem.CBT.TestingRun.Candidate;
using TelleRio.SubSystem.CBT.TestingRun.Paper;
using TelleRio.SubSystem.CBT.TestingRun.Testing;
using Xunit;

namespace TelleRio.SubSystem.CBT.Review.Tests
{
    /// <summary>
    /// These tests share process-wide state (RVBLL, RVContext and the testing-run contexts), so
    /// they rely on the assembly-level attribute in Stores.cs that turns off parallel test runs.
    /// </summary>
    public class ReviewTests
    {
        /// <summary>
        /// Services over the SQLite stores, the database clock, sign-in, the paper tree and
        /// the chosen paper in the review context.
        /// </summary>
        [Fact]
        public void SignInAndChoosePaper()
        {
            using (var stores = new Stores())
            {
                // Stores seeds user U1, who signs in as li with pw, domain D1, libraries L1 and
                // L2, and papers P1 in L1 and P2 in L2. This role row gives U1 access to library
                // L1 only.
                stores.Exec("insert into UserRole values(@p0,@p1)", "U1", "L1");
                // The current time comes from the database clock, so a window of five minutes
                // either side allows for any gap between it and the local DateTime.Now.
                Assert.InRange(RVBLL.GetCurrentTime(), DateTime.Now.AddMinutes(-5), DateTime.Now.AddMinutes(5));

                RVBLL.GetRVSigningBLLService().SignIn("li", "pw");
                // With only the L1 role, the tree is one domain holding one library folder holding
                // one paper. Each Assert.Single fails if the role filter lets more through.
                var domain = Assert.Single(RVBLL.GetRVPaperChooseBLLService().LoadRVPapers("U1"));
                RVPaper paper = Assert.Single(Assert.Single(domain.ChildFolders).ChildObjects);
                RVBLL.GetRVPaperChooseBLLService().ChooseRVPaper(paper);

                // The derived SIDs join a prefix, the paper name and the signed-in username:
                // rv_tr_ + Paper1 + _ + li for the QB division, rv_asse_ likewise for the
                // assessment, and rv_cand_ + li for the candidate, which uses no paper name.
                Assert.Equal("P1", RVContext.Current.GetValidRVPaper().GetSID());
                Assert.Equal("rv_tr_Paper1_li", paper.QBDivVal);
                Assert.Equal("rv_asse_Paper1_li", RVContext.Current.MakeTRAssessmentSID());
                Assert.Equal("rv_cand_li", RVContext.Current.MakeTRCandidateSID());
            }
        }

        /// <summary>
        /// Both cases must fail: a wrong password for the existing user li, and an unknown username
        /// with the right password.
        /// </summary>
        [Theory]
        [InlineData("li", "wrong")]
        [InlineData("nobody", "pw")]
        public void SignInRejectsWrongUserOrPassword(string username, string password)
        {
            using (new Stores())
            {
                // ThrowsAny accepts any exception subtype, so the test does not fix which
                // exception a failed sign-in raises.
                Assert.ThrowsAny<System.Exception>(() => RVBLL.GetRVSigningBLLService().SignIn(username, password));
                Assert.Null(RVContext.Current.RVUser);
                // With no signed-in user, building the candidate SID raises ArgumentNullException.
                Assert.Throws<ArgumentNullException>(() => RVContext.Current.MakeTRCandidateSID());
            }
        }

        /// <summary>
        /// A library role lists that library; a domain role alone lists all the domain's libraries
        /// by code; no role lists nothing.
        /// </summary>
        [Theory]
        [InlineData("L1", "Lib1:Paper1")]
        [InlineData("D1", "Lib2:Paper2,Lib1:Paper1")]
        [InlineData(null, "")]
        public void PaperTreeFollowsRoles(string sphere, string expected)
        {
            using (var stores = new Stores())
            {
                // A null sphere adds no role row, and the expected result is then an empty string.
                if (sphere != null)
                    stores.Exec("insert into UserRole values(@p0,@p1)", "U1", sphere);
                RVBLL.GetRVSigningBLLService().SignIn("li", "pw");
                var folders = RVBLL.GetRVPaperChooseBLLService().LoadRVPapers("U1");
                // Folders are flattened to Lib:Paper pairs joined by commas. In the D1 case Lib2
                // (code 01) comes before Lib1 (code 02) although it was inserted second, so
                // libraries are expected in code order.
                Assert.Equal(expected, string.Join(",", folders.SelectMany(d => d.ChildFolders)
                    .SelectMany(l => l.ChildObjects.Select(p => l.Info.Name + ":" + p.GetName()))));
            }
        }

        /// <summary>
        /// A question-bank paper of the reviewer's division becomes a runnable paper.
        /// </summary>
        [Fact]
        public void LoadQBPaperAsRunnablePaper()
        {
            using (var stores = new Stores())
            {
                // The paper is stored under the division value that the L1 reviewer's P1 gets in
                // SignInAndChoosePaper, and is then loaded by that division with paper SID P1.
                stores.AddQBPaper("rv_tr_Paper1_li");
                // RVBLL._cbtQBDAOFactory is the QB-exchange factory over the CBT file that the
                // Stores constructor handed to InitBLL.
                TRPaper paper = new RVTRPaperLoadService(RVBLL._cbtQBDAOFactory).LoadTRPaperByPaperSID("rv_tr_Paper1_li", "P1");
                Assert.Equal("Paper1", paper.Name);
                // AddQBPaper writes one section S1 and one page PG1, so exactly these must come
                // back.
                Assert.Equal(new[] { "S1" }, paper.PaperStruct.GetAllSectionStructs().ConvertAll(x => x.GetSID()));
                var page = Assert.Single(paper.PaperPage.GetPageSet().EnumPages());
                Assert.Equal("PG1", page.GetSID());
                // the page keeps its family's template through the page profile, which stores none
                Assert.Equal(Stores.PageTemplate, ((TelleRio.Biz.Model.Paper.Page.Extends.Xslt.XsltPage)page).Template);
            }
        }

        /// <summary>
        /// The review attempt is opened once per reviewer and assessment, and a submitted page
        /// response and flag are stored and read back as final.
        /// </summary>
        [Fact]
        public void StoreAndReadAttempt()
        {
            using (var stores = new Stores())
            {
                stores.Exec("insert into UserRole values(@p0,@p1)", "U1", "L1");
                RVBLL.GetRVSigningBLLService().SignIn("li", "pw");
                // Index [0] at each level picks the single domain, library and paper visible
                // through the L1 role.
                RVBLL.GetRVPaperChooseBLLService().ChooseRVPaper(RVBLL.GetRVPaperChooseBLLService().LoadRVPapers("U1")[0].ChildFolders[0].ChildObjects[0]);
                // The testing and candidate contexts are process-wide. The candidate's SID is
                // taken from RVContext so it matches the SIDs the review service derives for the
                // signed-in reviewer.
                TRTestingContext.Selecting.Testing = TRTesting.MakeWithSID("T1");
                TRCandidateContext.SetSelectingCandidate(new TRCandidate(RVContext.Current.MakeTRCandidateSID(), "li", "", "", "", TRTesting.MakeWithSID("T1")));

                RVTRBLLService service = RVBLL.GetRVTRBLLService();
                // The first call opens the attempt for A1 and must return the SID RVContext
                // derives. The second call must return the same SID instead of opening a second
                // attempt.
                string aaSID = service.LoadApplyAssessmentSID("A1");
                Assert.Equal(RVContext.Current.MakeTRAASID(), aaSID);
                Assert.Equal(aaSID, service.LoadApplyAssessmentSID("A1"));

                string aapSID = RVContext.Current.MakeTRAAPSID();
                // A page row for PG1 in the attempt's paper is inserted directly through the DAO,
                // ahead of the response and flag submitted against it.
                RVBLL._cbtTRDAOFactory.GetCBTTRAAPPageDAO().InsertAAPPage(new CBT_TR_AAP_PAGE(aapSID, "PG1", 1, 0, null));
                PageResponse response = new PageResponse("PG1", TimeValue.Zero);
                // A fresh GUID as the response SID lets the read-back be matched to this exact
                // response.
                response.SID = Identifier.Format(Guid.NewGuid());
                response.AddPageResponseEntry(new PageResponseEntry("I1", "S1", "X1", new PageResponseAnswer("B", "B", "")));
                service.SubmitResponseWithAA(aaSID, aapSID, "PG1", response);
                // The flag marks item I1, sub-item S1, interaction X1 on PG1 as flagged, the same
                // element the response answers.
                service.SubmitPageFlag(aaSID, aapSID, "PG1", new PageFlagEntryList { new PageFlagEntry("PG1", new TelleRio.Biz.Model.Item.Element.ItemElementPath("I1", "S1", "X1"), FlagState.FlagStateValue.Flagging, null) });

                // The response read back for the page must be the submitted one (same SID, answer
                // content B). Exactly one flag must come back for PG1.
                PageResponse stored = service.LoadResponse(aapSID, "PG1");
                Assert.Equal(response.SID, stored.SID);
                Assert.Equal("B", Assert.Single(stored.EnumPageResponseEntries()).Answer.Content);
                Assert.Single(service.LoadPageFlagsByPages(aapSID, new IdentifierList(new[] { "PG1" })));
            }
        }

        /// <summary>
        /// The chosen paper runs in review mode through the engine; the page's response is
        /// submitted when the paper ends and is stored as the page's final response.
        /// </summary>
        [Fact]
        public void RunPaperInReviewMode()
        {
            using (var stores = new Stores())
            {
                stores.Exec("insert into UserRole values(@p0,@p1)", "U1", "L1");
                RVBLL.GetRVSigningBLLService().SignIn("li", "pw");
                RVBLL.GetRVPaperChooseBLLService().ChooseRVPaper(RVBLL.GetRVPaperChooseBLLService().LoadRVPapers("U1")[0].ChildFolders[0].ChildObjects[0]);
                // The QB paper is added under the chosen paper's division value, rv_tr_Paper1_li,
                // because that is where the run loads it from.
                stores.AddQBPaper(RVContext.Current.GetValidRVPaper().QBDivVal);
                PageResponse response = new PageResponse("PG1", TimeValue.Zero);
                response.SID = Identifier.Format(Guid.NewGuid());
                response.AddPageResponseEntry(new PageResponseEntry("I1", "S1", "X1", new PageResponseAnswer("C", "C", "")));

                // The string ReviewRun.Run returns is used as the apply-assessment paper SID for
                // reading the stored responses.
                string aapSID = ReviewRun.Run(response);

                // The paper has the single page PG1, so exactly one final response is expected,
                // holding the answer C submitted at the end of the run.
                PageResponse stored = Assert.Single(RVBLL.GetRVAAPPageResponseBLLService().GetFinalPageResponsesByPaper(aapSID));
                Assert.Equal("PG1", stored.Page);
                Assert.Equal("C", Assert.Single(stored.EnumPageResponseEntries()).Answer.Content);
            }
        }

        /// <summary>
        /// The review working directory gets the client, server, file-server and managing
        /// folders under CBT.
        /// </summary>
        [Fact]
        public void CreateWorkingDirectory()
        {
            using (var stores = new Stores())
            {
                // TrimEnd drops a trailing separator from GetDirPath, so the comparison with
                // <Dir>/CBT holds whether or not the path ends with one.
                RVFSCBTDirectory directory = RVFSCBTDirectory.CreateDirectoryWithCBT(stores.Dir);
                Assert.Equal(Path.Combine(stores.Dir, "CBT"), directory.DirectoryInfo.GetDirPath().TrimEnd('/', '\\'));
                Assert.True(Directory.Exists(directory.DirectoryInfo.GetClientDirPath()));
                Assert.True(Directory.Exists(directory.DirectoryInfo.GetManagingDirPath()));
            }
        }

        /// <summary>
        /// An item-bank attribute value reads by its definition's type.
        /// </summary>
        [Theory]
        [InlineData(AttriDefTypes.DateTime, "2001-02-03 04:05:06")]
        [InlineData(AttriDefTypes.File, "")]
        [InlineData(AttriDefTypes.SingleChar, "text")]
        [InlineData(AttriDefTypes.SingleNum, "2.5")]
        public void AttributeValueReadsByType(AttriDefTypes type, string expected)
        {
            AttributeDef def = new AttributeDef { SID = "AD1", Type = type };
            AttributeSet set = new AttributeSet { SID = "AS1" };
            // The set relation links definition AD1 into set AS1. This is how QBBZAttributeValue
            // finds the definition, and its type, for the value's AttributeSID.
            set.ASR.Add(new ASR { DefSID = "AD1", SetSID = "AS1", AttributeDef = def });
            // Every value field is filled, so the result shows which field each type reads.
            // DateTime gives DateTimeVal as 2001-02-03 04:05:06, SingleChar gives StringVal,
            // SingleNum gives NumeralVal 2.5, and File gives an empty string although StringVal
            // holds text.
            AttributeVal val = new AttributeVal { AttributeSID = "AD1", StringVal = "text", NumeralVal = 2.5m, DateTimeVal = new DateTime(2001, 2, 3, 4, 5, 6) };
            Assert.Equal(expected, new QBBZAttributeValue(val, set).SaveValueObjectToString());
        }
    }
}
