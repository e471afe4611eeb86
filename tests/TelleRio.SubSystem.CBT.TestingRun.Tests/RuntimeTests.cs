/*
 * Covers several runtime parts of a test sitting, from the countdown clock and its texts, through
 * sessions, assessments and testing records, to candidate folders, material files, timeline audio
 * and question-bank state. Each test instance creates its own uniquely named temporary root in a
 * field initializer and removes it recursively in Dispose, so file-writing tests never see each
 * other's output. Timeline tests advance a runtime by calling its tick method with fixed steps. A
 * stub player records every audio call in order, and the recorded sequence is what gets asserted.
 */
using System;
using System.IO;
using System.Linq;
using TelleRio.Biz.Model.Paper.Timeline;
using TelleRio.Biz.Model.Resource;
using TelleRio.Infrastructure.DataType;
using TelleRio.SubSystem.CBT.Model.Session;
using TelleRio.SubSystem.CBT.TestingRun.Apply;
using TelleRio.SubSystem.CBT.TestingRun.CandidateFolder;
using TelleRio.SubSystem.CBT.TestingRun.Exam;
using TelleRio.SubSystem.CBT.TestingRun.External.Material;
using TelleRio.SubSystem.CBT.TestingRun.Host;
using TelleRio.SubSystem.CBT.TestingRun.Session;
using TelleRio.SubSystem.CBT.TestingRun.Session.Extends;
using TelleRio.SubSystem.CBT.TestingRun.Task;
using TelleRio.SubSystem.CBT.TestingRun.Testing;
using TelleRio.SubSystem.CBT.TestingRun.Timeline;
using TelleRio.SubSystem.CBT.TestingRun.Timing;
using Xunit;
using static TelleRio.Biz.DataField.UsingState;

namespace TelleRio.SubSystem.CBT.TestingRun.Tests
{
    using Directory = System.IO.Directory;

