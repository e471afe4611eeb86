/*
 * Checks model classes with no database. The facts cover exam-number splitting and validation, the
 * statistics bundle's XML round trip and totals, the state aliases and their texts, business
 * metadata loaded from the resource assembly, candidate time arithmetic, and the list wrappers.
 * The two helpers at the end convert minutes to the standard time unit and build the statistics of
 * one testing open.
 */
using System;
using System.Collections;
using TALVEVEX.WELSAVIO.CBT.Model.Candidate;
using TALVEVEX.WELSAVIO.CBT.Model.Stat;
using TALVEVEX.WELSAVIO.CBT.Model.Testing;
using TALVEVEX.WELSAVIO.CBT.Model.TestingRun;
using TALVEVEX.WELSAVIO.CBT.Resource;
using TelleRio.Infrastructure.DataType;
using Xunit;
using StateValue = TALVEVEX.WELSAVIO.CBT.Model.Stat.WELSAVIOTestingOpenStatState.StateValue;

namespace TALVEVEX.WELSAVIO.CBT.Model.Tests
{
    public class ModelTests
    {
        [Fact]
        public void ExamNumberIsSplitIntoItsCodes()
        {
            // The value has sixteen digits. Setting it does not throw, unlike the fifteen-digit
            // value in the next test.
            var code = new WELSAVIOTestCode { Value = "1234567890123456" };
            Assert.Equal(new[] { "12", "34", "56", "567890", "1234" },
                new[] { code.GetKmdm(), code.GetKch(), code.GetSfdm(), code.GetKddm(), code.GetKcdm() });
        }

        [Theory]
        [InlineData(null)]
        [InlineData("")]
        [InlineData("123456789012345")]
        public void InvalidExamNumbersAreRejectedOrReadAsPlaceholders(string value)
        {
            // Invalid input is handled three ways. IsValid reports false, ReadKmdm falls back to
            // the literal "kmdm", and setting Value throws. Assert.Throws needs exactly Exception,
            // not a subclass.
            Assert.False(WELSAVIOTestCode.IsValid(value));
            Assert.Equal("kmdm", WELSAVIOTestCode.ReadKmdm(value));
            Assert.Throws<Exception>(() => new WELSAVIOTestCode { Value = value });
        }

        [Fact]
        public void StatisticsBundleRoundTripsThroughXmlAndTotals()
        {
            var bundle = new WELSAVIOTestingStatDataBundle();
            // Two opens share room R1: 30 candidates with 20 done, and 10 candidates with 10 done.
            bundle.TestingOpenStatDatas.Add(Open("O1", "R1", 30, 20, 5, 5, StateValue.Running));
            bundle.TestingOpenStatDatas.Add(Open("O2", "R1", 10, 10, 0, 0, StateValue.Complete));

            // The bundle is saved to XML and loaded again, so every check below reads the reloaded
            // copy.
            var loaded = WELSAVIOTestingStatDataBundle.LoadFromString(WELSAVIOTestingStatDataBundle.SaveToString(bundle));
            var total = loaded.GetTotalTestingOpenStatData();

            // The total adds the counts of both opens: 30 + 10 = 40 candidates and 20 + 10 = 30
            // done.
            Assert.Equal(40, total.KaoSCount);
            Assert.Equal(30, total.YiWCCount);
            // In the total, the room and open infos carry counts as their names: one room (both
            // opens use R1) and two opens.
            Assert.Equal("1", total.TestRoomInfo.Name);
            Assert.Equal("2", total.TestingOpenInfo.Name);
            // Looking up O2 after the round trip shows its Complete state survived the XML.
            Assert.Equal("已结束", loaded.ToDictionary()["O2"].StateText);
        }

        [Theory]
        [InlineData(StateValue.已暂停, StateValue.Ready, "未开启", "WKQ")]
        [InlineData(StateValue.进行中, StateValue.Running, "进行中", "JXZ")]
        [InlineData(StateValue.已完成, StateValue.Complete, "已结束", "YJS")]
        public void StateAliasesOfBothFamiliesShareValuesAndTexts(StateValue sqliteName, StateValue mssqlName, string zh, string en)
        {
            // Each row pairs two member names. Equality shows they are one value, so either name
            // formats to the same texts.
            Assert.Equal(sqliteName, mssqlName);
            Assert.Equal(zh, WELSAVIOTestingOpenStatState.FormatToString(mssqlName));
            // Without a language the Chinese text comes back; with LanguageFamily.En the short
            // Latin code does.
            Assert.Equal(en, WELSAVIOTestingOpenStatState.FormatToString(sqliteName, LanguageFamily.En));
        }

