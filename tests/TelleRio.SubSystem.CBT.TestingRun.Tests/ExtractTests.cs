/*
 * Builds small papers in code and uses them to test paper extraction and preprocessing. It covers
 * how each pick mode and filter chooses one partition item group per section, and how the pick
 * counters and policies survive an XML round trip. It also covers how ExtractPaper narrows a
 * template to the picked group, how the shuffle keeps fixed items in place, and how a stored
 * struct-preprocessor result replays the same order on another paper. Item SIDs take the form
 * "section.group.position", so every expected string shows exactly which group was drawn.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TelleRio.Biz.Model.Paper.DisplayView;
using TelleRio.Biz.Model.Paper.DisplayView.Html;
using TelleRio.Biz.Model.Paper.Item;
using TelleRio.Biz.Model.Paper.Mark;
using TelleRio.Biz.Model.Paper.Page;
using TelleRio.Biz.Model.Paper.Relation;
using TelleRio.Biz.Model.Paper.SectionSheet.UI;
using TelleRio.Biz.Model.Paper.SN;
using TelleRio.Biz.Model.Paper.Timeline;
using TelleRio.Biz.Model.Paper.Timing;
using TelleRio.Biz.Model.Paper.Partition;
using TelleRio.Biz.Model.Paper.Partition.Extends;
using TelleRio.Biz.Model.Paper.Struct;
using TelleRio.Biz.Model.Paper.Struct.Item;
using TelleRio.Biz.Model.Paper.Struct.Section;
using TelleRio.Biz.Model.Paper.Struct.Section.Refer;
using TelleRio.SubSystem.CBT.TestingRun.Paper;
using TelleRio.SubSystem.CBT.TestingRun.Paper.Extract;
using TelleRio.SubSystem.CBT.TestingRun.Preprocess.Algorithm;
using TelleRio.SubSystem.CBT.TestingRun.Preprocess.Extends;
using TelleRio.SubSystem.CBT.TestingRun.Preprocess.Result;
using Xunit;
using Item = TelleRio.Biz.Model.Item.Item;

namespace TelleRio.SubSystem.CBT.TestingRun.Tests
{
    /// <summary>
    /// Papers made in code: each section has one item struct per position and one group per
    /// column; group g of section s gives position p the item "s.g.p".
    /// </summary>
    internal static class Papers
    {
        /// <summary>
        /// Builds one single-item set for each (section, group, position). Every group of a section
        /// maps the same keys, is{s}.{p}, to its own sets, so the groups are alternatives for the
        /// same item structs. For example, Make(3, 2) gives sec1 with groups g1.1 to g1.3 and items
        /// 1.1.1, 1.1.2, 1.2.1 and so on up to 1.3.2. fixedPositions holds 1-based positions, and
        /// shuffled turns on both section and item shuffling.
        /// </summary>
        public static TRPaper Make(int groups, int positions, int sections = 1, bool shuffled = false, params int[] fixedPositions)
        {
            var pool = new ItemPool();
            var paperStruct = new PaperStruct("ps", "结构", pool) { SectionsShuffled = shuffled };
            for (int s = 1; s <= sections; s++)
            {
                var pigs = new List<PartitionItemGroup>();
                for (int g = 1; g <= groups; g++)
                {
                    var entries = new List<KeyValuePair<string, IItemSet>>();
                    for (int p = 1; p <= positions; p++)
                    {
                        var set = new StaticItemSet($"set{s}.{g}.{p}", "集", 0, 1);
                        set.AddItem(NewItem($"{s}.{g}.{p}"));
                        pool.AddItemSet(set);
                        // The key equals the SID of the item struct added below for this position,
                        // which is what links a struct slot to each group's set.
                        entries.Add(new KeyValuePair<string, IItemSet>($"is{s}.{p}", set));
                    }
                    pigs.Add(new PartitionItemGroup($"g{s}.{g}", "组", entries));
                }
                var section = new SectionStruct($"sec{s}", "节" + s, paperStruct, new PartitionItemGroupSet(pigs)) { ItemsShuffled = shuffled };
                for (int p = 1; p <= positions; p++)
                    section.AddChildStruct(new ItemStruct($"is{s}.{p}", "题", section) { PositionFixed = fixedPositions.Contains(p) });
                paperStruct.AddChildStruct(section);
            }
            // Every other paper part gets a default instance; only the struct and the pool carry
            // test content.
            return new TRPaper("p1", "卷一", DateTime.Now, pool)
            {
                PaperStruct = paperStruct,
                PaperPage = new PaperPage(),
                PaperTiming = new PaperTiming(),
                PaperTimeline = new PaperTimeline(),
                PaperRelation = new PaperRelation(new SectionPageRelation()),
                PaperSN = new PaperSN(new PaperSNPattern(new ItemSNPattern("01", "."), new SubItemSNPattern("01", ")", true), new InteractionSNPattern("01", "", true))),
                PaperMark = new PaperMark(),
                PaperItem = new PaperItem(),
                PaperDisplayView = new PaperDisplayView(new HtmlDisplayViewSetting(), new PaperItemDisplayView(), new PaperPageDisplayView()),
                PaperUISectionSheet = new PaperUISectionSheet(),
            };
        }

        private static Item NewItem(string sid)
        {
            var item = new Item("01") { SID = sid, Code = sid };
            // Each sub-item is pointed back at its item's SID.
            foreach (var subItem in item.SubItems) subItem.ItemSID = sid;
            return item;
        }

        /// <summary>
        /// Builds one section policy per section, referring to it by SID. When no filter is passed,
        /// all groups are allowed.
        /// </summary>
        public static TRPaperExtractPolicy Policy(TRPaper paper, TRSectionPIGPickMode mode, TRSectionPIGFilterBase filter = null)
        {
            var policy = new TRPaperExtractPolicy();
            foreach (SectionStruct section in paper.PaperStruct.GetAllSectionStructs())
                policy.SectionExtractPolicys.Add(new TRSectionExtractPolicy(new SectionStructIdentifierRefer(section.SID), filter ?? new TRSectionPIGFilterAll(), mode));
            return policy;
        }

        public static string[] ItemSIDs(TRPaperExtractResult result)
        {
            // Flattens the drawn item sets, in order, into one array of item SIDs.
            return result.ItemSets.SelectMany(set => set.EnumItems()).Select(item => item.SID).ToArray();
        }
    }

    public class ExtractTests
    {
        [Fact]
        public void MinCountThenFirst_DrawsEachGroupInTurn_AndTheCounterSurvivesXml()
        {
            TRPaper paper = Papers.Make(3, 2);
            var extractor = new TRPaperExtractor(paper, null, Papers.Policy(paper, TRSectionPIGPickMode.MinCountThenFirst));

            // All three groups start unused, so MinCountThenFirst takes the first one, g1.1.
            Assert.Equal(new[] { "1.1.1", "1.1.2" }, Papers.ItemSIDs(extractor.Extracting()));
            // This second draw takes g1.2, the first of the groups still at zero uses. The
            // recorded pick is 1, which shows that PIGPickResult holds the zero-based index of the
            // group.
            Assert.Equal(1, extractor.Extracting().PIGPickResult["sec1"]);

            // The saved extractor already has g1.1 and g1.2 used once each, so the loaded copy
            // should next draw g1.3. Once all three are at one use, it should draw g1.1 again.
            TRPaperExtractor loaded = TRPaperExtractor.LoadFromXml(TRPaperExtractor.SaveToXml(extractor), paper);
            loaded.DefaultPaperExtractPolicy = Papers.Policy(paper, TRSectionPIGPickMode.MinCountThenFirst);
            Assert.Equal(new[] { "1.3.1", "1.3.2" }, Papers.ItemSIDs(loaded.Extracting()));
            Assert.Equal(new[] { "1.1.1", "1.1.2" }, Papers.ItemSIDs(loaded.Extracting()));
        }

        [Fact]
        public void PoliciesMadeFromThePaperSaveToXmlAndLoadBack()
        {
            TRPaper paper = Papers.Make(2, 1, 2);
            // Both factory methods are checked. Each policy must produce identical XML after a
            // save and load, and its second section reference must still match after the round
            // trip.
            foreach (TRPaperExtractPolicy policy in new[] { TRPaperExtractPolicy.MakeFromTRPaper(paper), TRPaperExtractPolicy.MakeFromTRPaperWithSeq(paper) })
            {
                TRPaperExtractPolicy loaded = TRPaperExtractPolicy.LoadFromXml(TRPaperExtractPolicy.SaveToXml(policy));
                Assert.Equal(TRPaperExtractPolicy.SaveToXml(policy), TRPaperExtractPolicy.SaveToXml(loaded));
                Assert.True(loaded.GetTRSectionExtractPolicyBySeq(2).SectionRefer.MatchRefer(policy.GetTRSectionExtractPolicyBySeq(2).SectionRefer));
            }
        }

        [Theory]
        [InlineData(TRSectionPIGPickMode.MinCountThenRandom, 3)]
        [InlineData(TRSectionPIGPickMode.Random, 1)]
        public void RandomModes_DrawOnlyGroupsOfTheSection(TRSectionPIGPickMode mode, int atLeastDistinct)
        {
            TRPaper paper = Papers.Make(3, 1);
            var extractor = new TRPaperExtractor(paper);
            // Each of the three draws uses the same extractor, so pick counts build up between
            // calls. With three one-item groups, MinCountThenRandom has to touch every group once,
            // while Random is only required to give at least one distinct result.
            var drawn = Enumerable.Range(0, 3).Select(i => Papers.ItemSIDs(extractor.Extracting(Papers.Policy(paper, mode))).Single()).ToList();

            Assert.All(drawn, sid => Assert.Contains(sid, new[] { "1.1.1", "1.2.1", "1.3.1" }));
            Assert.True(drawn.Distinct().Count() >= atLeastDistinct);
        }

        [Fact]
        public void SeqFilter_LimitsTheDraw_AndAnEmptyRangeFailsAfterRetries()
        {
            TRPaper paper = Papers.Make(3, 1);
            var extractor = new TRPaperExtractor(paper);

            // TRSectionPIGFilterSeq(2) lets only the second group, g1.2, through.
            Assert.Equal("1.2.1", Papers.ItemSIDs(extractor.Extracting(Papers.Policy(paper, TRSectionPIGPickMode.MinCountThenFirst, new TRSectionPIGFilterSeq(2)))).Single());
            // Only three groups exist, so seq 9 leaves nothing to draw, and extraction is expected
            // to raise the fault exception.
            Assert.Throws<TRPaperExtractingFaultException>(() => extractor.Extracting(Papers.Policy(paper, TRSectionPIGPickMode.MinCountThenRandom, new TRSectionPIGFilterSeqsInclude(9))));
        }

        [Fact]
        public void TimeRangeFilter_PicksByThePositionInTheSection()
        {
            TRPaper paper = Papers.Make(3, 1);
            var extractor = new TRPaperExtractor(paper);
            // RemainIncludeSeqs holds 2, and the expected draw is the third group, g1.3. The
            // expectations therefore show that this filter's seqs count from zero, unlike
            // TRSectionPIGFilterSeq above, where 2 drew g1.2.
            var filter = new TRSectionPIGFilterTimeRangeSeqsInclude(new TRSectionPIGFilterTimeRangeSeqsInclude.TimeRangeSeqBlock("", "", 3)) { RemainIncludeSeqs = new List<int> { 2 } };

            Assert.Equal("1.3.1", Papers.ItemSIDs(extractor.Extracting(Papers.Policy(paper, TRSectionPIGPickMode.MinCountThenFirst, filter))).Single());
        }

        [Fact]
        public void ExtractPaper_KeepsOnlyThePickedGroup()
        {
            TRPaper template = Papers.Make(2, 1);
            var extractor = new TRPaperExtractor(template, null, Papers.Policy(template, TRSectionPIGPickMode.MinCountThenFirst));

            TRPaper paper = TRPaper.ExtractPaper(template, extractor, out TRPaperExtractResult result);

            // The extracted paper's section keeps only the picked group g1.1, while the template
            // still holds both groups.
            SectionStruct section = paper.PaperStruct.GetAllSectionStructs().Single();
            Assert.Equal(new[] { "g1.1" }, section.PartitionItemGroupSet.GetPartitionItemGroupSIDs());
            Assert.Equal(2, template.PaperStruct.GetAllSectionStructs().Single().PartitionItemGroupSet.GetPartitionItemGroupCount());
            Assert.Equal("1.1.1", Papers.ItemSIDs(result).Single());
        }

        [Theory]
        [InlineData(new[] { 3, 1, 2, 0 })]
        [InlineData(new[] { 0, 1, 2, 3 })]
        [InlineData(new[] { 2, 3, 0, 1 })]
        public void Shuffle_PutsFixedItemsBack_AndKeepsEveryItemOnce(int[] sortNums)
        {
            // Items 0 and 3 get true as the second argument. Each row gives different sort
            // numbers, but the assertions expect those two items back at their old indexes.
            var items = new ShuffleAlgorithm.ShuffleItemCollection(sortNums.Select((n, i) => new ShuffleAlgorithm.ShuffleItem(i, i == 0 || i == 3, n)));

            int[] order = ShuffleAlgorithm.Shuffle(items).Select(item => item.OldIndex).ToArray();

            Assert.Equal(new[] { 0, 3 }, new[] { order[0], order[3] });
            // Sorting the old indexes must give 0 to 3 with none missing or repeated, so the
            // shuffle is a permutation.
            Assert.Equal(new[] { 0, 1, 2, 3 }, order.OrderBy(i => i));
        }

        [Fact]
        public void StructPreprocessing_KeepsFixedPositions_AndReplaysAPriorResult()
        {
            // One group, six positions, shuffled, with 1-based positions 1 and 4 fixed. In the
            // zero-based order array below, those positions sit at indexes 0 and 3.
            TRPaper paper = Papers.Make(1, 6, 1, true, 1, 4);
            var preprocessor = new TRPaperStructPreprocessor();

            // The order is read back from the paper itself, so the preprocessor reorders the
            // paper's item structs in place as well as returning its result.
            var result = (TRPaperStructPreprocessorResult)preprocessor.Preprocessing(null, paper, null);
            string[] order = paper.PaperStruct.GetAllSectionStructs().Single().GetItemStructs().Select(i => i.SID).ToArray();
            Assert.Equal("is1.1", order[0]);
            Assert.Equal("is1.4", order[3]);
            Assert.Equal(6, order.Distinct().Count());

            TRPaper other = Papers.Make(1, 6, 1, true, 1, 4);
            // The stored result is keyed by assessment "a1" and paper "p1", the SID Make gives
            // every paper, and it goes through XML before being replayed.
            var stored = new TRAssessmentPreprocessResult("a1");
            stored.PaperPreprocessResults.Add(new TRPaperPreprocessResult("p1"));
            stored.PaperPreprocessResults[0].PreprocessorResults.Add(result);
            TRAssessmentPreprocessResult back = TRAssessmentPreprocessResult.LoadFromXml(TRAssessmentPreprocessResult.SaveToXml(stored));
            preprocessor.Preprocessing(null, other, back.PaperPreprocessResults[0].GetPaperPreprocessorResultByType<TRPaperStructPreprocessorResult>());
            // The new paper was built and shuffled on its own, yet it is expected to end in the
            // same order as the first, so the result carries the order.
            Assert.Equal(order, other.PaperStruct.GetAllSectionStructs().Single().GetItemStructs().Select(i => i.SID).ToArray());
        }
    }
}
