/*
 * 006 review: a reviewer signs in with the question-bank account, takes a paper of the tree, runs it
 * in review mode through RVTREngine (each page opened, a response submitted) and the attempt is
 * stored. The start plays the host: it fills the testing-run contexts, is the engine's
 * view and plays each page's timelines through 025's players. Stores as in 003: CBTServerStore =
 * SQLite (files RVQBSQLiteFile and CBTServerSQLiteFile) or MSSQL (connection strings RVQB and
 * CBTServer).
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using TelleRio.Biz.Model.Paper.Response;
using TelleRio.Biz.Model.Paper.Timeline;
using TelleRio.Infrastructure.DataType;
using TelleRio.SubSystem.CBT.DAL.DAO.Common.NSQLite;
using TelleRio.SubSystem.CBT.DAL.DAO.Imp.EntLib.NSQLite;
using TelleRio.SubSystem.CBT.Model.Paper.SN.Mapping;
using TelleRio.SubSystem.CBT.QB.Exchange.DAL.DAO.Imp.EntLib.NSQLite;
using TelleRio.SubSystem.CBT.QB.Exchange.Resource;
using TelleRio.SubSystem.CBT.Review.BLL;
using TelleRio.SubSystem.CBT.Review.BLL.Engine;
using TelleRio.SubSystem.CBT.Review.BLL.Service;
using TelleRio.SubSystem.CBT.Review.DAL.DAO.Imp.SQLite;
using TelleRio.SubSystem.CBT.Review.Model;
using TelleRio.SubSystem.CBT.Review.Resource;
using TelleRio.SubSystem.CBT.TestingRun.Assessment;
using TelleRio.SubSystem.CBT.TestingRun.Candidate;
using TelleRio.SubSystem.CBT.TestingRun.Engine;
using TelleRio.SubSystem.CBT.TestingRun.Host;
using TelleRio.SubSystem.CBT.TestingRun.Paper;
using TelleRio.SubSystem.CBT.TestingRun.Paper.SN;
using TelleRio.SubSystem.CBT.TestingRun.Testing;
using TelleRio.SubSystem.CBT.TestingRun.Timeline;
using TelleRio.Support.Device.Models.Audio.Play;
using TelleRio.Support.Device.Models.Media;
using TelleRio.Support.Device.Models.Video.Play;
using static TelleRio.Biz.DataField.UsingState;

namespace BackEnd
{
    internal static partial class Program
    {
        /// <summary>
        /// review &lt;paper SID&gt; &lt;username&gt; &lt;password&gt; [answer]: every item of each page is answered
        /// with the answer text (default "A").
        /// </summary>
        private static int Review(string[] args)
        {
            RVPaper rvPaper = ChooseReviewPaper(args);
            if (rvPaper == null)
                return 1;
            RVContext rv = RVContext.GetValidCurrent();

            string aapSID = RunReview(args.Length > 3 ? args[3] : "A");
            Console.WriteLine("reviewer {0} on {1}, paper {2} ({3}), attempt {4}", rv.GetValidRVUser().GetName(), TRHostContext._CurrentHostInfo.Name, rvPaper.GetName(), rvPaper.GetSID(), aapSID);
            foreach (PageResponse response in RVBLL.GetRVAAPPageResponseBLLService().GetFinalPageResponsesByPaper(aapSID))
            {
                Console.WriteLine("  page {0}: {1}", response.Page,
                    string.Join(", ", response.EnumPageResponseEntries().Select(e => e.Item + "=" + ((PageResponseAnswer)e.Answer).Content)));
            }
            return 0;
        }

        /// <summary>
        /// Signs the reviewer in (args: paper SID, username, password) over the review stores and
        /// chooses the paper; null when the paper is not in the reviewer's libraries.
        /// </summary>
        private static RVPaper ChooseReviewPaper(string[] args)
        {
            string cbt = SQLiteStoreFile("config");
            if (cbt == null)
                RVBLL.InitBLL(ConfigurationManager.ConnectionStrings["RVQB"].ConnectionString, ServerConnectionString);
            else
            {
                string qb = ConfigurationManager.AppSettings["RVQBSQLiteFile"];
                RVEmbeddedResource.CreateSQLiteTables(qb);
                CBTQBEmbeddedResource.CreateSQLiteTables(cbt);
                RVBLL.InitBLL(EntLibSQLiteCBTRVDAOFactory.MakeFromFilePath(qb), new EntLibSQLiteCBTQBDAOFactory(NSQLiteDatabase.FormatConnectionString(cbt)),
                    MakeTRDAOFactory(cbt), new EntLibSQLiteCBTClockingDAO(NSQLiteDatabase.FormatConnectionString(cbt)));
            }

            RVBLL.GetRVSigningBLLService().SignIn(args[1], args[2]);
            RVPaper rvPaper = RVBLL.GetRVPaperChooseBLLService().LoadRVPapers(RVContext.GetValidCurrent().GetValidRVUser().QBUserInfo.ID)
                .SelectMany(d => d.ChildFolders).SelectMany(l => l.ChildObjects).FirstOrDefault(p => p.GetSID() == args[0]);
            if (rvPaper == null)
                Console.Error.WriteLine("paper {0} is not in {1}'s libraries", args[0], args[1]);
            else
                RVBLL.GetRVPaperChooseBLLService().ChooseRVPaper(rvPaper);
            return rvPaper;
        }

        /// <summary>
        /// The host's part of a review run; returns the attempt's paper SID.
        /// </summary>
        private static string RunReview(string answer)
        {
            RVContext rv = RVContext.GetValidCurrent();
            TRHostContext._CurrentHostInfo = RVBLL.GetRVHostBLLService().GetLocalHostInfo();
            TRPaper paper = new RVTRPaperLoadService(RVBLL._cbtQBDAOFactory).LoadTRPaperByPaperSID(rv.GetValidRVPaper().QBDivVal, rv.GetValidRVPaper().GetSID());
            paper.PaperSNMapping = new PaperSNMapping(new STDSNMappingFactory().MakeSNMappings(paper));
            TRTestingContext.Selecting.Testing = new TRTesting("rv_testing", DateTime.Now, "Review", "review", UsingStateValue.Using, DateTime.MinValue, DateTime.MinValue, 0);
            TRCandidateContext.Selecting.Candidate = new TRCandidate(rv.MakeTRCandidateSID(), rv.GetValidRVUser().GetName(), rv.GetValidRVUser().GetUsername(), string.Empty, string.Empty, null);
            TRAssessment assessment = new TRAssessment(rv.MakeTRAssessmentSID(), DateTime.Now, rv.GetValidRVAssessment().Name, rv.GetValidRVAssessment().Name, UsingStateValue.Using, DateTime.MinValue, DateTime.MaxValue, TimeValue.Zero);
            assessment.Papers.Add(paper);
            TRAssessmentContext.Selecting.Assessment = TRAssessmentContext.Running.Assessment = assessment;
            TRAssessmentContext.Selecting.ApplyAssessmentSID = rv.MakeTRAASID();
            TRPaperContext.Selecting.Paper = paper;
            TRPaperContext.Selecting.ApplyAssessmentPaperSID = rv.MakeTRAAPSID();
            return RunReviewEngine(paper, answer, string.Empty);
        }

        /// <summary>
        /// Runs the selected sitting's paper through the engine: each page opened, its timelines
        /// played (resource files in the folder given) while it is shown, and its items answered.
        /// Returns the attempt's paper SID.
        /// </summary>
        private static string RunReviewEngine(TRPaper paper, string answer, string resourceDir)
        {
            var player = new TimelinePlayer(resourceDir);
            TestingRunTimelineRuntimeContext.Current.AudioResourcePlayProvider = player;
            TestingRunTimelineRuntimeContext.Current.VideoResourcePlayProvider = player;
            TestingRunTimelineResourceContext.Current.TimelineResourcePathProvider = player;
            RVTREngine engine = RVTREngine.GetInstance();
            engine.SetEngineContext(new RVTREngineContext(RVBLL.GetRVTRBLLService(), null, new ReviewView(engine, answer), null));
            engine.BeginTestingCommand("rv_testing");
            foreach (var page in paper.PaperPage.GetPageSet().EnumPages())
            {
                engine.GotoPageCommand(page.GetSID());
                var timelines = engine.GetCurrentPaperTimelineRuntimeManager().Runtimes.Where(r => r.Timeline.ContainsPage(page.GetSID())).ToList();
                timelines.ForEach(r => { r.StartRunning(); r.OnTestingTimeTick(TimeValue.Zero); });
                timelines.ForEach(r => r.StopRunning());
            }
            engine.SubmitResponseCommand();
            engine.EndPaperCommand();
            return TRPaperContext.GetValidRunningApplyAssessmentPaperSID();
        }

        /// <summary>
        /// The engine's view: the current page's response, each interaction of its items answered
        /// with the same text.
        /// </summary>
        private class ReviewView : ITREngineView
        {
            private readonly RVTREngine engine;
            private readonly string answer;

            public ReviewView(RVTREngine engine, string answer)
            {
                this.engine = engine;
                this.answer = answer;
            }

            public PageResponse GetTestingPageResponse()
            {
                PageResponse response = new PageResponse(engine.GetCurrentPage().GetSID(), TimeValue.Zero);
                response.SID = Identifier.Format(Guid.NewGuid());
                foreach (var item in engine.GetItemsByCurrentPage())
                    foreach (var subItem in item.SubItems)
                        foreach (var interaction in subItem.Interactions)
                            response.AddPageResponseEntry(new PageResponseEntry(item.SID.ToString(), subItem.SID, interaction.SID, new PageResponseAnswer(answer, answer, string.Empty)));
                return response;
            }
        }

        /// <summary>
        /// The host's players of the timelines: each audio or video resource, a file of the paper
        /// package's resources, plays on 025's players (the DirectX stand-ins run their clock over the
        /// file), and its position is printed.
        /// </summary>
        private class TimelinePlayer : IAudioResourcePlayProvider, IAudioResourcePlay, IVideoResourcePlayProvider, IVideoResourcePlay, ITimelineResourcePathProvider
        {
            private readonly string resourceDir;
            private readonly Dictionary<string, MediaPlayer> players = new Dictionary<string, MediaPlayer>();

            public TimelinePlayer(string resourceDir)
            {
                this.resourceDir = resourceDir;
            }

            public IAudioResourcePlay GetAudioResourcePlay() { return this; }
            public IVideoResourcePlay GetVideoResourcePlay() { return this; }

            public string GetTimelineResourcePath(ITimelineResource resource)
            {
                return Path.Combine(resourceDir, resource.GetTimelineResourceName());
            }

            private void Play(ITimelineResource resource, MediaPlayer player)
            {
                players[resource.GetTimelineResourceSID()] = player;
                player.FileName = TestingRunTimelineResourceContext.Current.TimelineResourcePathProvider.GetTimelineResourcePath(resource);
                player.PositionChanged += (s, e) =>
                {
                    if (players.ContainsValue(player))
                        Console.WriteLine("  timeline {0}: position {1:0.0} / {2:0.0} s", resource.GetTimelineResourceName(), player.GetPosition(), player.GetDuration());
                };
                player.Play();
            }

            private void Stop(ITimelineResource resource)
            {
                MediaPlayer player = players[resource.GetTimelineResourceSID()];
                players.Remove(resource.GetTimelineResourceSID());
                Console.WriteLine("  timeline {0}: stopped at {1:0.0} s", resource.GetTimelineResourceName(), player.GetPosition());
                player.Stop();
            }

            private void StopAll<T>() where T : MediaPlayer
            {
                foreach (var pair in players.Where(p => p.Value is T).ToList())
                {
                    players.Remove(pair.Key);
                    pair.Value.Stop();
                }
            }

            public void PlayAudio(ITimelineResource resource) { Play(resource, new AudioPlayer()); }
            public void PlayVideo(ITimelineResource resource) { Play(resource, new VideoPlayer(null)); }
            public void PauseAudio(ITimelineResource resource) { players[resource.GetTimelineResourceSID()].Pause(); }
            public void PauseVideo(ITimelineResource resource) { players[resource.GetTimelineResourceSID()].Pause(); }
            public void PauseAllAudios() { players.Values.OfType<AudioPlayer>().ToList().ForEach(p => p.Pause()); }
            public void PauseAllVideos() { players.Values.OfType<VideoPlayer>().ToList().ForEach(p => p.Pause()); }
            public void StopAudio(ITimelineResource resource) { Stop(resource); }
            public void StopVideo(ITimelineResource resource) { Stop(resource); }
            public void StopAllAudios() { StopAll<AudioPlayer>(); }
            public void StopAllVideos() { StopAll<VideoPlayer>(); }
        }
    }
}