        [Fact]
        public void BusinessMetadataOfTheResourceAssemblyLoadsAndRoundTrips()
        {
            var metadata = NCRETRBizMetadata.LoadFromXml(WELSAVIOEmbeddedResource.GetBizMetadataContent());
            var assessment = metadata.GetAssessmentBizMetadata("01");
            Assert.Equal(WELSAVIOEmbeddedResource.GetBizAssessmentInstruction("01").Trim(), assessment.Instruction);
            // An entry with sequence 2 is added before saving, so the round trip shows that added
            // entries are written out.
            assessment.AssUISSMetadata.UISSMetadatas.Add(new NCRETRAssessmentBizMetadata.UISSMetadata(2, null));

            var again = NCRETRBizMetadata.LoadFromXml(NCRETRBizMetadata.SaveToXml(metadata));
            Assert.NotNull(again.GetAssessmentBizMetadata("01").AssUISSMetadata.GetUISSMetadataBySeq(2));
            // A code the metadata does not contain gives null rather than an exception.
            Assert.Null(again.GetAssessmentBizMetadata("02"));
        }

        [Fact]
        public void CandidateTimesAreWorkedOutInMinutes()
        {
            var start = new DateTime(2026, 3, 1, 9, 0, 0);
            // The durations are handed over in the standard unit through Minutes. The results are
            // read back in minutes, so the expected values are plain minute counts.
            var bundle = new NCRETRCandidateYanSDataBundle(Minutes(120), Minutes(10), Minutes(45), 0, start, start.AddMinutes(60), start.AddMinutes(90));

            Assert.Equal(85f, bundle.GetSyscWithMinute().Value, 3);
            Assert.Equal(20f, bundle.GetJianybsscWithMinute().Value, 3);
            Assert.Equal(150f, bundle.GetKaosscWithZiDBssc().ToMinute().Value, 3);
            Assert.False(bundle.IsEmptyKaissj());
            // A bundle made with the default constructor reports IsEmptyZuihtjsj as true. The
            // bundle above, built with times, is not empty for IsEmptyKaissj.
            Assert.True(new NCRETRCandidateYanSDataBundle().IsEmptyZuihtjsj());
        }

        [Fact]
        public void ListsHandTheirItemsToThePlatformCollectionsAndTheArrangeFindsItsTesting()
        {
            var testing = new NCRECBTTesting("T1", "June", "202606", DateTime.Now, "E1");
            var center = new NCRECBTTestingCenter("C1", "Centre", "110001", testing);
            var room = new NCRECBTTestingRoom("R1", "Room", "0001", center);
            var open = new NCRECBTTestingOpen("O1", "Batch 1", 1, DateTime.Now, DateTime.Now, room);
            var centers = new NCRECBTTestingCenterList { center };
            var candidates = new WELSAVIOTestCandidateList(WELSAVIOTestCandidate.Make("K1", "1234567890123456", "B1", "Li", "S1", "B1.jpg"));

            // Assert.Same shows the platform collection holds the very centre instance that was
            // added.
            Assert.Same(center, ((IList)centers.ToCBTTestingCenters())[0]);
            Assert.Equal(new[] { "C1" }, centers.GetTestingCenterSIDs());
            Assert.Equal("准考证号:1234567890123456    姓名:Li", ((WELSAVIOTestCandidate)((IList)candidates.ToCBTCandidates())[0]).GetSummary());
            // The arrange reaches its testing through the open, the room and the centre. With no
            // open it returns null instead of throwing.
            Assert.Equal("T1", new NCRECBTTestingArrange("A1", null, null, open, "01").GetTestingSID());
            Assert.Null(new NCRECBTTestingArrange("A2", null, null, null, "02").GetTestingSID());
        }

        private static float Minutes(float minutes)
        {
            // Converts a minute count into the unit TimeValue treats as standard, the form the
            // candidate bundle expects.
            return new TimeValue(minutes, TimeValueUnit.Minute).ToStandard();
        }

        private static WELSAVIOTestingOpenStatDataBundle Open(string open, string room, int total, int done, int absent, int left, StateValue state)
        {
            var data = new WELSAVIOTestingOpenStatDataBundle
            {
                TestRoomInfo = new BasicInfo(room, room),
                TestingOpenInfo = new BasicInfo(open, open),
                KaoSCount = total, YiWCCount = done, QueKCount = absent, WeiWCCount = left
            };
            // The state is set through SetState after the initializer.
            data.SetState(state);
            return data;
        }
    }
}
