/*
 * Generates marking units from a small in-memory paper that sets only its struct and its mark.
 * MakePaper places two items in one section, one judged by an evaluation standard and one by a
 * manual standard. The generator yields one unit per item standard. Each unit's SN comes from the
 * item's position, and the kind of standard picks the mark mode.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TALVEVEX.WELSAVIO.CBM.Model.Marking;
using TALVEVEX.WELSAVIO.CBM.Service.Marking.Imp;
using TelleRio.Biz.Model.Mark;
using TelleRio.Biz.Model.Mark.Coefficient;
using TelleRio.Biz.Model.Mark.Feedback.Extends;
using TelleRio.Biz.Model.Mark.Standard.Extends;
using TelleRio.Biz.Model.Paper.Item;
using TelleRio.Biz.Model.Paper.Mark;
using TelleRio.Biz.Model.Paper.Partition;
using TelleRio.Biz.Model.Paper.Partition.Extends;
using TelleRio.Biz.Model.Paper.Struct;
using TelleRio.Biz.Model.Paper.Struct.Item;
using TelleRio.Biz.Model.Paper.Struct.Section;
using TelleRio.SubSystem.CBT.TestingRun.Paper;
using Xunit;
using Item = TelleRio.Biz.Model.Item.Item;

namespace TALVEVEX.WELSAVIO.CBM.Service.Marking.Tests
{
    public class UnitsGenerateTests
    {
        /// <summary>
        /// A paper of one section with two positions: an evaluated item "i1" and a manual one "i2".
        /// </summary>
        private static TRPaper MakePaper()
        {
            var pool = new ItemPool();
            var paperStruct = new PaperStruct("ps", "结构", pool);
            // Partition entries are keyed "is" plus the item SID, giving "isi1" and "isi2", the
            // same SIDs as the ItemStructs added below.
            var entries = new List<KeyValuePair<string, IItemSet>>();
            foreach (string sid in new[] { "i1", "i2" })
            {
                var set = new StaticItemSet("set" + sid, "集", 0, 1);
                set.AddItem(new Item("01") { SID = sid, Code = sid });
                pool.AddItemSet(set);
                entries.Add(new KeyValuePair<string, IItemSet>("is" + sid, set));
            }
            var section = new SectionStruct("sec1", "节1", paperStruct, new PartitionItemGroupSet(new List<PartitionItemGroup> { new PartitionItemGroup("g1", "组", entries) }));
            section.AddChildStruct(new ItemStruct("isi1", "题", section));
            section.AddChildStruct(new ItemStruct("isi2", "题", section));
            paperStruct.AddChildStruct(section);
            var paperMark = new PaperMark();
            var mark1 = new ItemMark("i1");
            // Item "i1" gets an evaluation standard with zero-coefficient feedback, which
            // generates an automatic unit.
            mark1.MarkStandards.Add(new EvaluationMarkStandard("std1", new MarkCoefficientFeedback(MarkCoefficient.Zero)));
            var mark2 = new ItemMark("i2");
            // Item "i2" gets a manual standard, which generates a hand-marked unit.
            mark2.MarkStandards.Add(new ManualMarkStandard("x2", "essay"));
            paperMark.ItemMarks.Add(mark1);
            paperMark.ItemMarks.Add(mark2);
            return new TRPaper("p1", "卷一", DateTime.Now, pool) { PaperStruct = paperStruct, PaperMark = paperMark };
        }

        /// <summary>
        /// One unit per item standard, named by position, hand-marked for manual standards.
        /// </summary>
        [Fact]
        public void UnitsAreGeneratedFromThePaper()
        {
            var units = new NCREMKUnitsGenerateServiceImp().GenerateMarkingUnits(MakePaper()).Cast<NCREMKUnit>().ToList();

            // The two SNs differ only in the third number, the item's position in the section:
            // "isi1" is 1 and "isi2" is 2.
            Assert.Equal(new[] { "sn_1_1_1_1", "sn_1_1_2_1" }, units.Select(u => u.SN));
            Assert.Equal(new[] { NCREMKMarkMode.MarkModeValue.Automatic, NCREMKMarkMode.MarkModeValue.Manual }, units.Select(u => u.MarkMode).ToArray());
            // The manual unit holds exactly one item with one standard, and that standard's SN is
            // "[2]".
            Assert.Equal("[2]", units[1].MKItems.Cast<NCREMKItem>().Single().MarkingItemStandards.Cast<NCREMKItemStandard>().Single().SN);
        }
    }
}