    public class RuntimeTests : IDisposable
    {
        /// <summary>
        /// xUnit constructs the class once per test, so each test gets a fresh directory. The "N"
        /// format gives 32 hex digits without dashes.
        /// </summary>
        private readonly string root = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "trtest_" + Guid.NewGuid().ToString("N"))).FullName;

        /// <summary>
        /// The recursive delete also removes subfolders that tests create under the root.
        /// </summary>
        public void Dispose() { Directory.Delete(root, true); }

        /// <summary>
        /// Lets a test fire a single tick synchronously, without waiting for a real timer.
        /// </summary>
        private class Clock : TimingClock
        {
            /// <summary>
            /// Max and done times are in standard units. The expected texts show 61000 formatting
            /// as 1:01, so the units read as milliseconds.
            /// </summary>
            public Clock(float max, float done) : base(DateTime.Now, TimeValue.FromStandard(max), TimeValue.FromStandard(done), null) { }
            public bool Finished;
            public string Remain;
            public void TickOnce() { OnTimingClockTick(this, new TickEventArgs()); }
        }

        /// <summary>
        /// With a max of 61000, 0 done leaves 61000 (shown as 1:01) and 60600 done leaves 400
        /// (still shown as 0:00, not finished). Done equal to or past the max raises the finishing
        /// event and leaves Remain null, since no ticking text was produced.
        /// </summary>
        [Theory]
        [InlineData(61000f, 0f, false, "1:01")]
        [InlineData(61000f, 60600f, false, "0:00")]
        [InlineData(61000f, 61000f, true, null)]
        [InlineData(61000f, 70000f, true, null)]
        public void Clock_ReportsTheRemainingTime_AndFinishesAtOrPastTheLimit(float max, float done, bool finishes, string remainText)
        {
            var clock = new Clock(max, done);
            // The handlers record into fields instead of asserting, so the test can also check
            // whether each event fired at all.
            clock.TimingClockTicking += (s, e) => clock.Remain = new STDTRTimingTextFormatter().FormatToTextFromTimeValue(e.TimingRemain);
            clock.TimingClockFinishing += (s, e) => clock.Finished = true;

            clock.TickOnce();

            Assert.Equal(finishes, clock.Finished);
            Assert.Equal(remainText, clock.Remain);
            // A clock that hasn't finished must not report a duration above its limit.
            if (!finishes)
                Assert.True(TimeValue.FromStandard(max) >= clock.TimingDuration);
        }

        [Fact]
        public void TimingText_HasBothFormats_AndEmptyForNoTime()
        {
            // This formatter prefixes a label and two spaces. 3606000 shows as 60:06, so minutes
            // keep counting past 59 instead of rolling into hours.
            Assert.Equal("剩余时间  60:06", new SYSJTRTimingTextFormatter().FormatToTextFromTimeValue(TimeValue.FromStandard(3606000f)));
            // An empty time value formats to an empty string rather than "0:00".
            Assert.Equal(string.Empty, STDTRTimingTextFormatter.FormatFromTimeValue(TimeValue.Empty));
        }

        [Fact]
        public void Session_KeepsItsTraces_AndRebuildsActionsFromTheirFamily()
        {
            var session = new TRSession(DateTime.Now, "acc1", "t1", 1);
            TRHost host = TRHost.Make("h1", "pc1", "00-11", "127.0.0.1", null);
            // Two traces for the same host at different times. The later one becomes the current
            // trace.
            TRSessionTrace first = session.CreateSessionTrace(host, new DateTime(2020, 1, 2));
            TRSessionTrace last = session.CreateSessionTrace(host, new DateTime(2020, 1, 3));
            // Both traces keep the same token even after this call, as the token assertion below
            // expects.
            session.NewCurrentToken();

            Assert.True(session.IsOpenned());
            Assert.Same(last, session.GetCurrentTrace());
            Assert.Equal(first.SessionToken, last.SessionToken);
            Assert.Same(first, session.SessionTraces.GetBySID(first.SID));

            // The test expects the family registered under this key to carry the type name of
            // BeginPaperTestingSessionAction.
            SessionActionFamily family = SessionActionFamily.Familys["03"];
            var action = new BeginPaperTestingSessionAction(DateTime.Now, last, "p1", "卷一");
            // Rebuilding from the type name only restores SID, time and trace. PaperSID comes back
            // solely through the parameter content copied on the next line.
            TRSessionActionBase back = TRSessionActionBase.MakeSessionAction(family.TypeFullName, action.SID, action.CreateTime, last);
            back.SetParamContent(action.GetParamContent());

            Assert.Equal("p1", Assert.IsType<BeginPaperTestingSessionAction>(back).PaperSID);
            // The rebuilt action reaches its session through the trace it was rebuilt with.
            Assert.Same(session, back.GetSession());
        }

        [Fact]
        public void ApplyAssessment_FinalIsTheLatestValid_AndProgressTakesTheClock()
        {
            var old = new TRApplyAssessment("a1", new DateTime(2020, 1, 1), "o", "s", UsingStateValue.Valid, TimeValue.Zero);
            var newer = new TRApplyAssessment("a2", new DateTime(2020, 1, 2), "o", "s", UsingStateValue.Valid, TimeValue.Zero);
            var disabled = new TRApplyAssessment("a3", new DateTime(2020, 1, 3), "o", "s", UsingStateValue.Disabled, TimeValue.Zero);

            // The final assessment is the newest valid one. a3 is newest but disabled, so a2 wins,
            // whatever the order of the input array. With no valid entry the result is null.
            Assert.Same(newer, new TRApplyAssessmentFinal().GetFinalApplyAssessment(new[] { old, disabled, newer }));
            Assert.Null(new TRApplyAssessmentFinal().GetFinalApplyAssessment(new[] { disabled }));

            var progress = new TRApplyAssessmentPaperProgress(new TRApplyAssessmentPaper(newer, "aap1", "p1"));
            // Entering the in-progress state with a time source stamps BeginTime, so it no longer
            // equals the null sentinel.
            progress.ChangeProgressState(TelleRio.Biz.DataField.ProgressState.ProgressStateValue.InProgressing, new TelleRio.SubSystem.CBT.TestingRun.Time.SystemTestingRunTimeSource());
            Assert.True(progress.IsBegun());
            Assert.NotEqual(TRApplyAssessmentPaperProgress.DATETIME_VALUE_NULL, progress.BeginTime);
        }

        [Fact]
        public void Testing_RoundTripsThroughItsDataBundle_AndRelinksItsExam()
        {
            var exam = new TRExam("e1", DateTime.Now, "考试", "E1", null, null, UsingStateValue.Enabled);
            var testing = new TRTesting("t1", DateTime.Now, "考场", "T1", UsingStateValue.Enabled, new DateTime(2020, 1, 1), new DateTime(2020, 1, 31), 3) { Exam = exam, AttrVals = "<a/>" };

            // The exam isn't carried inside the bundle; the exam source supplies it again, which
            // is why the same instance comes back.
            TRTesting back = TRTestingDataBundle.ToTRTesting(TRTestingDataBundle.FromTestingRunTesting(testing), new ObjectTestingRunExamSource(exam));

            Assert.Same(exam, back.Exam);
            Assert.Equal(new object[] { "t1", "T1", 3, "<a/>" }, new object[] { back.GetSID(), back.GetCode(), back.VersionSeq, back.AttrVals });
            // The window's end day still counts as effective, and the day after it does not.
            Assert.True(back.IsEnabled() && back.IsEffectived(new DateTime(2020, 1, 31)));
            Assert.False(back.IsEffectived(new DateTime(2020, 2, 1)));
            Assert.True(back.EqualsSID("t1"));
        }

        [Fact]
        public void CandidateFolder_IsCreatedUnderTheSpace_AndMeasured()
        {
            // The folder is created under the given root and named by the code from the path
            // provider.
            string dir = TRCandidateFolder.CreateCandidateFolder(new TRCandidateFolder.InternalPathProviderImp_TC_Simple("T001"), root);
            // Layout: a "sub" folder holding a 10-byte file, plus a 20-byte file at the top.
            File.WriteAllBytes(Path.Combine(Directory.CreateDirectory(Path.Combine(dir, "sub")).FullName, "a.bin"), new byte[10]);
            File.WriteAllBytes(Path.Combine(dir, "b.bin"), new byte[20]);

            TRCandidateFolder.StatResult stat = new TRCandidateFolder().GetStatResult(dir);

            Assert.Equal(Path.Combine(root, "T001"), dir);
            // The directory count of 2 includes the candidate folder itself as well as "sub".
            // Files total 10 + 20 = 30 bytes.
            Assert.Equal(new long[] { 2, 2, 30 }, new long[] { stat.TotalDirCount, stat.TotalFileCount, stat.TotalFileLength });
            // A missing folder reports zero directories instead of throwing.
            Assert.Equal(0, new TRCandidateFolder().GetStatResult(Path.Combine(root, "none")).TotalDirCount);
        }

        [Fact]
        public void ExternalMaterialFile_IsMeasured_AndAMissingFileIsNotInUse()
        {
            string path = Path.Combine(root, "m.txt");
            File.WriteAllText(path, "abc");
            var info = new TRExternalMeterialFileInfo("m", path);

            Assert.True(info.GetExists());
            Assert.Equal(3, info.GetLength());
            // The digest is uppercase hex of the file's content.
            Assert.Equal("900150983CD24FB0D6963F7D28E17F72", info.GetMD5());
            // A file that doesn't exist is reported as not in use.
            Assert.False(TRExternalMeterialDirInfo.IsEMFileUsed(Path.Combine(root, "none.txt")));
            Assert.Same(info, new TRExternalMeterialStatInfoList(new TRExternalMeterialStatInfo[] { info }).GetByMeterialName("m"));
        }

        /// <summary>
        /// Returns its fixed delay, so the execute starts that many standard units after the
        /// timeline starts.
        /// </summary>
        private class Execute : ActualTimelineExecute
        {
            public Execute(ITimelineResource resource, float delay) : base("e1", "e1", TimeValue.FromStandard(delay), resource, null) { }
            public override TimeValue GetExecuteDelay() => Delay;
        }

        /// <summary>
        /// Acts as both provider and player, recording each call as a string in call order.
        /// </summary>
        private class Player : IAudioResourcePlay, IAudioResourcePlayProvider
        {
            public System.Collections.Generic.List<string> Calls = new System.Collections.Generic.List<string>();
            public IAudioResourcePlay GetAudioResourcePlay() => this;
            public void PlayAudio(ITimelineResource r) => Calls.Add("play " + r.GetTimelineResourceSID());
            public void PauseAudio(ITimelineResource r) => Calls.Add("pause");
            public void PauseAllAudios() => Calls.Add("pause all");
            public void StopAudio(ITimelineResource r) => Calls.Add("stop " + r.GetTimelineResourceSID());
            public void StopAllAudios() => Calls.Add("stop all");
        }

        [Fact]
        public void Timeline_PlaysAudioFromItsBeginUntilItsEnd()
        {
            var family = new ResourceFamily("trtest-audio", "音频", "");
            // Registering the family as an audio play is what routes this resource to the audio
            // player. Each test uses its own family name because the registry is static.
            ResourceFamily.AudioPlays.Regist(family);
            var resource = new SimpleTimelineResource("r1", "听力", family, TimeValue.Zero, TimeValue.FromStandard(2000), TimelineResourceActionMode.Play);
            var timeline = new Biz.Model.Paper.Timeline.Timeline("t1");
            timeline.TimelineExecutes.Add(new Execute(resource, 1000));
            var player = new Player();
            // The runtime context is static and shared, so the stub must be installed before the
            // runtime is built.
            TestingRunTimelineRuntimeContext.Current.AudioResourcePlayProvider = player;
            var runtime = new TestingRunTimelineRuntime(timeline);

            runtime.StartRunning();
            // The delay is 1000 and the duration 2000. After ticks reaching 2000, play has been
            // called once with no stop. The third tick reaches 3000, which is delay plus duration,
            // so stop is called and the execute leaves the task pool.
            for (int i = 0; i < 2; i++) runtime.OnTestingTimeTick(TimeValue.FromStandard(1000));
            Assert.Equal(new[] { "play r1" }, player.Calls);
            runtime.OnTestingTimeTick(TimeValue.FromStandard(1000));
            Assert.Equal(new[] { "play r1", "stop r1" }, player.Calls);
            Assert.False(runtime.TimelineTaskPool.ContainsTimelineExecute("e1"));
        }

        /// <summary>
        /// A resource with no duration (as converted paper packages hold) plays from its begin until
        /// the timeline stops.
        /// </summary>
        [Fact]
        public void Timeline_PlaysAudioWithNoDurationUntilItStops()
        {
            var family = new ResourceFamily("trtest-audio2", "音频", "");
            ResourceFamily.AudioPlays.Regist(family);
            var timeline = new Biz.Model.Paper.Timeline.Timeline("t1");
            // Empty duration with zero delay: playback starts on the first ticks and no tick alone
            // ends it.
            timeline.TimelineExecutes.Add(new Execute(new SimpleTimelineResource("r1", "听力", family, TimeValue.Zero, TimeValue.Empty, TimelineResourceActionMode.Play), 0));
            var player = new Player();
            TestingRunTimelineRuntimeContext.Current.AudioResourcePlayProvider = player;
            var runtime = new TestingRunTimelineRuntime(timeline);

            runtime.StartRunning();
            for (int i = 0; i < 3; i++) runtime.OnTestingTimeTick(TimeValue.FromStandard(1000));
            Assert.Equal(new[] { "play r1" }, player.Calls);
            // Stopping the runtime is what ends the open-ended resource, producing the only stop
            // call.
            runtime.StopRunning();
            Assert.Equal(new[] { "play r1", "stop r1" }, player.Calls);
        }

        [Theory]
        [InlineData(TRSetupFlag.FlagValue.Yes, TRMoNFlag.FlagValue.MoN, TRQB.QBDataStateValue.Setup)]
        [InlineData(TRSetupFlag.FlagValue.No, TRMoNFlag.FlagValue.MoN, TRQB.QBDataStateValue.Simulative)]
        [InlineData(TRSetupFlag.FlagValue.No, TRMoNFlag.FlagValue.No, TRQB.QBDataStateValue.Formal)]
        public void QBDataState_SetupWinsOverMoN(TRSetupFlag.FlagValue setup, TRMoNFlag.FlagValue mon, TRQB.QBDataStateValue expected)
        {
            // A setup flag of Yes gives Setup whatever the MoN flag is. Otherwise MoN gives
            // Simulative, and neither flag gives Formal.
            Assert.Equal(expected, TRQB.CalcQBDataState(setup, mon));
        }
    }
}
