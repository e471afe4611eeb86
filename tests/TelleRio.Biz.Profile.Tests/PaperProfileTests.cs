/*
 * Round-trips paper model objects through the ProfileFacade save and load methods and checks the
 * loaded copies. Whole papers go through a temporary file, while structures, page sets, timing and
 * mark standard lists go through strings. Loading a paper is given a repository holding the
 * original items, and loading a structure is given the pool it was built on; the tests expect
 * those items to come back. Most tests also save the loaded copy again and compare the text with
 * the first save, so every saved field is checked at once. A mark standard kind with no profile
 * form is expected to be refused on save.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using TelleRio.Biz.Model.Item.Source;
using TelleRio.Biz.Model.Mark.Coefficient;
using TelleRio.Biz.Model.Mark.Answer.Extends;
using TelleRio.Biz.Model.Mark.Feedback.Extends;
using TelleRio.Biz.Model.Mark.Rule.Extends;
using TelleRio.Biz.Model.Mark.Standard;
using TelleRio.Biz.Model.Mark.Standard.Extends;
using TelleRio.Biz.Model.Paper;
using TelleRio.Biz.Model.Paper.Item;
using TelleRio.Biz.Model.Paper.Page;
using TelleRio.Biz.Model.Paper.Page.Binding;
using TelleRio.Biz.Model.Paper.Page.Extends.Xslt;
using TelleRio.Biz.Model.Paper.Page.Refer;
using TelleRio.Biz.Model.Paper.Partition.Extends;
using TelleRio.Biz.Model.Paper.Struct;
using TelleRio.Biz.Model.Paper.Struct.Item;
using TelleRio.Biz.Model.Paper.Struct.Section;
using TelleRio.Biz.Model.Paper.Timing;
using TelleRio.Biz.Model.Paper.Timing.Bundle;
using TelleRio.Infrastructure.DataType;
using TelleRio.Support.Specification.Operator.Match.Extends;
using Xunit;
using Item = TelleRio.Biz.Model.Item.Item;

namespace TelleRio.Biz.Profile.Tests
{
    public class PaperProfileTests
    {
        /// <summary>
        /// Both items are built from the same argument "01", yet the set holds them as two entries.
        /// The tests expect both back in their original order.
        /// </summary>
        private readonly Item item1 = new Item("01");
        private readonly Item item2 = new Item("01");

        private ItemPool MakeItemPool()
        {
            var set = new StaticItemSet("s1", "单选", 0, 2);
            set.AddItem(item1);
            set.AddItem(item2);
            var pool = new ItemPool();
            pool.AddItemSet(set);
            return pool;
        }

        [Fact]
        public void PaperIsSavedToFileAndLoadedBackEqual()
        {
            var paper = new TransferPaper("p1", "卷一", "P01", new DateTime(2013, 1, 1), new DateTime(2013, 12, 31));
            paper.ItemPool = MakeItemPool();
            // A fresh GUID in the name keeps runs from sharing a file. The file is deleted right
            // after loading, before the assertions run.
            string path = Path.Combine(Path.GetTempPath(), "paper_" + Guid.NewGuid().ToString("N") + ".xml");

            ProfileFacade.SavePaperToFile(path, paper);
            TransferPaper back = ProfileFacade.LoadPaperFromFile(path, new SimpleItemRepository(new[] { item1, item2 }));
            File.Delete(path);

            Assert.Equal(new[] { "p1", "卷一", "P01" }, new[] { back.SID, back.Name, back.Code });
            Assert.Equal(new DateTime(2013, 12, 31), back.EffectiveEndTime);
            // The loaded pool must find set s1 by SID and list its items in the order they were
            // added.
            Assert.Equal(new[] { item1, item2 }, back.ItemPool.GetItemSetBySID("s1").EnumItems());
            Assert.Equal(ProfileFacade.SavePaperToString(paper), ProfileFacade.SavePaperToString(back));
        }

        [Fact]
        public void PaperStructAndPagesAreSavedAndLoadedBack()
        {
            ItemPool pool = MakeItemPool();
            // Both shuffle flags are set to true so that the round trip has to carry them. A
            // default false value would pass even if the flags were never saved.
            var paperStruct = new PaperStruct("ps", "结构", pool) { SectionsShuffled = true };
            var section = new SectionStruct("sec", "一、选择题", paperStruct, new PartitionItemGroupSet()) { ItemsShuffled = true };
            section.AddChildStruct(new ItemStruct("is1", "第1题", section) { ItemSetSelector = new RandItemSetSelector() });
            paperStruct.AddChildStruct(section);

            string structText = ProfileFacade.SavePaperStructToString(paperStruct);
            // The structure text is read back against the same pool it was built with.
            PaperStruct structBack = ProfileFacade.LoadPaperStructFromString(structText, pool);

            var sectionBack = (SectionStruct)structBack.GetChildStructs().Single();
            Assert.True(sectionBack.ItemsShuffled);
            Assert.Equal("is1", sectionBack.GetChildStructs().Single().SID);
            Assert.Equal(structText, ProfileFacade.SavePaperStructToString(structBack));

            var bundle = new PageBundle("b1");
            // The two pages share the same XSLT body and differ only by SID. The loaded bundle
            // must list them in the order they were added.
            bundle.AddPage(new XsltPage("pg1", "第1页", "<xsl/>"));
            bundle.AddPage(new XsltPage("pg2", "第2页", "<xsl/>"));
            var paperPage = new PaperPage();
            paperPage.AddPages(bundle);

            PaperPage pageBack = ProfileFacade.LoadPaperPageFromString(ProfileFacade.SavePaperPageToString(paperPage));

            PageBundle bundleBack = pageBack.EnumPageBundles().Single();
            Assert.Equal("b1", bundleBack.SID);
            Assert.Equal(new[] { "pg1", "pg2" }, bundleBack.EnumPages().Select(p => p.GetSID()));
        }

        [Fact]
        public void TimingWithARepeatedPageIsLoadedBackInOrder()
        {
            // Only the first time value of the bundle is set, and the other two are left empty, so
            // the round trip has to keep empty values as well.
            var bundle = new TimingBundle("t1", "时段", TimeValue.FromStandard(600), TimeValue.Empty, TimeValue.Empty);
            // pg1 is referred to twice. The loaded bundle must keep the duplicate and its
            // position, not collapse the list into distinct SIDs.
            bundle.InitPages(new PageReferBase[] { new PageIdentifierRefer("pg1"), new PageIdentifierRefer("pg2"), new PageIdentifierRefer("pg1") });

            PaperTiming back = ProfileFacade.LoadPaperTimingFromString(ProfileFacade.SavePaperTimingToString(new PaperTiming(new[] { bundle })));

            Assert.Equal(new[] { "pg1", "pg2", "pg1" }, back.EnumTimingBundles().Single().GetPageSIDs());
        }

        [Fact]
        public void MarkStandardsKeepTheirKindsAndRules()
        {
            // The list mixes two standard kinds, so loading must restore the concrete type of each
            // element. The evaluation standard also carries one rule that gives coefficient 1 when
            // the answer to i1 equals "A".
            var evaluation = new EvaluationMarkStandard("e1", new MarkCoefficientFeedback(MarkCoefficient.Zero));
            evaluation.MarkRules.Add(new SimpleMarkCoefficientRule(new MarkCoefficientFeedback(MarkCoefficient.Make(1)),
                new StringMarkAnswer("i1", "A"), new StringEqualMatchOperator()));
            var standards = new List<MarkStandardBase>
            {
                evaluation,
                new FileOperationsMarkStandard("f1", "mark.xml", "i2", new MarkCoefficientFeedback(MarkCoefficient.Make(3)))
            };

            string text = ProfileFacade.SaveMarkStandardListToString(standards);
            List<MarkStandardBase> back = ProfileFacade.LoadMarkStandardListFromString(text);

            Assert.IsType<EvaluationMarkStandard>(back[0]);
            Assert.Equal("mark.xml", Assert.IsType<FileOperationsMarkStandard>(back[1]).FileName);
            Assert.Equal(text, ProfileFacade.SaveMarkStandardListToString(back));
            // Saving and loading a single standard is checked as well. Its rule must come back as
            // the same concrete rule type.
            Assert.IsType<SimpleMarkCoefficientRule>(((EvaluationMarkStandard)ProfileFacade.LoadMarkStandardFromString(ProfileFacade.SaveMarkStandardToString(evaluation))).MarkRules.Single());
        }

        [Fact]
        public void KindsWithoutAProfileFormAreRefused()
        {
            // A manual mark standard is expected to make saving throw ArgumentException.
            Assert.Throws<ArgumentException>(() => ProfileFacade.SaveMarkStandardToString(new ManualMarkStandard("i1", "人工评分")));
        }
    }
}
